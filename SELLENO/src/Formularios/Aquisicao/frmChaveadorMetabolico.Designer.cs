namespace SELLENO.Formularios.Aquisicao
{
    partial class frmChaveadorMetabolico
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lValvulas;
        private System.Windows.Forms.ListView lvValvulas;
        private System.Windows.Forms.ColumnHeader chValvula;
        private System.Windows.Forms.ColumnHeader chEstado;
        private System.Windows.Forms.Button bAbrir;
        private System.Windows.Forms.Label lTempoAmbiente;
        private System.Windows.Forms.NumericUpDown nudTempoAmbiente;
        private System.Windows.Forms.Label lTempoValvula;
        private System.Windows.Forms.NumericUpDown nudTempoValvula;
        private System.Windows.Forms.CheckBox chkAutomatico;
        private System.Windows.Forms.Button bAplicar;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancelar;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lValvulas = new System.Windows.Forms.Label();
            this.lvValvulas = new System.Windows.Forms.ListView();
            this.chValvula = new System.Windows.Forms.ColumnHeader();
            this.chEstado = new System.Windows.Forms.ColumnHeader();
            this.bAbrir = new System.Windows.Forms.Button();
            this.lTempoAmbiente = new System.Windows.Forms.Label();
            this.nudTempoAmbiente = new System.Windows.Forms.NumericUpDown();
            this.lTempoValvula = new System.Windows.Forms.Label();
            this.nudTempoValvula = new System.Windows.Forms.NumericUpDown();
            this.chkAutomatico = new System.Windows.Forms.CheckBox();
            this.bAplicar = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancelar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudTempoAmbiente)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTempoValvula)).BeginInit();
            this.SuspendLayout();
            // 
            // lValvulas
            // 
            this.lValvulas.AutoSize = true;
            this.lValvulas.Location = new System.Drawing.Point(12, 9);
            this.lValvulas.Name = "lValvulas";
            this.lValvulas.Text = "Válvulas (marcadas: entram no chaveamento automático)";
            // 
            // lvValvulas
            // 
            this.lvValvulas.CheckBoxes = true;
            this.lvValvulas.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chValvula,
            this.chEstado});
            this.lvValvulas.FullRowSelect = true;
            this.lvValvulas.HideSelection = false;
            this.lvValvulas.Location = new System.Drawing.Point(15, 28);
            this.lvValvulas.MultiSelect = false;
            this.lvValvulas.Name = "lvValvulas";
            this.lvValvulas.Size = new System.Drawing.Size(300, 250);
            this.lvValvulas.TabIndex = 0;
            this.lvValvulas.UseCompatibleStateImageBehavior = false;
            this.lvValvulas.View = System.Windows.Forms.View.Details;
            this.lvValvulas.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvValvulas_ItemChecked);
            this.lvValvulas.DoubleClick += new System.EventHandler(this.bAbrir_Click);
            // 
            // chValvula
            // 
            this.chValvula.Text = "Válvula";
            this.chValvula.Width = 150;
            // 
            // chEstado
            // 
            this.chEstado.Text = "Estado";
            this.chEstado.Width = 120;
            // 
            // bAbrir
            // 
            this.bAbrir.Location = new System.Drawing.Point(15, 284);
            this.bAbrir.Name = "bAbrir";
            this.bAbrir.Size = new System.Drawing.Size(120, 23);
            this.bAbrir.TabIndex = 1;
            this.bAbrir.Text = "Abrir válvula";
            this.bAbrir.UseVisualStyleBackColor = true;
            this.bAbrir.Click += new System.EventHandler(this.bAbrir_Click);
            // 
            // lTempoAmbiente
            // 
            this.lTempoAmbiente.AutoSize = true;
            this.lTempoAmbiente.Location = new System.Drawing.Point(12, 322);
            this.lTempoAmbiente.Name = "lTempoAmbiente";
            this.lTempoAmbiente.Text = "Tempo do ambiente (s):";
            // 
            // nudTempoAmbiente
            // 
            this.nudTempoAmbiente.Location = new System.Drawing.Point(195, 320);
            this.nudTempoAmbiente.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.nudTempoAmbiente.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudTempoAmbiente.Name = "nudTempoAmbiente";
            this.nudTempoAmbiente.Size = new System.Drawing.Size(120, 20);
            this.nudTempoAmbiente.TabIndex = 2;
            this.nudTempoAmbiente.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // lTempoValvula
            // 
            this.lTempoValvula.AutoSize = true;
            this.lTempoValvula.Location = new System.Drawing.Point(12, 350);
            this.lTempoValvula.Name = "lTempoValvula";
            this.lTempoValvula.Text = "Tempo de cada válvula (s):";
            // 
            // nudTempoValvula
            // 
            this.nudTempoValvula.Location = new System.Drawing.Point(195, 348);
            this.nudTempoValvula.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.nudTempoValvula.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudTempoValvula.Name = "nudTempoValvula";
            this.nudTempoValvula.Size = new System.Drawing.Size(120, 20);
            this.nudTempoValvula.TabIndex = 3;
            this.nudTempoValvula.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // chkAutomatico
            // 
            this.chkAutomatico.AutoSize = true;
            this.chkAutomatico.Location = new System.Drawing.Point(15, 378);
            this.chkAutomatico.Name = "chkAutomatico";
            this.chkAutomatico.TabIndex = 4;
            this.chkAutomatico.Text = "Chaveamento automático";
            this.chkAutomatico.UseVisualStyleBackColor = true;
            // 
            // bAplicar
            // 
            this.bAplicar.Location = new System.Drawing.Point(78, 410);
            this.bAplicar.Name = "bAplicar";
            this.bAplicar.Size = new System.Drawing.Size(75, 23);
            this.bAplicar.TabIndex = 5;
            this.bAplicar.Text = "Aplicar";
            this.bAplicar.UseVisualStyleBackColor = true;
            this.bAplicar.Click += new System.EventHandler(this.bAplicar_Click);
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(159, 410);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 6;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancelar
            // 
            this.bCancelar.Location = new System.Drawing.Point(240, 410);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(75, 23);
            this.bCancelar.TabIndex = 7;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            this.bCancelar.Click += new System.EventHandler(this.bCancelar_Click);
            // 
            // frmChaveadorMetabolico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 445);
            this.Controls.Add(this.lValvulas);
            this.Controls.Add(this.lvValvulas);
            this.Controls.Add(this.bAbrir);
            this.Controls.Add(this.lTempoAmbiente);
            this.Controls.Add(this.nudTempoAmbiente);
            this.Controls.Add(this.lTempoValvula);
            this.Controls.Add(this.nudTempoValvula);
            this.Controls.Add(this.chkAutomatico);
            this.Controls.Add(this.bAplicar);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmChaveadorMetabolico";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Chaveador Metabólico";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmChaveadorMetabolico_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.nudTempoAmbiente)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTempoValvula)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

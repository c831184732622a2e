namespace SELLENO.Formularios.Aquisicao
{
    partial class frmMarcacaoGrip
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lPata;
        private System.Windows.Forms.Label lOrdem;
        private System.Windows.Forms.CheckBox chkPDE;
        private System.Windows.Forms.NumericUpDown nudPDE;
        private System.Windows.Forms.CheckBox chkPDD;
        private System.Windows.Forms.NumericUpDown nudPDD;
        private System.Windows.Forms.CheckBox chkPTE;
        private System.Windows.Forms.NumericUpDown nudPTE;
        private System.Windows.Forms.CheckBox chkPTD;
        private System.Windows.Forms.NumericUpDown nudPTD;
        private System.Windows.Forms.Label lMensagem;
        private System.Windows.Forms.Label lTexto;
        private System.Windows.Forms.TextBox tTexto;
        private System.Windows.Forms.Button bPadrao;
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
            this.lPata = new System.Windows.Forms.Label();
            this.lOrdem = new System.Windows.Forms.Label();
            this.chkPDE = new System.Windows.Forms.CheckBox();
            this.nudPDE = new System.Windows.Forms.NumericUpDown();
            this.chkPDD = new System.Windows.Forms.CheckBox();
            this.nudPDD = new System.Windows.Forms.NumericUpDown();
            this.chkPTE = new System.Windows.Forms.CheckBox();
            this.nudPTE = new System.Windows.Forms.NumericUpDown();
            this.chkPTD = new System.Windows.Forms.CheckBox();
            this.nudPTD = new System.Windows.Forms.NumericUpDown();
            this.lMensagem = new System.Windows.Forms.Label();
            this.lTexto = new System.Windows.Forms.Label();
            this.tTexto = new System.Windows.Forms.TextBox();
            this.bPadrao = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancelar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudPDE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPDD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPTE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPTD)).BeginInit();
            this.SuspendLayout();
            // 
            // lPata
            // 
            this.lPata.AutoSize = true;
            this.lPata.Location = new System.Drawing.Point(12, 9);
            this.lPata.Name = "lPata";
            this.lPata.Text = "Pata (marcada: entra na sequência)";
            // 
            // lOrdem
            // 
            this.lOrdem.AutoSize = true;
            this.lOrdem.Location = new System.Drawing.Point(226, 9);
            this.lOrdem.Name = "lOrdem";
            this.lOrdem.Text = "Ordem";
            // 
            // chkPDE
            // 
            this.chkPDE.AutoSize = true;
            this.chkPDE.Location = new System.Drawing.Point(15, 32);
            this.chkPDE.Name = "chkPDE";
            this.chkPDE.TabIndex = 0;
            this.chkPDE.Text = "PDE";
            this.chkPDE.UseVisualStyleBackColor = true;
            // 
            // nudPDE
            // 
            this.nudPDE.Location = new System.Drawing.Point(229, 30);
            this.nudPDE.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.nudPDE.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudPDE.Name = "nudPDE";
            this.nudPDE.Size = new System.Drawing.Size(50, 20);
            this.nudPDE.TabIndex = 1;
            this.nudPDE.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudPDE.ValueChanged += new System.EventHandler(this.nudOrdem_ValueChanged);
            // 
            // chkPDD
            // 
            this.chkPDD.AutoSize = true;
            this.chkPDD.Location = new System.Drawing.Point(15, 60);
            this.chkPDD.Name = "chkPDD";
            this.chkPDD.TabIndex = 2;
            this.chkPDD.Text = "PDD";
            this.chkPDD.UseVisualStyleBackColor = true;
            // 
            // nudPDD
            // 
            this.nudPDD.Location = new System.Drawing.Point(229, 58);
            this.nudPDD.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.nudPDD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudPDD.Name = "nudPDD";
            this.nudPDD.Size = new System.Drawing.Size(50, 20);
            this.nudPDD.TabIndex = 3;
            this.nudPDD.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.nudPDD.ValueChanged += new System.EventHandler(this.nudOrdem_ValueChanged);
            // 
            // chkPTE
            // 
            this.chkPTE.AutoSize = true;
            this.chkPTE.Location = new System.Drawing.Point(15, 88);
            this.chkPTE.Name = "chkPTE";
            this.chkPTE.TabIndex = 4;
            this.chkPTE.Text = "PTE";
            this.chkPTE.UseVisualStyleBackColor = true;
            // 
            // nudPTE
            // 
            this.nudPTE.Location = new System.Drawing.Point(229, 86);
            this.nudPTE.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.nudPTE.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudPTE.Name = "nudPTE";
            this.nudPTE.Size = new System.Drawing.Size(50, 20);
            this.nudPTE.TabIndex = 5;
            this.nudPTE.Value = new decimal(new int[] { 3, 0, 0, 0 });
            this.nudPTE.ValueChanged += new System.EventHandler(this.nudOrdem_ValueChanged);
            // 
            // chkPTD
            // 
            this.chkPTD.AutoSize = true;
            this.chkPTD.Location = new System.Drawing.Point(15, 116);
            this.chkPTD.Name = "chkPTD";
            this.chkPTD.TabIndex = 6;
            this.chkPTD.Text = "PTD";
            this.chkPTD.UseVisualStyleBackColor = true;
            // 
            // nudPTD
            // 
            this.nudPTD.Location = new System.Drawing.Point(229, 114);
            this.nudPTD.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.nudPTD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudPTD.Name = "nudPTD";
            this.nudPTD.Size = new System.Drawing.Size(50, 20);
            this.nudPTD.TabIndex = 7;
            this.nudPTD.Value = new decimal(new int[] { 4, 0, 0, 0 });
            this.nudPTD.ValueChanged += new System.EventHandler(this.nudOrdem_ValueChanged);
            // 
            // lMensagem
            // 
            this.lMensagem.AutoSize = true;
            this.lMensagem.ForeColor = System.Drawing.Color.Red;
            this.lMensagem.Location = new System.Drawing.Point(12, 144);
            this.lMensagem.Name = "lMensagem";
            this.lMensagem.Text = "Cada pata deve ter uma ordem diferente.";
            this.lMensagem.Visible = false;
            // 
            // lTexto
            // 
            this.lTexto.AutoSize = true;
            this.lTexto.Location = new System.Drawing.Point(12, 168);
            this.lTexto.Name = "lTexto";
            this.lTexto.Text = "Texto antes da pata em cada marcação:";
            // 
            // tTexto
            // 
            this.tTexto.Location = new System.Drawing.Point(15, 186);
            this.tTexto.Name = "tTexto";
            this.tTexto.Size = new System.Drawing.Size(264, 20);
            this.tTexto.TabIndex = 8;
            // 
            // bPadrao
            // 
            this.bPadrao.Location = new System.Drawing.Point(15, 220);
            this.bPadrao.Name = "bPadrao";
            this.bPadrao.Size = new System.Drawing.Size(75, 23);
            this.bPadrao.TabIndex = 9;
            this.bPadrao.Text = "Padrão";
            this.bPadrao.UseVisualStyleBackColor = true;
            this.bPadrao.Click += new System.EventHandler(this.bPadrao_Click);
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(123, 220);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 10;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancelar
            // 
            this.bCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancelar.Location = new System.Drawing.Point(204, 220);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(75, 23);
            this.bCancelar.TabIndex = 11;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            this.bCancelar.Click += new System.EventHandler(this.bCancelar_Click);
            // 
            // frmMarcacaoGrip
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancelar;
            this.ClientSize = new System.Drawing.Size(294, 255);
            this.Controls.Add(this.lPata);
            this.Controls.Add(this.lOrdem);
            this.Controls.Add(this.chkPDE);
            this.Controls.Add(this.nudPDE);
            this.Controls.Add(this.chkPDD);
            this.Controls.Add(this.nudPDD);
            this.Controls.Add(this.chkPTE);
            this.Controls.Add(this.nudPTE);
            this.Controls.Add(this.chkPTD);
            this.Controls.Add(this.nudPTD);
            this.Controls.Add(this.lMensagem);
            this.Controls.Add(this.lTexto);
            this.Controls.Add(this.tTexto);
            this.Controls.Add(this.bPadrao);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMarcacaoGrip";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Marcações";
            ((System.ComponentModel.ISupportInitialize)(this.nudPDE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPDD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPTE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPTD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

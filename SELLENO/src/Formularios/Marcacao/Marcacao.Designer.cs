namespace SELLENO.Formularios.Marcacao
{
    partial class Marcacao
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lTempo;
        private System.Windows.Forms.Label lTexto;
        private System.Windows.Forms.TextBox tTexto;
        private System.Windows.Forms.ListView lvEventosDrogas;
        private System.Windows.Forms.ColumnHeader chTecla;
        private System.Windows.Forms.ColumnHeader chEventoDroga;
        private System.Windows.Forms.CheckBox chkTempoCorrente;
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
            this.lTempo = new System.Windows.Forms.Label();
            this.lTexto = new System.Windows.Forms.Label();
            this.tTexto = new System.Windows.Forms.TextBox();
            this.lvEventosDrogas = new System.Windows.Forms.ListView();
            this.chTecla = new System.Windows.Forms.ColumnHeader();
            this.chEventoDroga = new System.Windows.Forms.ColumnHeader();
            this.chkTempoCorrente = new System.Windows.Forms.CheckBox();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancelar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lTempo
            // 
            this.lTempo.AutoSize = true;
            this.lTempo.Location = new System.Drawing.Point(12, 12);
            this.lTempo.Name = "lTempo";
            this.lTempo.Text = "Tempo:";
            // 
            // lTexto
            // 
            this.lTexto.AutoSize = true;
            this.lTexto.Location = new System.Drawing.Point(12, 36);
            this.lTexto.Name = "lTexto";
            this.lTexto.Text = "Marcação:";
            // 
            // tTexto
            // 
            this.tTexto.Location = new System.Drawing.Point(80, 33);
            this.tTexto.Name = "tTexto";
            this.tTexto.Size = new System.Drawing.Size(242, 20);
            this.tTexto.TabIndex = 0;
            // 
            // lvEventosDrogas
            // 
            this.lvEventosDrogas.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chTecla,
            this.chEventoDroga});
            this.lvEventosDrogas.FullRowSelect = true;
            this.lvEventosDrogas.HideSelection = false;
            this.lvEventosDrogas.Location = new System.Drawing.Point(15, 62);
            this.lvEventosDrogas.MultiSelect = false;
            this.lvEventosDrogas.Name = "lvEventosDrogas";
            this.lvEventosDrogas.Size = new System.Drawing.Size(307, 160);
            this.lvEventosDrogas.TabIndex = 1;
            this.lvEventosDrogas.UseCompatibleStateImageBehavior = false;
            this.lvEventosDrogas.View = System.Windows.Forms.View.Details;
            this.lvEventosDrogas.SelectedIndexChanged += new System.EventHandler(this.lvEventosDrogas_SelectedIndexChanged);
            this.lvEventosDrogas.DoubleClick += new System.EventHandler(this.lvEventosDrogas_DoubleClick);
            // 
            // chTecla
            // 
            this.chTecla.Text = "Tecla";
            this.chTecla.Width = 50;
            // 
            // chEventoDroga
            // 
            this.chEventoDroga.Text = "Evento / droga";
            this.chEventoDroga.Width = 230;
            // 
            // chkTempoCorrente
            // 
            this.chkTempoCorrente.AutoSize = true;
            this.chkTempoCorrente.Location = new System.Drawing.Point(15, 230);
            this.chkTempoCorrente.Name = "chkTempoCorrente";
            this.chkTempoCorrente.TabIndex = 2;
            this.chkTempoCorrente.Text = "Usar o tempo atual";
            this.chkTempoCorrente.UseVisualStyleBackColor = true;
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(166, 256);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 3;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancelar
            // 
            this.bCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancelar.Location = new System.Drawing.Point(247, 256);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(75, 23);
            this.bCancelar.TabIndex = 4;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            this.bCancelar.Click += new System.EventHandler(this.bCancelar_Click);
            // 
            // Marcacao
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancelar;
            this.ClientSize = new System.Drawing.Size(334, 291);
            this.Controls.Add(this.lTempo);
            this.Controls.Add(this.lTexto);
            this.Controls.Add(this.tTexto);
            this.Controls.Add(this.lvEventosDrogas);
            this.Controls.Add(this.chkTempoCorrente);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Marcacao";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Marcação";
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Marcacao_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

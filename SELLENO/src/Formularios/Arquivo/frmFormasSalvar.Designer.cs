namespace SELLENO.Formularios.Arquivo
{
    partial class frmFormasSalvar
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.rbEsteCanal = new System.Windows.Forms.RadioButton();
            this.rbTodosCanais = new System.Windows.Forms.RadioButton();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancelar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbEsteCanal
            // 
            this.rbEsteCanal.AutoSize = true;
            this.rbEsteCanal.Checked = true;
            this.rbEsteCanal.Location = new System.Drawing.Point(16, 16);
            this.rbEsteCanal.Name = "rbEsteCanal";
            this.rbEsteCanal.Size = new System.Drawing.Size(160, 17);
            this.rbEsteCanal.TabIndex = 0;
            this.rbEsteCanal.TabStop = true;
            this.rbEsteCanal.Text = "Somente este canal";
            this.rbEsteCanal.UseVisualStyleBackColor = true;
            // 
            // rbTodosCanais
            // 
            this.rbTodosCanais.AutoSize = true;
            this.rbTodosCanais.Location = new System.Drawing.Point(16, 42);
            this.rbTodosCanais.Name = "rbTodosCanais";
            this.rbTodosCanais.Size = new System.Drawing.Size(160, 17);
            this.rbTodosCanais.TabIndex = 1;
            this.rbTodosCanais.Text = "Todos os canais";
            this.rbTodosCanais.UseVisualStyleBackColor = true;
            // 
            // bOK
            // 
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(64, 76);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 24);
            this.bOK.TabIndex = 2;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            // 
            // bCancelar
            // 
            this.bCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancelar.Location = new System.Drawing.Point(145, 76);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(75, 24);
            this.bCancelar.TabIndex = 3;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            // 
            // frmFormasSalvar
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancelar;
            this.ClientSize = new System.Drawing.Size(232, 112);
            this.Controls.Add(this.bCancelar);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.rbTodosCanais);
            this.Controls.Add(this.rbEsteCanal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFormasSalvar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Salvar trecho";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton rbEsteCanal;
        private System.Windows.Forms.RadioButton rbTodosCanais;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancelar;
    }
}

namespace SELLENO.Formularios.Ajuda
{
    partial class Sistema
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox tInformacoes;
        private System.Windows.Forms.Button bOK;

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
            this.tInformacoes = new System.Windows.Forms.TextBox();
            this.bOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tInformacoes
            // 
            this.tInformacoes.Location = new System.Drawing.Point(12, 12);
            this.tInformacoes.Multiline = true;
            this.tInformacoes.Name = "tInformacoes";
            this.tInformacoes.ReadOnly = true;
            this.tInformacoes.Size = new System.Drawing.Size(360, 80);
            this.tInformacoes.TabIndex = 1;
            // 
            // bOK
            // 
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(282, 100);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(90, 25);
            this.bOK.TabIndex = 0;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            // 
            // Sistema
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bOK;
            this.ClientSize = new System.Drawing.Size(384, 137);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.tInformacoes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Sistema";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Informações do sistema";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

namespace SELLENO.Formularios.Ajuda
{
    partial class AboutBox
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lNomeProduto;
        private System.Windows.Forms.Label lNumeroVersao;
        private System.Windows.Forms.Button bVersoes;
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
            this.lNomeProduto = new System.Windows.Forms.Label();
            this.lNumeroVersao = new System.Windows.Forms.Label();
            this.bVersoes = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lNomeProduto
            // 
            this.lNomeProduto.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.lNomeProduto.Location = new System.Drawing.Point(12, 15);
            this.lNomeProduto.Name = "lNomeProduto";
            this.lNomeProduto.Size = new System.Drawing.Size(300, 25);
            this.lNomeProduto.TabIndex = 0;
            this.lNomeProduto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lNumeroVersao
            // 
            this.lNumeroVersao.Location = new System.Drawing.Point(12, 48);
            this.lNumeroVersao.Name = "lNumeroVersao";
            this.lNumeroVersao.Size = new System.Drawing.Size(300, 20);
            this.lNumeroVersao.TabIndex = 1;
            this.lNumeroVersao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bVersoes
            // 
            this.bVersoes.Location = new System.Drawing.Point(12, 85);
            this.bVersoes.Name = "bVersoes";
            this.bVersoes.Size = new System.Drawing.Size(150, 25);
            this.bVersoes.TabIndex = 2;
            this.bVersoes.Text = "Histórico de versões";
            this.bVersoes.UseVisualStyleBackColor = true;
            this.bVersoes.Click += new System.EventHandler(this.bVersoes_Click);
            // 
            // bOK
            // 
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(222, 85);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(90, 25);
            this.bOK.TabIndex = 3;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            // 
            // AboutBox
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bOK;
            this.ClientSize = new System.Drawing.Size(324, 122);
            this.Controls.Add(this.lNomeProduto);
            this.Controls.Add(this.lNumeroVersao);
            this.Controls.Add(this.bVersoes);
            this.Controls.Add(this.bOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sobre";
            this.ResumeLayout(false);
        }

        #endregion
    }
}

namespace SELLENO.Formularios.Arquivo
{
    partial class frmSelecionarArquivos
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
            this.label1 = new System.Windows.Forms.Label();
            this.clbArquivos = new System.Windows.Forms.CheckedListBox();
            this.bAdicionar = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancelar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(260, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Marque os arquivos incluídos no cálculo de movimentação:";
            // 
            // clbArquivos
            // 
            this.clbArquivos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbArquivos.CheckOnClick = true;
            this.clbArquivos.FormattingEnabled = true;
            this.clbArquivos.IntegralHeight = false;
            this.clbArquivos.Location = new System.Drawing.Point(12, 28);
            this.clbArquivos.Name = "clbArquivos";
            this.clbArquivos.Size = new System.Drawing.Size(400, 250);
            this.clbArquivos.TabIndex = 1;
            // 
            // bAdicionar
            // 
            this.bAdicionar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bAdicionar.Location = new System.Drawing.Point(12, 286);
            this.bAdicionar.Name = "bAdicionar";
            this.bAdicionar.Size = new System.Drawing.Size(90, 24);
            this.bAdicionar.TabIndex = 2;
            this.bAdicionar.Text = "Adicionar...";
            this.bAdicionar.UseVisualStyleBackColor = true;
            this.bAdicionar.Click += new System.EventHandler(this.bAdicionar_Click);
            // 
            // bOK
            // 
            this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOK.Location = new System.Drawing.Point(256, 286);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 24);
            this.bOK.TabIndex = 3;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancelar
            // 
            this.bCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancelar.Location = new System.Drawing.Point(337, 286);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(75, 24);
            this.bCancelar.TabIndex = 4;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            // 
            // frmSelecionarArquivos
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancelar;
            this.ClientSize = new System.Drawing.Size(424, 322);
            this.Controls.Add(this.bCancelar);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bAdicionar);
            this.Controls.Add(this.clbArquivos);
            this.Controls.Add(this.label1);
            this.MinimizeBox = false;
            this.Name = "frmSelecionarArquivos";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Selecionar arquivos";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox clbArquivos;
        private System.Windows.Forms.Button bAdicionar;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancelar;
    }
}

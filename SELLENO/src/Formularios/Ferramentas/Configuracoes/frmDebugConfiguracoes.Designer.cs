namespace SELLENO.Formularios.Ferramentas.Configuracoes
{
    partial class frmDebugConfiguracoes
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox tDebug;
        private System.Windows.Forms.Button bInterfaces;
        private System.Windows.Forms.Button bLimpar;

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
            this.tDebug = new System.Windows.Forms.TextBox();
            this.bInterfaces = new System.Windows.Forms.Button();
            this.bLimpar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tDebug
            // 
            this.tDebug.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tDebug.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.tDebug.Location = new System.Drawing.Point(12, 12);
            this.tDebug.MaxLength = 0;
            this.tDebug.Multiline = true;
            this.tDebug.Name = "tDebug";
            this.tDebug.ReadOnly = true;
            this.tDebug.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tDebug.Size = new System.Drawing.Size(660, 400);
            this.tDebug.TabIndex = 0;
            this.tDebug.WordWrap = false;
            // 
            // bInterfaces
            // 
            this.bInterfaces.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bInterfaces.Location = new System.Drawing.Point(12, 420);
            this.bInterfaces.Name = "bInterfaces";
            this.bInterfaces.Size = new System.Drawing.Size(130, 25);
            this.bInterfaces.TabIndex = 1;
            this.bInterfaces.Text = "Listar interfaces";
            this.bInterfaces.UseVisualStyleBackColor = true;
            this.bInterfaces.Click += new System.EventHandler(this.bInterfaces_Click);
            // 
            // bLimpar
            // 
            this.bLimpar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bLimpar.Location = new System.Drawing.Point(148, 420);
            this.bLimpar.Name = "bLimpar";
            this.bLimpar.Size = new System.Drawing.Size(90, 25);
            this.bLimpar.TabIndex = 2;
            this.bLimpar.Text = "Limpar";
            this.bLimpar.UseVisualStyleBackColor = true;
            this.bLimpar.Click += new System.EventHandler(this.bLimpar_Click);
            // 
            // frmDebugConfiguracoes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 457);
            this.Controls.Add(this.tDebug);
            this.Controls.Add(this.bInterfaces);
            this.Controls.Add(this.bLimpar);
            this.Name = "frmDebugConfiguracoes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Debug das interfaces";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

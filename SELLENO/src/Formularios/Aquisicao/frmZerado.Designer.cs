namespace SELLENO.Formularios.Aquisicao
{
    partial class frmZerado
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lMensagem;
        private System.Windows.Forms.Timer tFechar;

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
            this.components = new System.ComponentModel.Container();
            this.lMensagem = new System.Windows.Forms.Label();
            this.tFechar = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lMensagem
            // 
            this.lMensagem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lMensagem.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.lMensagem.Name = "lMensagem";
            this.lMensagem.Text = "";
            this.lMensagem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tFechar
            // 
            this.tFechar.Enabled = true;
            this.tFechar.Interval = 1500;
            this.tFechar.Tick += new System.EventHandler(this.tFechar_Tick);
            // 
            // frmZerado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 70);
            this.Controls.Add(this.lMensagem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmZerado";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Zerado";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion
    }
}

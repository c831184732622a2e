namespace Interfaces.Formularios
{
    public class frmEstatusInterfaces : System.Windows.Forms.Form
    {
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
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.SuspendLayout();
			// 
			// frmEstatusInterfaces
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(739, 490);
			this.Name = "frmEstatusInterfaces";
			this.Text = "frmEstatusInterfaces";
			this.ResumeLayout(false);
		}
        private System.ComponentModel.IContainer components;
		public frmEstatusInterfaces()
		{
			this.InitializeComponent();
		}
    }
}

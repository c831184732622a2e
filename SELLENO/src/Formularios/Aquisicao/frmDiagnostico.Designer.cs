namespace SELLENO.Formularios.Aquisicao
{
    partial class frmDiagnostico
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ListView lvGraficos;
        private System.Windows.Forms.ColumnHeader chGrafico;
        private System.Windows.Forms.ColumnHeader chCanal;
        private System.Windows.Forms.ColumnHeader chUltimaLeitura;
        private System.Windows.Forms.ColumnHeader chTotal;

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
            this.lvGraficos = new System.Windows.Forms.ListView();
            this.chGrafico = new System.Windows.Forms.ColumnHeader();
            this.chCanal = new System.Windows.Forms.ColumnHeader();
            this.chUltimaLeitura = new System.Windows.Forms.ColumnHeader();
            this.chTotal = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvGraficos
            // 
            this.lvGraficos.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chGrafico,
            this.chCanal,
            this.chUltimaLeitura,
            this.chTotal});
            this.lvGraficos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvGraficos.FullRowSelect = true;
            this.lvGraficos.GridLines = true;
            this.lvGraficos.Name = "lvGraficos";
            this.lvGraficos.TabIndex = 0;
            this.lvGraficos.UseCompatibleStateImageBehavior = false;
            this.lvGraficos.View = System.Windows.Forms.View.Details;
            // 
            // chGrafico
            // 
            this.chGrafico.Text = "Gráfico";
            this.chGrafico.Width = 60;
            // 
            // chCanal
            // 
            this.chCanal.Text = "Canal";
            this.chCanal.Width = 70;
            // 
            // chUltimaLeitura
            // 
            this.chUltimaLeitura.Text = "Pontos na última leitura";
            this.chUltimaLeitura.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chUltimaLeitura.Width = 140;
            // 
            // chTotal
            // 
            this.chTotal.Text = "Pontos recebidos";
            this.chTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chTotal.Width = 110;
            // 
            // frmDiagnostico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 221);
            this.Controls.Add(this.lvGraficos);
            this.MinimizeBox = false;
            this.Name = "frmDiagnostico";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Diagnóstico";
            this.ResumeLayout(false);
        }

        #endregion
    }
}

namespace SELLENO.Formularios.Aquisicao
{
    partial class Espirometria
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ListView lvEspirometros;
        private System.Windows.Forms.ColumnHeader chSaida;
        private System.Windows.Forms.ColumnHeader chFluxo;
        private System.Windows.Forms.ColumnHeader chPicoFluxo;
        private System.Windows.Forms.ColumnHeader chVolume;
        private System.Windows.Forms.ColumnHeader chVolumeMaximo;
        private System.Windows.Forms.Button bZerar;
        private System.Windows.Forms.Timer tAtualizar;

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
            this.lvEspirometros = new System.Windows.Forms.ListView();
            this.chSaida = new System.Windows.Forms.ColumnHeader();
            this.chFluxo = new System.Windows.Forms.ColumnHeader();
            this.chPicoFluxo = new System.Windows.Forms.ColumnHeader();
            this.chVolume = new System.Windows.Forms.ColumnHeader();
            this.chVolumeMaximo = new System.Windows.Forms.ColumnHeader();
            this.bZerar = new System.Windows.Forms.Button();
            this.tAtualizar = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lvEspirometros
            // 
            this.lvEspirometros.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvEspirometros.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSaida,
            this.chFluxo,
            this.chPicoFluxo,
            this.chVolume,
            this.chVolumeMaximo});
            this.lvEspirometros.FullRowSelect = true;
            this.lvEspirometros.GridLines = true;
            this.lvEspirometros.Location = new System.Drawing.Point(12, 12);
            this.lvEspirometros.Name = "lvEspirometros";
            this.lvEspirometros.Size = new System.Drawing.Size(500, 100);
            this.lvEspirometros.TabIndex = 0;
            this.lvEspirometros.UseCompatibleStateImageBehavior = false;
            this.lvEspirometros.View = System.Windows.Forms.View.Details;
            // 
            // chSaida
            // 
            this.chSaida.Text = "Saída";
            this.chSaida.Width = 70;
            // 
            // chFluxo
            // 
            this.chFluxo.Text = "Fluxo";
            this.chFluxo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chFluxo.Width = 100;
            // 
            // chPicoFluxo
            // 
            this.chPicoFluxo.Text = "Pico de fluxo";
            this.chPicoFluxo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chPicoFluxo.Width = 100;
            // 
            // chVolume
            // 
            this.chVolume.Text = "Volume";
            this.chVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chVolume.Width = 100;
            // 
            // chVolumeMaximo
            // 
            this.chVolumeMaximo.Text = "Volume máximo";
            this.chVolumeMaximo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chVolumeMaximo.Width = 100;
            // 
            // bZerar
            // 
            this.bZerar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bZerar.Location = new System.Drawing.Point(437, 120);
            this.bZerar.Name = "bZerar";
            this.bZerar.Size = new System.Drawing.Size(75, 23);
            this.bZerar.TabIndex = 1;
            this.bZerar.Text = "Zerar";
            this.bZerar.UseVisualStyleBackColor = true;
            this.bZerar.Click += new System.EventHandler(this.bZerar_Click);
            // 
            // tAtualizar
            // 
            this.tAtualizar.Enabled = true;
            this.tAtualizar.Interval = 100;
            this.tAtualizar.Tick += new System.EventHandler(this.tAtualizar_Tick);
            // 
            // Espirometria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 155);
            this.Controls.Add(this.lvEspirometros);
            this.Controls.Add(this.bZerar);
            this.MinimizeBox = false;
            this.Name = "Espirometria";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Espirometria";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion
    }
}

namespace SELLENO.Formularios.Arquivo
{
    partial class frmConfigFiltro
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
            this.nudPontos = new System.Windows.Forms.NumericUpDown();
            this.lAutomatico = new System.Windows.Forms.Label();
            this.bAplicar = new System.Windows.Forms.Button();
            this.bAutomatico = new System.Windows.Forms.Button();
            this.bFechar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudPontos)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Pontos da média (mínimo 3):";
            // 
            // nudPontos
            // 
            this.nudPontos.Location = new System.Drawing.Point(160, 14);
            this.nudPontos.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudPontos.Name = "nudPontos";
            this.nudPontos.Size = new System.Drawing.Size(80, 20);
            this.nudPontos.TabIndex = 1;
            // 
            // lAutomatico
            // 
            this.lAutomatico.AutoSize = true;
            this.lAutomatico.Location = new System.Drawing.Point(12, 42);
            this.lAutomatico.Name = "lAutomatico";
            this.lAutomatico.Size = new System.Drawing.Size(130, 13);
            this.lAutomatico.TabIndex = 2;
            this.lAutomatico.Text = "Automático: {p} pontos";
            // 
            // bAplicar
            // 
            this.bAplicar.Location = new System.Drawing.Point(12, 70);
            this.bAplicar.Name = "bAplicar";
            this.bAplicar.Size = new System.Drawing.Size(75, 24);
            this.bAplicar.TabIndex = 3;
            this.bAplicar.Text = "Aplicar";
            this.bAplicar.UseVisualStyleBackColor = true;
            this.bAplicar.Click += new System.EventHandler(this.bAplicar_Click);
            // 
            // bAutomatico
            // 
            this.bAutomatico.Location = new System.Drawing.Point(93, 70);
            this.bAutomatico.Name = "bAutomatico";
            this.bAutomatico.Size = new System.Drawing.Size(75, 24);
            this.bAutomatico.TabIndex = 4;
            this.bAutomatico.Text = "Automático";
            this.bAutomatico.UseVisualStyleBackColor = true;
            this.bAutomatico.Click += new System.EventHandler(this.bAutomatico_Click);
            // 
            // bFechar
            // 
            this.bFechar.Location = new System.Drawing.Point(174, 70);
            this.bFechar.Name = "bFechar";
            this.bFechar.Size = new System.Drawing.Size(75, 24);
            this.bFechar.TabIndex = 5;
            this.bFechar.Text = "Fechar";
            this.bFechar.UseVisualStyleBackColor = true;
            this.bFechar.Click += new System.EventHandler(this.bFechar_Click);
            // 
            // frmConfigFiltro
            // 
            this.AcceptButton = this.bAplicar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bFechar;
            this.ClientSize = new System.Drawing.Size(261, 106);
            this.Controls.Add(this.bFechar);
            this.Controls.Add(this.bAutomatico);
            this.Controls.Add(this.bAplicar);
            this.Controls.Add(this.lAutomatico);
            this.Controls.Add(this.nudPontos);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmConfigFiltro";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Filtro";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.nudPontos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudPontos;
        private System.Windows.Forms.Label lAutomatico;
        private System.Windows.Forms.Button bAplicar;
        private System.Windows.Forms.Button bAutomatico;
        private System.Windows.Forms.Button bFechar;
    }
}

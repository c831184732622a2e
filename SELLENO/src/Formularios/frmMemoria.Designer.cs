namespace SELLENO.Formularios
{
    partial class frmMemoria
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lMemoriaEmUso;
        private System.Windows.Forms.Label lMemoriaMemorizada;
        private System.Windows.Forms.Label lDiferenca;
        private System.Windows.Forms.Button bMemorizar;
        private System.Windows.Forms.Button bFechar;
        private System.Windows.Forms.Timer tAtualizar;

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
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lMemoriaEmUso = new System.Windows.Forms.Label();
            this.lMemoriaMemorizada = new System.Windows.Forms.Label();
            this.lDiferenca = new System.Windows.Forms.Label();
            this.bMemorizar = new System.Windows.Forms.Button();
            this.bFechar = new System.Windows.Forms.Button();
            this.tAtualizar = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Memória em uso:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Memória memorizada:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Diferença:";
            // 
            // lMemoriaEmUso
            // 
            this.lMemoriaEmUso.Location = new System.Drawing.Point(140, 15);
            this.lMemoriaEmUso.Name = "lMemoriaEmUso";
            this.lMemoriaEmUso.Size = new System.Drawing.Size(130, 13);
            this.lMemoriaEmUso.TabIndex = 3;
            this.lMemoriaEmUso.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lMemoriaMemorizada
            // 
            this.lMemoriaMemorizada.Location = new System.Drawing.Point(140, 40);
            this.lMemoriaMemorizada.Name = "lMemoriaMemorizada";
            this.lMemoriaMemorizada.Size = new System.Drawing.Size(130, 13);
            this.lMemoriaMemorizada.TabIndex = 4;
            this.lMemoriaMemorizada.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lDiferenca
            // 
            this.lDiferenca.Location = new System.Drawing.Point(140, 65);
            this.lDiferenca.Name = "lDiferenca";
            this.lDiferenca.Size = new System.Drawing.Size(130, 13);
            this.lDiferenca.TabIndex = 5;
            this.lDiferenca.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bMemorizar
            // 
            this.bMemorizar.Location = new System.Drawing.Point(12, 95);
            this.bMemorizar.Name = "bMemorizar";
            this.bMemorizar.Size = new System.Drawing.Size(90, 25);
            this.bMemorizar.TabIndex = 6;
            this.bMemorizar.Text = "Memorizar";
            this.bMemorizar.UseVisualStyleBackColor = true;
            this.bMemorizar.Click += new System.EventHandler(this.bMemorizar_Click);
            // 
            // bFechar
            // 
            this.bFechar.Location = new System.Drawing.Point(180, 95);
            this.bFechar.Name = "bFechar";
            this.bFechar.Size = new System.Drawing.Size(90, 25);
            this.bFechar.TabIndex = 7;
            this.bFechar.Text = "Fechar";
            this.bFechar.UseVisualStyleBackColor = true;
            this.bFechar.Click += new System.EventHandler(this.bFechar_Click);
            // 
            // tAtualizar
            // 
            this.tAtualizar.Enabled = true;
            this.tAtualizar.Interval = 1000;
            this.tAtualizar.Tick += new System.EventHandler(this.tAtualizar_Tick);
            // 
            // frmMemoria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bFechar;
            this.ClientSize = new System.Drawing.Size(284, 132);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lMemoriaEmUso);
            this.Controls.Add(this.lMemoriaMemorizada);
            this.Controls.Add(this.lDiferenca);
            this.Controls.Add(this.bMemorizar);
            this.Controls.Add(this.bFechar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMemoria";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Memória";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

namespace SELLENO.Formularios.Arquivo
{
    partial class frmMesclarArquivos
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
            this.ctrlLista1 = new Lista.ctrlLista();
            this.ctrlCelulaColuna1 = new Lista.ctrlCelulaColuna();
            this.ctrlCelulaColuna2 = new Lista.ctrlCelulaColuna();
            this.ctrlCelulaColuna3 = new Lista.ctrlCelulaColuna();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.sEstatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.sProgressao = new System.Windows.Forms.ToolStripProgressBar();
            this.bSalvar = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctrlLista1
            // 
            this.ctrlLista1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlLista1.BackColor = System.Drawing.Color.White;
            this.ctrlLista1.CheckBox = false;
            this.ctrlLista1.Colunas.Add(this.ctrlCelulaColuna1);
            this.ctrlLista1.Colunas.Add(this.ctrlCelulaColuna2);
            this.ctrlLista1.Colunas.Add(this.ctrlCelulaColuna3);
            this.ctrlLista1.Location = new System.Drawing.Point(13, 13);
            this.ctrlLista1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ctrlLista1.Name = "ctrlLista1";
            this.ctrlLista1.Size = new System.Drawing.Size(964, 532);
            this.ctrlLista1.TabIndex = 0;
            // 
            // ctrlCelulaColuna1
            // 
            this.ctrlCelulaColuna1.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCelulaColuna1.CheckBox = false;
            this.ctrlCelulaColuna1.Checked = false;
            this.ctrlCelulaColuna1.Controle = null;
            this.ctrlCelulaColuna1.DrawComplementar = null;
            this.ctrlCelulaColuna1.DrawText = true;
            this.ctrlCelulaColuna1.Location = new System.Drawing.Point(0, 0);
            this.ctrlCelulaColuna1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.ctrlCelulaColuna1.Name = "ctrlCelulaColuna1";
            this.ctrlCelulaColuna1.Size = new System.Drawing.Size(100, 31);
            this.ctrlCelulaColuna1.TabIndex = 0;
            this.ctrlCelulaColuna1.Text = "Canal Final";
            this.ctrlCelulaColuna1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ctrlCelulaColuna1.TextoPadrao = "";
            // 
            // ctrlCelulaColuna2
            // 
            this.ctrlCelulaColuna2.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCelulaColuna2.CheckBox = false;
            this.ctrlCelulaColuna2.Checked = false;
            this.ctrlCelulaColuna2.Controle = null;
            this.ctrlCelulaColuna2.DrawComplementar = null;
            this.ctrlCelulaColuna2.DrawText = true;
            this.ctrlCelulaColuna2.Location = new System.Drawing.Point(100, 0);
            this.ctrlCelulaColuna2.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.ctrlCelulaColuna2.Name = "ctrlCelulaColuna2";
            this.ctrlCelulaColuna2.Size = new System.Drawing.Size(250, 31);
            this.ctrlCelulaColuna2.TabIndex = 0;
            this.ctrlCelulaColuna2.Text = "Primeiro Arquivo";
            this.ctrlCelulaColuna2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.ctrlCelulaColuna2.TextoPadrao = "";
            // 
            // ctrlCelulaColuna3
            // 
            this.ctrlCelulaColuna3.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCelulaColuna3.CheckBox = false;
            this.ctrlCelulaColuna3.Checked = false;
            this.ctrlCelulaColuna3.Controle = null;
            this.ctrlCelulaColuna3.DrawComplementar = null;
            this.ctrlCelulaColuna3.DrawText = true;
            this.ctrlCelulaColuna3.Location = new System.Drawing.Point(350, 0);
            this.ctrlCelulaColuna3.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.ctrlCelulaColuna3.Name = "ctrlCelulaColuna3";
            this.ctrlCelulaColuna3.Size = new System.Drawing.Size(250, 31);
            this.ctrlCelulaColuna3.TabIndex = 0;
            this.ctrlCelulaColuna3.Text = "Segundo Arquivo";
            this.ctrlCelulaColuna3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.ctrlCelulaColuna3.TextoPadrao = "";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sEstatus,
            this.sProgressao});
            this.statusStrip1.Location = new System.Drawing.Point(0, 578);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(990, 26);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // sEstatus
            // 
            this.sEstatus.Name = "sEstatus";
            this.sEstatus.Size = new System.Drawing.Size(835, 21);
            this.sEstatus.Spring = true;
            this.sEstatus.Text = "toolStripStatusLabel1";
            // 
            // sProgressao
            // 
            this.sProgressao.Name = "sProgressao";
            this.sProgressao.Size = new System.Drawing.Size(133, 20);
            // 
            // bSalvar
            // 
            this.bSalvar.Location = new System.Drawing.Point(12, 552);
            this.bSalvar.Name = "bSalvar";
            this.bSalvar.Size = new System.Drawing.Size(75, 23);
            this.bSalvar.TabIndex = 2;
            this.bSalvar.Text = "Salvar";
            this.bSalvar.UseVisualStyleBackColor = true;
            this.bSalvar.Click += new System.EventHandler(this.bSalvar_Click);
            // 
            // frmMesclarArquivos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(990, 604);
            this.Controls.Add(this.bSalvar);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.ctrlLista1);
            this.Name = "frmMesclarArquivos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mesclar arquivos";
            this.Shown += new System.EventHandler(this.frmMesclarArquivos_Shown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Lista.ctrlLista ctrlLista1;
        private Lista.ctrlCelulaColuna ctrlCelulaColuna1;
        private Lista.ctrlCelulaColuna ctrlCelulaColuna2;
        private Lista.ctrlCelulaColuna ctrlCelulaColuna3;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel sEstatus;
        private System.Windows.Forms.ToolStripProgressBar sProgressao;
        private System.Windows.Forms.Button bSalvar;
    }
}

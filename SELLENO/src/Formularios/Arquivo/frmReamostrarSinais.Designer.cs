namespace SELLENO.Formularios.Arquivo
{
    partial class frmReamostrarSinais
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
            this.lista1 = new Lista.ctrlLista();
            this.coluna1 = new Lista.ctrlCelulaColuna();
            this.coluna2 = new Lista.ctrlCelulaColuna();
            this.coluna3 = new Lista.ctrlCelulaColuna();
            this.coluna4 = new Lista.ctrlCelulaColuna();
            this.bSalvar = new System.Windows.Forms.Button();
            this.bCancelar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lista1
            // 
            this.lista1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lista1.BackColor = System.Drawing.Color.White;
            this.lista1.CheckBox = false;
            this.lista1.Colunas.Add(this.coluna1);
            this.lista1.Colunas.Add(this.coluna2);
            this.lista1.Colunas.Add(this.coluna3);
            this.lista1.Colunas.Add(this.coluna4);
            this.lista1.Location = new System.Drawing.Point(10, 11);
            this.lista1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lista1.Name = "lista1";
            this.lista1.Size = new System.Drawing.Size(544, 286);
            this.lista1.TabIndex = 0;
            // 
            // coluna1
            // 
            this.coluna1.BackColor = System.Drawing.Color.Transparent;
            this.coluna1.CheckBox = false;
            this.coluna1.Checked = false;
            this.coluna1.Controle = null;
            this.coluna1.DrawComplementar = null;
            this.coluna1.DrawText = true;
            this.coluna1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.coluna1.ForeColor = System.Drawing.Color.Black;
            this.coluna1.Location = new System.Drawing.Point(0, 0);
            this.coluna1.Margin = new System.Windows.Forms.Padding(5);
            this.coluna1.Name = "coluna1";
            this.coluna1.Size = new System.Drawing.Size(50, 25);
            this.coluna1.TabIndex = 0;
            this.coluna1.Text = "Canal";
            this.coluna1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.coluna1.TextoPadrao = "";
            // 
            // coluna2
            // 
            this.coluna2.BackColor = System.Drawing.Color.Transparent;
            this.coluna2.CheckBox = false;
            this.coluna2.Checked = false;
            this.coluna2.Controle = null;
            this.coluna2.DrawComplementar = null;
            this.coluna2.DrawText = true;
            this.coluna2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.coluna2.ForeColor = System.Drawing.Color.Black;
            this.coluna2.Location = new System.Drawing.Point(50, 0);
            this.coluna2.Margin = new System.Windows.Forms.Padding(5);
            this.coluna2.Name = "coluna2";
            this.coluna2.Size = new System.Drawing.Size(250, 25);
            this.coluna2.TabIndex = 1;
            this.coluna2.Text = "Título";
            this.coluna2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.coluna2.TextoPadrao = "";
            // 
            // coluna3
            // 
            this.coluna3.BackColor = System.Drawing.Color.Transparent;
            this.coluna3.CheckBox = false;
            this.coluna3.Checked = false;
            this.coluna3.Controle = null;
            this.coluna3.DrawComplementar = null;
            this.coluna3.DrawText = true;
            this.coluna3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.coluna3.ForeColor = System.Drawing.Color.Black;
            this.coluna3.Location = new System.Drawing.Point(300, 0);
            this.coluna3.Margin = new System.Windows.Forms.Padding(5);
            this.coluna3.Name = "coluna3";
            this.coluna3.Size = new System.Drawing.Size(100, 25);
            this.coluna3.TabIndex = 2;
            this.coluna3.Text = "Taxa (Hz)";
            this.coluna3.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.coluna3.TextoPadrao = "";
            // 
            // coluna4
            // 
            this.coluna4.BackColor = System.Drawing.Color.Transparent;
            this.coluna4.CheckBox = false;
            this.coluna4.Checked = false;
            this.coluna4.Controle = null;
            this.coluna4.DrawComplementar = null;
            this.coluna4.DrawText = true;
            this.coluna4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.coluna4.ForeColor = System.Drawing.Color.Black;
            this.coluna4.Location = new System.Drawing.Point(400, 0);
            this.coluna4.Margin = new System.Windows.Forms.Padding(5);
            this.coluna4.Name = "coluna4";
            this.coluna4.Size = new System.Drawing.Size(120, 25);
            this.coluna4.TabIndex = 3;
            this.coluna4.Text = "Nova taxa (Hz)";
            this.coluna4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.coluna4.TextoPadrao = "";
            // 
            // bSalvar
            // 
            this.bSalvar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bSalvar.Location = new System.Drawing.Point(338, 305);
            this.bSalvar.Name = "bSalvar";
            this.bSalvar.Size = new System.Drawing.Size(130, 24);
            this.bSalvar.TabIndex = 1;
            this.bSalvar.Text = "Reamostrar e salvar";
            this.bSalvar.UseVisualStyleBackColor = true;
            this.bSalvar.Click += new System.EventHandler(this.bSalvar_Click);
            // 
            // bCancelar
            // 
            this.bCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancelar.Location = new System.Drawing.Point(474, 305);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(80, 24);
            this.bCancelar.TabIndex = 2;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            this.bCancelar.Click += new System.EventHandler(this.bCancelar_Click);
            // 
            // frmReamostrarSinais
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancelar;
            this.ClientSize = new System.Drawing.Size(564, 337);
            this.Controls.Add(this.bCancelar);
            this.Controls.Add(this.bSalvar);
            this.Controls.Add(this.lista1);
            this.MinimizeBox = false;
            this.Name = "frmReamostrarSinais";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reamostrar sinais";
            this.ResumeLayout(false);
        }

        #endregion

        private Lista.ctrlLista lista1;
        private Lista.ctrlCelulaColuna coluna1;
        private Lista.ctrlCelulaColuna coluna2;
        private Lista.ctrlCelulaColuna coluna3;
        private Lista.ctrlCelulaColuna coluna4;
        private System.Windows.Forms.Button bSalvar;
        private System.Windows.Forms.Button bCancelar;
    }
}

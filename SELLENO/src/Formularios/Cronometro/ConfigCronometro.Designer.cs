namespace SELLENO.Formularios.Cronometro
{
    partial class ConfigCronometro
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbContagem;
        private System.Windows.Forms.RadioButton rbCrescente;
        private System.Windows.Forms.RadioButton rbDecrescente;
        private System.Windows.Forms.GroupBox gbSom;
        private System.Windows.Forms.RadioButton rbBeep;
        private System.Windows.Forms.RadioButton rbCaixa;
        private System.Windows.Forms.RadioButton rbSemSom;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancelar;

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
            this.gbContagem = new System.Windows.Forms.GroupBox();
            this.rbCrescente = new System.Windows.Forms.RadioButton();
            this.rbDecrescente = new System.Windows.Forms.RadioButton();
            this.gbSom = new System.Windows.Forms.GroupBox();
            this.rbBeep = new System.Windows.Forms.RadioButton();
            this.rbCaixa = new System.Windows.Forms.RadioButton();
            this.rbSemSom = new System.Windows.Forms.RadioButton();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancelar = new System.Windows.Forms.Button();
            this.gbContagem.SuspendLayout();
            this.gbSom.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbContagem
            // 
            this.gbContagem.Controls.Add(this.rbCrescente);
            this.gbContagem.Controls.Add(this.rbDecrescente);
            this.gbContagem.Location = new System.Drawing.Point(12, 12);
            this.gbContagem.Name = "gbContagem";
            this.gbContagem.Size = new System.Drawing.Size(130, 100);
            this.gbContagem.TabIndex = 0;
            this.gbContagem.TabStop = false;
            this.gbContagem.Text = "Contagem";
            // 
            // rbCrescente
            // 
            this.rbCrescente.AutoSize = true;
            this.rbCrescente.Location = new System.Drawing.Point(12, 25);
            this.rbCrescente.Name = "rbCrescente";
            this.rbCrescente.Size = new System.Drawing.Size(73, 17);
            this.rbCrescente.TabIndex = 0;
            this.rbCrescente.TabStop = true;
            this.rbCrescente.Text = "Crescente";
            this.rbCrescente.UseVisualStyleBackColor = true;
            // 
            // rbDecrescente
            // 
            this.rbDecrescente.AutoSize = true;
            this.rbDecrescente.Location = new System.Drawing.Point(12, 50);
            this.rbDecrescente.Name = "rbDecrescente";
            this.rbDecrescente.Size = new System.Drawing.Size(85, 17);
            this.rbDecrescente.TabIndex = 1;
            this.rbDecrescente.Text = "Decrescente";
            this.rbDecrescente.UseVisualStyleBackColor = true;
            // 
            // gbSom
            // 
            this.gbSom.Controls.Add(this.rbBeep);
            this.gbSom.Controls.Add(this.rbCaixa);
            this.gbSom.Controls.Add(this.rbSemSom);
            this.gbSom.Location = new System.Drawing.Point(152, 12);
            this.gbSom.Name = "gbSom";
            this.gbSom.Size = new System.Drawing.Size(170, 100);
            this.gbSom.TabIndex = 1;
            this.gbSom.TabStop = false;
            this.gbSom.Text = "Som do alarme";
            // 
            // rbBeep
            // 
            this.rbBeep.AutoSize = true;
            this.rbBeep.Location = new System.Drawing.Point(12, 25);
            this.rbBeep.Name = "rbBeep";
            this.rbBeep.Size = new System.Drawing.Size(47, 17);
            this.rbBeep.TabIndex = 0;
            this.rbBeep.TabStop = true;
            this.rbBeep.Text = "Bipe";
            this.rbBeep.UseVisualStyleBackColor = true;
            // 
            // rbCaixa
            // 
            this.rbCaixa.AutoSize = true;
            this.rbCaixa.Location = new System.Drawing.Point(12, 50);
            this.rbCaixa.Name = "rbCaixa";
            this.rbCaixa.Size = new System.Drawing.Size(94, 17);
            this.rbCaixa.TabIndex = 1;
            this.rbCaixa.Text = "Caixa de som";
            this.rbCaixa.UseVisualStyleBackColor = true;
            // 
            // rbSemSom
            // 
            this.rbSemSom.AutoSize = true;
            this.rbSemSom.Location = new System.Drawing.Point(12, 75);
            this.rbSemSom.Name = "rbSemSom";
            this.rbSemSom.Size = new System.Drawing.Size(68, 17);
            this.rbSemSom.TabIndex = 2;
            this.rbSemSom.Text = "Sem som";
            this.rbSemSom.UseVisualStyleBackColor = true;
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(136, 122);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(90, 25);
            this.bOK.TabIndex = 2;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancelar
            // 
            this.bCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancelar.Location = new System.Drawing.Point(232, 122);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(90, 25);
            this.bCancelar.TabIndex = 3;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            // 
            // ConfigCronometro
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancelar;
            this.ClientSize = new System.Drawing.Size(334, 159);
            this.Controls.Add(this.gbContagem);
            this.Controls.Add(this.gbSom);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigCronometro";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configurar cronômetro";
            this.gbContagem.ResumeLayout(false);
            this.gbContagem.PerformLayout();
            this.gbSom.ResumeLayout(false);
            this.gbSom.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

namespace SELLENO.Formularios.Aquisicao
{
    partial class frmGoniometro
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox gbLeitura;
        private System.Windows.Forms.Label lAngulo;
        private System.Windows.Forms.Label lAnguloAtual;
        private System.Windows.Forms.Label lForca;
        private System.Windows.Forms.Label lForcaAtual;
        private System.Windows.Forms.GroupBox gbAngulo;
        private System.Windows.Forms.Button bAngulo;
        private System.Windows.Forms.Button bDiminuir;
        private System.Windows.Forms.Button bAumentar;
        private System.Windows.Forms.GroupBox gbConfiguracoes;
        private System.Windows.Forms.RadioButton rbVelocidade1;
        private System.Windows.Forms.NumericUpDown nudVelocidade1;
        private System.Windows.Forms.RadioButton rbVelocidade2;
        private System.Windows.Forms.NumericUpDown nudVelocidade2;
        private System.Windows.Forms.RadioButton rbVelocidade3;
        private System.Windows.Forms.NumericUpDown nudVelocidade3;
        private System.Windows.Forms.RadioButton rbVelocidade4;
        private System.Windows.Forms.NumericUpDown nudVelocidade4;
        private System.Windows.Forms.Label lForcaLimite;
        private System.Windows.Forms.NumericUpDown nudForcaLimite;
        private System.Windows.Forms.Button bSalvar;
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
            this.gbLeitura = new System.Windows.Forms.GroupBox();
            this.lAngulo = new System.Windows.Forms.Label();
            this.lAnguloAtual = new System.Windows.Forms.Label();
            this.lForca = new System.Windows.Forms.Label();
            this.lForcaAtual = new System.Windows.Forms.Label();
            this.gbAngulo = new System.Windows.Forms.GroupBox();
            this.bAngulo = new System.Windows.Forms.Button();
            this.bDiminuir = new System.Windows.Forms.Button();
            this.bAumentar = new System.Windows.Forms.Button();
            this.gbConfiguracoes = new System.Windows.Forms.GroupBox();
            this.rbVelocidade1 = new System.Windows.Forms.RadioButton();
            this.nudVelocidade1 = new System.Windows.Forms.NumericUpDown();
            this.rbVelocidade2 = new System.Windows.Forms.RadioButton();
            this.nudVelocidade2 = new System.Windows.Forms.NumericUpDown();
            this.rbVelocidade3 = new System.Windows.Forms.RadioButton();
            this.nudVelocidade3 = new System.Windows.Forms.NumericUpDown();
            this.rbVelocidade4 = new System.Windows.Forms.RadioButton();
            this.nudVelocidade4 = new System.Windows.Forms.NumericUpDown();
            this.lForcaLimite = new System.Windows.Forms.Label();
            this.nudForcaLimite = new System.Windows.Forms.NumericUpDown();
            this.bSalvar = new System.Windows.Forms.Button();
            this.tAtualizar = new System.Windows.Forms.Timer(this.components);
            this.gbLeitura.SuspendLayout();
            this.gbAngulo.SuspendLayout();
            this.gbConfiguracoes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVelocidade1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVelocidade2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVelocidade3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVelocidade4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudForcaLimite)).BeginInit();
            this.SuspendLayout();
            // 
            // gbLeitura
            // 
            this.gbLeitura.Controls.Add(this.lAngulo);
            this.gbLeitura.Controls.Add(this.lAnguloAtual);
            this.gbLeitura.Controls.Add(this.lForca);
            this.gbLeitura.Controls.Add(this.lForcaAtual);
            this.gbLeitura.Location = new System.Drawing.Point(12, 8);
            this.gbLeitura.Name = "gbLeitura";
            this.gbLeitura.Size = new System.Drawing.Size(280, 70);
            this.gbLeitura.TabIndex = 0;
            this.gbLeitura.TabStop = false;
            this.gbLeitura.Text = "Leitura";
            // 
            // lAngulo
            // 
            this.lAngulo.AutoSize = true;
            this.lAngulo.Location = new System.Drawing.Point(10, 22);
            this.lAngulo.Name = "lAngulo";
            this.lAngulo.Text = "Ângulo:";
            // 
            // lAnguloAtual
            // 
            this.lAnguloAtual.AutoSize = true;
            this.lAnguloAtual.Location = new System.Drawing.Point(80, 22);
            this.lAnguloAtual.Name = "lAnguloAtual";
            this.lAnguloAtual.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // lForca
            // 
            this.lForca.AutoSize = true;
            this.lForca.Location = new System.Drawing.Point(10, 46);
            this.lForca.Name = "lForca";
            this.lForca.Text = "Força:";
            // 
            // lForcaAtual
            // 
            this.lForcaAtual.AutoSize = true;
            this.lForcaAtual.Location = new System.Drawing.Point(80, 46);
            this.lForcaAtual.Name = "lForcaAtual";
            this.lForcaAtual.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // gbAngulo
            // 
            this.gbAngulo.Controls.Add(this.bAngulo);
            this.gbAngulo.Controls.Add(this.bDiminuir);
            this.gbAngulo.Controls.Add(this.bAumentar);
            this.gbAngulo.Location = new System.Drawing.Point(12, 84);
            this.gbAngulo.Name = "gbAngulo";
            this.gbAngulo.Size = new System.Drawing.Size(280, 56);
            this.gbAngulo.TabIndex = 1;
            this.gbAngulo.TabStop = false;
            this.gbAngulo.Text = "Ângulo";
            // 
            // bAngulo
            // 
            this.bAngulo.Location = new System.Drawing.Point(10, 20);
            this.bAngulo.Name = "bAngulo";
            this.bAngulo.Size = new System.Drawing.Size(110, 23);
            this.bAngulo.TabIndex = 0;
            this.bAngulo.Text = "Ajustar ângulo...";
            this.bAngulo.UseVisualStyleBackColor = true;
            this.bAngulo.Click += new System.EventHandler(this.bAngulo_Click);
            // 
            // bDiminuir
            // 
            this.bDiminuir.Location = new System.Drawing.Point(130, 20);
            this.bDiminuir.Name = "bDiminuir";
            this.bDiminuir.Size = new System.Drawing.Size(65, 23);
            this.bDiminuir.TabIndex = 1;
            this.bDiminuir.Text = "Recuar";
            this.bDiminuir.UseVisualStyleBackColor = true;
            this.bDiminuir.Click += new System.EventHandler(this.bDiminuir_Click);
            // 
            // bAumentar
            // 
            this.bAumentar.Location = new System.Drawing.Point(203, 20);
            this.bAumentar.Name = "bAumentar";
            this.bAumentar.Size = new System.Drawing.Size(65, 23);
            this.bAumentar.TabIndex = 2;
            this.bAumentar.Text = "Avançar";
            this.bAumentar.UseVisualStyleBackColor = true;
            this.bAumentar.Click += new System.EventHandler(this.bAumentar_Click);
            // 
            // gbConfiguracoes
            // 
            this.gbConfiguracoes.Controls.Add(this.rbVelocidade1);
            this.gbConfiguracoes.Controls.Add(this.nudVelocidade1);
            this.gbConfiguracoes.Controls.Add(this.rbVelocidade2);
            this.gbConfiguracoes.Controls.Add(this.nudVelocidade2);
            this.gbConfiguracoes.Controls.Add(this.rbVelocidade3);
            this.gbConfiguracoes.Controls.Add(this.nudVelocidade3);
            this.gbConfiguracoes.Controls.Add(this.rbVelocidade4);
            this.gbConfiguracoes.Controls.Add(this.nudVelocidade4);
            this.gbConfiguracoes.Controls.Add(this.lForcaLimite);
            this.gbConfiguracoes.Controls.Add(this.nudForcaLimite);
            this.gbConfiguracoes.Controls.Add(this.bSalvar);
            this.gbConfiguracoes.Location = new System.Drawing.Point(12, 146);
            this.gbConfiguracoes.Name = "gbConfiguracoes";
            this.gbConfiguracoes.Size = new System.Drawing.Size(280, 190);
            this.gbConfiguracoes.TabIndex = 2;
            this.gbConfiguracoes.TabStop = false;
            this.gbConfiguracoes.Text = "Configurações";
            // 
            // rbVelocidade1
            // 
            this.rbVelocidade1.AutoSize = true;
            this.rbVelocidade1.Location = new System.Drawing.Point(10, 22);
            this.rbVelocidade1.Name = "rbVelocidade1";
            this.rbVelocidade1.TabIndex = 0;
            this.rbVelocidade1.TabStop = true;
            this.rbVelocidade1.Text = "Velocidade 1:";
            this.rbVelocidade1.UseVisualStyleBackColor = true;
            // 
            // nudVelocidade1
            // 
            this.nudVelocidade1.Location = new System.Drawing.Point(148, 21);
            this.nudVelocidade1.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudVelocidade1.Name = "nudVelocidade1";
            this.nudVelocidade1.Size = new System.Drawing.Size(120, 20);
            this.nudVelocidade1.TabIndex = 1;
            // 
            // rbVelocidade2
            // 
            this.rbVelocidade2.AutoSize = true;
            this.rbVelocidade2.Location = new System.Drawing.Point(10, 50);
            this.rbVelocidade2.Name = "rbVelocidade2";
            this.rbVelocidade2.TabIndex = 2;
            this.rbVelocidade2.TabStop = true;
            this.rbVelocidade2.Text = "Velocidade 2:";
            this.rbVelocidade2.UseVisualStyleBackColor = true;
            // 
            // nudVelocidade2
            // 
            this.nudVelocidade2.Location = new System.Drawing.Point(148, 49);
            this.nudVelocidade2.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudVelocidade2.Name = "nudVelocidade2";
            this.nudVelocidade2.Size = new System.Drawing.Size(120, 20);
            this.nudVelocidade2.TabIndex = 3;
            // 
            // rbVelocidade3
            // 
            this.rbVelocidade3.AutoSize = true;
            this.rbVelocidade3.Location = new System.Drawing.Point(10, 78);
            this.rbVelocidade3.Name = "rbVelocidade3";
            this.rbVelocidade3.TabIndex = 4;
            this.rbVelocidade3.TabStop = true;
            this.rbVelocidade3.Text = "Velocidade 3:";
            this.rbVelocidade3.UseVisualStyleBackColor = true;
            // 
            // nudVelocidade3
            // 
            this.nudVelocidade3.Location = new System.Drawing.Point(148, 77);
            this.nudVelocidade3.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudVelocidade3.Name = "nudVelocidade3";
            this.nudVelocidade3.Size = new System.Drawing.Size(120, 20);
            this.nudVelocidade3.TabIndex = 5;
            // 
            // rbVelocidade4
            // 
            this.rbVelocidade4.AutoSize = true;
            this.rbVelocidade4.Location = new System.Drawing.Point(10, 106);
            this.rbVelocidade4.Name = "rbVelocidade4";
            this.rbVelocidade4.TabIndex = 6;
            this.rbVelocidade4.TabStop = true;
            this.rbVelocidade4.Text = "Velocidade 4:";
            this.rbVelocidade4.UseVisualStyleBackColor = true;
            // 
            // nudVelocidade4
            // 
            this.nudVelocidade4.Location = new System.Drawing.Point(148, 105);
            this.nudVelocidade4.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudVelocidade4.Name = "nudVelocidade4";
            this.nudVelocidade4.Size = new System.Drawing.Size(120, 20);
            this.nudVelocidade4.TabIndex = 7;
            // 
            // lForcaLimite
            // 
            this.lForcaLimite.AutoSize = true;
            this.lForcaLimite.Location = new System.Drawing.Point(10, 136);
            this.lForcaLimite.Name = "lForcaLimite";
            this.lForcaLimite.Text = "Força-limite:";
            // 
            // nudForcaLimite
            // 
            this.nudForcaLimite.Location = new System.Drawing.Point(148, 133);
            this.nudForcaLimite.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudForcaLimite.Name = "nudForcaLimite";
            this.nudForcaLimite.Size = new System.Drawing.Size(120, 20);
            this.nudForcaLimite.TabIndex = 8;
            // 
            // bSalvar
            // 
            this.bSalvar.Location = new System.Drawing.Point(193, 160);
            this.bSalvar.Name = "bSalvar";
            this.bSalvar.Size = new System.Drawing.Size(75, 23);
            this.bSalvar.TabIndex = 9;
            this.bSalvar.Text = "Salvar";
            this.bSalvar.UseVisualStyleBackColor = true;
            this.bSalvar.Click += new System.EventHandler(this.bSalvar_Click);
            // 
            // tAtualizar
            // 
            this.tAtualizar.Enabled = true;
            this.tAtualizar.Interval = 200;
            this.tAtualizar.Tick += new System.EventHandler(this.tAtualizar_Tick);
            // 
            // frmGoniometro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 348);
            this.Controls.Add(this.gbLeitura);
            this.Controls.Add(this.gbAngulo);
            this.Controls.Add(this.gbConfiguracoes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmGoniometro";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Goniômetro";
            this.TopMost = true;
            this.gbLeitura.ResumeLayout(false);
            this.gbLeitura.PerformLayout();
            this.gbAngulo.ResumeLayout(false);
            this.gbAngulo.PerformLayout();
            this.gbConfiguracoes.ResumeLayout(false);
            this.gbConfiguracoes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVelocidade1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVelocidade2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVelocidade3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVelocidade4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudForcaLimite)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

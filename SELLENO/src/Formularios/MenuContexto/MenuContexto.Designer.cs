namespace SELLENO.Formularios.MenuContexto
{
    partial class MenuContexto
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox gbTracados;
        private System.Windows.Forms.ComboBox cTracados;
        private System.Windows.Forms.Panel pCor;
        private System.Windows.Forms.Label lTitulo;
        private System.Windows.Forms.TextBox tTitulo;
        private System.Windows.Forms.Panel pEscalas;
        private System.Windows.Forms.Label lPlotagem;
        public System.Windows.Forms.ComboBox cPlotagem;
        private System.Windows.Forms.Label lFormatoTempo;
        public System.Windows.Forms.ComboBox cFormatoTempo;
        private System.Windows.Forms.Label lTracado;
        public System.Windows.Forms.ComboBox cTracado;
        private System.Windows.Forms.Label lEscalaTempo;
        public System.Windows.Forms.NumericUpDown nudEscalaTempo;
        private System.Windows.Forms.Label lUnidadeTempo;
        private System.Windows.Forms.Label lEscalaValor;
        public System.Windows.Forms.NumericUpDown nudEscalaValor;
        public System.Windows.Forms.Label lUnidadeValor;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancelar;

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
            this.gbTracados = new System.Windows.Forms.GroupBox();
            this.cTracados = new System.Windows.Forms.ComboBox();
            this.pCor = new System.Windows.Forms.Panel();
            this.lTitulo = new System.Windows.Forms.Label();
            this.tTitulo = new System.Windows.Forms.TextBox();
            this.pEscalas = new System.Windows.Forms.Panel();
            this.lPlotagem = new System.Windows.Forms.Label();
            this.cPlotagem = new System.Windows.Forms.ComboBox();
            this.lFormatoTempo = new System.Windows.Forms.Label();
            this.cFormatoTempo = new System.Windows.Forms.ComboBox();
            this.lTracado = new System.Windows.Forms.Label();
            this.cTracado = new System.Windows.Forms.ComboBox();
            this.lEscalaTempo = new System.Windows.Forms.Label();
            this.nudEscalaTempo = new System.Windows.Forms.NumericUpDown();
            this.lUnidadeTempo = new System.Windows.Forms.Label();
            this.lEscalaValor = new System.Windows.Forms.Label();
            this.nudEscalaValor = new System.Windows.Forms.NumericUpDown();
            this.lUnidadeValor = new System.Windows.Forms.Label();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancelar = new System.Windows.Forms.Button();
            this.gbTracados.SuspendLayout();
            this.pEscalas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEscalaTempo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEscalaValor)).BeginInit();
            this.SuspendLayout();
            // 
            // gbTracados
            // 
            this.gbTracados.Controls.Add(this.cTracados);
            this.gbTracados.Controls.Add(this.pCor);
            this.gbTracados.Controls.Add(this.lTitulo);
            this.gbTracados.Controls.Add(this.tTitulo);
            this.gbTracados.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbTracados.Name = "gbTracados";
            this.gbTracados.Size = new System.Drawing.Size(320, 80);
            this.gbTracados.TabIndex = 0;
            this.gbTracados.TabStop = false;
            this.gbTracados.Text = "Traçados";
            this.gbTracados.Visible = false;
            // 
            // cTracados
            // 
            this.cTracados.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cTracados.Location = new System.Drawing.Point(10, 20);
            this.cTracados.Name = "cTracados";
            this.cTracados.Size = new System.Drawing.Size(246, 21);
            this.cTracados.TabIndex = 0;
            this.cTracados.SelectedIndexChanged += new System.EventHandler(this.cTracados_SelectedIndexChanged);
            // 
            // pCor
            // 
            this.pCor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pCor.Location = new System.Drawing.Point(264, 21);
            this.pCor.Name = "pCor";
            this.pCor.Size = new System.Drawing.Size(22, 19);
            this.pCor.TabIndex = 1;
            // 
            // lTitulo
            // 
            this.lTitulo.AutoSize = true;
            this.lTitulo.Location = new System.Drawing.Point(8, 51);
            this.lTitulo.Name = "lTitulo";
            this.lTitulo.Text = "Título:";
            // 
            // tTitulo
            // 
            this.tTitulo.Location = new System.Drawing.Point(60, 48);
            this.tTitulo.Name = "tTitulo";
            this.tTitulo.Size = new System.Drawing.Size(226, 20);
            this.tTitulo.TabIndex = 2;
            this.tTitulo.TextChanged += new System.EventHandler(this.tTitulo_TextChanged);
            // 
            // pEscalas
            // 
            this.pEscalas.Controls.Add(this.lPlotagem);
            this.pEscalas.Controls.Add(this.cPlotagem);
            this.pEscalas.Controls.Add(this.lFormatoTempo);
            this.pEscalas.Controls.Add(this.cFormatoTempo);
            this.pEscalas.Controls.Add(this.lTracado);
            this.pEscalas.Controls.Add(this.cTracado);
            this.pEscalas.Controls.Add(this.lEscalaTempo);
            this.pEscalas.Controls.Add(this.nudEscalaTempo);
            this.pEscalas.Controls.Add(this.lUnidadeTempo);
            this.pEscalas.Controls.Add(this.lEscalaValor);
            this.pEscalas.Controls.Add(this.nudEscalaValor);
            this.pEscalas.Controls.Add(this.lUnidadeValor);
            this.pEscalas.Controls.Add(this.bOK);
            this.pEscalas.Controls.Add(this.bCancelar);
            this.pEscalas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pEscalas.Name = "pEscalas";
            this.pEscalas.TabIndex = 1;
            // 
            // lPlotagem
            // 
            this.lPlotagem.AutoSize = true;
            this.lPlotagem.Location = new System.Drawing.Point(12, 11);
            this.lPlotagem.Name = "lPlotagem";
            this.lPlotagem.Text = "Modo de plotagem:";
            // 
            // cPlotagem
            // 
            this.cPlotagem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cPlotagem.Location = new System.Drawing.Point(130, 8);
            this.cPlotagem.Name = "cPlotagem";
            this.cPlotagem.Size = new System.Drawing.Size(178, 21);
            this.cPlotagem.TabIndex = 1;
            // 
            // lFormatoTempo
            // 
            this.lFormatoTempo.AutoSize = true;
            this.lFormatoTempo.Location = new System.Drawing.Point(12, 40);
            this.lFormatoTempo.Name = "lFormatoTempo";
            this.lFormatoTempo.Text = "Formato do tempo:";
            // 
            // cFormatoTempo
            // 
            this.cFormatoTempo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cFormatoTempo.Location = new System.Drawing.Point(130, 37);
            this.cFormatoTempo.Name = "cFormatoTempo";
            this.cFormatoTempo.Size = new System.Drawing.Size(178, 21);
            this.cFormatoTempo.TabIndex = 2;
            // 
            // lTracado
            // 
            this.lTracado.AutoSize = true;
            this.lTracado.Location = new System.Drawing.Point(12, 69);
            this.lTracado.Name = "lTracado";
            this.lTracado.Text = "Traçado:";
            // 
            // cTracado
            // 
            this.cTracado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cTracado.Location = new System.Drawing.Point(130, 66);
            this.cTracado.Name = "cTracado";
            this.cTracado.Size = new System.Drawing.Size(178, 21);
            this.cTracado.TabIndex = 3;
            // 
            // lEscalaTempo
            // 
            this.lEscalaTempo.AutoSize = true;
            this.lEscalaTempo.Location = new System.Drawing.Point(12, 98);
            this.lEscalaTempo.Name = "lEscalaTempo";
            this.lEscalaTempo.Text = "Escala de tempo:";
            // 
            // nudEscalaTempo
            // 
            this.nudEscalaTempo.DecimalPlaces = 2;
            this.nudEscalaTempo.Location = new System.Drawing.Point(130, 96);
            this.nudEscalaTempo.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.nudEscalaTempo.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.nudEscalaTempo.Name = "nudEscalaTempo";
            this.nudEscalaTempo.Size = new System.Drawing.Size(120, 20);
            this.nudEscalaTempo.TabIndex = 4;
            this.nudEscalaTempo.ThousandsSeparator = true;
            this.nudEscalaTempo.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // lUnidadeTempo
            // 
            this.lUnidadeTempo.AutoSize = true;
            this.lUnidadeTempo.Location = new System.Drawing.Point(256, 98);
            this.lUnidadeTempo.Name = "lUnidadeTempo";
            this.lUnidadeTempo.Text = "ms/div";
            // 
            // lEscalaValor
            // 
            this.lEscalaValor.AutoSize = true;
            this.lEscalaValor.Location = new System.Drawing.Point(12, 127);
            this.lEscalaValor.Name = "lEscalaValor";
            this.lEscalaValor.Text = "Escala de valor:";
            // 
            // nudEscalaValor
            // 
            this.nudEscalaValor.DecimalPlaces = 4;
            this.nudEscalaValor.Location = new System.Drawing.Point(130, 125);
            this.nudEscalaValor.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.nudEscalaValor.Minimum = new decimal(new int[] { 1, 0, 0, 262144 });
            this.nudEscalaValor.Name = "nudEscalaValor";
            this.nudEscalaValor.Size = new System.Drawing.Size(120, 20);
            this.nudEscalaValor.TabIndex = 5;
            this.nudEscalaValor.ThousandsSeparator = true;
            this.nudEscalaValor.Value = new decimal(new int[] { 5, 0, 0, 65536 });
            // 
            // lUnidadeValor
            // 
            this.lUnidadeValor.AutoSize = true;
            this.lUnidadeValor.Location = new System.Drawing.Point(256, 127);
            this.lUnidadeValor.Name = "lUnidadeValor";
            this.lUnidadeValor.Text = "{u}/div";
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(152, 160);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 6;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancelar
            // 
            this.bCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancelar.Location = new System.Drawing.Point(233, 160);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(75, 23);
            this.bCancelar.TabIndex = 7;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            this.bCancelar.Click += new System.EventHandler(this.bCancelar_Click);
            // 
            // MenuContexto
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancelar;
            this.ClientSize = new System.Drawing.Size(320, 278);
            this.Controls.Add(this.pEscalas);
            this.Controls.Add(this.gbTracados);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MenuContexto";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Saída";
            this.Load += new System.EventHandler(this.MenuContexto_Load);
            this.gbTracados.ResumeLayout(false);
            this.gbTracados.PerformLayout();
            this.pEscalas.ResumeLayout(false);
            this.pEscalas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEscalaTempo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEscalaValor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

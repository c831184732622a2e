namespace SELLENO.Formularios.Aquisicao
{
    partial class frmEscalas
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lFormatoTempo;
        public System.Windows.Forms.ComboBox cFormatoTempo;
        private System.Windows.Forms.Label lTracado;
        public System.Windows.Forms.ComboBox cTracado;
        private System.Windows.Forms.Label lEscalaTempo;
        public System.Windows.Forms.NumericUpDown nudEscalaTempo;
        private System.Windows.Forms.Label lUnidadeTempo;
        private System.Windows.Forms.Label lEscalaValor;
        public System.Windows.Forms.NumericUpDown nudEscalaValor;
        private System.Windows.Forms.Label lUnidadeValor;
        private System.Windows.Forms.CheckBox chkAplicarVisualizacoes;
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
            this.chkAplicarVisualizacoes = new System.Windows.Forms.CheckBox();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancelar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudEscalaTempo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEscalaValor)).BeginInit();
            this.SuspendLayout();
            // 
            // lFormatoTempo
            // 
            this.lFormatoTempo.AutoSize = true;
            this.lFormatoTempo.Location = new System.Drawing.Point(12, 15);
            this.lFormatoTempo.Name = "lFormatoTempo";
            this.lFormatoTempo.Text = "Formato do tempo:";
            // 
            // cFormatoTempo
            // 
            this.cFormatoTempo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cFormatoTempo.Location = new System.Drawing.Point(130, 12);
            this.cFormatoTempo.Name = "cFormatoTempo";
            this.cFormatoTempo.Size = new System.Drawing.Size(160, 21);
            this.cFormatoTempo.TabIndex = 0;
            this.cFormatoTempo.SelectedIndexChanged += new System.EventHandler(this.Combo_SelectedIndexChanged);
            // 
            // lTracado
            // 
            this.lTracado.AutoSize = true;
            this.lTracado.Location = new System.Drawing.Point(12, 44);
            this.lTracado.Name = "lTracado";
            this.lTracado.Text = "Traçado:";
            // 
            // cTracado
            // 
            this.cTracado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cTracado.Location = new System.Drawing.Point(130, 41);
            this.cTracado.Name = "cTracado";
            this.cTracado.Size = new System.Drawing.Size(160, 21);
            this.cTracado.TabIndex = 1;
            this.cTracado.SelectedIndexChanged += new System.EventHandler(this.Combo_SelectedIndexChanged);
            // 
            // lEscalaTempo
            // 
            this.lEscalaTempo.AutoSize = true;
            this.lEscalaTempo.Location = new System.Drawing.Point(12, 73);
            this.lEscalaTempo.Name = "lEscalaTempo";
            this.lEscalaTempo.Text = "Escala de tempo:";
            // 
            // nudEscalaTempo
            // 
            this.nudEscalaTempo.DecimalPlaces = 2;
            this.nudEscalaTempo.Location = new System.Drawing.Point(130, 71);
            this.nudEscalaTempo.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.nudEscalaTempo.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.nudEscalaTempo.Name = "nudEscalaTempo";
            this.nudEscalaTempo.Size = new System.Drawing.Size(110, 20);
            this.nudEscalaTempo.TabIndex = 2;
            this.nudEscalaTempo.ThousandsSeparator = true;
            this.nudEscalaTempo.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // lUnidadeTempo
            // 
            this.lUnidadeTempo.AutoSize = true;
            this.lUnidadeTempo.Location = new System.Drawing.Point(246, 73);
            this.lUnidadeTempo.Name = "lUnidadeTempo";
            this.lUnidadeTempo.Text = "ms/div";
            // 
            // lEscalaValor
            // 
            this.lEscalaValor.AutoSize = true;
            this.lEscalaValor.Location = new System.Drawing.Point(12, 102);
            this.lEscalaValor.Name = "lEscalaValor";
            this.lEscalaValor.Text = "Escala de valor:";
            // 
            // nudEscalaValor
            // 
            this.nudEscalaValor.DecimalPlaces = 4;
            this.nudEscalaValor.Location = new System.Drawing.Point(130, 100);
            this.nudEscalaValor.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.nudEscalaValor.Minimum = new decimal(new int[] { 1, 0, 0, 262144 });
            this.nudEscalaValor.Name = "nudEscalaValor";
            this.nudEscalaValor.Size = new System.Drawing.Size(110, 20);
            this.nudEscalaValor.TabIndex = 3;
            this.nudEscalaValor.ThousandsSeparator = true;
            this.nudEscalaValor.Value = new decimal(new int[] { 5, 0, 0, 65536 });
            // 
            // lUnidadeValor
            // 
            this.lUnidadeValor.AutoSize = true;
            this.lUnidadeValor.Location = new System.Drawing.Point(246, 102);
            this.lUnidadeValor.Name = "lUnidadeValor";
            this.lUnidadeValor.Text = "/div";
            // 
            // chkAplicarVisualizacoes
            // 
            this.chkAplicarVisualizacoes.AutoSize = true;
            this.chkAplicarVisualizacoes.Location = new System.Drawing.Point(15, 132);
            this.chkAplicarVisualizacoes.Name = "chkAplicarVisualizacoes";
            this.chkAplicarVisualizacoes.TabIndex = 4;
            this.chkAplicarVisualizacoes.Text = "Aplicar também nos gráficos de visualização";
            this.chkAplicarVisualizacoes.UseVisualStyleBackColor = true;
            // 
            // bOK
            // 
            this.bOK.Enabled = false;
            this.bOK.Location = new System.Drawing.Point(134, 162);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 5;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancelar
            // 
            this.bCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancelar.Location = new System.Drawing.Point(215, 162);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(75, 23);
            this.bCancelar.TabIndex = 6;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            this.bCancelar.Click += new System.EventHandler(this.bCancelar_Click);
            // 
            // frmEscalas
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancelar;
            this.ClientSize = new System.Drawing.Size(302, 197);
            this.Controls.Add(this.lFormatoTempo);
            this.Controls.Add(this.cFormatoTempo);
            this.Controls.Add(this.lTracado);
            this.Controls.Add(this.cTracado);
            this.Controls.Add(this.lEscalaTempo);
            this.Controls.Add(this.nudEscalaTempo);
            this.Controls.Add(this.lUnidadeTempo);
            this.Controls.Add(this.lEscalaValor);
            this.Controls.Add(this.nudEscalaValor);
            this.Controls.Add(this.lUnidadeValor);
            this.Controls.Add(this.chkAplicarVisualizacoes);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEscalas";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Escalas";
            ((System.ComponentModel.ISupportInitialize)(this.nudEscalaTempo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEscalaValor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

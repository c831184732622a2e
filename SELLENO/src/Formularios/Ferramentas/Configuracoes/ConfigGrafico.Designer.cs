namespace SELLENO.Formularios.Ferramentas.Configuracoes
{
    partial class ConfigGrafico
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbCores;
        private System.Windows.Forms.ListBox lbCores;
        private System.Windows.Forms.Button bCor;
        private System.Windows.Forms.ColorDialog cdCor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cTracado;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cPlotagem;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudEscalaX;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudEscalaY;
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
            this.gbCores = new System.Windows.Forms.GroupBox();
            this.lbCores = new System.Windows.Forms.ListBox();
            this.bCor = new System.Windows.Forms.Button();
            this.cdCor = new System.Windows.Forms.ColorDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.cTracado = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cPlotagem = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.nudEscalaX = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.nudEscalaY = new System.Windows.Forms.NumericUpDown();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancelar = new System.Windows.Forms.Button();
            this.gbCores.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEscalaX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEscalaY)).BeginInit();
            this.SuspendLayout();
            // 
            // gbCores
            // 
            this.gbCores.Controls.Add(this.lbCores);
            this.gbCores.Controls.Add(this.bCor);
            this.gbCores.Location = new System.Drawing.Point(12, 12);
            this.gbCores.Name = "gbCores";
            this.gbCores.Size = new System.Drawing.Size(210, 270);
            this.gbCores.TabIndex = 0;
            this.gbCores.TabStop = false;
            this.gbCores.Text = "Cores";
            // 
            // lbCores
            // 
            this.lbCores.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbCores.FormattingEnabled = true;
            this.lbCores.IntegralHeight = false;
            this.lbCores.ItemHeight = 16;
            this.lbCores.Location = new System.Drawing.Point(10, 20);
            this.lbCores.Name = "lbCores";
            this.lbCores.Size = new System.Drawing.Size(190, 210);
            this.lbCores.TabIndex = 0;
            this.lbCores.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbCores_DrawItem);
            this.lbCores.DoubleClick += new System.EventHandler(this.lbCores_DoubleClick);
            // 
            // bCor
            // 
            this.bCor.Location = new System.Drawing.Point(10, 236);
            this.bCor.Name = "bCor";
            this.bCor.Size = new System.Drawing.Size(120, 25);
            this.bCor.TabIndex = 1;
            this.bCor.Text = "Alterar cor...";
            this.bCor.UseVisualStyleBackColor = true;
            this.bCor.Click += new System.EventHandler(this.bCor_Click);
            // 
            // cdCor
            // 
            this.cdCor.FullOpen = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(235, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Traçado";
            // 
            // cTracado
            // 
            this.cTracado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cTracado.FormattingEnabled = true;
            this.cTracado.Location = new System.Drawing.Point(380, 17);
            this.cTracado.Name = "cTracado";
            this.cTracado.Size = new System.Drawing.Size(150, 21);
            this.cTracado.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(235, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Modo de plotagem";
            // 
            // cPlotagem
            // 
            this.cPlotagem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cPlotagem.FormattingEnabled = true;
            this.cPlotagem.Location = new System.Drawing.Point(380, 49);
            this.cPlotagem.Name = "cPlotagem";
            this.cPlotagem.Size = new System.Drawing.Size(150, 21);
            this.cPlotagem.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(235, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(126, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Tempo por divisão (ms)";
            // 
            // nudEscalaX
            // 
            this.nudEscalaX.Location = new System.Drawing.Point(380, 82);
            this.nudEscalaX.Maximum = new decimal(new int[] {
            3600000,
            0,
            0,
            0});
            this.nudEscalaX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudEscalaX.Name = "nudEscalaX";
            this.nudEscalaX.Size = new System.Drawing.Size(100, 20);
            this.nudEscalaX.TabIndex = 6;
            this.nudEscalaX.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(235, 116);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Valor por divisão";
            // 
            // nudEscalaY
            // 
            this.nudEscalaY.DecimalPlaces = 3;
            this.nudEscalaY.Location = new System.Drawing.Point(380, 114);
            this.nudEscalaY.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudEscalaY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudEscalaY.Name = "nudEscalaY";
            this.nudEscalaY.Size = new System.Drawing.Size(100, 20);
            this.nudEscalaY.TabIndex = 8;
            this.nudEscalaY.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(344, 257);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(90, 25);
            this.bOK.TabIndex = 9;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancelar
            // 
            this.bCancelar.Location = new System.Drawing.Point(440, 257);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(90, 25);
            this.bCancelar.TabIndex = 10;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            this.bCancelar.Click += new System.EventHandler(this.bCancelar_Click);
            // 
            // ConfigGrafico
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancelar;
            this.ClientSize = new System.Drawing.Size(544, 294);
            this.Controls.Add(this.gbCores);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cTracado);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cPlotagem);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nudEscalaX);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.nudEscalaY);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigGrafico";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuração do gráfico";
            this.gbCores.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudEscalaX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEscalaY)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

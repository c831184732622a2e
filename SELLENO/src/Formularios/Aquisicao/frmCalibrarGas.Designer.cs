namespace SELLENO.Formularios.Aquisicao
{
    partial class frmCalibrarGas
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nudConcentracaoO2 = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.nudConcentracaoCO2 = new System.Windows.Forms.NumericUpDown();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lbInstrucao = new System.Windows.Forms.Label();
            this.bOK = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.chbModoAutomatico = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.lblFluxo = new System.Windows.Forms.Label();
            this.bFechar = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.chkReferenciaSemO2 = new System.Windows.Forms.CheckBox();
            this.chkReferenciaSemCO2 = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudConcentracaoO2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudConcentracaoCO2)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Concentração O2 (%):";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(299, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Digite as concentrações dos gases abaixo para configuração.";
            // 
            // nudConcentracaoO2
            // 
            this.nudConcentracaoO2.DecimalPlaces = 2;
            this.nudConcentracaoO2.Location = new System.Drawing.Point(137, 56);
            this.nudConcentracaoO2.Name = "nudConcentracaoO2";
            this.nudConcentracaoO2.Size = new System.Drawing.Size(63, 20);
            this.nudConcentracaoO2.TabIndex = 2;
            this.nudConcentracaoO2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudConcentracaoO2.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(118, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Concentração CO2 (%):";
            // 
            // nudConcentracaoCO2
            // 
            this.nudConcentracaoCO2.DecimalPlaces = 2;
            this.nudConcentracaoCO2.Location = new System.Drawing.Point(137, 80);
            this.nudConcentracaoCO2.Name = "nudConcentracaoCO2";
            this.nudConcentracaoCO2.Size = new System.Drawing.Size(63, 20);
            this.nudConcentracaoCO2.TabIndex = 2;
            this.nudConcentracaoCO2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudConcentracaoCO2.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lbInstrucao
            // 
            this.lbInstrucao.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbInstrucao.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbInstrucao.ForeColor = System.Drawing.Color.Red;
            this.lbInstrucao.Location = new System.Drawing.Point(12, 125);
            this.lbInstrucao.Name = "lbInstrucao";
            this.lbInstrucao.Size = new System.Drawing.Size(314, 104);
            this.lbInstrucao.TabIndex = 3;
            this.lbInstrucao.Text = "label4";
            this.lbInstrucao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bOK
            // 
            this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bOK.Location = new System.Drawing.Point(12, 234);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 4;
            this.bOK.Text = "Iniciar";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(12, 205);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(313, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 5;
            // 
            // chbModoAutomatico
            // 
            this.chbModoAutomatico.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chbModoAutomatico.AutoSize = true;
            this.chbModoAutomatico.Location = new System.Drawing.Point(163, 238);
            this.chbModoAutomatico.Name = "chbModoAutomatico";
            this.chbModoAutomatico.Size = new System.Drawing.Size(108, 17);
            this.chbModoAutomatico.TabIndex = 6;
            this.chbModoAutomatico.Text = "Modo automático";
            this.chbModoAutomatico.UseVisualStyleBackColor = true;
            this.chbModoAutomatico.CheckedChanged += new System.EventHandler(this.chbModoAutomatico_CheckedChanged);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(95, 239);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "label4";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(220, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Fluxo corrente:";
            // 
            // timer2
            // 
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // lblFluxo
            // 
            this.lblFluxo.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFluxo.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblFluxo.Location = new System.Drawing.Point(205, 69);
            this.lblFluxo.Name = "lblFluxo";
            this.lblFluxo.Size = new System.Drawing.Size(105, 28);
            this.lblFluxo.TabIndex = 9;
            this.lblFluxo.Text = "0,000";
            this.lblFluxo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // bFechar
            // 
            this.bFechar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bFechar.Location = new System.Drawing.Point(251, 234);
            this.bFechar.Name = "bFechar";
            this.bFechar.Size = new System.Drawing.Size(75, 23);
            this.bFechar.TabIndex = 10;
            this.bFechar.Text = "Fechar";
            this.bFechar.UseVisualStyleBackColor = true;
            this.bFechar.Click += new System.EventHandler(this.bFechar_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(14, 32);
            this.checkBox1.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(193, 17);
            this.checkBox1.TabIndex = 11;
            this.checkBox1.Text = "Calibrar somente com gás ambiente";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            this.checkBox1.EnabledChanged += new System.EventHandler(this.checkBox1_EnabledChanged);
            // 
            // chkReferenciaSemO2
            // 
            this.chkReferenciaSemO2.AutoSize = true;
            this.chkReferenciaSemO2.Location = new System.Drawing.Point(17, 105);
            this.chkReferenciaSemO2.Name = "chkReferenciaSemO2";
            this.chkReferenciaSemO2.Size = new System.Drawing.Size(149, 17);
            this.chkReferenciaSemO2.TabIndex = 12;
            this.chkReferenciaSemO2.Text = "Gás de referência sem O2";
            this.chkReferenciaSemO2.UseVisualStyleBackColor = true;
            this.chkReferenciaSemO2.CheckedChanged += new System.EventHandler(this.chkReferenciaSemO2_CheckedChanged);
            // 
            // chkReferenciaSemCO2
            // 
            this.chkReferenciaSemCO2.AutoSize = true;
            this.chkReferenciaSemCO2.Location = new System.Drawing.Point(172, 105);
            this.chkReferenciaSemCO2.Name = "chkReferenciaSemCO2";
            this.chkReferenciaSemCO2.Size = new System.Drawing.Size(156, 17);
            this.chkReferenciaSemCO2.TabIndex = 13;
            this.chkReferenciaSemCO2.Text = "Gás de referência sem CO2";
            this.chkReferenciaSemCO2.UseVisualStyleBackColor = true;
            this.chkReferenciaSemCO2.CheckedChanged += new System.EventHandler(this.chkReferenciaSemCO2_CheckedChanged);
            // 
            // frmCalibrarGas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(338, 269);
            this.Controls.Add(this.chkReferenciaSemCO2);
            this.Controls.Add(this.chkReferenciaSemO2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.bFechar);
            this.Controls.Add(this.lblFluxo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chbModoAutomatico);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.lbInstrucao);
            this.Controls.Add(this.nudConcentracaoCO2);
            this.Controls.Add(this.nudConcentracaoO2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCalibrarGas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Calibrar Analisador Gás";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmCalibrarGas_Load);
            this.Shown += new System.EventHandler(this.frmCalibrarGas_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCalibrarGas_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.nudConcentracaoO2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudConcentracaoCO2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudConcentracaoO2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudConcentracaoCO2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lbInstrucao;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.CheckBox chbModoAutomatico;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Label lblFluxo;
        private System.Windows.Forms.Button bFechar;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox chkReferenciaSemO2;
        private System.Windows.Forms.CheckBox chkReferenciaSemCO2;
    }
}

namespace SELLENO.Controles.Cronometro
{
    partial class ControleCronometro
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            Dundas.Gauges.WinControl.NumericIndicator indicator1 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue1 = new Dundas.Gauges.WinControl.InputValue();
            this.tValorTempo = new System.Windows.Forms.MaskedTextBox();
            this.bPCronometro = new System.Windows.Forms.Button();
            this.bICronometro = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.gaugeContainer1 = new Dundas.Gauges.WinControl.GaugeContainer();
            this.bConfig = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeContainer1)).BeginInit();
            this.SuspendLayout();
            // 
            // tValorTempo
            // 
            this.tValorTempo.Location = new System.Drawing.Point(89, 0);
            this.tValorTempo.Mask = "00:00:00";
            this.tValorTempo.Name = "tValorTempo";
            this.tValorTempo.Size = new System.Drawing.Size(62, 20);
            this.tValorTempo.TabIndex = 16;
            this.tValorTempo.Text = "000001";
            // 
            // bPCronometro
            // 
            this.bPCronometro.Enabled = false;
            this.bPCronometro.Location = new System.Drawing.Point(62, 26);
            this.bPCronometro.Name = "bPCronometro";
            this.bPCronometro.Size = new System.Drawing.Size(52, 23);
            this.bPCronometro.TabIndex = 15;
            this.bPCronometro.Text = "Parar";
            this.bPCronometro.UseVisualStyleBackColor = true;
            this.bPCronometro.Click += new System.EventHandler(this.bPCronometro_Click);
            // 
            // bICronometro
            // 
            this.bICronometro.Location = new System.Drawing.Point(4, 26);
            this.bICronometro.Name = "bICronometro";
            this.bICronometro.Size = new System.Drawing.Size(52, 23);
            this.bICronometro.TabIndex = 11;
            this.bICronometro.Text = "Iniciar";
            this.bICronometro.UseVisualStyleBackColor = true;
            this.bICronometro.Click += new System.EventHandler(this.bICronometro_Click);
            this.bICronometro.EnabledChanged += new System.EventHandler(this.bICronometro_EnabledChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Tempo (h:m:s):";
            // 
            // gaugeContainer1
            // 
            this.gaugeContainer1.BackFrame.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.gaugeContainer1.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
            this.gaugeContainer1.BackFrame.BorderWidth = 2;
            this.gaugeContainer1.BackFrame.FrameColor = System.Drawing.Color.Gray;
            this.gaugeContainer1.BackFrame.FrameGradientEndColor = System.Drawing.Color.Black;
            this.gaugeContainer1.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            this.gaugeContainer1.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeContainer1.BackFrame.FrameWidth = 0F;
            this.gaugeContainer1.InternalBackgroundPaint = false;
            this.gaugeContainer1.Location = new System.Drawing.Point(4, 55);
            this.gaugeContainer1.Name = "gaugeContainer1";
            indicator1.BackColor = System.Drawing.Color.Transparent;
            indicator1.BackGradientEndColor = System.Drawing.Color.Gray;
            indicator1.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            indicator1.BorderColor = System.Drawing.Color.Black;
            indicator1.BorderWidth = 0;
            indicator1.DecimalColor = System.Drawing.Color.White;
            indicator1.Decimals = 0;
            indicator1.DigitColor = System.Drawing.Color.White;
            indicator1.Digits = 8;
            indicator1.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            indicator1.LedDimColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            indicator1.Location.X = 0F;
            indicator1.Location.Y = 0F;
            indicator1.Name = "Indicator1";
            indicator1.Parent = "";
            indicator1.Size.Height = 99F;
            indicator1.Size.Width = 99F;
            indicator1.Style = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            indicator1.ValueSource = "Default";
            this.gaugeContainer1.NumericIndicators.Add(indicator1);
            this.gaugeContainer1.Size = new System.Drawing.Size(145, 24);
            this.gaugeContainer1.TabIndex = 18;
            inputValue1.Name = "Default";
            this.gaugeContainer1.Values.Add(inputValue1);
            // 
            // bConfig
            // 
            this.bConfig.Location = new System.Drawing.Point(120, 26);
            this.bConfig.Name = "bConfig";
            this.bConfig.Size = new System.Drawing.Size(31, 23);
            this.bConfig.TabIndex = 19;
            this.bConfig.Text = "...";
            this.bConfig.UseVisualStyleBackColor = true;
            this.bConfig.Click += new System.EventHandler(this.bConfig_Click);
            // 
            // ControleCronometro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bConfig);
            this.Controls.Add(this.gaugeContainer1);
            this.Controls.Add(this.tValorTempo);
            this.Controls.Add(this.bPCronometro);
            this.Controls.Add(this.bICronometro);
            this.Controls.Add(this.label1);
            this.Name = "Cronometro";
            this.Size = new System.Drawing.Size(154, 80);
            ((System.ComponentModel.ISupportInitialize)(this.gaugeContainer1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MaskedTextBox tValorTempo;
        private System.Windows.Forms.Button bPCronometro;
        private System.Windows.Forms.Button bICronometro;
        private System.Windows.Forms.Label label1;
        private Dundas.Gauges.WinControl.GaugeContainer gaugeContainer1;
        private System.Windows.Forms.Button bConfig;
    }
}

/*
 * Modal dialog for entering the upper and lower bounds of a scale, exposed as doubles through
 * ValorEscalaMaior and ValorEscalaMenor. One ValueChanged handler watches both numeric fields and
 * enables OK only while the upper bound exceeds the lower one. OK sets DialogResult.OK before
 * closing, while Cancel just closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SELLENO.Formularios.Aquisicao
{
    public class frmEscalaGrip : Form
    {
        // Fields
        private IContainer components;
        private Button bOK;
        private Button button1;
        private Label label1;
        private Label label2;
        private NumericUpDown nudMaior;
        private NumericUpDown nudMenor;

        // Methods
        public frmEscalaGrip()
        {
            this.InitializeComponent();
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.nudMaior = new NumericUpDown();
            this.label2 = new Label();
            this.nudMenor = new NumericUpDown();
            this.bOK = new Button();
            this.button1 = new Button();
            this.nudMaior.BeginInit();
            this.nudMenor.BeginInit();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x54, 0x11);
            this.label1.TabIndex = 0;
            this.label1.Text = "Maior Valor:";
            this.nudMaior.DecimalPlaces = 1;
            this.nudMaior.Location = new System.Drawing.Point(0x66, 12);
            int[] bits = new int[4];
            bits[0] = 0x157c;
            this.nudMaior.Maximum = new decimal(bits);
            int[] numArray2 = new int[4];
            numArray2[0] = 0x157c;
            numArray2[3] = -2147483648;
            this.nudMaior.Minimum = new decimal(numArray2);
            this.nudMaior.Name = "nudMaior";
            this.nudMaior.Size = new System.Drawing.Size(0x4b, 0x16);
            this.nudMaior.TabIndex = 1;
            this.nudMaior.TextAlign = HorizontalAlignment.Right;
            int[] numArray3 = new int[4];
            numArray3[0] = 0x21;
            numArray3[3] = 0x10000;
            this.nudMaior.Value = new decimal(numArray3);
            this.nudMaior.ValueChanged += new EventHandler(this.nudMaior_ValueChanged);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 0x2a);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x59, 0x11);
            this.label2.TabIndex = 0;
            this.label2.Text = "Menor Valor:";
            this.nudMenor.DecimalPlaces = 1;
            this.nudMenor.Location = new System.Drawing.Point(0x66, 40);
            int[] numArray4 = new int[4];
            numArray4[0] = 500;
            this.nudMenor.Maximum = new decimal(numArray4);
            int[] numArray5 = new int[4];
            numArray5[0] = 500;
            numArray5[3] = -2147483648;
            this.nudMenor.Minimum = new decimal(numArray5);
            this.nudMenor.Name = "nudMenor";
            this.nudMenor.Size = new System.Drawing.Size(0x4b, 0x16);
            this.nudMenor.TabIndex = 1;
            this.nudMenor.TextAlign = HorizontalAlignment.Right;
            this.nudMenor.ValueChanged += new EventHandler(this.nudMaior_ValueChanged);
            this.bOK.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            this.bOK.Location = new System.Drawing.Point(12, 0x4a);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(0x4b, 0x17);
            this.bOK.TabIndex = 2;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new EventHandler(this.bOK_Click);
            this.button1.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.button1.Location = new System.Drawing.Point(0x65, 0x4a);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(0x4b, 0x17);
            this.button1.TabIndex = 2;
            this.button1.Text = "Cancelar";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0xbc, 0x6d);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.bOK);
            base.Controls.Add(this.nudMenor);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.nudMaior);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.Fixed3D;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmEscalaGrip";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Escala";
            this.nudMaior.EndInit();
            this.nudMenor.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Shared by both numeric fields. With the starting values 3.3 and 0, OK is enabled, but
        /// equal values such as 5 and 5 disable it.
        /// </summary>
        private void nudMaior_ValueChanged(object sender, EventArgs e)
        {
            this.bOK.Enabled = this.nudMaior.Value > this.nudMenor.Value;
        }

        // Properties
        public double ValorEscalaMaior
        {
            get
            {
                return (double)this.nudMaior.Value;
            }
            set
            {
                // Values outside the field's -5500..5500 range are ignored without error, keeping
                // the previous value. An accepted value raises ValueChanged and so re-checks the
                // OK button.
                if ((value >= ((double)this.nudMaior.Minimum)) && (value <= ((double)this.nudMaior.Maximum)))
                {
                    this.nudMaior.Value = (decimal)value;
                }
            }
        }

        public double ValorEscalaMenor
        {
            get
            {
                return (double)this.nudMenor.Value;
            }
            set
            {
                // Same rule with the -500..500 range. Because OK depends on both values, setting
                // the upper bound below the current lower one disables OK until the lower one is
                // reduced.
                if ((value >= ((double)this.nudMenor.Minimum)) && (value <= ((double)this.nudMenor.Maximum)))
                {
                    this.nudMenor.Value = (decimal)value;
                }
            }
        }
    }
}

/*
 * Collects gas-calibration settings in a modal dialog. Checkboxes choose which of O2 and CO2 to
 * calibrate for two gases, and numeric fields hold their concentrations. Checkbox handlers keep
 * the controls consistent: the group-1 handlers all run AtivarDesativarGrupo1, and the group-1 CO2
 * box also drives the whole gas-2 group. OK copies every control into an s_DadosCalibracao struct
 * that callers read through DadosCalibracao. The struct is filled only by OK, so after Cancel its
 * flags stay false and its concentrations zero.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SELLENO.Formularios.Aquisicao
{
    public class frmConfigCalibrarGas : Form
    {
        // Fields
        private IContainer components;
        private s_DadosCalibracao _DadosCalibracao;
        private Button bCancelar;
        private Button bOK;
        private CheckBox chbGas2;
        private CheckBox chbGasAmbiente;
        private CheckBox chbg1CO2;
        private CheckBox chbg1O2;
        private CheckBox chbg2O2;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label1;
        private Label label3;
        private NumericUpDown nudConcentracaoCO2;
        private NumericUpDown nudConcentracaoO2;
        private NumericUpDown nudg2CO2;
        private NumericUpDown nudgas2O2;

        // Methods
        public frmConfigCalibrarGas()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Re-applies the group-1 rules after any of its three checkboxes changes. The O2 field is
        /// editable only when O2 is ticked and ambient gas is not, ambient gas forces fixed
        /// concentrations, and OK needs at least one of O2 or CO2 ticked.
        /// </summary>
        private void AtivarDesativarGrupo1()
        {
            this.nudConcentracaoO2.Enabled = !this.chbGasAmbiente.Checked && this.chbg1O2.Checked;
            if (this.chbGasAmbiente.Checked)
            {
                // decimal(lo, mid, hi, negative, scale) divides by 10^scale, so this gives 2093 /
                // 100 = 20.93, and the next line gives 4 / 100 = 0.04.
                this.nudConcentracaoO2.Value = new decimal(0x82d, 0, 0, false, 2);
                this.nudConcentracaoCO2.Value = new decimal(4, 0, 0, false, 2);
            }
            else
            {
                // Clearing ambient gas zeroes only CO2; the O2 value is left as it was, so 20.93
                // stays until edited.
                this.nudConcentracaoCO2.Value = new decimal(0);
            }
            // With both group-1 boxes unticked, OK is disabled, so bOK_Click cannot run with
            // neither gas-1 measurement selected.
            this.bOK.Enabled = this.chbg1CO2.Checked || this.chbg1O2.Checked;
        }

        private void bCancelar_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // Copies the state field by field; the gas-2 values are copied whatever their enabled
            // state, so _CalibrarGas2 and _CalibrarGas2O2 tell whether they apply.
            this._DadosCalibracao._CalibrarCO2 = this.chbg1CO2.Checked;
            this._DadosCalibracao._CalibrarGas2 = this.chbGas2.Checked;
            this._DadosCalibracao._CalibrarGas2O2 = this.chbg2O2.Checked;
            this._DadosCalibracao._CalibrarO2 = this.chbg1O2.Checked;
            this._DadosCalibracao._UtilizarGasAmbiente = this.chbGasAmbiente.Checked;
            this._DadosCalibracao._Gas1CO2 = this.nudConcentracaoCO2.Value;
            this._DadosCalibracao._Gas1O2 = this.nudConcentracaoO2.Value;
            this._DadosCalibracao._Gas2CO2 = this.nudg2CO2.Value;
            this._DadosCalibracao._Gas2O2 = this.nudgas2O2.Value;
            base.DialogResult = DialogResult.OK;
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
            this.groupBox1 = new GroupBox();
            this.nudConcentracaoCO2 = new NumericUpDown();
            this.nudConcentracaoO2 = new NumericUpDown();
            this.chbg1CO2 = new CheckBox();
            this.chbg1O2 = new CheckBox();
            this.chbGasAmbiente = new CheckBox();
            this.label1 = new Label();
            this.chbGas2 = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.chbg2O2 = new CheckBox();
            this.label3 = new Label();
            this.nudg2CO2 = new NumericUpDown();
            this.nudgas2O2 = new NumericUpDown();
            this.bCancelar = new Button();
            this.bOK = new Button();
            this.groupBox1.SuspendLayout();
            this.nudConcentracaoCO2.BeginInit();
            this.nudConcentracaoO2.BeginInit();
            this.groupBox2.SuspendLayout();
            this.nudg2CO2.BeginInit();
            this.nudgas2O2.BeginInit();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.nudConcentracaoCO2);
            this.groupBox1.Controls.Add(this.nudConcentracaoO2);
            this.groupBox1.Controls.Add(this.chbg1CO2);
            this.groupBox1.Controls.Add(this.chbg1O2);
            this.groupBox1.Controls.Add(this.chbGasAmbiente);
            this.groupBox1.Location = new System.Drawing.Point(12, 0x27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(0xb7, 0x74);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.nudConcentracaoCO2.DecimalPlaces = 2;
            this.nudConcentracaoCO2.Enabled = false;
            this.nudConcentracaoCO2.Location = new System.Drawing.Point(0x54, 0x4f);
            this.nudConcentracaoCO2.Margin = new Padding(4);
            this.nudConcentracaoCO2.Name = "nudConcentracaoCO2";
            this.nudConcentracaoCO2.Size = new System.Drawing.Size(0x54, 0x16);
            this.nudConcentracaoCO2.TabIndex = 4;
            this.nudConcentracaoCO2.TextAlign = HorizontalAlignment.Right;
            int[] bits = new int[4];
            bits[0] = 5;
            this.nudConcentracaoCO2.Value = new decimal(bits);
            this.nudConcentracaoO2.DecimalPlaces = 2;
            this.nudConcentracaoO2.Location = new System.Drawing.Point(0x54, 0x31);
            this.nudConcentracaoO2.Margin = new Padding(4);
            this.nudConcentracaoO2.Name = "nudConcentracaoO2";
            this.nudConcentracaoO2.Size = new System.Drawing.Size(0x54, 0x16);
            this.nudConcentracaoO2.TabIndex = 3;
            this.nudConcentracaoO2.TextAlign = HorizontalAlignment.Right;
            int[] numArray2 = new int[4];
            numArray2[0] = 0x10;
            this.nudConcentracaoO2.Value = new decimal(numArray2);
            this.chbg1CO2.AutoSize = true;
            this.chbg1CO2.Checked = true;
            this.chbg1CO2.CheckState = CheckState.Checked;
            this.chbg1CO2.Location = new System.Drawing.Point(6, 80);
            this.chbg1CO2.Name = "chbg1CO2";
            this.chbg1CO2.Size = new System.Drawing.Size(0x3e, 0x15);
            this.chbg1CO2.TabIndex = 2;
            this.chbg1CO2.Text = "CO2:";
            this.chbg1CO2.UseVisualStyleBackColor = true;
            this.chbg1CO2.CheckedChanged += new EventHandler(this.chbg1CO2_CheckedChanged);
            this.chbg1O2.AutoSize = true;
            this.chbg1O2.Checked = true;
            this.chbg1O2.CheckState = CheckState.Checked;
            this.chbg1O2.Location = new System.Drawing.Point(6, 50);
            this.chbg1O2.Name = "chbg1O2";
            this.chbg1O2.Size = new System.Drawing.Size(0x35, 0x15);
            this.chbg1O2.TabIndex = 1;
            this.chbg1O2.Text = "O2:";
            this.chbg1O2.UseVisualStyleBackColor = true;
            this.chbg1O2.CheckedChanged += new EventHandler(this.chbg1O2_CheckedChanged);
            this.chbGasAmbiente.AutoSize = true;
            this.chbGasAmbiente.Location = new System.Drawing.Point(6, 0x15);
            this.chbGasAmbiente.Name = "chbGasAmbiente";
            this.chbGasAmbiente.Size = new System.Drawing.Size(162, 0x15);
            this.chbGasAmbiente.TabIndex = 0;
            this.chbGasAmbiente.Text = "Utilizar gás ambiente";
            this.chbGasAmbiente.UseVisualStyleBackColor = true;
            this.chbGasAmbiente.CheckedChanged += new EventHandler(this.chbGasAmbiente_CheckedChanged);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x2e, 0x11);
            this.label1.TabIndex = 1;
            this.label1.Text = "Gás 1";
            this.chbGas2.AutoSize = true;
            this.chbGas2.Checked = true;
            this.chbGas2.CheckState = CheckState.Checked;
            this.chbGas2.Enabled = false;
            this.chbGas2.Location = new System.Drawing.Point(0xc9, 12);
            this.chbGas2.Name = "chbGas2";
            this.chbGas2.Size = new System.Drawing.Size(0x44, 0x15);
            this.chbGas2.TabIndex = 2;
            this.chbGas2.Text = "Gás 2";
            this.chbGas2.UseVisualStyleBackColor = true;
            this.chbGas2.CheckedChanged += new EventHandler(this.chbGas2_CheckedChanged);
            this.groupBox2.Controls.Add(this.chbg2O2);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.nudg2CO2);
            this.groupBox2.Controls.Add(this.nudgas2O2);
            this.groupBox2.Location = new System.Drawing.Point(0xc9, 0x27);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(0xa7, 0x74);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.chbg2O2.AutoSize = true;
            this.chbg2O2.Location = new System.Drawing.Point(9, 30);
            this.chbg2O2.Name = "chbg2O2";
            this.chbg2O2.Size = new System.Drawing.Size(0x35, 0x15);
            this.chbg2O2.TabIndex = 11;
            this.chbg2O2.Text = "O2:";
            this.chbg2O2.UseVisualStyleBackColor = true;
            this.chbg2O2.CheckedChanged += new EventHandler(this.chbg2O2_CheckedChanged);
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 0x51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0x28, 0x11);
            this.label3.TabIndex = 10;
            this.label3.Text = "CO2:";
            this.nudg2CO2.DecimalPlaces = 2;
            this.nudg2CO2.Location = new System.Drawing.Point(0x45, 0x4f);
            this.nudg2CO2.Margin = new Padding(4);
            this.nudg2CO2.Name = "nudg2CO2";
            this.nudg2CO2.Size = new System.Drawing.Size(0x54, 0x16);
            this.nudg2CO2.TabIndex = 8;
            this.nudg2CO2.TextAlign = HorizontalAlignment.Right;
            int[] numArray4 = new int[4];
            numArray4[0] = 5;
            this.nudg2CO2.Value = new decimal(numArray4);
            this.nudgas2O2.DecimalPlaces = 2;
            this.nudgas2O2.Enabled = false;
            this.nudgas2O2.Location = new System.Drawing.Point(0x45, 0x1d);
            this.nudgas2O2.Margin = new Padding(4);
            this.nudgas2O2.Name = "nudgas2O2";
            this.nudgas2O2.Size = new System.Drawing.Size(0x54, 0x16);
            this.nudgas2O2.TabIndex = 7;
            this.nudgas2O2.TextAlign = HorizontalAlignment.Right;
            int[] numArray6 = new int[4];
            numArray6[0] = 0x10;
            this.nudgas2O2.Value = new decimal(numArray6);
            this.bCancelar.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.bCancelar.Location = new System.Drawing.Point(0x11e, 0xa2);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(0x4b, 0x1d);
            this.bCancelar.TabIndex = 4;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            this.bCancelar.Click += new EventHandler(this.bCancelar_Click);
            this.bOK.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            this.bOK.Location = new System.Drawing.Point(0x12, 0xa2);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(0x4b, 0x1d);
            this.bOK.TabIndex = 5;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new EventHandler(this.bOK_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x175, 0xcb);
            base.Controls.Add(this.bOK);
            base.Controls.Add(this.bCancelar);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.chbGas2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.groupBox1);
            base.FormBorderStyle = FormBorderStyle.Fixed3D;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmConfigCalibrarGas";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Configuração";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.nudConcentracaoCO2.EndInit();
            this.nudConcentracaoO2.EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.nudg2CO2.EndInit();
            this.nudgas2O2.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Ticking gas-1 CO2 forces gas 2 on and locks its checkbox, while unticking unlocks it but
        /// also unticks it. Setting chbGas2.Checked raises chbGas2_CheckedChanged, which enables or
        /// disables groupBox2 to match.
        /// </summary>
        private void chbg1CO2_CheckedChanged(object sender, EventArgs e)
        {
            this.chbGas2.Checked = this.chbg1CO2.Checked;
            this.chbGas2.Enabled = !this.chbg1CO2.Checked;
            this.nudg2CO2.Enabled = this.chbg1CO2.Checked;
            this.AtivarDesativarGrupo1();
        }

        private void chbg1O2_CheckedChanged(object sender, EventArgs e)
        {
            this.AtivarDesativarGrupo1();
        }

        /// <summary>
        /// Gas-2 O2 concentration is editable only while its checkbox is ticked.
        /// </summary>
        private void chbg2O2_CheckedChanged(object sender, EventArgs e)
        {
            this.nudgas2O2.Enabled = this.chbg2O2.Checked;
        }

        private void chbGas2_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBox2.Enabled = this.chbGas2.Checked;
        }

        private void chbGasAmbiente_CheckedChanged(object sender, EventArgs e)
        {
            this.AtivarDesativarGrupo1();
        }

        // Properties
        public s_DadosCalibracao DadosCalibracao
        {
            // Returns a copy because s_DadosCalibracao is a struct, so changing the returned value
            // does not alter the dialog's stored data.
            get
            {
                return this._DadosCalibracao;
            }
        }

        // Nested Types
        public struct s_DadosCalibracao
        {
            public bool _CalibrarCO2;
            public bool _CalibrarO2;
            public bool _CalibrarGas2O2;
            public bool _UtilizarGasAmbiente;
            public bool _CalibrarGas2;
            public decimal _Gas1O2;
            public decimal _Gas1CO2;
            public decimal _Gas2O2;
            public decimal _Gas2CO2;
            /// <summary>
            /// Writes all nine fields into Destino through ref, so the caller's own variable is
            /// updated rather than a copy.
            /// </summary>
            public void CopyTo(ref frmConfigCalibrarGas.s_DadosCalibracao Destino)
            {
                Destino._CalibrarCO2 = this._CalibrarCO2;
                Destino._CalibrarGas2 = this._CalibrarGas2;
                Destino._CalibrarGas2O2 = this._CalibrarGas2O2;
                Destino._CalibrarO2 = this._CalibrarO2;
                Destino._Gas1CO2 = this._Gas1CO2;
                Destino._Gas1O2 = this._Gas1O2;
                Destino._Gas2CO2 = this._Gas2CO2;
                Destino._Gas2O2 = this._Gas2O2;
                Destino._UtilizarGasAmbiente = this._UtilizarGasAmbiente;
            }
        }
    }
}

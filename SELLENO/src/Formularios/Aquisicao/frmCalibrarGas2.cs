/*
 * Runs a timed gas-analyzer calibration from a dialog. A WinForms timer ticking every 500 ms
 * advances a step machine, and at set steps a one-byte command is wrapped in a
 * scptEnviarComandoInterface for the device's port and added to the shared script collection. The
 * path taken is EnviarValores, IniciarCalibracao, AguardarEstabilizacaoAmbiente, IniciarAmbiente,
 * AguardarInicioCalibrarAmbiente, Finalizar and, in automatic mode, FinalAutomatico. _Passos and
 * the tick counter _TempoInterno are the shared state: bOK_Click resets them and starts the timer,
 * and Finalizar stops the timer and re-enables the button.
 */
using System;
using SELLENO.Comunicacao;
using SELLENO.Comunicacao.Leitura;
using SELLENO.Idiomas;
using SELLENO.Idiomas.Aquisicao;
using SELLENO.Scripts;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualBasic.CompilerServices;
using System.Drawing;

namespace SELLENO.Formularios.Aquisicao
{
    [DesignerGenerated]
    internal class frmCalibrarGas2 : Form
    {
        private delegate void d_Geral();

        private delegate void d_Texto(string Texto);

        /// <summary>
        /// timer1_Tick acts only on the steps that have a case; for any other value a tick just
        /// increments _TempoInterno.
        /// </summary>
        private enum e_Passos
        {
            EnviarValores,

            IniciarCalibracao,

            InserirGasAmbiente,

            AguardarEstabilizacaoAmbiente,

            AguardarInicioCalibrarAmbiente,

            AguardarCalibrarAmbiente,

            InserirGasSpan,

            AguardarEstabilizacaoSpan,

            AguardarInicioSpan,

            AguardarCalibrarSpan,

            IniciarAmbiente,

            IniciarSpan,

            Finalizar,

            FinalAutomatico
        }

        private const byte c_TempoAguardar = 90;

        private const byte c_TempoDelay = 6;

        private IContainer components;

        private System.Windows.Forms.Timer timer1;

        private Label lbInstrucao;

        private Button bOK;

        private byte b_EnviarValor;

        private byte b_EntrarCalibracao;

        private byte b_ComandoDePassos;

        private byte b_IniciarCalibracaoCO2;

        private ProgressBar progressBar1;

        /// <summary>
        /// Counts ticks in the current step and is reset to 0 at each transition; at 500 ms a tick,
        /// 6 ticks is 3 s, 20 is 10 s and 90 is 45 s.
        /// </summary>
        private int _TempoInterno;

        private HIDMedidorGas _Comunicacao;

        private ColecaoScripts _Scripts;

        private CheckBox chbModoAutomatico;

        private int _TotalCiclosAutomaticos;

        private Label label4;

        private Base _Aquisicao;

        private Button bFechar;

        private e_Passos _Passos;

        /// <summary>
        /// Starts at EnviarValores with the progress bar, automatic-mode checkbox and cycle label
        /// hidden; the steps overwrite the Maximum of 90 once they run.
        /// </summary>
        public frmCalibrarGas2() : base()
        {
            this.InitializeComponent();
            this._Passos = e_Passos.EnviarValores;
            this.EscreverInstrucao(Idiomas.Idiomas.RetornaMensagem("iniciargas1", typeof(Mensagens)));
            this.progressBar1.Value = 0;
            this.progressBar1.Maximum = 90;
            this.progressBar1.Visible = false;
            this.chbModoAutomatico.Visible = false;
            this.label4.Visible = false;
        }

        /// <summary>
        /// Comunicacao must be an HIDMedidorGas, because the as-cast otherwise leaves _Comunicacao
        /// null and EnviarComandoInterface dereferences it.
        /// </summary>
        public frmCalibrarGas2(ClasseBase Comunicacao, byte EnviarValor, byte EntrarCalibracao, byte ComandoPassos, byte IniciarCalibracaoCO2, ColecaoScripts Scripts, Colecao ColecaoLeitura) : this()
        {
            this.b_EnviarValor = EnviarValor;
            this.b_EntrarCalibracao = EntrarCalibracao;
            this.b_ComandoDePassos = ComandoPassos;
            this.b_IniciarCalibracaoCO2 = IniciarCalibracaoCO2;
            this._Comunicacao = Comunicacao as HIDMedidorGas;
            this._Scripts = Scripts;
            // _Aquisicao takes the first reading whose DadosPlotagem.Canal is "2", and stays null
            // when ColecaoLeitura is null or has no such entry.
            if (ColecaoLeitura != null)
            {
                for (int i = 0; i < ColecaoLeitura.Count; i++)
                {
                    if (ColecaoLeitura[i].DadosPlotagem.Canal == "2")
                    {
                        this._Aquisicao = ColecaoLeitura[i];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// When called from another thread, Invoke re-enters this method on the UI thread, so
        /// label4 is only touched by the thread that owns it.
        /// </summary>
        private void EscreverTotalCiclos()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new d_Geral(this.EscreverTotalCiclos));
                return;
            }

            this.label4.Text = "Total de ciclos: " + this._TotalCiclosAutomaticos.ToString();
            this.label4.Refresh();
        }

        /// <summary>
        /// Uses the same marshalling as EscreverTotalCiclos, passing the text as the delegate's
        /// argument.
        /// </summary>
        private void EscreverInstrucao(string Texto)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new d_Texto(this.EscreverInstrucao), Texto);
            }
            else
            {
                this.lbInstrucao.Text = Texto;
                this.lbInstrucao.Invalidate();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The checked block makes an overflowing counter throw OverflowException instead of
            // wrapping to a negative value.
            checked
            {
                ++this._TempoInterno;
            }

            switch (this._Passos)
            {
                case e_Passos.EnviarValores:
                    {
                        this.EscreverInstrucao(Idiomas.Idiomas.RetornaMensagem("aguardeprocessoambiente", typeof(Mensagens)));
                        // This discards the increment above, so IniciarCalibracao counts from 0
                        // and reaches 6 after six more ticks (3 s).
                        this._TempoInterno = 0;
                        // Maximum is set first so that Value = _TempoInterno (1 to 6) in the next
                        // step stays in range; a Value above Maximum would throw
                        // ArgumentOutOfRangeException.
                        this.progressBar1.Maximum = 6;
                        this._Passos = e_Passos.IniciarCalibracao;
                        byte[] comando = { this.b_EntrarCalibracao };
                        this.EnviarComandoInterface(comando);
                        break;
                    }

                case e_Passos.IniciarCalibracao:
                    {
                        this.progressBar1.Value = this._TempoInterno;
                        if (!this.progressBar1.Visible)
                        {
                            this.progressBar1.Visible = true;
                        }

                        if (this._TempoInterno >= 6)
                        {
                            // Maximum is raised to 90 before Value is reset, to fit the 90-tick
                            // (45 s) stabilisation wait that follows.
                            this.progressBar1.Maximum = 90;
                            this.EscreverInstrucao(Idiomas.Idiomas.RetornaMensagem("aguardeestabilizando", typeof(Mensagens)));
                            this.progressBar1.Value = 0;
                            // Sends the entry command byte a second time, 6 ticks after the first
                            // send in EnviarValores.
                            byte[] comando = { this.b_EntrarCalibracao };
                            this.EnviarComandoInterface(comando);
                            this._Passos = e_Passos.AguardarEstabilizacaoAmbiente;
                            this._TempoInterno = 0;
                        }

                        break;
                    }

                case e_Passos.AguardarEstabilizacaoAmbiente:
                    {
                        this.progressBar1.Value = this._TempoInterno;
                        if (this._TempoInterno >= 90)
                        {
                            this._Passos = e_Passos.IniciarAmbiente;
                            this.progressBar1.Maximum = 20;
                            this.EscreverInstrucao(Idiomas.Idiomas.RetornaMensagem("calibrandogasambiente", typeof(Mensagens)));
                            this._TempoInterno = 0;
                        }

                        break;
                    }

                // This step lasts exactly one tick: it sends the step command and resets the
                // counter without touching the bar's Value.
                case e_Passos.IniciarAmbiente:
                    {
                        this._Passos = e_Passos.AguardarInicioCalibrarAmbiente;
                        byte[] comando = { this.b_ComandoDePassos };
                        this.EnviarComandoInterface(comando);
                        this._TempoInterno = 0;
                        break;
                    }

                case e_Passos.AguardarInicioCalibrarAmbiente:
                    {
                        this.progressBar1.Value = this._TempoInterno;
                        // 20 ticks (10 s) after the step command, control passes to Finalizar with
                        // the counter at 0.
                        if (this._TempoInterno >= 20)
                        {
                            this._Passos = e_Passos.Finalizar;
                            this._TempoInterno = 0;
                        }

                        break;
                    }

                case e_Passos.Finalizar:
                    {
                        // Equality is enough because the counter rises by one per tick from 0. On
                        // the sixth tick the timer stops, the step command is sent again and bOK
                        // gets the localized start text, which bOK_Click checks to restart from
                        // EnviarValores.
                        if (this._TempoInterno == 6)
                        {
                            this.timer1.Stop();
                            this.progressBar1.Visible = false;
                            byte[] comando = { this.b_ComandoDePassos };
                            this.EnviarComandoInterface(comando);
                            this.bOK.Text = Idiomas.Idiomas.RetornaMensagem("iniciar", typeof(Mensagens));
                            this.EscreverInstrucao(Idiomas.Idiomas.RetornaMensagem("sistemacalibrado", typeof(Mensagens)));
                            this.bOK.Enabled = true;
                            this._TempoInterno = 0;
                            // Automatic mode needs the checkbox both visible and checked; the
                            // timer restarts at once so that FinalAutomatico can count its own 6
                            // ticks.
                            if (this.chbModoAutomatico.Visible && this.chbModoAutomatico.Checked)
                            {
                                this._Passos = e_Passos.FinalAutomatico;
                                this.timer1.Start();
                            }
                        }

                        break;
                    }

                case e_Passos.FinalAutomatico:
                    {
                        // After 6 more ticks, PerformClick runs bOK_Click. Because bOK carries the
                        // start text, the step goes back to EnviarValores and a new cycle begins,
                        // so the count rises once per cycle.
                        if (this._TempoInterno == 6)
                        {
                            this.bOK.PerformClick();
                            this._TotalCiclosAutomaticos++;
                            this.EscreverTotalCiclos();
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Nothing is written to the port here: the method builds a script for the device's port
        /// with the given bytes and adds it to _Scripts.
        /// </summary>
        private void EnviarComandoInterface(byte[] Comando)
        {
            var Comunicacao = new scptEnviarComandoInterface(this._Comunicacao.DadosComunicacao.Porta, Comando);
            this._Scripts.Add(Comunicacao);
        }

        private void Calibrado()
        {
            this.bOK.Text = Idiomas.Idiomas.RetornaMensagem("iniciar", typeof(Mensagens));

            string texto = Idiomas.Idiomas.RetornaMensagem("calibrar", typeof(Mensagens));
            string Mensagem = Idiomas.Idiomas.RetornaMensagem("sistemacalibrado", typeof(Mensagens));
            MessageBox.Show(Mensagem, texto, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // The sequence restarts from EnviarValores only when the button shows the localized
            // start text; otherwise the timer resumes at the current step with a fresh counter.
            // Disabling bOK blocks further clicks until Finalizar re-enables it.
            if (this.bOK.Text == Idiomas.Idiomas.RetornaMensagem("iniciar", typeof(Mensagens)))
                this._Passos = e_Passos.EnviarValores;

            this.bOK.Text = "OK";
            this._TempoInterno = 0;
            this.bOK.Enabled = false;
            this.timer1.Start();
        }

        /// <summary>
        /// Checking the box resets the cycle count to 0 and shows it; unchecking leaves the count
        /// as it is.
        /// </summary>
        private void chbModoAutomatico_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chbModoAutomatico.Checked)
            {
                this._TotalCiclosAutomaticos = 0;
                this.EscreverTotalCiclos();
            }
        }

        private void frmCalibrarGas_Shown(object sender, EventArgs e)
        {
        }

        private void frmCalibrarGas_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void bFechar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmCalibrarGas_Load(object sender, EventArgs e)
        {
        }

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 500 ms timer interval set here is the unit for every tick count in timer1_Tick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lbInstrucao = new Label();
            this.bOK = new Button();
            this.progressBar1 = new ProgressBar();
            this.chbModoAutomatico = new CheckBox();
            this.label4 = new Label();
            this.bFechar = new Button();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += this.timer1_Tick;
            // 
            // lbInstrucao
            // 
            this.lbInstrucao.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lbInstrucao.Font = new Font("Microsoft Sans Serif", 14.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbInstrucao.ForeColor = Color.Red;
            this.lbInstrucao.Location = new Point(19, 9);
            this.lbInstrucao.Margin = new Padding(4, 0, 4, 0);
            this.lbInstrucao.Name = "lbInstrucao";
            this.lbInstrucao.Size = new Size(400, 137);
            this.lbInstrucao.TabIndex = 3;
            this.lbInstrucao.Text = "label4";
            this.lbInstrucao.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bOK
            // 
            this.bOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.bOK.Location = new Point(16, 191);
            this.bOK.Margin = new Padding(4);
            this.bOK.Name = "bOK";
            this.bOK.Size = new Size(100, 28);
            this.bOK.TabIndex = 4;
            this.bOK.Text = "Iniciar";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += this.bOK_Click;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(20, 151);
            this.progressBar1.Margin = new Padding(4);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(399, 28);
            this.progressBar1.Style = ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 5;
            // 
            // chbModoAutomatico
            // 
            this.chbModoAutomatico.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chbModoAutomatico.AutoSize = true;
            this.chbModoAutomatico.Location = new Point(217, 196);
            this.chbModoAutomatico.Margin = new Padding(4);
            this.chbModoAutomatico.Name = "chbModoAutomatico";
            this.chbModoAutomatico.Size = new Size(138, 21);
            this.chbModoAutomatico.TabIndex = 6;
            this.chbModoAutomatico.Text = "Modo automático";
            this.chbModoAutomatico.UseVisualStyleBackColor = true;
            this.chbModoAutomatico.CheckedChanged += this.chbModoAutomatico_CheckedChanged;
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(127, 197);
            this.label4.Margin = new Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(46, 17);
            this.label4.TabIndex = 7;
            this.label4.Text = "label4";
            // 
            // bFechar
            // 
            this.bFechar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bFechar.Location = new Point(316, 191);
            this.bFechar.Margin = new Padding(4);
            this.bFechar.Name = "bFechar";
            this.bFechar.Size = new Size(100, 28);
            this.bFechar.TabIndex = 10;
            this.bFechar.Text = "Fechar";
            this.bFechar.UseVisualStyleBackColor = true;
            this.bFechar.Click += this.bFechar_Click;
            // 
            // frmCalibrarGas2
            // 
            this.AutoScaleDimensions = new SizeF(8.0f, 16.0f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(432, 234);
            this.Controls.Add(this.bFechar);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chbModoAutomatico);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.lbInstrucao);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Margin = new Padding(4);
            this.Name = "frmCalibrarGas2";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Calibrar Analisador Gás";
            this.TopMost = true;
            this.Load += this.frmCalibrarGas_Load;
            this.Shown += this.frmCalibrarGas_Shown;
            this.FormClosing += this.frmCalibrarGas_FormClosing;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

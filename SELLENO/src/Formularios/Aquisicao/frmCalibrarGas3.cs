/*
 * Runs a gas analyzer calibration as a step machine driven by timer1, which ticks every 500 ms,
 * while timer2 separately refreshes the live flow reading from the channel "2" acquisition.
 * bOK_Click starts a run: it gets concentrations from frmConfigCalibrarGas, saves them to the
 * channel 1 calibration entry and starts timer1 at EnviarValores. Each tick then advances _Passos,
 * counts time in _TempoInterno and adds command packets to the shared script collection through
 * EnviarComandoInterface. At each gas-insertion step the timer stops and the user (or automatic
 * mode) presses OK, and bOK_Click resumes it. The run moves on once the meter status
 * (EstatusMedidor) goes to Calibrando and later back to Normal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SELLENO.Classes_Gerais;
using SELLENO.Comunicacao;
using SELLENO.Scripts;
using SELLENO.Comunicacao.Leitura;
using SELLENO.Idiomas;
using System.Drawing;

namespace SELLENO.Formularios.Aquisicao
{
    class frmCalibrarGas3 : Form
    {
        /// <summary>
        /// Steps handled by timer1_Tick, roughly in run order: send values, enter calibration, gas
        /// 1 (ambient) prompt, stabilisation, start and wait, then the same for gas 2 (span), then
        /// Finalizar.
        /// </summary>
        public enum e_Passos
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
            FinalAutomatico,
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Componente Generated Windows Form Designer

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label2 = new System.Windows.Forms.Label();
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
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 11);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(397, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Digite as concentrações dos gases abaixo para configuração.";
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
            this.lbInstrucao.Location = new System.Drawing.Point(14, 93);
            this.lbInstrucao.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbInstrucao.Name = "lbInstrucao";
            this.lbInstrucao.Size = new System.Drawing.Size(400, 97);
            this.lbInstrucao.TabIndex = 3;
            this.lbInstrucao.Text = "label4";
            this.lbInstrucao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bOK
            // 
            this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bOK.Location = new System.Drawing.Point(13, 231);
            this.bOK.Margin = new System.Windows.Forms.Padding(4);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(100, 28);
            this.bOK.TabIndex = 4;
            this.bOK.Text = "Iniciar";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(13, 195);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(4);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(399, 28);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 5;
            // 
            // chbModoAutomatico
            // 
            this.chbModoAutomatico.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chbModoAutomatico.AutoSize = true;
            this.chbModoAutomatico.Location = new System.Drawing.Point(214, 235);
            this.chbModoAutomatico.Margin = new System.Windows.Forms.Padding(4);
            this.chbModoAutomatico.Name = "chbModoAutomatico";
            this.chbModoAutomatico.Size = new System.Drawing.Size(138, 21);
            this.chbModoAutomatico.TabIndex = 6;
            this.chbModoAutomatico.Text = "Modo automático";
            this.chbModoAutomatico.UseVisualStyleBackColor = true;
            this.chbModoAutomatico.CheckedChanged += new System.EventHandler(this.chbModoAutomatico_CheckedChanged);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(124, 236);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 17);
            this.label4.TabIndex = 7;
            this.label4.Text = "label4";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(165, 40);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(102, 17);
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
            this.lblFluxo.Location = new System.Drawing.Point(146, 59);
            this.lblFluxo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFluxo.Name = "lblFluxo";
            this.lblFluxo.Size = new System.Drawing.Size(140, 34);
            this.lblFluxo.TabIndex = 9;
            this.lblFluxo.Text = "0,000";
            this.lblFluxo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // bFechar
            // 
            this.bFechar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bFechar.Location = new System.Drawing.Point(313, 231);
            this.bFechar.Margin = new System.Windows.Forms.Padding(4);
            this.bFechar.Name = "bFechar";
            this.bFechar.Size = new System.Drawing.Size(100, 28);
            this.bFechar.TabIndex = 10;
            this.bFechar.Text = "Fechar";
            this.bFechar.UseVisualStyleBackColor = true;
            this.bFechar.Click += new System.EventHandler(this.bFechar_Click);
            // 
            // frmCalibrarGas3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 272);
            this.Controls.Add(this.bFechar);
            this.Controls.Add(this.lblFluxo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chbModoAutomatico);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.lbInstrucao);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmCalibrarGas3";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Calibrar Analisador Gás";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmCalibrarGas_Load);
            this.Shown += new System.EventHandler(this.frmCalibrarGas_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCalibrarGas_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Counted in timer1 ticks: 40 ticks at 500 ms is about 20 s. It is also the progress bar
        /// maximum, so the bar fills exactly when the stabilisation wait ends.
        /// </summary>
        const byte c_TempoAguardar = 40; // Tempo para donwload + aquecimento do vidro + aquecimento do leitor
        /// <summary>
        /// Counted in timer1 ticks: 6 ticks at 500 ms is about 3 s.
        /// </summary>
        const byte c_TempoDelay = 6; // Tempo para aguardar pela temperatura estabilizar

        private System.ComponentModel.IContainer components;
        private Label label2;
        private Timer timer1;
        /// <summary>
        /// Command bytes passed in by the caller and placed first in the packets built by the step
        /// machine and bOK_Click.
        /// </summary>
        private byte b_EnviarValor;
        private byte b_EntrarCalibracao;
        private byte b_ComandoDePassos;
        private byte b_IniciarCalibracaoCO2;

        private Label lbInstrucao;
        private Button bOK;
        private ProgressBar progressBar1;
        private CheckBox chbModoAutomatico;
        private Label label4;
        private Label label5;
        private Timer timer2;
        private Label lblFluxo;
        private Button bFechar;

        /// <summary>
        /// Tick counter for the current step. Steps reset it to 0 when they start timing, and
        /// timer1_Tick increments it before the switch, so the first tick a step sees is 1.
        /// </summary>
        private int _TempoInterno;

        /// <summary>
        /// Starts at EnviarValores with the progress bar scaled to c_TempoAguardar and hidden, and
        /// with the automatic-mode checkbox and cycle label hidden.
        /// </summary>
        public frmCalibrarGas3()
        {
            InitializeComponent();
            _Passos = e_Passos.EnviarValores;

            this.EscreverInstrucao(SELLENO.Idiomas.Aquisicao.Mensagens.iniciargas3);
            progressBar1.Value = 0;
            progressBar1.Maximum = c_TempoAguardar;
            progressBar1.Visible = false;

            chbModoAutomatico.Visible = false;
            label4.Visible = false;
        }
        
        private HIDMedidorGas _Comunicacao;
        private SELLENO.Scripts.ColecaoScripts _Scripts;
        private int _TotalCiclosAutomaticos;
        /// <summary>
        /// First reading whose plot channel is "2". It stays null when none exists, and then timer2
        /// skips the flow refresh.
        /// </summary>
        private SELLENO.Comunicacao.Leitura.Base _Aquisicao;
        
        /// <summary>
        /// Chains to the parameterless constructor first, so the layout and initial step are set
        /// before the commands and collaborators are stored.
        /// </summary>
        public frmCalibrarGas3(ClasseBase Comunicacao, byte EnviarValor, byte EntrarCalibracao, byte ComandoPassos, byte IniciarCalibracaoCO2, ColecaoScripts Scripts, SELLENO.Comunicacao.Leitura.Colecao ColecaoLeitura)
            : this()
        {
            
            b_EnviarValor = EnviarValor;
            b_EntrarCalibracao = EntrarCalibracao;
            b_ComandoDePassos = ComandoPassos;
            b_IniciarCalibracaoCO2 = IniciarCalibracaoCO2;

            // The as cast leaves _Comunicacao null when the passed object is not an HIDMedidorGas.
            _Comunicacao = Comunicacao as HIDMedidorGas;
            _Scripts = Scripts;
            
            if (ColecaoLeitura != null)
            {
                for (int i = 0; i < ColecaoLeitura.Count; i++)
                {
                    if (ColecaoLeitura[i].DadosPlotagem.Canal == "2")
                    {
                        _Aquisicao = ColecaoLeitura[i];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Concentrations and flags copied from the configuration dialog in bOK_Click. Every step
        /// of timer1_Tick reads them.
        /// </summary>
        frmConfigCalibrarGas.s_DadosCalibracao _DadosCalibracao;

        e_Passos _Passos;

        private delegate void d_Geral();

        /// <summary>
        /// Uses Invoke to run itself on the UI thread when called from another thread; otherwise it
        /// writes the label directly.
        /// </summary>
        private void EscreverTotalCiclos()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new d_Geral(EscreverTotalCiclos));
            }
            else
            {
                label4.Text = "Total de ciclos: " + _TotalCiclosAutomaticos.ToString();
                label4.Refresh();
            }
        }

        private delegate void d_Texto(string Texto);

        /// <summary>
        /// Same thread marshalling as EscreverTotalCiclos. Invalidate only queues a repaint.
        /// </summary>
        private void EscreverInstrucao(string Texto)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new d_Texto(EscreverInstrucao), Texto);
            }
            else
            {
                lbInstrucao.Text = Texto;
                lbInstrucao.Invalidate();
            }
        }

        /// <summary>
        /// Any exception, including a null _Aquisicao, is swallowed and leaves the previous flow
        /// text on screen.
        /// </summary>
        private void LerFluxo()
        {
            try
            {
                lblFluxo.Text = this._Aquisicao.UltimoValor.ToString("0.000");
                lblFluxo.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// One state-machine step per 500 ms tick. Waiting steps poll the counter or the meter
        /// status, and prompt steps stop the timer until bOK_Click starts it again.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            _TempoInterno++;

            System.Text.StringBuilder msg = new System.Text.StringBuilder();
            
            switch (_Passos)
            {
                case e_Passos.EnviarValores:
                    {
                        EscreverInstrucao(SELLENO.Idiomas.Idiomas.RetornaMensagem("aguardeiniciando", typeof(SELLENO.Idiomas.Aquisicao.Mensagens)));

                        byte[] o2_1 = new byte[0];
                        byte[] co2_1 = new byte[0];
                        byte[] o2_2 = new byte[0];
                        byte[] co2_2 = new byte[0];

                        // Percentages are scaled by 100 before being split into two bytes, e.g.
                        // 20.9 % O2 becomes 2090 and 4.00 % CO2 becomes 400.
                        o2_1 = UsoGeral.RetornarMaisEMenosSignificativo(((float)_DadosCalibracao._Gas1O2) * 100f);
                        co2_1 = UsoGeral.RetornarMaisEMenosSignificativo(((float)_DadosCalibracao._Gas1CO2) * 100f);
                        o2_2 = UsoGeral.RetornarMaisEMenosSignificativo(((float)_DadosCalibracao._Gas2O2) * 100f);
                        co2_2 = UsoGeral.RetornarMaisEMenosSignificativo(((float)_DadosCalibracao._Gas2CO2) * 100f);

                        // Packet layout is the command byte, then two bytes each for gas 1 O2, gas
                        // 1 CO2, gas 2 O2 and gas 2 CO2, in the byte order returned by
                        // RetornarMaisEMenosSignificativo.
                        byte[] Dados = new byte[9];
                        Dados[0] = this.b_EnviarValor;
                        Dados[1] = o2_1[0];
                        Dados[2] = o2_1[1];
                        Dados[3] = co2_1[0];
                        Dados[4] = co2_1[1];
                        Dados[5] = o2_2[0];
                        Dados[6] = o2_2[1];
                        Dados[7] = co2_2[0];
                        Dados[8] = co2_2[1];

                        EnviarComandoInterface(Dados);

                        // Resetting here starts the c_TempoDelay wait of the next step.
                        _TempoInterno = 0;
                        _Passos = e_Passos.IniciarCalibracao;
                        break;
                    }
                case e_Passos.IniciarCalibracao:
                    {

                        // Waits c_TempoDelay ticks after the values packet before sending the
                        // enter-calibration command.
                        if (_TempoInterno >= c_TempoDelay)
                        {
                            byte[] Dados = new byte[1];
                            Dados[0] = this.b_EntrarCalibracao;

                            EnviarComandoInterface(Dados);

                            this._Passos = e_Passos.InserirGasAmbiente;
                        }

                        break;
                    }
                case e_Passos.InserirGasAmbiente:
                    {
                        // Stops ticking so the run waits here for OK. bOK_Click restarts timer1
                        // with the counter at 0.
                        timer1.Stop();
                        bOK.Enabled = true;

                        // With ambient air as gas 1, the user is only asked to open the inlet.
                        // Otherwise the message lists only the gases whose calibration flag is
                        // set, e.g. "20.90% de O2 e 4.00% de CO2".
                        if (!_DadosCalibracao._UtilizarGasAmbiente)
                        {
                            msg.Append("Insira o gás com a concentração de");

                            if (_DadosCalibracao._CalibrarO2)
                            {
                                msg.Append(" ");
                                msg.Append(_DadosCalibracao._Gas1O2.ToString("0.00"));
                                msg.Append("% de O2");
                            }

                            if (_DadosCalibracao._CalibrarCO2)
                            {
                                if (_DadosCalibracao._CalibrarO2) msg.Append(" e");
                                msg.Append(" ");
                                msg.Append(_DadosCalibracao._Gas1CO2.ToString("0.00"));
                                msg.Append("% de CO2");
                            }

                            msg.Append(" e clique em OK para continuar.");
                        }
                        else
                        {
                            msg.Append("Libere a entrada do analisador para o ambiente e clique em OK para continuar.");
                        }

                        EscreverInstrucao(msg.ToString());

                        // Set before the automatic click so bOK_Click sees
                        // AguardarEstabilizacaoAmbiente and sends the step command.
                        _Passos = e_Passos.AguardarEstabilizacaoAmbiente;

                        if (this.chbModoAutomatico.Visible && this.chbModoAutomatico.Checked)
                        {
                            bOK.PerformClick();
                        }

                        break;
                    }
                case e_Passos.AguardarEstabilizacaoAmbiente:
                    {
                        // The counter restarts at 0 in bOK_Click, so the bar grows from empty to
                        // c_TempoAguardar. The first tick also swaps in the stabilising message.
                        progressBar1.Value = _TempoInterno;
                        
                        if (!progressBar1.Visible)
                        {
                            EscreverInstrucao(SELLENO.Idiomas.Idiomas.RetornaMensagem("aguardeestabilizando", typeof(SELLENO.Idiomas.Aquisicao.Mensagens)));
                            progressBar1.Visible = true;
                        }

                        if (_TempoInterno >= c_TempoAguardar)
                        {
                            this._Passos = e_Passos.IniciarAmbiente;
                            progressBar1.Visible = false;

                            EscreverInstrucao("Aguarde, iniciando calibração do gás 1.");
                        }

                        break;
                    }
                case e_Passos.IniciarAmbiente:
                    {
                        EscreverInstrucao("Aguarde, iniciando calibração do gás 1.");

                        this._Passos = e_Passos.AguardarInicioCalibrarAmbiente;

                        // The flag is set under a lock on the communication object before the
                        // start command is added, and it is cleared once the meter reports
                        // Calibrando.
                        lock (_Comunicacao)
                        {
                            _Comunicacao.AguardarLeituraCalibrando = true;
                        }

                        // Start packet: command byte, gas number (1 here), then 1 or 0 for whether
                        // O2 and CO2 are calibrated.
                        byte[] Dados = new byte[4];

                        Dados[0] = b_IniciarCalibracaoCO2;
                        Dados[1] = 1;
                        Dados[2] = _DadosCalibracao._CalibrarO2 ? (byte)1 : (byte)0;
                        Dados[3] = _DadosCalibracao._CalibrarCO2 ? (byte)1 : (byte)0;

                        EnviarComandoInterface(Dados);

                        _TempoInterno = 0;

                        break;
                    }
                case e_Passos.AguardarInicioCalibrarAmbiente:
                    {
                        // Polled every tick with no time limit, so the run stays here until the
                        // meter reports Calibrando.
                        if (_Comunicacao.EstatusMedidor == HIDMedidorGas.e_EstatusMedidorGas.Calibrando)
                        {
                            lock (_Comunicacao)
                            {
                                _Comunicacao.AguardarLeituraCalibrando = false;
                            }
                            this._Passos = e_Passos.AguardarCalibrarAmbiente;

                            _TempoInterno = 0;
                        }
                            
                        break;
                    }
                case e_Passos.AguardarCalibrarAmbiente:
                    {
                        EscreverInstrucao("Aguarde, calibrando gás 1.");

                        if (_Comunicacao.EstatusMedidor == HIDMedidorGas.e_EstatusMedidorGas.Normal)
                        {
                            // A second gas is handled only when _CalibrarGas2 is set. Otherwise
                            // the run goes straight to Finalizar, whose delay starts from the
                            // counter reset below.
                            if (_DadosCalibracao._CalibrarGas2)
                            {
                                this._Passos = e_Passos.InserirGasSpan;
                            }
                            else
                            {
                                this._Passos = e_Passos.Finalizar;
                            }

                            _TempoInterno = 0;
                        }

                        break;
                    }
                case e_Passos.InserirGasSpan:
                    {
                        // Waits c_TempoDelay ticks after gas 1 finishes before prompting for gas
                        // 2.
                        if (_TempoInterno >= c_TempoDelay)
                        {
                            timer1.Stop();
                            _TempoInterno = 0;
                            bOK.Enabled = true;

                            msg.Append("Insira o gás com a concentração de");

                            // The gas 2 O2 part depends on _CalibrarGas2O2, while the CO2 part
                            // uses the same _CalibrarCO2 flag as gas 1.
                            if (_DadosCalibracao._CalibrarGas2O2)
                            {
                                msg.Append(" ");
                                msg.Append(_DadosCalibracao._Gas2O2.ToString("0.00"));
                                msg.Append("% de O2");
                            }

                            if (_DadosCalibracao._CalibrarCO2)
                            {
                                if (_DadosCalibracao._CalibrarGas2O2) msg.Append(" e");
                                msg.Append(" ");
                                msg.Append(_DadosCalibracao._Gas2CO2.ToString("0.00"));
                                msg.Append("% de CO2");
                            }

                            msg.Append(" e clique em OK para continuar.");

                            EscreverInstrucao(msg.ToString());

                            // bOK_Click sends the step command only for
                            // AguardarEstabilizacaoAmbiente, so resuming from here just restarts
                            // the timer.
                            _Passos = e_Passos.AguardarEstabilizacaoSpan;

                            if (this.chbModoAutomatico.Visible && this.chbModoAutomatico.Checked)
                            {
                                bOK.PerformClick();
                            }
                        }

                        break;
                    }
                case e_Passos.AguardarEstabilizacaoSpan:
                    {
                        progressBar1.Value = _TempoInterno;

                        if (!progressBar1.Visible)
                        {
                            EscreverInstrucao(SELLENO.Idiomas.Idiomas.RetornaMensagem("aguardeestabilizando", typeof(SELLENO.Idiomas.Aquisicao.Mensagens)));
                            progressBar1.Visible = true;
                        }

                        if (_TempoInterno >= c_TempoAguardar)
                        {
                            this._Passos = e_Passos.IniciarSpan;
                            progressBar1.Visible = false;

                            EscreverInstrucao("Aguarde, iniciando calibração do gás 2.");
                        }

                        break;
                    }
                case e_Passos.IniciarSpan:
                    {
                        EscreverInstrucao("Aguarde, iniciando calibração do gás 2.");

                        this._Passos = e_Passos.AguardarInicioSpan;

                        lock (_Comunicacao)
                        {
                            _Comunicacao.AguardarLeituraCalibrando = true;
                        }
                        byte[] Dados = new byte[4];

                        Dados[0] = b_IniciarCalibracaoCO2;
                        // Same layout as the gas 1 start packet, with gas number 2 and the gas 2
                        // O2 flag.
                        Dados[1] = 2;
                        Dados[2] = _DadosCalibracao._CalibrarGas2O2 ? (byte)1 : (byte)0;
                        Dados[3] = _DadosCalibracao._CalibrarCO2 ? (byte)1 : (byte)0;

                        EnviarComandoInterface(Dados);

                        _TempoInterno = 0;

                        break;
                    }
                case e_Passos.AguardarInicioSpan:
                    {
                        if (_Comunicacao.EstatusMedidor == HIDMedidorGas.e_EstatusMedidorGas.Calibrando)
                        {
                            lock(_Comunicacao)
                            {
                                _Comunicacao.AguardarLeituraCalibrando = false;
                            }

                            this._Passos = e_Passos.AguardarCalibrarSpan;
                            _TempoInterno = 0;
                        }

                        break;
                    }
                case e_Passos.AguardarCalibrarSpan:
                    {
                        EscreverInstrucao("Aguarde, calibrando gás 2.");

                        // Status Normal after Calibrando marks the end of gas 2. The counter reset
                        // starts the Finalizar delay.
                        if (_Comunicacao.EstatusMedidor == HIDMedidorGas.e_EstatusMedidorGas.Normal)
                        {
                            _TempoInterno = 0;
                            this._Passos = e_Passos.Finalizar;
                        }

                        break;
                    }
                case e_Passos.Finalizar:
                    {
                        // Finalizar is entered with the counter at 0, which then rises by one per
                        // tick, so the exact comparison is met on the sixth tick.
                        if (_TempoInterno == c_TempoDelay)
                        {
                            timer1.Stop();
                            EnviarComandoInterface(b_FinalizarCalibracao);
                            // Restoring the localized start text makes the next OK press open the
                            // configuration dialog and begin a new run.
                            bOK.Text = SELLENO.Idiomas.Idiomas.RetornaMensagem("iniciar", typeof(SELLENO.Idiomas.Aquisicao.Mensagens));
                            EscreverInstrucao(SELLENO.Idiomas.Idiomas.RetornaMensagem("sistemacalibrado", typeof(SELLENO.Idiomas.Aquisicao.Mensagens)));
                            bOK.Enabled = true;

                            _TempoInterno = 0;

                            // In automatic mode the step moves to FinalAutomatico and the timer
                            // keeps running.
                            if (this.chbModoAutomatico.Visible && this.chbModoAutomatico.Checked)
                            {
                                this._Passos = e_Passos.FinalAutomatico;
                                timer1.Start();
                            }
                        }

                        break;
                    }
            }
        }

        ///<Resumo>Envia o comando de calibração para a interface.</Resumo>
        /// 
        ///<param name='Comando'>Vetor de bytes todo preenchido do comando à enviar.</param>
        private void EnviarComandoInterface(byte[] Comando)
        {
            // Builds a script holding the meter's port and the bytes and adds it to the shared
            // script collection. Nothing is written to the port here.
            scptEnviarComandoInterface script = new scptEnviarComandoInterface(_Comunicacao.DadosComunicacao.Porta, Comando);
            _Scripts.Add(script);
        }

        private void Calibrado()
        {
            bOK.Text = SELLENO.Idiomas.Idiomas.RetornaMensagem("iniciar", typeof(SELLENO.Idiomas.Aquisicao.Mensagens));
            string titulo = SELLENO.Idiomas.Idiomas.RetornaMensagem("calibrar", typeof(SELLENO.Idiomas.Aquisicao.Mensagens));
            string msg = SELLENO.Idiomas.Idiomas.RetornaMensagem("sistemacalibrado", typeof(SELLENO.Idiomas.Aquisicao.Mensagens));
            MessageBox.Show(msg, titulo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Sent alone as a one-byte command by the closing handler.
        /// </summary>
        private byte b_CancelarCalibracao = 109;//'m';
        /// <summary>
        /// Sent as a single multi-byte command when Finalizar completes.
        /// </summary>
        private byte[] b_FinalizarCalibracao = new byte[] { 102, 105, 109, 99, 97, 108, 105, 98, 114, 97, 99, 97, 111 };

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // The button doubles as start and continue. Only while it shows the localized start
            // text does a press reconfigure and restart from EnviarValores.
            if(this.bOK.Text == SELLENO.Idiomas.Aquisicao.Mensagens.iniciar)
            {
                frmConfigCalibrarGas frm = new frmConfigCalibrarGas();
                this.Visible = false;

                // If the dialog is not confirmed, the form is shown again and nothing is started:
                // the timer stays stopped and the step is unchanged.
                if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    MessageBox.Show("O processo de calibração foi cancelado.", "Calibrar", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.Visible = true;
                    frm.Dispose();
                    frm = null;
                    return;
                }
                frm.DadosCalibracao.CopyTo(ref this._DadosCalibracao);

                Classes_Config.ColecaoCalibracao c = new SELLENO.Classes_Config.ColecaoCalibracao();
                c.Carregar(UsoGeral.RetornarPastaConfiguracoes());

                // Creates a channel 1 entry when the stored collection is empty or lacks one, so
                // the loop below always finds a channel 1 entry to update and save.
                if (c.Count == 0 || !c.ExisteCanal(1))
                {
                    c.Add(new SELLENO.Classes_Config.DadosCalibracao());
                    c[c.Count - 1].Canal = 1;
                }

                for (int i = 0; i < c.Count; i++)
                {
                    if (c[i].Canal == 1)
                    {
                        // Gas 1 values are stored as the reference values and gas 2 values as the
                        // zero values. The file is saved once, for the first channel 1 entry.
                        c[i].O2Referencia = (float)frm.DadosCalibracao._Gas1O2;
                        c[i].CO2Referencia = (float)frm.DadosCalibracao._Gas1CO2;
                        c[i].O2Zero = (float)frm.DadosCalibracao._Gas2O2;
                        c[i].CO2Zero = (float)frm.DadosCalibracao._Gas2CO2;

                        c.Salvar(UsoGeral.RetornarPastaConfiguracoes());
                        break;
                    }
                }

                c.Clear();
                c = null;

                frm.Dispose();
                frm = null;

                this._Passos = e_Passos.EnviarValores;
                this.Visible = true;
            }

            // From here on, presses only resume the step machine until Finalizar restores the
            // start text.
            bOK.Text = "OK";
            

            _TempoInterno = 0;
            bOK.Enabled = false;

            // A press at this step confirms gas 1 is applied, so the step command is sent before
            // stabilisation timing begins.
            if (_Passos == e_Passos.AguardarEstabilizacaoAmbiente)
            {
                byte[] Dados = new byte[1];
                Dados[0] = b_ComandoDePassos;
                this.EnviarComandoInterface(Dados);
            }

            // The counter was zeroed above, so stabilisation and delay counts start from this
            // press.
            timer1.Start();
        }

        private void chbModoAutomatico_CheckedChanged(object sender, EventArgs e)
        {
            // Turning automatic mode on resets the displayed cycle count to 0.
            if (chbModoAutomatico.Checked)
            {
                _TotalCiclosAutomaticos = 0;
                EscreverTotalCiclos();
            }
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            
            // The timer ticks on the UI thread, so Invoke runs LerFluxo at once. Readings are
            // skipped when no channel "2" source was found.
            if(_Aquisicao != null)
                this.Invoke(new d_Geral(LerFluxo));
        }

        private void frmCalibrarGas_Shown(object sender, EventArgs e)
        {
            timer2.Start();
        }

        private void frmCalibrarGas_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer2.Stop();
            // Closing while gas 1 is still awaited (this step with OK enabled) sends the cancel
            // command.
            if (_Passos == e_Passos.AguardarEstabilizacaoAmbiente && bOK.Enabled)
            {
                byte[] Dados = new byte[1];
                Dados[0] = b_CancelarCalibracao;
                EnviarComandoInterface(Dados);
            }
        }

        private void bFechar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmCalibrarGas_Load(object sender, EventArgs e)
        {
            
        }
    }
}

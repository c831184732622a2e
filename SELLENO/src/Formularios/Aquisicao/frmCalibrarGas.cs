/*
 * Runs a gas-analyser calibration as a step machine that timer1 drives every 500 ms. Each tick
 * reads _Passos, may queue a command through EnviarComandoInterface, and moves to the next step.
 * At the steps that need the operator (inserting ambient gas, inserting span gas, finishing), the
 * timer is stopped; bOK_Click restarts it without changing the step, so the next tick carries on
 * where it paused. Separately, timer2 shows the latest flow reading while the form is open. For
 * firmware below 5, the reference concentrations are loaded from the channel-1 calibration record
 * on Load and saved back when a run starts. The three check boxes are kept mutually exclusive by
 * AtivarDesativarCheckBoxes.
 */
using System;
using System.Windows.Forms;
using SELLENO.Idiomas.Aquisicao;

namespace SELLENO.Formularios.Aquisicao
{
    internal partial class frmCalibrarGas : Form
    {
        /// <summary>
        /// Counted in timer1 ticks. At the 500 ms interval, 40 ticks is 20 s of stabilisation. It
        /// is also the progress bar maximum, so progressBar1.Value = _TempoInterno stays in range
        /// up to the moment the step changes.
        /// </summary>
        private const byte c_TempoAguardar = 40;
        /// <summary>
        /// Six ticks, or 3 s at 500 ms, between sending a command and the next step.
        /// </summary>
        private const byte c_TempoDelay = 6;
        /// <summary>
        /// The declaration order is not the run order. IniciarAmbiente and IniciarSpan run right
        /// after their stabilisation steps, and FinalAutomatico only follows Finalizar when
        /// automatic mode is on.
        /// </summary>
        public enum e_Passos {EnviarValores, IniciarCalibracao, InserirGasAmbiente, AguardarEstabilizacaoAmbiente, AguardarInicioCalibrarAmbiente, AguardarCalibrarAmbiente, InserirGasSpan,
                              AguardarEstabilizacaoSpan, AguardarInicioSpan, AguardarCalibrarSpan, IniciarAmbiente, IniciarSpan, Finalizar, FinalAutomatico}
        /// <summary>
        /// The four command bytes come from the caller, and each is sent as the first byte of a
        /// command. b_ComandoDePassos is the one reused to advance the device through every later
        /// stage.
        /// </summary>
        Byte b_EnviarValor;
        Byte b_EntrarCalibracao;
        byte b_ComandoDePassos;
        Byte b_IniciarCalibracaoCO2;
        /// <summary>
        /// Counts timer1 ticks since the last reset. Steps reset it on entry so that the delay
        /// tests against c_TempoDelay and c_TempoAguardar measure time spent in the current step.
        /// </summary>
        int _TempoInterno;
        private delegate void d_Geral();
        private delegate void d_Texto(String Texto);
        /// <summary>
        /// Set by an 'as' cast in the constructor, so it is null when the given object is another
        /// kind of communication. Most of this class dereferences it without a check.
        /// </summary>
        Comunicacao.HIDMedidorGas _Comunicacao;
        Scripts.ColecaoScripts _Scripts;
        int _TotalCiclosAutomaticos;
        /// <summary>
        /// The first reading whose channel is "2". It stays null if there is none, and then timer2
        /// shows no flow.
        /// </summary>
        Comunicacao.Leitura.Base _Aquisicao;
        e_Passos _Passos;

        /// <summary>
        /// Sent by frmCalibrarGas_FormClosing as a single-byte command when the form closes while
        /// waiting for the operator to confirm ambient gas.
        /// </summary>
        private Byte b_CancelarCalibracao = 109;// 0x6D;

        /// <summary>
        /// Prepares the idle state: step EnviarValores, the typing prompt, and the progress bar,
        /// automatic-mode box and cycle label all hidden. The automatic branches in timer1_Tick
        /// test chbModoAutomatico.Visible as well as Checked.
        /// </summary>
        public frmCalibrarGas()
        {
            InitializeComponent();
            _Passos = e_Passos.EnviarValores;
            this.EscreverInstrucao(Idiomas.Idiomas.RetornaMensagem("digitarvalorescalibrar", typeof(Mensagens)));
            this.progressBar1.Value = 0;
            this.progressBar1.Maximum = c_TempoAguardar;
            this.progressBar1.Visible = false;
            this.chbModoAutomatico.Visible = false;
            this.label4.Visible = false;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the controls exist before the device
        /// state is copied into them.
        /// </summary>
        public frmCalibrarGas(Comunicacao.ClasseBase Comunicacao, Byte EnviarValor, Byte EntrarCalibracao, Byte ComandoPassos, Byte IniciarCalibracaoCO2, Scripts.ColecaoScripts Scripts, Comunicacao.Leitura.Colecao ColecaoLeitura)
            : this()
        {
            b_EnviarValor = EnviarValor;
            b_EntrarCalibracao = EntrarCalibracao;
            b_ComandoDePassos = ComandoPassos;
            b_IniciarCalibracaoCO2 = IniciarCalibracaoCO2;

            _Comunicacao = Comunicacao as Comunicacao.HIDMedidorGas;

            _Scripts = Scripts;
            // Device-specific settings are applied only when a reading collection is given. The
            // firmware-4 test further down runs in either case.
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

                // The ambient-only option is offered for the hidgas04 communication type or for
                // firmware 5 and above.
                this.checkBox1.Enabled = Comunicacao.DadosComunicacao.TipoComunicacao == SELLENO.Comunicacao.Geral.e_TiposComunicacao.hidgas04 || _Comunicacao.DadosInterface.VersaoFirmware >= 5;

                if (_Comunicacao.DadosInterface.VersaoFirmware>=5)
                {
                    // Only one box is preselected, in this priority: no reference gas selects
                    // ambient only; otherwise a missing CO2 or a missing O2 selects the matching
                    // box. Checking a box raises CheckedChanged, which runs
                    // AtivarDesativarCheckBoxes and disables the others.
                    if (!_Comunicacao.PossuiGasReferencia)
                    {
                        checkBox1.Checked = true;
                    }
                    else if (!_Comunicacao.ComCO2)
                    {
                        chkReferenciaSemCO2.Checked = true;
                    }
                    else if (!_Comunicacao.ComO2)
                    {
                        chkReferenciaSemO2.Checked = true;
                    }

                    // Cylinder values are in hundredths of a percent, so 2095 becomes 20.95.
                    // Anything above 10000 is shown as 100, which keeps Value within the
                    // NumericUpDown maximum; it is left at its default of 100, and larger values
                    // would throw.
                    if (_Comunicacao.O2_Cilindro <= 10000)
                    {
                        nudConcentracaoO2.Value = (decimal)(_Comunicacao.O2_Cilindro / 100f);
                    }
                    else
                    {
                        nudConcentracaoO2.Value = 100;
                    }
                    if (_Comunicacao.CO2_Cilindro <= 10000)
                    {
                        nudConcentracaoCO2.Value = (decimal)(_Comunicacao.CO2_Cilindro / 100f);
                    }
                    else
                    {
                        nudConcentracaoCO2.Value = 100;
                    }
                }
            }

            // Hiding label3 also changes the flow. timer1_Tick tests label3.Visible to decide
            // whether to wait for the meter's Calibrando status and whether a span stage runs.
            // Visible reads false while the form itself is hidden, so this test is only meaningful
            // during ticks on the shown form.
            if (_Comunicacao.DadosInterface.VersaoFirmware == 4 && _Aquisicao != null && _Aquisicao.DadosPlotagem.DadosComunicacao.Modelo.ToLower() == "gas02o2")
            {
                this.label3.Visible = false;
                this.nudConcentracaoCO2.Visible = false;
            }
        }

        /// <summary>
        /// Re-enters itself on the UI thread through Invoke when called from another thread, then
        /// shows the cycle count.
        /// </summary>
        private void EscreverTotalCiclos()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new d_Geral(EscreverTotalCiclos));
                return;
            }
            label4.Text = "Total de ciclos: " + _TotalCiclosAutomaticos.ToString();
            label4.Refresh();
        }
        /// <summary>
        /// Same marshalling pattern as EscreverTotalCiclos, carrying the text as the Invoke
        /// argument.
        /// </summary>
        private void EscreverInstrucao(String Texto)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new d_Texto(EscreverInstrucao),new object[]{Texto});
                return;
            }
            this.lbInstrucao.Text = Texto;
            this.lbInstrucao.Invalidate();
        }
        /// <summary>
        /// Formats the last acquired value with three decimals. Any exception, such as a missing
        /// reading, leaves the label as it was.
        /// </summary>
        private void LerFluxo()
        {
            try
            {
                lblFluxo.Text = _Aquisicao.UltimoValor.ToString("0.000");
                lblFluxo.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// The counter is incremented before the switch. So the first tick after a reset sees 1,
        /// and a step that waits for c_TempoDelay acts on its sixth tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            _TempoInterno++;
            switch (_Passos)
            {
                case e_Passos.EnviarValores:

                    this.EscreverInstrucao(Idiomas.Idiomas.RetornaMensagem("aguardeiniciando", typeof(Mensagens)));

                    //Passo 1 -  Enviar valores de O2 e CO2 e aguardar um pouco
                    Byte[] valorO2=new byte[0];
                    Byte[] valorCO2 = new byte[0];
                    if (_Comunicacao.DadosComunicacao.TipoComunicacao != Comunicacao.Geral.e_TiposComunicacao.hidgas04)
                    {
                        valorO2 = SELLENO.Classes_Gerais.UsoGeral.RetornarMaisEMenosSignificativo((float)nudConcentracaoO2.Value * 100);
                        valorCO2 = SELLENO.Classes_Gerais.UsoGeral.RetornarMaisEMenosSignificativo((float)nudConcentracaoCO2.Value * 100);
                    }
                    else
                    {
                        valorO2 = SELLENO.Classes_Gerais.UsoGeral.RetornarMaisMenosSignificativoDeslocamento((int)(nudConcentracaoO2.Value * 100));
                        valorCO2 = SELLENO.Classes_Gerais.UsoGeral.RetornarMaisMenosSignificativoDeslocamento((int)(nudConcentracaoCO2.Value * 100));
                    }

                    // In ambient-only mode the O2 value is replaced by 10001, one above the 10000
                    // the constructor still accepts as a cylinder value. The CO2 value is sent
                    // unchanged.
                    if (checkBox1.Checked)
                    {
                        if (_Comunicacao.DadosComunicacao.TipoComunicacao != Comunicacao.Geral.e_TiposComunicacao.hidgas04)
                        {
                            valorO2 = SELLENO.Classes_Gerais.UsoGeral.RetornarMaisEMenosSignificativo((float)10001);
                        }
                        else
                        {
                            valorO2 = SELLENO.Classes_Gerais.UsoGeral.RetornarMaisMenosSignificativoDeslocamento(10001);
                        }
                    }


                    //Enviar para O2
                    Byte[] Comando = new Byte[5];
                    Comando[0] = b_EnviarValor;
                    Comando[1] = valorO2[0];
                    Comando[2] = valorO2[1];

                    //Enviar para CO2
                    Comando[3] = valorCO2[0];
                    Comando[4] = valorCO2[1];

                    //Enviar os comandos;
                    EnviarComandoInterface(Comando);
                    
                    // The reset makes IniciarCalibracao wait c_TempoDelay ticks after the values
                    // are queued before it sends the enter-calibration command.
                    _TempoInterno = 0;
                    _Passos = e_Passos.IniciarCalibracao;
                    break;
                case e_Passos.IniciarCalibracao:
                    //Passo 2 - Enviar comando para entrar na calibração
                    if (_TempoInterno >= c_TempoDelay)
                    {
                        Comando = new Byte[1];
                        Comando[0] = b_EntrarCalibracao;
                        EnviarComandoInterface(Comando);

                        _Passos = e_Passos.InserirGasAmbiente;
                    }
                    break;
                // Pauses for the operator. bOK now reads "OK", so its click only resets the
                // counter and restarts the timer, and the next tick runs
                // AguardarEstabilizacaoAmbiente. In automatic mode the click happens at once.
                case e_Passos.InserirGasAmbiente:
                    {
                        //Passo 3 - Mensagem pedindo para colocar gás ambiente
                        timer1.Stop();
                        bOK.Enabled = true;

                        this.EscreverInstrucao(Idiomas.Idiomas.RetornaMensagem("inserirgasambiente", typeof(Mensagens)));
                        _Passos = e_Passos.AguardarEstabilizacaoAmbiente;
                        if (chbModoAutomatico.Visible && chbModoAutomatico.Checked)
                        {
                            bOK.PerformClick();
                        }

                    }
                    break;
                // With the counter reset by bOK_Click, the bar fills from 1 to 40. At 40 ticks,
                // which is 20 s, the bar is hidden and the step moves on.
                case e_Passos.AguardarEstabilizacaoAmbiente:
                    //Passo 4 - Aguarda um pouco e exibe uma progress bar para estabilização
                    progressBar1.Value = _TempoInterno;
                    if (!progressBar1.Visible)
                    {
                        this.EscreverInstrucao(Idiomas.Idiomas.RetornaMensagem("aguardeestabilizando", typeof(Mensagens)));
                        progressBar1.Visible = true;
                    }
                    if (_TempoInterno >= c_TempoAguardar)
                    {
                        _Passos = e_Passos.IniciarAmbiente;
                        progressBar1.Visible = false;
                        this.EscreverInstrucao(Idiomas.Idiomas.RetornaMensagem("aguardeprocessoambiente", typeof(Mensagens)));
                    }
                    break;
                // AguardarLeituraCalibrando is set under a lock on _Comunicacao before the step
                // command is queued. The same lock guards it again when it is cleared.
                case e_Passos.IniciarAmbiente:
                    //Passo 5 - Inicia comando de calibração agora
                    this.EscreverInstrucao(Idiomas.Idiomas.RetornaMensagem("aguardeprocessoambiente", typeof(Mensagens)));
                    _Passos = e_Passos.AguardarInicioCalibrarAmbiente;
                    lock (_Comunicacao)
                    {
                        _Comunicacao.AguardarLeituraCalibrando = true;
                    }
                    Comando = new Byte[1];
                    Comando[0] = b_ComandoDePassos;
                    EnviarComandoInterface(Comando);
                    _TempoInterno = 0;
                    break;

                case e_Passos.AguardarInicioCalibrarAmbiente:
                    // Without the CO2 controls, the meter status is not polled. Ambient-only mode
                    // goes straight to Finalizar after queuing one more step command, and
                    // otherwise the span stage follows.
                    if (!label3.Visible)
                    {
                        if (checkBox1.Checked)
                        {
                            _Passos = e_Passos.Finalizar;
                            Comando = new Byte[1];
                            Comando[0] = b_ComandoDePassos;
                            EnviarComandoInterface(Comando);
                        }
                        else
                        {
                            _Passos = e_Passos.InserirGasSpan;
                        }
                        _TempoInterno = 0;
                    }
                    else
                    {
                        // Waits for the meter to report Calibrando, then clears the waiting flag.
                        // There is no timeout, so the step repeats every tick until the status
                        // appears.
                        if (_Comunicacao.EstatusMedidor == Comunicacao.HIDMedidorGas.e_EstatusMedidorGas.Calibrando)
                        {
                            lock (_Comunicacao)
                            {
                                _Comunicacao.AguardarLeituraCalibrando = false;
                            }
                            _Passos = e_Passos.AguardarCalibrarAmbiente;
                            _TempoInterno = 0;
                        }
                    }
                    break;
                case e_Passos.AguardarCalibrarAmbiente:
                    //Passo 6 - Guarda até terminar a calibração
                    this.EscreverInstrucao(Idiomas.Idiomas.RetornaMensagem("calibrandogasambiente", typeof(Mensagens)));
                    // A status equal to zero means the ambient calibration has ended. The next
                    // stage depends on the ambient-only box.
                    if (_Comunicacao.EstatusMedidor == 0)
                    {
                        if (checkBox1.Checked)
                        {
                            _Passos = e_Passos.Finalizar;
                        }
                        else
                        {
                            _Passos = e_Passos.InserirGasSpan;
                        }
                        _TempoInterno = 0;
                    }
                    break;
                case e_Passos.InserirGasSpan:
                    // Waits six ticks, then queues the step command, stops the timer and prompts
                    // for span gas. Resuming works like the ambient pause.
                    if (_TempoInterno >= c_TempoDelay)
                    {
                        timer1.Stop();
                        Comando = new Byte[1];
                        Comando[0] = b_ComandoDePassos;
                        EnviarComandoInterface(Comando);
                        _TempoInterno = 0;
                        //Passo 7 - Mensagem pedindo para colocar gás span

                        bOK.Enabled = true;
                        this.EscreverInstrucao(Idiomas.Idiomas.RetornaMensagem("inserirgasspan", typeof(Mensagens)));

                        _Passos = e_Passos.AguardarEstabilizacaoSpan;
                        if (chbModoAutomatico.Visible && chbModoAutomatico.Checked)
                        {
                            bOK.PerformClick();
                        }
                    }
                    break;
                // Same 40-tick stabilisation as the ambient stage, followed by the span process
                // message.
                case e_Passos.AguardarEstabilizacaoSpan:
                    //Passo 8 - Aguarda um pouco e exibe uma progress bar para estabilização
                    progressBar1.Value = _TempoInterno;
                    if (!progressBar1.Visible)
                    {
                        this.EscreverInstrucao(Idiomas.Idiomas.RetornaMensagem("aguardeestabilizando", typeof(Mensagens)));

                        progressBar1.Visible = true;
                    }
                    if (_TempoInterno >= c_TempoAguardar)
                    {
                        _Passos = e_Passos.IniciarSpan;
                        progressBar1.Visible = false;
                        this.EscreverInstrucao(Idiomas.Idiomas.RetornaMensagem("aguardeprocessospan", typeof(Mensagens)));
                    }
                    break;
                case e_Passos.IniciarSpan:
                    //Passo 9 - Inicia comando de calibração agora
                    this.EscreverInstrucao(Idiomas.Idiomas.RetornaMensagem("aguardeprocessospan", typeof(Mensagens)));
                    _Passos = e_Passos.AguardarInicioSpan;
                    // With the CO2 controls hidden, no span command is sent and the run goes
                    // straight to Finalizar with the counter reset.
                    if (label3.Visible)
                    {
                        lock (_Comunicacao)
                        {
                            _Comunicacao.AguardarLeituraCalibrando = true;
                        }
                    }
                    else
                    {
                        _Passos = e_Passos.Finalizar;
                        _TempoInterno = 0;
                        break;
                    }
                    Comando = new Byte[1];
                    Comando[0] = b_ComandoDePassos;
                    EnviarComandoInterface(Comando);
                    _TempoInterno = 0;
                    break;

                case e_Passos.AguardarInicioSpan:
                    // Like the ambient wait, this polls each tick for Calibrando with no timeout.
                    if (_Comunicacao.EstatusMedidor == Comunicacao.HIDMedidorGas.e_EstatusMedidorGas.Calibrando)
                    {
                        lock (_Comunicacao)
                        {
                            _Comunicacao.AguardarLeituraCalibrando = false;
                        }
                        _Passos = e_Passos.AguardarCalibrarSpan;
                        _TempoInterno = 0;
                    }
                    break;
                case e_Passos.AguardarCalibrarSpan:
                    //Passo 10 - Guarda até terminar a calibração
                    this.EscreverInstrucao(Idiomas.Idiomas.RetornaMensagem("calibrandogasspan", typeof(Mensagens)));
                    if (_Comunicacao.EstatusMedidor == 0)
                    {
                        _TempoInterno = 0;
                        _Passos = e_Passos.Finalizar;
                    }
                    break;
                case e_Passos.Finalizar:
                    //Passo 11 -  Termina com uma mensagem 
                    if (_TempoInterno == c_TempoDelay)
                    {
                        timer1.Stop();
                        Comando = new Byte[1];
                        Comando[0] = b_ComandoDePassos;
                        EnviarComandoInterface(Comando);
                        bOK.Text = Idiomas.Idiomas.RetornaMensagem("iniciar", typeof(Mensagens));
                        this.EscreverInstrucao(Idiomas.Idiomas.RetornaMensagem("sistemacalibrado", typeof(Mensagens)));
                        // The concentrations become editable again unless ambient only is checked.
                        // Unlike the constructor's rule, the ambient-only box is re-enabled here
                        // only for hidgas04, without regard to firmware.
                        this.nudConcentracaoCO2.Enabled = this.nudConcentracaoO2.Enabled = !checkBox1.Checked;
                        checkBox1.Enabled = _Comunicacao.DadosComunicacao.TipoComunicacao == Comunicacao.Geral.e_TiposComunicacao.hidgas04;
                        bOK.Enabled = true;
                        _TempoInterno = 0;
                        // Automatic mode restarts the timer into FinalAutomatico. Six ticks later
                        // that step clicks bOK, which still reads "iniciar", so a new cycle begins
                        // and the cycle count goes up by one.
                        if (chbModoAutomatico.Visible && chbModoAutomatico.Checked)
                        {
                            _Passos = e_Passos.FinalAutomatico;
                            timer1.Start();
                        }
                    }
                    break;
                case e_Passos.FinalAutomatico:
                    if (_TempoInterno == c_TempoDelay)
                    {
                        bOK.PerformClick();
                        _TotalCiclosAutomaticos++;
                        EscreverTotalCiclos();
                    }
                    break;

            }
        }
        /// <summary>
        /// Only queues the command with the device port as a script in _Scripts; it does not wait
        /// for the command to be sent.
        /// </summary>
        private void EnviarComandoInterface(Byte[] Comando)
        {
            Scripts.scptEnviarComandoInterface sc = new Scripts.scptEnviarComandoInterface(_Comunicacao.DadosComunicacao.Porta, Comando);
            _Scripts.Add(sc);
        }
        /// <summary>
        /// Resets the button text to the start caption and reports success in a message box.
        /// </summary>
        private void Calibrado()
        {
            bOK.Text = Idiomas.Idiomas.RetornaMensagem("iniciar", typeof(Mensagens));
            String cap = Idiomas.Idiomas.RetornaMensagem("calibrar", typeof(Mensagens));
            String msg = Idiomas.Idiomas.RetornaMensagem("sistemacalibrado", typeof(Mensagens));
            MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        private void bOK_Click(object sender, EventArgs e)
        {
            // The start caption marks a new run: _Passos is reset, and for old firmware the
            // references are saved first. Any other caption means the click resumes a paused step.
            if (bOK.Text == Idiomas.Idiomas.RetornaMensagem("iniciar", typeof(Mensagens)))
            {
                checkBox1.Enabled = false;
                // Se a versão for a de gás antiga, gravar os dados da referência na calibração de canal 1 para ser lido 
                if (_Comunicacao != null && _Comunicacao.DadosInterface != null && _Comunicacao.DadosInterface.VersaoFirmware < 5)
                {
                    Classes_Config.ColecaoCalibracao cal = new Classes_Config.ColecaoCalibracao();
                    cal.Carregar(Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes());
                    if (cal.Count == 0 || !cal.ExisteCanal(1))
                    {
                        cal.Add(new Classes_Config.DadosCalibracao());
                        cal[cal.Count - 1].Canal = 1;
                    }
                    for (int i = 0; i < cal.Count; i++)
                    {
                        if (cal[i].Canal == 1)
                        {
                            cal[i].O2Referencia = (float)nudConcentracaoO2.Value;
                            cal[i].CO2Referencia = (float)nudConcentracaoCO2.Value;
                            cal.Salvar(Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes());
                            break;
                        }
                    }
                    cal.Clear();
                    cal = null;

                }

                _Passos = e_Passos.EnviarValores;
            }
            // Shared by both paths. The button stays disabled until a pause step re-enables it,
            // and the counter reset gives the resumed or new step a full delay.
            nudConcentracaoCO2.Enabled = nudConcentracaoO2.Enabled = false;
            bOK.Text = "OK";
            _TempoInterno = 0;
            bOK.Enabled = false;
            timer1.Start();



        }

        private void chbModoAutomatico_CheckedChanged(object sender, EventArgs e)
        {
            // Turning automatic mode on restarts the cycle count at zero. Turning it off keeps the
            // count on screen.
            if (chbModoAutomatico.Checked)
            {
                _TotalCiclosAutomaticos = 0;
                this.EscreverTotalCiclos();
            }
        }

        /// <summary>
        /// Refreshes the flow label every 500 ms, only when a channel-2 reading was found.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (_Aquisicao != null)
            {
                this.Invoke(new d_Geral(LerFluxo));
            }
        }

        /// <summary>
        /// The flow display starts only once the form is shown and stops in FormClosing.
        /// </summary>
        private void frmCalibrarGas_Shown(object sender, EventArgs e)
        {
            timer2.Start();

        }

        private void frmCalibrarGas_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer2.Stop();
            // A cancel command is queued only while paused at the ambient-gas prompt with bOK
            // enabled, that is, after the device was told to enter calibration.
            if (_Passos == e_Passos.AguardarEstabilizacaoAmbiente && bOK.Enabled)
            {
                Byte[] Comando = new Byte[1];
                Comando[0] = b_CancelarCalibracao;
                EnviarComandoInterface(Comando);
            }
        }

        private void bFechar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// For firmware below 5, the channel-1 references replace the designer defaults of 16 and
        /// 5. A zero value keeps its default, and a zero CO2 ends the search after O2 is set.
        /// </summary>
        private void frmCalibrarGas_Load(object sender, EventArgs e)
        {
            if (_Comunicacao != null && _Comunicacao.DadosInterface != null && _Comunicacao.DadosInterface.VersaoFirmware < 5)
            {
                Classes_Config.ColecaoCalibracao cal = new Classes_Config.ColecaoCalibracao();
                cal.Carregar(Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes());

                foreach (Classes_Config.DadosCalibracao dc in cal)
                {
                    if (dc.Canal == 1)
                    {
                        if (dc.O2Referencia != 0)
                        {
                            nudConcentracaoO2.Value = (decimal)dc.O2Referencia;
                        }
                        if (dc.CO2Referencia == 0)
                        {
                            break;
                        }
                        nudConcentracaoCO2.Value = (decimal)dc.CO2Referencia;
                        break;
                    }
                }
                cal.Clear();
                cal = null;
            }
        }

        /// <summary>
        /// All three check boxes use the same method, so their rules live in one place.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            AtivarDesativarCheckBoxes();
        }

        private void chkReferenciaSemO2_CheckedChanged(object sender, EventArgs e)
        {
            AtivarDesativarCheckBoxes();
        }

        private void chkReferenciaSemCO2_CheckedChanged(object sender, EventArgs e)
        {
            AtivarDesativarCheckBoxes();
        }

        /// <summary>
        /// Keeps at most one of the three boxes checked, in the priority ambient only, then without
        /// O2, then without CO2. Unchecking the others inside this method raises CheckedChanged
        /// again, which re-enters here with a consistent state.
        /// </summary>
        private void AtivarDesativarCheckBoxes()
        {
            if (checkBox1.Checked)
            {
                chkReferenciaSemCO2.Checked = false;
                chkReferenciaSemO2.Checked = false;
                chkReferenciaSemCO2.Enabled = false;
                chkReferenciaSemO2.Enabled = false;
                checkBox1.Enabled = true;
            }
            else
                if (chkReferenciaSemO2.Checked)
                {
                    checkBox1.Checked = false;
                    checkBox1.Enabled = false;
                    chkReferenciaSemCO2.Checked = false;
                    chkReferenciaSemCO2.Enabled = false;
                    chkReferenciaSemO2.Enabled = true;
                }
                else if (chkReferenciaSemCO2.Checked)
                {
                    checkBox1.Checked = false;
                    checkBox1.Enabled = false;
                    chkReferenciaSemO2.Checked = false;
                    chkReferenciaSemO2.Enabled = false;
                    chkReferenciaSemCO2.Enabled = true;
                }
            // Once nothing is checked, all three boxes are offered again.
            if (!checkBox1.Checked && !chkReferenciaSemCO2.Checked && !chkReferenciaSemO2.Checked)
            {
                chkReferenciaSemCO2.Enabled = true;
                chkReferenciaSemO2.Enabled = true;
                checkBox1.Enabled = true;
            }
            // Sets which concentration boxes can be edited. Traced results: ambient only disables
            // both; without O2 leaves only CO2 editable; without CO2 leaves only O2 editable;
            // nothing checked leaves both editable.
            this.nudConcentracaoCO2.Enabled = !this.chkReferenciaSemCO2.Checked && this.chkReferenciaSemCO2.Enabled;
            this.nudConcentracaoO2.Enabled = !this.chkReferenciaSemO2.Checked && this.chkReferenciaSemO2.Enabled;

            if (chkReferenciaSemCO2.Enabled && chkReferenciaSemCO2.Checked)
            {
                this.nudConcentracaoO2.Enabled = true;
                return;
            }
            if (chkReferenciaSemO2.Enabled && chkReferenciaSemO2.Checked)
            {
                this.nudConcentracaoCO2.Enabled = true;
            }
        }

        private void checkBox1_EnabledChanged(object sender, EventArgs e)
        {
        }
    }

}

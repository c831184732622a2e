/*
 * Runs a calibration window with eight identical calibration slots, each a group box holding one
 * calibration control, fed by live readings from the acquisition devices. On Shown it loads
 * sensitivity and range, pushes them into every control and creates the communication object; each
 * time that object reports a port as loaded, ComunicacaoTerminada turns every used channel into a
 * reading, gives it the first free slot and then starts the timer. The timer first waits until all
 * ports exist before starting connections, then reads values, refreshes the connection icon and
 * sends watchdogs. OK gathers the eight slots into calibration data, saves filters and log
 * entries, writes the calibration and closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SELLENO;
using SELLENO.Comunicacao;
using SELLENO.Classes_Config;
using meuTimer;
using SELLENO.Classes_Gerais.BancoDados;
using Interfaces;
using DadosInterface = Interfaces.DadosInterface;
using SELLENO.Controles.Aquisicao;

namespace SELLENO.Formularios.Calibracao
{
    internal partial class Calibrar : Form
    {
        #region Delegates
        /// <summary>
        /// Signatures used to call the same method again through Invoke when it is reached from a
        /// thread other than the form's UI thread.
        /// </summary>
        private delegate void DelegateGeralTexto(string Texto);
        private delegate void DelegateGeral();
        private delegate void AtivarGroupBoxHandler(GroupBox Groupbox, string Texto);
        #endregion
        #region Variaveis
        /// <summary>
        /// Created in Calibrar_Shown and disposed and set to null in Calibrar_FormClosing; the
        /// timer, button and event handlers all dereference it, so they rely on running between
        /// those two events.
        /// </summary>
        private Comunicacao.Comunicacao _Comunicacao;

        /// <summary>
        /// Milliseconds counted since the last status check; each tick adds 100 and the check runs
        /// at 500, so the status is read on every fifth tick.
        /// </summary>
        private Int32 _TempoStatusConexao;
        /// <summary>
        /// Source of interfaces: passed to Comunicacao.Iniciar, given to HID devices, and used by
        /// the timer to test that each device port exists.
        /// </summary>
        private ClasseGeralTesteInterfaces _Interfaces;
        /// <summary>
        /// The open connection-status window, or null; being null is what lets
        /// mfStatusConexao_Click open a new one.
        /// </summary>
        private SELLENO.Formularios.Aquisicao.StatusComunicacao _StatusConexoes;
        /// <summary>
        /// Last status shown; it starts as esReiniciando to match the red image the designer sets,
        /// so the image changes only when a different status is seen.
        /// </summary>
        private DadosInterface.e_EstatusInterfaces _TempStatusConexoes;
        /// <summary>
        /// Stays false until a tick finds every device port; while false the timer neither reads
        /// nor checks status.
        /// </summary>
        private bool _DispositivosOK;

        /// <summary>
        /// One reading per used channel; read on each tick, passed to the gas meter form, and
        /// walked by OK and the filter button.
        /// </summary>
        private Comunicacao.Leitura.Colecao _Valores;

        private SELLENO.Classes_Gerais.BancoDados.Conexao _Conexao;

        /// <summary>
        /// Tick counter for the watchdog, reset on reaching 10.
        /// </summary>
        private int _WatchDog;
        #endregion

        /// <summary>
        /// True only inside Calibrar_Shown, so the simulated Ajustar click applies values to the
        /// controls without saving them back to configuration.
        /// </summary>
        private bool _Carregando;

        /// <summary>
        /// Created at most once, for the first gas meter channel seen; it shares _Valores with this
        /// form.
        /// </summary>
        private SELLENO.Formularios.Aquisicao.frmMedidorGases2 _MedidorGas;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void IniciarConexoes()
        {
            // Called only from the timer, once every device port has been found among the
            // interfaces.
            _Comunicacao.Iniciar(_Interfaces);
        }

        #region Constructors
        /// <summary>
        /// The communication object is not built here; Calibrar_Shown creates it, so nothing that
        /// uses _Comunicacao may run before the form is shown.
        /// </summary>
        public Calibrar(Classes_Gerais.BancoDados.Conexao Conexao, ClasseGeralTesteInterfaces Interface)
        {
            InitializeComponent();
            // Clears the placeholder text the designer puts in the status label.
            Escrever();
            _Valores = new Comunicacao.Leitura.Colecao();
            _TempoStatusConexao = 0;
            _TempStatusConexoes = DadosInterface.e_EstatusInterfaces.esReiniciando;
            _StatusConexoes = null;
            _Conexao = Conexao;
            _DispositivosOK = false;
            _Interfaces = Interface;
            _WatchDog = 0;
            this.Visible = false;
        }
        #endregion
        #region Métodos de Tela
        /// <summary>
        /// Enables a slot's group box, sets its title and positions the pointer of the control
        /// inside it. Enabling is what marks the slot as taken for RetornarControleLivre. Any
        /// exception is swallowed.
        /// </summary>
        private void InvokeAtivarGroupBox(GroupBox Groupbox, String Texto)
        {
            try
            {
                // Off the UI thread the method calls itself through Invoke, which runs it on the
                // UI thread and waits for it.
                if (Groupbox.InvokeRequired)
                {
                    AtivarGroupBoxHandler d = new AtivarGroupBoxHandler(InvokeAtivarGroupBox);
                    this.Invoke(d, new object[] { Groupbox, Texto });
                }
                else
                {
                    Groupbox.Enabled = true;
                    Groupbox.Text = Texto;
                    Groupbox.Refresh();
                    // Each group box holds exactly one control, so comparing by reference picks
                    // the control whose pointer must be positioned.
                    if (Groupbox == groupBox1)
                    {
                        calibrar1.PosicionarPonteiro();
                    }
                    if (Groupbox == groupBox2)
                    {
                        calibrar2.PosicionarPonteiro();
                    }
                    if (Groupbox == groupBox3)
                    {
                        calibrar3.PosicionarPonteiro();
                    }
                    if (Groupbox == groupBox4)
                    {
                        calibrar4.PosicionarPonteiro();
                    }
                    if (Groupbox == groupBox5)
                    {
                        calibrar5.PosicionarPonteiro();
                    }
                    if (Groupbox == groupBox6)
                    {
                        calibrar6.PosicionarPonteiro();
                    }
                    if (Groupbox == groupBox7)
                    {
                        calibrar7.PosicionarPonteiro();
                    }
                    if (Groupbox == groupBox8)
                    {
                        calibrar8.PosicionarPonteiro();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called from the timer; any failure of Invoke, such as the form already being gone, is
        /// ignored.
        /// </summary>
        private void InvokeMudarImagemConexao()
        {
            try
            {
                this.Invoke(new DelegateGeral(MudandoImagemConexao));
            }
            catch
            {

            }
        }

        /// <summary>
        /// Maps the last status to an image: esReiniciando red, Conectado green, every other value
        /// yellow. The position of default inside the switch has no effect on matching.
        /// </summary>
        private void MudandoImagemConexao()
        {
            switch (_TempStatusConexoes)
            {
                case DadosInterface.e_EstatusInterfaces.esReiniciando:
                    mfStatusConexao.Image = Properties.Resources.Red_Ball;
                    break;
                default:
                    mfStatusConexao.Image = Properties.Resources.Yellow_Ball;
                    break;
                case DadosInterface.e_EstatusInterfaces.Conectado:
                    mfStatusConexao.Image = Properties.Resources.Green_Ball;
                    break;
            }
        }

        #endregion

        #region Métodos auxiliares
        private void Escrever()
        {
            Escrever("");
        }
        /// <summary>
        /// Passed as a delegate to the communication and calibration collections, so it may be
        /// called from other threads and re-invokes itself on the UI thread.
        /// </summary>
        private void Escrever(string Texto)
        {
            if (this.InvokeRequired)
            {
                DelegateGeralTexto d = new DelegateGeralTexto(Escrever);
                this.Invoke(d, new object[] { Texto });
                return;
            }
            this.sEstatus.Text = Texto;
            // Invalidate plus Refresh paints the label at once, so a message written while the UI
            // thread is busy still appears.
            this.sEstatus.Invalidate();
            this.statusStrip1.Refresh();
        }

        #endregion

        #region Eventos do Form
        private void Calibrar_Shown(object sender, EventArgs e)
        {
            // The order matters: the flag must be set before PerformClick so bAjustar_Click does
            // not save, and cleared only after the communication object is loading.
            _Carregando = true;
            SELLENO.Classes_Config.DadosConfiguracoesGerais Dados = new SELLENO.Classes_Config.DadosConfiguracoesGerais();
            Dados.Carregar();
            this.nudSensibilidade.Value = Convert.ToDecimal(Dados.Sensibilidade);
            this.nudRange.Value = Convert.ToDecimal(Dados.Range);
            // Applies the loaded values to all eight controls through the same path as a user
            // click.
            bAjustar.PerformClick();
            Dados = null;
            this.Refresh();
            _Comunicacao = new SELLENO.Comunicacao.Comunicacao(true);
            // The completion handler is attached before Carregar so a load that completes during
            // that call is still handled.
            this._Comunicacao.CarregamentoCompleto += new Comunicacao.Comunicacao.CarregamentoCompletoHandler(_Comunicacao_CarregamentoCompleto);
            _Comunicacao.EscreverEstatus = new Classes_Gerais.UsoGeral.DelegateTextoHandler(Escrever);
            _Comunicacao.Carregar();
            _Carregando = false;
        }
        private void Calibrar_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is stopped and detached before _Comunicacao is set to null; a later tick
            // would otherwise dereference null outside the tick's try blocks.
            this._Comunicacao.CarregamentoCompleto -= new Comunicacao.Comunicacao.CarregamentoCompletoHandler(_Comunicacao_CarregamentoCompleto);
            this.meuTimer1.Parar();
            this.meuTimer1.Ticked -= meuTimer1_Ticked;
            _Comunicacao.Parar();
            _Comunicacao.Dispose();
            _Comunicacao = null;
        }

        /// <summary>
        /// Returns the control of the first slot, in order 1 to 8, whose group box is still
        /// disabled, or null when all eight are enabled. Example: with slots 1 and 2 enabled it
        /// returns calibrar3. A slot counts as taken only once InvokeAtivarGroupBox has enabled it.
        /// </summary>
        private Controles.Calibracao.Calibrar RetornarControleLivre()
        {
            Controles.Calibracao.Calibrar RetornarCalibrar = null;
            if (!groupBox1.Enabled)
            {
                RetornarCalibrar = calibrar1;
            }
            else if (!groupBox2.Enabled)
            {
                RetornarCalibrar = calibrar2;
            }
            else if (!groupBox3.Enabled)
            {
                RetornarCalibrar = calibrar3;
            }
            else if (!groupBox4.Enabled)
            {
                RetornarCalibrar = calibrar4;
            }
            else if (!groupBox5.Enabled)
            {
                RetornarCalibrar = calibrar5;
            }
            else if (!groupBox6.Enabled)
            {
                RetornarCalibrar = calibrar6;
            }
            else if (!groupBox7.Enabled)
            {
                RetornarCalibrar = calibrar7;
            }
            else if (!groupBox8.Enabled)
            {
                RetornarCalibrar = calibrar8;
            }
            return RetornarCalibrar;
        }

        /// <summary>
        /// Runs on the UI thread through _Comunicacao_CarregamentoCompleto. It walks every device
        /// and every used channel, builds a reading bound to that device's port, attaches matching
        /// plot data and, for non gas meter devices, a free slot, then adds the reading to
        /// _Valores.
        /// </summary>
        private void ComunicacaoTerminada(string Porta)
        {
            Comunicacao.HID _HID = null;
            lock (this)
            {
                // Stored calibrations and plot settings are read again from the configuration
                // folder on each call.
                ColecaoCalibracao _Colecao = new ColecaoCalibracao();
                _Colecao.Carregar(Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes());
                ColecaoPlotagem _ColecaoPlotagem = new ColecaoPlotagem();
                _ColecaoPlotagem.Carregar(Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes());
                try
                {
                    for (int _Dispositivo = 0; _Dispositivo < _Comunicacao.Count; _Dispositivo++)
                    {
                        if (_Comunicacao[_Dispositivo].Porta == Porta)
                        {
                            _HID = _Comunicacao[_Dispositivo].Comunicacao as Comunicacao.HID;
                        }
                        if (_HID != null)
                        {
                            _HID.TesteInterfaces = _Interfaces;
                        }
                        for (int _Canal = 0; _Canal < _Comunicacao[_Dispositivo].CanaisUtilizados.Length; _Canal++)
                        {
                            if (_Comunicacao[_Dispositivo].CanaisUtilizados[_Canal])
                            {
                                // The reading uses the first handler returned by Vincular for the
                                // device's port; channels are numbered from 1, so array index 0
                                // becomes channel 1.
                                Comunicacao.Leitura.Calibracao _Leitura = new Comunicacao.Leitura.Calibracao((DadosComunicacao.LerValoresCanalHandler)_Comunicacao.Vincular(_Comunicacao[_Dispositivo].Porta)[0], _Canal + 1);
                                // There is no break, so when several plot entries share a channel
                                // the last one is kept.
                                for (int _Plot = 0; _Plot < _ColecaoPlotagem.Count; _Plot++)
                                {
                                    if (_Leitura.Canal == _ColecaoPlotagem[_Plot].Canal)
                                    {
                                        _Leitura.DadosPlotagem = _ColecaoPlotagem[_Plot];
                                    }
                                }
                                // Gas meter channels get no slot; their readings go to the single
                                // gas meter form together with the port that completed.
                                if (_Comunicacao[_Dispositivo].TipoInterface != TratarInterfaces.e_TiposInterfaces.MedidorGas)
                                {
                                    // When all eight slots are taken, the reading is still added
                                    // to _Valores but has no control.
                                    _Leitura.Controle = RetornarControleLivre();
                                    if (_Leitura.Controle != null)
                                    {
                                        _Leitura.Controle.Canal = Convert.ToInt32(_Leitura.Canal);
                                        _Leitura.Controle.Interface = _Comunicacao[_Dispositivo].Porta;
                                        _Leitura.Controle.Unidade = _Comunicacao[_Dispositivo].DadosPlotagem.Unidade;
                                        // The slot title joins the port, the localized word for
                                        // channel and the channel number.
                                        InvokeAtivarGroupBox((GroupBox)_Leitura.Controle.Parent, _Comunicacao[_Dispositivo].Porta + " - "
                                            + Idiomas.Idiomas.RetornaMensagem("canal", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)) + " " + _Leitura.Canal.ToString());
                                    }
                                }
                                else
                                {
                                    if (_MedidorGas == null)
                                    {
                                        _MedidorGas = new Aquisicao.frmMedidorGases2(null, _Valores, Porta);    
                                    }
                                }
                                // Every used channel is added, with or without a control.
                                _Valores.Add(_Leitura);
                            }
                        }
                    }
                    // Stored calibrations are applied only when exactly eight are saved, and by
                    // position: entry 0 goes to calibrar1, entry 7 to calibrar8, whatever
                    // interface or channel the slot now shows.
                    if (_Colecao.Count == 8)
                    {
                        CarregarCalibracao(_Colecao[0], calibrar1);
                        CarregarCalibracao(_Colecao[1], calibrar2);
                        CarregarCalibracao(_Colecao[2], calibrar3);
                        CarregarCalibracao(_Colecao[3], calibrar4);
                        CarregarCalibracao(_Colecao[4], calibrar5);
                        CarregarCalibracao(_Colecao[5], calibrar6);
                        CarregarCalibracao(_Colecao[6], calibrar7);
                        CarregarCalibracao(_Colecao[7], calibrar8);
                    }
                    _Colecao.Clear();
                    _Colecao = null;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The timer starts after the readings are registered, so the first tick never sees
                // a partial _Valores; after a failure it starts with the readings registered so far.
                this.meuTimer1.Iniciar();
                _ColecaoPlotagem.Clear();
                _ColecaoPlotagem = null;
            }
        }

        /// <summary>
        /// Invoke blocks the raising thread until ComunicacaoTerminada has finished on the UI
        /// thread.
        /// </summary>
        private void _Comunicacao_CarregamentoCompleto(string Porta)
        {
            this.Invoke(new DelegateGeralTexto(this.ComunicacaoTerminada), new object[] { Porta });
        }
        #endregion

        #region Eventos dos Controles
        private void bCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// Copies the two numeric values into all eight controls. With the designer defaults the
        /// fields hold 0.1 and 0.05, the same values each control starts with. Configuration is
        /// loaded before the two fields are changed, so its other settings are written back as they
        /// were.
        /// </summary>
        private void bAjustar_Click(object sender, EventArgs e)
        {
            calibrar1.Sensibilidade = Convert.ToSingle(nudSensibilidade.Value);
            calibrar1.Range = Convert.ToSingle(nudRange.Value);
            calibrar2.Sensibilidade = Convert.ToSingle(nudSensibilidade.Value);
            calibrar2.Range = Convert.ToSingle(nudRange.Value);
            calibrar3.Sensibilidade = Convert.ToSingle(nudSensibilidade.Value);
            calibrar3.Range = Convert.ToSingle(nudRange.Value);
            calibrar4.Sensibilidade = Convert.ToSingle(nudSensibilidade.Value);
            calibrar4.Range = Convert.ToSingle(nudRange.Value);
            calibrar5.Sensibilidade = Convert.ToSingle(nudSensibilidade.Value);
            calibrar5.Range = Convert.ToSingle(nudRange.Value);
            calibrar6.Sensibilidade = Convert.ToSingle(nudSensibilidade.Value);
            calibrar6.Range = Convert.ToSingle(nudRange.Value);
            calibrar7.Sensibilidade = Convert.ToSingle(nudSensibilidade.Value);
            calibrar7.Range = Convert.ToSingle(nudRange.Value);
            calibrar8.Sensibilidade = Convert.ToSingle(nudSensibilidade.Value);
            calibrar8.Range = Convert.ToSingle(nudRange.Value);
            if (!_Carregando)
            {
                DadosConfiguracoesGerais _DadosConfiguracoesGerais = new DadosConfiguracoesGerais();
                _DadosConfiguracoesGerais.Carregar();
                _DadosConfiguracoesGerais.Sensibilidade = Convert.ToDouble(nudSensibilidade.Value);
                _DadosConfiguracoesGerais.Range = Convert.ToDouble(nudRange.Value);
                _DadosConfiguracoesGerais.Salvar();
            }
        }

        /// <summary>
        /// Turns off calibration on the first device's HID link, asks the user to remove all load,
        /// then stores all eight slots in slot order, including slots no channel used.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            ColecaoCalibracao _Colecao = new ColecaoCalibracao();
            Comunicacao.HID _HID = _Comunicacao[0].Comunicacao as Comunicacao.HID;
            if (_HID != null)
            {
                _HID.AplicarCalibracao = false;
            }
            MessageBox.Show("Favor remover todos os pesos ou pressão do sistema, aguarde estabilizar e clique em OK", "Ganho", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            _Colecao.EscreverEstatus = new Classes_Gerais.UsoGeral.DelegateTextoHandler(Escrever);
            #region Calibração
            _Colecao.Add(new DadosCalibracao(calibrar1.ValorPonteiro, calibrar1.ValorEmVolts, calibrar1.FatorGanho, calibrar1.Interface, calibrar1.Canal, calibrar1.PesoUtilizado));
            _Colecao.Add(new DadosCalibracao(calibrar2.ValorPonteiro, calibrar2.ValorEmVolts, calibrar2.FatorGanho, calibrar2.Interface, calibrar2.Canal, calibrar2.PesoUtilizado));
            _Colecao.Add(new DadosCalibracao(calibrar3.ValorPonteiro, calibrar3.ValorEmVolts, calibrar3.FatorGanho, calibrar3.Interface, calibrar3.Canal, calibrar3.PesoUtilizado));
            _Colecao.Add(new DadosCalibracao(calibrar4.ValorPonteiro, calibrar4.ValorEmVolts, calibrar4.FatorGanho, calibrar4.Interface, calibrar4.Canal, calibrar4.PesoUtilizado));
            _Colecao.Add(new DadosCalibracao(calibrar5.ValorPonteiro, calibrar5.ValorEmVolts, calibrar5.FatorGanho, calibrar5.Interface, calibrar5.Canal, calibrar5.PesoUtilizado));
            _Colecao.Add(new DadosCalibracao(calibrar6.ValorPonteiro, calibrar6.ValorEmVolts, calibrar6.FatorGanho, calibrar6.Interface, calibrar6.Canal, calibrar6.PesoUtilizado));
            _Colecao.Add(new DadosCalibracao(calibrar7.ValorPonteiro, calibrar7.ValorEmVolts, calibrar7.FatorGanho, calibrar7.Interface, calibrar7.Canal, calibrar7.PesoUtilizado));
            _Colecao.Add(new DadosCalibracao(calibrar8.ValorPonteiro, calibrar8.ValorEmVolts, calibrar8.FatorGanho, calibrar8.Interface, calibrar8.Canal, calibrar8.PesoUtilizado));
            #endregion
            ColecaoPlotagem _PlotagemFiltro = new ColecaoPlotagem();
            _PlotagemFiltro.Carregar(Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes());
            // Each reading is marked as saved from acquisition, and its filter is copied into the
            // first stored plot entry with the same channel and origin; readings without a match
            // change nothing.
            for (int i = 0; i < _Valores.Count; i++)
            {
                _Valores[i].DadosPlotagem.SalvandoDeAquisicao = true;
                for (int x = 0; x < _PlotagemFiltro.Count; x++)
                {
                    if ((_PlotagemFiltro[x].Canal == _Valores[i].DadosPlotagem.Canal) & (_PlotagemFiltro[x].Origem == _Valores[i].DadosPlotagem.Origem))
                    {
                        _Valores[i].DadosPlotagem.Filtro.CopyTo(_PlotagemFiltro[x].Filtro);
                        break;
                    }
                }
            }
            _PlotagemFiltro.SalvarFiltro(Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes());
            _PlotagemFiltro.Clear();
            _PlotagemFiltro = null;
            // One timestamp is shared so every log entry of this save carries the same time.
            DateTime _AgoraTeste = System.DateTime.Now;
            SalvarLogCalibracao(_AgoraTeste, groupBox1, calibrar1);
            SalvarLogCalibracao(_AgoraTeste, groupBox2, calibrar2);
            SalvarLogCalibracao(_AgoraTeste, groupBox3, calibrar3);
            SalvarLogCalibracao(_AgoraTeste, groupBox4, calibrar4);
            SalvarLogCalibracao(_AgoraTeste, groupBox5, calibrar5);
            SalvarLogCalibracao(_AgoraTeste, groupBox6, calibrar6);
            SalvarLogCalibracao(_AgoraTeste, groupBox7, calibrar7);
            SalvarLogCalibracao(_AgoraTeste, groupBox8, calibrar8);
            // Calibration is written to the configuration folder only after the filters and log
            // entries.
            _Colecao.Salvar(Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes());
            _Colecao = null;
            this.Close();
        }

        /// <summary>
        /// Called every 100 ms by the designer's timer. Until every port is found it only checks
        /// interfaces; after that it reads, checks connection status every 500 ms and sends
        /// watchdogs every tenth tick.
        /// </summary>
        private void meuTimer1_Ticked(object sender, meuTimer.MeuTimer.EventoTicked e)
        {
            // The check repeats each tick while any device port is missing, so connections start
            // on the first tick that finds them all.
            if (!_DispositivosOK)
            {
                _DispositivosOK = true;
                // With no devices the loop does not run and the check passes at once.
                for (int _Comunicacoes = 0; _Comunicacoes < _Comunicacao.Count; _Comunicacoes++)
                {
                    if (!_Interfaces.ExisteInterface(_Comunicacao[_Comunicacoes].Porta))
                    {
                        _DispositivosOK = false;
                        break;
                    }
                }
                if (_DispositivosOK)
                {
                    Escrever();
                    IniciarConexoes();
                }
                else
                {
                    Escrever(Idiomas.Idiomas.RetornaMensagem("verificarinterfaces", typeof(SELLENO.Idiomas.Aquisicao.Mensagens)));
                }
                // The tick that starts connections does no reading.
                return;
            }
            // All devices are read before the readings; an error is ignored so that status and
            // watchdog still run this tick.
            try
            {
                this._Comunicacao.Ler();
                for (int _Plotagem = 0; _Plotagem < _Valores.Count; _Plotagem++)
                {
                    _Valores[_Plotagem].Ler();
                }
            }
            catch
            {
            }
            try
            {
                // Ticks one to four bring the sum to 400; the fifth reaches 500, runs the check
                // and resets it to 0.
                _TempoStatusConexao += 100;
                if (_TempoStatusConexao >= 500)
                {
                    _TempoStatusConexao = 0;
                    // The icon changes only when this status differs from the last one shown.
                    DadosInterface.e_EstatusInterfaces _EstatusInterfaceMAX = Aquisicao.StatusComunicacao.VerificarEstatus(_Comunicacao);
                    if (_EstatusInterfaceMAX != _TempStatusConexoes)
                    {
                        _TempStatusConexoes = _EstatusInterfaceMAX;
                        InvokeMudarImagemConexao();
                    }
                }
            }
            catch
            {
            }
            // Every tenth tick, each device that uses a watchdog gets one sent, then the count
            // restarts.
            _WatchDog++;
            if (_WatchDog == 10)
            {
                for (int _SWatchDog = 0; _SWatchDog < _Comunicacao.Count; _SWatchDog++)
                {
                    if (_Comunicacao[_SWatchDog].Comunicacao.WatchDog)
                    {
                        _Comunicacao[_SWatchDog].Comunicacao.EnviarWatchDog();
                    }
                }
                _WatchDog = 0;
            }
        }

        /// <summary>
        /// Restores a stored calibration into a control; the stored reference becomes
        /// PesoUtilizado, and the pointer value is left as it is.
        /// </summary>
        private void CarregarCalibracao(DadosCalibracao Calibracao, Controles.Calibracao.Calibrar Controle)
        {
            Controle.FatorGanho = Calibracao.FatorGanho;
            Controle.ValorEmVolts = Calibracao.ValorEmVolts;
            Controle.ValorZeroEmVolts = Calibracao.ValorZeroEmVolts;
            Controle.PesoUtilizado = Calibracao.CalibracaoReferencia;
        }

        /// <summary>
        /// Writes four log entries titled with the slot's group text. A slot is skipped when its
        /// volts, zero volts or gain is exactly zero, which keeps slots still holding the
        /// designer's zero values out of the log.
        /// </summary>
        private void SalvarLogCalibracao(DateTime Data, GroupBox Group, SELLENO.Controles.Calibracao.Calibrar Calibracao)
        {
            if ((Calibracao.ValorEmVolts == 0) | (Calibracao.ValorZeroEmVolts == 0) | (Calibracao.FatorGanho == 0))
            {
                return;
            }
            _Conexao.InserirLog(Data, "Calibração gravada: " + Group.Text, "Valor zero em Volts = " + Calibracao.ValorZeroEmVolts.ToString());
            _Conexao.InserirLog(Data, "Calibração gravada: " + Group.Text, "Valor em Volts = " + Calibracao.ValorEmVolts.ToString());
            _Conexao.InserirLog(Data, "Calibração gravada: " + Group.Text, "Valor fator ganho = " + Calibracao.FatorGanho.ToString());
            _Conexao.InserirLog(Data, "Calibração gravada: " + Group.Text, "Valor de referencia = " + Calibracao.PesoUtilizado.ToString());
        }

        /// <summary>
        /// Only after a Yes answer are all eight controls reset, the stored calibrations removed
        /// from the configuration folder and the reset logged.
        /// </summary>
        private void bResetar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Idiomas.Idiomas.RetornaMensagem("resetar", typeof(Idiomas.Calibracao.Mensagens)), Idiomas.Idiomas.RetornaMensagem("tituloresetar", typeof(Idiomas.Calibracao.Mensagens)), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                calibrar1.Resetar();
                calibrar2.Resetar();
                calibrar3.Resetar();
                calibrar4.Resetar();
                calibrar5.Resetar();
                calibrar6.Resetar();
                calibrar7.Resetar();
                calibrar8.Resetar();
                ColecaoCalibracao.RemoverCalibracoes(Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes());
                _Conexao.InserirLog(System.DateTime.Now, "Calibração Resetada", "O botão resetar calibração foi pressionado.");
            }
        }

        /// <summary>
        /// Detaches the handler and clears the field so the toolbar button can open a new status
        /// window.
        /// </summary>
        private void _StatusConexoes_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                _StatusConexoes.FormClosed -= new FormClosedEventHandler(_StatusConexoes_FormClosed);
                _StatusConexoes = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the status window only when none is open, so at most one exists at a time.
        /// </summary>
        private void mfStatusConexao_Click(object sender, EventArgs e)
        {
            try
            {
                if (_StatusConexoes == null)
                {
                    _StatusConexoes = new Aquisicao.StatusComunicacao(_Comunicacao);
                    _StatusConexoes.FormClosed += new FormClosedEventHandler(_StatusConexoes_FormClosed);
                    _StatusConexoes.Show();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Takes the first reading's filter as the starting value of a single all channels entry.
        /// After OK the chosen filter is copied to every reading whose Calculo is empty and that
        /// reading's filter is refreshed. With no readings nothing opens.
        /// </summary>
        private void mfFiltros_Click(object sender, EventArgs e)
        {
            Ferramentas.Configuracoes.Filtros.ColecaoFiltros _Filtros = new Ferramentas.Configuracoes.Filtros.ColecaoFiltros();
            Ferramentas.Configuracoes.Filtros.ColecaoFiltros.DadosFiltro _DadosFiltros = new Ferramentas.Configuracoes.Filtros.ColecaoFiltros.DadosFiltro(Idiomas.Idiomas.RetornaMensagem("todos", typeof(SELLENO.Idiomas.Aquisicao.Mensagens)), 0);
            if (_Valores.Count > 0)
            {
                Comunicacao.Leitura.Calibracao _Calibracao = (Comunicacao.Leitura.Calibracao)_Valores[0];
                _DadosFiltros.CopyFrom(_Calibracao.DadosPlotagem.Filtro);
                _Filtros.Add(_DadosFiltros);
                Ferramentas.Configuracoes.Filtros _FiltrosChoose = new Ferramentas.Configuracoes.Filtros(_Filtros);
                _FiltrosChoose.Text = _FiltrosChoose.Text + " (" + Idiomas.Idiomas.RetornaMensagem("todos", typeof(SELLENO.Idiomas.Aquisicao.Mensagens)) + ")";
                if (_FiltrosChoose.ShowDialog() == DialogResult.OK)
                {
                    for (int i = 0; i < _Valores.Count; i++)
                    {
                        _Calibracao = (Comunicacao.Leitura.Calibracao)_Valores[i];
                        if (_Calibracao.DadosPlotagem.Calculo == "")
                        {
                            _DadosFiltros.CopyTo(_Calibracao.DadosPlotagem.Filtro);
                            _Calibracao.RefreshFiltro();
                        }
                    }
                }
            }
        }

        private void calibrar1_onAplicarCalibracao(bool Aplicar)
        {
        }

        /// <summary>
        /// Subscribed by all eight controls; the channel, zero volts, gain and reference go to the
        /// first device's HID link only, and nothing happens when that device is not HID.
        /// </summary>
        private void calibrar1_onAplicarValoresCalibracao(int Canal, float ValorZeroEmVolts, float GanhoEmVolts, float Referencia)
        {
            Comunicacao.HID _HID = _Comunicacao[0].Comunicacao as Comunicacao.HID;
            if (_HID != null)
            {
                _HID.SetDadosCalibracao(Canal, ValorZeroEmVolts, GanhoEmVolts, Referencia);
            }
        }
    }
}

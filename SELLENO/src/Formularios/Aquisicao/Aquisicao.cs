/*
 * Runs one acquisition session on screen: it loads the interfaces and charts, wires a script
 * collection to this form, and turns the script callbacks into actions on the UI thread. Nearly
 * every user action, hotkey, pipe request and device event is queued as a script. TimerGeral, with
 * interval 1, runs those scripts and carries out the staged stop. TimerTempo, every 100, reads the
 * devices and feeds the charts through LerPontos. The shared state is _Graficos, _Comunicacao and
 * _Scripts, plus flags such as _Aquisitando, _Parando and _TotalGravando, which keep the toolbar
 * buttons consistent. Around this loop sit the gas analyzer buttons, the metabolic valve switcher
 * cycle, the motion sensor window and the automatic start/stop counter.
 */
#region "Usings"
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SELLENO.Classes_Gerais;
using SELLENO.Classes_Gerais.BancoDados;
using SELLENO.Classes_Config;
using SELLENO.Comunicacao;
using SELLENO.Comunicacao.Leitura;
using SELLENO.Classes_Aquisicao;
using SELLENO.Scripts;
using meuTimer;
using System.Threading;
using System.Reflection;
using SELLENO.Controles;
using XNAPlot;
using Interfaces;
using DadosInterface = Interfaces.DadosInterface;
using System.IO;
using Leitura = SELLENO.Comunicacao.Leitura.Aquisicao;
#endregion
namespace SELLENO.Formularios.Aquisicao
{
    /// <summary>
    /// The class is the MDI child for acquisition. Aquisicao_Shown must finish before anything
    /// touches _Graficos or _Scripts, because both are null until then.
    /// </summary>
    internal class Aquisicao : Form
    {
        #region "Dim"
        /// <summary>
        /// Kept only while the motion window is open without a modal loop, which happens during
        /// acquisition. _frmSensorMovimentacao_FormClosed clears it again.
        /// </summary>
        private frmSensorMovimento _frmSensorMovimentacao;
        /// <summary>
        /// Non-null while the diagnostic window is open. LerPontos pushes point counts to it on
        /// every tick, and its FormClosed handler clears the reference.
        /// </summary>
        private frmDiagnostico _frmDiagnostico;
        /// <summary>
        /// Debug clock for the manual tick buttons. It starts at 100 and grows by 100 per step, and
        /// nothing in this class resets it between uses.
        /// </summary>
        private ulong _TempoTemp = 100;
        /// <summary>
        /// Target time for "go to time". toolStripButton2_Click sets it in milliseconds, and
        /// PosicionarNoTempo keeps stepping while _TempoTemp has not passed it.
        /// </summary>
        private ulong _TempoTempParar = 100;
        /// <summary>
        /// Pending recording start that LerPontos consumes. An empty array means nothing is
        /// pending. A first element of -1 means all charts, and any other entries are zero-based
        /// chart numbers.
        /// </summary>
        private int[] _GraficosIniciarGravacao = new int[0];
        /// <summary>
        /// Result of the last connection check. Once it is true, VerificandoConexoesHID returns at
        /// once and does not search the ports again.
        /// </summary>
        private bool _InterfacesHIDReconhecidas = false;
        /// <summary>
        /// Interface watcher passed in by the caller. The constructor and Dispose test it for null
        /// before touching its events.
        /// </summary>
        private ClasseGeralTesteInterfaces _Interfaces;

        /// <summary>
        /// The single gas results table. It is null while the table is closed, so
        /// toolStripButton3_Click opens at most one.
        /// </summary>
        private frmResultadoGas _TabelaGas;
        /// <summary>
        /// Non-null only while the modal analyzer configuration dialog is shown.
        /// </summary>
        private frmMedidorGases2 _ConfigMedidorGas;
        /// <summary>
        /// Port of the first chart whose interface type is MedidorGas, found in Aquisicao_Shown.
        /// The pump, configuration and calibration actions all address this port.
        /// </summary>
        private string _PortaMedidorGas = "";
        /// <summary>
        /// Last treadmill speed text. It is kept so a gas table opened later can be filled with it
        /// at once.
        /// </summary>
        private string _VelocidadeEsteira = "";
        /// <summary>
        /// Last treadmill angle text, kept for the same reason as the speed.
        /// </summary>
        private string _AnguloEsteira = "";
        /// <summary>
        /// Animal mass edited in the analyzer dialog. It is sent as an int when acquisition starts,
        /// so 25.7 is sent as 25.
        /// </summary>
        private float _MassaAnimal = 0;

        public enum e_EsteiraAtualizar { Velocidade, Inclinacao }
        private bool _Aplicado = false;
        /// <summary>
        /// Clock time of the latest LerPontos call. It is written even while the acquisition is
        /// frozen, and AbrirMarcacao reads it from a worker thread.
        /// </summary>
        private ulong _Tempo;
        private frmMarcado _frmMarcado;
        /// <summary>
        /// Non-null while the reset notice shown after a von Frey Reset is open. A second Reset is
        /// ignored until the notice closes.
        /// </summary>
        private frmZerado _frmZerado;
        /// <summary>
        /// The Ctrl+T marker for all charts. It is kept in a field so a von Frey Accept can trigger
        /// it directly.
        /// </summary>
        private Scripts.Marcacao _MarcacaoTodas;

        /// <summary>
        /// True after the Stop button and false after the Start button. A stop raised by the
        /// automatic counter leaves it unchanged, and ParandoTudo reads it to decide on a restart.
        /// </summary>
        private bool _ParouManualmente = false;

        /// <summary>
        /// The metabolic switcher window while it is open. It is null otherwise, and also after the
        /// device is removed.
        /// </summary>
        private frmChaveadorMetabolico _ChaveadorMetabolico;
        /// <summary>
        /// Timer whose expiry makes TimerCallback advance the valve cycle. Its TempoTotal switches
        /// between the ambient time and the valve time.
        /// </summary>
        private scptTimer _TimerChaveadorValvulas;
        /// <summary>
        /// State of the switcher valves. Index 0 is the ambient position, and each other index
        /// equals the valve number.
        /// </summary>
        private frmChaveadorMetabolico.cli_Valvulas[] _StatusChaveador = new frmChaveadorMetabolico.cli_Valvulas[12];
        /// <summary>
        /// Time for the ambient position and for valves reached without passing through ambient.
        /// The switcher window can replace it.
        /// </summary>
        private int _TempoAmbiente = 5;
        /// <summary>
        /// Time for a valve entered right after ambient. The switcher window can replace it.
        /// </summary>
        private int _TempoValvula = 5;
        /// <summary>
        /// The numbered valve the search resumes after. A value of 0 means ambient must be visited
        /// next.
        /// </summary>
        private byte _UltimaValvula = 0;
        /// <summary>
        /// Index into _StatusChaveador of the valve currently open.
        /// </summary>
        private byte _ValvulaAtual = 0;
        /// <summary>
        /// Whether the valve cycle runs by itself. It changes only through ChaveadorAplicar.
        /// </summary>
        private bool _ChaveamentoAutomatico = false;

        /// <summary>
        /// Counter whose firing stops the acquisition through a PararAquisicao script (see
        /// ContadorTempo).
        /// </summary>
        private scptContadorTempo _ContadorAquisicaoAutomatica;
        /// <summary>
        /// Automatic acquisition settings. tsbAquisicaoAutomatica_Click updates this object in
        /// place through CopyTo.
        /// </summary>
        private frmConfiguracaoAquisicaoAutomatica.cli_AquisicaoAutomatica _AutoGravar;
        /// <summary>
        /// The default DateTime, whose Year is 1, means no start time has been taken yet for this
        /// run.
        /// </summary>
        private DateTime _InicioDaGravacao = new DateTime();

        /// <summary>
        /// Connection to the metabolic switcher. It is null until the device is first seen active,
        /// and it is disposed and cleared when the device is removed.
        /// </summary>
        private SELLENO.Comunicacao.ChaveadorMetabolico _ComunicacaoChaveadorMetabolico;
        /// <summary>
        /// The chart collection. It is null until Aquisicao_Shown builds it, so the Graficos
        /// property returns null before then.
        /// </summary>
        private SELLENO.Comunicacao.Leitura.Colecao _Graficos;
        private LayoutTela.e_Layout _Layout;
        /// <summary>
        /// Every device connection of the current setup. Reads, writes and status checks all go
        /// through this collection.
        /// </summary>
        public SELLENO.Comunicacao.Comunicacao _Comunicacao;
        /// <summary>
        /// Created in IniciarScript. TimerGeral_Ticked locks it while the scripts run, because
        /// other threads also add scripts to it.
        /// </summary>
        private ColecaoScripts _Scripts;
        /// <summary>
        /// The acquisition controls, added in chart order during Shown. mfGGrafico_Click indexes
        /// this list by menu position.
        /// </summary>
        private ControleAquisicao _ControlesAquisicao;
        /// <summary>
        /// The MDI parent, set only when it is a Principal. Its display menu drives the toolbar
        /// style.
        /// </summary>
        private Principal _Principal;
        /// <summary>
        /// True between the first stop stage (ParandoAquisicao) and the final one (ParandoTudo).
        /// While it is true, TimerGeral drains the remaining records.
        /// </summary>
        private bool _Parando;
        /// <summary>
        /// Number of charts currently recording. SetarIniciarGravacao raises it and PararGravacao
        /// lowers it.
        /// </summary>
        private int _TotalGravando;
        /// <summary>
        /// Upper bound for _TotalGravando, taken from the layout in Shown. The Record and Pause
        /// buttons compare against it.
        /// </summary>
        private int _TotalPodeGravar;
        /// <summary>
        /// Named-pipe server created at the end of Shown and disposed in Dispose.
        /// </summary>
        private ServidorNamedPipesSELLENO _Servidor;
        private Programas _Programas;
        private ClasseSom _Som;
        /// <summary>
        /// The single connection status window, or null when it is closed.
        /// </summary>
        private StatusComunicacao _StatusConexoes;
        /// <summary>
        /// Counts TimerGeral ticks between connection status polls.
        /// </summary>
        private int _TempoVerificarStatus;
        /// <summary>
        /// Last polled connection status. The icon is changed only when a new poll differs from it.
        /// </summary>
        private DadosInterface.e_EstatusInterfaces _TempStatusConexoes;
        /// <summary>
        /// True from the start of acquisition until the first stop stage. The status-window
        /// countdown runs only while it is true.
        /// </summary>
        private bool _Aquisitando;
        /// <summary>
        /// Countdown toward opening the status window: -1 means disarmed. Writes are made under
        /// lock(this) in MudandoImagemConexao.
        /// </summary>
        private int _TempoAbrirEstatus;
        /// <summary>
        /// Database connection used to log starts, stops and recording changes. It is also handed
        /// to the save dialog.
        /// </summary>
        private SELLENO.Classes_Gerais.BancoDados.Conexao _ConexaoLog;
        /// <summary>
        /// Public flag. While it is true, LerPontos stores the time but reads no device and feeds
        /// no chart.
        /// </summary>
        public bool _CongelarAquisicao;
        /// <summary>
        /// Set when a close is requested during acquisition, so ParandoTudo closes the window once
        /// everything has stopped.
        /// </summary>
        private bool _FecharAposParar;

        /// <summary>
        /// These delegates marshal callbacks onto the UI thread through Invoke, with the argument
        /// lists shown.
        /// </summary>
        private delegate void DelegateArrayInt(int[] Array);
        private delegate void DelegateAtivarDesativarBotao(ToolStripButton BotaoFerramenta, bool Ativar);
        private delegate void DelegateGeral();
        private delegate void d_Ponto(ulong Tempo);
        #endregion
        #region "Consutrutores"
        /// <summary>
        /// Sets only the initial state and the toolbar visibility. Devices, charts and scripts are
        /// built later in Aquisicao_Shown.
        /// </summary>
        public Aquisicao(SELLENO.Classes_Gerais.BancoDados.Conexao ConexaoLog, ClasseGeralTesteInterfaces Interface)
        {
            InitializeComponent();
            // Fills all 12 slots with new objects, so later code can set fields on any slot
            // without a null check.
            for (int i = 0; i < _StatusChaveador.Length; i++)
            {
                this._StatusChaveador[i] = new frmChaveadorMetabolico.cli_Valvulas();
            }
            // Removes the designer's placeholder tab. LayoutTela.CriarLayout creates the real tabs
            // in Shown.
            tabControl1.TabPages.Clear();
            _Layout = LayoutTela.e_Layout._4;
            _Comunicacao = new SELLENO.Comunicacao.Comunicacao(false);
            // Clears the designer's placeholder text in the status bar.
            sEstatus.Text = "";
            _Parando = false;
            // Both recording counters start at zero. _TotalPodeGravar gets its real value in
            // Shown.
            _TotalGravando = _TotalPodeGravar = 0;
            _ControlesAquisicao = new ControleAquisicao();
            _Programas = new Programas();
            // The stimulator button shows only when Programas reports the stimulator program as
            // available.
            mfEstimulador.Visible = _Programas.Estimulador();
            _Som = new ClasseSom();
            _StatusConexoes = null;
            // Starts as Desconectada, matching the red icon set by the designer.
            _TempStatusConexoes = DadosInterface.e_EstatusInterfaces.Desconectada;
            _Aquisitando = false;
            // -1 disarms the countdown that opens the status window.
            _TempoAbrirEstatus = -1;
            _ConexaoLog = ConexaoLog;
            _CongelarAquisicao = false;
            _FecharAposParar = false;

            _Interfaces = Interface;
            // Events are subscribed only when a watcher was given. Dispose removes them with the
            // same null check.
            if (_Interfaces != null)
            {
                // A list refresh may create the switcher connection or show the motion button. A
                // removal tears them down.
                _Interfaces.InterfacesAtualizadas += new ClasseGeralTesteInterfaces.UsoGeralHandler(_Interfaces_InterfacesAtualizadas);
                _Interfaces.InterfaceRemovida += new ColecaoInterfaces.d_InterfaceRemovida(_Interfaces_InterfaceRemovida);
            }
            // The gas table stays hidden until Shown finds a hidgas chart with a fast enough rate.
            mfTabelaGas.Visible = false;
            // Tag holds the flag "a hidgas chart exists". Shown sets it, and reads it when
            // deciding visibility.
            mfTabelaGas.Tag = false;
            tsbConfigurarAnalisador.Visible = false;
            tsbAnalisadorBomba.Visible = false;
            // Analyzer actions start disabled. IniciandoAquisicao enables them and
            // ParandoAquisicao disables them again.
            tsbConfigurarAnalisador.Enabled = false;
            tsbAnalisadorBomba.Enabled = false;

            // Default settings, used until the automatic acquisition dialog is confirmed.
            _AutoGravar = new frmConfiguracaoAquisicaoAutomatica.cli_AquisicaoAutomatica();

            // Shown again by _Interfaces_InterfacesAtualizadas when an active switcher appears.
            this.tsbChaveMetabolica.Visible = false;

            // The two debug stepping buttons are hidden.
            toolStripButton1.Visible = false;
            toolStripButton2.Visible = false;
        }
        #endregion
        #region "Funções publicas"
        /// <summary>
        /// Shows or hides the auxiliary windows of every chart. Before Shown builds _Graficos, this
        /// does nothing.
        /// </summary>
        public void MostrarFormulario(bool Mostrar)
        {
            if (_Graficos != null)
            {
                for (int i = 0; i < _Graficos.Count; i++)
                {
                    _Graficos[i].MostrarFormularios(Mostrar);
                }
            }
        }
        /// <summary>
        /// Looks up a localized message by key in the acquisition message resources.
        /// </summary>
        public string PegarPensagem(string Variavel)
        {
            return SELLENO.Idiomas.Idiomas.RetornaMensagem(Variavel, typeof(SELLENO.Idiomas.Aquisicao.Mensagens));
        }
        #endregion
        #region "Delegates"
        #region "Géral"
        /// <summary>
        /// Script callbacks may arrive on other threads. Invoke runs the work synchronously on the
        /// UI thread, and any exception, such as one from a disposed window, is discarded.
        /// </summary>
        void InvokeIniciarAquisicao()
        {
            try { Invoke(new DelegateGeral(IniciandoAquisicao)); }
            catch { }

        }
        /// <summary>
        /// Runs on the UI thread when an IniciarAquisicao script fires. The order is: prepare temp
        /// files, start controls, start the devices and clock, then write the header.
        /// </summary>
        void IniciandoAquisicao()
        {
            // Setting this first lets SetarIniciarGravacao, if called from here on, take the
            // recording start time itself.
            _Aquisitando = true;
            // A DateTime with Year 1 is the unset default. The start time is taken here only if
            // recording is already active (Pause enabled). Otherwise SetarIniciarGravacao takes
            // it.
            if (_InicioDaGravacao.Year == 1 && mfPausar.Enabled)
            {
                _InicioDaGravacao = DateTime.Now;
            }
            // Forcing the stored status back to Desconectada makes the next poll redraw the icon
            // whenever the devices are connected.
            _TempStatusConexoes = DadosInterface.e_EstatusInterfaces.Desconectada;
            // Old temporary files are removed before each chart prepares new ones below.
            UsoGeral.LimparArquivosTemporarios(true);

            for (int i = 0; i < _Graficos.Count; i++)
            {
                // Items that are not Leitura are skipped by the whole preparation.
                Leitura Item = _Graficos[i] as Leitura;
                if (Item != null)
                {
                    // Memory is reserved before the files are prepared. ParandoTudo releases it
                    // with LiberarMemoria.
                    Item.ReservarMemoria();
                    // If any chart cannot prepare its temporary files, the files of all charts are
                    // finalized and the loop stops. Acquisition nevertheless continues with the
                    // steps below.
                    if (!Item.PrepararArquivos())
                    {
                        for (int j = 0; j < _Graficos.Count; j++)
                        {
                            Leitura ItemFinalizar = _Graficos[j] as Leitura;
                            if (ItemFinalizar != null)
                            {
                                ItemFinalizar.FinalizarAquivos();
                            }
                        }
                        MessageBox.Show(PegarPensagem("errocriararquivotemp"), "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    }
                    // Motion-sensor charts record their channel as extra information named
                    // "sensor" in the saved data.
                    if (Item.DadosPlotagem.DadosComunicacao != null && Item.DadosPlotagem.DadosComunicacao.TipoInterface == SELLENO.Classes_Config.TratarInterfaces.e_TiposInterfaces.SensorMov)
                    {
                        Item.AdicionarInformacoesAdicionais(new Leitura.cli_InformacaoAdicional("sensor", Item.DadosPlotagem.Canal));
                    }
                }
            }

            // The controls start after file preparation, so their stopwatches begin with the
            // device start below.
            for (int i = 0; i < _ControlesAquisicao.Count; i++)
            {
                _ControlesAquisicao[i].Iniciar();
            }
            // Start and Stop swap here. Other code reads mfParar.Enabled as "acquisition is
            // running".
            mfIniciar.Enabled = false;
            mfParar.Enabled = true;
            // A failure in the device start, the clock or the header is discarded, and the log and
            // remaining steps still run.
            try
            {
                // Devices start before the clock, so the first LerPontos tick finds them reading.
                _Comunicacao.Iniciar(_Interfaces);
                // From now on TimerTempo raises a tick every 100 and each tick calls LerPontos.
                TimerTempo.Iniciar();
                // The header is rewritten for each run with the current interfaces and start time.
                CriarCabecalho();
            }
            catch { }

            _ConexaoLog.InserirLog(DateTime.Now, "Experimento iniciado", "Experimento iniciado");

            // Schedules the gas analyzer pump to be switched on after the timer expires. The
            // analyzer buttons are enabled and the animal mass is sent.
            if (_PortaMedidorGas != null)
            {
                // The timer is built with a duration of 1 and added to the script collection,
                // which runs it. Its action is LigarBomba.
                scptTimer TimerBomba = new scptTimer(1);
                TimerBomba.AdicionarExecutado(LigarBomba);
                TimerBomba.Iniciar();
                _Scripts.Add(TimerBomba);
                tsbAnalisadorBomba.Enabled = true;
                tsbConfigurarAnalisador.Enabled = true;
                // The mass is truncated to int before it is sent, together with the scripts and
                // charts.
                frmMedidorGases2.EnviarMassa((int)_MassaAnimal, _Scripts, _Graficos);
            }

            // The automatic-acquisition counter runs only while recording, so it is restarted here
            // only if recording is already active.
            if (_AutoGravar.AutoSalvar && mfPausar.Enabled)
            {
                _ContadorAquisicaoAutomatica.Reset();
                _ContadorAquisicaoAutomatica.Start();
            }

            // Acquisition is now running (Stop enabled), so the valve cycle may start if automatic
            // switching is on.
            IniciarPararChaveamentoValvulas();
        }
        /// <summary>
        /// Runs the first stop stage on the UI thread, passing along the script that requested it.
        /// </summary>
        void InvokePararAquisicao(PararAquisicao sender)
        {
            try { Invoke(new ColecaoScripts.d_GeralHandler<PararAquisicao>(ParandoAquisicao), new object[] { sender }); }
            catch { }
        }
        /// <summary>
        /// The first stage of stopping. It turns the analyzer pump off, halts the clock and
        /// devices, and pauses recording on all charts. Setting _Parando hands the rest over to
        /// TimerGeral_Ticked.
        /// </summary>
        void ParandoAquisicao(PararAquisicao sender)
        {
            // Clearing this first also stops the status-window countdown in TimerGeral_Ticked.
            _Aquisitando = false;
            if (_PortaMedidorGas != null)
            {
                // Only the connection on the analyzer port is addressed. Its Bomba property tells
                // whether the pump is on.
                for (int i = 0; i < _Comunicacao.Count; i++)
                {
                    // 'B' toggles the pump, so it is sent only when the analyzer reports the pump
                    // as on.
                    if (_Comunicacao[i].Porta == _PortaMedidorGas && (_Comunicacao[i].Comunicacao as HIDMedidorGas).Bomba)
                    {
                        _Comunicacao[i].Comunicacao.Escrever(new byte[] { (byte)'B' });
                    }
                }
            }
            // The clock stops first, so no new LerPontos tick is raised while the devices are
            // being stopped.
            TimerTempo.Parar();
            // The devices stop reading. The records they still hold are drained later, one chart
            // per TimerGeral tick.
            _Comunicacao.Parar();
            // The call is on the UI thread already. With -1, PararGravacao stops every chart, sets
            // _TotalGravando to 0 and disables Pause.
            InvokePararGravacao(new int[] { -1 });
            // Stop and Record are disabled until ParandoTudo enables Start and Record again.
            mfParar.Enabled = false;
            mfGravar.Enabled = false;
            mfPausar.Enabled = false;
            // From here on TimerGeral_Ticked drains each chart and then calls ParandoTudo.
            _Parando = true;
            if (_PortaMedidorGas != "")
            {
                tsbAnalisadorBomba.Enabled = false;
                tsbConfigurarAnalisador.Enabled = false;
            }
            // The valve cycle halts with acquisition. IniciarPararChaveamentoValvulas would not
            // restart it while Stop is disabled.
            _TimerChaveadorValvulas.Parar();
            Escrever(PegarPensagem("parando"));
            // Drops a recording start that was queued but not yet applied by LerPontos.
            _GraficosIniciarGravacao = new int[0];
        }
        /// <summary>
        /// Runs the final stop stage on the UI thread, called from TimerGeral_Ticked.
        /// </summary>
        void InvokeParandoTudo()
        {
            try { Invoke(new DelegateGeral(ParandoTudo)); }
            catch { }
        }
        /// <summary>
        /// The final stage of stopping, reached once every chart has drained its records. It stops
        /// the controls, finalizes the files, offers the save dialog, and may start the next
        /// automatic acquisition.
        /// </summary>
        void ParandoTudo()
        {
            // Resets the start time to the unset default (Year 1) for the next run.
            _InicioDaGravacao = new DateTime();
            // Clearing this keeps TimerGeral from calling ParandoTudo again on the next tick.
            _Parando = false;
            for (int i = 0; i < _Graficos.Count; i++)
            {
                // The direct cast assumes every chart is a Leitura at this stage.
                Leitura Item = (Leitura)_Graficos[i];
                // Each control stops plotting both its acquisition trace and its recorded trace.
                Item.Controle.Parar(Item.IDAquisicao, Item.IDVisualizacao);
                Item.LiberarMemoria();
            }
            // A second pass finalizes files only after every chart has stopped and released its
            // memory.
            for (int i = 0; i < _Graficos.Count; i++)
            {
                ((Leitura)_Graficos[i]).FinalizarAquivos();
                ((Leitura)_Graficos[i]).Resetar();
            }
            // PerformClick toggles a chart's visibility. Clicking only the unchecked entries makes
            // every chart visible again after a run; the hidden entries (no chart) are skipped, as
            // PerformClick does on Windows and Mono does not.
            for (int i = 0; i < mfGraficos.DropDownItems.Count; i++)
            {
                ToolStripMenuItem Menu = (ToolStripMenuItem)mfGraficos.DropDownItems[i];
                if (!Menu.Checked && Menu.Available)
                {
                    Menu.PerformClick();
                }
            }
            // The status text tells the user the saved-data check is running before the possibly
            // slow check.
            Escrever(PegarPensagem("verificandodadossalvar"));
            // The save dialog appears only when recorded data exists, so a run with nothing
            // recorded ends without it.
            if (SELLENO.Classes_Gerais.UsoGeral.VerificarExisteDadosGravados())
            {
                Escrever("");
                // The automatic settings are cloned so the save dialog can be told not to start a
                // new acquisition after a manual stop, without changing the stored settings.
                frmConfiguracaoAquisicaoAutomatica.cli_AquisicaoAutomatica TempAutoGravar = _AutoGravar.Clone();
                if (_ParouManualmente)
                {
                    TempAutoGravar.IniciarNovaAquisicao = false;
                }
                // The dialog is modal, so everything below waits until the user is done saving.
                SELLENO.Formularios.Salvar.Salvar TelaSalvar = new SELLENO.Formularios.Salvar.Salvar(_ConexaoLog, true, TempAutoGravar);
                TelaSalvar.ShowDialog();
                TempAutoGravar = null;
            }
            // Start and Record become available again for the next run.
            InvokeAtivarDesativarBotao(mfIniciar, true);
            InvokeAtivarDesativarBotao(mfGravar, true);
            Escrever("");
            // The end of the run is logged after saving, so it follows the save in the log.
            _ConexaoLog.InserirLog(DateTime.Now, "Experimento encerrado", "Exeperimento encerrado.");
            // Completes a window close that FormClosing had cancelled while acquisition was
            // running.
            if (_FecharAposParar)
            {
                // Stop is disabled by now, so Aquisicao_FormClosing lets this close proceed
                // instead of cancelling it.
                this.Close();
            }
            // Automatic cycling: after a timed stop, recording is queued first and acquisition
            // second. The recording request then waits until acquisition is running (Pause
            // enabled).
            if (_AutoGravar != null && _AutoGravar.AutoSalvar && _AutoGravar.IniciarNovaAquisicao && !_ParouManualmente)
            {
                // These scripts run on later TimerGeral ticks, not here.
                _Scripts.Add(new IniciarGravacao());
                _Scripts.Add(new IniciarAquisicao());
            }
        }
        /// <summary>
        /// Runs SetarIniciarGravacao on the UI thread. Callers include the recording scripts and
        /// the controls' record buttons.
        /// </summary>
        void InvokeIniciarGravacao(int[] Graficos)
        {
            try { Invoke(new DelegateArrayInt(SetarIniciarGravacao), new object[] { Graficos }); }
            catch { }
        }
        /// <summary>
        /// Marks charts as recording and updates the toolbar. The actual start happens on the next
        /// LerPontos tick through _GraficosIniciarGravacao.
        /// </summary>
        void SetarIniciarGravacao(int[] Graficos)
        {
            // The start time is taken only while acquisition runs. A request made before that is
            // dated by IniciandoAquisicao once Pause is enabled.
            if (_InicioDaGravacao.Year == 1 && _Aquisitando)
            {
                _InicioDaGravacao = DateTime.Now;
            }
            // An array whose first element is -1 means every chart. Otherwise the entries are
            // zero-based, so entry 0 matches chart 1.
            if (Graficos[0] == -1)
            {
                // In "all" mode every control's record button is disabled.
                for (int i = 0; i < _Graficos.Count; i++)
                {
                    (_Graficos[i] as Leitura).Controle.HabilitarBotaoGravar(false);
                }
                // In "all" mode, the recording count jumps straight to the total number of
                // recordable charts.
                _TotalGravando = _TotalPodeGravar;
            }
            else
            {
                // Each requested zero-based number is compared with every chart's one-based
                // Grafico. Example: the request {0, 2} matches charts 1 and 3.
                for (int i = 0; i < Graficos.Length; i++)
                {
                    for (int j = 0; j < _Graficos.Count; j++)
                    {
                        if (_Graficos[j].DadosPlotagem.Grafico == Graficos[i] + 1)
                        {
                            (_Graficos[j] as Leitura).Controle.HabilitarBotaoGravar(false);
                            // The count grows once for each chart matched.
                            _TotalGravando++;
                        }
                    }
                }
            }
            // Record stays enabled only while some chart is not recording. Pause is enabled once
            // at least one chart records.
            if (_TotalGravando == _TotalPodeGravar && mfGravar.Enabled)
            {
                mfGravar.Enabled = false;
            }
            if (!mfPausar.Enabled && _TotalGravando > 0)
            {
                mfPausar.Enabled = true;
            }
            // Each recording request marks a new start for the automatic acquisition settings.
            _AutoGravar.DataInicio = DateTime.Now;
            // The counter is restarted only while acquisition runs. IniciandoAquisicao restarts it
            // later otherwise.
            if (_AutoGravar.AutoSalvar && mfParar.Enabled)
            {
                _ContadorAquisicaoAutomatica.Reset();
                _ContadorAquisicaoAutomatica.Start();
            }
            // A later call before the next tick replaces this request rather than adding to it.
            _GraficosIniciarGravacao = Graficos;
        }
        /// <summary>
        /// Starts recording with the tick time. It uses the same -1 / zero-based rule as
        /// SetarIniciarGravacao and logs the charts it started.
        /// </summary>
        void IniciarGravacao(int[] Graficos, ulong Tempo)
        {
            // A null or empty array starts nothing and writes no log entry.
            if (Graficos != null && Graficos.Length > 0)
            {
                StringBuilder Texto = new StringBuilder();
                if (Graficos[0] == -1)
                {
                    for (int i = 0; i < _Graficos.Count; i++)
                    {
                        ((Leitura)_Graficos[i]).Gravar(Tempo);
                        // The log lists every chart started, one line each, by its one-based
                        // number.
                        Texto.AppendLine("Gráfico " + ((Leitura)_Graficos[i]).DadosPlotagem.Grafico.ToString());
                    }
                }
                else
                {
                    for (int i = 0; i < Graficos.Length; i++)
                    {
                        for (int j = 0; j < _Graficos.Count; j++)
                        {
                            if (_Graficos[j].DadosPlotagem.Grafico == Graficos[i] + 1)
                            {
                                ((Leitura)_Graficos[j]).Gravar(Tempo);
                                Texto.AppendLine("Gráfico " + _Graficos[j].DadosPlotagem.Grafico.ToString());
                            }
                        }
                    }
                }
                // One log entry per request, with the list of charts in the description.
                _ConexaoLog.InserirLog(DateTime.Now, "Gravação iniciada", Texto.ToString());
            }
        }
        /// <summary>
        /// Runs PararGravacao on the UI thread. ParandoAquisicao also calls it, with {-1}.
        /// </summary>
        void InvokePararGravacao(int[] Graficos)
        {
            try { Invoke(new DelegateArrayInt(PararGravacao), new object[] { Graficos }); }
            catch { }
        }
        /// <summary>
        /// Stops recording and keeps _TotalGravando in step. "All" (-1) resets the count to zero.
        /// Otherwise one is subtracted per chart matched.
        /// </summary>
        void PararGravacao(int[] Graficos)
        {
            // A null or empty array changes nothing, including the counters and the buttons.
            if (Graficos != null && Graficos.Length > 0)
            {
                StringBuilder Texto = new StringBuilder();
                if (Graficos[0] == -1)
                {
                    for (int i = 0; i < _Graficos.Count; i++)
                    {
                        ((Leitura)_Graficos[i]).PararGravar();
                        Texto.AppendLine("Gráfico " + ((Leitura)_Graficos[i]).DadosPlotagem.Grafico.ToString());
                    }
                    // "All" mode sets the count to zero whatever it was before.
                    _TotalGravando = 0;
                }
                else
                {
                    for (int i = 0; i < Graficos.Length; i++)
                    {
                        for (int j = 0; j < _Graficos.Count; j++)
                        {
                            if (_Graficos[j].DadosPlotagem.Grafico == Graficos[i] + 1)
                            {
                                ((Leitura)_Graficos[j]).PararGravar();
                                Texto.AppendLine("Gráfico " + _Graficos[j].DadosPlotagem.Grafico.ToString());
                                // Each matched chart lowers the count by one.
                                _TotalGravando--;
                            }
                        }
                    }
                }
                // Record turns back on as soon as at least one chart can be recorded again.
                if (_TotalGravando < _TotalPodeGravar && !mfGravar.Enabled)
                {
                    mfGravar.Enabled = true;
                }
                // Pause disables once no chart records, and the automatic counter stops with it.
                if (_TotalGravando == 0 && mfPausar.Enabled)
                {
                    mfPausar.Enabled = false;
                }
                // The log entry is written for every non-empty request, even when no chart
                // matched.
                _ConexaoLog.InserirLog(DateTime.Now, "Gravação pausada", Texto.ToString());
                // The automatic counter pauses with recording. SetarIniciarGravacao restarts it.
                if (_AutoGravar.AutoSalvar)
                {
                    _ContadorAquisicaoAutomatica.Stop();
                }
            }
        }
        /// <summary>
        /// Lets another thread enable or disable a toolbar button.
        /// </summary>
        void InvokeAtivarDesativarBotao(ToolStripButton BotaoFerramenta, Boolean Ativar)
        {
            try { Invoke(new DelegateAtivarDesativarBotao(AtivandoDesativandoBotao), new object[] { BotaoFerramenta, Ativar }); }
            catch { }
        }
        /// <summary>
        /// Runs on the UI thread. Any exception from the button is discarded.
        /// </summary>
        void AtivandoDesativandoBotao(ToolStripButton BotaoFerramenta, Boolean Ativar)
        {
            try
            {
                BotaoFerramenta.Enabled = Ativar;
            }
            catch { }
        }
        /// <summary>
        /// Runs Marcando on the UI thread, for marker scripts raised on any thread.
        /// </summary>
        void InvokeMarcacao(int[] Canais, SELLENO.Marcacoes.Marcacao Marcacao)
        {
            try { Invoke(new ColecaoScripts.MarcacaoHandler(Marcando), new object[] { Canais, Marcacao }); }
            catch { }
        }
        /// <summary>
        /// Adds a marker to the charts whose number equals the channel, or to all charts for -1.
        /// Unlike the recording calls, these numbers are one-based. A marker is added only to a
        /// recording chart, unless it is a system marker.
        /// </summary>
        void Marcando(int[] Canais, SELLENO.Marcacoes.Marcacao Marcacao)
        {
            // Each entry is handled on its own, so {-1, 2} marks all charts and then chart 2
            // again.
            for (int i = 0; i < Canais.Length; i++)
            {
                if (Canais[i] == -1)
                {
                    for (int j = 0; j < _Graficos.Count; j++)
                    {
                        if (((Leitura)_Graficos[j]).Gravando || Marcacao.Sistema)
                        {
                            ((Leitura)_Graficos[j]).AdicionarMarcacao(Marcacao);
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < _Graficos.Count; j++)
                    {
                        // Several charts can share a number, and each one matched is considered.
                        if (_Graficos[j].DadosPlotagem.Grafico == Canais[i])
                        {
                            if (((Leitura)_Graficos[j]).Gravando || Marcacao.Sistema)
                            {
                                // IndexTracado limits the marker to one chart by its position in
                                // _Graficos. -1 means no limit.
                                if (j == Marcacao.IndexTracado || Marcacao.IndexTracado == -1)
                                {
                                    ((Leitura)_Graficos[j]).AdicionarMarcacao(Marcacao);
                                }
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Starts or stops the named sound for the stopwatch scripts. Errors from the sound player
        /// are discarded.
        /// </summary>
        void Som(SELLENO.Controles.Cronometro.DadosCronometro.e_Som Som, bool Iniciar)
        {
            try
            {
                if (Iniciar)
                {
                    _Som.Tocar(Som);
                }
                else
                {
                    _Som.Parar(Som);
                }
            }
            catch { }
        }
        /// <summary>
        /// Lets a script show text in the status bar from any thread.
        /// </summary>
        private void EscreverMensagem(string Texto)
        {
            try 
            { 
                Invoke(new ColecaoScripts.MostrarMensagemHandler(Escrever), new object[] { Texto }); 
            }
            catch { }
        }
        /// <summary>
        /// Entry point used by the status scripts and by the countdown in TimerGeral_Ticked.
        /// </summary>
        void AbrirStatusConexoes()
        {
            try { Invoke(new DelegateGeral(AbrindoStatusConexao)); }
            catch { }
        }
        /// <summary>
        /// Opens at most one status window, and the reference is cleared when it closes.
        /// </summary>
        void AbrindoStatusConexao()
        {
            try
            {
                // A second request while the window is open does nothing.
                if (_StatusConexoes == null)
                {
                    _StatusConexoes = new StatusComunicacao(_Comunicacao);
                    // The FormClosed handler clears the reference, so the next request opens a new
                    // window.
                    _StatusConexoes.FormClosed += new FormClosedEventHandler(_StatusConexoes_FormClosed);
                    // Key presses in the status window reach the same hotkey handling as this
                    // form.
                    _StatusConexoes.KeyDown += new KeyEventHandler(Aquisicao_KeyDown);
                    _StatusConexoes.Show();
                }
            }
            catch { }
        }
        /// <summary>
        /// The handlers are detached before the reference is cleared, so the closed window keeps no
        /// link back to this form.
        /// </summary>
        void _StatusConexoes_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                _StatusConexoes.FormClosed -= new FormClosedEventHandler(_StatusConexoes_FormClosed);
                _StatusConexoes.KeyDown -= new KeyEventHandler(Aquisicao_KeyDown);
            }
            catch { }
            try
            {
                _StatusConexoes = null;
            }
            catch { }
        }
        /// <summary>
        /// Updates the connection icon on the UI thread after a status change is found by the poll.
        /// </summary>
        void InvokeMudarImagemConexao()
        {
            try { Invoke(new DelegateGeral(MudandoImagemConexao)); }
            catch { }
        }
        /// <summary>
        /// A red or yellow status arms the countdown that opens the status window (0). Green
        /// disarms it (-1). The lock matches the access made by the timer tick.
        /// </summary>
        void MudandoImagemConexao()
        {
            switch (_TempStatusConexoes)
            {
                case DadosInterface.e_EstatusInterfaces.Desconectada:
                    mfConexoes.Image = global::SELLENO.Properties.Resources.Red_Ball;
                    // The lock is the form itself, which guards the countdown.
                    lock (this)
                    {
                        _TempoAbrirEstatus = 0;
                    }
                    break;
                case DadosInterface.e_EstatusInterfaces.Ativada:
                    mfConexoes.Image = global::SELLENO.Properties.Resources.Green_Ball;
                    lock (this)
                    {
                        _TempoAbrirEstatus = -1;
                    }
                    break;
                default:
                    mfConexoes.Image = global::SELLENO.Properties.Resources.Yellow_Ball;
                    lock (this)
                    {
                        _TempoAbrirEstatus = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Sends raw bytes to the device on the given port from any thread, for example the
        /// WatchDog 'W' and the pump 'B'.
        /// </summary>
        void EnviarComandoInterface(string Porta, Byte[] Comando)
        {
            try 
            {
                Invoke(new ColecaoScripts.EnviarComandoInterfaceHandler(EnviandoComandoInterface), new object[] { Porta, Comando });
            }
            catch 
            { 
            }
        }
        /// <summary>
        /// Writes the command to the first interface on the given port only.
        /// </summary>
        void EnviandoComandoInterface(string Porta, Byte[] Comando)
        {
            try
            {
                // Ports are compared by exact string.
                for (int i = 0; i < _Comunicacao.Count; i++)
                {
                    if (_Comunicacao[i].Porta == Porta)
                    {
                        _Comunicacao[i].Comunicacao.Escrever(Comando);
                        break;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Sets a multiplying factor on the first chart with the given one-based number. Later
        /// charts with the same number are not changed.
        /// </summary>
        void FatorGrafico(int Grafico, float Fator)
        {
            try
            {
                Invoke(new ColecaoScripts.FatorCanalHander(AplicandoFatorGrafico), new object[] { Grafico, Fator });
            }
            catch { }
        }
        /// <summary>
        /// Errors from the chart are discarded, so a missing or failing chart leaves no trace.
        /// </summary>
        void AplicandoFatorGrafico(int Grafico, float Fator)
        {
            try
            {
                for (int i = 0; i < _Graficos.Count; i++)
                {
                    if (_Graficos[i].DadosPlotagem.Grafico == Grafico)
                    {
                        _Graficos[i].SetFator(Fator);
                        break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs the connection check on the UI thread when the check script fires.
        /// </summary>
        void VerificarConexoesHID()
        {
            try
            {
                Invoke(new DelegateGeral(VerificandoConexoesHID));
            }
            catch { 
            } 
        }
        /// <summary>
        /// Enables Start only when every port of the current setup is found among the connected
        /// interfaces. Ports whose name starts with "origem" are not checked. Nothing changes while
        /// acquisition is running.
        /// </summary>
        void VerificandoConexoesHID()
        {
            // A successful check is kept, so later calls cost nothing.
            if (_InterfacesHIDReconhecidas)
            {
                return;
            }
            _InterfacesHIDReconhecidas = true;
            for (int i = 0; i < _Comunicacao.Count; i++)
            {
                // The comparison ignores case, so ports named "Origem..." are also skipped.
                if (!_Comunicacao[i].Porta.ToLower().StartsWith("origem") && !_Interfaces.ExisteInterface(_Comunicacao[i].Porta))
                {
                    _InterfacesHIDReconhecidas = false;
                    break;
                }
            }
            // While stopped with a missing port, Start is disabled and the status bar asks the
            // user to check the interfaces.
            if (!mfParar.Enabled && !_InterfacesHIDReconhecidas)
            {
                mfIniciar.Enabled = false;
                Escrever(PegarPensagem("verificarinterfaces"));
                return;
            }
            // Start is re-enabled and the message cleared only when the form is stopped and every
            // port is present.
            if (!mfIniciar.Enabled && !mfParar.Enabled && _InterfacesHIDReconhecidas)
            {
                mfIniciar.Enabled = true;
                Escrever();
            }
        }

        /// <summary>
        /// Sets an additive offset on the first chart with the given one-based number, through the
        /// UI thread.
        /// </summary>
        void AditivoGrafico(int Grafico, float Fator)
        {
            try
            {
                Invoke(new ColecaoScripts.FatorCanalHander(AplicandoAditivoGrafico), new object[] { Grafico, Fator });
            }
            catch { }
        }
        /// <summary>
        /// Follows the same first-match rule as AplicandoFatorGrafico, with errors discarded.
        /// </summary>
        void AplicandoAditivoGrafico(int Grafico, float Aditivo)
        {
            try
            {
                for (int i = 0; i < _Graficos.Count; i++)
                {
                    if (_Graficos[i].DadosPlotagem.Grafico == Grafico)
                    {
                        _Graficos[i].SetAditivo(Aditivo);
                        break;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Zeroes charts on the UI thread. The numbers are one-based, and -1 means all.
        /// </summary>
        void ZerarGrafico(int[] Graficos)
        {
            try
            {
                Invoke(new ColecaoScripts.ArrayIntegerHandler(AplicandoZerarGrafico), new object[] { Graficos });
            }
            catch { }
        }
        /// <summary>
        /// Unlike the factor and offset calls, every chart with a matching number is zeroed, not
        /// only the first.
        /// </summary>
        void AplicandoZerarGrafico(int[] Graficos)
        {
            for (int i = 0; i < Graficos.Length; i++)
            {
                if (Graficos[i] == -1)
                {
                    for (int j = 0; j < _Graficos.Count; j++)
                    {
                        ((Leitura)_Graficos[j]).ZerarGrafico();
                    }
                }
                else
                {
                    for (int j = 0; j < _Graficos.Count; j++)
                    {
                        if (_Graficos[j].DadosPlotagem.Grafico == Graficos[i])
                        {
                            ((Leitura)_Graficos[j]).ZerarGrafico();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Changes a named property of the device on the given port, through the UI thread.
        /// </summary>
        void AlterarPropriedadeInterface(string Porta, string Propriedade, object Valor)
        {
            try
            {
                Invoke(new ColecaoScripts.AlterarPropriedadeInterfaceHandler(AlterandoPropriedadeInterface), new object[] { Porta, Propriedade, Valor });
            }
            catch { }
        }
        /// <summary>
        /// Only the first connection on the port is changed. Its errors are discarded.
        /// </summary>
        void AlterandoPropriedadeInterface(string Porta, string Propriedade, object Valor)
        {
            try
            {
                for (int i = 0; i < _Comunicacao.Count; i++)
                {
                    if (_Comunicacao[i].Porta == Porta)
                    {
                        _Comunicacao[i].Comunicacao.AlterarPropriedades(Propriedade, Valor);
                        break;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Changes a named property of a chart, through the UI thread.
        /// </summary>
        void AlterarPropriedadeGrafico(int Grafico, string Propriedade, object Valor)
        {
            try
            {
                Invoke(new ColecaoScripts.AlterarPropriedadeGraficoHandler(AlterandoPropriedadeGrafico), new object[] { Grafico, Propriedade, Valor });
            }
            catch { }
        }
        /// <summary>
        /// Only the first chart with the number is changed. Exceptions reach the Invoke wrapper,
        /// which discards them.
        /// </summary>
        void AlterandoPropriedadeGrafico(int Grafico, string Propriedade, object Valor)
        {
            for (int i = 0; i < _Graficos.Count; i++)
            {
                if (_Graficos[i].DadosPlotagem.Grafico == Grafico)
                {
                    _Graficos[i].AlterarPropriedade(Propriedade, Valor);
                    return;
                }
            }
        }
        #endregion
        #region "Contador"
        /// <summary>
        /// Raised by the 24-hour counter, possibly off the UI thread. When the automatic counter
        /// fires, acquisition is stopped through a script. This is not marked as a manual stop, so
        /// ParandoTudo may restart it.
        /// </summary>
        void ContadorTempo(scptContadorTempo Contador)
        {
            // Calls from another thread re-enter this method on the UI thread and then return.
            if (this.InvokeRequired)
            {
                this.Invoke(new ColecaoScripts.d_GeralHandler<scptContadorTempo>(ContadorTempo), new object[] { Contador });
                return; 
            }

            // Other time counters in the collection are ignored here.
            if ((_ContadorAquisicaoAutomatica != null) && (_ContadorAquisicaoAutomatica == Contador))
            {
                _Scripts.Add(new PararAquisicao());
            }

        }
        /// <summary>
        /// Only the valve switcher timer is handled here. Other timers are ignored.
        /// </summary>
        void TimerCallback(scptTimer Timer)
        {
            // Timer callbacks may come from the script thread, so they are marshalled first.
            if (this.InvokeRequired)
            {
                this.Invoke(new ColecaoScripts.d_GeralHandler<scptTimer>(TimerCallback), new object[] { Timer });
                return;
            }

            // The comparison is by reference, so only this exact timer object advances the valves.
            if ((object)Timer == (object)_TimerChaveadorValvulas)
            {
                AtualizarValvulasChaveador();
                return;
            }
        }
        #endregion
        #endregion
        #region "Variaveis"
        /// <summary>
        /// Write-only switch for the diagnostic button's visibility.
        /// </summary>
        public bool Diagnostico
        {
            set { mfDiagnostico.Visible = value; }
        }
        /// <summary>
        /// Used by the diagnostic window and other callers. It is null before Shown.
        /// </summary>
        public SELLENO.Comunicacao.Leitura.Colecao Graficos
        {
            get { return _Graficos; }
        }
        #endregion
        #region "Eventos"
        /// <summary>
        /// Keeps the large and small icon choices exclusive, then restyles this toolbar. A click on
        /// meTexto changes no check here, and the toolbar follows the main window's current checks.
        /// </summary>
        private void mExibir_Click(object sender, EventArgs e)
        {
            try
            {
                if (_Principal == null) { return; }
                if (sender == _Principal.meIconesGrandes)
                {
                    _Principal.meIconesGrandes.Checked = true;
                    _Principal.meIconesPequenos.Checked = false;
                }
                else if (sender == _Principal.meIconesPequenos)
                {
                    _Principal.meIconesGrandes.Checked = false;
                    _Principal.meIconesPequenos.Checked = true;
                }

                MudarBarraFerramentas();
            }
            catch { }
        }
        /// <summary>
        /// Clears the status bar text.
        /// </summary>
        private void Escrever()
        {
            Escrever("");
        }
        /// <summary>
        /// The strip is repainted at once, so messages stay visible during long synchronous steps
        /// such as loading in Shown.
        /// </summary>
        private void Escrever(string Texto)
        {
            sEstatus.Text = Texto;
            sEstatus.Invalidate();
            statusStrip1.Refresh();
        }
        /// <summary>
        /// Builds the acquisition screen after the window is shown. The order matters: _Graficos
        /// must exist before IniciarScript uses it, and the controls must be collected before
        /// CarregarScripts adds their stopwatch scripts.
        /// </summary>
        private void Aquisicao_Shown(object sender, EventArgs e)
        {
            // Becomes false if any hidgas chart samples below 100. The gas table is then hidden.
            bool SampleRateOK = true;
            
            try
            {
                // The window is repainted before the long load, so it is not left blank while
                // devices and charts are built.
                tabControl1.Refresh();
                tabControl1.Invalidate();
                this.Refresh();
                this.Invalidate();

                // Loading messages from the communication layer go to the status bar.
                _Comunicacao.EscreverEstatus = Escrever;
                // Loads the device setup. The charts below are built from these connections.
                _Comunicacao.Carregar();
                // One chart object is created for each configured plot, linked to the loaded
                // connections.
                _Graficos = GerarAquisicao.Carregar(Escrever,_Comunicacao);
                // The script collection is created here. It needs _Graficos, and the loop below
                // hands it to each control.
                IniciarScript();
                Escrever("");

                // The tabs and panels are built for the chosen layout, and the controls are placed
                // in them.
                LayoutTela.CriarLayout(tabControl1, _Graficos, _Layout, Escrever);
                GerarAquisicao.CriarViewports(_Graficos);
                // Links each chart to its source connection.
                GerarAquisicao.CriarVinculos(_Graficos,_Comunicacao);


                // The number of charts on the layout is the ceiling for _TotalGravando.
                _TotalPodeGravar = LayoutTela.TotalGraficos(tabControl1, _Layout);
                // Each control's record and pause buttons now call IniciouGravacao and
                // ParouGravacao on this form.
                LayoutTela.VincularEventoIniciouGravacao(tabControl1, _Layout, this);
                LayoutTela.VincularEventoParouGravacao(tabControl1, _Layout, this);
                // Loading is marked complete, after the layout, viewports and links exist.
                _Graficos.FinalizarCarregamento();



                // Maximizing triggers SizeChanged, which re-lays out the tabs for the new size.
                this.WindowState = FormWindowState.Maximized;
                this.Refresh();
                this.Invalidate();

                for (int i = 0; i < _Graficos.Count; i++)
                {
                    Leitura Item = (Leitura)_Graficos[i];
                    // A control without a unit takes the unit of its plot configuration.
                    if (Item.Controle.Unidade == "")
                    {
                        Item.Controle.Unidade = Item.DadosPlotagem.Unidade;
                    }
                    // Plots one zero point and stops at once, so each chart starts idle with its
                    // axes drawn.
                    Item.Controle.GraficoPrincipal.Plot(Item.IDAquisicao, new float[] { 0, 0 });
                    Item.Controle.GraficoGravado.Plot(Item.IDVisualizacao, new float[] { 0, 0 });
                    Item.Controle.Parar(Item.IDAquisicao, Item.IDVisualizacao);

                    // Filters start switched on for every chart.
                    Item.Controle.tbFiltros.Checked = true;
                    // Calculated charts get access to the connections whose data they combine.
                    Item.ConfigurarCalculos(_Comunicacao);
                    // The control queues its stopwatch and button scripts into the same
                    // collection.
                    Item.Controle.ColecaoScripts = _Scripts;
                    Item.Controle.CorMarcacao = Item.DadosPlotagem.ConfigGrafico.CorMarcacao;
                    Item.Controle.CorMarcacaoSistema = Item.DadosPlotagem.ConfigGrafico.CorMarcacaoSistema;

                    // The controls are collected in chart order, so menu entry N matches control
                    // N-1.
                    _ControlesAquisicao.Add(Item.Controle);
                    // Index records each chart's position in the collection.
                    _Graficos[i].Index = i;
                }
                // Shows and checks one menu entry for each control, for up to eight controls.
                // Entries beyond the control count are hidden.
                mfGGrafico1.Checked = mfGGrafico1.Visible = 1 <= _ControlesAquisicao.Count;
                mfGGrafico2.Checked = mfGGrafico2.Visible = 2 <= _ControlesAquisicao.Count;
                mfGGrafico3.Checked = mfGGrafico3.Visible = 3 <= _ControlesAquisicao.Count;
                mfGGrafico4.Checked = mfGGrafico4.Visible = 4 <= _ControlesAquisicao.Count;
                mfGGrafico5.Checked = mfGGrafico5.Visible = 5 <= _ControlesAquisicao.Count;
                mfGGrafico6.Checked = mfGGrafico6.Visible = 6 <= _ControlesAquisicao.Count;
                mfGGrafico7.Checked = mfGGrafico7.Visible = 7 <= _ControlesAquisicao.Count;
                mfGGrafico8.Checked = mfGGrafico8.Visible = 8 <= _ControlesAquisicao.Count;

                // Runs after the loop above, because it reads the controls' stopwatch scripts.
                CarregarScripts();

                for (int i = 0; i < _Comunicacao.Count; i++)
                {
                    // A device with WatchDog gets a permanent script that resets its timer, sends
                    // 'W' to the port and restarts the timer, so the command repeats every timer
                    // period.
                    if (_Comunicacao[i].Comunicacao.WatchDog)
                    {
                        scptEnviarComandoInterface ItemEnviarComando;
                        scptTimer ItemTimer;

                        // The command is the single byte 'W' sent to this device's port.
                        ItemEnviarComando = new scptEnviarComandoInterface(_Comunicacao[i].Porta,new byte[]{(byte)'W'});
                        ItemEnviarComando.VidaScript = ScriptBase.e_VidaScript.Infinita;
                        // A timer with duration 1 paces the repetition.
                        ItemTimer = new scptTimer(1);
                        // The actions run in the order added: reset, send, start again. This keeps
                        // the cycle going with no other trigger.
                        ItemTimer.AdicionarExecutado(ItemTimer.Resetar);
                        ItemTimer.AdicionarExecutado(ItemEnviarComando.Iniciar);
                        ItemTimer.AdicionarExecutado(ItemTimer.Iniciar);
                        // Infinite life keeps the timer in the collection after each expiry.
                        ItemTimer.VidaScript = ScriptBase.e_VidaScript.Infinita;
                        _Scripts.Add(ItemEnviarComando);
                        _Scripts.Add(ItemTimer);

                        // The WatchDog cycle starts at load, before any acquisition.
                        ItemTimer.Iniciar();
                    }

                    // Each device receives the charts and scripts it may update or queue.
                    _Comunicacao[i].Comunicacao.SetarGraficosScripts(_Graficos, _Scripts);
                    HID TempHID = _Comunicacao[i].Comunicacao as HID;
                    if (TempHID != null)
                    {
                        // HID devices get the interface watcher, so they can consult the connected
                        // interfaces.
                        TempHID.TesteInterfaces = _Interfaces;
                    }

                    // On devices with pressure gain, uncalculated charts from that port open their
                    // instantaneous calculations.
                    if (SELLENO.Comunicacao.Geral.VerificarSeGanhoPressao(_Comunicacao[i].Ganho,_Comunicacao[i].Modelo))
                    {
                        // The variable b walks every chart, matching them to this connection by
                        // port.
                        for (int b = 0; b < _Graficos.Count; b++)
                        {
                            if (_Graficos[b].DadosPlotagem.Calculo == "" && (_Graficos[b] as Leitura).DadosPlotagem.DadosComunicacao.Porta == _Comunicacao[i].Porta)
                            {
                                (_Graficos[b] as Leitura).AbrirFecharCalculosInstantaneos(true, true);
                            }
                        }
                    }
                }

                for (int i = 0; i < _Graficos.Count; i++)
                {
                    Leitura TempLeitura = _Graficos[i] as Leitura;

                    // The checks below apply only to Leitura charts.
                    if (TempLeitura != null)
                    {
                        // Only the first gas meter chart sets the port. Later gas charts on other
                        // ports are not addressed by the analyzer buttons.
                        if (TempLeitura.DadosPlotagem.DadosComunicacao != null && TempLeitura.DadosPlotagem.DadosComunicacao.TipoInterface == SELLENO.Classes_Config.TratarInterfaces.e_TiposInterfaces.MedidorGas)
                            if (_PortaMedidorGas == "")
                                _PortaMedidorGas = _Graficos[i].DadosPlotagem.DadosComunicacao.Porta;

                        // The communication type name is matched by its lowercase "hidgas" prefix.
                        if (TempLeitura.Controle.DadosPlotagem.TipoComunicacao.ToString().ToLower().StartsWith("hidgas"))
                        {
                            // Records that a hidgas chart exists. The table's visibility is
                            // decided after the loop.
                            mfTabelaGas.Tag = true;
                            this.tsbAnalisadorBomba.Visible = true;
                            tsbAnalisadorBomba.Visible = true;

                            // The gas table is offered only if every hidgas chart has a rate of at
                            // least 100. One slower chart hides it.
                            if (TempLeitura.Taxa < 100)
                                SampleRateOK = false;
                        }

                        // The configure button appears for communication types whose number is 5
                        // or higher.
                        if (UsoGeral.RetornarSomenteNumero(TempLeitura.Controle.DadosPlotagem.TipoComunicacao.ToString(), true) >= 5)
                            tsbConfigurarAnalisador.Visible = true;

                        // Each hidvon01 chart subscribes its von Frey device's button event to
                        // xiHIDVON_onBotao.
                        HIDVonFrey vonFrey;
                        if (TempLeitura.Controle.DadosPlotagem.TipoComunicacao == Comunicacao.Geral.e_TiposComunicacao.hidvon01)
                        {
                            // The cast yields null for any other device class, and then no
                            // subscription is made.
                            vonFrey = TempLeitura.DadosPlotagem.DadosComunicacao.Comunicacao as Comunicacao.HIDVonFrey;
                            if (vonFrey != null)
                                vonFrey.onBotao += new Comunicacao.HIDVonFrey.d_Botao(xiHIDVON_onBotao);
                        }
                    }
                }

                // Tag records whether any hidgas chart exists. Visibility also needs SampleRateOK.
                mfTabelaGas.Visible = Convert.ToBoolean(mfTabelaGas.Tag) ? SampleRateOK : false;
                // Applies interfaces already present before the window opened.
                _Interfaces_InterfacesAtualizadas();


                // Script processing, staged stopping and status polling begin only after all setup
                // above.
                TimerGeral.Iniciar();

                Escrever(PegarPensagem("iniciandonamedpipe"));
                // The server gets the same connections, charts and scripts, so pipe clients drive
                // this session like the buttons do.
                _Servidor = new ServidorNamedPipesSELLENO(_Comunicacao,_Graficos,_Scripts,this);

                Escrever();
            }
            catch (Exception Erro)
            {
                // Any load failure is shown as the full exception text, and the window stays open
                // in whatever state it reached.
                MessageBox.Show(Erro.ToString());
            }
        }
        private void Aquisicao_SizeChanged(object sender, EventArgs e)
        {
            // The panels are recomputed for the new window size with the current layout.
            LayoutTela.AjustarLayout(tabControl1, _Layout);
        }
        private void Aquisicao_Load(object sender, EventArgs e)
        {
            // The display menu is wired only when the MDI parent is the main window type.
            if (this.MdiParent.GetType() == typeof(Principal))
            {
                _Principal = (Principal)this.MdiParent;
                if (_Principal != null)
                {
                    // The main window's display menu is enabled while this form exists. Dispose
                    // disables it again.
                    _Principal.mExibir.Enabled = true;
                    // All three display items share one handler, which restyles this toolbar.
                    _Principal.meTexto.Click += new EventHandler(this.mExibir_Click);
                    _Principal.meIconesGrandes.Click += new EventHandler(this.mExibir_Click);
                    _Principal.meIconesPequenos.Click += new EventHandler(this.mExibir_Click);
                }

                // Applies the current icon and text style right away.
                MudarBarraFerramentas();
            }
        }
        /// <summary>
        /// While running, closing is cancelled and a stop is requested instead. ParandoTudo closes
        /// the window afterwards. On a real close, each chart's plot settings are saved to the
        /// configuration folder.
        /// </summary>
        private void Aquisicao_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An enabled Stop button means acquisition is running.
            if (mfParar.Enabled)
            {
                this._FecharAposParar = true;
                // PerformClick goes through mfParar_Click, which marks a manual stop, so no
                // automatic restart follows.
                mfParar.PerformClick();
                // Cancelling keeps the window open until ParandoTudo finishes and closes it.
                e.Cancel = true;
            }
            else
            {
                // Each chart's plot settings, including any scale or filter changes, are gathered
                // and saved together.
                ColecaoPlotagem TempColecaoPlotagem = new ColecaoPlotagem();
                for (int i = 0; i < _Graficos.Count; i++)
                {
                    // Each setting is flagged as saved from the acquisition screen before it is
                    // added.
                    _Graficos[i].DadosPlotagem.SalvandoDeAquisicao = true;
                    TempColecaoPlotagem.Add(_Graficos[i].DadosPlotagem);
                }

                // The collection is written to the configuration folder returned by UsoGeral.
                TempColecaoPlotagem.Salvar(SELLENO.Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes());

                TempColecaoPlotagem.Clear();
                TempColecaoPlotagem = null;
            }
        }
        /// <summary>
        /// Every key press is passed to all scripts with the current clock time, so hotkey scripts
        /// can react. Ctrl+Shift+F12 opens the diagnostic window.
        /// </summary>
        internal void Aquisicao_KeyDown(object sender, KeyEventArgs e)
        {
            // Focus returns to this form, so keys keep coming here after a click elsewhere.
            this.Focus();
            // Every script sees the same clock time for this key press.
            ulong TempoAtual = TimerTempo.Tempo;

            // Each script checks the key against its own hotkey.
            for (int i = 0; i < _Scripts.Count; i++)
            {
                _Scripts[i].TeclaPressionada(e, TempoAtual);
            }


            // Both Ctrl and Shift must be held. Other modifiers are not checked.
            if ((e.Modifiers & Keys.Control) == Keys.Control && (e.Modifiers & Keys.Shift) == Keys.Shift && e.KeyCode == Keys.F12)
            {
                // A new diagnostic window is created and the toolbar button is disabled while it
                // is open.
                _frmDiagnostico = new frmDiagnostico(this);
                _frmDiagnostico.FormClosed += new FormClosedEventHandler(_frmDiagnostico_FormClosed);
                mfDiagnostico.Enabled = false;
                _frmDiagnostico.Show();
            }
        }
        #endregion
        #region "Funções internas"
        /// <summary>
        /// Maps chart numbers to digit keys. 1 to 7 map to their own digit, and any other number
        /// maps to D8.
        /// </summary>
        private Keys RetornarTecla(int Numero)
        {
            // Example: 3 returns D3, and 12 returns D8.
            switch (Numero)
            {
                case 1: return Keys.D1;
                case 2: return Keys.D2;
                case 3: return Keys.D3;
                case 4: return Keys.D4;
                case 5: return Keys.D5;
                case 6: return Keys.D6;
                case 7: return Keys.D7;
                default: return Keys.D8;
            }
        }
        /// <summary>
        /// Applies the main window's display choices to every toolbar item. If neither icon size is
        /// checked, the scaling is left unchanged.
        /// </summary>
        void MudarBarraFerramentas()
        {
            try
            {
                if (_Principal == null)
                {
                    return;
                }

                // The text setting applies independently of the icon size.
                for (int i = 0; i < this.toolStrip1.Items.Count; i++)
                {
                    if (_Principal.meIconesGrandes.Checked)
                    {
                        this.toolStrip1.Items[i].ImageScaling = ToolStripItemImageScaling.None;
                    }
                    else if (_Principal.meIconesPequenos.Checked)
                    {
                        this.toolStrip1.Items[i].ImageScaling = ToolStripItemImageScaling.SizeToFit;
                    }

                    if (_Principal.meTexto.Checked)
                    {
                        this.toolStrip1.Items[i].DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    }
                    else
                    {
                        this.toolStrip1.Items[i].DisplayStyle = ToolStripItemDisplayStyle.Image;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Wires every script callback to this form. Each one either marshals to the UI thread or
        /// is safe to call from any thread.
        /// </summary>
        void IniciarScript()
        {
            Escrever(PegarPensagem("criarscripts"));
            // A fresh collection replaces any previous one.
            _Scripts = new ColecaoScripts();
            // Script conditions evaluate against these charts, so _Graficos must be built before
            // this call.
            _Scripts.CondicaoScripts.ColecaoGraficos = _Graficos;
            _Scripts.FormularioPrincipal = this;
            // Start and stop of acquisition and recording reach this form only through these four
            // callbacks.
            _Scripts.SetIniciarAquisicao(this.InvokeIniciarAquisicao);
            _Scripts.SetPararAquisicao(this.InvokePararAquisicao);
            _Scripts.SetIniciarGravacao(this.InvokeIniciarGravacao);
            _Scripts.SetPararGravacao(this.InvokePararGravacao);
            // Markers, sounds and messages are also routed here.
            _Scripts.SetMarcacao(this.InvokeMarcacao);
            _Scripts.SetSom(this.Som);
            _Scripts.SetMostrarMensagem(this.EscreverMensagem);
            _Scripts.SetAbrirStatusConexoes(this.AbrirStatusConexoes);
            // Device commands, chart factors, offsets, zeroing and property changes are routed
            // through the Invoke wrappers above.
            _Scripts.SetEnviarComandoInterface(this.EnviarComandoInterface);
            _Scripts.SetFatorCanal(this.FatorGrafico);
            _Scripts.SetVerificarConexoesHID(this.VerificarConexoesHID);
            _Scripts.SetAditivoCanal(this.AditivoGrafico);
            _Scripts.SetZerarCanais(this.ZerarGrafico);
            _Scripts.SetAlterarPropriedadeInterface(this.AlterarPropriedadeInterface);
            _Scripts.SetAlterarPropriedadeGrafico(this.AlterarPropriedadeGrafico);
            // The time counters and timers report back through ContadorTempo and TimerCallback.
            _Scripts.SetContadorTempo(this.ContadorTempo);
            _Scripts.SetTimer(this.TimerCallback);
        }
        /// <summary>
        /// Registers the permanent hotkeys: Ctrl+G records, Ctrl+P pauses, Ctrl+T marks all charts,
        /// and Ctrl+W adds a system mark. It also creates the automatic counter and the valve
        /// timer.
        /// </summary>
        private void CarregarScripts()
        {
            // The marker has no name set and applies to all charts (-1). It lives for the whole
            // session.
            _MarcacaoTodas = new Scripts.Marcacao(new int[] { -1 }, null, new Teclas(false, true, false, Keys.T), ScriptBase.e_VidaScript.Infinita);
            // The Ctrl+G and Ctrl+P scripts use -1, so they always act on all charts.
            _Scripts.Add(new IniciarGravacao(new int[] { -1 }, new Teclas(false, true, false, Keys.G), ScriptBase.e_VidaScript.Infinita));
            _Scripts.Add(new PararGravacao(new int[] { -1 }, new Teclas(false, true, false, Keys.P), ScriptBase.e_VidaScript.Infinita));
            _Scripts.Add(_MarcacaoTodas);
            // The trailing true makes this marker a system marker, which Marcando adds even to
            // charts not recording.
            _Scripts.Add(new Scripts.Marcacao(new int[] { -1}, null, new Teclas(false, true, false, Keys.W), ScriptBase.e_VidaScript.Infinita,true));
            // The connection-check script is added once at load.
            _Scripts.Add(new VerficarConexoesHID());
            // The counter is added to the collection below, so TimerGeral drives it.
            _ContadorAquisicaoAutomatica = new scptContadorTempo();
            // The counter starts in 24-hour mode with reference time 00:00.
            // tsbAquisicaoAutomatica_Click replaces both settings.
            _ContadorAquisicaoAutomatica.TipoContagem = scptContadorTempo.e_TipoContagem.Horas_24;
            _ContadorAquisicaoAutomatica.SetHoraReferencia(0, 0);
            _Scripts.Add(_ContadorAquisicaoAutomatica);

            // The valve timer is created with the ambient time as its first duration.
            _TimerChaveadorValvulas = new scptTimer((ulong)_TempoAmbiente);
            // Infinite life keeps the valve timer in the collection between cycles.
            _TimerChaveadorValvulas.VidaScript = ScriptBase.e_VidaScript.Infinita;
            _Scripts.Add(_TimerChaveadorValvulas);

            // Chart numbers 1 to 16 each get a Ctrl+digit marking key if such a chart exists.
            // Because RetornarTecla returns D8 for 8 and above, charts 8 to 16 all share Ctrl+8.
            for (int i = 1; i < 17; i++)
            {
                // The inner loop looks for any chart with number i. One hotkey script is added per
                // number found.
                for (int e = 0; e < _Graficos.Count; e++)
                {
                    if (((Leitura)_Graficos[e]).Grafico == i)
                    {
                        // Example: a chart numbered 3 gets Ctrl+3, which marks only chart 3.
                        _Scripts.Add(new Scripts.Marcacao(new int[] { i }, null, new Teclas(false, true, false, RetornarTecla(i)), ScriptBase.e_VidaScript.Infinita));
                        break;
                    }
                }
            }

            // Each control's stopwatch script is added, so it runs on the same ticks as the
            // others.
            for (int i = 0; i < _ControlesAquisicao.Count; i++)
            {
                _Scripts.Add(_ControlesAquisicao[i].ScriptCronometro);
            }
        }
        /// <summary>
        /// The buttons only queue scripts, and the work happens when the script collection runs
        /// them. The flag tells ParandoTudo whether automatic restart is allowed.
        /// </summary>
        private void mfIniciar_Click(object sender, EventArgs e)
        {
            // A manual start clears the manual-stop flag, so a later timed stop may restart.
            _ParouManualmente = false;
            _Scripts.Add(new IniciarAquisicao());
        }
        private void mfParar_Click(object sender, EventArgs e)
        {
            // A manual stop is recorded, and ParandoTudo then skips the automatic restart.
            _ParouManualmente = true;
            _Scripts.Add(new PararAquisicao());
        }
        /// <summary>
        /// The button only queues a recording script. SetarIniciarGravacao does the work when the
        /// script runs.
        /// </summary>
        private void mfGravar_Click(object sender, EventArgs e)
        {
            _Scripts.Add(new IniciarGravacao());
        }
        private void mfPausar_Click(object sender, EventArgs e)
        {
            // The pause script reaches PararGravacao through the script callbacks.
            _Scripts.Add(new PararGravacao());
        }
        /// <summary>
        /// The menu entry's position selects the control with the same index. Toggling its check
        /// shows or hides that control within its panel and switches to its tab.
        /// </summary>
        void mfGGrafico_Click(object sender, EventArgs e)
        {
            // indice becomes the position of the clicked entry in the drop-down list.
            int indice = 0;
            for (indice = 0; indice < mfGraficos.DropDownItems.Count; indice++)
            {
                if (mfGraficos.DropDownItems[indice] == sender) { break; }
            }
            ToolStripMenuItem TempBotao = (ToolStripMenuItem)sender;
            // The check is toggled by hand, because these entries do not set CheckOnClick.
            TempBotao.Checked = !TempBotao.Checked;

            // Menu position N selects the Nth control collected in Shown.
            Controles.Aquisicao.Aquisicao Item = _ControlesAquisicao[indice];
            // The control sits in a Painel whose parent is a TabPage. That tab is brought forward.
            Painel Painel = (Painel)Item.Parent;
            tabControl1.SelectedTab = (TabPage)Painel.Parent;
            for (int i = 0; i < Painel.Controls.Count; i++)
            {
                if (Painel.Controls[i] == Item)
                {
                    // The panel is told the control's position among its children and whether to
                    // show it.
                    Painel.AtivarDesativar(TempBotao.Checked, i);
                    break;
                }
            }

        }
        private void mfEstimulador_Click(object sender, EventArgs e)
        {
            _Programas.AbrirEstimulador();
        }
        /// <summary>
        /// Status requests are ignored while the form is stopping.
        /// </summary>
        private void mfConexoes_Click(object sender, EventArgs e)
        {
            if (!_Parando)
            {
                _Scripts.Add(new StatusConexoes());
            }
        }
        /// <summary>
        /// Raised by a control's record button. Its charts are converted to zero-based numbers and
        /// queued for recording.
        /// </summary>
        public void IniciouGravacao(SELLENO.Controles.Aquisicao.Aquisicao sender, EventArgs e)
        {
            int[] Graficos = SelecionarGraficos(sender);
            InvokeIniciarGravacao(Graficos);
        }
        /// <summary>
        /// Raised by a control's pause button. Only the charts of that control stop recording.
        /// </summary>
        public void ParouGravacao(SELLENO.Controles.Aquisicao.Aquisicao sender, EventArgs e)
        {
            InvokePararGravacao(SelecionarGraficos(sender));
        }
        /// <summary>
        /// Runs on every TimerGeral tick (interval 1). It drives the script queue, the staged
        /// shutdown and the connection status checks.
        /// </summary>
        private void TimerGeral_Ticked(object sender, MeuTimer.EventoTicked e)
        {
            // Any exception in the script run or the draining is discarded, so the status polling
            // below still runs.
            try
            {
                // The script collection is locked because scripts are also added from other
                // threads, for example the named-pipe server and device events.
                lock (_Scripts)
                {
                    // Scripts are checked against the acquisition clock, so timed scripts use the
                    // same time base as the charts.
                    _Scripts.Verificar(TimerTempo.Tempo);
                }

                // While stopping, each tick finishes the pending records of only one chart. The
                // final teardown (ParandoTudo) runs only on the first tick where no chart has
                // records left.
                if (_Parando)
                {
                    // Terminou is true when a chart still had records in this tick.
                    bool Terminou = false;
                    for (int i = 0; i < _Graficos.Count; i++)
                    {
                        Leitura Item = (Leitura)_Graficos[i];
                        if (Item.RegistrosRestantes > 0)
                        {
                            Item.FinalizarProcessamento();
                            Terminou = true;
                            break;
                        }
                    }
                    if (Terminou == false)
                    {
                        InvokeParandoTudo();
                    }
                }
            }
            catch
            {
            }

            try
            {
                // Connection status is polled once every 500 ticks. The icon is redrawn only when
                // the status changes.
                _TempoVerificarStatus++;
                if (_TempoVerificarStatus >= 500)
                {
                    _TempoVerificarStatus = 0;
                    // The status summarizes every connection. The values used here are
                    // Desconectada, Ativada, and anything else shown as yellow.
                    DadosInterface.e_EstatusInterfaces TempStatusConexao = StatusComunicacao.VerificarEstatus(_Comunicacao);
                    if (TempStatusConexao != _TempStatusConexoes)
                    {
                        _TempStatusConexoes = TempStatusConexao;
                        // The icon changes through Invoke, and that also arms or disarms the
                        // countdown.
                        InvokeMudarImagemConexao();
                    }
                }
            }
            catch { }

            // _TempoAbrirEstatus is -1 while connections are fine. After a loss during
            // acquisition, it counts ticks, and at 2000 ticks the status window opens once.
            if ((_TempoAbrirEstatus > -1) && (_Aquisitando))
            {
                // The count advances only during acquisition. After a stop it holds its value
                // until a new status change.
                _TempoAbrirEstatus++;
                if (_TempoAbrirEstatus == 2000)
                {
                    _TempoAbrirEstatus = -1;
                    AbrirStatusConexoes();
                }
            }

        }
        /// <summary>
        /// Invoke blocks the timer thread until LerPontos finishes on the UI thread, so ticks are
        /// handled one at a time.
        /// </summary>
        private void TimerTempo_Ticked(object sender, MeuTimer.EventoTicked e)
        {
            d_Ponto pPonto = new d_Ponto(this.LerPontos);
            this.Invoke(pPonto, new object[] { e.Tempo });
        }
        #endregion
        #region "Funcões internas"
        /// <summary>
        /// Writes the equipment header file: the program version, a separator and description for
        /// each interface, then a [DATETIME] line with date and time separated by a tab.
        /// </summary>
        private void CriarCabecalho()
        {
            // Both streams are closed in finally, even when writing fails. The exception itself
            // reaches the caller's catch.
            FileStream fDados = null;
            StreamWriter fWriter = null;
            try
            {
                    // FileMode.Create overwrites the header file of an earlier run.
                    fDados = new FileStream(SELLENO.Classes_Gerais.UsoGeral.ArquivoDadosDoEquipamento(true), FileMode.Create);
                    fWriter = new StreamWriter(fDados);
                    fWriter.Write("Versão do software: ");
                    // The full four-part assembly version is written, unlike the three parts shown
                    // in the About box.
                    fWriter.WriteLine(this.GetType().Assembly.GetName().Version.ToString());

                    for (int i = 0; i < _Comunicacao.Count; i++)
                    {
                        fWriter.WriteLine("====================================================================");
                        // Each interface's text form follows its own separator line.
                        fWriter.WriteLine(_Comunicacao[i].ToString());
                    }
                    DateTime TempoComTSInicio = DateTime.Now;

                    // The format writes day/month/year, a tab, then 24-hour time.
                    fWriter.WriteLine("[DATETIME]" + TempoComTSInicio.ToString("dd/MM/yyyy\tHH:mm:ss"));
            }
            finally
            {
                if (fWriter != null) { fWriter.Dispose(); }
                fWriter = null;
                if (fDados != null) { fDados.Dispose(); }
                fDados = null;
            }
        }
        /// <summary>
        /// von Frey buttons act only while recording (Pause enabled). Accept marks all charts.
        /// Reset zeroes all charts and shows a notice, once per open notice.
        /// </summary>
        private void xiHIDVON_onBotao(object sender, HIDVonFrey.cli_EventoBotao Evento)
        {
            // Button events come from the device thread, so they are marshalled first.
            if (this.InvokeRequired)
            {
                this.Invoke(new HIDVonFrey.d_Botao(xiHIDVON_onBotao), new object[] { sender, Evento });
                return;
            }

            // Presses are ignored unless some chart is recording.
            if (!mfPausar.Enabled)
            {
                return;
            }

            switch (Evento.Botao)
            {
                case HIDVonFrey.cli_EventoBotao.e_Botao.Aceitar:
                    // The marker is triggered from a new thread, so the device event handler
                    // returns without waiting for it.
                    if (_frmMarcado == null)
                    {
                        Thread ThreadMarcacao = new Thread(new ThreadStart(AbrirMarcacao));
                        ThreadMarcacao.Start();
                    }
                    break;
                case HIDVonFrey.cli_EventoBotao.e_Botao.Resetar:
                    if (_frmZerado == null)
                    {
                        // Queues zeroing of all charts. The notice below keeps further Reset
                        // presses from repeating it while it is open.
                        _Scripts.Add(new scptZerarGrafico(new int[] { -1 }));
                        _frmZerado = new frmZerado();
                        _frmZerado.FormClosed += new FormClosedEventHandler(_frmZerado_FormClosed);
                        // Shown without a modal loop, so acquisition continues while it is open.
                        _frmZerado.Show();
                    }
                    break;
            }
        }
        /// <summary>
        /// Simulates Ctrl+T on the all-charts marker, using the time from the last LerPontos tick.
        /// </summary>
        private void AbrirMarcacao()
        {
            // The call runs on the worker thread started by the Accept handler, with the time of
            // the last tick.
            _MarcacaoTodas.TeclaPressionada(new KeyEventArgs(Keys.T | Keys.Control), _Tempo);
        }
        /// <summary>
        /// Detaches and disposes the notice, then clears the field so the next Reset works again.
        /// </summary>
        void _frmZerado_FormClosed(object sender, FormClosedEventArgs e)
        {
            _frmZerado.FormClosed -= new FormClosedEventHandler(_frmZerado_FormClosed);
            _frmZerado.Dispose();
            _frmZerado = null;
        }
        /// <summary>
        /// Detaches, disposes and clears the marking notice when it closes.
        /// </summary>
        void _frmMarcado_FormClosed(object sender, FormClosedEventArgs e)
        {
            _frmMarcado.FormClosed -= new FormClosedEventHandler(_frmMarcado_FormClosed);
            _frmMarcado.Dispose();
            _frmMarcado = null;
        }
        /// <summary>
        /// Sends 'B' only when the pump is reported off. 'B' toggles it, so sending it while on
        /// would switch it off.
        /// </summary>
        private void LigarBomba()
        {
            // Timer scripts may call from another thread, so the work is moved to the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new ScriptBase.AcaoHandler(LigarBomba));
                return;
            }

            if (_PortaMedidorGas != null)
            {
                for (int i = 0; i < _Comunicacao.Count; i++)
                {
                    // The connection on the analyzer port is read as an HIDMedidorGas to check its
                    // pump flag.
                    if (_Comunicacao[i].Porta == _PortaMedidorGas && !(_Comunicacao[i].Comunicacao as HIDMedidorGas).Bomba)
                    {
                        _Comunicacao[i].Comunicacao.Escrever(new byte[] { (byte)'B' });
                    }
                }
            }
        }
        /// <summary>
        /// Current acquisition clock as a float, for callers such as the diagnostic window.
        /// </summary>
        internal float RetornarTempo()
        {
            return (float)TimerTempo.Tempo;
        }
        /// <summary>
        /// Called on the UI thread for every TimerTempo tick (100 ms). It reads all interfaces
        /// first, then feeds each chart.
        /// </summary>
        private void LerPontos(ulong Tempo)
        {
            // Stored even when frozen, so a von Frey marking can use the latest time.
            _Tempo = Tempo;
            try
            {
                // While frozen, no device is read and no chart is fed. The clock itself keeps
                // running.
                if (_CongelarAquisicao)
                {
                    return;
                }

                // All interfaces are read before any chart takes its points, so each chart sees
                // data from this tick.
                _Comunicacao.Ler();

                // A recording start queued by SetarIniciarGravacao takes effect here. This way it
                // carries the tick time of the first samples it records. The queue is then emptied
                // so recording starts only once.
                if (_GraficosIniciarGravacao.Length > 0)
                {
                    IniciarGravacao(_GraficosIniciarGravacao, Tempo);
                    _GraficosIniciarGravacao = new int[0];
                }

                // Each chart takes its newly read points.
                for (int i = 0; i < _Graficos.Count; i++)
                {
                    // Charts receive the time of the previous tick. Example: Tempo 500 with
                    // Interval 100 gives 400.
                    _Graficos[i].Ler((double)((int)Tempo - TimerTempo.Interval));
                }

                // The diagnostic window, when open, receives the point count for every chart on
                // every tick.
                if (_frmDiagnostico != null)
                {
                    try
                    {
                        for (int i = 0; i < _Graficos.Count; i++)
                        {
                            // The window gets the chart's index, channel and total points
                            // received.
                            _frmDiagnostico.Atualizar(i, _Graficos[i].DadosPlotagem.Canal, _Graficos[i].TotalPontosRecebidos);
                        }
                    }
                    catch { }
                }
            }
            catch { }
        }
        /// <summary>
        /// Returns the zero-based numbers (Grafico - 1) of the charts shown by one control, as the
        /// recording calls expect.
        /// </summary>
        int[] SelecionarGraficos(SELLENO.Controles.Aquisicao.Aquisicao Controle)
        {
            // The array grows by one for each chart driven by this control.
            int[] Temp = new int[0];
            for (int i = 0; i < _Graficos.Count; i++)
            {
                Leitura Item = (Leitura)_Graficos[i];
                if (Item.Controle == Controle)
                {
                    // Example: a control showing charts 2 and 3 gives {1, 2}.
                    UsoGeral.AdicionarNoArray(ref Temp, Item.Grafico - 1);
                }
            }
            return Temp;
        }
        /// <summary>
        /// Opens the diagnostic window and disables the button until the window closes.
        /// </summary>
        void mfDiagnostico_Click(object sender, EventArgs e)
        {
            _frmDiagnostico = new frmDiagnostico(this);
            _frmDiagnostico.FormClosed += new FormClosedEventHandler(_frmDiagnostico_FormClosed);
            mfDiagnostico.Enabled = false;
            _frmDiagnostico.Show();
        }
        /// <summary>
        /// Re-enables the button and clears the reference, so LerPontos stops updating the window.
        /// </summary>
        void _frmDiagnostico_FormClosed(object sender, FormClosedEventArgs e)
        {
            mfDiagnostico.Enabled = true;
            _frmDiagnostico.FormClosed -= new FormClosedEventHandler(_frmDiagnostico_FormClosed);
            _frmDiagnostico = null;
        }

        /// <summary>
        /// Debug step: reads one tick at _TempoTemp, then advances it by 100. The button shows the
        /// step count, which is _TempoTemp / 100.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Runs one LerPontos call by hand, with the debug clock instead of the timer's.
            this.LerPontos(_TempoTemp);
            // Tag holds the button's base caption. Example: at _TempoTemp 300 the caption reads
            // "... (3)".
            this.toolStripButton1.Text = this.toolStripButton1.Tag.ToString() + " (" + (_TempoTemp / 100).ToString() + ")";
            _TempoTemp += 100;
        }

        /// <summary>
        /// The time typed in seconds becomes milliseconds. Example: 2 seconds gives 2000, which
        /// PosicionarNoTempo reaches in 100 ms steps.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // The value typed is a number of seconds.
            SELLENO.Formularios.Box.InputBox Teste = new SELLENO.Formularios.Box.InputBox("Digite o tempo em segundos", "Ir para Tempo", 0, 2);
            if (Teste.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Example: 2.5 seconds becomes 2500.
                _TempoTempParar = (ulong)(Teste.Valor * 1000);
                // meuTimer1 has interval 10, so steps follow each other quickly without blocking
                // the UI.
                this.meuTimer1.Iniciar();
            }
        }

        /// <summary>
        /// The timer is stopped first so each expiry gives exactly one step. PosicionarNoTempo
        /// restarts it when needed.
        /// </summary>
        private void meuTimer1_Ticked(object sender, MeuTimer.EventoTicked e)
        {
            this.meuTimer1.Parar();
            this.Invoke(new DelegateGeral(this.PosicionarNoTempo));
        }
        /// <summary>
        /// Reads one tick and advances by 100. It repeats through meuTimer1 until _TempoTemp passes
        /// the target.
        /// </summary>
        void PosicionarNoTempo()
        {
            // Example: from 100 with target 300, the reads are at 100, 200 and 300. _TempoTemp
            // then becomes 400 and the stepping stops.
            this.LerPontos(_TempoTemp);
            _TempoTemp += 100;
            if (_TempoTemp <= _TempoTempParar)
            {
                this.meuTimer1.Iniciar();
            }
        }

        /// <summary>
        /// Prefills the scales window from the first chart. A field is left empty when any chart
        /// differs in that value.
        /// </summary>
        private void mfEscalas_Click(object sender, EventArgs e)
        {
            // Each flag becomes true once some chart differs from the first in that setting.
            bool Tempo,Valor,Formato,Tracado;
            Tempo = Valor = Formato = Tracado = false;
            float EscalaTempo = 0;
            float EscalaValor = 0;
            // Defaults for an empty collection. The window then receives them only for format and
            // line type.
            XNAPlot.Scale FormatoT = XNAPlot.Scale.UmaHoraMaisMinutosSegundosTrintaSegundos;
            XNAPlot.DrawType TracadoT = XNAPlot.DrawType.Line;

            for (int i = 0; i < _Graficos.Count; i++)
            {
                if (i == 0)
                {
                    EscalaTempo = (float)_Graficos[i].DadosPlotagem.ConfigGrafico.EscalaX;
                    EscalaValor = (float)_Graficos[i].DadosPlotagem.ConfigGrafico.EscalaY;
                    FormatoT = _Graficos[i].DadosPlotagem.ConfigGrafico.FormatoEscala;
                    TracadoT = _Graficos[i].DadosPlotagem.ConfigGrafico.Tracado;
                }
                else
                {
                    // The |= keeps a difference once found, even when later charts match the first
                    // again.
                    Tempo |= EscalaTempo != (float)_Graficos[i].DadosPlotagem.ConfigGrafico.EscalaX;
                    Valor |= EscalaValor != (float)_Graficos[i].DadosPlotagem.ConfigGrafico.EscalaY;
                    Formato |= FormatoT != _Graficos[i].DadosPlotagem.ConfigGrafico.FormatoEscala;
                    Tracado |= TracadoT != _Graficos[i].DadosPlotagem.ConfigGrafico.Tracado;
                }

                // The search stops early once both time and value differ. Format and line type may
                // then be left unchecked for the remaining charts.
                if (Tempo && Valor)
                {
                    break;
                }
            }

            // The window is shown without a modal loop. The result is applied in
            // xiEscalas_FormClosed.
            frmEscalas Tela = new frmEscalas();
            if (!Tempo) { Tela.Tempo = EscalaTempo; }
            if (!Valor) { Tela.Valor = EscalaValor; }
            if (!Formato) { Tela.cFormatoTempo.Text = UsoGeral.RetornarNomeFormato(FormatoT); }
            if (!Tracado) { Tela.cTracado.Text = UsoGeral.RetornarNomeTracado(TracadoT); }
            Tela.FormClosed += new FormClosedEventHandler(xiEscalas_FormClosed);
            Tela.Show();
        }

        /// <summary>
        /// Applies the chosen scale to every chart on OK. The zoom uses the time converted for the
        /// chosen format, while EscalaX stores the value as typed, so it can be shown again as
        /// entered.
        /// </summary>
        private void xiEscalas_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The window that closed is the sender. Its fields are read even when it was
            // cancelled, but are applied only on OK.
            frmEscalas form = (frmEscalas)sender;
            XNAPlot.Scale FormatoTempoT = UsoGeral.RetornarFormato(form.cFormatoTempo.Text);
            XNAPlot.Scale FormatoTempo = FormatoTempoT;
            float EscalaTempoAux = (float)(float)form.nudEscalaTempo.Value;
            float EscalaTempo = EscalaTempoAux;
            // The time typed is converted to the scale unit of the chosen format. Only the
            // converted value goes to ZoomGrid.
            EscalaTempo = UsoGeral.ConversaoTempoParaEscala(FormatoTempo, EscalaTempo);
            Leitura.s_ReposicionarCamera TempCamera;
            if (form.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                for (int i = 0; i < _Graficos.Count; i++)
                {
                    // A fresh camera request is built for each chart.
                    TempCamera = new Leitura.s_ReposicionarCamera();
                    Leitura Item = (Leitura)_Graficos[i];
                    // The main (acquisition) view takes the new line type, format and zoom.
                    Item.Controle.GraficoPrincipal.DrawType = UsoGeral.RetornarTracado(form.cTracado.Text);
                    Item.Controle.GraficoPrincipal.SetScale(FormatoTempo);
                    Item.Controle.GraficoPrincipal.ZoomGrid(EscalaTempo, (float)(float)form.nudEscalaValor.Value);
                    // The stored settings are the values as typed, so the next opening of the
                    // scales window shows them unchanged.
                    Item.DadosPlotagem.ConfigGrafico.EscalaX = EscalaTempoAux;
                    Item.DadosPlotagem.ConfigGrafico.EscalaY = (float)(float)form.nudEscalaValor.Value;
                    Item.DadosPlotagem.ConfigGrafico.Tracado = Item.Controle.GraficoPrincipal.DrawType;
                    Item.DadosPlotagem.ConfigGrafico.FormatoEscala = UsoGeral.RetornarFormato(form.cFormatoTempo.Text);
                    // true updates the main view's axis text. The recorded view's text is updated
                    // below with false.
                    Item.Controle.AtualizarTextoBarra((decimal)EscalaTempoAux, form.nudEscalaValor.Value, true);

                    TempCamera.Reposicionar = true;
                    // Recorded views change only when the window asks for it. The camera flags
                    // tell each chart which views to reposition.
                    if (form.AplicarVisualizacoes)
                    {
                        Item.Controle.GraficoGravado.DrawType = UsoGeral.RetornarTracado(form.cTracado.Text);
                        Item.Controle.GraficoGravado.SetScale(FormatoTempo);
                        Item.Controle.GraficoGravado.ZoomGrid(EscalaTempo, (float)(float)form.nudEscalaValor.Value);
                        Item.Controle.AtualizarTextoBarra((decimal)EscalaTempoAux, form.nudEscalaValor.Value, false);
                        TempCamera.Visualizacao = true;
                    }

                    // The chart applies the camera request itself. Here it is only handed over.
                    Item.ReposicionarCamera = TempCamera;
                }
            }
        }

        /// <summary>
        /// Uses the first chart's filter as the template for all charts. Charts with a calculation
        /// keep their own filter.
        /// </summary>
        private void mfFiltros_Click(object sender, EventArgs e)
        {
            // The filter window receives a one-entry collection representing "all charts".
            SELLENO.Formularios.Ferramentas.Configuracoes.Filtros.ColecaoFiltros Colecao = new Ferramentas.Configuracoes.Filtros.ColecaoFiltros();
            Ferramentas.Configuracoes.Filtros.ColecaoFiltros.DadosFiltro TempFiltro = new Ferramentas.Configuracoes.Filtros.ColecaoFiltros.DadosFiltro(PegarPensagem("todos"), 0);
            // With no charts, no window opens.
            if (_Graficos.Count > 0)
            {
                Leitura Item = (Leitura)_Graficos[0];
                // The first chart's filter fills the template.
                TempFiltro.CopyFrom(Item.DadosPlotagem.Filtro);
                Colecao.Add(TempFiltro);

                SELLENO.Formularios.Ferramentas.Configuracoes.Filtros Tela = new Ferramentas.Configuracoes.Filtros(Colecao);
                Tela.Text = Tela.Text + " (" + PegarPensagem("todos") + ")";
                // The filter window is modal. Nothing changes unless it returns OK.
                if (Tela.ShowDialog() == DialogResult.OK)
                {
                    for (int i = 0; i < _Graficos.Count; i++)
                    {
                        Item = (Leitura)_Graficos[i];
                        // Charts with a calculation are skipped.
                        if (Item.DadosPlotagem.Calculo == "")
                        {
                            TempFiltro.CopyTo(Item.DadosPlotagem.Filtro);
                            // Each control's filter button follows the template's on/off state,
                            // and the chart refreshes its filtered data.
                            Item.Controle.tbFiltros.Checked = TempFiltro.AtivarFiltro;
                            Item.RefreshFiltro();
                        }
                    }
                }
            }
        }
        #endregion

        #region Modo Plotagem

        /// <summary>
        /// These three entries act as radio items: the clicked one stays checked even when
        /// CheckOnClick would clear it.
        /// </summary>
        private void mfPAquisicao_Click(object sender, EventArgs e)
        {
            // With CheckOnClick, a second click would uncheck the entry. This puts the check back.
            if (mfPAquisicao.Checked == false)
            {
                mfPAquisicao.Checked = true;
            }
            mfPVisualizacao.Checked = false;
            mfPTodos.Checked = false;

            // Every control shows only its acquisition trace.
            for (int i = 0; i < _ControlesAquisicao.Count; i++)
            {
                _ControlesAquisicao[i].AtivarVisualizacaoAquisicao();
            }
        }
        private void mfPVisualizacao_Click(object sender, EventArgs e)
        {
            if (mfPVisualizacao.Checked == false)
            {
                mfPVisualizacao.Checked = true;
            }
            mfPAquisicao.Checked = false;
            mfPTodos.Checked = false;

            // Every control shows only its recorded trace.
            for (int i = 0; i < _ControlesAquisicao.Count; i++)
            {
                _ControlesAquisicao[i].AtivarVisualizacaoGravacao();
            }
        }
        private void mfPTodos_Click(object sender, EventArgs e)
        {
            if (mfPTodos.Checked == false)
            {
                mfPTodos.Checked = true;
            }
            mfPAquisicao.Checked = false;
            mfPVisualizacao.Checked = false;

            // Every control shows both traces.
            for (int i = 0; i < _ControlesAquisicao.Count; i++)
            {
                _ControlesAquisicao[i].AtivarVisualizacaoTodos();
            }
        }

        #endregion

        /// <summary>
        /// Handler for the gas Table button (mfTabelaGas). It opens the results table once and
        /// keeps it until closed.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            if (_TabelaGas == null)
            {
                _TabelaGas = new frmResultadoGas(_Graficos);
                _TabelaGas.FormClosed += new FormClosedEventHandler(_TabelaGas_FormClosed);
                // The table is filled with the latest treadmill values before it appears.
                this.AtualizarTabelaGas();
                _TabelaGas.Show();
            }
        }

        /// <summary>
        /// The values are stored even with the table closed, so the table shows them when it opens.
        /// </summary>
        public void AtualizarDadosEsteiraNaTabela(string Velocidade, string Angulo)
        {
            _AnguloEsteira = Angulo;
            _VelocidadeEsteira = Velocidade;
            this.AtualizarTabelaGas();
        }

        private void AtualizarTabelaGas()
        {
            if (_TabelaGas != null)
            {
                try
                {
                    // Errors from the table are discarded.
                    _TabelaGas.AtualizarDadosEsteira(_VelocidadeEsteira,_AnguloEsteira);
                }
                catch { }
            }
        }

        /// <summary>
        /// Clears the reference, so the Table button can open a new table.
        /// </summary>
        void _TabelaGas_FormClosed(object sender, FormClosedEventArgs e)
        {
            _TabelaGas.FormClosed -= new FormClosedEventHandler(_TabelaGas_FormClosed);
            _TabelaGas = null;
        }

        private void tsbAnalisadorBomba_Click(object sender, EventArgs e)
        {
            // The pump command 'B' toggles the pump. It is queued as a script and sent through
            // EnviarComandoInterface.
            scptEnviarComandoInterface cs = new scptEnviarComandoInterface(_PortaMedidorGas, new byte[] { (byte)'B' });
            this._Scripts.Add(cs);
        }

        /// <summary>
        /// The dialog is modal. The animal mass is read back when it closes, and used when
        /// acquisition starts.
        /// </summary>
        private void tsbConfigurarAnalisador_Click(object sender, EventArgs e)
        {
            // The dialog is created only if none is open. The modal loop makes a second one
            // impossible while it runs.
            if (this._ConfigMedidorGas == null)
            {
                this._ConfigMedidorGas = new frmMedidorGases2(this._Scripts,_Graficos, _PortaMedidorGas);
                this._ConfigMedidorGas.MassaAnimal = _MassaAnimal;
                this._ConfigMedidorGas.ShowDialog();
                _MassaAnimal = this._ConfigMedidorGas.MassaAnimal;
                this._ConfigMedidorGas.Dispose();
                this._ConfigMedidorGas = null;
            }
        }

        /// <summary>
        /// Picks the calibration window by analyzer. Firmware 4 on hidgas04, or any hidgas05, gets
        /// frmCalibrarGas. Other analyzers with firmware 2 or later get frmCalibrarGas2. Older
        /// firmware opens nothing.
        /// </summary>
        private void tsbAnalisadorCalibrar_Click(object sender, EventArgs e)
        {
            HIDMedidorGas TempInterface = null;
            for (int i = 0; i < this._Comunicacao.Count; i++)
            {
                // Ports are compared without regard to case. With an empty analyzer port, nothing
                // matches and no window opens.
                if (_Comunicacao[i].Porta.ToLower() == _PortaMedidorGas.ToLower())
                {
                    TempInterface = _Comunicacao[i].Comunicacao as HIDMedidorGas;
                    break;
                }
            }
            if (TempInterface != null)
            {
                if ((TempInterface.DadosInterface.VersaoFirmware == 4 && TempInterface.DadosComunicacao.TipoComunicacao == Comunicacao.Geral.e_TiposComunicacao.hidgas04) || TempInterface.DadosComunicacao.TipoComunicacao == Comunicacao.Geral.e_TiposComunicacao.hidgas05)
                {
                    // Both calibration windows receive the same four command bytes, the scripts
                    // and the charts.
                    frmCalibrarGas FRM2 = new frmCalibrarGas(TempInterface,Convert.ToByte('V'), Convert.ToByte('L'), Convert.ToByte('M'), Convert.ToByte('I'), this._Scripts,this._Graficos);
                    FRM2.ShowDialog();
                    // Focus returns here so the acquisition hotkeys keep working.
                    this.Focus();
                    return;
                }
                else
                {
                    if (TempInterface.DadosInterface.VersaoFirmware >=2)
                    {
                        frmCalibrarGas2 FRM = new frmCalibrarGas2(TempInterface, Convert.ToByte('V'), Convert.ToByte('L'), Convert.ToByte('M'), Convert.ToByte('I'), this._Scripts, this._Graficos);
                        FRM.Text = "Calibrar Analisador de Gás";
                        FRM.ShowDialog();
                        this.Focus();
                        return;
                    }
                    
                }
            }
        }

        private void mfTabelaGas_VisibleChanged(object sender, EventArgs e)
        {
            // Available: Visible é falso enquanto a barra ainda não cresceu e a Tabela está na sobra
            this.tsbAnalisadorCalibrar.Visible = this.mfTabelaGas.Available;
        }

        private void tsbAnalisadorBomba_EnabledChanged(object sender, EventArgs e)
        {
            // Calibrate follows the pump button, which is enabled only while acquisition runs.
            this.tsbAnalisadorCalibrar.Enabled = this.tsbAnalisadorBomba.Enabled;
        }

        /// <summary>
        /// Applies the automatic-acquisition settings. The counter is restarted only if acquisition
        /// and recording are both running, and stopped when the feature is turned off.
        /// </summary>
        private void tsbAquisicaoAutomatica_Click(object sender, EventArgs e)
        {
            // The dialog is told how many charts exist. The count is stored as a byte.
            _AutoGravar.TotalDeCanais = (byte)this._Graficos.Count;
            frmConfiguracaoAquisicaoAutomatica frm = new frmConfiguracaoAquisicaoAutomatica(_AutoGravar);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The confirmed settings are copied into the existing object, so references to
                // _AutoGravar stay valid.
                frm.GetConfiguracoes().CopyTo(_AutoGravar);
                this.tsbAquisicaoAutomatica.Checked = _AutoGravar.AutoSalvar;
                // The title shows whether automatic acquisition is on.
                this.Text = "Aquisição";
                if (this.tsbAquisicaoAutomatica.Checked)
                {
                    this.Text+=" - Aquisição automática ativada.";
                }
                // Only the hour of DataInicio is used, with minute 0. Example: a start at 14:37
                // gives the reference 14:00.
                _ContadorAquisicaoAutomatica.SetHoraReferencia(_AutoGravar.DataInicio.Hour, 0);
                _ContadorAquisicaoAutomatica.TipoContagem = _AutoGravar.TipoContagem;
                // Restarts counting only while acquisition and recording both run. Otherwise
                // SetarIniciarGravacao or IniciandoAquisicao starts it later.
                if ((_AutoGravar.AutoSalvar) && (this.mfParar.Enabled) && (this.mfPausar.Enabled))
                {
                    _ContadorAquisicaoAutomatica.Reset();
                    _ContadorAquisicaoAutomatica.Start();
                }
                else if (!_AutoGravar.AutoSalvar)
                {
                    _ContadorAquisicaoAutomatica.Stop();
                }

            }
            frm.Dispose();
            frm = null;
        }

        private void tsbChaveMetabolica_Click(object sender, EventArgs e)
        {
            // The window talks to the same device connection as the cycle.
            _ChaveadorMetabolico = new frmChaveadorMetabolico(_ComunicacaoChaveadorMetabolico);
            _ChaveadorMetabolico.FormClosed += new FormClosedEventHandler(_ChaveadorMetabolico_FormClosed);
            _ChaveadorMetabolico.onAplicar += new frmChaveadorMetabolico.d_Aplicar(_ChaveadorMetabolico_onAplicar);
            // The button stays disabled until the window closes, so only one switcher window
            // exists.
            this.tsbChaveMetabolica.Enabled = false;

            // The window starts from the current valve table, times and mode.
            _ChaveadorMetabolico.Status = this._StatusChaveador;
            _ChaveadorMetabolico.TempoAmbiente = _TempoAmbiente;
            _ChaveadorMetabolico.TempoValvula = _TempoValvula;
            _ChaveadorMetabolico.ChaveamentoAutomatico = _ChaveamentoAutomatico;

            // The window is not modal, so acquisition and the cycle continue while it is open.
            _ChaveadorMetabolico.Show();
        }

        /// <summary>
        /// An Apply in the window copies the valve states, the times and the mode.
        /// </summary>
        void _ChaveadorMetabolico_onAplicar(object sender)
        {
            this.ChaveadorAplicar(true);
        }

        /// <summary>
        /// Copies the valve table back from the switcher window. With AplicarTudo false (window
        /// cancelled), only the valve states are copied, and the times and automatic mode are left
        /// as they were.
        /// </summary>
        private void ChaveadorAplicar(bool AplicarTudo)
        {
            // The valve table is copied back only when both tables have the same length.
            if (_StatusChaveador.Length == _ChaveadorMetabolico.Status.Length)
            {
                _ChaveadorMetabolico.CopyTo(_StatusChaveador);
            }

            if (AplicarTudo)
            {
                // The times change here, and the next valve step uses them.
                _TempoAmbiente = _ChaveadorMetabolico.TempoAmbiente;
                _TempoValvula = _ChaveadorMetabolico.TempoValvula;
                // The new duration applies to the valve currently open: a numbered valve uses the
                // valve time, ambient uses the ambient time.
                if (_ValvulaAtual != 0)
                {
                    _TimerChaveadorValvulas.TempoTotal = (ulong)_TempoValvula;
                }
                else
                {
                    _TimerChaveadorValvulas.TempoTotal = (ulong)_TempoAmbiente;
                }

                // The cycle is started or stopped only when automatic mode actually changes, so
                // applying other edits does not restart it.
                if (_ChaveamentoAutomatico != _ChaveadorMetabolico.ChaveamentoAutomatico)
                {
                    _ChaveamentoAutomatico = _ChaveadorMetabolico.ChaveamentoAutomatico;
                    if (_ChaveamentoAutomatico)
                    {
                        // When switching turns automatic, the cycle resumes from the valve that is
                        // currently open.
                        for (int i = 0; i < _StatusChaveador.Length; i++)
                        {
                            if (_StatusChaveador[i].Estatus == frmChaveadorMetabolico.e_Status.Aberto)
                            {
                                _ValvulaAtual = (byte)i;
                                break;
                            }
                        }
                    }
                    this.IniciarPararChaveamentoValvulas();
                }
            }
        }

        /// <summary>
        /// A cancelled window still copies the valve states, without the times or the mode.
        /// </summary>
        void _ChaveadorMetabolico_FormClosed(object sender, FormClosedEventArgs e)
        {
            _ChaveadorMetabolico.FormClosed -= new FormClosedEventHandler(_ChaveadorMetabolico_FormClosed);
            _ChaveadorMetabolico.onAplicar -= new frmChaveadorMetabolico.d_Aplicar(_ChaveadorMetabolico_onAplicar);

            if (_ChaveadorMetabolico.DialogResult == System.Windows.Forms.DialogResult.Cancel)
            {
                ChaveadorAplicar(false);
            }

            // The button is enabled again for the next window.
            this.tsbChaveMetabolica.Enabled = true;

            _ChaveadorMetabolico = null;
        }

        /// <summary>
        /// When the switcher is unplugged, its connection, its window and the valve timer are all
        /// released. This lets a later reconnect start cleanly through the branch above.
        /// </summary>
        void _Interfaces_InterfaceRemovida(DadosInterface Interface)
        {
            // Interfaces are identified by their localized type name.
            if (Interface.Interface == SELLENO.Idiomas.Configuracoes.Mensagens.chvmetabolico)
            {
                if (_ComunicacaoChaveadorMetabolico != null)
                {
                    // The connection is disposed before the reference is cleared. A new one is
                    // created when the switcher is seen active again.
                    _ComunicacaoChaveadorMetabolico.Dispose();
                }
                _ComunicacaoChaveadorMetabolico = null;

                if (_ChaveadorMetabolico != null)
                {
                    // The window is closed only if it still exists. Its FormClosed handler then
                    // runs.
                    if (!_ChaveadorMetabolico.IsDisposed)
                        _ChaveadorMetabolico.Close();

                    _ChaveadorMetabolico = null;
                }

                tsbChaveMetabolica.Visible = false;
                // Stopping the timer keeps the cycle from reaching the removed device.
                _TimerChaveadorValvulas.Parar();
            }
            else if (Interface.Interface == SELLENO.Idiomas.Configuracoes.Mensagens.sensormov)
            {
                // The motion button hides with the device. Closing the window triggers its own
                // FormClosed clean-up if one is attached.
                tsbMovimentacao.Visible = false;
                if (_frmSensorMovimentacao != null)
                {
                    _frmSensorMovimentacao.Close();
                }
            }
        }

        /// <summary>
        /// Reacts to interfaces being listed or refreshed. The switcher connection is created only
        /// the first time it is seen active. Later refreshes only start or stop the cycle.
        /// </summary>
        void _Interfaces_InterfacesAtualizadas()
        {
            // xi walks the watcher's list of known interfaces.
            for (int xi = 0; xi < _Interfaces.Interfaces.Count; xi++)
            {
                if (_Interfaces.Interfaces[xi].Interface == SELLENO.Idiomas.Configuracoes.Mensagens.chvmetabolico)
                {
                    // A connection is made only for an active switcher and only when none exists
                    // yet.
                    if ((_Interfaces.Interfaces[xi].Estatus == DadosInterface.e_EstatusInterfaces.Ativada) && (_ComunicacaoChaveadorMetabolico == null))
                    {
                        this.tsbChaveMetabolica.Visible = true;
                        // The connection uses the model and USB information of the interface entry
                        // found.
                        _ComunicacaoChaveadorMetabolico = new SELLENO.Comunicacao.ChaveadorMetabolico(_Interfaces.Interfaces[xi].Modelo, _Interfaces.Interfaces[xi].InformacaoUSB);
                        _ComunicacaoChaveadorMetabolico.TesteInterfaces = _Interfaces;
                        for (int i = 0; i < _StatusChaveador.Length; i++)
                        {
                            // Channels 0 through TotalCanais inclusive exist, with 0 being
                            // ambient. Higher slots in the 12-entry table are disabled and
                            // unselected.
                            if (i <= _ComunicacaoChaveadorMetabolico.TotalCanais)
                            {
                                // In automatic mode, the user's valve selection is kept across
                                // reconnects.
                                if (!_ChaveamentoAutomatico)
                                {
                                    _StatusChaveador[i].Estatus = frmChaveadorMetabolico.e_Status.Fechado;
                                    _StatusChaveador[i].Selecionada = true;
                                }
                            }
                            else
                            {
                                _StatusChaveador[i].Estatus = frmChaveadorMetabolico.e_Status.Desativado;
                                _StatusChaveador[i].Selecionada = false;
                            }
                        }

                        // The device connection starts before any valve is opened.
                        _ComunicacaoChaveadorMetabolico.Iniciar();
                        // Ambient (valve 0) is opened as soon as the switcher connects.
                        if (_ComunicacaoChaveadorMetabolico.AbrirValvula(0))
                        {
                            _StatusChaveador[0].Estatus = frmChaveadorMetabolico.e_Status.Aberto;
                        }
                        // Returns after creating the switcher, so later entries in the interface
                        // list are not examined in this call.
                        return;
                    }
                    else
                    {
                        // With the switcher already connected, or not active, a refresh only
                        // re-evaluates whether the cycle should run.
                        this.IniciarPararChaveamentoValvulas();
                    }
                }
                else if (_Interfaces.Interfaces[xi].Interface == SELLENO.Idiomas.Configuracoes.Mensagens.sensormov && !this.tsbMovimentacao.Visible)
                {
                    // Every connection on the sensor's port is reconfigured with the watcher's
                    // current data for that port.
                    for (int i = 0; i < _Comunicacao.Count;i++)
                    { 
                        if (_Comunicacao[i].Porta == _Interfaces.Interfaces[xi].Porta)
                        {
                            (_Comunicacao[i].Comunicacao as HID).SetConfiguracao(_Interfaces.RetornarDadosInterface(_Comunicacao[i].DadosPlotagem.DadosComunicacao.Porta) as clDadosInterfaceSELLENO);
                            // The button shows once the sensor is configured. Its visibility also
                            // keeps this branch from running again.
                            this.tsbMovimentacao.Visible = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the last hidsens01 interface found. While acquiring, the window is non-modal and
        /// cleared on close. Otherwise it is modal and disposed right away.
        /// </summary>
        private void tsbMovimentacao_Click(object sender, EventArgs e)
        {
            // If no hidsens01 connection exists, the window receives null.
            HIDSensorMovimentacao Teste = null;
            for (int i = 0; i < this._Comunicacao.Count; i++)
            {
                if (this._Comunicacao[i].TipoComunicacao == SELLENO.Comunicacao.Geral.e_TiposComunicacao.hidsens01)
                {
                    Teste = this._Comunicacao[i].Comunicacao as HIDSensorMovimentacao;
                }
            }
            this._frmSensorMovimentacao = new frmSensorMovimento(Teste);
            // The button is disabled while the window is open and enabled again when it closes.
            this.tsbMovimentacao.Enabled = false;

            // An enabled Stop button means acquisition runs, so the window must not block the
            // form.
            if (this.mfParar.Enabled == true)
            {
                this._frmSensorMovimentacao.FormClosed += new FormClosedEventHandler(_frmSensorMovimentacao_FormClosed);
                this._frmSensorMovimentacao.Show();
            }
            else
            {
                // When stopped, the window is modal and disposed as soon as it returns.
                this._frmSensorMovimentacao.ShowDialog();
                _frmSensorMovimentacao.Dispose();
                this._frmSensorMovimentacao = null;
                this.tsbMovimentacao.Enabled = true;
            }
        }

        /// <summary>
        /// Detaches the handler, clears the field and enables the button again.
        /// </summary>
        void _frmSensorMovimentacao_FormClosed(object sender, FormClosedEventArgs e)
        {
            this._frmSensorMovimentacao.FormClosed -= new FormClosedEventHandler(_frmSensorMovimentacao_FormClosed);
            this._frmSensorMovimentacao = null;
            this.tsbMovimentacao.Enabled = true;
        }

        /// <summary>
        /// Starts the valve cycle only when automatic switching is on, acquisition is running (Stop
        /// enabled) and the switcher device is present. In every other case the cycle timer is
        /// stopped.
        /// </summary>
        private void IniciarPararChaveamentoValvulas()
        {
            // Available: Visible é falso enquanto o botão está na sobra da barra
            if (_ChaveamentoAutomatico && this.mfParar.Enabled && this.tsbChaveMetabolica.Available)
            {
                // Restarting only from the waiting state keeps a running cycle from being reset to
                // its first valve.
                if (_TimerChaveadorValvulas.Estatus == scptTimer.e_Estatus.Parado)
                {
                    // The cycle begins at the lowest selected valve, which may be ambient (0).
                    for (byte i = 0; i < _StatusChaveador.Length; i++)
                    {
                        if (_StatusChaveador[i].Selecionada)
                        {
                            _UltimaValvula = i;
                            _ValvulaAtual = i;
                            break;
                        }
                    }

                    // All enabled valves are marked closed before the first one is opened.
                    // Disabled channels keep their state.
                    for (byte i = 0; i < _StatusChaveador.Length; i++)
                    {
                        if (_StatusChaveador[i].Estatus != frmChaveadorMetabolico.e_Status.Desativado)
                        {
                            _StatusChaveador[i].Estatus = frmChaveadorMetabolico.e_Status.Fechado;
                        }
                    }

                    // The device is told to open the first valve. Its result is not checked here.
                    _ComunicacaoChaveadorMetabolico.AbrirValvula(_ValvulaAtual);
                    _StatusChaveador[_ValvulaAtual].Estatus = frmChaveadorMetabolico.e_Status.Aberto;
                    if (_ChaveadorMetabolico != null)
                    {
                        // An open switcher window is shown the new valve states.
                        _ChaveadorMetabolico.UpdateStatusValvulas(this._StatusChaveador);
                    }

                    // The timer starts with its current TempoTotal, which is the ambient time
                    // right after CarregarScripts.
                    _TimerChaveadorValvulas.Iniciar();
                }
            }
            else
            {
                // Any condition not met stops the cycle, including a stopped acquisition or an
                // absent device.
                _TimerChaveadorValvulas.Parar();
            }
        }

        /// <summary>
        /// Advances the metabolic switcher by one step each time its timer expires. Valve 0 is the
        /// "Ambiente" position. When valve 0 is selected, it is visited between every other
        /// selected valve. Example: with 0, 2 and 5 selected, the order is 0, 2, 0, 5, 0, 2.
        /// </summary>
        private void AtualizarValvulasChaveador()
        {
            // Counts how many times the search wrapped past the last valve. Two wraps mean no
            // valve from 1 upward is selected, and then nothing is opened and the timer is not
            // restarted.
            byte Contador;

            // Reset for every step.
            Contador = 0;

            // The valve that was open is marked closed before the next one is chosen. This keeps
            // at most one valve marked open.
            _StatusChaveador[_ValvulaAtual].Estatus = frmChaveadorMetabolico.e_Status.Fechado;

            // Coming back to ambient: remember which valve was open, so the search for the next
            // valve resumes after it.
            if ((_ValvulaAtual != 0) && (_StatusChaveador[0].Selecionada))
            {
                // Example: after valve 2 with ambient selected, the next step opens ambient and
                // remembers 2.
                _UltimaValvula = _ValvulaAtual;
                _ValvulaAtual = 0;
            }
            else
            {
                // The search starts from the last valve, so the same valve is never picked twice
                // in a row while another selected valve exists.
                _ValvulaAtual = _UltimaValvula;
                // Example without ambient, with valves 2 and 5 selected: after 2 the search tries
                // 3, 4, 5 and opens 5. After 5 it reaches the end, wraps to 1, then finds 2.
                do
                {
                    _ValvulaAtual++;
                    // Wraps to 1 rather than 0, because valve 0 is handled only by the branch
                    // above.
                    if (_ValvulaAtual == _StatusChaveador.Length)
                    {
                        // Each wrap increments Contador. A second wrap ends the loop even if no
                        // valve was found.
                        _ValvulaAtual = 1;
                        Contador++;
                    }
                }
                while(_StatusChaveador[_ValvulaAtual].Selecionada == false && Contador < 2);

                // When ambient is selected, _UltimaValvula = 0 marks that ambient must come next.
                // This also tells the timer below to use the valve time.
                if (_StatusChaveador[0].Selecionada)
                {
                    _UltimaValvula = 0;
                }
                else
                {
                    _UltimaValvula = _ValvulaAtual;
                }
            }

            if (Contador !=2)
            {
                // The device is told which valve to open. Its result is not checked here.
                _ComunicacaoChaveadorMetabolico.AbrirValvula(_ValvulaAtual);
                // A valve entered from ambient stays open for _TempoValvula. Ambient, and valves
                // reached directly without ambient, use _TempoAmbiente.
                if (_UltimaValvula == 0)
                {
                    _TimerChaveadorValvulas.TempoTotal = (ulong)_TempoValvula;
                }
                else
                {
                    _TimerChaveadorValvulas.TempoTotal = (ulong)_TempoAmbiente;

                }
                // The new valve is marked open in the table shown by the switcher window.
                _StatusChaveador[_ValvulaAtual].Estatus = frmChaveadorMetabolico.e_Status.Aberto;

                // The marker label is "Ambiente" for position 0 and "Válvula N" for others.
                string Valvula = "Ambiente";
                if (_ValvulaAtual != 0)
                {
                    Valvula = string.Format("Válvula {0}", _ValvulaAtual);
                }
                // Places a system mark on every chart with the name of the valve just opened, at
                // the current time, so recordings show each switch.
                _Scripts.Add(new Scripts.Marcacao(new int[] { -1 }) { VidaScript = ScriptBase.e_VidaScript.Instantanea, TipoScript = ScriptBase.e_TipoScript.Marcacao, Manual = false, TempoInicial = 0, UsarTempoCorrente = true, Marca = new SELLENO.Marcacoes.Marcacao(0, Valvula, -1) });

                // An open window is shown the new states. Errors from the window are discarded.
                if (_ChaveadorMetabolico != null)
                {
                    try
                    {
                        this._ChaveadorMetabolico.UpdateStatusValvulas(this._StatusChaveador);
                    }
                    catch { }
                }

                // Starting the timer again schedules the next step with the duration chosen above.
                _TimerChaveadorValvulas.Iniciar();
            }
        }

        /// <summary>
        /// Detaches from the main window and interface events before disposing charts, scripts and
        /// communication, so no callbacks reach a disposed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The general timer is detached first, so no tick starts script or drain work
                // during teardown.
                TimerGeral.Ticked -= new meuTimer.MeuTimer.TickHandler(TimerGeral_Ticked);
                if (_Servidor != null)
                {
                    // The pipe server goes early, so pipe clients stop reaching the charts and
                    // scripts released below.
                    _Servidor.Dispose();
                }
                _Programas = null;
                if (_Interfaces != null)
                {
                    // Interface events are removed, so a later device change does not call into
                    // this disposed form.
                    _Interfaces.InterfacesAtualizadas -= new ClasseGeralTesteInterfaces.UsoGeralHandler(_Interfaces_InterfacesAtualizadas);
                    _Interfaces.InterfaceRemovida -= new ColecaoInterfaces.d_InterfaceRemovida(_Interfaces_InterfaceRemovida);
                }
                if (_Principal != null)
                {
                    // The display menu returns to disabled, and its click handlers are removed.
                    _Principal.mExibir.Enabled = false;
                    _Principal.meTexto.Click -= new EventHandler(mExibir_Click);
                    _Principal.meIconesGrandes.Click -= new EventHandler(mExibir_Click);
                    _Principal.meIconesPequenos.Click -= new EventHandler(mExibir_Click);
                    _Principal = null;
                }
                // The timer is halted as well as detached.
                TimerGeral.Parar();
                if (_Graficos != null)
                {
                    // Charts go before scripts and connections.
                    _Graficos.Dispose();
                }
                if (_Som != null)
                {
                    _Som.Dispose();
                }
                _Som = null;
                if (_Scripts != null)
                {
                    _Scripts.Dispose();
                }
                if (_Comunicacao != null)
                {
                    // Device connections are released last among the session objects.
                    _Comunicacao.Dispose();
                }
                // The control list is emptied. The controls themselves are released with the form.
                _ControlesAquisicao.Clear();
                if (_frmSensorMovimentacao != null)
                {
                    // Open helper windows are closed with the form.
                    _frmSensorMovimentacao.Close();
                }
                if (_ChaveadorMetabolico != null)
                {
                    _ChaveadorMetabolico.Close();
                }
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal releases the form and its child controls.
            base.Dispose(disposing);
        }

        #region "Designer"
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Acquisition clock: interval 100 with time counting on. Its ticks call LerPontos through
        /// TimerTempo_Ticked.
        /// </summary>
        private meuTimer.MeuTimer TimerTempo;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ToolStripStatusLabel sEstatus;
        /// <summary>
        /// Start begins disabled. The connection check enables it once every port is present.
        /// </summary>
        private System.Windows.Forms.ToolStripButton mfIniciar;
        /// <summary>
        /// Stop begins disabled. Its Enabled state is read throughout the class as "acquisition is
        /// running".
        /// </summary>
        private System.Windows.Forms.ToolStripButton mfParar;
        /// <summary>
        /// Interval 1, with no time counting. It drives scripts, staged stopping and status
        /// polling.
        /// </summary>
        private meuTimer.MeuTimer TimerGeral;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Record begins enabled in the designer. Recording takes effect only once LerPontos runs
        /// during acquisition.
        /// </summary>
        private System.Windows.Forms.ToolStripButton mfGravar;
        /// <summary>
        /// Pause begins disabled and is enabled once some chart records.
        /// </summary>
        private System.Windows.Forms.ToolStripButton mfPausar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Its eight entries, in order, map to the controls by position in mfGGrafico_Click.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton mfGraficos;
        private System.Windows.Forms.ToolStripMenuItem mfGGrafico1;
        private System.Windows.Forms.ToolStripMenuItem mfGGrafico2;
        private System.Windows.Forms.ToolStripMenuItem mfGGrafico3;
        private System.Windows.Forms.ToolStripMenuItem mfGGrafico4;
        private System.Windows.Forms.ToolStripMenuItem mfGGrafico5;
        private System.Windows.Forms.ToolStripMenuItem mfGGrafico6;
        private System.Windows.Forms.ToolStripMenuItem mfGGrafico7;
        private System.Windows.Forms.ToolStripMenuItem mfGGrafico8;
        private System.Windows.Forms.ToolStripButton mfEstimulador;
        private System.Windows.Forms.ToolStripButton mfConexoes;
        private System.Windows.Forms.ToolStripButton mfDiagnostico;
        /// <summary>
        /// Debug single-step button, hidden by the constructor.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        /// <summary>
        /// Interval 10. It paces the "go to time" stepping through meuTimer1_Ticked.
        /// </summary>
        private meuTimer.MeuTimer meuTimer1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton mfEscalas;
        private System.Windows.Forms.ToolStripButton mfFiltros;
        private System.Windows.Forms.ToolStripDropDownButton mfPlotagem;
        private System.Windows.Forms.ToolStripMenuItem mfPAquisicao;
        private System.Windows.Forms.ToolStripMenuItem mfPVisualizacao;
        private System.Windows.Forms.ToolStripMenuItem mfPTodos;
        private System.Windows.Forms.ToolStripButton mfTabelaGas;
        private System.Windows.Forms.ToolStripButton tsbAnalisadorBomba;
        private System.Windows.Forms.ToolStripButton tsbConfigurarAnalisador;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbAnalisadorCalibrar;
        private System.Windows.Forms.ToolStripButton tsbAquisicaoAutomatica;
        private System.Windows.Forms.ToolStripButton tsbChaveMetabolica;
        private System.Windows.Forms.ToolStripButton tsbMovimentacao;

        /// <summary>
        /// Designer setup. The toolbar order set here is also the order of mfGraficos entries that
        /// mfGGrafico_Click relies on. KeyPreview is true, so Aquisicao_KeyDown sees keys before
        /// the child controls do.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Aquisicao));
            this.TimerTempo = new meuTimer.MeuTimer(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.mfIniciar = new System.Windows.Forms.ToolStripButton();
            this.mfParar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mfGravar = new System.Windows.Forms.ToolStripButton();
            this.mfPausar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mfGraficos = new System.Windows.Forms.ToolStripDropDownButton();
            this.mfGGrafico1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mfGGrafico2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mfGGrafico3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mfGGrafico4 = new System.Windows.Forms.ToolStripMenuItem();
            this.mfGGrafico5 = new System.Windows.Forms.ToolStripMenuItem();
            this.mfGGrafico6 = new System.Windows.Forms.ToolStripMenuItem();
            this.mfGGrafico7 = new System.Windows.Forms.ToolStripMenuItem();
            this.mfGGrafico8 = new System.Windows.Forms.ToolStripMenuItem();
            this.mfPlotagem = new System.Windows.Forms.ToolStripDropDownButton();
            this.mfPAquisicao = new System.Windows.Forms.ToolStripMenuItem();
            this.mfPVisualizacao = new System.Windows.Forms.ToolStripMenuItem();
            this.mfPTodos = new System.Windows.Forms.ToolStripMenuItem();
            this.mfEstimulador = new System.Windows.Forms.ToolStripButton();
            this.mfConexoes = new System.Windows.Forms.ToolStripButton();
            this.mfDiagnostico = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mfEscalas = new System.Windows.Forms.ToolStripButton();
            this.mfFiltros = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mfTabelaGas = new System.Windows.Forms.ToolStripButton();
            this.tsbAnalisadorBomba = new System.Windows.Forms.ToolStripButton();
            this.tsbConfigurarAnalisador = new System.Windows.Forms.ToolStripButton();
            this.tsbAnalisadorCalibrar = new System.Windows.Forms.ToolStripButton();
            this.tsbAquisicaoAutomatica = new System.Windows.Forms.ToolStripButton();
            this.tsbChaveMetabolica = new System.Windows.Forms.ToolStripButton();
            this.tsbMovimentacao = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.sEstatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.TimerGeral = new meuTimer.MeuTimer(this.components);
            this.meuTimer1 = new meuTimer.MeuTimer(this.components);
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TimerTempo
            // 
            this.TimerTempo.ContarTempo = true;
            this.TimerTempo.Interval = 100;
            this.TimerTempo.Ticked += new meuTimer.MeuTimer.TickHandler(this.TimerTempo_Ticked);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mfIniciar,
            this.mfParar,
            this.toolStripSeparator1,
            this.mfGravar,
            this.mfPausar,
            this.toolStripSeparator2,
            this.mfGraficos,
            this.mfPlotagem,
            this.mfEstimulador,
            this.mfConexoes,
            this.mfDiagnostico,
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripSeparator3,
            this.mfEscalas,
            this.mfFiltros,
            this.toolStripSeparator4,
            this.mfTabelaGas,
            this.tsbAnalisadorBomba,
            this.tsbConfigurarAnalisador,
            this.tsbAnalisadorCalibrar,
            this.tsbAquisicaoAutomatica,
            this.tsbChaveMetabolica,
            this.tsbMovimentacao});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(841, 54);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // mfIniciar
            // 
            this.mfIniciar.Enabled = false;
            this.mfIniciar.Image = global::SELLENO.Properties.Resources.Play;
            this.mfIniciar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfIniciar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mfIniciar.Name = "mfIniciar";
            this.mfIniciar.Size = new System.Drawing.Size(43, 51);
            this.mfIniciar.Text = "Iniciar";
            this.mfIniciar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfIniciar.ToolTipText = "Iniciar aquisição";
            this.mfIniciar.Click += new System.EventHandler(this.mfIniciar_Click);
            // 
            // mfParar
            // 
            this.mfParar.Enabled = false;
            this.mfParar.Image = global::SELLENO.Properties.Resources.Stop;
            this.mfParar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfParar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mfParar.Name = "mfParar";
            this.mfParar.Size = new System.Drawing.Size(38, 51);
            this.mfParar.Text = "Parar";
            this.mfParar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfParar.ToolTipText = "Parar aquisição";
            this.mfParar.Click += new System.EventHandler(this.mfParar_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 54);
            // 
            // mfGravar
            // 
            this.mfGravar.Image = global::SELLENO.Properties.Resources.Record_Button;
            this.mfGravar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfGravar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mfGravar.Name = "mfGravar";
            this.mfGravar.Size = new System.Drawing.Size(45, 51);
            this.mfGravar.Text = "Gravar";
            this.mfGravar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfGravar.ToolTipText = "Gravar todos";
            this.mfGravar.Click += new System.EventHandler(this.mfGravar_Click);
            // 
            // mfPausar
            // 
            this.mfPausar.Enabled = false;
            this.mfPausar.Image = global::SELLENO.Properties.Resources.Pause;
            this.mfPausar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfPausar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mfPausar.Name = "mfPausar";
            this.mfPausar.Size = new System.Drawing.Size(46, 51);
            this.mfPausar.Text = "Pausar";
            this.mfPausar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfPausar.ToolTipText = "Pausar todos";
            this.mfPausar.Click += new System.EventHandler(this.mfPausar_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 54);
            // 
            // mfGraficos
            // 
            this.mfGraficos.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mfGGrafico1,
            this.mfGGrafico2,
            this.mfGGrafico3,
            this.mfGGrafico4,
            this.mfGGrafico5,
            this.mfGGrafico6,
            this.mfGGrafico7,
            this.mfGGrafico8});
            this.mfGraficos.Image = global::SELLENO.Properties.Resources.Desktop;
            this.mfGraficos.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfGraficos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mfGraficos.Name = "mfGraficos";
            this.mfGraficos.Size = new System.Drawing.Size(63, 51);
            this.mfGraficos.Text = "Gráficos";
            this.mfGraficos.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfGraficos.ToolTipText = "Mostrar ou esconder os Gráficos";
            // 
            // mfGGrafico1
            // 
            this.mfGGrafico1.Name = "mfGGrafico1";
            this.mfGGrafico1.Size = new System.Drawing.Size(121, 22);
            this.mfGGrafico1.Text = "Gráfico 1";
            this.mfGGrafico1.Click += new System.EventHandler(this.mfGGrafico_Click);
            // 
            // mfGGrafico2
            // 
            this.mfGGrafico2.Name = "mfGGrafico2";
            this.mfGGrafico2.Size = new System.Drawing.Size(121, 22);
            this.mfGGrafico2.Text = "Gráfico 2";
            this.mfGGrafico2.Click += new System.EventHandler(this.mfGGrafico_Click);
            // 
            // mfGGrafico3
            // 
            this.mfGGrafico3.Name = "mfGGrafico3";
            this.mfGGrafico3.Size = new System.Drawing.Size(121, 22);
            this.mfGGrafico3.Text = "Gráfico 3";
            this.mfGGrafico3.Click += new System.EventHandler(this.mfGGrafico_Click);
            // 
            // mfGGrafico4
            // 
            this.mfGGrafico4.Name = "mfGGrafico4";
            this.mfGGrafico4.Size = new System.Drawing.Size(121, 22);
            this.mfGGrafico4.Text = "Gráfico 4";
            this.mfGGrafico4.Click += new System.EventHandler(this.mfGGrafico_Click);
            // 
            // mfGGrafico5
            // 
            this.mfGGrafico5.Name = "mfGGrafico5";
            this.mfGGrafico5.Size = new System.Drawing.Size(121, 22);
            this.mfGGrafico5.Text = "Gráfico 5";
            this.mfGGrafico5.Click += new System.EventHandler(this.mfGGrafico_Click);
            // 
            // mfGGrafico6
            // 
            this.mfGGrafico6.Name = "mfGGrafico6";
            this.mfGGrafico6.Size = new System.Drawing.Size(121, 22);
            this.mfGGrafico6.Text = "Gráfico 6";
            this.mfGGrafico6.Click += new System.EventHandler(this.mfGGrafico_Click);
            // 
            // mfGGrafico7
            // 
            this.mfGGrafico7.Name = "mfGGrafico7";
            this.mfGGrafico7.Size = new System.Drawing.Size(121, 22);
            this.mfGGrafico7.Text = "Gráfico 7";
            this.mfGGrafico7.Click += new System.EventHandler(this.mfGGrafico_Click);
            // 
            // mfGGrafico8
            // 
            this.mfGGrafico8.Name = "mfGGrafico8";
            this.mfGGrafico8.Size = new System.Drawing.Size(121, 22);
            this.mfGGrafico8.Text = "Gráfico 8";
            this.mfGGrafico8.Click += new System.EventHandler(this.mfGGrafico_Click);
            // 
            // mfPlotagem
            // 
            this.mfPlotagem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mfPAquisicao,
            this.mfPVisualizacao,
            this.mfPTodos});
            this.mfPlotagem.Image = global::SELLENO.Properties.Resources.graphsplit;
            this.mfPlotagem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfPlotagem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mfPlotagem.Name = "mfPlotagem";
            this.mfPlotagem.Size = new System.Drawing.Size(71, 51);
            this.mfPlotagem.Text = "Plotagem";
            this.mfPlotagem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // mfPAquisicao
            // 
            this.mfPAquisicao.CheckOnClick = true;
            this.mfPAquisicao.Name = "mfPAquisicao";
            this.mfPAquisicao.Size = new System.Drawing.Size(202, 22);
            this.mfPAquisicao.Text = "Aquisição";
            this.mfPAquisicao.Click += new System.EventHandler(this.mfPAquisicao_Click);
            // 
            // mfPVisualizacao
            // 
            this.mfPVisualizacao.CheckOnClick = true;
            this.mfPVisualizacao.Name = "mfPVisualizacao";
            this.mfPVisualizacao.Size = new System.Drawing.Size(202, 22);
            this.mfPVisualizacao.Text = "Visualização";
            this.mfPVisualizacao.Click += new System.EventHandler(this.mfPVisualizacao_Click);
            // 
            // mfPTodos
            // 
            this.mfPTodos.Checked = true;
            this.mfPTodos.CheckOnClick = true;
            this.mfPTodos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mfPTodos.Name = "mfPTodos";
            this.mfPTodos.Size = new System.Drawing.Size(202, 22);
            this.mfPTodos.Text = "Aquisição e Visualização";
            this.mfPTodos.Click += new System.EventHandler(this.mfPTodos_Click);
            // 
            // mfEstimulador
            // 
            this.mfEstimulador.Image = global::SELLENO.Properties.Resources.Estimulador;
            this.mfEstimulador.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfEstimulador.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mfEstimulador.Name = "mfEstimulador";
            this.mfEstimulador.Size = new System.Drawing.Size(74, 51);
            this.mfEstimulador.Text = "Estimulador";
            this.mfEstimulador.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfEstimulador.Click += new System.EventHandler(this.mfEstimulador_Click);
            // 
            // mfConexoes
            // 
            this.mfConexoes.Image = global::SELLENO.Properties.Resources.Red_Ball;
            this.mfConexoes.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfConexoes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mfConexoes.Name = "mfConexoes";
            this.mfConexoes.Size = new System.Drawing.Size(97, 51);
            this.mfConexoes.Text = "Status Conexões";
            this.mfConexoes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfConexoes.Click += new System.EventHandler(this.mfConexoes_Click);
            // 
            // mfDiagnostico
            // 
            this.mfDiagnostico.Image = global::SELLENO.Properties.Resources.Settings;
            this.mfDiagnostico.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfDiagnostico.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mfDiagnostico.Name = "mfDiagnostico";
            this.mfDiagnostico.Size = new System.Drawing.Size(74, 51);
            this.mfDiagnostico.Text = "Diagnóstico";
            this.mfDiagnostico.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfDiagnostico.Click += new System.EventHandler(this.mfDiagnostico_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(97, 51);
            this.toolStripButton1.Tag = "Tick para Debug";
            this.toolStripButton1.Text = "Tick para Debug";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(85, 51);
            this.toolStripButton2.Text = "Ir para Tempo";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 54);
            // 
            // mfEscalas
            // 
            this.mfEscalas.Image = ((System.Drawing.Image)(resources.GetObject("mfEscalas.Image")));
            this.mfEscalas.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfEscalas.ImageTransparentColor = System.Drawing.Color.White;
            this.mfEscalas.Name = "mfEscalas";
            this.mfEscalas.Size = new System.Drawing.Size(48, 51);
            this.mfEscalas.Text = "Escalas";
            this.mfEscalas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfEscalas.Click += new System.EventHandler(this.mfEscalas_Click);
            // 
            // mfFiltros
            // 
            this.mfFiltros.Image = global::SELLENO.Properties.Resources.IconeFiltroGrande;
            this.mfFiltros.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfFiltros.ImageTransparentColor = System.Drawing.Color.White;
            this.mfFiltros.Name = "mfFiltros";
            this.mfFiltros.Size = new System.Drawing.Size(43, 51);
            this.mfFiltros.Text = "Filtros";
            this.mfFiltros.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfFiltros.Click += new System.EventHandler(this.mfFiltros_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 54);
            // 
            // mfTabelaGas
            // 
            this.mfTabelaGas.Image = global::SELLENO.Properties.Resources.Menu_Item;
            this.mfTabelaGas.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfTabelaGas.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mfTabelaGas.Name = "mfTabelaGas";
            this.mfTabelaGas.Size = new System.Drawing.Size(46, 51);
            this.mfTabelaGas.Text = "Tabela";
            this.mfTabelaGas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfTabelaGas.VisibleChanged += new System.EventHandler(this.mfTabelaGas_VisibleChanged);
            this.mfTabelaGas.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // tsbAnalisadorBomba
            // 
            this.tsbAnalisadorBomba.Image = global::SELLENO.Properties.Resources.Bomba;
            this.tsbAnalisadorBomba.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbAnalisadorBomba.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAnalisadorBomba.Name = "tsbAnalisadorBomba";
            this.tsbAnalisadorBomba.Size = new System.Drawing.Size(49, 51);
            this.tsbAnalisadorBomba.Text = "Bomba";
            this.tsbAnalisadorBomba.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAnalisadorBomba.ToolTipText = "Ligar / Desligar Bomba";
            this.tsbAnalisadorBomba.EnabledChanged += new System.EventHandler(this.tsbAnalisadorBomba_EnabledChanged);
            this.tsbAnalisadorBomba.Click += new System.EventHandler(this.tsbAnalisadorBomba_Click);
            // 
            // tsbConfigurarAnalisador
            // 
            this.tsbConfigurarAnalisador.Image = global::SELLENO.Properties.Resources.Pump_Config_32_32;
            this.tsbConfigurarAnalisador.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbConfigurarAnalisador.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbConfigurarAnalisador.Name = "tsbConfigurarAnalisador";
            this.tsbConfigurarAnalisador.Size = new System.Drawing.Size(68, 51);
            this.tsbConfigurarAnalisador.Text = "Configurar";
            this.tsbConfigurarAnalisador.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbConfigurarAnalisador.ToolTipText = "Configurar Analisador";
            this.tsbConfigurarAnalisador.Click += new System.EventHandler(this.tsbConfigurarAnalisador_Click);
            // 
            // tsbAnalisadorCalibrar
            // 
            this.tsbAnalisadorCalibrar.Image = global::SELLENO.Properties.Resources.Calibration_32x32;
            this.tsbAnalisadorCalibrar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbAnalisadorCalibrar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAnalisadorCalibrar.Name = "tsbAnalisadorCalibrar";
            this.tsbAnalisadorCalibrar.Size = new System.Drawing.Size(52, 51);
            this.tsbAnalisadorCalibrar.Text = "Calibrar";
            this.tsbAnalisadorCalibrar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAnalisadorCalibrar.ToolTipText = "Calibrar Analisador";
            this.tsbAnalisadorCalibrar.Click += new System.EventHandler(this.tsbAnalisadorCalibrar_Click);
            // 
            // tsbAquisicaoAutomatica
            // 
            this.tsbAquisicaoAutomatica.Image = global::SELLENO.Properties.Resources.Automatic;
            this.tsbAquisicaoAutomatica.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbAquisicaoAutomatica.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAquisicaoAutomatica.Name = "tsbAquisicaoAutomatica";
            this.tsbAquisicaoAutomatica.Size = new System.Drawing.Size(126, 51);
            this.tsbAquisicaoAutomatica.Text = "Aquisição automática";
            this.tsbAquisicaoAutomatica.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAquisicaoAutomatica.ToolTipText = "Aquisição automática";
            this.tsbAquisicaoAutomatica.Click += new System.EventHandler(this.tsbAquisicaoAutomatica_Click);
            // 
            // tsbChaveMetabolica
            // 
            this.tsbChaveMetabolica.Image = global::SELLENO.Properties.Resources.oil;
            this.tsbChaveMetabolica.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbChaveMetabolica.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbChaveMetabolica.Name = "tsbChaveMetabolica";
            this.tsbChaveMetabolica.Size = new System.Drawing.Size(131, 51);
            this.tsbChaveMetabolica.Text = "Chaveador Metabólico";
            this.tsbChaveMetabolica.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbChaveMetabolica.Click += new System.EventHandler(this.tsbChaveMetabolica_Click);
            // 
            // tsbMovimentacao
            // 
            this.tsbMovimentacao.Image = global::SELLENO.Properties.Resources.Pegada;
            this.tsbMovimentacao.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbMovimentacao.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMovimentacao.Name = "tsbMovimentacao";
            this.tsbMovimentacao.Size = new System.Drawing.Size(91, 51);
            this.tsbMovimentacao.Text = "Movimentação";
            this.tsbMovimentacao.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbMovimentacao.Visible = false;
            this.tsbMovimentacao.Click += new System.EventHandler(this.tsbMovimentacao_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sEstatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 590);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(841, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // sEstatus
            // 
            this.sEstatus.Name = "sEstatus";
            this.sEstatus.Size = new System.Drawing.Size(826, 17);
            this.sEstatus.Spring = true;
            this.sEstatus.Text = "toolStripStatusLabel1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 54);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(841, 536);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(833, 510);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // TimerGeral
            // 
            this.TimerGeral.ContarTempo = false;
            this.TimerGeral.Interval = 1;
            this.TimerGeral.Ticked += new meuTimer.MeuTimer.TickHandler(this.TimerGeral_Ticked);
            // 
            // meuTimer1
            // 
            this.meuTimer1.ContarTempo = false;
            this.meuTimer1.Interval = 10;
            this.meuTimer1.Ticked += new meuTimer.MeuTimer.TickHandler(this.meuTimer1_Ticked);
            // 
            // Aquisicao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(841, 612);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.KeyPreview = true;
            this.Name = "Aquisicao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Aquisição";
            this.Load += new System.EventHandler(this.Aquisicao_Load);
            this.SizeChanged += new System.EventHandler(this.Aquisicao_SizeChanged);
            this.Shown += new System.EventHandler(this.Aquisicao_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Aquisicao_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Aquisicao_KeyDown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}

/*
 * A user control that runs a count-up or count-down stopwatch display. Start reads the h:m:s box
 * into a total of seconds, locks the inputs and raises onIniciou with that total. The caller then
 * reports elapsed seconds through Atualizar or AjustaDefasagemTempo, and the gauge shows either
 * the elapsed time or the time left, packed as an hhmmss integer. Stop unlocks the inputs, raises
 * onCronometroParou and zeroes the gauge. The "..." button opens a dialog that sets the direction
 * and the sound. Button and gauge writes go through Control.Invoke, and any exception there is
 * swallowed.
 */
using System;
using System.Windows.Forms;
using System.Media;
using SELLENO.Formularios.Cronometro;
using SELLENO.Controles.Cronometro;

namespace SELLENO.Controles.Cronometro
{
    public partial class ControleCronometro : UserControl
    {
        public delegate void MudouConfiguracaoHandler(Object sender);
        /// <summary>
        /// Private multicast fields behind the public events. The add and remove accessors below
        /// only combine into and remove from them.
        /// </summary>
        private MudouConfiguracaoHandler MudouConfiguracao;
        public delegate void CronometroParouHandler();
        private CronometroParouHandler CronometroParou;
        public delegate void IniciouHandler(ulong Tempo);
        private IniciouHandler Iniciou;

        delegate void EscreverGaugeHandler(double Valor);
        /// <summary>
        /// Sends the gauge write to the control's UI thread. If Invoke or the write throws, the
        /// exception is swallowed and the gauge keeps its old value.
        /// </summary>
        private void InvokeEscreverGauge(double Valor)
        {
            try
            {
                EscreverGaugeHandler d = new EscreverGaugeHandler(InvokandoEscreverGauge);
                Invoke(d, new Object[] { Valor });
            }
            catch { }
        }
        private void InvokandoEscreverGauge(double Valor)
        {
            // Writes the first numeric indicator directly, so it must run on the UI thread, which
            // it does when called through InvokeEscreverGauge or from the constructor.
            gaugeContainer1.NumericIndicators[0].Value = Valor;
        }

        delegate void AtivarDesativarBotaoHandler(Button Botao, Boolean Valor);
        /// <summary>
        /// Sends the Enabled change to the UI thread. When the button is bICronometro, the change
        /// also fires bICronometro_EnabledChanged, which toggles the other controls.
        /// </summary>
        private void InvokeAtivarDesativarBotao(Button Botao, Boolean Valor)
        {
            try
            {
                AtivarDesativarBotaoHandler d = new AtivarDesativarBotaoHandler(InvokandoAtivarDesativarBotao);
                Invoke(d, new Object[] { Botao, Valor });
            }
            catch { }
        }
        private void InvokandoAtivarDesativarBotao(Button Botao, Boolean Valor)
        {
            Botao.Enabled = Valor;
        }

        public event MudouConfiguracaoHandler onMudouConfiguracao
        {
            add { MudouConfiguracao += value; }
            remove { MudouConfiguracao -= value; }
        }
        public event CronometroParouHandler onCronometroParou
        {
            add { CronometroParou += value; }
            remove { CronometroParou -= value; }
        }
        public event IniciouHandler onIniciou
        {
            add { Iniciou += value; }
            remove { Iniciou -= value; }
        }

        #region Invokes
        private void InvokeMudouConfiguracao()
        {
            try
            {
                MudouConfiguracaoHandler d = new MudouConfiguracaoHandler(InvokandoMudouConfiguracao);
                // Passes the control itself as sender, and the handlers run on the UI thread.
                Invoke(d, new Object[] { this });
            }
            catch { }
        }
        private void InvokandoMudouConfiguracao(Object sender)
        {
            try
            {
                if (MudouConfiguracao != null)
                    MudouConfiguracao(sender);
            }
            catch { }
        }
        /// <summary>
        /// Raised on the calling thread without marshalling. An exception from one subscriber stops
        /// the rest of the chain and is swallowed.
        /// </summary>
        private void InvokeCronometroParou()
        {
            try
            {
                if (CronometroParou != null)
                    CronometroParou();
            }
            catch { }
        }
        private void InvokeCronometroIniciou()
        {
            try
            {
                // Subscribers receive the total seconds that IniciarCronometro computed.
                if (Iniciou != null)
                    Iniciou(_Tempo);
            }
            catch { }
        } 
        #endregion

        private DadosCronometro _Cronometro;
        private DadosCronometro.e_Som _Som;
        private Boolean _Crescente;
        /// <summary>
        /// Target length in seconds. It is zero until the first start.
        /// </summary>
        private UInt64 _Tempo;
        /// <summary>
        /// Elapsed and target are kept as times of day on day 1 of year 1, so only their hour,
        /// minute and second parts are used.
        /// </summary>
        private DateTime _TempoDecorrido;
        private DateTime _TempoFinal;

        public ControleCronometro()
        {
            InitializeComponent();
            // The pattern splits the hhmmss integer into pairs, so 13005 reads as 01-30-05.
            gaugeContainer1.NumericIndicators[0].FormatString = "00-00-00";
            _Cronometro = new DadosCronometro();
            _Som = DadosCronometro.e_Som.Caixa;
            _Crescente = true;
            // Written directly rather than through Invoke, because the constructor is already on
            // the creating thread.
            InvokandoEscreverGauge(0);
            _Tempo = 0;
        }

        /// <summary>
        /// Setting this replaces only the data object, while _Crescente and _Som keep their values.
        /// Only bConfig_Click copies all three.
        /// </summary>
        public DadosCronometro DadosCronometro
        {
            get { return _Cronometro; }
            set
            {
                _Cronometro = value;
            }
        }
        public DadosCronometro.e_Som Som
        {
            get { return _Som; }
        }
        public UInt64 Tempo
        {
            // Total seconds from the last start.
            get { return _Tempo; }
            set { }
        }
        public Boolean AtivarBotaoInciar
        {
            // Write-only. A change fires bICronometro_EnabledChanged, so the input box, the config
            // button and the stop button follow it.
            set { bICronometro.Enabled = value; }
        }

        /// <summary>
        /// Reads the "h:m:s" text as a total in seconds. For example, "01:30:05" gives 3600 + 1800
        /// + 5 = 5405. The text must split into at least three parts, and a blank part counts
        /// as zero.
        /// </summary>
        public void IniciarCronometro()
        {
            String[] Lista = tValorTempo.Text.Split(new String[] { ":" }, StringSplitOptions.None);
            _Tempo = ConverterSegmento(Lista[0]) * 3600;
            _Tempo += ConverterSegmento(Lista[1]) * 60;
            _Tempo += ConverterSegmento(Lista[2]);
            _TempoFinal = new DateTime(1, 1, 1, 0, 0, 0);
            _TempoFinal = _TempoFinal.AddSeconds(_Tempo);
            _TempoDecorrido = new DateTime(1, 1, 1, 0, 0, 0);
            // Through EnabledChanged, this also disables the input and config controls and enables
            // Parar.
            InvokeAtivarDesativarBotao(bICronometro, false);
            if (_Crescente)
            {
                InvokeEscreverGauge(0d);
            }
            else
            {
                // Counting down starts from the full target. For example, 5405 s becomes 01:30:05,
                // shown as 13005.
                InvokeEscreverGauge(ParseTempoParaGauge(_TempoFinal));
            }
            InvokeCronometroIniciou();
        }
        public void PararCronometro()
        {
            // Re-enabling Iniciar unlocks the inputs and disables Parar. _TempoDecorrido is not
            // reset here, only at the next start.
            InvokeAtivarDesativarBotao(bICronometro, true);
            InvokeCronometroParou();
            InvokeEscreverGauge(0d);
        }
        
        public void SetarValorTempoTotal(UInt64 Tempo)
        {
            int Hora = (int)Tempo / 3600;
            Tempo = Tempo % 3600;
            int Minuto = (int)Tempo / 60;
            int Segundo = (int)Tempo % 60;
            // Builds the digits-only text that the mask spreads as h:m:s. For example, 5405 gives
            // 1, 30 and 5, so the text is "013005".
            tValorTempo.Text = Hora.ToString("00") + Minuto.ToString("00") + Segundo.ToString("00");
        }

        public void AjustaDefasagemTempo(UInt64 Tempo)
        {
            // Serialises concurrent elapsed-time updates on this control instance.
            lock(this)
            {
                int Hora = (int)Tempo / 3600;
                Tempo = Tempo % 3600;
                int Minuto = (int)Tempo / 60;
                int Segundo = (int)Tempo % 60;
                // Hora must stay below 24, or the DateTime constructor throws. For example, Tempo
                // 86400 gives Hora 24.
                DateTime Tempos = new DateTime(1, 1, 1, Hora, Minuto, Segundo);
                if (Tempos != _TempoDecorrido)
                {
                    _TempoDecorrido = new DateTime(1, 1, 1, Hora, Minuto, Segundo);
                }
                // && binds before ||, so elapsed time is shown when counting up or when the target
                // is 00:00:00.
                if (_Crescente || _TempoFinal.Hour == 0 && _TempoFinal.Minute == 0 && _TempoFinal.Second == 0)
                {
                    gaugeContainer1.NumericIndicators[0].Value = ParseTempoParaGauge(_TempoDecorrido);
                }
                else
                {
                    // Time left is the target minus elapsed time. For example, 01:30:05 − 00:00:10
                    // = 01:29:55, shown as 12955. Once elapsed time passes the target, the parts
                    // go negative and the DateTime constructor throws.
                    TimeSpan Tempo_Diferenca = _TempoFinal.Subtract(_TempoDecorrido);
                    DateTime Tempo_Gauge = new DateTime(1, 1, 1, Tempo_Diferenca.Hours, Tempo_Diferenca.Minutes, Tempo_Diferenca.Seconds);
                    gaugeContainer1.NumericIndicators[0].Value = ParseTempoParaGauge(Tempo_Gauge);
                }
            }
        }
        public void Atualizar(UInt64 Tempo)
        {
            // AjustaDefasagemTempo then sets _TempoDecorrido to Tempo, so after this call the
            // elapsed time equals Tempo.
            _TempoDecorrido = _TempoDecorrido.AddSeconds(1);
            AjustaDefasagemTempo(Tempo);
        } 
        
        #region Eventos
        private void bICronometro_Click(object sender, EventArgs e)
        {
            IniciarCronometro();
        }
        private void bICronometro_EnabledChanged(object sender, EventArgs e)
        {
            // Input, label and config are usable only while Iniciar is, and Parar is always the
            // opposite.
            label1.Enabled = tValorTempo.Enabled = bConfig.Enabled = bICronometro.Enabled;
            bPCronometro.Enabled = !bICronometro.Enabled;
        }
        private void bPCronometro_Click(object sender, EventArgs e)
        {
            PararCronometro();
        }
        private void bConfig_Click(object sender, EventArgs e)
        {
            // Modal dialog seeded with the current direction and sound. Its data object is read
            // back once it closes.
            ConfigCronometro CC = new ConfigCronometro(_Crescente, _Som);
            CC.ShowDialog();
            _Crescente = CC.DadosCronometro.Crescente;
            _Som = CC.DadosCronometro.Som;
            _Cronometro = CC.DadosCronometro;
        }
        #endregion

        #region Metodos Privados
        private static UInt64 ConverterSegmento(String Segmento)
        {
            // Surrounding spaces are trimmed, and a blank segment gives 0. Any other non-digit
            // text makes Convert.ToUInt64 throw.
            String Valor = Segmento.Trim();
            return Valor.Length == 0 ? 0UL : Convert.ToUInt64(Valor);
        }
        private Int32 ParseTempoParaGauge(DateTime Tempo)
        {
            String Horario;
            String Hora;
            String Minuto;
            String Segundo;
            Hora = Tempo.Hour.ToString("00");
            Minuto = Tempo.Minute.ToString("00");
            Segundo = Tempo.Second.ToString("00");
            // Packs the time as hhmmss digits, so 01:30:05 gives "013005", which becomes 13005.
            // The largest possible value is 235959.
            Horario = Hora + Minuto + Segundo;
            return Convert.ToInt32(Horario);
        } 
        #endregion

        #region Liberação de Memória
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The handler fields are cleared only in the branch that also disposes components.
                CronometroParou = null;
                MudouConfiguracao = null;
                components.Dispose();
            }
            base.Dispose(disposing);
        } 
        #endregion
    }
}

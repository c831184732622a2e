#region Diretivas de compilacao

#endregion

#region Using

using System;
using SELLENO.Formularios.Aquisicao;
using System.Threading;

using SELLENO.Classes_Gerais;

#endregion

namespace SELLENO.Comunicacao.Leitura
{
    /// <summary>
    /// Classe base para leitura
    /// </summary>
    internal abstract class Base
    {
        #region Declarações

        // delegates
        public delegate void AtualizarFiltroHandler();
        /// <summary>
        /// Raised with the last value received from the channel.
        /// </summary>
        public delegate void d_UltimoValor(float Valor);
        /// <summary>
        /// Tempo is the processing time in seconds.
        /// </summary>
        public delegate void d_ValorProcessado(object sender, float Tempo, float Valor);

        // eventos
        public event d_UltimoValor onUltimoValor;

        // delegates
        protected DadosComunicacao.LerValoresCanalHandler _LerValores;
        protected ClasseBase.EscreverValorHandler _EscreverValor;
        protected ClasseBase.EscreverValoresHandler _EscreverValores;
        private d_ValorProcessado _ValorProcessado;

        /// <summary>
        /// Canal da interface
        /// </summary>
        protected int _Canal;

        /// <summary>
        /// Dados da plotagem
        /// </summary>
        protected Classes_Config.DadosPlotagem _DadosPlotagem;

        /// <summary>
        /// Dados recebidos do canal a serem analisados
        /// </summary>
        protected double[] Valores;

        /// <summary>
        /// Intervalo em ms da taxa de leitura
        /// </summary>
        protected float _Intervaloms;

        /// <summary>
        /// Índice do buffer de leitura
        /// </summary>
        protected int _Index;

        /// <summary>
        /// Informa se vai filtrar os dados
        /// </summary>
        protected bool _Filtrar;

        /// <summary>
        /// Referencia à coleção de leitura
        /// </summary>
        protected Colecao _ColecaoLeitura;

        /// <summary>
        /// Pressão atual
        /// </summary>
        protected int _Pressao;

        /// <summary>
        /// Indica que a taxa de leitura é de alta velocidade
        /// </summary>
        protected bool _AltaVelocidade;

        /// <summary>
        /// Próximo tempo da derivada
        /// </summary>
        protected ulong _ProximoTempoDerivada;

        /// <summary>
        /// Indica que é para mostrar pico
        /// </summary>
        protected bool _MostrarPico;

        /// <summary>
        /// Indica que é para mostrar vale
        /// </summary>
        protected bool _MostrarVale;

        /// <summary>
        /// Indica que é para mostrar amplitude
        /// </summary>
        protected bool _MostrarAmplitude;

        /// <summary>
        /// Indica que é para mostrar freqüência
        /// </summary>
        protected bool _MostrarFrequenciaPico;

        /// <summary>
        /// Indica que é para mostrar freqüencia no vale
        /// </summary>
        protected bool _MostrarFrequenciaVale;

        /// <summary>
        /// Indica que é para mostrar pressão média
        /// </summary>
        protected bool _MostrarPressaoMedia;

        /// <summary>
        /// Indica que a freqüência é calculada em bpm
        /// </summary>
        protected bool _FrequenciaEmBPM;

        /// <summary>
        /// Indica que a referencia de cálculo da freq é de pico até pico
        /// </summary>
        protected bool _ReferenciaFrequenciaPico;

        /// <summary>
        /// Formulário para apresentação dos dados instantâneos
        /// </summary>
        protected frmValoresInstantaneos _FormularioValoresInstantaneos;

        /// <summary>
        /// Formulário para apresentação dos dados dinâmicos
        /// </summary>
        internal Espirometria _FormularioEspirometria;

        /// <summary>
        /// Indica que é para calcular os picos
        /// </summary>
        protected bool _CalcularPicos;

        /// <summary>
        /// Indica que é para calcular os vales
        /// </summary>
        protected bool _CalcularVales;

        /// <summary>
        /// Indica que é para calcular as médias
        /// </summary>
        protected bool _CalcularMedias;

        /// <summary>
        /// Indica que é para calcular a freqüência nos picos
        /// </summary>
        protected bool _CalcularFreqPicos;

        /// <summary>
        /// Indica que é para calcular a freqüência nos vales
        /// </summary>
        protected bool _CalcularFreqVales;

        /// <summary>
        /// Indica que é para calcular as amplitudes
        /// </summary>
        protected bool _CalcularAmplitudes;

        /// <summary>
        /// Indica que é para calcular a derivada
        /// </summary>
        protected bool _CalcularDerivada;

        /// <summary>
        /// Indica que é para calcular a integral
        /// </summary>
        protected bool _CalcularIntegral;

        /// <summary>
        /// Classe para realizar os calculos
        /// </summary>
        internal clCalculoPicosVales _CalculosPicosVales;

        // Filtro passa baixa
        private NationalInstruments.Analysis.Dsp.Filters.ButterworthLowpassFilter _FiltroPassaBaixa;

        // Filtro passa alta
        private NationalInstruments.Analysis.Dsp.Filters.ButterworthHighpassFilter _FiltroPassaAlta;

        // Filtro passa faixa
        private NationalInstruments.Analysis.Dsp.Filters.ButterworthBandpassFilter _FiltroPassaFaixa;

        // Filtro corta faixa
        private NationalInstruments.Analysis.Dsp.Filters.ButterworthBandstopFilter _FiltroCortaFaixa;

        /// <summary>
        /// Variável que informa o filtro ativo, se houver
        /// </summary>
        protected e_Filtro _Filtro;

        /// <summary>
        /// Variável que armazena o filtro de média
        /// </summary>
        protected FiltroMedia _FiltroMedia;

        /// <summary>
        /// Informa que o ponto anterior ao lido foi salvo na memória
        /// </summary>
        protected bool _AnteriorGravado;

        /// <summary>
        /// Contém o total de pontos lidos da interface na última leitura realizada
        /// </summary>
        public int TotalPontosRecebidos;

        /// <summary>
        /// Aditivo
        /// </summary>
        protected float _Aditivo;

        /// <summary>
        /// Fator de multiplicação
        /// </summary>
        private float _Fator;

        /// <summary>
        /// Informa que existe algo para zerar
        /// </summary>
        protected bool _ZerarValor;

        /// <summary>
        /// Último valor recebido
        /// </summary>
        protected float _UltimoValorRecebido;
        #endregion

        #region Eventos

        protected void InvokeUltimoValor()
        {
            // Reports _UltimoValorRecebido, so it shows whatever the last read stored, or 0 after
            // Resetar.
            InvokeUltimoValor(_UltimoValorRecebido);
        }
        protected void InvokeUltimoValor(float Valor)
        {
            // Exceptions thrown by subscribers are swallowed so they never reach the caller.
            try
            {
                if (onUltimoValor != null)
                {
                    onUltimoValor(Valor);
                }
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// Filtros
        /// </summary>
        protected enum e_Filtro
        {
            /// <summary>
            /// Nenhum
            /// </summary>
            Nenhum = 0,

            /// <summary>
            /// Passa alta
            /// </summary>
            PA,

            /// <summary>
            /// Passa baixa
            /// </summary>
            PB,

            /// <summary>
            /// Passa faixa
            /// </summary>
            PF,

            /// <summary>
            /// Corta faixa
            /// </summary>
            CF,

            /// <summary>
            /// Filtro de média
            /// </summary>
            MD
        }

        /// <summary>
        /// Construtor padrão
        /// </summary>
        /// <param name="canal">Canal associado</param>
        public Base(int canal)
            : this(null, canal)
        {
        }

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="LerValores">Delegate para leitura dos valores dos canais</param>
        /// <param name="Canal">Canal associado</param>
        public Base(DadosComunicacao.LerValoresCanalHandler LerValores, int Canal)
        {
            _LerValores = LerValores;
            _Canal = Canal;

            // The calculator's result events are wired once, here. Each handler forwards only the
            // newest value to the display form.
            _CalculosPicosVales = new clCalculoPicosVales();
            _CalculosPicosVales.onPicos += new clCalculoPicosVales.d_ValoresEncontrados(_CalculosPicosVales_onPicos);
            _CalculosPicosVales.onVales += new clCalculoPicosVales.d_ValoresEncontrados(_CalculosPicosVales_onVales);
            _CalculosPicosVales.onAmplitude += new clCalculoPicosVales.d_ValoresEncontrados(_CalculosPicosVales_onAmplitude);
            _CalculosPicosVales.onFrequenciaPico += new clCalculoPicosVales.d_ValoresEncontrados(_CalculosPicosVales_onFrequenciaPico);
            _CalculosPicosVales.onFrequenciaVale += new clCalculoPicosVales.d_ValoresEncontrados(_CalculosPicosVales_onFrequenciaVale);
            _CalculosPicosVales.onPressaoMedia += new clCalculoPicosVales.d_ValoresEncontrados(_CalculosPicosVales_onPressaoMedia);

            // Filtering stays off until Filtrando is set, even when DadosPlotagem configures a
            // filter.
            _Filtrar = false;
            // Every filter object exists from construction, so AdicionarFiltro only has to Reset
            // the selected one.
            IniciarFiltros();

            // -1 marks the interval as unknown until DadosPlotagem is assigned.
            _Intervaloms = -1;
            _AltaVelocidade = false;

            _ProximoTempoDerivada = 0;

            // These flags are not passed to the calculator until a Calcular setter calls
            // AtivarDesativarCalculos.
            _CalcularPicos = _CalcularVales = _CalcularMedias = _CalcularFreqPicos = _CalcularAmplitudes = false;

            _MostrarPressaoMedia = false;

            // By default frequency is reported in bpm and measured from peak to peak.
            _FrequenciaEmBPM = _ReferenciaFrequenciaPico = true;

            // Identity scaling: factor 1 and offset 0 leave values unchanged.
            _Fator = 1;
            _Aditivo = 0;
            _ZerarValor = false;
        }

        #region Subrotinas públicas

        /// <summary>
        /// Serve para resetar a classe para uma nova leitura
        /// </summary>
        public virtual void Resetar()
        {
            // Only the calculation state, the derivative time and the last value are cleared. The
            // filters, interval, scaling and the _ZerarValor flag are kept.
            _CalculosPicosVales.Reiniciar();

            _ProximoTempoDerivada = 0;

            _AnteriorGravado = false;
            _UltimoValorRecebido = 0;
        }

        /// <summary>
        /// Atualiza o valor processado tanto no componente que a contém 
        /// como no formulário de display.
        /// </summary>
        /// <param name="Tempo">Tempo em segundos do processamento</param>
        /// <param name="Valor">Valor a colocar no display</param>
        protected void AtualizarValorProcessado(float Tempo, float Valor)
        {
            try
            {
                if (_ValorProcessado != null)
                {
                    // Exceptions from the callback are swallowed, the same as for onUltimoValor.
                    _ValorProcessado(this, Tempo, Valor);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Seta o método para o evento de valor processado
        /// </summary>
        /// <param name="Metodo">Método definido com os parâmetros do delegate de ValorProcessado</param>
        public void SetValorProcessadoCallback(d_ValorProcessado Metodo)
        {
            // This replaces any earlier callback; only one method is called at a time.
            _ValorProcessado = Metodo;
        }

        /// <summary>
        /// Mostra ou esconde o formulário
        /// </summary>
        /// <param name="Mostrar">Se true, mostra o formulário, caso contrário esconde</param>
        public void MostrarFormularios(bool Mostrar)
        {
            if (_FormularioValoresInstantaneos != null)
            {
                _FormularioValoresInstantaneos.Visible = Mostrar;
            }

            if ((_FormularioEspirometria != null) && (!_FormularioEspirometria.IsDisposed))
            {
                _FormularioEspirometria.Visible = Mostrar;
            }
        }
        #endregion

        #region Subrotinas particulares

        /// <summary>
        /// Realiza a inicialização dos filtros
        /// </summary>
        private void IniciarFiltros()
        {
            // Every filter is third order at 1 / 0.0002 = 5000 Hz. The cutoffs are 70 Hz low pass,
            // 1 Hz high pass and 1–70 Hz for both band filters. Filtrar overwrites
            // SamplingFrequency before each use.
            _FiltroPassaBaixa = new NationalInstruments.Analysis.Dsp.Filters.ButterworthLowpassFilter(3, (1 / 0.0002), 70);
            
            _FiltroPassaAlta = new NationalInstruments.Analysis.Dsp.Filters.ButterworthHighpassFilter(3, (1 / 0.0002), 1);
            
            _FiltroPassaFaixa = new NationalInstruments.Analysis.Dsp.Filters.ButterworthBandpassFilter(3, (1 / 0.0002), 1, 70);
            
            _FiltroCortaFaixa = new NationalInstruments.Analysis.Dsp.Filters.ButterworthBandstopFilter(3, (1 / 0.0002), 1, 70);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Propriedade para canal
        /// </summary>
        public virtual string Canal
        {
            get
            {
                return _Canal.ToString();
            }

            set
            {
                // Convert.ToInt32 throws FormatException on non-numeric text and returns 0 for
                // null.
                _Canal = Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// Propriedade para ajustar DadosPlotagem
        /// </summary>
        public virtual Classes_Config.DadosPlotagem DadosPlotagem
        {
            get
            {
                return _DadosPlotagem;
            }

            set
            {
                _DadosPlotagem = value;
                // The filter is chosen before the rate is parsed; it reads only _DadosPlotagem.
                AdicionarFiltro();

                string Taxa = "";
                // Keeps the digits and the current culture's currency decimal separator. Any other
                // character makes Convert.ToInt32 throw and is dropped by the empty catch, so
                // "1000 Hz" becomes "1000".
                for (int i = 0; i < _DadosPlotagem.Taxa.Length; i++)
                {
                    try
                    {
                        if (_DadosPlotagem.Taxa.Substring(i, 1) != System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator)
                        {
                            Taxa += Convert.ToInt32(_DadosPlotagem.Taxa.Substring(i, 1)).ToString();
                        }
                        else
                        {
                            Taxa += _DadosPlotagem.Taxa.Substring(i, 1);
                        }
                    }
                    catch
                    {
                    }
                }

                if (Taxa != "")
                {
                    _AltaVelocidade = false;
                    // The interval in ms is 1000 / rate. For example, a rate of "500" gives 2 ms.
                    _Intervaloms = float.Parse(Taxa);
                    _Intervaloms = 1 / _Intervaloms;
                    _Intervaloms *= 1000;
                }
                else
                {
                    // A rate with no digits means high speed. The interval starts at 0 and is
                    // estimated in Lendo from the size of each buffer.
                    _AltaVelocidade = true;
                    _Intervaloms = 0;
                }
            }
        }

        /// <summary>
        /// Propriedade para index
        /// </summary>
        public int Index
        {
            get
            {
                return _Index;
            }
            set
            {
                _Index = value;
            }
        }

        /// <summary>
        /// Propriedade para filtrando
        /// </summary>
        public bool Filtrando
        {
            get
            {
                return _Filtrar;
            }

            set
            {
                _Filtrar = value;
            }
        }

        /// <summary>
        /// Se a leitura está gravando; só a aquisição grava
        /// </summary>
        public virtual bool Gravando
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Propriedade para _ColecaoLeitura
        /// </summary>
        public virtual Colecao ColecoaLeitura
        {
            get
            {
                return _ColecaoLeitura;
            }

            set
            {
                _ColecaoLeitura = value;
            }
        }

        /// <summary>
        /// Propriedade para _CalcularPicos
        /// </summary>
        public bool CalcularPicos
        {
            get
            {
                return _CalcularPicos;
            }

            set
            {
                _CalcularPicos = value;

                // Every Calcular setter pushes all flags to the calculator, not just the one that
                // changed.
                AtivarDesativarCalculos();
            }
        }

        /// <summary>
        /// Propriedade para _CalcularVales
        /// </summary>
        public bool CalcularVales
        {
            get
            {
                return _CalcularVales;
            }

            set
            {
                _CalcularVales = value;

                AtivarDesativarCalculos();
            }
        }

        /// <summary>
        /// Propriedade para _CalcularMedias
        /// </summary>
        public bool CalcularMedias
        {
            get
            {
                return _CalcularMedias;
            }

            set
            {
                _CalcularMedias = value;

                AtivarDesativarCalculos();
            }
        }

        /// <summary>
        /// Propriedade para _CalcularFreqPicos
        /// </summary>
        public bool CalcularFreqPicos
        {
            get
            {
                return _CalcularFreqPicos;
            }

            set
            {
                _CalcularFreqPicos = value;

                AtivarDesativarCalculos();
            }
        }

        /// <summary>
        /// Propriedade para _CalcularFreqVales
        /// </summary>
        public bool CalcularFreqVales
        {
            get
            {
                return _CalcularFreqVales;
            }

            set
            {
                _CalcularFreqVales = value;

                AtivarDesativarCalculos();
            }
        }

        /// <summary>
        /// Propriedade para _CalcularAmplitudes
        /// </summary>
        public bool CalcularAmplitudes
        {
            get
            {
                return _CalcularAmplitudes;
            }

            set
            {
                _CalcularAmplitudes = value;

                AtivarDesativarCalculos();
            }
        }

        /// <summary>
        /// Propriedade para _CalcularDerivada
        /// </summary>
        public bool CalcularDerivada
        {
            get
            {
                return _CalcularDerivada;
            }

            set
            {
                _CalcularDerivada = value;

                AtivarDesativarCalculos();
            }
        }

        /// <summary>
        /// Propriedade para _CalcularIntegral
        /// </summary>
        public bool CalcularIntegral
        {
            get
            {
                return _CalcularIntegral;
            }

            set
            {
                _CalcularIntegral = value;

                AtivarDesativarCalculos();
            }
        }

        /// <summary>
        /// Informa a referencia de cálculo
        /// </summary>
        public bool ReferenciaFrequenciaPico
        {
            get
            {
                return _ReferenciaFrequenciaPico;
            }

            set
            {
                _ReferenciaFrequenciaPico = value;
            }
        }

        /// <summary>
        /// Propriedade para o último valor
        /// </summary>
        public float UltimoValor
        {
            get
            {
                return _UltimoValorRecebido;
            }
        }

        #endregion

        #region Eventos

        private void _CalculosPicosVales_onPressaoMedia(float[] Valores)
        {
            if (_MostrarPressaoMedia && _FormularioValoresInstantaneos != null)
            {
                try
                {
                    // Only the last element is shown. An empty array throws, and the exception is
                    // swallowed, as in the handlers below.
                    _FormularioValoresInstantaneos.AtualizarPressaoMedia(Valores[Valores.Length - 1]);
                }
                catch
                {
                }
            }
        }

        private void _CalculosPicosVales_onFrequenciaVale(float[] Valores)
        {
            if (_MostrarFrequenciaVale && _FormularioValoresInstantaneos != null)
            {
                try
                {
                    // Peak and valley frequency both update the same display field; the Mostrar
                    // flags decide which one writes to it.
                    _FormularioValoresInstantaneos.AtualizarFrequencia(Valores[Valores.Length - 1]);
                }
                catch
                {
                }
            }
        }

        private void _CalculosPicosVales_onFrequenciaPico(float[] Valores)
        {
            if (_MostrarFrequenciaPico && _FormularioValoresInstantaneos != null)
            {
                try
                {
                    _FormularioValoresInstantaneos.AtualizarFrequencia(Valores[Valores.Length - 1]);
                }
                catch
                {
                }
            }
        }

        private void _CalculosPicosVales_onAmplitude(float[] Valores)
        {
            if (_MostrarAmplitude && _FormularioValoresInstantaneos != null)
            {
                try
                {
                    _FormularioValoresInstantaneos.AtualizarAmplitude(Valores[Valores.Length - 1]);
                }
                catch
                {
                }
            }
        }

        private void _CalculosPicosVales_onVales(float[] Valores)
        {
            if (_MostrarVale && _FormularioValoresInstantaneos != null)
            {
                try
                {
                    _FormularioValoresInstantaneos.AtualizarVale(Valores[Valores.Length - 1]);
                }
                catch
                {
                }
            }
        }

        void _CalculosPicosVales_onPicos(float[] Valores)
        {
            if (_MostrarPico && _FormularioValoresInstantaneos != null)
            {
                try
                {
                    _FormularioValoresInstantaneos.AtualizarPico(Valores[Valores.Length - 1]);
                }
                catch
                {
                }
            }
        }
        #endregion

        /// <summary>
        /// Adiciona o filtro, deve ser chamado após ajustar a propriedade DadosPlotagem
        /// </summary>
        protected virtual void AdicionarFiltro()
        {
            // Locks the instance so that calls coming from the DadosPlotagem setter and
            // RefreshFiltro don't interleave filter resets.
            Monitor.Enter(this);

            try
            {
                // tratamento especial para o gonio que precisa de um filtro de média
                // para zerar as componentes alternas da rede de 60Hz. 
                bool Gonio = (_DadosPlotagem.DadosComunicacao != null) && (_DadosPlotagem.DadosComunicacao.TipoInterface == Classes_Config.TratarInterfaces.e_TiposInterfaces.Goniometro) && (_DadosPlotagem.Canal == "1");

                // Only the first enabled filter applies, checked in the order PB, PA, PF, CF, MD.
                _Filtro = e_Filtro.Nenhum;

                //setando o filtro
                if (_DadosPlotagem.Filtro.PassaBaixa == true)
                {
                    // Reset keeps order 3 and 5000 Hz and takes only the cutoff from the
                    // configuration.
                    _FiltroPassaBaixa.Reset(3, (1 / 0.0002), _DadosPlotagem.Filtro.ValorPB);

                    _Filtro = e_Filtro.PB;
                }
                else if (_DadosPlotagem.Filtro.PassaAlta == true)
                {
                    _FiltroPassaAlta.Reset(3, (1 / 0.0002), _DadosPlotagem.Filtro.ValorPA);

                    _Filtro = e_Filtro.PA;
                }
                else if (_DadosPlotagem.Filtro.PassaFaixa == true)
                {
                    _FiltroPassaFaixa.Reset(3, (1 / 0.0002), _DadosPlotagem.Filtro.ValorPassaFaixaLow, _DadosPlotagem.Filtro.ValorPassaFaixaHigh);

                    _Filtro = e_Filtro.PF;
                }
                else if (_DadosPlotagem.Filtro.CortaFaixa == true)
                {
                    _FiltroCortaFaixa.Reset(3, (1 / 0.0002), _DadosPlotagem.Filtro.ValorCortaFaixaLow, _DadosPlotagem.Filtro.ValorCortaFaixaHigh);

                    _Filtro = e_Filtro.CF;
                }
                else if (_DadosPlotagem.Filtro.Media == true)
                {
                    if (_FiltroMedia == null)
                    {
                        _FiltroMedia = new FiltroMedia();
                    }

                    // The averaging filter object is reused across calls; only its point count
                    // changes.
                    _FiltroMedia.SetPontos(_DadosPlotagem.Filtro.PontosMedia);

                    _Filtro = e_Filtro.MD;
                }

                // Tratamento especial ou o gonio
                if (Gonio)
                {
                    if (_FiltroMedia == null)
                    {
                        _FiltroMedia = new FiltroMedia();
                    }

                    // Goniometer channel 1 is always forced to 10 points. This overrides
                    // PontosMedia even when Media is selected, but it does not set _Filtro to MD.
                    _FiltroMedia.SetPontos(10);
                }

                // verificando se é necessário manter o filtro de média
                if (!_DadosPlotagem.Filtro.Media && _DadosPlotagem.DadosComunicacao != null)
                {
                    // The averaging filter is released unless Media is selected or this is
                    // goniometer channel 1. When DadosComunicacao is null it is left as it is.
                    if (_DadosPlotagem.DadosComunicacao.TipoInterface != Classes_Config.TratarInterfaces.e_TiposInterfaces.Goniometro ||
                        _DadosPlotagem.Canal != "1")
                    {
                        if (_FiltroMedia != null)
                        {
                            _FiltroMedia.Dispose();
                        }
                        _FiltroMedia = null;
                    }
                }

            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        #region Métodos para deixar público

        /// <summary>
        /// Método para se deixar público a chamada do delegate de escrever valor
        /// </summary>
        internal void EscreverValor(byte Valor)
        {
            try
            {
                if (_EscreverValor != null)
                {
                    _EscreverValor(Valor);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Método para se deixar público a chamada do delegate de escrever valor
        /// </summary>
        internal void EscreverValores(byte[] Valores)
        {
            try
            {
                if (_EscreverValores != null)
                {
                    _EscreverValores(Valores);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ativa e desativa os calculos
        /// </summary>
        public void AtivarDesativarCalculos()
        {
            // Each result is computed when it is requested either for calculation or for display.
            _CalculosPicosVales.CalcularPicos = _CalcularPicos || _MostrarPico;
            _CalculosPicosVales.CalcularVales = _CalcularVales || _MostrarVale;
            _CalculosPicosVales.CalcularPressaoMedia = _CalcularMedias || _MostrarPressaoMedia;
            _CalculosPicosVales.CalcularAmplitude = _CalcularAmplitudes || _MostrarAmplitude;
            _CalculosPicosVales.CalcularDerivada = _CalcularDerivada;
            _CalculosPicosVales.CalcularIntegral = _CalcularIntegral;
            _CalculosPicosVales.CalcularFreqPicos = _CalcularFreqPicos || _MostrarFrequenciaPico;
            _CalculosPicosVales.CalcularFreqVales = _CalcularFreqVales || _MostrarFrequenciaVale;
            _CalculosPicosVales.FrequenciaEmBPM = _FrequenciaEmBPM;
        }

        /// <summary>
        /// Serve para chamar método de atualizar filtro, pois a declaração do método estará diferente em cada classe herdada
        /// </summary>
        public void RefreshFiltro()
        {
            // AdicionarFiltro is virtual, so derived readers run their own override here.
            AdicionarFiltro();
        }

        #endregion

        /// <summary>
        /// Propriedade para _LerValores
        /// </summary>
        public DadosComunicacao.LerValoresCanalHandler SetLerValores
        {
            set
            {
                _LerValores = value;
            }
        }

        /// <summary>
        /// Propriedade para _EscreverValor
        /// </summary>
        public ClasseBase.EscreverValorHandler SetEscreverValor
        {
            set
            {
                _EscreverValor = value;
            }
        }

        /// <summary>
        /// Propriedade para _EscreverValores
        /// </summary>
        public ClasseBase.EscreverValoresHandler SetEscreverValores
        {
            set
            {
                _EscreverValores = value;
            }
        }

        /// <summary>
        /// Informa o fator de multiplicação
        /// </summary>
        public void SetFator(float Fator)
        {
            _Fator = Fator;
        }

        /// <summary>
        /// Informa o valor aditivo
        /// </summary>
        /// <param name="Aditivo"></param>
        public void SetAditivo(float Aditivo)
        {
            _Aditivo = Aditivo;
        }

        /// <summary>
        /// Verifica se o LerValores foi setado
        /// </summary>
        /// <returns></returns>
        public bool LerValoresSetado()
        {
            return (_LerValores != null);
        }

        /// <summary>
        /// Serve para ler os valores
        /// </summary>
        public virtual void Ler()
        {
        }

        /// <summary>
        /// Serve para ler os valores
        /// </summary>
        public virtual void Ler(double Tempo)
        {
        }

        /// <summary>
        /// Serve para chamar a leitura da classe base
        /// </summary>
        protected void Lendo()
        {
            // Reads only when no Calculo is set or the communication is ECG. Otherwise Valores and
            // TotalPontosRecebidos keep their previous contents.
            if (_DadosPlotagem.Calculo == "" || _DadosPlotagem.TipoComunicacao == Geral.e_TiposComunicacao.ECG)
            {
                if (_LerValores != null)
                {
                    Valores = _LerValores(_Canal);

                    TotalPontosRecebidos = Valores.Length;

                    if (_AltaVelocidade)
                    {
                        // Each buffer is assumed to cover 100 ms, and the estimate is averaged
                        // with the previous interval. Starting from 0 with 50-point buffers: (0 +
                        // 2) / 2 = 1, then 1.5, converging on 2 ms.
                        _Intervaloms += 100f / Valores.Length;
                        _Intervaloms /= 2;
                    }
                }
            }
        }

        /// <summary>
        /// Método padrão para aplicar um filtro no buffer de dados gravados
        /// </summary>
        /// <param name="Buffer"></param>
        protected void Filtrar(ref double[] Buffer)
        {
            // Only the four Butterworth filters are applied here. MD matches no case, so the
            // buffer is left unchanged.
            if (_Filtro != e_Filtro.Nenhum && _Filtrar)
            {
                switch (_Filtro)
                {
                    case e_Filtro.PB:
                        // Assumes the buffer covers 0.1 s, so the rate is Length / 0.1. For
                        // example, 500 points gives 5000 Hz, matching the initial setting. Buffer
                        // is reassigned because FilterData returns a new array.
                        _FiltroPassaBaixa.SamplingFrequency = (1 / (0.1 / Buffer.Length));
                        Buffer = _FiltroPassaBaixa.FilterData(Buffer);
                        break;

                    case e_Filtro.PA:
                        _FiltroPassaAlta.SamplingFrequency = (1 / (0.1 / Buffer.Length));
                        Buffer = _FiltroPassaAlta.FilterData(Buffer);
                        break;

                    case e_Filtro.PF:
                        _FiltroPassaFaixa.SamplingFrequency = (1 / (0.1 / Buffer.Length));
                        Buffer = _FiltroPassaFaixa.FilterData(Buffer);
                        break;

                    case e_Filtro.CF:
                        _FiltroCortaFaixa.SamplingFrequency = (1 / (0.1 / Buffer.Length));
                        Buffer = _FiltroCortaFaixa.FilterData(Buffer);
                        break;
                }
            }
        }

        /// <summary>
        /// Aplica a soma e o fator de multiplicação
        /// </summary>
        /// <param name="Valor">Valor recebido</param>
        protected void AplicarSomaEFator(ref float Valor)
        {
            // The offset is added before the factor: (v + a) * f. For example, v = 2, a = 1, f =
            // 10 gives 30, not 21.
            Valor += _Aditivo;

            Valor *= _Fator;
        }

        /// <summary>
        /// Sinaliza, pela variável _ZerarValor, que o gráfico deve ser zerado
        /// </summary>
        public void ZerarGrafico()
        {
            // This only sets the flag; Resetar does not clear it.
            _ZerarValor = true;
        }

        /// <summary>
        /// Serve para alterar dinamicamente as propriedades dos dispositivos, cada dispositivo terá seus adendos
        /// que de preferencia devem ser documentados. Exemplo: Propriedade = Pico e Valor = True, seta o cáculo de Picos
        /// para True.
        /// </summary>
        /// <param name="Propriedade">Propriedade a ser setada</param>
        /// <param name="Valor">Valor da propriedade a ser setada</param>
        public virtual void AlterarPropriedade(string Propriedade, object Valor)
        {
        }

        #region Dispose

        /// <summary>
        /// Realiza a liberação das memórias
        /// </summary>
        public virtual void Dispose()
        {
            try
            {
                if (_FormularioEspirometria != null)
                {
                    // Closing errors are swallowed so the rest of the release still runs.
                    _FormularioEspirometria.Close();
                }
            }
            catch 
            {
            }

            try
            {
                if (_FormularioValoresInstantaneos != null)
                {
                    _FormularioValoresInstantaneos.Close();
                }
            }
            catch 
            {
            }

            _LerValores = null;
            _DadosPlotagem = null;
            _FormularioValoresInstantaneos = null;

            Valores = null;

            _ColecaoLeitura = null;

            // After this the instance can't be reused: Resetar, Dispose and the Calcular setters
            // all dereference _CalculosPicosVales.
            _CalculosPicosVales.Dispose();
            _CalculosPicosVales = null;

            if (_FiltroPassaBaixa != null)
            {
                _FiltroPassaBaixa.Dispose();
            }
            if (_FiltroPassaAlta != null)
            {
                _FiltroPassaAlta.Dispose();
            }
            if (_FiltroPassaFaixa != null)
            {
                _FiltroPassaFaixa.Dispose();
            }
            if (_FiltroCortaFaixa != null)
            {
                _FiltroCortaFaixa.Dispose();
            }
            _FiltroPassaBaixa = null;
            _FiltroPassaAlta = null;
            _FiltroPassaFaixa = null;
            _FiltroCortaFaixa = null;

            _ValorProcessado = null;
            // Clearing the event drops every subscriber, so nothing is raised after release.
            onUltimoValor = null;
        }
        #endregion
    }
}

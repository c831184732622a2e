/*
 * Reads one acquisition channel in 100 ms blocks, turns each block into time/value pairs, and
 * sends them to a plot control, to subscribers and, while recording, to a ring of memory blocks
 * and to text files. Ler queues the values left in Valores after Lendo runs. IniciarProcessamento
 * starts a worker thread on the head of that queue, and Processando filters the block and hands it
 * to SelecionarPontos. Derived channels (Calculo not empty) get ready-made pairs instead, either
 * from a clCalculoPicosVales event of another channel or from the volume and RER calculators fed
 * through RecebendoSinalProcessado. The ring of c_TotalBuffer blocks backs replotting, the
 * scroll-to-time mapping and window averages. ReservarMemoria must run before recording can fill
 * the ring, and PrepararArquivos before data or marks can reach the files.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SELLENO.Classes_Gerais;
using SELLENO.Classes_Config;
using SELLENO.Controles.Aquisicao;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using SELLENO.Classes_Gerais.Gerenciamento_Memoria;
using SELLENO.Scripts;
using SELLENO.Formularios.Aquisicao;
using System.Drawing;
using SELLENO.Idiomas.Configuracoes;
using SELLENO.Idiomas;

namespace SELLENO.Comunicacao.Leitura
{
    class Aquisicao : Base
    {
        #region Variáveis

        private double _TempoAnterior;
        private double _TempoAnterior2;
        /// <summary>
        /// True only between the first sample whose time reaches _TempoInicioGravacao and the next
        /// PararGravar; it gates ring and file writes.
        /// </summary>
        private bool _Gravando;
        /// <summary>
        /// Number of floats per ring block, so each block holds half as many time/value pairs; the
        /// constructor that takes a total may change it.
        /// </summary>
        private int _TotalPontos = 216000;
        /// <summary>
        /// Number of ring blocks; the whole ring holds c_TotalBuffer * _TotalPontos floats,
        /// 4,320,000 with the default block size.
        /// </summary>
        private const int c_TotalBuffer = 20;
        /// <summary>
        /// Each entry points into unmanaged memory from the ProtectedBuffer at the same index of
        /// _MemoriaProtegida, stored as alternating time and value floats.
        /// </summary>
        public Aquisicao.s_Buffer[] _Buffers;
        /// <summary>
        /// Keeps the ProtectedBuffer objects referenced while the s_Buffer pointers into their
        /// memory are in use.
        /// </summary>
        private ProtectedBuffer[] _MemoriaProtegida;
        /// <summary>
        /// Counted in floats, so one time/value pair moves it by two.
        /// </summary>
        private int _Posicao; //Posição de escrita do buffer
        /// <summary>
        /// Set when _QualBuffer wraps from the last block back to block 0; from then on the oldest
        /// data sits at the write position.
        /// </summary>
        private bool _Completou; //Se completou alguma vez
        private byte _QualBuffer; //Em que buffer está escrevendo
        private SELLENO.Controles.Aquisicao.Aquisicao _Controle; //Controle do canal no qual os dados serão plotados
        private int _Grafico; //A que gráfico pertence
        private int _Sequencia; //Qual sequencia o gráfico faz parte, caso esse valor esteja zerado, esse gráfico não faz parte de nenhuma sequencia
        private int _IDAquisicao; //ID do Controle no Controle da Aquisição
        private int _IDVisualizacao; //ID do Controle no Controle da Visualização
        /// <summary>
        /// Queue of blocks waiting for the worker; the head item is the one being processed. Every
        /// access here takes a lock on it.
        /// </summary>
        private ColecaoDadosRegistro _DadosRegistro;
        /// <summary>
        /// Together with the next two fields, records the oldest float left in a full ring and
        /// where it lies; refreshed after each write once the ring has wrapped.
        /// </summary>
        private float _MenorTempoBuffer;
        private int _PosicaoMenorTempo;
        private int _BufferMenorTempo;
        /// <summary>
        /// _MenorTempo and _UltimoTempo bound the stored time span that RetornarTempoScroll
        /// interpolates across.
        /// </summary>
        private float _MenorTempo;
        private float _UltimoTempo;
        /// <summary>
        /// Raised by the control's replot request and consumed by whichever thread next handles a
        /// block, which then calls ReenviandoPontos.
        /// </summary>
        private bool _ReenviarPontos;
        private string _Titulo;
        /// <summary>
        /// Restarted at the first pair of every block, so it holds the largest value of the most
        /// recent block only.
        /// </summary>
        private float _MaiorValor;
        /// <summary>
        /// Takes the value of the first pair of each block sent to the control.
        /// </summary>
        private float _UltimoValor;

        #region Calculos

        /// <summary>
        /// True only while AbrirFecharCalculosInstantaneos closes the form, so the Mostrar setters
        /// ignore changes that the close may trigger.
        /// </summary>
        private bool _FechandoValoresInstantaneos;
        /// <summary>
        /// Calculation object of another channel; its events supply the pairs for this derived
        /// channel.
        /// </summary>
        private clCalculoPicosVales _CalculosOrigem;
        private int _IndexCalculo;

        #endregion

        #region Arquivos

        /// <summary>
        /// Interval header waiting to be written; it is written once before the first data and then
        /// emptied.
        /// </summary>
        private string _Cabecalho = "";
        /// <summary>
        /// Data file of the channel; values go here while recording.
        /// </summary>
        private FileStream _Arquivo;
        private StreamWriter _Escrever;
        /// <summary>
        /// File of marks added while recording.
        /// </summary>
        private FileStream _ArquivoMarcacao;
        private StreamWriter _EscreverMarcacao;
        /// <summary>
        /// File of interval lines, opened only for high-speed channels.
        /// </summary>
        private FileStream _ArquivoTempo;
        private StreamWriter _EscreverTempo;
        /// <summary>
        /// Whether the current recording run has already written its starting Time line; cleared
        /// when an unrecorded block follows.
        /// </summary>
        private bool _GravouTempoInicial;
        /// <summary>
        /// Start time at which recording should switch on; -1 means no start is pending.
        /// </summary>
        private float _TempoInicioGravacao = -1;

        #endregion

        #region Calculos Espirometria

        public clCalculoVolume _CalculoVolume;
        public clCalculoRER _CalculoRER;

        #endregion

        #region DadosGrafico

        /// <summary>
        /// Time in ms accumulated across blocks when the interval is longer than one 100 ms block,
        /// to decide when to emit the next pair.
        /// </summary>
        private float _TempoTemporario;
        /// <summary>
        /// Camera flags passed with each plot update; SelecionarPontos clears them after one block
        /// has used them.
        /// </summary>
        private s_ReposicionarCamera _ReposicionarCamera;
        /// <summary>
        /// Set after the first derived block; from then on a block whose first pair is (0, 0) is
        /// dropped.
        /// </summary>
        private bool _ZeroJaFoi;

        #endregion

        #region Delegates

        public delegate void SinalProcessadoHandler(Aquisicao sender, float[] Sinal);
        /// <summary>
        /// Receives the first adjusted value of each raw block.
        /// </summary>
        public Scripts.scptMediaValorGrafico.InserirValorHandler ValoresMedia;
        private SinalProcessadoHandler _SinalProcessado;

        #endregion

        #region Gravacao

        /// <summary>
        /// Extra "name: text" lines added to the channel information file; locked whenever it is
        /// read or changed.
        /// </summary>
        private List<cli_InformacaoAdicional> _InformacoesAdicionaisCabecalho;

        #endregion

        #region Processamento

        /// <summary>
        /// Worker for the head of _DadosRegistro; null when no block is in progress.
        /// </summary>
        private Thread _ThreadProcessamento;

        #endregion

        #endregion

        #region Construtores/Destrutores/Dispose

        public Aquisicao(int Canal)
            : base(Canal)
        {
            IniciarParametros();
        }

        public Aquisicao(DadosComunicacao.LerValoresCanalHandler LerValores, int Canal)
            : base(LerValores, Canal)
        {
            IniciarParametros();
        }

        /// <summary>
        /// The requested total is split across the c_TotalBuffer blocks. Example: 4,320,000 gives
        /// 216000 floats per block; an odd share is rounded down to even, so no time/value pair
        /// straddles two blocks. It must be set before ReservarMemoria, which sizes the blocks
        /// from _TotalPontos.
        /// </summary>
        public Aquisicao(int Canal, int TotalPontosBuffer)
            : this(Canal)
        {
            TotalPontosBuffer /= c_TotalBuffer;
            _TotalPontos = TotalPontosBuffer - (TotalPontosBuffer % 2);
        }

        /// <summary>
        /// Shared setup for both constructors; it creates the calculators and the header list but
        /// does not allocate the ring, which is left to ReservarMemoria.
        /// </summary>
        private void IniciarParametros()
        {
            _CalculosOrigem = null;
            _DadosRegistro = new ColecaoDadosRegistro();

            _CalculoVolume = new clCalculoVolume();
            _CalculoRER = new clCalculoRER();

            _Gravando = false;
            _GravouTempoInicial = false;
            _Titulo = "";
            _ReenviarPontos = false;
            _MostrarPico = false;
            _MostrarVale = false;
            _MostrarAmplitude = false;
            _FormularioEspirometria = null;
            _FormularioValoresInstantaneos = null;

            _InformacoesAdicionaisCabecalho = new List<cli_InformacaoAdicional>();
        }

        /// <summary>
        /// Moves the write position back to the start of the ring without freeing it, so old
        /// contents are treated as empty; it also drops any pending recording start and the extra
        /// header lines.
        /// </summary>
        public override void Resetar()
        {
            base.Resetar();

            _CalculoVolume.Resetar();
            _CalculoRER.Resetar();

            _Posicao = 0;
            _Completou = false;
            _QualBuffer = 0;
            _ReenviarPontos = false;
            _TempoAnterior = 0;

            _ProximoTempoDerivada = 0;
            _IndexCalculo = 0;
            _TempoTemporario = 0;
            _MaiorValor = 0;

            _MenorTempoBuffer = 0;
            _PosicaoMenorTempo = 0;
            _BufferMenorTempo = 0;
            _ZeroJaFoi = false;

            _InformacoesAdicionaisCabecalho.Clear();
            _TempoInicioGravacao = -1;
            _MenorTempo = _UltimoTempo = 0;
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// Setting a control subscribes to its replot and filter events and hands it the callbacks
        /// for trace length, scroll time and window average. Each non-null assignment subscribes
        /// again.
        /// </summary>
        public SELLENO.Controles.Aquisicao.Aquisicao Controle
        {
            get { return _Controle; }
            set
            {
                _Controle = value;

                if (_Controle != null)
                {
                    _Controle.ReenviarPlotagem += new Controles.Aquisicao.Aquisicao.ReenviarPlotagemHandler(_Controle_ReenviarPlotagem);
                    _Controle.AtivarDesativarFiltro += new Controles.Aquisicao.Aquisicao.AtivarDesativarFiltroHandler(_Controle_AtivarDesativarFiltro);
                    //Coloca o DadosPlotagem na User Control Aquisicao
                    _Controle.DadosPlotagem = _DadosPlotagem;
                    _Controle.SetAtualizarFiltro(new AtualizarFiltroHandler(AdicionarFiltro));
                    // Capacity in floats, read from _TotalPontos at the moment of assignment; with
                    // the default size that is 20 * 216000 = 4,320,000.
                    _Controle.TamanhoTotalBuffer = c_TotalBuffer * _TotalPontos;

                    _Controle.SetRetornarTrechoTotal(new Controles.Aquisicao.Aquisicao.RetornarTrechoTotal(RetornarTrechoTotal));
                    _Controle.SetRetornarTempoScroll(new Controles.Aquisicao.Aquisicao.RetornarTempoScroll(RetornarTempoScroll));

                    _Controle.SetCalcularMediaTrecho(new Controles.Aquisicao.Aquisicao.d_MediaTrecho(Media));
                }
            }
        }

        public int Grafico
        {
            get { return _Grafico; }
            set { _Grafico = value; }
        }

        public int Sequencia
        {
            get { return _Sequencia; }
            set { _Sequencia = value; }
        }

        public int IDVisualizacao
        {
            get { return _IDVisualizacao; }
            set { _IDVisualizacao = value; }
        }

        public int IDAquisicao
        {
            get { return _IDAquisicao; }
            set { _IDAquisicao = value; }
        }

        /// <summary>
        /// Counts queued blocks, including the one the worker is processing.
        /// </summary>
        public int RegistrosRestantes
        {
            get { return _DadosRegistro.Count; }
        }

        /// <summary>
        /// Falls back to black when there is no plot configuration yet.
        /// </summary>
        public System.Drawing.Color CorTracadoPadrao
        {
            get
            {
                if ((_DadosPlotagem != null) && (_DadosPlotagem.ConfigGrafico != null))
                {
                    return _DadosPlotagem.ConfigGrafico.CorTracado;
                }
                else
                {
                    return System.Drawing.Color.Black;
                }
            }
        }

        #endregion

        #region Atribuições
        #region Gravacao
        public override bool Gravando
        {
            get { return _Gravando; }
        }
        #endregion

        /// <summary>
        /// Besides storing the value, pushes it to the control and sets the control's ECG,
        /// spirometer and gas-meter flags; a gas meter counts only on channel "1" or "3".
        /// </summary>
        public override DadosPlotagem DadosPlotagem
        {
            get { return base.DadosPlotagem; }
            set
            {
                base.DadosPlotagem = value;
                if (value != null)
                {
                    _Titulo = _DadosPlotagem.ConfigGrafico.Titulo;
                    if (_Controle != null)
                    {
                        _Controle.DadosPlotagem = value;
                        _Controle.ECG = (_DadosPlotagem.TipoComunicacao == Geral.e_TiposComunicacao.ECG);
                        _Controle.Espirometria = ((_DadosPlotagem.DadosComunicacao != null) && (_DadosPlotagem.DadosComunicacao.TipoInterface == TratarInterfaces.e_TiposInterfaces.Espirometro));
                        _Controle.MedidorGases = ((_DadosPlotagem.DadosComunicacao != null) && (_DadosPlotagem.DadosComunicacao.TipoInterface == TratarInterfaces.e_TiposInterfaces.MedidorGas) && ((_DadosPlotagem.Canal == "1") || (_DadosPlotagem.Canal == "3")));
                        // Only channel "1" of a goniometer interface with no calculation sets up
                        // the goniometer on the control.
                        if ((_DadosPlotagem.DadosComunicacao != null) && (_DadosPlotagem.DadosComunicacao.TipoInterface == TratarInterfaces.e_TiposInterfaces.Goniometro) && (_DadosPlotagem.Calculo == "") && (_DadosPlotagem.Canal == "1"))
                        {
                            _Controle.SetarGoniometro(int.Parse(_DadosPlotagem.Canal), _DadosPlotagem.Grafico, _DadosPlotagem.DadosComunicacao.Porta);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Forwards the reading collection to the control as well when one is attached.
        /// </summary>
        public override Colecao ColecoaLeitura
        {
            get
            {
                return base.ColecoaLeitura;
            }
            set
            {
                base.ColecoaLeitura = value;
                if (_Controle != null)
                {
                    _Controle.ColecaoLeitura = value;
                }
            }
        }

        /// <summary>
        /// Each assignment rewrites the channel information file at once with the new title.
        /// </summary>
        public string Titulo
        {
            get { return _Titulo; }
            set
            {
                _Titulo = value;
                GravarInformacoes();
            }
        }

        /// <summary>
        /// Returns the sample interval in milliseconds, not a rate per second.
        /// </summary>
        public double Taxa
        {
            get { return _Intervaloms; }
        }

        #endregion

        #region Botoes

        /// <summary>
        /// This and the other Mostrar setters mirror the flag into DadosPlotagem where it has a
        /// matching field, then recompute which calculations run.
        /// </summary>
        public bool MostrarPico
        {
            get { return _MostrarPico; }
            set
            {
                if (_FechandoValoresInstantaneos)
                {
                    return;
                }

                _MostrarPico = value;


                if (_DadosPlotagem != null)
                {
                    _DadosPlotagem.MostrarPico = value;
                }

                AtivarDesativarCalculos();
            }
        }

        /// <summary>
        /// Unhooks the handlers added when the form was opened. The key handler belongs to the form
        /// four parents above the control; any failure is swallowed so the field is still cleared.
        /// </summary>
        private void _FormularioValor_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (sender == _FormularioValoresInstantaneos)
            {
                try
                {
                    _FormularioValoresInstantaneos.FormClosed -= new FormClosedEventHandler(_FormularioValor_FormClosed);

                    _FormularioValoresInstantaneos.KeyDown -= new KeyEventHandler(((Formularios.Aquisicao.Aquisicao)(_Controle.Parent.Parent.Parent.Parent)).Aquisicao_KeyDown);
                }
                catch
                {
                }

                _FormularioValoresInstantaneos = null;
            }

            // Runs for any sender, so the active calculations are recomputed after each close.
            AtivarDesativarCalculos();
        }

        public bool MostrarVale
        {
            get { return _MostrarVale; }
            set
            {
                if (_FechandoValoresInstantaneos)
                {
                    return;
                }

                _MostrarVale = value;
                if (_DadosPlotagem != null)
                {
                    _DadosPlotagem.MostrarVale = value;
                }
                AtivarDesativarCalculos();
            }
        }

        public bool MostrarAmplitude
        {
            get { return _MostrarAmplitude; }
            set
            {
                if (_FechandoValoresInstantaneos)
                {
                    return;
                }

                _MostrarAmplitude = value;
                if (_DadosPlotagem != null)
                {
                    _DadosPlotagem.MostrarAmplitude = value;
                }
                AtivarDesativarCalculos();
            }
        }

        public bool MostrarFrequenciaPicos
        {
            get { return _MostrarFrequenciaPico; }
            set
            {
                if (_FechandoValoresInstantaneos)
                {
                    return;
                }

                _MostrarFrequenciaPico = value;
                if (_DadosPlotagem != null)
                {
                    _DadosPlotagem.MostrarFrequencia = value;
                }
                AtivarDesativarCalculos();
            }
        }

        /// <summary>
        /// Unlike the peak, valley and amplitude setters, this one and MostrarPressaoMedia store
        /// the flag only locally.
        /// </summary>
        public bool MostrarFrequenciaVales
        {
            get { return _MostrarFrequenciaVale; }
            set
            {
                if (_FechandoValoresInstantaneos)
                {
                    return;
                }

                _MostrarFrequenciaVale = value;
                AtivarDesativarCalculos();
            }
        }

        public bool MostrarPressaoMedia
        {
            get { return _MostrarPressaoMedia; }
            set
            {
                if (_FechandoValoresInstantaneos)
                {
                    return;
                }

                _MostrarPressaoMedia = value;
                AtivarDesativarCalculos();
            }
        }

        /// <summary>
        /// Not blocked while the form is closing, unlike the Mostrar setters.
        /// </summary>
        public bool FrequenciaEmBPM
        {
            get { return _FrequenciaEmBPM; }
            set
            {
                _FrequenciaEmBPM = value;
                AtivarDesativarCalculos();
            }
        }

        /// <summary>
        /// Reads false while the form is being closed, even before the field is cleared.
        /// </summary>
        public bool FormularioCalculosAberto
        {
            get { return ((_FormularioValoresInstantaneos != null) && (_FechandoValoresInstantaneos == false)); }
        }
        #endregion

        #region Valores do sinal
        public float MaiorValor
        {
            get { return _MaiorValor; }
        }

        public float UltimoValor
        {
            get { return _UltimoValor; }
        }

        public clCalculoVolume CalculoVolume
        {
            get { return _CalculoVolume; }
        }
        #endregion

        #region DadosGrafico
        public s_ReposicionarCamera ReposicionarCamera
        {
            get { return _ReposicionarCamera; }
            set { _ReposicionarCamera = value; }
        }
        #endregion

        /// <summary>
        /// Picks which result event of the source object feeds this channel from the calculation
        /// code; "calculo1" listens to both peak and valley frequency. It reads _DadosPlotagem, so
        /// that must be set first, and a null value subscribes nothing.
        /// </summary>
        public clCalculoPicosVales CalculosOrigem
        {
            get { return _CalculosOrigem; }
            set
            {
                _CalculosOrigem = value;
                if (value != null)
                {
                    if (_DadosPlotagem.Calculo == "calculo3")
                    {
                        CalcularPicos = true;
                        _CalculosOrigem.onPicos += new clCalculoPicosVales.d_ValoresEncontrados(_CalculosOrigem_onCalculoRecebido);
                    }
                    else if (_DadosPlotagem.Calculo == "calculo4")
                    {
                        CalcularVales = true;
                        _CalculosOrigem.onVales += new clCalculoPicosVales.d_ValoresEncontrados(_CalculosOrigem_onCalculoRecebido);
                    }
                    else if (_DadosPlotagem.Calculo == "calculo5")
                    {
                        CalcularAmplitudes = true;
                        _CalculosOrigem.onAmplitude += new clCalculoPicosVales.d_ValoresEncontrados(_CalculosOrigem_onCalculoRecebido);
                    }
                    else if (_DadosPlotagem.Calculo == "calculo1")
                    {
                        CalcularFreqPicos = true;
                        _CalculosOrigem.onFrequenciaPico += new clCalculoPicosVales.d_ValoresEncontrados(_CalculosOrigem_onCalculoRecebido);
                        _CalculosOrigem.onFrequenciaVale += new clCalculoPicosVales.d_ValoresEncontrados(_CalculosOrigem_onCalculoRecebido);
                    }
                    else if (_DadosPlotagem.Calculo == "calculo2")
                    {
                        CalcularMedias = true;
                        _CalculosOrigem.onPressaoMedia += new clCalculoPicosVales.d_ValoresEncontrados(_CalculosOrigem_onCalculoRecebido);
                    }
                    else if (_DadosPlotagem.Calculo == "calculo6")
                    {
                        CalcularDerivada = true;
                        _CalculosOrigem.onDerivada += new clCalculoPicosVales.d_ValoresEncontrados(_CalculosOrigem_onCalculoRecebido);
                    }
                    else if (_DadosPlotagem.Calculo == "calculo7")
                    {
                        CalcularIntegral = true;
                        _CalculosOrigem.onIntegral += new clCalculoPicosVales.d_ValoresEncontrados(_CalculosOrigem_onCalculoRecebido);
                    }
                }
            }
        }

        /// <summary>
        /// Handles a derived channel on the thread that raises the source event, bypassing the
        /// worker queue. Valores is a list of time/value pairs, so even indexes are times.
        /// </summary>
        private void _CalculosOrigem_onCalculoRecebido(float[] Valores)
        {
            if ((Valores == null) || (Valores.Length == 0))
            {
                return;
            }

            StringBuilder Sb = new StringBuilder();

            s_ReposicionarCamera Reposicionar = this._ReposicionarCamera;

            // A pending replot request is served here too, before the new pairs are sent.
            if (_ReenviarPontos)
            {
                _ReenviarPontos = false;
                ReenviandoPontos();
            }

            // A zero request shifts the offset by the first value of the block, except for
            // integrals ("calculo7"); for example a first value of 2.5 and an offset of 0 give an
            // offset of -2.5.
            if (_ZerarValor)
            {
                _ZerarValor = false;
                if (_DadosPlotagem.Calculo != "calculo7")
                {
                    _Aditivo += Valores[1] * -1;
                }
            }

            float[] New = new float[Valores.Length];

            float Y;


            // Steps over pairs: Valores[i] is a time and Valores[i + 1] its value.
            for (int i = 0; i < Valores.Length; i += 2)
            {
                if ((_Filtrar) && (_FiltroMedia != null) && (_Filtro == e_Filtro.MD))
                {
                    Y = _FiltroMedia.Calcular(Valores[i + 1]);
                }
                else
                {
                    Y = Valores[i + 1];
                }
                AplicarSomaEFator(ref Y);

                // Recording starts at the first pair whose time reaches the requested start, and
                // the pending start is cleared.
                if ((_TempoInicioGravacao >= 0) && (_Gravando == false) && (Valores[i] >= _TempoInicioGravacao))
                {
                    _Gravando = true;
                    _TempoInicioGravacao = -1;
                }

                // Derivative, integral, volume and RER codes write only values; other derived
                // channels also write a Time line per pair.
                if ((((_DadosPlotagem.Calculo.ToLower() != "calculo6") && (_DadosPlotagem.Calculo.ToLower() != "calculo7")) && (_DadosPlotagem.Calculo.ToLower() != "calculo8")) && (_DadosPlotagem.Calculo.ToLower() != "calculo9"))
                {
                    Sb.AppendLine("Time: " + Valores[i].ToString("#0.000") + " ms");
                }
                Sb.AppendLine(Y.ToString("##0.000"));
                New[i] = Valores[i];
                New[i + 1] = Y;

                if ((i == 0) || (_MaiorValor < Y))
                {
                    _MaiorValor = Y;
                }
            }

            if (Valores.Length > 0)
            {
                _ZeroJaFoi = true;
            }
            

            // Pairs reach the ring and the file only while recording; the interval header is
            // written once, followed by the time of the first pair.
            if (_Gravando)
            {
                AdicionarBuffer(New);
                if (_Escrever != null)
                {
                    if (_Cabecalho != "")
                    {
                        _Escrever.WriteLine(_Cabecalho);
                        _Escrever.WriteLine("Time: " + New[0].ToString("#0.000") + " ms");
                        _Cabecalho = "";
                    }

                    if (Sb.ToString() != "")
                    {
                        _Escrever.Write(Sb.ToString());
                    }

                    _Escrever.Flush();
                }
            }

            //Envia pro canal de plotagem
            _Controle.Atualizar(New, _Gravando, _IDAquisicao, _IDVisualizacao, Reposicionar);

            // Plotted and passed to subscribers whether or not the channel is recording.
            InvokeSinalProcessado(New);

            // Keeps the value of the first pair of the block.
            if (New.Length >= 2)
            {
                _UltimoValor = New[1];
            }
        }

        #region Métodos SinalProcessado
        /// <summary>
        /// The invocation list runs in order; an exception from one handler skips the later ones
        /// and is dropped here.
        /// </summary>
        private void InvokeSinalProcessado(float[] Sinal)
        {
            try
            {
                if (_SinalProcessado != null)
                {
                    _SinalProcessado(this, Sinal);
                }
            }
            catch
            {
            }
        }

        public void SetLerSinalProcessado(SinalProcessadoHandler Metodo)
        {
            _SinalProcessado += Metodo;
        }

        public void RemoveSinalProcessado(SinalProcessadoHandler Metodo)
        {
            _SinalProcessado -= Metodo;
        }
        #endregion

        /// <summary>
        /// Runs InvokeLendo synchronously on the caller's thread; the delegate adds no asynchrony.
        /// </summary>
        public override void Ler(double Tempo)
        {
            LendoHandler Lendo = new LendoHandler(InvokeLendo);
            Lendo(Tempo);
        }

        private delegate void LendoHandler(double Tempo);

        /// <summary>
        /// Queues one block read from the device and then advances the worker. A derived channel
        /// fed by another channel's events discards the read values, since its pairs arrive through
        /// _CalculosOrigem_onCalculoRecebido instead.
        /// </summary>
        private void InvokeLendo(double Tempo)
        {
            String Calculo = "";

            try
            {
                Lendo();

                if (_DadosPlotagem.Calculo != "")
                {
                    if ((_CalculosOrigem != null) || (_DadosPlotagem.TipoComunicacao == Geral.e_TiposComunicacao.ECG))
                    {
                        // ECG keeps its read samples; for any other source channel the block is
                        // emptied so nothing is queued.
                        if (_DadosPlotagem.TipoComunicacao != Geral.e_TiposComunicacao.ECG)
                        {
                            Valores = new double[0];
                        }

                        int i = 0;

                        // Turns ECG samples into pairs spread evenly over 100 ms; for example 50
                        // samples give a 2 ms step, so the pairs run (Tempo, v0), (Tempo + 2, v1)
                        // and so on.
                        if ((_DadosPlotagem.Calculo == "calculo1") && (_DadosPlotagem.TipoComunicacao == Geral.e_TiposComunicacao.ECG))
                        {
                            float Intervalo = 100 / Convert.ToSingle(Valores.Length);

                            double[] NewArray = new double[Valores.Length * 2];
                            double Y = Tempo;

                            for (int j = 0; j < Valores.Length; j++)
                            {
                                NewArray[j * 2] = Y;
                                NewArray[(j * 2) + 1] = Valores[j];

                                Y += Intervalo;
                            }

                            Valores = NewArray;
                        }

                        Calculo = _DadosPlotagem.Calculo;

                        _IndexCalculo = i;
                    }
                    else if (_DadosPlotagem.Calculo == "calculo8")
                    {
                        // Volume output is built from inputs that RecebendoSinalProcessado adds
                        // under the same lock.
                        lock (_CalculoVolume)
                        {
                            Valores = _CalculoVolume.Calcular();
                        }
                        Calculo = _DadosPlotagem.Calculo;

                        _IndexCalculo = 0;
                    }
                    else if (_DadosPlotagem.Calculo == "calculo9")
                    {
                        lock (_CalculoRER)
                        {
                            Valores = _CalculoRER.Calcular();
                        }
                        Calculo = _DadosPlotagem.Calculo;

                        _IndexCalculo = 0;
                    }
                }

                // Only a non-empty block is queued; it records the recording flag as it stands
                // now, and SelecionarPontos later uses that copy.
                if (Valores.Length != 0)
                {
                    DadosProcessarAquisicao Dados = new DadosProcessarAquisicao();
                    Dados.ArrayY = Valores;
                    Dados.TempoInicial = Tempo;
                    Dados.Gravar = _Gravando;
                    Dados.Calculo = Calculo;

                    lock (_DadosRegistro)
                    {
                        _DadosRegistro.Add(Dados);
                    }
                    Dados = null;
                }

                // Called after every read, so the worker advances one step per read even when
                // nothing was queued.
                IniciarProcessamento();
            }//try
            catch
            {
            }
        }

        /// <summary>
        /// Meant to be subscribed with SetLerSinalProcessado on source channels. For volume, sender
        /// channel "1" or "3" supplies percentages and "2" supplies flow; for RER, the sender's
        /// CanalCO2 decides between VO2 and VCO2.
        /// </summary>
        public void RecebendoSinalProcessado(Aquisicao sender, float[] Sinal)
        {
            if (this.DadosPlotagem.Calculo == "calculo8")
            {
                lock (_CalculoVolume)
                {
                    if (sender.DadosPlotagem.Canal == "1")
                    {
                        _CalculoVolume.AdicionarPorcentagem(Sinal);
                    }
                    else if (sender.DadosPlotagem.Canal == "2")
                    {
                        _CalculoVolume.AdicionarFluxo(Sinal);
                    }
                    else if (sender.DadosPlotagem.Canal == "3")
                    {
                        _CalculoVolume.AdicionarPorcentagem(Sinal);
                    }
                }
            }
            else if (this.DadosPlotagem.Calculo == "calculo9")
            {
                if (sender.CalculoVolume.CanalCO2 == false)
                {
                    _CalculoRER.AdicionarVO2(Sinal);
                }
                else if (sender.CalculoVolume.CanalCO2 == true)
                {
                    _CalculoRER.AdicionarVCO2(Sinal);
                }
            }
        }

        #region Métodos de Arquivos

        /// <summary>
        /// Creates the data and mark files, plus the time file on high-speed channels, all named
        /// after the channel index and overwritten if present. On failure only the data file fields
        /// are cleared and false is returned; on success the interval header is queued and the
        /// information file is written again.
        /// </summary>
        public bool PrepararArquivos()
        {
            _Cabecalho = "";

            try
            {
                _Arquivo = new FileStream(UsoGeral.PastaTemporariaGravacaoCanais(true) + "\\Channel" + Index.ToString() + ".txt", FileMode.Create);
                _Escrever = new StreamWriter(_Arquivo);

                _ArquivoMarcacao = new FileStream(UsoGeral.PastaTemporariaGravacaoMarcacoes(true) + "\\Channel" + Index.ToString() + ".txt", FileMode.Create);
                _EscreverMarcacao = new StreamWriter(_ArquivoMarcacao);

                if (_AltaVelocidade)
                {
                    _ArquivoTempo = new FileStream(UsoGeral.PastaTemporariaGravacaoInformacoesGerais(true) + "\\TChannel" + Index.ToString() + ".txt", FileMode.Create);
                    _EscreverTempo = new StreamWriter(_ArquivoTempo);
                }

                this.GravarInformacoes();
            }
            catch (Exception)
            {
                _Arquivo = null;
                _Escrever = null;
                return false;
            }

            // For example an interval of 0.5 gives "Interval: 0.500 ms".
            _Cabecalho = "Interval: " + _Intervaloms.ToString("#0.000") + " ms";
            _GravouTempoInicial = false;

            this.GravarInformacoes();

            return true;
        }

        /// <summary>
        /// Disposes each writer before its stream; every step has its own try so one failure does
        /// not leave the others open.
        /// </summary>
        public void FinalizarAquivos()
        {
            if (_Escrever != null)
            {
                try
                {
                    _Escrever.Dispose();
                    _Escrever = null;
                }
                catch
                {
                }
            }
            if (_Arquivo != null)
            {
                try
                {
                    _Arquivo.Dispose();
                    _Arquivo = null;
                }
                catch
                {
                }
            }
            if (_EscreverMarcacao != null)
            {
                try
                {
                    _EscreverMarcacao.Dispose();
                    _EscreverMarcacao = null;
                }
                catch
                {
                }
            }
            if (_ArquivoMarcacao != null)
            {
                try
                {
                    _ArquivoMarcacao.Dispose();
                    _ArquivoMarcacao = null;
                }
                catch
                {
                }
            }
            if (_EscreverTempo != null)
            {
                try
                {
                    _EscreverTempo.Dispose();
                    _EscreverTempo = null;
                }
                catch
                {
                }
            }
            if (_ArquivoTempo != null)
            {
                try
                {
                    _ArquivoTempo.Dispose();
                    _ArquivoTempo = null;
                }
                catch
                {
                }
            }
        }
        #endregion
        #region Métodos Gravação

        /// <summary>
        /// Does not record at once: it stores the start time, and the first block or pair whose
        /// time reaches it switches _Gravando on.
        /// </summary>
        public void Gravar(UInt64 TempoInicio)
        {
            //Muda a cor do gráfico para gravando
            if (_Controle != null)
            {
                _Controle.Gravar(_IDAquisicao, _DadosPlotagem.ConfigGrafico.CorGravando);
            }

            _TempoInicioGravacao = TempoInicio;
        }

        /// <summary>
        /// Stops at once and drops any pending start.
        /// </summary>
        public void PararGravar()
        {
            //Muda a cor do gráfico para normal
            if (_Controle != null)
            {
                _Controle.PararGravacao(_IDAquisicao, _DadosPlotagem.ConfigGrafico.CorTracado);
            }

            _Gravando = false;
            _TempoInicioGravacao = -1;
        }
        #endregion

        /// <summary>
        /// One extra step of the worker cycle, so queued blocks keep moving without a new read.
        /// </summary>
        public void FinalizarProcessamento()
        {
            IniciarProcessamento();
        }
        #region Threads

        /// <summary>
        /// Advances the worker one step per call. A stopped thread has its item removed from the
        /// head of the queue and is discarded, an unstarted one is started, and then, if no thread
        /// remains and the queue is not empty, a new one starts on the head. A running thread is
        /// left alone.
        /// </summary>
        private void IniciarProcessamento()
        {
            lock (_DadosRegistro)
            {
                if (_ThreadProcessamento != null)
                {
                    if (_ThreadProcessamento.ThreadState == ThreadState.Stopped)
                    {
                        if (_DadosRegistro.Count > 0)
                        {
                            _DadosRegistro.RemoveAt(0);
                        }

                        _ThreadProcessamento = null;
                    }
                    else if (_ThreadProcessamento.ThreadState == ThreadState.Unstarted)
                    {
                        _ThreadProcessamento.Start();
                    }
                }

                if ((_ThreadProcessamento == null) && (_DadosRegistro.Count > 0))
                {
                    _ThreadProcessamento = new Thread(new ParameterizedThreadStart(Processando));
                    _ThreadProcessamento.Start(_DadosRegistro[0]);
                }
            }
        }

        /// <summary>
        /// Worker body: filters the block unless the origin is "origem3", then resamples and sends
        /// it. Exceptions are swallowed and the thread ends either way, so the next
        /// IniciarProcessamento still removes its item.
        /// </summary>
        private void Processando(Object Dados)
        {
            try
            {
                DadosProcessarAquisicao Dados2 = (DadosProcessarAquisicao)Dados;

                if (_DadosPlotagem.Origem != "origem3")
                {
                    Filtrar(ref Dados2.ArrayY);
                }

                SelecionarPontos(Dados2);

                Dados = null;

                // When a replot is pending, ReenviandoPontos marks the head item done itself and
                // starts the next step.
                if (_ReenviarPontos)
                {
                    _ReenviarPontos = false;
                    ReenviandoPontos();
                }
                else
                {
                    lock (_DadosRegistro)
                    {
                        Dados2.Processado = true;
                        _DadosRegistro.Processando = false;
                    }
                }

                Dados2 = null;
            }//try
            catch
            {
            }
        }

        /// <summary>
        /// Stamps the mark with this channel's index and writes it to the mark file only while
        /// recording; the mark goes to the control either way.
        /// </summary>
        public void AdicionarMarcacao(Marcacoes.Marcacao Marcacao)
        {
            try
            {
                if (Marcacao != null)
                {
                    Marcacao.Canal = _Index;
                }

                if ((_Gravando && _ArquivoMarcacao != null) && _EscreverMarcacao != null)
                {
                    _EscreverMarcacao.WriteLine(Marcacao.ToString());
                    _EscreverMarcacao.Flush();
                }

                _Controle.AdicionarMarcacao(Marcacao, _IDAquisicao, _IDVisualizacao);
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region Processamento do Sinal

        #region Métodos para os canais
        /// <summary>
        /// Turns one 100 ms block starting at Dados.TempoInicial into time/value pairs. A raw block
        /// follows one of three paths: resampling to the set interval, emitting at most one pair
        /// when the interval is longer than a block, or decimating on high-speed channels. A
        /// derived block already holds pairs. Every sample value still goes to the data file text.
        /// </summary>
        private double[] SelecionarPontos(DadosProcessarAquisicao Dados)
        {
            //Variáveis da repetição
            float Tempo = 0;
            int PosicaoTempo = 0;
            float Dif = 0;
            StringBuilder Sb = new StringBuilder();
            float Y;

            double[] New = new double[0];

            float Pos;
            // True until the first adjusted value of the block has gone to ValoresMedia.
            bool Media = ValoresMedia != null;
            s_ReposicionarCamera Reposicionar = this._ReposicionarCamera;
            int Total = 0;

            try
            {
                if (Dados.Calculo == "")
                {
                    //Soma o valor que eu devo subtrair, caso o valor não chegue em zero volts
                    if (_ZerarValor)
                    {
                        // Sets the offset so that the first raw sample plus offset is zero: a
                        // sample of 1.2 with an offset of 0.3 gives 0.3 - 1.5 = -1.2.
                        _ZerarValor = false;
                        _Aditivo += (float)((Dados.ArrayY[0] + _Aditivo) * -1);
                    }

                    // On raw data, recording starts at whole-block granularity.
                    if (_TempoInicioGravacao >= 0)
                    {
                        if (Dados.TempoInicial >= _TempoInicioGravacao)
                        {
                            _TempoInicioGravacao = -1;
                            _Gravando = true;
                        }
                    }

                    if (_AltaVelocidade)
                    {
                        Total = Dados.ArrayY.Length;
                        // High-speed channels derive the interval from the block length: 1000
                        // samples in 100 ms give 0.1 ms.
                        _Intervaloms = 100f / Dados.ArrayY.Length;
                    }
                    else
                    {
                        // Output pairs per block; an interval of 2 ms gives 50.
                        Total = (int)(Math.Round(100f / _Intervaloms));
                        New = new double[Total];
                    }

                    float[] New2 = new float[0];
                    // Spacing in ms between raw samples, taking the block as 100 ms over Length -
                    // 1 gaps; 11 samples give 10 ms. A block of fewer than two samples produces no
                    // pairs.
                    Y = (float)(Dados.ArrayY.Length - 1f);

                    if (Y > 0)
                    {
                        Y = 100f / Y;
                        if (!_AltaVelocidade)
                        {
                            New2 = new float[Total * 2];
                            if (_Intervaloms <= 100)
                            {
                                for (int i = 0; i < Total; i++)
                                {
                                    PosicaoTempo = i * 2;
                                    // Index of the raw sample nearest to the output time. With Y =
                                    // 10 and a 2 ms interval, output time 6 picks sample
                                    // round(0.6) = 1, and time 98 picks sample 10, the last one.
                                    Dif = (float)(Math.Round(Tempo / Y));

                                    // Channel "1" of a goniometer is averaged whenever filtering
                                    // is on, whatever filter type is chosen.
                                    if ((_Filtrar) && (_FiltroMedia != null) && ((_Filtro == e_Filtro.MD) || ((_DadosPlotagem.DadosComunicacao.TipoInterface == TratarInterfaces.e_TiposInterfaces.Goniometro) && (_DadosPlotagem.Canal == "1"))))
                                    {
                                        Pos = _FiltroMedia.Calcular((float)Dados.ArrayY[(int)Dif]);
                                    }
                                    else
                                    {
                                        Pos = (float)Dados.ArrayY[(int)Dif];
                                    }

                                    AplicarSomaEFator(ref Pos);

                                    if (Media)
                                    {
                                        Media = false;
                                        if (ValoresMedia != null)
                                        {
                                            ValoresMedia(Pos);
                                        }
                                    }

                                    New2[PosicaoTempo] = Tempo + (float)Dados.TempoInicial;
                                    New2[PosicaoTempo + 1] = Pos;

                                    // A final pair of exactly (0, 0) is replaced by a copy of the
                                    // pair before it.
                                    if ((New2[PosicaoTempo] == 0) && (New2[PosicaoTempo + 1] == 0) && (i == Total - 1) && (PosicaoTempo >= 2) && (PosicaoTempo > 0))
                                    {
                                        New2[PosicaoTempo] = New2[PosicaoTempo - 2];
                                        New2[PosicaoTempo + 1] = New2[PosicaoTempo - 1];
                                    }

                                    Sb.AppendLine(Pos.ToString("##0.000"));
                                    // Every resampled pair feeds peak and valley detection.
                                    _CalculosPicosVales.Calcular(New2[PosicaoTempo], New2[PosicaoTempo + 1]);
                                    // New holds only values; its last entry becomes
                                    // _UltimoValorRecebido.
                                    New[i] = Pos;
                                    Tempo += _Intervaloms;

                                    if ((i == 0) || (_MaiorValor < Pos))
                                    {
                                        _MaiorValor = Pos;
                                    }
                                }
                            }
                            else
                            {
                                // Interval longer than a block: a pair is emitted when the
                                // accumulated time reaches the interval, or at the very first
                                // sample of a run starting at time 0. New2 is replaced on each
                                // emission, so at most one pair leaves per block. With Y = 10 and
                                // an interval of 250, blocks add 110 ms each, and the next pair
                                // after time 0 comes at the fourth sample of the third block.
                                New2 = new float[0];
                                for (int i = 0; i < Dados.ArrayY.Length; i++)
                                {
                                    if (((i == 0) && (Dados.TempoInicial == 0)) || (_Intervaloms <= _TempoTemporario))
                                    {
                                        if ((_Filtrar) && (_FiltroMedia != null) && (_Filtro == e_Filtro.MD))
                                        {
                                            Pos = _FiltroMedia.Calcular((float)Dados.ArrayY[i]);
                                        }
                                        else
                                        {
                                            Pos = (float)Dados.ArrayY[i];
                                        }

                                        AplicarSomaEFator(ref Pos);

                                        if (Media)
                                        {
                                            Media = false;
                                            if (ValoresMedia != null)
                                            {
                                                ValoresMedia(Pos);
                                            }
                                        }

                                        New2 = new float[2];
                                        New2[0] = (float)Dados.TempoInicial + (i * Y);
                                        New2[1] = Pos;

                                        _CalculosPicosVales.Calcular(New2[0], New2[1]);

                                        Sb.AppendLine(Pos.ToString("##0.000"));

                                        _TempoTemporario = 0;

                                        if ((i == 0) || (_MaiorValor < Pos))
                                        {
                                            _MaiorValor = Pos;
                                        }
                                    }

                                    _TempoTemporario += Y;
                                }
                            }
                        }
                        else
                        {
                            // Keeps one sample in Div: an interval of 0.1 ms gives Div = 10, so
                            // 1000 samples yield 100 pairs. Total2 is worked out before Div is
                            // raised to at least 1 and is capped at Total, so an interval of 2 ms
                            // keeps every sample.
                            double Div = 1f / _Intervaloms;
                            double Total2 = Total / Convert.ToDouble(Div);

                            if (Total < Total2)
                            {
                                Total2 = Total;
                            }

                            if (Div < 1)
                            {
                                Div = 1d;
                            }

                            New2 = new float[(int)Math.Ceiling(Total2) * 2];
                            PosicaoTempo = 0;

                            for (int i = 0; i < Total; i++)
                            {
                                if ((_Filtrar) && (_FiltroMedia != null) && (_Filtro == e_Filtro.MD))
                                {
                                    Pos = _FiltroMedia.Calcular((float)Dados.ArrayY[i]);
                                }
                                else
                                {
                                    Pos = (float)Dados.ArrayY[i];
                                }

                                AplicarSomaEFator(ref Pos);

                                if (Media)
                                {
                                    Media = false;
                                    if (ValoresMedia != null)
                                    {
                                        ValoresMedia(Pos);
                                    }
                                }

                                if ((i == 0) || ((i % (int)Div) == 0))
                                {
                                    // Rounding can make the modulo test pass more often than
                                    // Total2 allows, so extra pairs are dropped.
                                    if (PosicaoTempo <= New2.Length - 2)
                                    {
                                        New2[PosicaoTempo] = Tempo + (float)Dados.TempoInicial;
                                        New2[PosicaoTempo + 1] = Pos;
                                        PosicaoTempo += 2;
                                    }
                                }

                                // The file gets every sample, while the plot gets only the
                                // decimated pairs.
                                Sb.AppendLine(Pos.ToString("##0.000"));

                                Tempo += _Intervaloms;

                                if ((i == 0) || (_MaiorValor < Pos))
                                {
                                    _MaiorValor = Pos;
                                }
                            }//for i
                        }//else
                    }

                    // Moves the block time to its end; for example a block starting at 900 becomes
                    // 1000 for the time-file check below.
                    Dados.TempoInicial += 100;
                    if (New2.Length > 0)
                    {
                        if (New2.Length >= 2)
                        {
                            _UltimoValor = New2[1];
                            AtualizarValorProcessado(New2[0], New2[1]);
                            InvokeUltimoValor(_UltimoValor);
                        }

                        //Envia pro canal de plotagem
                        _Controle.Atualizar(New2, Dados.Gravar, _IDAquisicao, _IDVisualizacao, Reposicionar);

                        InvokeSinalProcessado(New2);

                        // Uses the flag captured when the block was queued, so a block that
                        // switched _Gravando on above is plotted but not stored.
                        if (Dados.Gravar)
                        {
                            AdicionarBuffer(New2);
                            if (_AltaVelocidade)
                            {
                                try
                                {
                                    if (_EscreverTempo != null)
                                    {
                                        // The interval line is rewritten at block end times 1000,
                                        // 3000 and 5000, at multiples of 10000, or when the
                                        // previous block was not recorded.
                                        if (((((Dados.TempoInicial == 1000) || (Dados.TempoInicial == 3000)) || (Dados.TempoInicial == 5000)) || ((Dados.TempoInicial % 10000) == 0)) || !_AnteriorGravado)
                                        {
                                            _EscreverTempo.WriteLine("Interval: " + _Intervaloms.ToString("0.000") + "ms");
                                            _EscreverTempo.Flush();
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            if (_Escrever != null)
                            {
                                // The first recorded block of a run writes the header, if still
                                // pending, and the time of its first pair.
                                if (_GravouTempoInicial == false)
                                {
                                    _GravouTempoInicial = true;

                                    if (_Cabecalho != "")
                                    {
                                        _Escrever.WriteLine(_Cabecalho);
                                    }
                                    _Cabecalho = "";
                                    _Escrever.WriteLine("Time: " + New2[0].ToString("#0.000") + " ms");
                                }

                                if (Sb.ToString() != "")
                                {
                                    _Escrever.Write(Sb.ToString());
                                }

                                _Escrever.Flush();
                            }
                        }
                        _AnteriorGravado = Dados.Gravar;

                        // An unrecorded block resets the flag, so the next recording run writes a
                        // new Time line; the Interval header is not repeated because it was
                        // emptied.
                        if (((Dados.Gravar == false) && (_GravouTempoInicial)))
                        {
                            _GravouTempoInicial = false;
                        }
                    }

                    // Closes the derivative and integral sums for this block.
                    _CalculosPicosVales.FinalizarDerivada();
                    _CalculosPicosVales.FinalizarIntegral();
                }//if calculo == ""
                else
                {
                    //Soma o valor que eu devo subtrair, caso o valor não chegue em zero volts
                    if (_ZerarValor)
                    {
                        // Same offset rule as the event handler: shift by the first value, except
                        // for integrals.
                        _ZerarValor = false;
                        if (Dados.Calculo != "calculo7")
                        {
                            _Aditivo += (float)(Dados.ArrayY[1] * -1);
                        }
                    }

                    // After the first derived block, one whose first pair is (0, 0) is dropped
                    // entirely.
                    if (((Dados.ArrayY.Length >= 2) && (Dados.ArrayY[0] == 0)) && ((Dados.ArrayY[1] == 0) && _ZeroJaFoi))
                    {
                        return new double[0];
                    }

                    float[] New2 = new float[Dados.ArrayY.Length];
                    New = new double[Dados.ArrayY.Length / 2];

                    float Value;
                    int Origem = 0;
                    for (int i = 0; i < Dados.ArrayY.Length; i += 2)
                    {
                        if ((_Filtrar) && (_FiltroMedia != null) && (_Filtro == e_Filtro.MD))
                        {
                            Value = _FiltroMedia.Calcular((float)Dados.ArrayY[i + 1]);
                        }
                        else
                        {
                            Value = (float)Dados.ArrayY[i + 1];
                        }

                        AplicarSomaEFator(ref Value);


                        New[Origem] = Value;
                        Origem++;
                        // Derived pairs can start recording mid-block, at the first time that
                        // reaches the start.
                        if ((_TempoInicioGravacao >= 0) && (_Gravando == false))
                        {
                            if (Dados.ArrayY[i] >= _TempoInicioGravacao)
                            {
                                _Gravando = true;

                                _TempoInicioGravacao = -1;
                            }
                        }

                        if ((((_DadosPlotagem.Calculo.ToLower() != "calculo6") && (_DadosPlotagem.Calculo.ToLower() != "calculo7")) && (_DadosPlotagem.Calculo.ToLower() != "calculo8")) && (_DadosPlotagem.Calculo.ToLower() != "calculo9"))
                        {
                            Sb.AppendLine("Time: " + Dados.ArrayY[i].ToString("#0.000") + " ms");
                        }
                        Sb.AppendLine(Value.ToString("##0.000"));
                        New2[i] = (float)Dados.ArrayY[i];
                        New2[i + 1] = Value;

                        if ((i == 0) || (_MaiorValor < Value))
                        {
                            _MaiorValor = Value;
                        }
                    }

                    if (Dados.ArrayY.Length > 0)
                    {
                        _ZeroJaFoi = true;
                    }

                    if (Dados.Gravar)
                    {
                        AdicionarBuffer(New2);
                        if (_Escrever != null)
                        {
                            if (_Cabecalho != "")
                            {
                                _Escrever.WriteLine(_Cabecalho);
                                _Escrever.WriteLine("Time: " + New2[0].ToString("#0.000") + " ms");
                                _Cabecalho = "";
                            }

                            if (Sb.ToString() != "")
                            {
                                _Escrever.Write(Sb.ToString());
                            }

                            _Escrever.Flush();
                        }
                    }

                    //Envia pro canal de plotagem
                    _Controle.Atualizar(New2, Dados.Gravar, _IDAquisicao, _IDVisualizacao, Reposicionar);

                    InvokeSinalProcessado(New2);
                    if (New2.Length >= 2)
                    {
                        _UltimoValor = New2[1];
                        AtualizarValorProcessado(New2[0], New2[1]);
                    }
                }
            }//try
            catch
            {
            }

            // The local copy taken at the start was sent with this block; once it has been used,
            // the stored flags are cleared.
            if (Reposicionar.Reposicionar)
            {
                _ReposicionarCamera.Reposicionar = false;
                _ReposicionarCamera.Visualizacao = false;
            }

            // High-speed and derived-resampling paths differ here: high-speed leaves New empty and
            // skips this update.
            if ((New != null) && (New.Length > 0))
            {
                _UltimoValorRecebido = (float)New[New.Length - 1];
                InvokeUltimoValor();
            }

            return New;
        }
        #endregion

        #region Métodos para o Canal
        #region Buffers do Canal
        /// <summary>
        /// Appends floats to the ring in order and wraps to block 0 after the last block. For
        /// example, with 216000 floats per block, float 216001 goes to block 1. The array must hold
        /// time/value pairs, since the times are read at even offsets. Nothing happens before
        /// ReservarMemoria.
        /// </summary>
        private unsafe void AdicionarBuffer(float[] Array)
        {
            try
            {
                if ((_Buffers == null) || (_Buffers.Length == 0))
                {
                    return;
                }

                for (int i = 0; i < Array.Length; i++)
                {
                    // The very first float ever written is the earliest stored time.
                    if ((((_Completou == false) && (_Posicao == 0)) && (_QualBuffer == 0)) && (i == 0))
                    {
                        _MenorTempo = Array[i];
                    }
                    else if (i == Array.Length - 2)
                    {
                        // Index Length - 2 is the time of the last pair.
                        _UltimoTempo = Array[i];

                        if (_Completou)
                        {
                            // Once wrapped, the float about to be overwritten at the write
                            // position is the oldest stored time, because pairs keep times at even
                            // positions.
                            _MenorTempo = _Buffers[_QualBuffer].Buffers[_Posicao];
                        }
                    }
                    _Buffers[_QualBuffer].Buffers[_Posicao] = Array[i];
                    _Posicao++;
                    // Tamanho counts the floats written to the current block.
                    _Buffers[_QualBuffer].Tamanho = _Posicao;
                    if (_Posicao == _TotalPontos)
                    {
                        _Posicao = 0;
                        _QualBuffer++;

                        if (_QualBuffer == c_TotalBuffer)
                        {
                            _QualBuffer = 0;
                            _Completou = true;
                        }
                    }
                }

                if (_Completou)
                {
                    _MenorTempoBuffer = _Buffers[_QualBuffer].Buffers[_Posicao];
                    _PosicaoMenorTempo = _Posicao;
                    _BufferMenorTempo = _QualBuffer;
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Replotar pontos no gráfico
        /// <summary>
        /// Only raises a flag; the replot runs later on the thread that handles the next block.
        /// </summary>
        private void _Controle_ReenviarPlotagem()
        {
            if (((((_Posicao == 0) && (_QualBuffer == 0)) && (_Completou == false)) || (_Controle == null)))
            {
                return;
            }

            _ReenviarPontos = true;
        }

        /// <summary>
        /// Sends the whole ring to the control oldest-first, then marks the head queue item done
        /// and advances the worker. Not wrapped: full blocks 0 to _QualBuffer - 1, then the written
        /// part of the current block; block 2 at position 1000 with 216000 per block gives 433000
        /// floats. Wrapped: from the write position to the end, then the blocks before the current
        /// one, then the start of the current block, for c_TotalBuffer * _TotalPontos floats in
        /// all.
        /// </summary>
        private unsafe void ReenviandoPontos()
        {
            if (((((_Posicao == 0) && (_QualBuffer == 0)) && (_Completou == false)) || (_Controle == null)))
            {
                return;
            }

            _Controle.IniciarReplotagem(_IDVisualizacao, _Intervaloms);

            if (_Completou == false)
            {
                int Tamanho = 0;
                Tamanho = _QualBuffer * _TotalPontos;
                Tamanho += _Posicao;

                float[] NewArray = new float[Tamanho];

                int J = 0;
                for (int i = 0; i < _QualBuffer; i++)
                {
                    for (int j = 0; j < _TotalPontos; j++)
                    {
                        NewArray[J] = _Buffers[i].Buffers[j];
                        J++;
                    }
                }

                for (int j = 0; j < _Posicao; j++)
                {
                    NewArray[J] = _Buffers[_QualBuffer].Buffers[j];
                    J++;
                }

                _Controle.ReplotarVisualizacao(NewArray, _IDVisualizacao);
            }
            else
            {
                float[] NewArray = new float[c_TotalBuffer * _TotalPontos];

                long J = 0;
                int Pos = _Posicao;
                for (int i = _QualBuffer; i < c_TotalBuffer; i++)
                {
                    for (int j = Pos; j < _TotalPontos; j++)
                    {
                        NewArray[J] = _Buffers[i].Buffers[j];
                        J++;
                    }

                    Pos = 0;
                }

                for (int i = 0; i < _QualBuffer; i++)
                {
                    for (int j = 0; j < _TotalPontos; j++)
                    {
                        NewArray[J] = _Buffers[i].Buffers[j];
                        J++;
                    }
                }

                for (int j = 0; j < _Posicao; j++)
                {
                    NewArray[J] = _Buffers[_QualBuffer].Buffers[j];
                    J++;
                }

                _Controle.ReplotarVisualizacao(NewArray, _IDVisualizacao);
            }

            _Controle.FinalizarReplotagem();

            // Serves both callers: the worker, which skipped its own completion step, and the
            // event handler.
            lock (_DadosRegistro)
            {
                if (_DadosRegistro.Count > 0)
                {
                    _DadosRegistro[0].Processado = true;
                }
                _DadosRegistro.Processando = false;
            }
            IniciarProcessamento();
        }
        #endregion

        /// <summary>
        /// The control switches filtering on or off directly.
        /// </summary>
        private void _Controle_AtivarDesativarFiltro(bool Ativar)
        {
            _Filtrar = Ativar;
        }
        #endregion
        #endregion

        #region Processamento do Buffer/Memória
        /// <summary>
        /// Frees any old ring, then reserves c_TotalBuffer blocks of _TotalPontos * 4 bytes, one
        /// float of 4 bytes per slot. Call it after the constructor has sized _TotalPontos and
        /// before recording; it also resets the write position.
        /// </summary>
        public unsafe void ReservarMemoria()
        {
            LiberarMemoria();

            _Posicao = _QualBuffer = 0;
            _Completou = false;
            _Buffers = new s_Buffer[c_TotalBuffer];
            _MemoriaProtegida = new ProtectedBuffer[c_TotalBuffer];

            for (int i = 0; i < _Buffers.Length; i++)
            {
                _MemoriaProtegida[i] = new ProtectedBuffer(_TotalPontos * 4);

                _Buffers[i] = new s_Buffer(_MemoriaProtegida[i].GetMemory());
            }
        }

        /// <summary>
        /// Drops the block pointers and the array and forces a collection; the ProtectedBuffer
        /// objects stay referenced from _MemoriaProtegida until ReservarMemoria replaces that
        /// array.
        /// </summary>
        public unsafe void LiberarMemoria()
        {
            if (_Buffers != null)
            {
                for (int i = 0; i < _Buffers.Length; i++)
                {
                    if ((IntPtr)_Buffers[i].Buffers != IntPtr.Zero)
                    {
                        _Buffers[i].Buffers = null;
                    }
                }
                _Buffers = null;
                System.GC.Collect();
            }
        }
        #endregion

        #region Métodos para o arquivo do cabeçalho

        /// <summary>
        /// Rewrites the channel information file from scratch: title, unit, calibration values and
        /// the extra header lines. It needs _DadosPlotagem; any error is swallowed, and the writer
        /// is disposed before its stream.
        /// </summary>
        private void GravarInformacoes()
        {
            try
            {
                if (File.Exists(UsoGeral.PastaTemporariaGravacaoInformacoesGerais(true) + "\\Channel" + Index.ToString() + ".txt"))
                {
                    File.Delete(UsoGeral.PastaTemporariaGravacaoInformacoesGerais(true) + "\\Channel" + Index.ToString() + ".txt");
                }
            }
            catch
            {
            }

            FileStream Fs = null;
            StreamWriter Escrever = null;

            try
            {
                Fs = new FileStream(UsoGeral.PastaTemporariaGravacaoInformacoesGerais(true) + "\\Channel" + Index.ToString() + ".txt", FileMode.Create);
                Escrever = new StreamWriter(Fs);

                Escrever.WriteLine("Title: " + _Titulo.Trim());
                Escrever.WriteLine("Unit: " + _DadosPlotagem.Unidade);

                Escrever.WriteLine("Zero Value Volts: " + _DadosPlotagem.DadosCalibracao.ValorZeroEmVolts);
                Escrever.WriteLine("Value Volts: " + _DadosPlotagem.DadosCalibracao.ValorEmVolts);
                Escrever.WriteLine("Gain: " + _DadosPlotagem.DadosCalibracao.FatorGanho);

                lock (_InformacoesAdicionaisCabecalho)
                {
                    foreach (cli_InformacaoAdicional Informacao in _InformacoesAdicionaisCabecalho)
                    {
                        Escrever.WriteLine(Informacao.Informacao + ": " + Informacao.Texto);
                    }
                }
            }
            catch
            {
            }

            if (Escrever != null)
            {
                try
                {
                    Escrever.Dispose();
                    Escrever = null;
                }
                catch
                {
                }
            }

            if (Fs != null)
            {
                try
                {
                    Fs.Dispose();
                    Fs = null;
                }
                catch
                {
                }
            }
        }
        #endregion

        internal void AbrirFecharCalculosInstantaneos(bool Abrir)
        {
            AbrirFecharCalculosInstantaneos(Abrir, false);
        }

        /// <summary>
        /// Opening does nothing if a form already exists; closing raises
        /// _FechandoValoresInstantaneos around Close, and the FormClosed handler then clears the
        /// field.
        /// </summary>
        internal void AbrirFecharCalculosInstantaneos(bool Abrir, bool MarcarCalculos)
        {
            if (_FormularioValoresInstantaneos == null)
            {
                if (Abrir)
                {
                    _FormularioValoresInstantaneos = new frmValoresInstantaneos(this, MarcarCalculos);
                    AtivarDesativarCalculos();
                    _FormularioValoresInstantaneos.Text = Idiomas.Idiomas.RetornaMensagem("saida", typeof(Mensagens)) + " " + _DadosPlotagem.Grafico.ToString();
                    _FormularioValoresInstantaneos.TopMost = true;
                    _FormularioValoresInstantaneos.FormClosed += new FormClosedEventHandler(_FormularioValor_FormClosed);
                    // Forwards keys to the acquisition form found four parents above the control,
                    // which the cast requires.
                    _FormularioValoresInstantaneos.KeyDown += new KeyEventHandler(((Formularios.Aquisicao.Aquisicao)(_Controle.Parent.Parent.Parent.Parent)).Aquisicao_KeyDown);
                    _FormularioValoresInstantaneos.Show();
                }
            }
            else if ((_FormularioValoresInstantaneos != null) && (!Abrir))
            {
                _FechandoValoresInstantaneos = true;
                _FormularioValoresInstantaneos.Close();
                _FechandoValoresInstantaneos = false;
            }
        }

        #region MetodosGrafico
        /// <summary>
        /// Maps a pair index on the scroll bar to a time by straight-line interpolation between the
        /// oldest and newest stored times. For example, 2000 floats written give 1000 pairs; with
        /// times 0 to 999, position 500 maps to 999 * 500 / 1000 = 499.5.
        /// </summary>
        private float RetornarTempoScroll(int Posicao)
        {
            uint TamanhoTotal = 0;

            float Tempo = 0;
            if (_Completou)
            {
                TamanhoTotal = (uint)(_TotalPontos * c_TotalBuffer);
            }
            else if (_QualBuffer == 0)
            {
                TamanhoTotal = (uint)_Posicao;
            }
            else
            {
                TamanhoTotal = (uint)((_QualBuffer * _TotalPontos) + _Posicao);
            }

            TamanhoTotal /= 2;

            Tempo = _UltimoTempo - _MenorTempo;
            Tempo *= Posicao;
            Tempo /= TamanhoTotal;

            Tempo += _MenorTempo;

            return Tempo;
        }

        /// <summary>
        /// Averages the values whose times fall in [TempoI, TempoF]. A block contains a time when
        /// it lies between its first float and the float at _TotalPontos - 2, the last time of a
        /// full block; blocks other than the current one are searched first. The blocks from the
        /// start block to the end block are then summed, wrapping past the last block when the
        /// start lies after the end.
        /// </summary>
        public unsafe float Media(float TempoI, float TempoF)
        {
            float Media = 0;
            bool TempoIngressou = false;
            bool TempoFIngressou = false;

            int Tempo1 = 0;
            int Tempo2 = 0;
            ulong Num = 0;

            for (int i = 0; i < _Buffers.Length; i++)
            {
                if (i != _QualBuffer)
                {
                    if ((TempoI >= *_Buffers[i].Buffers) && (TempoI <= _Buffers[i].Buffers[_TotalPontos - 2]))
                    {
                        Tempo1 = i;
                        TempoIngressou = true;
                    }

                    if ((TempoF >= *_Buffers[i].Buffers) && (TempoF <= _Buffers[i].Buffers[_TotalPontos - 2]))
                    {
                        Tempo2 = i;
                        TempoFIngressou = true;
                    }

                    if ((TempoFIngressou == true) && (TempoIngressou == true))
                    {
                        break;
                    }
                }
            }

            if ((TempoIngressou == false) || (TempoFIngressou == false))
            {
                if ((TempoIngressou == false) && ((TempoI >= *_Buffers[_QualBuffer].Buffers) || (TempoI <= _Buffers[_QualBuffer].Buffers[_TotalPontos - 2])))
                {
                    Tempo1 = _QualBuffer;
                    TempoIngressou = true;
                }

                if ((TempoFIngressou == false) && ((TempoF >= *_Buffers[_QualBuffer].Buffers) || (TempoF <= _Buffers[_QualBuffer].Buffers[_TotalPontos - 2])))
                {
                    Tempo2 = _QualBuffer;
                    TempoFIngressou = true;
                }
            }

            if (TempoIngressou == true)
            {
                if (TempoFIngressou == true)
                {
                    if (Tempo1 <= Tempo2)
                    {
                        for (int i = Tempo1; i <= Tempo2; i++)
                        {
                            // t steps by pairs, testing each time against the time window and
                            // summing the value that follows it.
                            for (int t = 0; t + 1 < _TotalPontos; t += 2)
                            {
                                if ((_Buffers[i].Buffers[t] >= TempoI) && (_Buffers[i].Buffers[t] <= TempoF))
                                {
                                    Media += _Buffers[i].Buffers[t + 1];
                                    Num++;
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int i = Tempo1; i < _Buffers.Length; i++)
                        {
                            for (int t = 0; t + 1 < _TotalPontos; t += 2)
                            {
                                if ((_Buffers[i].Buffers[t] >= TempoI) && (_Buffers[i].Buffers[t] <= TempoF))
                                {
                                    Media += _Buffers[i].Buffers[t + 1];
                                    Num++;
                                }
                            }
                        }

                        for (int i = 0; i <= Tempo2; i++)
                        {
                            for (int t = 0; t + 1 < _TotalPontos; t += 2)
                            {
                                if ((_Buffers[i].Buffers[t] >= TempoI) && (_Buffers[i].Buffers[t] <= TempoF))
                                {
                                    Media += _Buffers[i].Buffers[t + 1];
                                    Num++;
                                }
                            }
                        }
                    }

                    // Num counts the pairs summed; values 2, 4 and 6 in the window give 12 / 3 =
                    // 4.
                    Media /= Num;
                }
            }

            return Media;
        }

        /// <summary>
        /// Gives the index of the last stored pair, 0 when nothing is stored; 433000 floats give
        /// 216500 pairs, so 216499.
        /// </summary>
        private void RetornarTrechoTotal(ref int Tamanho)
        {
            Tamanho = 0;
            if (((((_Posicao == 0) && (_QualBuffer == 0)) && (_Completou == false)) || (_Controle == null)))
            {
                return;
            }

            if (_Completou == false)
            {
                Tamanho = _QualBuffer * _TotalPontos;
                Tamanho += _Posicao;
            }
            else
            {
                Tamanho = c_TotalBuffer * _TotalPontos;
            }

            Tamanho = (int)(Tamanho / 2);
            Tamanho = Tamanho - 1;
        }

        #endregion

        #region Métodos para Calculos

        /// <summary>
        /// Configures peak and valley detection for a channel read from a port whose name matches
        /// its origin. Limits in bpm are divided by 60 (30 to 180 bpm become 0.5 to 3 Hz), and the
        /// sample rate is 1000 / interval Hz, so 2 ms gives 500 Hz. An "origem3" channel with
        /// "calculo7" uses fixed limits and counts in bpm.
        /// </summary>
        public void ConfigurarCalculos(Comunicacao Comunicacoes)
        {
            _Pressao = 0;
            if (_DadosPlotagem.Origem != "origem3")
            {
                for (int i = 0; i < Comunicacoes.Count; i++)
                {
                    if (_DadosPlotagem.Origem == Comunicacoes[i].Porta)
                    {
                        _FrequenciaEmBPM = (_DadosPlotagem.ConfigGrafico.TipoFrequencia == "bpm");

                        if (_FrequenciaEmBPM)
                        {
                            _CalculosPicosVales.SetFrequencias((_DadosPlotagem.ConfigGrafico.FrequenciaMinima / 60f), (_DadosPlotagem.ConfigGrafico.FrequenciaMaxima / 60f), 1f / (_Intervaloms / 1000));
                        }
                        else
                        {
                            _CalculosPicosVales.SetFrequencias(_DadosPlotagem.ConfigGrafico.FrequenciaMinima, _DadosPlotagem.ConfigGrafico.FrequenciaMaxima, 1f / (_Intervaloms / 1000));
                        }

                        // Frequency is referenced to peaks only when the configuration names
                        // "calculo3".
                        _ReferenciaFrequenciaPico = _DadosPlotagem.ConfigGrafico.ReferenciaFrequencia == "calculo3";

                        AtivarDesativarCalculos();
                    }
                }
            }
            else
            {
                if (_DadosPlotagem.Calculo == "calculo7")
                {
                    _CalculosPicosVales.SetFrequencias(0.238f, 0.607f, 1f / (_Intervaloms / 1000));
                    _FrequenciaEmBPM = true;
                    AtivarDesativarCalculos();
                }
            }
        }
        #endregion

        #region Estrutura utilizada
        /// <summary>
        /// Raw pointer to one ring block plus the count of floats written to it; copies of the
        /// struct share the same memory.
        /// </summary>
        public unsafe struct s_Buffer
        {
            public Int32 Tamanho;
            public float* Buffers;

            public unsafe s_Buffer(void* Memoria)
            {
                Buffers = (float*)Memoria;
                Tamanho = 0;
            }
        }
        #endregion

        #region Formulario
        /// <summary>
        /// On the first call it allocates eight block slots, with Tamanho giving the length of
        /// _MemoriaProtegida, which must be at least eight. Later calls reuse the existing arrays
        /// and replace every block's memory.
        /// </summary>
        protected unsafe void IniciarBufferGeral(int Tamanho)
        {
            if (_Buffers == null)
            {
                _Buffers = new s_Buffer[8];
                _MemoriaProtegida = new ProtectedBuffer[Tamanho];
            }

            int K = 0;
            for (int i = 0; i < _Buffers.Length; i++)
            {
                _MemoriaProtegida[K] = new ProtectedBuffer(_TotalPontos * 4);

                _Buffers[i] = new s_Buffer(_MemoriaProtegida[K].GetMemory());

                K++;
            }
        }
        #endregion

        #region Espirometria
        /// <summary>
        /// Opens a new spirometry form unless an undisposed one exists; closing drops the
        /// reference.
        /// </summary>
        internal void AbrirFecharEspirometria(bool Abrir)
        {
            if (Abrir)
            {
                if ((_FormularioEspirometria != null) && (!_FormularioEspirometria.IsDisposed))
                {
                    return;
                }

                _FormularioEspirometria = new Espirometria();

                _FormularioEspirometria.Show();
            }
            else
            {
                if (_FormularioEspirometria == null)
                {
                    return;
                }

                _FormularioEspirometria.Close();
                _FormularioEspirometria = null;
            }
        }
        #endregion

        #region Gravação

        /// <summary>
        /// Flags passed to the control with each plot update; SelecionarPontos clears them once
        /// they have been used.
        /// </summary>
        public struct s_ReposicionarCamera
        {
            public bool Reposicionar;
            public bool Visualizacao;
        }

        #endregion

        /// <summary>
        /// One extra "name: text" line for the channel information file.
        /// </summary>
        public class cli_InformacaoAdicional
        {
            public String Informacao;
            public String Texto;

            public cli_InformacaoAdicional()
            {
                Informacao = "";
                Texto = "";
            }

            /// <summary>
            /// A null argument leaves that field null instead of empty.
            /// </summary>
            public cli_InformacaoAdicional(String Informacao, String Texto)
            {
                if (Informacao != null)
                {
                    this.Informacao = Informacao;
                }
                if (Texto != null)
                {
                    this.Texto = Texto;
                }
            }
        }

        /// <summary>
        /// Matches an existing entry by name, ignoring case and surrounding spaces: non-empty text
        /// replaces the old text and empty text removes the entry, so ("weight ", "") removes
        /// "Weight". An unmatched entry is added when its name is not empty. Each change rewrites
        /// the information file.
        /// </summary>
        public void AdicionarInformacoesAdicionais(cli_InformacaoAdicional Informacao)
        {
            int i;
            cli_InformacaoAdicional Informac;
            lock (_InformacoesAdicionaisCabecalho)
            {

                for (i = 0; i < _InformacoesAdicionaisCabecalho.Count; i++)
                {
                    Informac = _InformacoesAdicionaisCabecalho[i];
                    if (Informac.Informacao.ToLower().Trim() == Informacao.Informacao.ToLower().Trim())
                    {
                        if (Informacao.Texto != "")
                        {
                            Informac.Texto = Informacao.Texto;
                        }
                        else
                        {
                            _InformacoesAdicionaisCabecalho.RemoveAt(i);
                            i--;
                        }

                        GravarInformacoes();

                        return;
                    }
                }

                if (Informacao.Informacao != "")
                {
                    _InformacoesAdicionaisCabecalho.Add(Informacao);

                    GravarInformacoes();
                }
            }
        }

        /// <summary>
        /// Asks the control to destroy this channel's plot entries, disposes both calculators and
        /// clears the header list before the base cleanup.
        /// </summary>
        public override void Dispose()
        {
            if (_Controle != null)
            {
                _Controle.DestruirCanais(this._IDVisualizacao, this._IDAquisicao);
            }

            _CalculoRER.Dispose();
            _CalculoRER = null;
            _CalculoVolume.Dispose();
            _CalculoVolume = null;
            _InformacoesAdicionaisCabecalho.Clear();
            _InformacoesAdicionaisCabecalho = null;
            base.Dispose();

        }
    }

}

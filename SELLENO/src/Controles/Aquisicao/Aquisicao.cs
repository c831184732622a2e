/*
 * Hosts two time-series graphs for one output: GraficoPrincipal shows the live acquisition, and
 * GraficoGravado shows the recorded trace, which can be frozen, scrolled and range-selected. The
 * acquisition readers in ColecaoLeitura push samples through Atualizar, which moves onto the UI
 * thread, plots both graphs and turns filter changes into timeline marks through the shared script
 * collection. Those readers are matched to this control by their Controle field. The owner
 * supplies callbacks for scroll length, scroll time and segment mean, and listens to the record,
 * filter and replot events raised from toolbar and graph actions. Iniciar and Parar bracket a run:
 * _Iniciado becomes true on the first sample and is cleared by Parar, and the mouse handlers do
 * nothing while it is false.
 */
using SELLENO;
using SELLENO.Comunicacao.Leitura;
using SELLENO.Idiomas;
using SELLENO.Scripts;
using SELLENO.Classes_Config;
using SELLENO.Classes_Gerais;
using SELLENO.Classes_Salvar;
using SELLENO.Formularios.Arquivo;
using SELLENO.Formularios.Aquisicao;
using SELLENO.Formularios.MenuContexto;
using SELLENO.Marcacoes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using XNAPlot;
using ColecaoFiltros = SELLENO.Formularios.Ferramentas.Configuracoes.Filtros.ColecaoFiltros;
using Marcacao = SELLENO.Marcacoes.Marcacao;

namespace SELLENO.Controles.Aquisicao
{
	/// <summary>
	/// The split container's Panel1 holds GraficoGravado and Panel2 holds GraficoPrincipal; the
	/// "Plotagem" drop-down collapses one panel or the other.
	/// </summary>
	internal class Aquisicao : UserControl
	{
		/// <summary>
		/// Lets Atualizar hand its arguments to Atualizando through Control.Invoke, so plotting
		/// always runs on the UI thread.
		/// </summary>
		private delegate void AtualizarHandler(float[] Array, bool Gravar, int IDGraficoPrincipal, int IDGraficoVisualizacao, SELLENO.Comunicacao.Leitura.Aquisicao.s_ReposicionarCamera ReposicionarCamera);

		public delegate void IniciouGravacaoHandler(Controles.Aquisicao.Aquisicao sender, EventArgs e);

		public delegate void ParouGravacaoHandler(Controles.Aquisicao.Aquisicao sender, EventArgs e);

		public delegate void ReenviarPlotagemHandler();

		public delegate void AtivarDesativarFiltroHandler(bool Ativar);

		private delegate void ReplotarVisualizacaoHandler(float[] Array, int IDGraficoVisualizacao);

		public delegate void MouseEmCimaHandler();

		/// <summary>
		/// Callback the owner supplies to report the total recorded length; bCongelar uses the
		/// value as the scrollbar maximum, and 0 means nothing to scroll.
		/// </summary>
		public delegate void RetornarTrechoTotal(ref int TamanhoBarra);

		/// <summary>
		/// Callback that maps a scrollbar position to a time. AtualizarScroll then divides that
		/// time by the graph's scale factor before moving the camera.
		/// </summary>
		public delegate float RetornarTempoScroll(int Posicao);

		/// <summary>
		/// Callback that returns the mean of the recorded trace between two world-time bounds, used
		/// by the mean button once both selection ends are fixed.
		/// </summary>
		public delegate float d_MediaTrecho(float TempoInicial, float TempoFinal);

		private IContainer components;

		private ToolStrip toolStrip1;

		private ToolStripButton tbGravar;

		private ToolStripButton tbPausarGravacao;

		private SplitContainer splitContainer1;

		/// <summary>
		/// Recorded or visualization graph, fed only while recording is on and by the replot
		/// methods; it supports freezing, scrolling and range selection.
		/// </summary>
		internal CurveControl GraficoGravado;

		/// <summary>
		/// Live acquisition graph, fed on every Atualizando call while _Plotar is true; buttons
		/// whose names end in "2" change its grid scale.
		/// </summary>
		internal CurveControl GraficoPrincipal;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripSeparator toolStripSeparator2;

		public ToolStripButton tbFiltros;

		private Panel panel1;

		private HScrollBar hScrollBar1;

		private Button bCongelar;

		private Panel panel2;

		private ToolStripButton tbCronometro;

		private ToolStripSeparator toolStripSeparator3;

		private ToolStripButton tbECG;

		private ToolStripButton tbEspirometria;

		private ToolStripButton tbGoniometro;

		private ToolStripButton tbMedidorGas;

		private Button bAumentarEscalaX;

		private Button bDiminuirEscalaX;

		private Button bAumentarEscalaY;

		private Button bDiminuirEscalaY;

		private Panel panel4;

		private Panel panel3;

		private Button bAumentarEscalaX2;

		private Button bDiminuirEscalaX2;

		private Button bAumentarEscalaY2;

		private Button bDiminuirEscalaY2;

		private ToolStripDropDownButton tbVisualizarGraficos;

		private ToolStripMenuItem tbVGAquisicao;

		private ToolStripMenuItem tbVGVisualizacao;

		private ToolStripMenuItem tbVGTodos;

		private Label lValorVisualizacao;

		private Label lTempoVisualizacao;

		private Label lTempoAquisicao;

		private Label lValorAquisicao;

		private ToolStripButton tsbMostrarBotoes;

		private ToolStripButton tbMédia;

		private ToolStripButton tbSelecionar;

		private ToolStripButton tbConfigurarCalculo;

		private ToolStripButton tsbZerarGrafico;

		private IniciouGravacaoHandler _IniciouGravacao;

		private ParouGravacaoHandler _ParouGravacao;

		private ReenviarPlotagemHandler _ReenviarPlotagem;

		private AtivarDesativarFiltroHandler _AtivarDesativarFiltro;

		private float _Porcentagem = 0f;

		/// <summary>
		/// Pointer position at the last mouse-down or drag step; Grafico_MouseMove pans by the
		/// difference from it and then overwrites it.
		/// </summary>
		private int _MouseY;

		private int _MouseX;

		private float _ValorInicialYPrincipal = 0f;

		private float _ValorInicialYGravado = 0f;

		private DadosPlotagem _DadosPlotagem;

		private Comunicacao.Leitura.Colecao _ColecaoLeitura;

		private Comunicacao.Leitura.Base.AtualizarFiltroHandler _AtualizarFiltro;

		private RetornarTrechoTotal _RetornarTrechoTotal;

		private RetornarTempoScroll _RetornarTempoScroll;

		private d_MediaTrecho _CalcularMediaTrecho;

		private Scripts.Cronometro _Cronometro;

		private ColecaoScripts _ColecaoScripts;

		/// <summary>
		/// Upper bound for _TamanhoGravado, in points, set by the owner.
		/// </summary>
		private int _TamanhoTotalBuffer;

		/// <summary>
		/// False until the first sample arrives after construction or Parar; mouse handlers and the
		/// filter-queueing rules check it.
		/// </summary>
		private bool _Iniciado;

		private string _Unidade;

		/// <summary>
		/// Count of recorded points, grown by half of each array length while recording and never
		/// past _TamanhoTotalBuffer.
		/// </summary>
		private int _TamanhoGravado;

		private Color _CorMarcacao;

		private Color _CorMarcacaoSistema;

		/// <summary>
		/// Filter button state before the latest toggle. ProcessarFiltros queues filter marks only
		/// when the current state differs from it.
		/// </summary>
		private bool _EstatusBotaoFiltroAnterior;

		/// <summary>
		/// Queue of filter settings waiting to be written as marks; Atualizando drains it from the
		/// front on the next sample.
		/// </summary>
		private ColecaoFiltros _FiltrosAlterados;

		/// <summary>
		/// Tracks whether the previous Atualizando call was recording, so the start of recording
		/// can be detected as a transition.
		/// </summary>
		private bool _Gravando;

		private DadosECG _DadosECG;

		private DadosGoniometro _Goniometro;

		private frmGoniometro _frmGoniometro;

		private frmMedidorGases _frmMedidorGases;

		private bool _GoniometroCanal1;

		private bool _GoniometroCanal2;

		private string _GoniometroPorta;

		private int _GoniometroGrafico1;

		private int _GoniometroGrafico2;

		private bool _GravarArquivoTesteTempoMemoria;

		/// <summary>
		/// True between Iniciar and Parar; decides whether a newly opened gas meter form gets its
		/// buttons enabled.
		/// </summary>
		private bool _Aquisitando;

		private bool _EMedidorGas;

		/// <summary>
		/// When false, Atualizando still runs its filter and counter logic but skips every Plot
		/// call.
		/// </summary>
		private bool _Plotar;

		/// <summary>
		/// The two ends of the range selection on GraficoGravado. Each end has a screen X, a world
		/// X and a Setado flag; the ends can swap roles while dragging.
		/// </summary>
		private frmVisualizarTracado.s_PontoSelecao _SelecaoEsquerda;

		private frmVisualizarTracado.s_PontoSelecao _SelecaoDireita;

		public float Porcentagem
		{
			get
			{
				return _Porcentagem;
			}
			set
			{
				_Porcentagem = value;
			}
		}

		public DadosPlotagem DadosPlotagem
		{
			get
			{
				return _DadosPlotagem;
			}
			set
			{
				_DadosPlotagem = value;
				if (_DadosPlotagem != null)
				{
					lValorAquisicao.Text = _DadosPlotagem.ConfigGrafico.EscalaY.ToString("#,##0.00") + " /div";
					lTempoAquisicao.Text = _DadosPlotagem.ConfigGrafico.EscalaX.ToString("#,##0.00") + " ms/div";
					lValorVisualizacao.Text = _DadosPlotagem.ConfigGrafico.EscalaY.ToString("#,##0.00");
					lTempoVisualizacao.Text = _DadosPlotagem.ConfigGrafico.EscalaX.ToString("#,##0.00");
					// The zero button appears only for VonFrey and GripStrength interfaces, and
					// stays hidden when no communication data is attached.
					tsbZerarGrafico.Visible = (_DadosPlotagem.DadosComunicacao != null && (_DadosPlotagem.DadosComunicacao.TipoInterface == Classes_Config.TratarInterfaces.e_TiposInterfaces.VonFrey || _DadosPlotagem.DadosComunicacao.TipoInterface == Classes_Config.TratarInterfaces.e_TiposInterfaces.GripStrength));
				}
			}
		}

		public int TamanhoTotalBuffer
		{
			get
			{
				return _TamanhoTotalBuffer;
			}
			set
			{
				_TamanhoTotalBuffer = value;
			}
		}

		public Comunicacao.Leitura.Colecao ColecaoLeitura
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

		public Scripts.Cronometro ScriptCronometro
		{
			get
			{
				return _Cronometro;
			}
		}

		public ColecaoScripts ColecaoScripts
		{
			set
			{
				_ColecaoScripts = value;
			}
		}

		public string Unidade
		{
			get
			{
				return _Unidade;
			}
			set
			{
				_Unidade = value;
				// Both graphs share one unit label, so setting it here relabels both.
				GraficoPrincipal.SetMeasureUnit(_Unidade);
				GraficoGravado.SetMeasureUnit(_Unidade);
			}
		}

		public Color CorMarcacao
		{
			get
			{
				return _CorMarcacao;
			}
			set
			{
				_CorMarcacao = value;
			}
		}

		public Color CorMarcacaoSistema
		{
			get
			{
				return _CorMarcacaoSistema;
			}
			set
			{
				_CorMarcacaoSistema = value;
			}
		}

		public bool ECG
		{
			set
			{
				tbECG.Visible = value;
			}
		}

		public bool Espirometria
		{
			set
			{
				tbEspirometria.Visible = value;
			}
		}

		public int[] GoniometriaGraficos
		{
			get
			{
				// A fresh two-element array is built on each read, so callers can't alter the
				// stored graph numbers through it.
				int[] array = new int[2];
				array[0] = _GoniometroGrafico1;
				array[1] = _GoniometroGrafico2;
				return array;
			}
		}

		public bool MedidorGases
		{
			get
			{
				return _EMedidorGas;
			}
			set
			{
				value = false;
				tbMedidorGas.Visible = value;
				_EMedidorGas = value;
			}
		}

		public bool GravarArquivoTesteTempoMemoria
		{
			set
			{
				if (_GravarArquivoTesteTempoMemoria != value)
				{
					_GravarArquivoTesteTempoMemoria = value;
					if (!Directory.Exists("c:\\temp"))
					{
						Directory.CreateDirectory("c:\\temp");
					}
					string[] files = Directory.GetFiles("c:\\temp");
					foreach (string file in files)
					{
						System.IO.File.Delete(file);
					}
				}
			}
		}

		public bool Plotar
		{
			get
			{
				return _Plotar;
			}
			set
			{
				_Plotar = value;
			}
		}

		public frmMedidorGases FormularioMedidorGases
		{
			get
			{
				return _frmMedidorGases;
			}
		}

		public event IniciouGravacaoHandler IniciouGravacao
		{
			// The Synchronized attribute locks the instance for the add/remove, so subscriptions
			// from several threads don't lose each other's delegates; the other three events
			// follow the same pattern.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_IniciouGravacao = (IniciouGravacaoHandler)Delegate.Combine(_IniciouGravacao, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_IniciouGravacao = (IniciouGravacaoHandler)Delegate.Remove(_IniciouGravacao, value);
			}
		}

		public event ParouGravacaoHandler ParouGravacao
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_ParouGravacao = (ParouGravacaoHandler)Delegate.Combine(_ParouGravacao, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_ParouGravacao = (ParouGravacaoHandler)Delegate.Remove(_ParouGravacao, value);
			}
		}

		public event ReenviarPlotagemHandler ReenviarPlotagem
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_ReenviarPlotagem = (ReenviarPlotagemHandler)Delegate.Combine(_ReenviarPlotagem, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_ReenviarPlotagem = (ReenviarPlotagemHandler)Delegate.Remove(_ReenviarPlotagem, value);
			}
		}

		public event AtivarDesativarFiltroHandler AtivarDesativarFiltro
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_AtivarDesativarFiltro = (AtivarDesativarFiltroHandler)Delegate.Combine(_AtivarDesativarFiltro, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_AtivarDesativarFiltro = (AtivarDesativarFiltroHandler)Delegate.Remove(_AtivarDesativarFiltro, value);
			}
		}

		/// <summary>
		/// Detaches from the stopwatch script and closes the tool forms that this control opened
		/// before the designer components are disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Each cleanup step has its own try, so a failure in one (for example a null
				// field) doesn't skip the ones after it.
				try
				{
					_Cronometro.AbriuFechouConfiguracao -= _Cronometro_AbriuFechouConfiguracao;
				}
				catch
				{
				}
				try
				{
					_FiltrosAlterados.Clear();
					_FiltrosAlterados = null;
				}
				catch
				{
				}
				try
				{
					if (_frmGoniometro != null)
					{
						_frmGoniometro.Close();
						_frmGoniometro = null;
					}
				}
				catch
				{
				}
				try
				{
					if (_frmMedidorGases != null)
					{
						_frmMedidorGases.Close();
						_frmMedidorGases = null;
					}
				}
				catch
				{
				}
			}
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Handler exceptions are swallowed here and in the other Invoke helpers, so a faulty
		/// subscriber can't break the click or event that raised it.
		/// </summary>
		private void InvokeIniciouGravacao()
		{
			try
			{
				if (_IniciouGravacao != null)
				{
					_IniciouGravacao(this, new EventArgs());
				}
			}
			catch
			{
			}
		}

		private void InvokeParouGravacao()
		{
			try
			{
				if (_ParouGravacao != null)
				{
					_ParouGravacao(this, new EventArgs());
				}
			}
			catch
			{
			}
		}

		private void InvokeReenviarPlotagem()
		{
			try
			{
				if (_ReenviarPlotagem != null)
				{
					_ReenviarPlotagem();
				}
			}
			catch
			{
			}
		}

		private void InvokeAtivarDesativarFiltro(bool Ativar)
		{
			try
			{
				if (_AtivarDesativarFiltro != null)
				{
					_AtivarDesativarFiltro(Ativar);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Starts with every optional tool button hidden, the mean button off, plotting on, user
		/// marks red and system marks gold.
		/// </summary>
		public Aquisicao()
		{
			InitializeComponent();
			_Iniciado = false;
			_RetornarTrechoTotal = null;
			_Cronometro = new Scripts.Cronometro();
			_Cronometro.AbriuFechouConfiguracao += _Cronometro_AbriuFechouConfiguracao;
			_Unidade = "";
			_TamanhoGravado = 0;
			_CorMarcacao = Color.Red;
			_CorMarcacaoSistema = Color.Gold;
			_FiltrosAlterados = new ColecaoFiltros();
			_Gravando = false;
			_DadosECG = new DadosECG(0, 8, 0);
			tbECG.Visible = false;
			tbEspirometria.Visible = (tbEspirometria.Enabled = false);
			tbGoniometro.Visible = false;
			tbGoniometro.Enabled = false;
			tbMedidorGas.Visible = false;
			tsbMostrarBotoes.Visible = false;
			tsbZerarGrafico.Visible = false;
			tbMedidorGas.Enabled = true;
			_Plotar = true;
			tbMédia.Enabled = false;
			// The record and pause buttons are hidden when SalvarGases.PodeSalvarFormato() is
			// true.
			tbGravar.Visible = (!SalvarGases.PodeSalvarFormato());
			tbPausarGravacao.Visible = (!SalvarGases.PodeSalvarFormato());
		}

		/// <summary>
		/// Applies the chosen video adapter and acceleration flag to both graphs after the default
		/// setup.
		/// </summary>
		public Aquisicao(CurveControl.s_Adapters AdaptadorVideo, bool AceleracaoSoftware)
			: this()
		{
			// A default adapter struct has a null Name; in that case the graphs keep their own
			// adapter choice.
			if (AdaptadorVideo.Name != null)
			{
				GraficoGravado.SelectedAdapter = AdaptadorVideo;
				GraficoPrincipal.SelectedAdapter = AdaptadorVideo;
			}
			GraficoGravado.SetHardwareAccelerationStatus(AceleracaoSoftware);
			GraficoPrincipal.SetHardwareAccelerationStatus(AceleracaoSoftware);
		}

		private string PegarMensagem(string Variavel)
		{
			return Idiomas.Idiomas.RetornaMensagem(Variavel, typeof(Idiomas.Controles.Aquisicao.mensagens));
		}

		/// <summary>
		/// Asks the hosting acquisition form for the current time. Any other host, or no host,
		/// gives 0.
		/// </summary>
		private float RetornarTempo()
		{
			Form form = null;
			form = FindForm();
			if (form != null && form.GetType() == typeof(Formularios.Aquisicao.Aquisicao))
			{
				return ((Formularios.Aquisicao.Aquisicao)form).RetornarTempo();
			}
			return 0f;
		}

		/// <summary>
		/// These setters store the owner's callbacks; a null callback makes the dependent feature
		/// fall back to 0 or do nothing.
		/// </summary>
		public void SetRetornarTrechoTotal(RetornarTrechoTotal VoidTrechoTotal)
		{
			_RetornarTrechoTotal = VoidTrechoTotal;
		}

		public void SetRetornarTempoScroll(RetornarTempoScroll VoidRetornarTempoScroll)
		{
			_RetornarTempoScroll = VoidRetornarTempoScroll;
		}

		public void SetCalcularMediaTrecho(d_MediaTrecho VoidMediaTrecho)
		{
			_CalcularMediaTrecho = VoidMediaTrecho;
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Aquisicao));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tbGravar = new System.Windows.Forms.ToolStripButton();
			this.tbPausarGravacao = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tbVisualizarGraficos = new System.Windows.Forms.ToolStripDropDownButton();
			this.tbVGAquisicao = new System.Windows.Forms.ToolStripMenuItem();
			this.tbVGVisualizacao = new System.Windows.Forms.ToolStripMenuItem();
			this.tbVGTodos = new System.Windows.Forms.ToolStripMenuItem();
			this.tbConfigurarCalculo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tbFiltros = new System.Windows.Forms.ToolStripButton();
			this.tbCronometro = new System.Windows.Forms.ToolStripButton();
			this.tbSelecionar = new System.Windows.Forms.ToolStripButton();
			this.tbMédia = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tbECG = new System.Windows.Forms.ToolStripButton();
			this.tbEspirometria = new System.Windows.Forms.ToolStripButton();
			this.tbGoniometro = new System.Windows.Forms.ToolStripButton();
			this.tbMedidorGas = new System.Windows.Forms.ToolStripButton();
			this.tsbMostrarBotoes = new System.Windows.Forms.ToolStripButton();
			this.tsbZerarGrafico = new System.Windows.Forms.ToolStripButton();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.panel2 = new System.Windows.Forms.Panel();
			this.GraficoGravado = new XNAPlot.CurveControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.bAumentarEscalaX = new System.Windows.Forms.Button();
			this.bDiminuirEscalaX = new System.Windows.Forms.Button();
			this.bAumentarEscalaY = new System.Windows.Forms.Button();
			this.bCongelar = new System.Windows.Forms.Button();
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.bDiminuirEscalaY = new System.Windows.Forms.Button();
			this.lTempoVisualizacao = new System.Windows.Forms.Label();
			this.lValorVisualizacao = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.bAumentarEscalaX2 = new System.Windows.Forms.Button();
			this.bDiminuirEscalaX2 = new System.Windows.Forms.Button();
			this.bAumentarEscalaY2 = new System.Windows.Forms.Button();
			this.bDiminuirEscalaY2 = new System.Windows.Forms.Button();
			this.lTempoAquisicao = new System.Windows.Forms.Label();
			this.lValorAquisicao = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.GraficoPrincipal = new XNAPlot.CurveControl();
			this.toolStrip1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			base.SuspendLayout();
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Left;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[17]
			{
				this.tbGravar,
				this.tbPausarGravacao,
				this.toolStripSeparator1,
				this.tbVisualizarGraficos,
				this.tbConfigurarCalculo,
				this.toolStripSeparator2,
				this.tbFiltros,
				this.tbCronometro,
				this.tbSelecionar,
				this.tbMédia,
				this.toolStripSeparator3,
				this.tbECG,
				this.tbEspirometria,
				this.tbGoniometro,
				this.tbMedidorGas,
				this.tsbMostrarBotoes,
				this.tsbZerarGrafico
			});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(32, 445);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			this.tbGravar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbGravar.Image = (System.Drawing.Image)SELLENO.Properties.Resources.Record_Button;
			this.tbGravar.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbGravar.Name = "tbGravar";
			this.tbGravar.Size = new System.Drawing.Size(29, 20);
			this.tbGravar.Text = "Gravar";
			this.tbGravar.Click += new System.EventHandler(tbGravar_Click);
			this.tbPausarGravacao.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbPausarGravacao.Enabled = false;
			this.tbPausarGravacao.Image = (System.Drawing.Image)SELLENO.Properties.Resources.Pause;
			this.tbPausarGravacao.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbPausarGravacao.Name = "tbPausarGravacao";
			this.tbPausarGravacao.Size = new System.Drawing.Size(29, 20);
			this.tbPausarGravacao.Text = "Pausar gravação";
			this.tbPausarGravacao.Click += new System.EventHandler(tbPausarGravacao_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(29, 6);
			this.tbVisualizarGraficos.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbVisualizarGraficos.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[3]
			{
				this.tbVGAquisicao,
				this.tbVGVisualizacao,
				this.tbVGTodos
			});
			this.tbVisualizarGraficos.Image = (System.Drawing.Image)SELLENO.Properties.Resources.graphsplit;
			this.tbVisualizarGraficos.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbVisualizarGraficos.Name = "tbVisualizarGraficos";
			this.tbVisualizarGraficos.Size = new System.Drawing.Size(29, 20);
			this.tbVisualizarGraficos.Text = "Plotagem";
			this.tbVisualizarGraficos.ToolTipText = "Escolhe os gráficos de plotagem";
			this.tbVGAquisicao.CheckOnClick = true;
			this.tbVGAquisicao.Name = "tbVGAquisicao";
			this.tbVGAquisicao.Size = new System.Drawing.Size(202, 22);
			this.tbVGAquisicao.Text = "Aquisição";
			this.tbVGAquisicao.Click += new System.EventHandler(tbVGAquisicao_Click);
			this.tbVGVisualizacao.CheckOnClick = true;
			this.tbVGVisualizacao.Name = "tbVGVisualizacao";
			this.tbVGVisualizacao.Size = new System.Drawing.Size(202, 22);
			this.tbVGVisualizacao.Text = "Visualização";
			this.tbVGVisualizacao.Click += new System.EventHandler(tbVGGravacao_Click);
			this.tbVGTodos.Checked = true;
			this.tbVGTodos.CheckOnClick = true;
			this.tbVGTodos.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tbVGTodos.Name = "tbVGTodos";
			this.tbVGTodos.Size = new System.Drawing.Size(202, 22);
			this.tbVGTodos.Text = "Aquisição e Visualização";
			this.tbVGTodos.Click += new System.EventHandler(tbVGTodos_Click);
			this.tbConfigurarCalculo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbConfigurarCalculo.Image = (System.Drawing.Image)SELLENO.Properties.Resources.Chave_Boca;
			this.tbConfigurarCalculo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbConfigurarCalculo.Name = "tbConfigurarCalculo";
			this.tbConfigurarCalculo.Size = new System.Drawing.Size(29, 20);
			this.tbConfigurarCalculo.Text = "Configurar Calculos";
			this.tbConfigurarCalculo.Click += new System.EventHandler(tbConfigurarCalculo_Click);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(29, 6);
			this.tbFiltros.CheckOnClick = true;
			this.tbFiltros.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbFiltros.Image = (System.Drawing.Image)SELLENO.Properties.Resources.FunctionHS;
			this.tbFiltros.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbFiltros.Name = "tbFiltros";
			this.tbFiltros.Size = new System.Drawing.Size(29, 20);
			this.tbFiltros.Text = "Filtros";
			this.tbFiltros.CheckedChanged += new System.EventHandler(tbFiltros_CheckedChanged);
			this.tbFiltros.MouseUp += new System.Windows.Forms.MouseEventHandler(tbFiltros_MouseUp);
			this.tbFiltros.MouseDown += new System.Windows.Forms.MouseEventHandler(tbFiltros_MouseDown);
			this.tbCronometro.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbCronometro.Image = (System.Drawing.Image)SELLENO.Properties.Resources.ExpirationHS;
			this.tbCronometro.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbCronometro.Name = "tbCronometro";
			this.tbCronometro.Size = new System.Drawing.Size(29, 20);
			this.tbCronometro.Text = "toolStripButton1";
			this.tbCronometro.ToolTipText = "Cronômetro";
			this.tbCronometro.Click += new System.EventHandler(tbCronometro_Click);
			this.tbSelecionar.CheckOnClick = true;
			this.tbSelecionar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbSelecionar.Image = (System.Drawing.Image)SELLENO.Properties.Resources.Selection;
			this.tbSelecionar.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbSelecionar.Name = "tbSelecionar";
			this.tbSelecionar.Size = new System.Drawing.Size(29, 20);
			this.tbSelecionar.Text = "Selecionar um trecho";
			this.tbSelecionar.CheckedChanged += new System.EventHandler(tbSelecionar_CheckedChanged);
			this.tbMédia.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbMédia.Image = (System.Drawing.Image)SELLENO.Properties.Resources.stock_sum;
			this.tbMédia.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbMédia.Name = "tbMédia";
			this.tbMédia.Size = new System.Drawing.Size(29, 20);
			this.tbMédia.Text = "Média de pontos";
			this.tbMédia.Click += new System.EventHandler(tbMédia_Click);
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(29, 6);
			this.tbECG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbECG.Image = (System.Drawing.Image)SELLENO.Properties.Resources.ECG2;
			this.tbECG.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbECG.Name = "tbECG";
			this.tbECG.Size = new System.Drawing.Size(29, 20);
			this.tbECG.Text = "Configuração ECG";
			this.tbECG.Click += new System.EventHandler(tbECG_Click);
			this.tbEspirometria.CheckOnClick = true;
			this.tbEspirometria.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbEspirometria.Image = (System.Drawing.Image)SELLENO.Properties.Resources.pulmao;
			this.tbEspirometria.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbEspirometria.Name = "tbEspirometria";
			this.tbEspirometria.Size = new System.Drawing.Size(29, 20);
			this.tbEspirometria.Text = "Espirometria";
			this.tbEspirometria.Click += new System.EventHandler(tbEspirometria_Click);
			this.tbGoniometro.CheckOnClick = true;
			this.tbGoniometro.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbGoniometro.Image = (System.Drawing.Image)SELLENO.Properties.Resources.Patient_Boy_2_Blue;
			this.tbGoniometro.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbGoniometro.Name = "tbGoniometro";
			this.tbGoniometro.Size = new System.Drawing.Size(29, 20);
			this.tbGoniometro.Text = "Goniômetro";
			this.tbGoniometro.Visible = false;
			this.tbGoniometro.Click += new System.EventHandler(tbEgoniometro_Click);
			this.tbMedidorGas.CheckOnClick = true;
			this.tbMedidorGas.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbMedidorGas.Image = (System.Drawing.Image)SELLENO.Properties.Resources.Asthma_Inhaler;
			this.tbMedidorGas.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbMedidorGas.Name = "tbMedidorGas";
			this.tbMedidorGas.Size = new System.Drawing.Size(29, 20);
			this.tbMedidorGas.Text = "Configurações medidor de gás";
			this.tbMedidorGas.Click += new System.EventHandler(tbMedidorGas_Click);
			this.tsbMostrarBotoes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbMostrarBotoes.Image = (System.Drawing.Image)resources.GetObject("tsbMostrarBotoes.Image");
			this.tsbMostrarBotoes.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbMostrarBotoes.Name = "tsbMostrarBotoes";
			this.tsbMostrarBotoes.Size = new System.Drawing.Size(29, 20);
			this.tsbMostrarBotoes.Text = "toolStripButton1";
			this.tsbMostrarBotoes.Click += new System.EventHandler(tsbMostrarBotoes_Click);
			this.tsbZerarGrafico.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbZerarGrafico.Image = (System.Drawing.Image)resources.GetObject("tsbZerarGrafico.Image");
			this.tsbZerarGrafico.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbZerarGrafico.Name = "tsbZerarGrafico";
			this.tsbZerarGrafico.Size = new System.Drawing.Size(29, 19);
			this.tsbZerarGrafico.Text = "0";
			this.tsbZerarGrafico.ToolTipText = "Zerar gráfico";
			this.tsbZerarGrafico.Click += new System.EventHandler(tsbZerarGrafico_Click);
			this.splitContainer1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(32, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.panel2);
			this.splitContainer1.Panel1.Controls.Add(this.panel1);
			this.splitContainer1.Panel2.Controls.Add(this.panel4);
			this.splitContainer1.Panel2.Controls.Add(this.panel3);
			this.splitContainer1.Size = new System.Drawing.Size(666, 445);
			this.splitContainer1.SplitterDistance = 353;
			this.splitContainer1.SplitterIncrement = 3;
			this.splitContainer1.TabIndex = 1;
			this.panel2.Controls.Add(this.GraficoGravado);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(353, 428);
			this.panel2.TabIndex = 2;
			this.GraficoGravado.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GraficoGravado.DrawLastPoint = true;
			this.GraficoGravado.Location = new System.Drawing.Point(0, 0);
			this.GraficoGravado.LockWidthWithHeight = false;
			this.GraficoGravado.Name = "GraficoGravado";
			this.GraficoGravado.Size = new System.Drawing.Size(353, 428);
			this.GraficoGravado.SetHardwareAccelerationStatus(false);
			this.GraficoGravado.TabIndex = 0;
			this.GraficoGravado.DoubleClick += new System.EventHandler(GraficoPrincipal_DoubleClick);
			this.GraficoGravado.ViewportResized += new System.EventHandler(GraficoGravado_ViewportResized);
			this.GraficoGravado.MouseMove += new System.Windows.Forms.MouseEventHandler(Grafico_MouseMove);
			this.GraficoGravado.MouseDown += new System.Windows.Forms.MouseEventHandler(Grafico_MouseDown);
			this.GraficoGravado.MouseUp += new System.Windows.Forms.MouseEventHandler(Grafico_MouseUp);
			this.panel1.Controls.Add(this.bAumentarEscalaX);
			this.panel1.Controls.Add(this.bDiminuirEscalaX);
			this.panel1.Controls.Add(this.bAumentarEscalaY);
			this.panel1.Controls.Add(this.bCongelar);
			this.panel1.Controls.Add(this.hScrollBar1);
			this.panel1.Controls.Add(this.bDiminuirEscalaY);
			this.panel1.Controls.Add(this.lTempoVisualizacao);
			this.panel1.Controls.Add(this.lValorVisualizacao);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 428);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(353, 17);
			this.panel1.TabIndex = 1;
			this.bAumentarEscalaX.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.bAumentarEscalaX.BackgroundImage = (System.Drawing.Image)SELLENO.Properties.Resources.AumentarX;
			this.bAumentarEscalaX.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.bAumentarEscalaX.Location = new System.Drawing.Point(92, 0);
			this.bAumentarEscalaX.Name = "bAumentarEscalaX";
			this.bAumentarEscalaX.Size = new System.Drawing.Size(20, 17);
			this.bAumentarEscalaX.TabIndex = 1;
			this.bAumentarEscalaX.UseVisualStyleBackColor = true;
			this.bAumentarEscalaX.Click += new System.EventHandler(bMudarEscalas_Click);
			this.bDiminuirEscalaX.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.bDiminuirEscalaX.BackgroundImage = (System.Drawing.Image)SELLENO.Properties.Resources.DiminuirX;
			this.bDiminuirEscalaX.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.bDiminuirEscalaX.Location = new System.Drawing.Point(73, 0);
			this.bDiminuirEscalaX.Name = "bDiminuirEscalaX";
			this.bDiminuirEscalaX.Size = new System.Drawing.Size(20, 17);
			this.bDiminuirEscalaX.TabIndex = 1;
			this.bDiminuirEscalaX.UseVisualStyleBackColor = true;
			this.bDiminuirEscalaX.Click += new System.EventHandler(bMudarEscalas_Click);
			this.bAumentarEscalaY.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.bAumentarEscalaY.BackgroundImage = (System.Drawing.Image)SELLENO.Properties.Resources.AumentarY;
			this.bAumentarEscalaY.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.bAumentarEscalaY.Location = new System.Drawing.Point(0, 0);
			this.bAumentarEscalaY.Name = "bAumentarEscalaY";
			this.bAumentarEscalaY.Size = new System.Drawing.Size(20, 17);
			this.bAumentarEscalaY.TabIndex = 1;
			this.bAumentarEscalaY.UseVisualStyleBackColor = true;
			this.bAumentarEscalaY.Click += new System.EventHandler(bMudarEscalas_Click);
			this.bCongelar.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.bCongelar.BackgroundImage = (System.Drawing.Image)SELLENO.Properties.Resources.Pause;
			this.bCongelar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.bCongelar.Location = new System.Drawing.Point(150, 0);
			this.bCongelar.Name = "bCongelar";
			this.bCongelar.Size = new System.Drawing.Size(25, 17);
			this.bCongelar.TabIndex = 1;
			this.bCongelar.UseVisualStyleBackColor = true;
			this.bCongelar.Click += new System.EventHandler(bCongelar_Click);
			this.hScrollBar1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.hScrollBar1.Enabled = false;
			this.hScrollBar1.LargeChange = 1;
			this.hScrollBar1.Location = new System.Drawing.Point(178, 0);
			this.hScrollBar1.Maximum = 0;
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Size = new System.Drawing.Size(174, 16);
			this.hScrollBar1.TabIndex = 0;
			this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(hScrollBar1_Scroll);
			this.bDiminuirEscalaY.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.bDiminuirEscalaY.BackgroundImage = (System.Drawing.Image)SELLENO.Properties.Resources.DiminuirY;
			this.bDiminuirEscalaY.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.bDiminuirEscalaY.Location = new System.Drawing.Point(19, 0);
			this.bDiminuirEscalaY.Name = "bDiminuirEscalaY";
			this.bDiminuirEscalaY.Size = new System.Drawing.Size(20, 17);
			this.bDiminuirEscalaY.TabIndex = 1;
			this.bDiminuirEscalaY.UseVisualStyleBackColor = true;
			this.bDiminuirEscalaY.Click += new System.EventHandler(bMudarEscalas_Click);
			this.lTempoVisualizacao.AutoSize = true;
			this.lTempoVisualizacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 6f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lTempoVisualizacao.Location = new System.Drawing.Point(110, 5);
			this.lTempoVisualizacao.Name = "lTempoVisualizacao";
			this.lTempoVisualizacao.Size = new System.Drawing.Size(19, 9);
			this.lTempoVisualizacao.TabIndex = 2;
			this.lTempoVisualizacao.Text = "0,00";
			this.lValorVisualizacao.AutoSize = true;
			this.lValorVisualizacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 6f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lValorVisualizacao.Location = new System.Drawing.Point(37, 5);
			this.lValorVisualizacao.Name = "lValorVisualizacao";
			this.lValorVisualizacao.Size = new System.Drawing.Size(19, 9);
			this.lValorVisualizacao.TabIndex = 2;
			this.lValorVisualizacao.Text = "0,00";
			this.panel4.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.panel4.Controls.Add(this.bAumentarEscalaX2);
			this.panel4.Controls.Add(this.bDiminuirEscalaX2);
			this.panel4.Controls.Add(this.bAumentarEscalaY2);
			this.panel4.Controls.Add(this.bDiminuirEscalaY2);
			this.panel4.Controls.Add(this.lTempoAquisicao);
			this.panel4.Controls.Add(this.lValorAquisicao);
			this.panel4.Location = new System.Drawing.Point(0, 428);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(309, 17);
			this.panel4.TabIndex = 2;
			this.bAumentarEscalaX2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.bAumentarEscalaX2.BackgroundImage = (System.Drawing.Image)SELLENO.Properties.Resources.AumentarX;
			this.bAumentarEscalaX2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.bAumentarEscalaX2.Location = new System.Drawing.Point(106, 0);
			this.bAumentarEscalaX2.Name = "bAumentarEscalaX2";
			this.bAumentarEscalaX2.Size = new System.Drawing.Size(20, 17);
			this.bAumentarEscalaX2.TabIndex = 4;
			this.bAumentarEscalaX2.UseVisualStyleBackColor = true;
			this.bAumentarEscalaX2.Click += new System.EventHandler(bMudarEscalas_Click);
			this.bDiminuirEscalaX2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.bDiminuirEscalaX2.BackgroundImage = (System.Drawing.Image)SELLENO.Properties.Resources.DiminuirX;
			this.bDiminuirEscalaX2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.bDiminuirEscalaX2.Location = new System.Drawing.Point(87, 0);
			this.bDiminuirEscalaX2.Name = "bDiminuirEscalaX2";
			this.bDiminuirEscalaX2.Size = new System.Drawing.Size(20, 17);
			this.bDiminuirEscalaX2.TabIndex = 5;
			this.bDiminuirEscalaX2.UseVisualStyleBackColor = true;
			this.bDiminuirEscalaX2.Click += new System.EventHandler(bMudarEscalas_Click);
			this.bAumentarEscalaY2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.bAumentarEscalaY2.BackgroundImage = (System.Drawing.Image)SELLENO.Properties.Resources.AumentarY;
			this.bAumentarEscalaY2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.bAumentarEscalaY2.Location = new System.Drawing.Point(0, 0);
			this.bAumentarEscalaY2.Name = "bAumentarEscalaY2";
			this.bAumentarEscalaY2.Size = new System.Drawing.Size(20, 17);
			this.bAumentarEscalaY2.TabIndex = 2;
			this.bAumentarEscalaY2.UseVisualStyleBackColor = true;
			this.bAumentarEscalaY2.Click += new System.EventHandler(bMudarEscalas_Click);
			this.bDiminuirEscalaY2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.bDiminuirEscalaY2.BackgroundImage = (System.Drawing.Image)SELLENO.Properties.Resources.DiminuirY;
			this.bDiminuirEscalaY2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.bDiminuirEscalaY2.Location = new System.Drawing.Point(19, 0);
			this.bDiminuirEscalaY2.Name = "bDiminuirEscalaY2";
			this.bDiminuirEscalaY2.Size = new System.Drawing.Size(20, 17);
			this.bDiminuirEscalaY2.TabIndex = 3;
			this.bDiminuirEscalaY2.UseVisualStyleBackColor = true;
			this.bDiminuirEscalaY2.Click += new System.EventHandler(bMudarEscalas_Click);
			this.lTempoAquisicao.AutoSize = true;
			this.lTempoAquisicao.Font = new System.Drawing.Font("Microsoft Sans Serif", 6f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lTempoAquisicao.Location = new System.Drawing.Point(124, 5);
			this.lTempoAquisicao.Name = "lTempoAquisicao";
			this.lTempoAquisicao.Size = new System.Drawing.Size(19, 9);
			this.lTempoAquisicao.TabIndex = 2;
			this.lTempoAquisicao.Text = "0,00";
			this.lValorAquisicao.AutoSize = true;
			this.lValorAquisicao.Font = new System.Drawing.Font("Microsoft Sans Serif", 6f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lValorAquisicao.Location = new System.Drawing.Point(38, 5);
			this.lValorAquisicao.Name = "lValorAquisicao";
			this.lValorAquisicao.Size = new System.Drawing.Size(19, 9);
			this.lValorAquisicao.TabIndex = 2;
			this.lValorAquisicao.Text = "0,00";
			this.panel3.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.panel3.Controls.Add(this.GraficoPrincipal);
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(309, 428);
			this.panel3.TabIndex = 1;
			this.GraficoPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GraficoPrincipal.DrawLastPoint = true;
			this.GraficoPrincipal.Location = new System.Drawing.Point(0, 0);
			this.GraficoPrincipal.LockWidthWithHeight = false;
			this.GraficoPrincipal.Name = "GraficoPrincipal";
			this.GraficoPrincipal.Size = new System.Drawing.Size(309, 428);
			this.GraficoPrincipal.SetHardwareAccelerationStatus(false);
			this.GraficoPrincipal.TabIndex = 0;
			this.GraficoPrincipal.DoubleClick += new System.EventHandler(GraficoPrincipal_DoubleClick);
			this.GraficoPrincipal.ViewportResized += new System.EventHandler(GraficoPrincipal_ViewportResized);
			this.GraficoPrincipal.MouseMove += new System.Windows.Forms.MouseEventHandler(Grafico_MouseMove);
			this.GraficoPrincipal.MouseDown += new System.Windows.Forms.MouseEventHandler(Grafico_MouseDown);
			this.GraficoPrincipal.MouseUp += new System.Windows.Forms.MouseEventHandler(Grafico_MouseUp);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.splitContainer1);
			base.Controls.Add(this.toolStrip1);
			base.Name = "Aquisicao";
			base.Size = new System.Drawing.Size(698, 445);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panel3.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Entry point for reader threads; Invoke blocks until Atualizando finishes on the UI
		/// thread. Exceptions are swallowed, for example when the control's handle is gone.
		/// </summary>
		public void Atualizar(float[] Array, bool Gravar, int IDGraficoPrincipal, int IDGraficoVisualizacao, SELLENO.Comunicacao.Leitura.Aquisicao.s_ReposicionarCamera ReposicionarCamera)
		{
			try
			{
				AtualizarHandler method = Atualizando;
				object[] args = new object[5]
				{
					Array,
					Gravar,
					IDGraficoPrincipal,
					IDGraficoVisualizacao,
					ReposicionarCamera
				};
				Invoke(method, args);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Handles one sample batch: it tracks recording transitions, plots the live graph, turns
		/// queued filter changes into marks and, only while recording, plots the recorded graph and
		/// advances the recorded count.
		/// </summary>
		private void Atualizando(float[] Array, bool Gravar, int IDGraficoPrincipal, int IDGraficoVisualizacao, SELLENO.Comunicacao.Leitura.Aquisicao.s_ReposicionarCamera ReposicionarCamera)
		{
			// Locks on GraficoPrincipal for the whole update; the finally block releases it even
			// on the early return when not recording.
			Monitor.Enter(GraficoPrincipal);
			try
			{
				ColecaoFiltros colecaoFiltros = null;
				int num = 0;
				// At the start of a recording, with filters on and a run already under way, every
				// selected filter is queued so its settings get marked at that point of the
				// recording.
				if (Gravar && !_Gravando && tbFiltros.Checked && _Iniciado)
				{
					colecaoFiltros = RetornarColecaoFiltros();
					for (num = 0; num < colecaoFiltros.Count; num++)
					{
						if (colecaoFiltros[num].TemFiltroSelecionado())
						{
							_FiltrosAlterados.Add(colecaoFiltros[num]);
						}
					}
					_Gravando = true;
				}
				else if (Gravar && !_Gravando && tbFiltros.Checked && !_Iniciado)
				{
					// Recording began on the very first sample, before _Iniciado was set, so only
					// the flag changes here and nothing is queued.
					_Gravando = true;
				}
				else if (!Gravar && _Gravando)
				{
					// Recording stopped; clearing the flag lets the next start be seen as a new
					// transition.
					_Gravando = false;
				}
				// Set after the branches above, so the first call of a run always takes the
				// not-started branch.
				_Iniciado = true;
				float[] array = new float[Array.Length];
				Array.CopyTo(array, 0);
				// Plot is given half the array length as its point count, so the array holds two
				// floats per point. For example, 10 floats plot 5 points. The camera is moved to
				// the time of the last pair (array[Length - 2]) converted through the graph's
				// current scale.
				if (ReposicionarCamera.Reposicionar && array.Length >= 2)
				{
					GraficoPrincipal.SetCamera(UsoGeral.ConversaoTempoParaEscala(GraficoPrincipal.Scale, array[array.Length - 2]), GraficoPrincipal.CameraYPosition);
				}
				// With plotting off, samples still drive marks and counters but never reach the
				// graphs.
				if (_Plotar)
				{
					GraficoPrincipal.Plot(IDGraficoPrincipal, array, array.Length / 2);
				}
				if (_FiltrosAlterados.Count > 0)
				{
					// Drains the whole queue in one call, each entry becoming one instantaneous
					// mark script on this output's graph.
					while (_FiltrosAlterados.Count > 0)
					{
						string text = Idiomas.Idiomas.RetornaMensagem("filtro", typeof(Idiomas.Configuracoes.Mensagens)) + " ";
						if (tbFiltros.Checked)
						{
							// A filter with more than one type flag is described by the first
							// match in the order high-pass, low-pass, band-stop, band-pass, moving
							// average; if none matches, or the button is off, the mark says the
							// filter is disabled.
							if (_FiltrosAlterados[0].PassaAlta)
							{
								text = text + Idiomas.Idiomas.RetornaMensagem("filtropa", typeof(Idiomas.Configuracoes.Mensagens)) + " " + Convert.ToString(_FiltrosAlterados[0].ValorPA) + " Hz";
							}
							else if (_FiltrosAlterados[0].PassaBaixa)
							{
								text = text + Idiomas.Idiomas.RetornaMensagem("filtropb", typeof(Idiomas.Configuracoes.Mensagens)) + " " + Convert.ToString(_FiltrosAlterados[0].ValorPB) + " Hz";
							}
							else if (_FiltrosAlterados[0].CortaFaixa)
							{
								text = text + Idiomas.Idiomas.RetornaMensagem("filtrocf", typeof(Idiomas.Configuracoes.Mensagens)) + " " + Convert.ToString(_FiltrosAlterados[0].ValorCortaFaixaHigh) + " Hz - " + Convert.ToString(_FiltrosAlterados[0].ValorCortaFaixaLow) + " Hz";
							}
							else if (_FiltrosAlterados[0].PassaFaixa)
							{
								text = text + Idiomas.Idiomas.RetornaMensagem("filtropf", typeof(Idiomas.Configuracoes.Mensagens)) + " " + Convert.ToString(_FiltrosAlterados[0].ValorPassaFaixaHigh) + " Hz - " + Convert.ToString(_FiltrosAlterados[0].ValorPassaFaixaLow) + " Hz";
							}
							else if (_FiltrosAlterados[0].Media)
							{
								text = text + Idiomas.Idiomas.RetornaMensagem("filtromd", typeof(Idiomas.Configuracoes.Mensagens)) + " " + Convert.ToString(_FiltrosAlterados[0].PontosMedia);
							}
							else
							{
								text += Idiomas.Idiomas.RetornaMensagem("filtrodesativado", typeof(Idiomas.Configuracoes.Mensagens));
							}
						}
						else
						{
							text += Idiomas.Idiomas.RetornaMensagem("filtrodesativado", typeof(Idiomas.Configuracoes.Mensagens));
						}
						// The mark is placed at array[0], the time of the first point of this
						// batch, and carries the filter's reader index.
						Marcacao marcacao = new Marcacao(array[0], text, 0, true, _FiltrosAlterados[0].Index);
						_ColecaoScripts.Add(new SELLENO.Scripts.Marcacao(new int[1]
						{
							_DadosPlotagem.Grafico
						}, marcacao, ScriptBase.e_VidaScript.Instantanea));
						// Always removes the head, which was just used, so the while loop ends
						// once every queued entry has been marked.
						_FiltrosAlterados.RemoveAt(0);
					}
				}
				// Everything below applies only while recording, so GraficoGravado and the
				// recorded count stay still otherwise.
				if (!Gravar)
				{
					return;
				}
				// The recorded graph follows the newest time only when it isn't frozen
				// (AutoMoveCamera) and the caller asked for a visualization reposition.
				if (GraficoGravado.AutoMoveCamera && ReposicionarCamera.Reposicionar && ReposicionarCamera.Visualizacao && array.Length >= 2)
				{
					GraficoGravado.SetCamera(UsoGeral.ConversaoTempoParaEscala(GraficoGravado.Scale, array[array.Length - 2]), GraficoGravado.CameraYPosition);
				}
				if (_Plotar)
				{
					GraficoGravado.Plot(IDGraficoVisualizacao, array, array.Length / 2);
				}
				// Adds points, not floats: 20 floats add 10 points. With a buffer of 1000 and 995
				// already counted, the result 1005 is clamped to 1000, and later batches add
				// nothing.
				if (_TamanhoGravado < _TamanhoTotalBuffer)
				{
					_TamanhoGravado += Array.Length / 2;
					if (_TamanhoGravado > _TamanhoTotalBuffer)
					{
						_TamanhoGravado = _TamanhoTotalBuffer;
					}
				}
			}
			catch (Exception)
			{
				if (!_GravarArquivoTesteTempoMemoria)
				{
					return;
				}
				if (!System.IO.File.Exists("c:\\temp\\tempoerro" + IDGraficoPrincipal.ToString() + ".txt"))
				{
					StreamWriter streamWriter = new StreamWriter("c:\\temp\\tempoerro" + IDGraficoPrincipal.ToString() + ".txt");
					if (Array.Length > 0)
					{
						streamWriter.WriteLine(Array[0].ToString());
					}
					else
					{
						streamWriter.WriteLine("Array com tamanho '0' zero.");
					}
					streamWriter.Flush();
					streamWriter.Close();
					((IDisposable)streamWriter).Dispose();
					streamWriter = null;
					Application.Exit();
				}
			}
			finally
			{
				Monitor.Exit(GraficoPrincipal);
			}
		}

		/// <summary>
		/// Resets both graphs' channels, marks and cameras, and clears run state so the next sample
		/// restarts the not-started logic.
		/// </summary>
		public void Parar(int IDGraficoPrincipal, int IDGraficoVisualizacao)
		{
			GraficoPrincipal.ResetChannel(IDGraficoPrincipal);
			GraficoPrincipal.ClearTimeMarks();
			GraficoPrincipal.SetCamera(0f, 0f);
			try
			{
				GraficoGravado.ResetChannel(IDGraficoVisualizacao);
				GraficoGravado.ClearTimeMarks();
				GraficoGravado.SetCamera(0f, 0f);
			}
			catch
			{
			}
			_TamanhoGravado = 0;
			_Iniciado = false;
			hScrollBar1.Value = 0;
			hScrollBar1.Maximum = 0;
			_TamanhoGravado = 0;
			_Gravando = false;
			if (tbFiltros.Checked)
			{
				// Forcing the previous state to false makes ProcessarFiltros see a change. Because
				// _Iniciado is now false, it clears the queue and re-queues the selected filters,
				// so the next run marks them.
				_EstatusBotaoFiltroAnterior = false;
				ProcessarFiltros();
			}
			// Closing the goniometer form fires its FormClosed handler, which clears the field and
			// unchecks the button.
			if (tbGoniometro.Checked)
			{
				_frmGoniometro.Close();
			}
			tbGoniometro.Enabled = false;
			// The spirometry button is CheckOnClick, so PerformClick unchecks it, and its Click
			// handler then closes the spirometry window.
			if (tbEspirometria.Checked)
			{
				tbEspirometria.PerformClick();
			}
			tbEspirometria.Enabled = false;
			_Aquisitando = false;
			if (_frmMedidorGases != null)
			{
				_frmMedidorGases.AtivarDesativarBotoes(false);
			}
			tbSelecionar.Checked = false;
		}

		/// <summary>
		/// Enables the instrument buttons for a running acquisition; a gas meter form that is
		/// already open gets its controls enabled too.
		/// </summary>
		public void Iniciar()
		{
			tbGoniometro.Enabled = true;
			tbEspirometria.Enabled = true;
			if (tbMedidorGas.Visible && _frmMedidorGases != null)
			{
				try
				{
					_frmMedidorGases.AtivarDesativarBotoes(true);
				}
				catch
				{
				}
			}
			_Aquisitando = true;
		}

		/// <summary>
		/// Colors the live channel for recording. The button call below disables Record and enables
		/// Pause, and AdicionarMarcacao reads that disabled state as "recording".
		/// </summary>
		public void Gravar(int _IDAquisicao, Color CorGravando)
		{
			GraficoPrincipal.SetChannelColor(_IDAquisicao, CorGravando);
			HabilitarBotaoGravar(false);
		}

		public void PararGravacao(int _IDAquisicao, Color CorTracado)
		{
			GraficoPrincipal.SetChannelColor(_IDAquisicao, CorTracado);
			HabilitarBotaoGravar(true);
		}

		/// <summary>
		/// The parameter is the Record button's enabled state; Pause always takes the opposite
		/// state.
		/// </summary>
		public void HabilitarBotaoGravar(bool Gravando)
		{
			tbGravar.Enabled = Gravando;
			tbPausarGravacao.Enabled = !Gravando;
		}

		/// <summary>
		/// Builds copies of the filter settings of every reader owned by this control. The copies
		/// are labelled with a running trace number from 1, and each stores the reader's position
		/// in ColecaoLeitura as its Index.
		/// </summary>
		private ColecaoFiltros RetornarColecaoFiltros()
		{
			ColecaoFiltros colecaoFiltros = new ColecaoFiltros();
			if (_ColecaoLeitura != null)
			{
				for (int i = 0; i < _ColecaoLeitura.Count; i++)
				{
					Comunicacao.Leitura.Aquisicao aquisicao = (Comunicacao.Leitura.Aquisicao)_ColecaoLeitura[i];
					if (aquisicao.Controle == this)
					{
						// i is the position in ColecaoLeitura, not in the new collection;
						// tbFiltros_MouseUp uses it to find the reader again.
						ColecaoFiltros.DadosFiltro dadosFiltro = new ColecaoFiltros.DadosFiltro(Idiomas.Idiomas.RetornaMensagem("tracado", typeof(Idiomas.Controles.Aquisicao.mensagens)) + " " + Convert.ToString(colecaoFiltros.Count + 1), i);
						dadosFiltro.CopyFrom(aquisicao.DadosPlotagem.Filtro);
						dadosFiltro.Cor = aquisicao.DadosPlotagem.ConfigGrafico.CorTracado;
						colecaoFiltros.Add(dadosFiltro);
					}
				}
			}
			return colecaoFiltros;
		}

		private void GraficoPrincipal_DoubleClick(object sender, EventArgs e)
		{
			if (sender == GraficoPrincipal)
			{
				GraficoPrincipal.CenterCamera();
			}
			else
			{
				GraficoGravado.CenterCamera();
			}
		}

		/// <summary>
		/// A left drag pans; on GraficoGravado with selection mode on and the range not yet fixed,
		/// pointer motion moves a selection edge instead.
		/// </summary>
		private void Grafico_MouseMove(object sender, MouseEventArgs e)
		{
			if (!_Iniciado)
			{
				return;
			}
			CurveControl curveControl = (CurveControl)sender;
			// Panning applies to the live graph, or to the recorded graph once both ends are fixed
			// or selection mode is off.
			if (sender == GraficoPrincipal || ((_SelecaoDireita.Setado && _SelecaoEsquerda.Setado) || !tbSelecionar.Checked))
			{
				if (e.Button != MouseButtons.Left)
				{
					return;
				}
				if (sender == GraficoPrincipal)
				{
					_ValorInicialYPrincipal = (float)e.Y - (float)_MouseY;
					curveControl.PanRelative(0f, _ValorInicialYPrincipal);
				}
				else
				{
					_ValorInicialYGravado = (float)e.Y - (float)_MouseY;
					// Horizontal panning is allowed only while the scrollbar is enabled, that is
					// while the recorded graph is frozen. The X delta is inverted, so dragging
					// right moves the view back in time.
					if (hScrollBar1.Enabled)
					{
						curveControl.PanRelative((float)(_MouseX - e.X), _ValorInicialYGravado);
					}
					else
					{
						curveControl.PanRelative(0f, _ValorInicialYGravado);
					}
				}
				_MouseY = e.Y;
				_MouseX = e.X;
			}
			else
			{
				if (!tbSelecionar.Checked)
				{
					return;
				}
				// The left end is unset only after a swap, so the right end is anchored and this
				// branch moves the left edge.
				if (!_SelecaoEsquerda.Setado)
				{
					// The pointer crossed to the right of the anchor, so the roles swap back. For
					// example, with the anchor at 100 and the pointer at 120, the band becomes
					// 100..120 with 100 as the fixed left end.
					if (e.X > _SelecaoDireita.PontoTela && _SelecaoDireita.Setado)
					{
						_SelecaoEsquerda.PontoTela = _SelecaoDireita.PontoTela;
						_SelecaoEsquerda.Setado = true;
						_SelecaoDireita.Setado = false;
						GraficoGravado.SetXFinalFaixa(e.X);
						GraficoGravado.SetXInicilaFaixa(_SelecaoEsquerda.PontoTela);
						_SelecaoDireita.PontoTela = e.X;
					}
					else
					{
						// Before any press this draws a 10-pixel preview band at the pointer;
						// after a swap it just moves the left edge.
						GraficoGravado.SetXInicilaFaixa(e.X);
						_SelecaoEsquerda.PontoTela = e.X;
						if (!_SelecaoDireita.Setado)
						{
							GraficoGravado.SetXFinalFaixa(e.X + 10);
						}
					}
				}
				else if (!_SelecaoDireita.Setado)
				{
					// With the left end fixed at 100, moving to 80 makes 100 the fixed right end
					// and draws the band 80..100.
					if (e.X < _SelecaoEsquerda.PontoTela)
					{
						_SelecaoDireita.PontoTela = _SelecaoEsquerda.PontoTela;
						_SelecaoDireita.Setado = true;
						_SelecaoEsquerda.Setado = false;
						GraficoGravado.SetXInicilaFaixa(e.X);
						GraficoGravado.SetXFinalFaixa(_SelecaoDireita.PontoTela);
						_SelecaoEsquerda.PontoTela = e.X;
					}
					else
					{
						GraficoGravado.SetXFinalFaixa(e.X);
						_SelecaoDireita.PontoTela = e.X;
					}
				}
			}
		}

		/// <summary>
		/// Starts a drag by saving the pointer and showing a vertical-resize cursor; in selection
		/// mode on the recorded graph, the first press fixes the left end.
		/// </summary>
		private void Grafico_MouseDown(object sender, MouseEventArgs e)
		{
			if (!_Iniciado)
			{
				return;
			}
			float value = 0f;
			float value2 = 0f;
			CurveControl curveControl = (CurveControl)sender;
			if (sender == GraficoPrincipal)
			{
				GraficoPrincipal.GetGridDivisionsPerTime(ref value, ref value2);
			}
			else
			{
				GraficoGravado.GetGridDivisionsPerTime(ref value, ref value2);
			}
			if (e.Button == MouseButtons.Left)
			{
				curveControl.Cursor = Cursors.SizeNS;
				_MouseY = e.Y;
				_MouseX = e.X;
			}
			// Runs only when the left end isn't set yet, so a press after the range is complete
			// doesn't restart it; tbSelecionar_CheckedChanged resets it.
			if (tbSelecionar.Checked && sender == GraficoGravado && !_SelecaoEsquerda.Setado)
			{
				_SelecaoEsquerda.Setado = true;
				_SelecaoEsquerda.PontoTela = e.X;
				Cursor = Cursors.SizeWE;
			}
		}

		/// <summary>
		/// Ends a drag. A right click opens the graph's settings menu, and a left release on the
		/// recorded graph fixes the open end of the selection.
		/// </summary>
		private void Grafico_MouseUp(object sender, MouseEventArgs e)
		{
			if (!_Iniciado)
			{
				return;
			}
			CurveControl curveControl = (CurveControl)sender;
			curveControl.Cursor = Cursors.Default;
			// Releasing the live graph turns camera following back on.
			if (e.Button == MouseButtons.Left && sender == GraficoPrincipal)
			{
				curveControl.AutoMoveCamera = true;
			}
			// The menu applies its changes when it closes, in xiMenu_FormClosing, and Principal
			// tells it which graph it edits.
			if (e.Button == MouseButtons.Right)
			{
				try
				{
					MenuContexto menuContexto = new MenuContexto(curveControl.PointToScreen(new Point(e.X, e.Y)));
					menuContexto.Principal = (sender == GraficoPrincipal);
					CarregarMenuContexto(menuContexto);
					menuContexto.FormClosing += xiMenu_FormClosing;
					menuContexto.Show();
				}
				catch
				{
				}
			}
			else
			{
				if (e.Button != MouseButtons.Left || curveControl != GraficoGravado)
				{
					return;
				}
				Cursor = Cursors.Default;
				if (tbSelecionar.Checked)
				{
					// Whichever end is still open (the dragged one) is fixed at the release X.
					if (!_SelecaoDireita.Setado)
					{
						_SelecaoDireita.Setado = true;
						_SelecaoDireita.PontoTela = e.X;
					}
					else if (!_SelecaoEsquerda.Setado)
					{
						_SelecaoEsquerda.Setado = true;
						_SelecaoEsquerda.PontoTela = e.X;
					}
					else
					{
						// Both ends were set before: the graph may have been panned since, so
						// their stored times stay.
						return;
					}
					// Both ends are turned into world time now, so later panning doesn't change
					// which span the mean covers.
					_SelecaoEsquerda.PontoWorld = GraficoGravado.XScreenToWorld(_SelecaoEsquerda.PontoTela);
					_SelecaoDireita.PontoWorld = GraficoGravado.XScreenToWorld(_SelecaoDireita.PontoTela);
					tbMédia.Enabled = (_SelecaoDireita.Setado && _SelecaoEsquerda.Setado);
				}
			}
		}

		/// <summary>
		/// The owner responds to this event by resending the recorded data sized for the new
		/// viewport.
		/// </summary>
		private void GraficoGravado_ViewportResized(object sender, EventArgs e)
		{
			InvokeReenviarPlotagem();
		}

		/// <summary>
		/// Re-tunes drawing for each owned reader on the live graph, using that reader's sample
		/// rate.
		/// </summary>
		private void GraficoPrincipal_ViewportResized(object sender, EventArgs e)
		{
			if (_ColecaoLeitura == null)
			{
				return;
			}
			for (int i = 0; i < _ColecaoLeitura.Count; i++)
			{
				Comunicacao.Leitura.Aquisicao aquisicao = (Comunicacao.Leitura.Aquisicao)_ColecaoLeitura[i];
				if (aquisicao.Controle == this)
				{
					GraficoPrincipal.OptimizeDrawing(aquisicao.IDAquisicao, (float)aquisicao.Taxa);
				}
			}
		}

		private void tbGravar_Click(object sender, EventArgs e)
		{
			InvokeIniciouGravacao();
		}

		private void tbPausarGravacao_Click(object sender, EventArgs e)
		{
			InvokeParouGravacao();
		}

		/// <summary>
		/// Toggles freezing of the recorded graph. When frozen and the owner reports a nonzero
		/// length, the scrollbar spans that length and starts at position 0.
		/// </summary>
		private void bCongelar_Click(object sender, EventArgs e)
		{
			GraficoGravado.AutoMoveCamera = !GraficoGravado.AutoMoveCamera;
			int TempoTotal = 0;
			RetornandoTrechoTotal(ref TempoTotal);
			// With a zero length the freeze flag still flips, but the icon and the scrollbar keep
			// their previous state.
			if (TempoTotal != 0)
			{
				if (GraficoGravado.AutoMoveCamera)
				{
					bCongelar.BackgroundImage = (Image)SELLENO.Properties.Resources.Pause;
				}
				else
				{
					bCongelar.BackgroundImage = (Image)SELLENO.Properties.Resources.Play;
				}
				hScrollBar1.Maximum = TempoTotal;
				hScrollBar1.Enabled = !GraficoGravado.AutoMoveCamera;
				hScrollBar1.Value = 0;
				AtualizarScroll(0);
			}
		}

		/// <summary>
		/// Steps the grid scale of one graph one notch; buttons whose names end in "2" act on
		/// GraficoPrincipal, the others on GraficoGravado.
		/// </summary>
		private void bMudarEscalas_Click(object sender, EventArgs e)
		{
			float value = 0f;
			float value2 = 0f;
			CurveControl graficoPrincipal;
			if (((Button)sender).Name.EndsWith("2"))
			{
				graficoPrincipal = GraficoPrincipal;
			}
			else
			{
				graficoPrincipal = GraficoGravado;
			}
			Scale scale = graficoPrincipal.Scale;
			graficoPrincipal.GetGridDivisionsPerTime(ref value, ref value2);
			// Converts the time per division to the milliseconds shown in the labels: ×1000,
			// ×60000 or ×3600000 by scale, and unchanged for other scales.
			switch (scale)
			{
			case XNAPlot.Scale.kms:
				value *= 1000f;
				break;
			case XNAPlot.Scale.kminute:
				value *= 60000f;
				break;
			case XNAPlot.Scale.khour:
				value *= 3600000f;
				break;
			}
			// Rounds both values to two decimals: 12.3456 becomes 1234.56, then Convert.ToInt32
			// gives 1235, then 12.35.
			value = Convert.ToSingle(Convert.ToInt32(value * 100f)) / 100f;
			value2 = Convert.ToSingle(Convert.ToInt32(value2 * 100f)) / 100f;
			// Zooming in subtracts the largest step that leaves the value positive: 250 becomes
			// 150 and 50 becomes 40, while exactly 100 becomes 90 because the test is strict. The
			// result never drops below 0.01.
			if (sender == bAumentarEscalaX || sender == bAumentarEscalaX2)
			{
				if (value > 100f)
				{
					value -= 100f;
				}
				else if (value > 10f)
				{
					value -= 10f;
				}
				else if (value > 1f)
				{
					value -= 1f;
				}
				else if (value > 0.1f)
				{
					value -= 0.1f;
				}
				else if (value > 0.01f)
				{
					value -= 0.01f;
				}
				if (value < 0.01f)
				{
					value = 0.01f;
				}
			}
			else if (sender == bDiminuirEscalaX || sender == bDiminuirEscalaX2)
			{
				// Zooming out uses >=, so 90 becomes 100 and 100 becomes 200. Values below 0.01
				// have no branch and stay unchanged.
				if (value >= 100f)
				{
					value += 100f;
				}
				else if (value >= 10f)
				{
					value += 10f;
				}
				else if (value >= 1f)
				{
					value += 1f;
				}
				else if (value >= 0.1f)
				{
					value += 0.1f;
				}
				else if (value >= 0.01f)
				{
					value += 0.01f;
				}
			}
			else if (sender == bAumentarEscalaY || sender == bAumentarEscalaY2)
			{
				// Same stepping for the value axis, without the hundreds and tens steps: 2.5
				// becomes 1.5, 1 becomes 0.9, and results at or below 0 become 0.01.
				if (value2 > 1f)
				{
					value2 -= 1f;
				}
				else if (value2 > 0.1f)
				{
					value2 -= 0.1f;
				}
				else if (value2 > 0.01f)
				{
					value2 -= 0.01f;
				}
				if ((double)value2 <= 0.0)
				{
					value2 = 0.01f;
				}
			}
			else if (sender == bDiminuirEscalaY || sender == bDiminuirEscalaY2)
			{
				if (value2 >= 1f)
				{
					value2 += 1f;
				}
				else if (value2 >= 0.1f)
				{
					value2 += 0.1f;
				}
				else if (value2 >= 0.01f)
				{
					value2 += 0.01f;
				}
			}
			// Converts the millisecond figure back into the graph's time units before zooming.
			graficoPrincipal.ZoomGrid(UsoGeral.ConversaoTempoParaEscala(scale, value), value2);
			SELLENO.Comunicacao.Leitura.Aquisicao.s_ReposicionarCamera reposicionarCamera = default(SELLENO.Comunicacao.Leitura.Aquisicao.s_ReposicionarCamera);
			reposicionarCamera.Visualizacao = true;
			reposicionarCamera.Reposicionar = true;
			// Only the live graph's scale is stored in the plot settings; its reposition request
			// leaves the recorded graph alone.
			if (graficoPrincipal == GraficoPrincipal)
			{
				_DadosPlotagem.ConfigGrafico.EscalaX = value;
				_DadosPlotagem.ConfigGrafico.EscalaY = value2;
				reposicionarCamera.Visualizacao = false;
				lValorAquisicao.Text = value2.ToString("#,##0.00") + " /div";
				lTempoAquisicao.Text = value.ToString("#,##0.00") + " ms/div";
			}
			else
			{
				lValorVisualizacao.Text = value2.ToString("#,##0.00");
				lTempoVisualizacao.Text = value.ToString("#,##0.00");
			}
			if (_ColecaoLeitura == null)
			{
				return;
			}
			// The reposition request goes only to the first reader owned by this control.
			for (int i = 0; i < _ColecaoLeitura.Count; i++)
			{
				SELLENO.Comunicacao.Leitura.Aquisicao aquisicao = (SELLENO.Comunicacao.Leitura.Aquisicao)_ColecaoLeitura[i];
				if (aquisicao.Controle == this)
				{
					aquisicao.ReposicionarCamera = reposicionarCamera;
					return;
				}
			}
		}

		private void tbFiltros_CheckedChanged(object sender, EventArgs e)
		{
			ProcessarFiltros();
		}

		/// <summary>
		/// Records the state before a left click toggles the button, so ProcessarFiltros can tell
		/// whether it really changed.
		/// </summary>
		private void tbFiltros_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				_EstatusBotaoFiltroAnterior = tbFiltros.Checked;
			}
		}

		/// <summary>
		/// A right click opens the filter dialog for this control's readers.
		/// </summary>
		private void tbFiltros_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				ColecaoFiltros colecaoFiltros = RetornarColecaoFiltros();
				Formularios.Ferramentas.Configuracoes.Filtros filtros = new Formularios.Ferramentas.Configuracoes.Filtros(colecaoFiltros);
				Formularios.Ferramentas.Configuracoes.Filtros filtros2 = filtros;
				filtros2.Text = filtros2.Text + " (" + Idiomas.Idiomas.RetornaMensagem("saida", typeof(Idiomas.Configuracoes.Mensagens)) + " " + Convert.ToString(_DadosPlotagem.Grafico) + ")";
				// On OK, each edited filter is copied back into its reader and refreshed. The
				// button's checked state becomes true if any reader has its filter active.
				if (filtros.ShowDialog() == DialogResult.OK)
				{
					bool flag = false;
					bool[] array = new bool[filtros.ColecFiltros.Count];
					for (int i = 0; i < filtros.ColecFiltros.Count; i++)
					{
						Comunicacao.Leitura.Aquisicao aquisicao = (Comunicacao.Leitura.Aquisicao)_ColecaoLeitura[filtros.ColecFiltros[i].Index];
						array[i] = !DadosFiltro.Comparar(aquisicao.DadosPlotagem.Filtro, filtros.ColecFiltros[i]);
						filtros.ColecFiltros[i].CopyTo(aquisicao.DadosPlotagem.Filtro);
						aquisicao.RefreshFiltro();
						flag |= aquisicao.DadosPlotagem.Filtro.AtivarFiltro;
					}
					// Setting the previous state first means the CheckedChanged call from the next
					// line sees no change and queues nothing; only the per-filter loop below
					// queues marks.
					_EstatusBotaoFiltroAnterior = flag;
					tbFiltros.Checked = flag;
					for (int j = 0; j < filtros.ColecFiltros.Count; j++)
					{
						Comunicacao.Leitura.Aquisicao aquisicao2 = (Comunicacao.Leitura.Aquisicao)_ColecaoLeitura[filtros.ColecFiltros[j].Index];
						// A filter is queued if its settings changed, or if filters are on and it
						// has a selection its reader isn't applying yet.
						if (array[j] || (tbFiltros.Checked && aquisicao2.DadosPlotagem.Filtro.TemFiltroSelecionado() && !aquisicao2.Filtrando))
						{
							try
							{
								if (_FiltrosAlterados == null)
								{
									continue;
								}
								// Before a run starts, older queued entries for the same reader
								// are dropped, so only the latest setting is marked; k--
								// compensates for RemoveAt shifting the list.
								if (!_Iniciado)
								{
									for (int k = 0; k < _FiltrosAlterados.Count; k++)
									{
										if (_FiltrosAlterados[k].Index == filtros.ColecFiltros[j].Index)
										{
											_FiltrosAlterados.RemoveAt(k);
											k--;
										}
									}
								}
								_FiltrosAlterados.Add(filtros.ColecFiltros[j]);
							}
							catch
							{
							}
						}
					}
				}
				filtros = null;
			}
		}

		/// <summary>
		/// After the ECG dialog is confirmed, sends a 6-byte command to each ECG reader owned by
		/// this control; only the fourth byte varies.
		/// </summary>
		private void tbECG_Click(object sender, EventArgs e)
		{
			ConfiguracaoECG configuracaoECG = new ConfiguracaoECG(_DadosECG);
			if (configuracaoECG.ShowDialog() == DialogResult.OK)
			{
				for (int i = 0; i < _ColecaoLeitura.Count; i++)
				{
					if (_ColecaoLeitura[i].GetType() == typeof(Comunicacao.Leitura.Aquisicao))
					{
						Comunicacao.Leitura.Aquisicao aquisicao = (Comunicacao.Leitura.Aquisicao)_ColecaoLeitura[i];
						if (aquisicao.Controle == this && aquisicao.DadosPlotagem.TipoComunicacao == Comunicacao.Geral.e_TiposComunicacao.ECG)
						{
							byte[] output = new byte[6]
							{
								85,
								170,
								8,
								0,
								0,
								128
							};
							// The fourth byte is the sum of the lead, gain and operation values,
							// and Convert.ToByte accepts only sums from 0 to 255.
							output[3] = Convert.ToByte((int)(configuracaoECG._DadosECG.ValorDerivacao + configuracaoECG._DadosECG.ValorGanho + configuracaoECG._DadosECG.ValorOperacao));
							aquisicao.EscreverValores(output);
						}
					}
				}
			}
		}

		/// <summary>
		/// Opens or closes the spirometry window on the first owned reader with a spirometer
		/// interface, then stops looking.
		/// </summary>
		private void tbEspirometria_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < _ColecaoLeitura.Count; i++)
			{
				if (!(_ColecaoLeitura[i].GetType() == typeof(Comunicacao.Leitura.Aquisicao)))
				{
					continue;
				}
				Comunicacao.Leitura.Aquisicao aquisicao = (Comunicacao.Leitura.Aquisicao)_ColecaoLeitura[i];
				if (aquisicao.Controle != this || aquisicao.DadosPlotagem.DadosComunicacao.TipoInterface != Classes_Config.TratarInterfaces.e_TiposInterfaces.Espirometro)
				{
					continue;
				}
				// Checked has already flipped (CheckOnClick) when Click fires, so it holds the
				// requested state.
				if (tbEspirometria.Checked)
				{
					aquisicao.AbrirFecharEspirometria(true);
					if (aquisicao._FormularioEspirometria == null)
					{
						break;
					}
					aquisicao._FormularioEspirometria.Scripts = _ColecaoScripts;
					aquisicao._FormularioEspirometria.FormClosing += xiEsp_FormClosing;
				}
				else
				{
					aquisicao.AbrirFecharEspirometria(false);
				}
				break;
			}
		}

		/// <summary>
		/// Opens the stopwatch configuration with this output's number as a title suffix; the
		/// AbriuFechouConfiguracao handler disables the button while it is open.
		/// </summary>
		private void tbCronometro_Click(object sender, EventArgs e)
		{
			object[] parametros = new object[1]
			{
				" (" + Idiomas.Idiomas.RetornaMensagem("saida", typeof(Idiomas.Configuracoes.Mensagens)) + " " + Convert.ToString(_DadosPlotagem.Grafico) + ")"
			};
			_Cronometro.Configuracao(parametros);
		}

		/// <summary>
		/// Toggles the goniometer window. While it exists, the MDI parent's size changes hide and
		/// show it along with the parent.
		/// </summary>
		private void tbEgoniometro_Click(object sender, EventArgs e)
		{
			if (_frmGoniometro == null)
			{
				_frmGoniometro = new frmGoniometro(_Goniometro, _ColecaoScripts, _ColecaoLeitura);
				_frmGoniometro.FormClosing += _frmGoniometro_FormClosing;
				_frmGoniometro.FormClosed += _frmGoniometro_FormClosed;
				_frmGoniometro.AtualizarAngulo += _frmGoniometro_AtualizarAngulo;
				_frmGoniometro.PulsarAngulo += _frmGoniometro_PulsarAngulo;
				if (base.ParentForm != null && base.ParentForm.MdiParent != null)
				{
					base.ParentForm.MdiParent.SizeChanged += MdiParent_SizeChanged;
				}
				_frmGoniometro.Show();
			}
			else
			{
				_frmGoniometro.Close();
			}
		}

		/// <summary>
		/// Clearing the field here is what lets the next click create a new window.
		/// </summary>
		private void _frmGoniometro_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				_frmGoniometro.FormClosed -= _frmGoniometro_FormClosed;
				_frmGoniometro = null;
				tbGoniometro.Checked = false;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Removes the MDI resize hook while the window closes, so a hidden window isn't shown
		/// again later.
		/// </summary>
		private void _frmGoniometro_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				_frmGoniometro.FormClosing -= _frmGoniometro_FormClosing;
				if (base.ParentForm != null && base.ParentForm.MdiParent != null)
				{
					base.ParentForm.MdiParent.SizeChanged -= MdiParent_SizeChanged;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Opens or closes the gas meter window, first scanning every reader to decide whether mass
		/// entry and flow typing are allowed.
		/// </summary>
		private void tbMedidorGas_Click(object sender, EventArgs e)
		{
			bool pactuarmassaespecifica = false;
			bool flag = true;
			decimal num = default(decimal);
			decimal num2 = default(decimal);
			if (_frmMedidorGases == null)
			{
				for (int i = 0; i < _ColecaoLeitura.Count; i++)
				{
					// Readers with calculation "calculo8" in the localized mL/min/g unit supply
					// the starting mass and fixed flow; if several match, the last one wins.
					if (_ColecaoLeitura[i].DadosPlotagem.Calculo == "calculo8" && _ColecaoLeitura[i].DadosPlotagem.Unidade == Idiomas.Idiomas.RetornaMensagem("mlitroporming", typeof(Idiomas.Unidades)))
					{
						num = (decimal)((Comunicacao.Leitura.Aquisicao)_ColecaoLeitura[i]).CalculoVolume.Massa;
						num2 = (decimal)((Comunicacao.Leitura.Aquisicao)_ColecaoLeitura[i]).CalculoVolume.FluxoFixo;
						pactuarmassaespecifica = true;
					}
					// Flow typing stays allowed unless some reader on channel "2" uses a
					// communication type other than hidgas04 or hidgas05.
					if (_ColecaoLeitura[i].DadosPlotagem.Canal == "2" && flag && _ColecaoLeitura[i].DadosPlotagem.DadosComunicacao.TipoComunicacao != Comunicacao.Geral.e_TiposComunicacao.hidgas04 && _ColecaoLeitura[i].DadosPlotagem.DadosComunicacao.TipoComunicacao != Comunicacao.Geral.e_TiposComunicacao.hidgas05)
					{
						flag = false;
					}
				}
				_frmMedidorGases = new frmMedidorGases(this, _ColecaoScripts, _ColecaoLeitura, (float)num, (float)num2);
				_frmMedidorGases.nudMassa.Enabled = pactuarmassaespecifica;
				_frmMedidorGases.PodeDigitarFluxo = flag;
				_frmMedidorGases.FormClosing += _frmMedidorGases_FormClosing;
				_frmMedidorGases.FormClosed += _frmMedidorGases_FormClosed;
				if (base.ParentForm != null && base.ParentForm.MdiParent != null)
				{
					base.ParentForm.MdiParent.SizeChanged += MdiParent_SizeChanged;
				}
				_frmMedidorGases.Show();
				// A window opened mid-run starts with its buttons already enabled.
				if (_Aquisitando)
				{
					_frmMedidorGases.AtivarDesativarBotoes(true);
				}
			}
			else
			{
				_frmMedidorGases.Close();
			}
		}

		private void _frmMedidorGases_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				_frmMedidorGases.FormClosed -= _frmMedidorGases_FormClosed;
				_frmMedidorGases = null;
				tbMedidorGas.Checked = false;
			}
			catch
			{
			}
		}

		private void _frmMedidorGases_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				_frmMedidorGases.FormClosing -= _frmMedidorGases_FormClosing;
				if (base.ParentForm != null && base.ParentForm.MdiParent != null)
				{
					base.ParentForm.MdiParent.SizeChanged -= MdiParent_SizeChanged;
				}
			}
			catch
			{
			}
		}

		private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
		{
			AtualizarScroll(e.NewValue);
		}

		/// <summary>
		/// Moves the frozen recorded graph to the time the owner maps to this position. Without a
		/// callback the time is 0.
		/// </summary>
		private void AtualizarScroll(int Posicao)
		{
			float tempo = 0f;
			Scale scale = GraficoGravado.Scale;
			if (_RetornarTempoScroll != null)
			{
				tempo = _RetornarTempoScroll(Posicao);
			}
			// Converts to the graph's unit; under kminute, 120000 becomes 2.
			switch (scale)
			{
			case XNAPlot.Scale.khour:
				tempo /= 3600000f;
				break;
			case XNAPlot.Scale.kminute:
				tempo /= 60000f;
				break;
			case XNAPlot.Scale.kms:
				tempo /= 1000f;
				break;
			}
			GraficoGravado.SetCamera(tempo, GraficoGravado.CameraYPosition);
		}

		/// <summary>
		/// Last step of a replot, after IniciarReplotagem and the ReplotarVisualizacao batches.
		/// </summary>
		public void FinalizarReplotagem()
		{
			GraficoGravado.CenterCamera();
		}

		/// <summary>
		/// First step of a replot: it empties the recorded channel and tunes its drawing for the
		/// sample rate.
		/// </summary>
		public void IniciarReplotagem(int IDGraficoVisualizacao, double Taxa)
		{
			GraficoGravado.ResetChannel(IDGraficoVisualizacao);
			GraficoGravado.OptimizeDrawing(IDGraficoVisualizacao, (float)Taxa);
		}

		/// <summary>
		/// Marshals a replot batch to the UI thread and waits for it; failures are swallowed.
		/// </summary>
		public void ReplotarVisualizacao(float[] Pontos, int IDGraficoVisualizacao)
		{
			try
			{
				ReplotarVisualizacaoHandler method = ReplotandoVisualizacao;
				object[] args = new object[2]
				{
					Pontos,
					IDGraficoVisualizacao
				};
				Invoke(method, args);
			}
			catch
			{
			}
		}

		private void ReplotandoVisualizacao(float[] Pontos, int IDGraficoVisualizacao)
		{
			// Locks on the control itself, the same object SetarGoniometro locks.
			Monitor.Enter(this);
			try
			{
				GraficoGravado.Plot(IDGraficoVisualizacao, Pontos, Pontos.Length / 2);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void SetAtualizarFiltro(Comunicacao.Leitura.Base.AtualizarFiltroHandler Atualizar)
		{
			_AtualizarFiltro = Atualizar;
		}

		private void AtualizandoFiltro()
		{
			if (_AtualizarFiltro != null)
			{
				_AtualizarFiltro();
			}
		}

		/// <summary>
		/// Adds a time mark to the live graph and, while recording (Record button disabled), to the
		/// recorded graph as well. A time of 0 or less lets the graph use its own current time.
		/// </summary>
		public void AdicionarMarcacao(Marcacao Marcacao, int IDAquisicao, int IDGravando)
		{
			if (Marcacao.Tempo > 0f)
			{
				GraficoPrincipal.CreateTimeMark(IDAquisicao, Marcacao.Tempo);
				if (!tbGravar.Enabled)
				{
					GraficoGravado.CreateTimeMark(IDGravando, Marcacao.Tempo);
				}
			}
			else
			{
				GraficoPrincipal.CreateTimeMark(IDAquisicao);
				if (!tbGravar.Enabled)
				{
					GraficoGravado.CreateTimeMark(IDGravando);
				}
			}
			string text = Marcacao.Descricao;
			// Marks flagged as drug marks get their text run through UsoGeral.ProcessarTextoDroga
			// first.
			if (Marcacao.Droga)
			{
				text = UsoGeral.ProcessarTextoDroga(text);
			}
			// User marks use CorMarcacao and system marks use CorMarcacaoSistema, both fully
			// opaque.
			if (!Marcacao.Sistema)
			{
				GraficoPrincipal.SetTimeMarkParameters(text, _CorMarcacao.R, _CorMarcacao.G, _CorMarcacao.B, 255);
				if (!tbGravar.Enabled)
				{
					GraficoGravado.SetTimeMarkParameters(text, _CorMarcacao.R, _CorMarcacao.G, _CorMarcacao.B, 255);
				}
			}
			else
			{
				GraficoPrincipal.SetTimeMarkParameters(text, _CorMarcacaoSistema.R, _CorMarcacaoSistema.G, _CorMarcacaoSistema.B, 255);
				if (!tbGravar.Enabled)
				{
					GraficoGravado.SetTimeMarkParameters(text, _CorMarcacaoSistema.R, _CorMarcacaoSistema.G, _CorMarcacaoSistema.B, 255);
				}
			}
		}

		/// <summary>
		/// Fills the settings menu from the chosen graph: its plot modes, time format, trace type,
		/// each owned reader's title and color, and the grid scale in milliseconds.
		/// </summary>
		private void CarregarMenuContexto(MenuContexto Menu)
		{
			float value = 0f;
			float value2 = 0f;
			string text = "";
			int num = 1;
			bool flag = true;
			// Reads "modoplotagem1", "modoplotagem2" and so on until the lookup returns null, so
			// the list grows with the language resources.
			while (true)
			{
				text = Idiomas.Idiomas.RetornaMensagem("modoplotagem" + num, typeof(Idiomas.Controles.Aquisicao.mensagens));
				if (text == null)
				{
					break;
				}
				Menu.cPlotagem.Items.Add(text);
				num++;
			}
			Menu.Text = Idiomas.Idiomas.RetornaMensagem("saida", typeof(Idiomas.Configuracoes.Mensagens)) + " " + Convert.ToString(_DadosPlotagem.Grafico);
			Menu.cFormatoTempo.Items.Add(PegarMensagem("hora"));
			Menu.cFormatoTempo.Items.Add(PegarMensagem("minuto"));
			Menu.cFormatoTempo.Items.Add(PegarMensagem("segundo"));
			Menu.cFormatoTempo.Items.Add(PegarMensagem("ms"));
			Menu.cTracado.Items.Add(PegarMensagem("linha"));
			Menu.cTracado.Items.Add(PegarMensagem("ponto"));
			Scale scale;
			MenuContexto.ColecaoDadosTracado colecaoDadosTracado = new MenuContexto.ColecaoDadosTracado();
			if (_ColecaoLeitura != null)
			{
				for (int i = 0; i < _ColecaoLeitura.Count; i++)
				{
					Comunicacao.Leitura.Aquisicao aquisicao = (Comunicacao.Leitura.Aquisicao)_ColecaoLeitura[i];
					if (aquisicao.Controle == this)
					{
						// The stored index is the reader's position in ColecaoLeitura;
						// xiMenu_FormClosing writes titles back through it.
						colecaoDadosTracado.Add(new MenuContexto.ColecaoDadosTracado.DadosTracado(i, PegarMensagem("tracado") + " " + Convert.ToString(colecaoDadosTracado.Count + 1), aquisicao.Titulo, aquisicao.DadosPlotagem.ConfigGrafico.CorTracado, aquisicao));
						flag &= (aquisicao.DadosPlotagem.Calculo != "");
					}
				}
			}
			Menu.DadosTracados = colecaoDadosTracado;
			if (Menu.Principal)
			{
				GraficoPrincipal.GetGridDivisionsPerTime(ref value, ref value2);
				scale = GraficoPrincipal.Scale;
				Menu.cFormatoTempo.Text = UsoGeral.RetornarNomeFormato(GraficoPrincipal.Scale);
				Menu.cTracado.Text = UsoGeral.RetornarNomeTracado(GraficoPrincipal.DrawType);
				Menu.cPlotagem.Text = UsoGeral.RetornarModoPlotagem(GraficoPrincipal.DrawScheme);
				Menu.cPlotagem.Enabled = true;
				Menu.Text = Menu.Text + " (" + Idiomas.Idiomas.RetornaMensagem("graficoprincipal", typeof(Idiomas.Configuracoes.Mensagens)) + ")";
			}
			else
			{
				GraficoGravado.GetGridDivisionsPerTime(ref value, ref value2);
				scale = GraficoGravado.Scale;
				Menu.cFormatoTempo.Text = UsoGeral.RetornarNomeFormato(GraficoGravado.Scale);
				Menu.cTracado.Text = UsoGeral.RetornarNomeTracado(GraficoGravado.DrawType);
				Menu.cPlotagem.SelectedIndex = 0;
				Menu.cPlotagem.Enabled = false;
				Menu.Text = Menu.Text + " (" + Idiomas.Idiomas.RetornaMensagem("graficovisualizacao", typeof(Idiomas.Configuracoes.Mensagens)) + ")";
			}
			// Uses the same conversion to milliseconds as bMudarEscalas_Click, so the menu and the
			// labels agree.
			switch (scale)
			{
			case XNAPlot.Scale.kms:
				value *= 1000f;
				break;
			case XNAPlot.Scale.kminute:
				value *= 60000f;
				break;
			case XNAPlot.Scale.khour:
				value *= 3600000f;
				break;
			}
			Menu.nudEscalaTempo.Value = (decimal)value;
			Menu.nudEscalaValor.Value = (decimal)value2;
			// The "{u}" placeholder in the unit label becomes this output's unit.
			Menu.lUnidadeValor.Text = Menu.lUnidadeValor.Text.Replace("{u}", _DadosPlotagem.Unidade);
		}

		/// <summary>
		/// Applies the menu when it closes: titles go back to the readers and to both graphs, and
		/// the scale and trace settings go to the graph the menu was opened on.
		/// </summary>
		private void xiMenu_FormClosing(object sender, FormClosingEventArgs e)
		{
			MenuContexto menuContexto = (MenuContexto)sender;
			menuContexto.FormClosing -= xiMenu_FormClosing;
			string text = "";
			Scale scale = UsoGeral.RetornarFormato(menuContexto.cFormatoTempo.Text);
			float num = (float)menuContexto.nudEscalaTempo.Value;
			num = UsoGeral.ConversaoTempoParaEscala(scale, num);
			int num2 = 0;
			// Titles are joined with " - ", skipping the separator before the first one.
			foreach (MenuContexto.ColecaoDadosTracado.DadosTracado dadosTracado in menuContexto.DadosTracados)
			{
				((Comunicacao.Leitura.Aquisicao)_ColecaoLeitura[dadosTracado.Index]).Titulo = dadosTracado.Titulo;
				if (text.Trim() != "")
				{
					text += " - ";
				}
				text += dadosTracado.Titulo;
				// Only the first trace's reader gets a reposition request, aimed at the graph that
				// was edited.
				if (num2 == 0)
				{
					num2++;
					SELLENO.Comunicacao.Leitura.Aquisicao.s_ReposicionarCamera reposicionarCamera = default(SELLENO.Comunicacao.Leitura.Aquisicao.s_ReposicionarCamera);
					reposicionarCamera.Reposicionar = true;
					reposicionarCamera.Visualizacao = !menuContexto.Principal;
					((Comunicacao.Leitura.Aquisicao)_ColecaoLeitura[dadosTracado.Index]).ReposicionarCamera = reposicionarCamera;
				}
			}
			GraficoPrincipal.SetTitle(text);
			GraficoGravado.SetTitle(text);
			_DadosPlotagem.ConfigGrafico.Titulo = text;
			// For the live graph, the settings are also saved into the plot config, and the camera
			// jumps to the host form's current time in the new scale.
			if (menuContexto.Principal)
			{
				GraficoPrincipal.DrawType = UsoGeral.RetornarTracado(menuContexto.cTracado.Text);
				GraficoPrincipal.SetScale(scale);
				GraficoPrincipal.ZoomGrid(num, (float)menuContexto.nudEscalaValor.Value);
				_DadosPlotagem.ConfigGrafico.EscalaX = (float)menuContexto.nudEscalaTempo.Value;
				_DadosPlotagem.ConfigGrafico.EscalaY = (float)menuContexto.nudEscalaValor.Value;
				_DadosPlotagem.ConfigGrafico.Tracado = GraficoPrincipal.DrawType;
				_DadosPlotagem.ConfigGrafico.FormatoEscala = UsoGeral.RetornarFormato(menuContexto.cFormatoTempo.Text);
				_DadosPlotagem.ConfigGrafico.ModoPlotagem = UsoGeral.RetornarModoPlotagem(menuContexto.cPlotagem.Text);
				GraficoPrincipal.DrawScheme = _DadosPlotagem.ConfigGrafico.ModoPlotagem;
				GraficoPrincipal.SetCamera(UsoGeral.ConversaoTempoParaEscala(scale, RetornarTempo()), GraficoPrincipal.CameraYPosition);
				AtualizarTextoBarra(menuContexto.nudEscalaTempo.Value, menuContexto.nudEscalaValor.Value, true);
			}
			else
			{
				GraficoGravado.DrawType = UsoGeral.RetornarTracado(menuContexto.cTracado.Text);
				GraficoGravado.SetScale(scale);
				GraficoGravado.ZoomGrid(num, (float)menuContexto.nudEscalaValor.Value);
				AtualizarTextoBarra(menuContexto.nudEscalaTempo.Value, menuContexto.nudEscalaValor.Value, false);
			}
		}

		/// <summary>
		/// Writes scale labels for the live bar (true) or the recorded bar (false).
		/// </summary>
		public void AtualizarTextoBarra(decimal Tempo, decimal Valor, bool Aquisicao)
		{
			if (Aquisicao)
			{
				lValorAquisicao.Text = Valor.ToString("#,##0.00") + " /div";
				lTempoAquisicao.Text = Tempo.ToString("#,##0.00") + " ms/div";
			}
			else
			{
				lValorVisualizacao.Text = Valor.ToString("#,##0.00") + " /div";
				lTempoVisualizacao.Text = Tempo.ToString("#,##0.00") + " ms/div";
			}
		}

		/// <summary>
		/// Syncs the filter button with the readers, queues filter marks when the on/off state
		/// changed, and raises AtivarDesativarFiltro with the final state.
		/// </summary>
		private void ProcessarFiltros()
		{
			if (tbFiltros.Checked)
			{
				bool flag = false;
				if (_ColecaoLeitura != null)
				{
					for (int i = 0; i < _ColecaoLeitura.Count; i++)
					{
						Comunicacao.Leitura.Aquisicao aquisicao = (Comunicacao.Leitura.Aquisicao)_ColecaoLeitura[i];
						if (aquisicao.Controle == this)
						{
							flag |= aquisicao.DadosPlotagem.Filtro.AtivarFiltro;
						}
					}
				}
				// If no owned reader has its filter active, the button unchecks itself; setting
				// Checked here re-enters this method through CheckedChanged.
				tbFiltros.Checked = flag;
			}
			if (tbFiltros.Checked != _EstatusBotaoFiltroAnterior)
			{
				// Before a run, the queue is reset so it holds only the current selections.
				if (!_Iniciado)
				{
					_FiltrosAlterados.Clear();
				}
				ColecaoFiltros colecaoFiltros = RetornarColecaoFiltros();
				for (int j = 0; j < colecaoFiltros.Count; j++)
				{
					if (colecaoFiltros[j].TemFiltroSelecionado())
					{
						_FiltrosAlterados.Add(colecaoFiltros[j]);
					}
				}
			}
			_EstatusBotaoFiltroAnterior = tbFiltros.Checked;
			InvokeAtivarDesativarFiltro(tbFiltros.Checked);
		}

		/// <summary>
		/// Registers one goniometer channel. Once channels 1 and 2 are both registered, the button
		/// appears and the goniometer data is loaded with both graph numbers and the port.
		/// </summary>
		public void SetarGoniometro(int Canal, int Grafico, string Porta)
		{
			Monitor.Enter(this);
			try
			{
				if (Canal == 1)
				{
					_GoniometroCanal1 = true;
					_GoniometroGrafico1 = Grafico;
				}
				else if (Canal == 2)
				{
					_GoniometroCanal2 = true;
					_GoniometroGrafico2 = Grafico;
				}
				_GoniometroPorta = Porta;
				// Other channel numbers only update the port.
				if (_GoniometroCanal1 && _GoniometroCanal2)
				{
					tbGoniometro.Visible = true;
					_Goniometro = new DadosGoniometro();
					_Goniometro.Carregar();
					_Goniometro.Grafico1 = _GoniometroGrafico1;
					_Goniometro.Grafico2 = _GoniometroGrafico2;
					_Goniometro.Porta = _GoniometroPorta;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Asks the owner for the total length; without a callback the result is 0.
		/// </summary>
		private void RetornandoTrechoTotal(ref int TempoTotal)
		{
			TempoTotal = 0;
			if (_RetornarTrechoTotal != null)
			{
				_RetornarTrechoTotal(ref TempoTotal);
			}
		}

		/// <summary>
		/// Each destroy is tried on its own, so a failure on one graph doesn't stop the other.
		/// </summary>
		internal void DestruirCanais(int Gravacao, int Principal)
		{
			try
			{
				GraficoGravado.DestroyChannel(Gravacao);
			}
			catch
			{
			}
			try
			{
				GraficoPrincipal.DestroyChannel(Principal);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Keeps the stopwatch button disabled while its configuration is open.
		/// </summary>
		private void _Cronometro_AbriuFechouConfiguracao(object sender, bool Abriu)
		{
			tbCronometro.Enabled = !Abriu;
		}

		/// <summary>
		/// Unchecks the button and tells the first reader owned by this control to close
		/// spirometry; this check doesn't look at the interface type.
		/// </summary>
		private void xiEsp_FormClosing(object sender, FormClosingEventArgs e)
		{
			((Form)sender).FormClosing -= xiEsp_FormClosing;
			tbEspirometria.Checked = false;
			for (int i = 0; i < _ColecaoLeitura.Count; i++)
			{
				if (_ColecaoLeitura[i].GetType() == typeof(Comunicacao.Leitura.Aquisicao))
				{
					Comunicacao.Leitura.Aquisicao aquisicao = (Comunicacao.Leitura.Aquisicao)_ColecaoLeitura[i];
					if (aquisicao.Controle == this)
					{
						aquisicao.AbrirFecharEspirometria(false);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Hides the tool windows when the MDI parent is minimized and shows them again otherwise.
		/// </summary>
		private void MdiParent_SizeChanged(object sender, EventArgs e)
		{
			try
			{
				Form form = (Form)sender;
				if (form.WindowState != FormWindowState.Minimized)
				{
					if (_frmGoniometro != null)
					{
						_frmGoniometro.Visible = true;
					}
					if (_frmMedidorGases != null)
					{
						_frmMedidorGases.Visible = true;
					}
				}
				else
				{
					if (_frmGoniometro != null)
					{
						_frmGoniometro.Visible = false;
					}
					if (_frmMedidorGases != null)
					{
						_frmMedidorGases.Visible = false;
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Marks the new angle on both goniometer graphs at the current time, then sends the angle
		/// as a single byte to the goniometer port.
		/// </summary>
		private void _frmGoniometro_AtualizarAngulo(int Valor)
		{
			string text = Idiomas.Idiomas.RetornaMensagem("angulosetado", typeof(Idiomas.Aquisicao.Mensagens));
			text = text + " " + Valor;
			Marcacao marcacao = new Marcacao(0f, text, 0, true);
			SELLENO.Scripts.Marcacao marcacao2 = new SELLENO.Scripts.Marcacao(new int[2]
			{
				_GoniometroGrafico1,
				_GoniometroGrafico2
			}, marcacao, ScriptBase.e_VidaScript.Instantanea);
			marcacao2.UsarTempoCorrente = true;
			_ColecaoScripts.Add(marcacao2);
			// The byte cast keeps only the low 8 bits, so 300 would be sent as 44.
			_ColecaoScripts.Add(new SELLENO.Scripts.scptEnviarComandoInterface(_GoniometroPorta, new byte[1]
			{
				(byte)Valor
			}));
		}

		/// <summary>
		/// Sends a one-byte pulse to the goniometer port: 1 to increase, 0 otherwise.
		/// </summary>
		private void _frmGoniometro_PulsarAngulo(bool Aumentar)
		{
			byte b = 0;
			if (Aumentar)
			{
				b = 1;
			}
			_ColecaoScripts.Add(new SELLENO.Scripts.scptEnviarComandoInterface(_GoniometroPorta, new byte[1]
			{
				b
			}));
		}

		/// <summary>
		/// Goes through PerformClick so that programmatic changes follow the same path as a user
		/// click.
		/// </summary>
		public void AtivarVisualizacaoAquisicao()
		{
			tbVGAquisicao.PerformClick();
		}

		private void tbVGAquisicao_Click(object sender, EventArgs e)
		{
			// CheckOnClick would uncheck an item that is clicked again, so the item is forced back
			// on; exactly one view item then stays checked.
			if (!tbVGAquisicao.Checked)
			{
				tbVGAquisicao.Checked = true;
			}
			tbVGVisualizacao.Checked = false;
			tbVGTodos.Checked = false;
			AjustarVisualizacao();
		}

		public void AtivarVisualizacaoGravacao()
		{
			tbVGVisualizacao.PerformClick();
		}

		private void tbVGGravacao_Click(object sender, EventArgs e)
		{
			if (!tbVGVisualizacao.Checked)
			{
				tbVGVisualizacao.Checked = true;
			}
			tbVGAquisicao.Checked = false;
			tbVGTodos.Checked = false;
			AjustarVisualizacao();
		}

		public void AtivarVisualizacaoTodos()
		{
			tbVGTodos.PerformClick();
		}

		private void tbVGTodos_Click(object sender, EventArgs e)
		{
			if (!tbVGTodos.Checked)
			{
				tbVGTodos.Checked = true;
			}
			tbVGAquisicao.Checked = false;
			tbVGVisualizacao.Checked = false;
			AjustarVisualizacao();
		}

		/// <summary>
		/// The Aquisição view collapses Panel1 and shows only the live graph, and the Visualização
		/// view collapses Panel2.
		/// </summary>
		private void AjustarVisualizacao()
		{
			if (tbVGAquisicao.Checked)
			{
				splitContainer1.Panel1Collapsed = true;
				splitContainer1.Panel2Collapsed = false;
			}
			else if (tbVGVisualizacao.Checked)
			{
				splitContainer1.Panel1Collapsed = false;
				splitContainer1.Panel2Collapsed = true;
			}
			else if (tbVGTodos.Checked)
			{
				splitContainer1.Panel1Collapsed = false;
				splitContainer1.Panel2Collapsed = false;
			}
		}

		/// <summary>
		/// Shows and enables the goniometer, ECG and spirometry buttons regardless of the detected
		/// hardware, and keeps the gas meter button hidden.
		/// </summary>
		private void tsbMostrarBotoes_Click(object sender, EventArgs e)
		{
			tbGoniometro.Visible = (tbGoniometro.Enabled = true);
			tbECG.Visible = (tbECG.Enabled = true);
			tbEspirometria.Visible = (tbEspirometria.Enabled = true);
			tbMedidorGas.Visible = false;
		}

		/// <summary>
		/// Shows the mean of the selected recorded span, in this output's unit with three decimals;
		/// it warns if either end isn't set.
		/// </summary>
		private void tbMédia_Click(object sender, EventArgs e)
		{
			if (_CalcularMediaTrecho != null)
			{
				if (!_SelecaoEsquerda.Setado || !_SelecaoDireita.Setado)
				{
					MessageBox.Show("Selecione um trecho antes de calcular a média.", "Cálculo média", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				// Uses the world times stored at mouse-up, with the left end first.
				float num = _CalcularMediaTrecho(_SelecaoEsquerda.PontoWorld, _SelecaoDireita.PontoWorld);
				Formularios.frmShowBox frmShowBox = new Formularios.frmShowBox("Média: " + num.ToString("0.000") + " " + _DadosPlotagem.Unidade);
				frmShowBox.Text = "Média aritmética";
				frmShowBox.ShowDialog();
				frmShowBox.Dispose();
				frmShowBox = null;
			}
		}

		/// <summary>
		/// Any toggle of selection mode discards both ends and the band, so each selection starts
		/// fresh.
		/// </summary>
		private void tbSelecionar_CheckedChanged(object sender, EventArgs e)
		{
			_SelecaoDireita.Reset();
			_SelecaoEsquerda.Reset();
			GraficoGravado.ResetFaixa();
			tbMédia.Enabled = false;
		}

		/// <summary>
		/// Opens the instant-calculation window for the first owned reader that has no calculation,
		/// passing whether its gain counts as pressure.
		/// </summary>
		private void tbConfigurarCalculo_Click(object sender, EventArgs e)
		{
			if (_ColecaoLeitura != null)
			{
				for (int i = 0; i < _ColecaoLeitura.Count; i++)
				{
					Comunicacao.Leitura.Aquisicao aquisicao = (Comunicacao.Leitura.Aquisicao)_ColecaoLeitura[i];
					if (aquisicao.Controle == this && aquisicao.DadosPlotagem.Calculo == "")
					{
						aquisicao.AbrirFecharCalculosInstantaneos(true, Comunicacao.Geral.VerificarSeGanhoPressao(aquisicao.DadosPlotagem.DadosComunicacao.Ganho, aquisicao.DadosPlotagem.DadosComunicacao.Modelo));
						break;
					}
				}
			}
		}

		/// <summary>
		/// Zeros every channel-"1" reader without a calculation. The loop covers the whole
		/// collection, not only this control's readers.
		/// </summary>
		private void tsbZerarGrafico_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < _ColecaoLeitura.Count; i++)
			{
				if (_ColecaoLeitura[i].DadosPlotagem.Calculo == "")
				{
					Comunicacao.Leitura.Aquisicao aquisicao = (Comunicacao.Leitura.Aquisicao)_ColecaoLeitura[i];
					if (aquisicao.DadosPlotagem.Canal == "1")
					{
						aquisicao.ZerarGrafico();
					}
				}
			}
		}
	}
}

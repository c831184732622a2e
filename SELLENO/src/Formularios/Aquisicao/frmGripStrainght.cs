/*
 * Runs a single-channel grip-force acquisition window: it loads the communication ports, shows the
 * current and peak force on a vertical gauge, and keeps a table of timed paw marks. Toolbar
 * buttons, keyboard shortcuts and hardware buttons never act directly; they add script objects to
 * _Scripts, and IniciarScript has registered this form's methods with that collection as the
 * actions behind starting, stopping, recording, marking and connection checks. A timer tick drives
 * everything else: it checks the scripts, reads the device every 100 ticks, polls the connection
 * status, sends watchdogs and, once stopped, drains the processing buffer before
 * FinalizarAquisicao offers to save. The scale and plotting settings are read at load and written
 * back on close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SELLENO.Classes_Config;
using SELLENO.Classes_Gerais;
using SELLENO.Classes_Gerais.BancoDados;
using SELLENO.Comunicacao;
using static SELLENO.Comunicacao.DadosComunicacao;
using SELLENO.Comunicacao.Leitura;
using SELLENO.Formularios.Salvar;
using SELLENO.Idiomas.Aquisicao;
using SELLENO.Marcacoes;
using SELLENO.Scripts;
using Interfaces;
using static Interfaces.DadosInterface;
using SELLENO.Properties;

namespace SELLENO.Formularios.Aquisicao
{
    public partial class frmGripStrainght : Form
    {
        /// <summary>
        /// Signature used to marshal Atualizar onto the UI thread.
        /// </summary>
        private delegate void d_Atualizar(Double ValorCorrente, Double MaiorValor);

        private Comunicacao.Comunicacao _Comunicacao;

        /// <summary>
        /// Latched true by VerificandoConexoesHID once every non-"origem" port has a matching
        /// interface; from then on that check returns at once.
        /// </summary>
        private Boolean _DispositivosOK;
        private ClasseGeralTesteInterfaces _Interfaces;
        /// <summary>
        /// Reader for the channel found in _Comunicacao_CarregamentoCompleto; null until loading
        /// completes, and FormClosing skips saving while it is null.
        /// </summary>
        private GripStrainght _Leitura;

        /// <summary>
        /// Counts acquisition ticks between watchdog sends; reset after reaching 10.
        /// </summary>
        private Int32 _WatchDog;

        /// <summary>
        /// Grows by 100 per acquisition tick, so the connection status is polled every fifth tick.
        /// </summary>
        private int _TempoStatusConexao;
        /// <summary>
        /// Last polled connection status; the toolbar icon is only redrawn when a new poll differs
        /// from it.
        /// </summary>
        private e_EstatusInterfaces _TempStatusConexoes;

        private Boolean _Aquisitando;

        private ColecaoScripts _Scripts;

        /// <summary>
        /// Ticks since the acquisition started; it timestamps key presses, script checks and reads.
        /// </summary>
        private UInt64 _TempoExperimento;
        /// <summary>
        /// Counts 0 to 99 within each read window; reaching 100 triggers one device read.
        /// </summary>
        private Byte _TempoTemp;

        private Boolean _Parando;
        /// <summary>
        /// Buffer size captured at stop, used as the 100 % reference for the stopping progress
        /// text.
        /// </summary>
        private Single _TotalFinalizar;
        /// <summary>
        /// Recording was requested and starts at the next read window; _Gravando is set only once
        /// it has.
        /// </summary>
        private Boolean _IniciarGravacao;
        private Boolean _Gravando;

        private StatusComunicacao _StatusConexoes;

        /// <summary>
        /// Set when the user closes during acquisition, so FinalizarAquisicao closes the form after
        /// the stop completes.
        /// </summary>
        private Boolean _FecharAposParar;
        /// <summary>
        /// Sequence position of the last paw marked by mfAceitar_Click, in the range 0 to 3.
        /// </summary>
        private Byte _PosicaoMarcacao;
        private DadosGrip _DadosMarcacoes;


        public frmGripStrainght()
        {
            InitializeComponent();
            _DispositivosOK = false;

            _Scripts = new ColecaoScripts();
            // Clears the status label, whose designer text is a placeholder.
            Escrever("");

            _DadosMarcacoes = new DadosGrip();
            // Loads the mark text and paw settings used by mfAceitar_Click.
            _DadosMarcacoes.Carregar();

            tssl2Temp.Text = "";
        }

        /// <summary>
        /// Only this constructor sets _Interfaces; without it the timer tick returns at once and
        /// nothing is acquired.
        /// </summary>
        public frmGripStrainght(ClasseGeralTesteInterfaces Interfaces)
            : this()
        {
            _Interfaces = Interfaces;
        }

        /// <summary>
        /// Writes status text, invoking itself on the UI thread when called from another thread.
        /// </summary>
        private void Escrever(String Texto)
        {
            if (InvokeRequired)
            {
                Invoke(new UsoGeral.DelegateTextoHandler(Escrever),
                       new Object[] {Texto});
                return;
            }

            tsslEstatus.Text = Texto;
            statusStrip1.Invalidate();
        }

        /// <summary>
        /// Shows the current and highest force; "Max" and "Default" are the gauge input values that
        /// the marker pointer, the bar pointer and the two numeric indicators read from.
        /// </summary>
        public void Atualizar(Double ValorCorrente, Double MaiorValor)
        {
            if (InvokeRequired)
            {
                Invoke(new d_Atualizar(Atualizar),
                       new Object[] { ValorCorrente, MaiorValor});
                return;
            }

            gaugeContainer1.Values["Max"].Value = MaiorValor;
            gaugeContainer1.Values["Default"].Value = ValorCorrente;
        }

        # region Eventos

        /// <summary>
        /// Subscribes to CarregamentoCompleto before calling Carregar, so the completion event that
        /// creates _Leitura is not missed.
        /// </summary>
        private void frmGripStrainght_Shown(Object sender, EventArgs e)
        {
            _Comunicacao = new Comunicacao.Comunicacao(false);
            _Comunicacao.CarregamentoCompleto += _Comunicacao_CarregamentoCompleto;
            _Comunicacao.EscreverEstatus = Escrever;
            _Comunicacao.Carregar();

            for (int i = 0; i < _Comunicacao.Count; i++)
            {
                // HID connections get the interface tester here and again when loading completes.
                if (_Comunicacao[i].Comunicacao as HID != null)
                {
                    (_Comunicacao[i].Comunicacao as HID).TesteInterfaces = _Interfaces;
                }
            }

            // Scripts must exist before the timer starts, because each tick calls
            // _Scripts.Verificar.
            IniciarScript();
            meuTimer1.Iniciar();
        }

        /// <summary>
        /// With KeyPreview on, the form sees keys first and hands each press to every script along
        /// with the current experiment time.
        /// </summary>
        private void frmGripStrainght_KeyDown(Object sender, KeyEventArgs e)
        {
            Focus();
            var Tempo = _TempoExperimento;
            for (int i = 0; i < _Scripts.Count; i++)
            {
                _Scripts[i].TeclaPressionada(e, Tempo);
            }
        }

        /// <summary>
        /// Closing while acquiring is deferred: the stop is triggered, the close is cancelled, and
        /// FinalizarAquisicao calls Close again once the buffer has drained.
        /// </summary>
        private void frmGripStrainght_FormClosing(Object sender, FormClosingEventArgs e)
        {
            if (mfParar.Enabled)
            {
                _FecharAposParar = true;
                mfParar.PerformClick();
                e.Cancel = true;
                return;
            }

            meuTimer1.Parar();
            if (_Leitura == null)
            {
                return;
            }
            var Col = new ColecaoPlotagem();
            // Flags the plot data as coming from an acquisition before it is saved, together with
            // any scale changes, to the configuration folder.
            _Leitura.DadosPlotagem.SalvandoDeAquisicao = true;
            Col.Add(_Leitura.DadosPlotagem);
            Col.Salvar(UsoGeral.RetornarPastaConfiguracoes());
            Col.Clear();
            Col = null;
        }

        /// <summary>
        /// Runs on the UI thread. For the port that finished loading, it builds a GripStrainght
        /// reader for each channel in use, numbered from 1. If several channels are in use, the
        /// last one wins. Saved plot settings for that channel are then reattached.
        /// </summary>
        private void _Comunicacao_CarregamentoCompleto(String Porta)
        {
            if (InvokeRequired)
            {
                Invoke(new Comunicacao.Comunicacao.CarregamentoCompletoHandler(_Comunicacao_CarregamentoCompleto),
                       new object[] {Porta});
                return;
            }

            var Col = new ColecaoPlotagem();
            Col.Carregar(UsoGeral.RetornarPastaConfiguracoes());

            for (int i = 0; i < _Comunicacao.Count; i++)
            {
                var Leituras = _Comunicacao[i].Comunicacao as HID;
                if (Leituras != null)
                {
                    Leituras.TesteInterfaces = _Interfaces;
                }
                if (_Comunicacao[i].Porta == Porta)
                {
                    for (int j = 0; j < _Comunicacao[i].CanaisUtilizados.Length; j++)
                    {
                        if (_Comunicacao[i].CanaisUtilizados[j])
                        {
                            // Channel numbers are one-based, so the flag at index 0 becomes
                            // channel 1.
                            _Leitura = new GripStrainght((LerValoresCanalHandler) _Comunicacao.Vincular(_Comunicacao[i].Porta)[0],
                                                          j + 1);
                            _Leitura.Formulario = this;

                            for (int k = 0; k < Col.Count; k++)
                            {
                                if (_Leitura.Canal == Col[k].Canal)
                                {
                                    _Leitura.DadosPlotagem = Col[k];
                                    // EscalaX is used as the gauge maximum. Values outside ±5500
                                    // fall back to the designer default of 3.5.
                                    if (_Leitura.DadosPlotagem.ConfigGrafico.EscalaX > 5500 || 
                                        _Leitura.DadosPlotagem.ConfigGrafico.EscalaX < -5500)
                                    {
                                        _Leitura.DadosPlotagem.ConfigGrafico.EscalaX = 3.5;
                                    }
                                    // EscalaY is used as the gauge minimum. An out-of-range value
                                    // becomes 0, and a negative maximum is reset to 3.5 so that
                                    // the maximum stays above the minimum.
                                    if (_Leitura.DadosPlotagem.ConfigGrafico.EscalaY > 5500 ||
                                        _Leitura.DadosPlotagem.ConfigGrafico.EscalaY < -5500)
                                    {
                                        if (_Leitura.DadosPlotagem.ConfigGrafico.EscalaX < 0)
                                        {
                                            _Leitura.DadosPlotagem.ConfigGrafico.EscalaX = 3.5;
                                        }
                                        _Leitura.DadosPlotagem.ConfigGrafico.EscalaY = 0;
                                    }

									gaugeContainer1.LinearGauges[0].Scales[0].Maximum = _Leitura.DadosPlotagem.ConfigGrafico.EscalaX;
									gaugeContainer1.LinearGauges[0].Scales[0].Minimum = _Leitura.DadosPlotagem.ConfigGrafico.EscalaY;
								}
							}
						}
					}
				}
			}
            // Restarts the timer after loading.
            meuTimer1.Iniciar();
        }

		#endregion Eventos

        #region Métodos da Aquisição (Comunicação)

        /// <summary>
        /// The timer interval is 1, so counts here are in ticks. Scripts are checked on every tick.
        /// While acquiring, a read happens every 100 ticks, the status is polled every 5 ticks and
        /// the watchdog is sent every 10 ticks. While stopping, each tick processes more of the
        /// buffer until it is empty.
        /// </summary>
        private void meuTimer1_Ticked(object sender, meuTimer.MeuTimer.EventoTicked e)
		{
            if (_Interfaces == null)
            {
                return;
            }

            // Locks around _Scripts because mfAceitar_Click also locks it while adding.
            lock (_Scripts)
            {
                _Scripts.Verificar(_TempoExperimento);
            }

			if (_Aquisitando)
			{
				_TempoTemp++;
				_TempoExperimento++;

				// A pending recording starts on the same tick as a read. The read is tagged with
				// the start of the window: after 100 ticks, _TempoExperimento is 100 and Ler
				// receives 0.
				if (_TempoTemp == 100)
				{
					if (_IniciarGravacao)
					{
						_Gravando = true;
						_IniciarGravacao = false;
						_Leitura.Gravar(_TempoExperimento-100);
					}

					_Comunicacao.Ler();
					_Leitura.Ler(_TempoExperimento - 100);
					_TempoTemp = 0;
				}

				// Errors from the status poll are swallowed so that reads and watchdogs keep
				// running.
				try
				{
					_TempoStatusConexao += 100;
					if (_TempoStatusConexao >= 500)
					{
						_TempoStatusConexao = 0;
						e_EstatusInterfaces Estatus = StatusComunicacao.VerificarEstatus(_Comunicacao);
						if (Estatus != _TempStatusConexoes)
						{
							_TempStatusConexoes = Estatus;
							MudandoImagemConexao();
						}
					}
				}
                catch { }

				_WatchDog++;
				if (_WatchDog >= 10)
				{
					for (int i = 0; i < _Comunicacao.Count; i++)
					{
						if (_Comunicacao[i].Comunicacao.WatchDog)
						{
							_Comunicacao[i].Comunicacao.EnviarWatchDog();
						}
					}
					_WatchDog = 0;
				}
				return;
			}

			if (_Parando)
			{
				if (_Leitura.TamanhoBufferProcessar > 0)
				{
				    // Shows the percentage already processed. For example, with 400 captured at
				    // stop and 100 left, 100 - 100*100/400 gives 75.00 %.
				    var Tempo = 100f - ((_Leitura.TamanhoBufferProcessar*100f)/_TotalFinalizar);
					Escrever(Mensagens.parando + " - " + Tempo.ToString("0.00") + " %");
					_Leitura.FinalizarProcessamento();
				}
				else
				{
					_Parando = false;
					FinalizarAquisicao();
				}
				return;
			}

        }

		/// <summary>
		/// Each toolbar action queues a script instead of acting here; the matching method
		/// registered in IniciarScript does the work.
		/// </summary>
		private void mfIniciar_Click(Object sender, EventArgs e)
		{
			_Scripts.Add(new IniciarAquisicao());
		}

		private void mfParar_Click(Object sender, EventArgs e)
		{
			_Scripts.Add(new PararAquisicao());
		}

		private void mfGravar_Click(Object sender, EventArgs e)
		{
			_Scripts.Add(new IniciarGravacao());
		}

		private void mfPausar_Click(Object sender, EventArgs e)
		{
			_Scripts.Add(new PararGravacao());
		}

		/// <summary>
		/// The connection window is only offered during an active acquisition that is not stopping.
		/// </summary>
		private void mfConexoes_Click(Object sender, EventArgs e)
		{
			if (_Aquisitando && !_Parando)
				_Scripts.Add(new StatusConexoes());
		}

		/// <summary>
		/// Edits the gauge limits and copies them into ConfigGrafico, so they are saved with the
		/// plot data on close.
		/// </summary>
		private void mfEscalas_Click(Object sender, EventArgs e)
		{
			var frmEscalaGrip = new frmEscalaGrip
				{
					ValorEscalaMaior = gaugeContainer1.LinearGauges[0].Scales["Default"].Maximum, 
					ValorEscalaMenor = gaugeContainer1.LinearGauges[0].Scales["Default"].Minimum
				};

		    if (frmEscalaGrip.ShowDialog() == DialogResult.OK)
			{
				gaugeContainer1.LinearGauges[0].Scales["Default"].Maximum = frmEscalaGrip.ValorEscalaMaior;
				gaugeContainer1.LinearGauges[0].Scales["Default"].Minimum = frmEscalaGrip.ValorEscalaMenor;
                
                if (_Leitura != null)
                {
                    _Leitura.DadosPlotagem.ConfigGrafico.EscalaX = frmEscalaGrip.ValorEscalaMaior;
                    _Leitura.DadosPlotagem.ConfigGrafico.EscalaY = frmEscalaGrip.ValorEscalaMenor;
                }
            }
			frmEscalaGrip.Dispose();
			frmEscalaGrip = null;
		}

		/// <summary>
		/// Edits a copy of the reader's filter and copies it back only on OK before refreshing.
		/// _Leitura must already exist.
		/// </summary>
		private void mfFiltros_Click(Object sender, EventArgs e)
		{
			var colFiltros = new Ferramentas.Configuracoes.Filtros.ColecaoFiltros();
			var Temp = new Ferramentas.Configuracoes.Filtros.ColecaoFiltros.DadosFiltro(Mensagens.todos, 0);

			Temp.CopyFrom(_Leitura.DadosPlotagem.Filtro);
			colFiltros.Add(Temp);

			var Form = new Ferramentas.Configuracoes.Filtros(colFiltros);
			if (Form.ShowDialog() == DialogResult.OK)
			{
				Temp.CopyTo(_Leitura.DadosPlotagem.Filtro);
				_Leitura.RefreshFiltro();
			}
		}

		/// <summary>
		/// Clears the peak force and the plot of the current reader.
		/// </summary>
		private void mfResetar_Click(Object sender, EventArgs e)
		{
			if (_Leitura != null)
			{
				_Leitura.ResetarMaximaForca();
                _Leitura.ZerarGrafico();
			}
		}

		/// <summary>
		/// Writes the peak value into the "Máxima" column of row 0, which Marcar keeps as the
		/// newest mark. It then queues a mark for the next used paw and resets the peak.
		/// </summary>
		private void mfAceitar_Click(Object sender, EventArgs e)
		{
			if (listView1.Items.Count > 0)
			{
				if (listView1.Items[0].SubItems.Count < 3)
				{
					listView1.Items[0].SubItems.Add("");
				}
				listView1.Items[0].SubItems[2].Text = gaugeContainer1.Values["Max"].Value.ToString("0.0");
			}

		    var Achou = false;
		    var Posicao = _PosicaoMarcacao;
		    DadosGrip.cli_DadosPatas Pata = null;
		    if (_DadosMarcacoes.PDD.Utilizar || _DadosMarcacoes.PDE.Utilizar ||
		        _DadosMarcacoes.PTD.Utilizar || _DadosMarcacoes.PTE.Utilizar)
		    {
                // Steps through the sequence positions 1, 2, 3, 0 after the last one and stops at
                // the first paw whose Sequencia matches and whose Utilizar is set. Starting from 0
                // with only the paw at sequence 2 in use, this tries 1, then 2, and stops.
                while (!Achou)
                {
                    Posicao++;
                    if (Posicao == 4)
                    {
                        Posicao = 0;
                    }
                    if (_DadosMarcacoes.PDD.Sequencia == Posicao)
                    {
                        Pata = _DadosMarcacoes.PDD;
                    }
                    else if (_DadosMarcacoes.PDE.Sequencia == Posicao)
                    {
                        Pata = _DadosMarcacoes.PDE;
                    }
                    else if (_DadosMarcacoes.PTD.Sequencia == Posicao)
                    {
                        Pata = _DadosMarcacoes.PTD;
                    }
                    else if (_DadosMarcacoes.PTE.Sequencia == Posicao)
                    {
                        Pata = _DadosMarcacoes.PTE;
                    }

                    Achou = Pata.Utilizar;
                }
                _PosicaoMarcacao = Posicao;

                if (Pata != null)
                {
                    // A one-shot mark stamped with the current time, whose text is the configured
                    // prefix followed by the paw's description.
                    var Script = new Scripts.Marcacao()
                        {
                            VidaScript = ScriptBase.e_VidaScript.Instantanea,
                            TipoScript = ScriptBase.e_TipoScript.Marcacao,
                            Manual = false,
                            TempoInicial = 0,
                            UsarTempoCorrente = true,
                            Marca = new Marcacoes.Marcacao(0, _DadosMarcacoes.Texto + Pata.Descricao, -1)
                        };
                    lock (_Scripts)
                    {
                        _Scripts.Add(Script);
                    }
                }
		    }

		    mfResetar.PerformClick();
		}

		/// <summary>
		/// Red means no connection, green means connected, and any other status shows yellow.
		/// </summary>
		private void MudandoImagemConexao()
		{
			if (InvokeRequired)
			{
				Invoke(new UsoGeral.DelegateGeralHandler(MudandoImagemConexao));
				return;
			}

			switch (_TempStatusConexoes)
			{
				case e_EstatusInterfaces.Nenhuma:
					mfConexoes.Image = Resources.Red_Ball;
					break;
				case e_EstatusInterfaces.Conectado:
					mfConexoes.Image = Resources.Green_Ball;
					break;
				default:
					mfConexoes.Image = Resources.Yellow_Ball;
					break;
			}
		}

		#endregion Métodos da Aquisição (Comunicação)

        #region Acoes - Métodos de Execução dos Scripts

        /// <summary>
        /// Resets the counters and temporary files and prepares the reader's files. A failure to
        /// prepare shows an error but does not stop the start.
        /// </summary>
        private void IniciarAquisicao()
		{
			if (InvokeRequired)
			{
				Invoke(new UsoGeral.DelegateGeralHandler(IniciarAquisicao));
				return;
			}

			_PosicaoMarcacao = 0;
			_TempoExperimento = 0;
			_TempoTemp = 0;

			_TotalFinalizar = 0;
			_Parando = false;
			_TempStatusConexoes = e_EstatusInterfaces.Nenhuma;

			UsoGeral.LimparArquivosTemporarios(true);

		    if (!_Leitura.PrepararArquivos())
		    {
		        _Leitura.FinalizarAquivos();
		        MessageBox.Show(Mensagens.errocriararquivotemp, "", 
		                    MessageBoxButtons.OK, MessageBoxIcon.Error);
		    }
		    _Leitura.Resetar();

			mfIniciar.Enabled = false;
			mfParar.Enabled = true;

			// _Aquisitando becomes true only if Iniciar does not throw; otherwise the timer never
			// reads, although the buttons already show the acquiring state.
			try
			{
				_Comunicacao.Iniciar(_Interfaces);
				_Aquisitando = true;
			}
			catch(Exception){}

			// Only the first connection is checked for hardware buttons. Removing the handler
			// before adding it keeps repeated starts from subscribing twice.
			var TesteXiC = _Comunicacao[0].Comunicacao as HIDVonFrey;
			if (TesteXiC != null)
			{
				TesteXiC.onBotao -= xiC_onBotao;
				TesteXiC.onBotao += xiC_onBotao;
			}
		}

		/// <summary>
		/// Stops reads and records how much buffer remains. The timer then drains it and calls
		/// FinalizarAquisicao.
		/// </summary>
		private void ParandoAquisicao(PararAquisicao sender)
		{
			if (InvokeRequired)
			{
				Invoke(new ColecaoScripts.d_GeralHandler<PararAquisicao>(ParandoAquisicao), new object[] { sender });
				return;
			}

			_Aquisitando = false;
			_TotalFinalizar = _Leitura.TamanhoBufferProcessar;
			_Comunicacao.Parar();

			mfParar.Enabled = false;
			mfGravar.Enabled = false;
			mfPausar.Enabled = false;

			Escrever(Mensagens.parando);
			_Parando = true;
		}

        /// <summary>
        /// The _DispositivosOK check comes before the thread marshaling, so once the devices are
        /// confirmed this returns on any thread without invoking.
        /// </summary>
        private void VerificandoConexoesHID()
        {
            if (_DispositivosOK)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new UsoGeral.DelegateGeralHandler(VerificandoConexoesHID));
                return;
            }

            _DispositivosOK = true;
            for (int i = 0; i < _Comunicacao.Count; i++)
            {
                // Ports whose name starts with "origem" do not need a matching interface.
                if (!_Comunicacao[i].Porta.ToLower().StartsWith("origem") &&
                    !_Interfaces.ExisteInterface(_Comunicacao[i].Porta))
                {
                    _DispositivosOK = false;
                    break;
                }
            }

            // While idle, a missing interface disables Start. Finding all interfaces enables the
            // controls only if both Start and Stop are disabled, so running states are left alone.
            if (!mfParar.Enabled && !_DispositivosOK)
            {
                mfIniciar.Enabled = false;
                Escrever(Mensagens.verificarinterfaces);
            }
            else if (!mfIniciar.Enabled && !mfParar.Enabled && _DispositivosOK)
            {
                mfIniciar.Enabled = true;
                mfGravar.Enabled = true;
                mfEscalas.Enabled = true;
                mfFiltros.Enabled = true;
                mfResetar.Enabled = true;
                mfAceitar.Enabled = true;
                Escrever("");
            }
        }

        private void IniciarGravacao(int[] Array)
		{
			if (InvokeRequired)
			{
				Invoke(new ColecaoScripts.ArrayIntegerHandler(IniciarGravacao), new object[] { Array });
				return;
			}

			// Accepts a request while acquiring with nothing recorded or pending, or while idle
			// with Start enabled, which arms recording for the next run. The actual start waits
			// for the next read window in the timer.
			if ((!_IniciarGravacao && !_Gravando && _Aquisitando) || (!_Aquisitando && mfIniciar.Enabled))
			{
				_IniciarGravacao = true;
				mfGravar.Enabled = false;
				mfPausar.Enabled = true;
				listView1.BackColor = Color.Honeydew;
			}
		}

		/// <summary>
		/// Stops recording at once and restores the table's normal background.
		/// </summary>
		private void PararGravacao(int[] Canais)
		{
			if (InvokeRequired)
			{
				Invoke(new ColecaoScripts.ArrayIntegerHandler(PararGravacao), new object[] {Canais});
				return;
			}

			_Gravando = false;
			_IniciarGravacao = false;
			_Leitura.PararGravar();
			mfGravar.Enabled = true;
			mfPausar.Enabled = false;
			listView1.BackColor = Color.FromName("Window");
		}

		/// <summary>
		/// Keeps at most one status window open; _StatusConexoes_FormClosed clears the field so it
		/// can be opened again.
		/// </summary>
		private void AbrirStatusConexao()
		{
			if (InvokeRequired)
			{
				Invoke(new UsoGeral.DelegateGeralHandler(AbrirStatusConexao));
				return;
			}

			try
			{
				if (_StatusConexoes == null)
				{
					_StatusConexoes = new StatusComunicacao(_Comunicacao);
					_StatusConexoes.FormClosed += _StatusConexoes_FormClosed;
					_StatusConexoes.Show();
				}
			}
			catch { }
		}

		private void _StatusConexoes_FormClosed(Object sender, FormClosedEventArgs e)
		{
			try
			{
				_StatusConexoes.FormClosed -= _StatusConexoes_FormClosed;
			}
			catch { }

			try 
			{ 
				_StatusConexoes = null;
			}
			catch { }
		}

		/// <summary>
		/// Marks are only taken while acquiring. Each is given to the reader and inserted at the
		/// top of the table with its formatted time and description.
		/// </summary>
		private void Marcar(Int32[] Array, Marcacoes.Marcacao Marcacao)
		{
			if (InvokeRequired)
			{
				Invoke(new ColecaoScripts.MarcacaoHandler(Marcar), new object[] {Array, Marcacao});
				return;
			}

			if (_Aquisitando)
			{
				_Leitura.AdicionarMarcacao(Marcacao);

				var Item = new ListViewItem(UsoGeral.FormatarTempo((ulong) Marcacao.Tempo, false));
				Item.SubItems.Add(Marcacao.Descricao);

				listView1.Items.Insert(0, Item);
			}
		}

		#endregion Acoes - Métodos de Execução dos Scripts

        #region Métodos de Scripts

        /// <summary>
        /// Replaces the collection created in the constructor and registers this form's methods as
        /// the actions behind the start, stop, record, mark, status and HID-check scripts.
        /// Registration must happen before CarregarScripts adds the scripts.
        /// </summary>
        private void IniciarScript()
        {
            Escrever(Mensagens.criarscripts);
            _Scripts = new ColecaoScripts();

            _Scripts.CondicaoScripts.ColecaoGraficos = null;
            _Scripts.FormularioPrincipal = null;

            _Scripts.SetIniciarAquisicao(IniciarAquisicao);
            _Scripts.SetPararAquisicao(ParandoAquisicao);

            _Scripts.SetIniciarGravacao(IniciarGravacao);
            _Scripts.SetPararGravacao(PararGravacao);
            _Scripts.SetMarcacao(Marcar);

            _Scripts.SetAbrirStatusConexoes(AbrirStatusConexao);
            _Scripts.SetVerificarConexoesHID(VerificandoConexoesHID);

            CarregarScripts();

            Escrever("");
        }

        /// <summary>
        /// Adds permanent keyboard bindings for T (mark), G (record) and P (pause), plus the
        /// recurring HID check. The T mark is allowed even when not recording.
        /// </summary>
        private void CarregarScripts()
        {
            var TestaInicio = new Scripts.Marcacao(new[] { -1 }, null,
                                            new Teclas(false, true, false, Keys.T),
                                            ScriptBase.e_VidaScript.Infinita);
            TestaInicio.VerificarGravando = false;

            _Scripts.Add(new IniciarGravacao(new[] { -1 }, new Teclas(false, true, false, Keys.G),
                                ScriptBase.e_VidaScript.Infinita));
            _Scripts.Add(new PararGravacao(new[] { -1 }, new Teclas(false, true, false, Keys.P),
                                ScriptBase.e_VidaScript.Infinita));

            _Scripts.Add(TestaInicio);
            _Scripts.Add(new VerficarConexoesHID());
        }

        #endregion Métodos de Scripts

        #region Métodos Gerais

        /// <summary>
        /// Runs once the buffer has drained: it ends any recording, closes the reader's files,
        /// offers the save dialog only if recorded data exists, zeroes the gauge, and closes the
        /// form if a close was pending.
        /// </summary>
        private void FinalizarAquisicao()
		{
			if (InvokeRequired)
			{
				Invoke(new UsoGeral.DelegateGeralHandler(FinalizarAquisicao));
				return;
			}

            mfIniciar.Enabled = true;
            mfParar.Enabled = false;

            if (_Gravando)
            {
                PararGravacao(new int[0]);
            }
		    _Leitura.FinalizarAquivos();
		    _Leitura.Resetar();

            Escrever(Mensagens.verificandodadossalvar);

			if (UsoGeral.VerificarExisteDadosGravados())
			{
			    Escrever("");
				var SalvarAquisicao = new Salvar.Salvar(null, true, null);
				SalvarAquisicao.ShowDialog();
			}

            Atualizar(0, 0);
			Escrever("");

			if (_FecharAposParar)
			{
				Close();
			}
        }

		/// <summary>
		/// Reloads the mark settings only when the marks editor is confirmed with OK.
		/// </summary>
		private void toolStripButton1_Click(object sender, EventArgs e)
		{
			var frmMarcacoes = new frmMarcacaoGrip();
			if (frmMarcacoes.ShowDialog() == DialogResult.OK)
			{
				_DadosMarcacoes.Carregar();
			}

			frmMarcacoes.Dispose();
			frmMarcacoes = null;
		}

		private frmMarcado _frmMarcado;
		/// <summary>
		/// Hardware buttons mirror the Aceitar and Resetar toolbar buttons and show a confirmation
		/// window, keeping only one open at a time.
		/// </summary>
		private void xiC_onBotao(object sender, HIDVonFrey.cli_EventoBotao Evento)
		{
			if (InvokeRequired)
			{
				Invoke(new HIDVonFrey.d_Botao(xiC_onBotao), new object[] {sender, Evento});
				return;
			}

			switch (Evento.Botao)
			{
				case HIDVonFrey.cli_EventoBotao.e_Botao.Aceitar:
					mfAceitar.PerformClick();
					if (_frmMarcado == null)
					{
						_frmMarcado = new frmMarcado();
						_frmMarcado.FormClosed += _frmMarcado_FormClosed;
						_frmMarcado.Show();
					}
					break;
				case HIDVonFrey.cli_EventoBotao.e_Botao.Resetar:
					mfResetar.PerformClick();
					if (_frmZerado == null)
					{
						_frmZerado = new frmZerado();
						_frmZerado.FormClosed += _frmZerado_FormClosed;
						_frmZerado.Show();
					}
					break;
			}
		}

		private frmZerado _frmZerado;
		/// <summary>
		/// Unsubscribes, disposes and clears the field so the next Resetar button press opens a new
		/// window.
		/// </summary>
		private void _frmZerado_FormClosed(object sender, FormClosedEventArgs e)
		{
			_frmZerado.FormClosed -= _frmZerado_FormClosed;
			_frmZerado.Dispose();
			_frmZerado = null;
		}

		private void _frmMarcado_FormClosed(object sender, FormClosedEventArgs e)
		{
			_frmMarcado.FormClosed -= _frmMarcado_FormClosed;
			_frmMarcado.Dispose();
			_frmMarcado = null;
		}

		private void bSalvarTabela_Click(object sender, EventArgs e)
		{
			// Writes each table row as one line, with the cells separated by tabs.
			var frmSave = new SaveFileDialog {Filter = "Arquivo Texto (*.txt)|*.txt"};
			if (frmSave.ShowDialog() == DialogResult.OK)
			{
				FileStream Stream = null;
				StreamWriter Writer = null;

				try
				{
					Stream = new FileStream(frmSave.FileName, FileMode.Create);
					Writer = new StreamWriter(Stream);

					String Texto = "";
					for (int i = 0; i < listView1.Items.Count; i++)
					{
						Texto = "";
						for (int j = 0; j < listView1.Items[i].SubItems.Count; j++)
						{
							if (j > 0)
							{
								Texto += "\t"; 
							}
							Texto += listView1.Items[i].SubItems[j].Text;
						}
						Writer.WriteLine(Texto);
					}
					MessageBox.Show("Arquivo salvo com êxito.", "Salvar", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Erro ao salvar tabela", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					// The writer is disposed before the stream it wraps.
					if (Writer != null)
						Writer.Dispose();
					Writer = null;

					if (Stream != null)
						Stream.Dispose();
					Stream = null;
				}
			}
			frmSave.Dispose();
			frmSave = null;
		}

		#endregion Métodos Gerais
    }
}

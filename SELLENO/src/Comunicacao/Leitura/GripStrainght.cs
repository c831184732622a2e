/*
 * Handles one acquisition channel and sends each block's highest value, together with the running
 * highest value, to a form. Ler queues every incoming 100 ms block in _DadosRegistro, tagged with
 * whether recording was active at that moment. IniciarProcessamento runs one worker thread at a
 * time over the head of that queue. Processando filters the block and hands it to
 * SelecionarPontos, which resamples it, passes values through AplicarSomaEFator, feeds peak and
 * valley tracking and, for recorded blocks, appends values to temporary channel files.
 * PrepararArquivos must open those files before recording, and FinalizarAquivos closes them.
 */
using System;
using System.Text;

namespace SELLENO.Comunicacao.Leitura
{
    class GripStrainght : Base
    {
        private SELLENO.Formularios.Aquisicao.frmGripStrainght _Formulario;
        /// <summary>
        /// Running highest value. It only rises, except that a pending _ResetarMaxima lets the next
        /// block that produces points overwrite it.
        /// </summary>
        private double _MaiorValor;

        /// <summary>
        /// FIFO of blocks waiting for the worker thread. The head block stays in the list while its
        /// thread runs and is removed only after that thread has stopped. Both the reader and the
        /// worker lock on this list.
        /// </summary>
        private ColecaoDadosRegistro _DadosRegistro;
        private System.Threading.Thread _ThreadProcessamento;

        /// <summary>
        /// Copied into each queued block when Ler runs, so a block's recording decision is fixed at
        /// the moment it is read.
        /// </summary>
        private bool _Gravando;//true, pode gravar. Não pode, não grava

        /// <summary>
        /// Armed recording start time. A value of -1 means no start is pending, and it returns to
        /// -1 once a processed block reaches that time.
        /// </summary>
        private float _TempoInicioGravacao;
        /// <summary>
        /// Milliseconds accumulated since the last emitted point when the output spacing exceeds
        /// 100 ms. The total carries over from one block to the next.
        /// </summary>
        private float _TempoTemporario;
        /// <summary>
        /// Value of the first point kept from the most recently processed block.
        /// </summary>
        private float _UltimoValor;

        private System.IO.FileStream _Arquivo;
        private System.IO.StreamWriter _Escrever;

        private System.IO.FileStream _ArquivoMarcacao;
        private System.IO.StreamWriter _EscreverMarcacao;

        private System.IO.FileStream _ArquivoTempo;
        private System.IO.StreamWriter _EscreverTempo;

        /// <summary>
        /// Cleared whenever an unrecorded block is processed, so the next recording run writes a
        /// fresh Time line.
        /// </summary>
        private bool _GravouTempoInicial;//Grava o tempo inicial dessa gravação

        /// <summary>
        /// Set by PrepararArquivos to the Interval line and emptied after its first write, so it
        /// appears once per file.
        /// </summary>
        private string _Cabecalho = "";

        private string _Titulo = "";//Cabecalho do arquivo txt

        /// <summary>
        /// When true, the next block that produces points replaces _MaiorValor, whatever its size.
        /// </summary>
        private bool _ResetarMaxima;

        public GripStrainght(SELLENO.Comunicacao.DadosComunicacao.LerValoresCanalHandler LerValores, int Canal)
            : base(LerValores, Canal)
        {
            _DadosRegistro = new ColecaoDadosRegistro();
        }

        /// <summary>
        /// Returns the channel to idle: not recording, no armed start, and a cleared running
        /// maximum flagged for replacement by the next block.
        /// </summary>
        public override void Resetar()
        {
            base.Resetar();

            _Gravando = false;
            _MaiorValor = 0;
            _TempoTemporario = 0;
            _TempoInicioGravacao = -1;
            _UltimoValor = 0;

            _ResetarMaxima = true;
        }

        public SELLENO.Formularios.Aquisicao.frmGripStrainght Formulario
        {
            get { return _Formulario; }
            set { _Formulario = value; }
        }

        public string Titulo
        {
            get { return _Titulo; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

                _Titulo = value;
            }
        }

        public int TamanhoBufferProcessar
        {
            get
            {
                return _DadosRegistro.Count;
            }
        }

        /// <summary>
        /// Filtering is on for every filter choice except Nenhum. SelecionarPontos also needs
        /// _FiltroMedia to be set before it applies the moving average.
        /// </summary>
        protected override void AdicionarFiltro()
        {
            base.AdicionarFiltro();

            if (_Filtro == e_Filtro.Nenhum)
            {
                _Filtrar = false;
            }
            else
            {
                _Filtrar = true;
            }
        }

        /// <summary>
        /// Only arms the start. _Gravando becomes true once a block whose time is at or past
        /// TempoInicio reaches Ler or SelecionarPontos.
        /// </summary>
        public void Gravar(UInt64 TempoInicio)
        {
            _TempoInicioGravacao = (float)TempoInicio;
        }

        /// <summary>
        /// Has no effect while recording is only armed and not yet started, so a pending start
        /// stays in place.
        /// </summary>
        public void PararGravar()
        {
            if (_Gravando)
            {
                _Gravando = false;
                _TempoInicioGravacao = -1;
            }
        }

        public override void Ler(double Tempo)
        {
            try
            {
                // Lendo refreshes Valores from the base class. An empty read queues nothing but
                // still advances the worker.
                Lendo();
                if (Valores.Length > 0)
                {
                    DadosProcessarAquisicao dados = new DadosProcessarAquisicao();

                    //Definir aqui se vai gravar
                    if (!_Gravando)
                    {
                        if (_TempoInicioGravacao >= 0)
                        {
                            if (Tempo >= _TempoInicioGravacao)
                            {
                                _Gravando = true;
                            }
                        }
                    }


                    dados.ArrayY = Valores;
                    dados.TempoInicial = Tempo;
                    // Because the flag is captured per block, blocks queued before the start time
                    // are never written, even if they are processed later.
                    dados.Gravar = _Gravando;

                    lock (_DadosRegistro)
                    {
                        _DadosRegistro.Add(dados);
                    }

                    dados = null;
                }

                // Called on every read so the queue keeps moving without a separate driver. Any
                // exception silently drops this read.
                IniciarProcessamento();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Live-display path that bypasses both the queue and the files. It filters Valores in
        /// place and sends their highest value to the form.
        /// </summary>
        public void Leitura()
        {
            Lendo();
            Filtrar(ref Valores);

            double maior = 0;

            if (Valores.Length > 0)
            {
                for (int i = 0; i < Valores.Length; i++)
                {
                    if (i % 2 != 0)//Precisa dos valores, não do tempo
                    {
                        // The first value seeds maior, so negative readings are still compared
                        // correctly. For [0, 2.5, 1, 3.1, 2, 2.9], maior ends at 3.1.
                        if (i == 1)
                        {
                            maior = Valores[i];
                        }
                        else if (Valores[i] > maior)
                        {
                            maior = Valores[i];
                        }
                    }
                }


                // Here _MaiorValor only increases. Unlike SelecionarPontos, this path ignores
                // _ResetarMaxima.
                if (maior > _MaiorValor)
                {
                    _MaiorValor = maior;
                }

                if (_Formulario != null)
                {
                    _Formulario.Atualizar(maior, _MaiorValor);
                }
            }
        }

        /// <summary>
        /// Each call retires at most one finished block and starts the next one. Emptying the queue
        /// therefore takes repeated calls while TamanhoBufferProcessar is above zero.
        /// </summary>
        public void FinalizarProcessamento()
        {
            IniciarProcessamento();
        }

        private void IniciarProcessamento()
        {
            lock (_DadosRegistro)
            {
                // A stopped thread means the head block is done, so it is removed before the next
                // block starts. A thread that is still running leaves everything untouched.
                if (_ThreadProcessamento != null && _ThreadProcessamento.ThreadState == System.Threading.ThreadState.Stopped)
                {
                    if (_DadosRegistro.Count > 0)
                    {
                        _DadosRegistro.RemoveAt(0);
                    }
                    _ThreadProcessamento = null;
                }

                if (_ThreadProcessamento == null && _DadosRegistro.Count > 0)
                {
                    _ThreadProcessamento = new System.Threading.Thread(Processando);
                    // The block passed to the thread stays at index 0, which is the entry the next
                    // call removes.
                    _ThreadProcessamento.Start(_DadosRegistro[0]);
                }
            }
        }

        private void Processando(Object Dados)
        {
            try
            {
                DadosProcessarAquisicao dados = (DadosProcessarAquisicao)Dados;

                Double tempo_calculo = dados.TempoInicial;
                // Filtrar replaces the block's samples in place before resampling.
                Filtrar(ref dados.ArrayY);

                SelecionarPontos(dados);

                Dados = null;

                // The flags are updated under the same lock that IniciarProcessamento uses.
                // Exceptions are swallowed, so the thread still ends and its block is retired.
                lock (_DadosRegistro)
                {
                    dados.Processado = true;
                    _DadosRegistro.Processando = false;
                }

                dados = null;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Treats each block as 100 ms of data. On the non-high-speed path it returns an array of
        /// Tamanho values, filled only when _Intervaloms is at most 100. In high-speed mode it
        /// returns an empty array.
        /// </summary>
        private double[] SelecionarPontos(DadosProcessarAquisicao Dados)
        {
            float tempo = 0;
            float intervalo = 0;
            float temp;
            StringBuilder texto = new StringBuilder();
            int len = Dados.ArrayY.Length;

            double[] retorno = new double[0];

            int Tamanho;
            float calc;
            float maior = 0;

            int cont;
            try
            {
                // Tare step: whatever _Aditivo was, the sum leaves it equal to minus the block's
                // first sample. For example, a first sample of 12.4 with _Aditivo at 3 gives 3 -
                // 15.4 = -12.4.
                if (_ZerarValor)
                {
                    _ZerarValor = false;
                    _Aditivo += (float)(((Dados.ArrayY[0] + _Aditivo) * -1));
                }

                //Defiini se tem que gravar
                if (_TempoInicioGravacao >= 0)
                {
                    // Repeats the start check from Ler, using the block's own time, so _Gravando
                    // turns on at the first processed block past the start. This block's own
                    // Gravar flag was already fixed when it was queued.
                    if (Dados.TempoInicial >= _TempoInicioGravacao)
                    {
                        _TempoInicioGravacao = -1;
                        _Gravando = true;
                    }
                }

                // In high-speed mode every sample is kept and the spacing is derived from the
                // count: 200 samples give 100/200 = 0.5 ms. Otherwise the point count comes from
                // the configured spacing: 10 ms gives round(100/10) = 10 points.
                if (_AltaVelocidade)
                {
                    Tamanho = (int)Dados.ArrayY.Length;
                    _Intervaloms = 100f / Dados.ArrayY.Length;
                }
                else
                {
                    Tamanho = (int)System.Math.Round(100f / _Intervaloms);
                    retorno = new double[Tamanho];
                }

                float[] tempoValores = new float[0];
                // The raw samples are taken to span the 100 ms evenly, so intervalo is the time in
                // ms between them: 101 samples give 1 ms. A one-sample block gives 0 and produces
                // no points.
                intervalo = (Dados.ArrayY.Length - 1);
                if (intervalo > 0)
                {
                    intervalo = 100f / (float)intervalo;

                    if (!_AltaVelocidade)
                    {
                        tempoValores = new float[Tamanho * 2];
                        // Point i sits at i * _Intervaloms ms and takes the nearest raw sample, at
                        // index round(tempo / intervalo). With intervalo at 1 ms and a 10 ms
                        // spacing, that picks samples 0, 10, and so on up to 90.
                        if (_Intervaloms <= 100f)
                        {
                            for (int i = 0; i < Tamanho; i++)
                            {
                                cont = i * 2;
                                temp = (float)System.Math.Round(tempo / intervalo);
                                if (_Filtrar && _FiltroMedia != null)
                                {
                                    // The moving average is used for the MD filter, and also for
                                    // channel "1" of a goniometer interface whenever filtering is
                                    // on.
                                    if (_Filtro == e_Filtro.MD ||
                                        (_DadosPlotagem.DadosComunicacao.TipoInterface == SELLENO.Classes_Config.TratarInterfaces.e_TiposInterfaces.Goniometro && _DadosPlotagem.Canal == "1"))
                                    {
                                        calc = _FiltroMedia.Calcular((float)Dados.ArrayY[(int)temp]);
                                    }
                                    else
                                    {
                                        calc = (float)Dados.ArrayY[(int)temp];
                                    }
                                }
                                else
                                {
                                    calc = (float)Dados.ArrayY[(int)temp];
                                }

                                AplicarSomaEFator(ref calc);

                                tempoValores[cont] = tempo + (float)Dados.TempoInicial;
                                tempoValores[cont + 1] = (float)calc;

                                // If the last point's time and value are both zero, it takes the
                                // previous point's pair instead.
                                if (tempoValores[cont] == 0 && tempoValores[cont + 1] == 0 && i == Tamanho - 1 && cont >= 2 && cont > 0)
                                {
                                    tempoValores[cont] = tempoValores[cont - 2];
                                    tempoValores[cont + 1] = tempoValores[cont - 1];
                                }

                                texto.AppendLine(((float)calc).ToString("##0.000"));

                                // Each resampled point feeds the peak and valley tracker with its
                                // absolute time.
                                _CalculosPicosVales.Calcular(tempoValores[cont], tempoValores[cont + 1]);

                                retorno[i] = (float)calc;

                                tempo += _Intervaloms;

                                if ((i == 0) || (maior < calc))
                                {
                                    maior = calc;
                                }
                            }
                        }
                        else
                        {
                            // A spacing above 100 ms means fewer than one point per block, so
                            // points are picked across blocks by accumulating elapsed time in
                            // _TempoTemporario. With 1 ms samples and a 500 ms spacing, about one
                            // sample in every 500 is kept.
                            tempoValores = new float[0];

                            for (int i = 0; i < Dados.ArrayY.Length; i++)
                            {
                                if ((i == 0 && Dados.TempoInicial == 0) ||
                                    _Intervaloms <= _TempoTemporario)
                                {
                                    if (_Filtrar && _FiltroMedia != null && _Filtro == e_Filtro.MD)
                                    {
                                        calc = _FiltroMedia.Calcular((float)Dados.ArrayY[i]);
                                    }
                                    else
                                    {
                                        calc = (float)Dados.ArrayY[i];
                                    }

                                    AplicarSomaEFator(ref calc);

                                    // tempoValores is recreated for each kept sample, so only the
                                    // last sample kept in the block remains. Its time is the block
                                    // start plus the sample index.
                                    tempoValores = new float[2];

                                    tempoValores[0] = (float)Dados.TempoInicial + i;
                                    tempoValores[1] = (float)calc;

                                    _CalculosPicosVales.Calcular(tempoValores[0], tempoValores[1]);


                                    texto.AppendLine(((float)calc).ToString("##0.000"));

                                    _TempoTemporario = 0;

                                    if (i == 0 || maior < calc)
                                    {
                                        maior = calc;
                                    }
                                }
                                _TempoTemporario += intervalo;
                            }

                        }
                    }
                    else
                    {
                        // inteiro is the number of samples per ms, and mame is the block length in
                        // ms capped at the sample count. With 0.5 ms spacing and 200 samples,
                        // inteiro is 2 and mame is 100. Every 2nd sample goes into tempoValores as
                        // 100 pairs, while all 200 values go into the file text.
                        double inteiro = 1f / _Intervaloms;
                        double mame = Tamanho / inteiro;
                        if (Tamanho < mame)
                        {
                            mame = Tamanho;
                        }

                        // A spacing above 1 ms would truncate inteiro to 0 in the modulo below.
                        // Clamping it to 1 keeps every sample instead.
                        if (inteiro < 1)
                        {
                            inteiro = 1;
                        }

                        tempoValores = new float[(int)System.Math.Ceiling(mame) * 2];
                        cont = 0;

                        for (int i = 0; i < Tamanho; i++)
                        {
                            if (_Filtrar && _FiltroMedia != null && _Filtro == e_Filtro.MD)
                            {
                                calc = _FiltroMedia.Calcular((float)Dados.ArrayY[i]);
                            }
                            else
                            {
                                calc = (float)Dados.ArrayY[i];
                            }

                            AplicarSomaEFator(ref calc);

                            if (i == 0 || ((i % (int)inteiro) == 0))
                            {
                                // The bound check stops writes past the end of tempoValores when
                                // rounding leaves fewer slots than kept samples.
                                if (cont <= tempoValores.Length - 2)
                                {
                                    tempoValores[cont] = tempo + (float)Dados.TempoInicial;
                                    tempoValores[cont + 1] = (float)calc;
                                    cont += 2;
                                }
                            }

                            texto.AppendLine(((float)calc).ToString("##0.000"));

                            tempo += _Intervaloms;

                            if ((i == 0) || (maior < calc))
                            {
                                maior = calc;
                            }
                        }
                    }
                }

                // Advances the block time by 100 ms, to the block's end. The Interval-line check
                // below uses this end time.
                Dados.TempoInicial += 100;

                // Blocks that produced no points skip the display update, the file output and the
                // _AnteriorGravado update.
                if (tempoValores.Length > 0)
                {
                    if (tempoValores.Length >= 2)
                    {
                        _UltimoValor = tempoValores[1];
                    }

                    if ((maior > _MaiorValor) || _ResetarMaxima)
                    {
                        _MaiorValor = maior;
                        _ResetarMaxima = false;
                    }

                    _Formulario.Atualizar(maior, _MaiorValor);

                    if (Dados.Gravar)
                    {
                        if (_AltaVelocidade)
                        {
                            try
                            {
                                if (_EscreverTempo != null)
                                {
                                    // In high-speed mode, the current spacing is logged to the
                                    // time file at block ends of 1000, 3000 and 5000 ms, at every
                                    // multiple of 10000 ms, and at the first recorded block after
                                    // an unrecorded one.
                                    if ((Dados.TempoInicial == 1000) || (Dados.TempoInicial == 3000) || (Dados.TempoInicial == 5000) || ((Dados.TempoInicial % 10000) == 0) || !_AnteriorGravado)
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
                            // Each recording run opens with the header and a Time line giving the
                            // first point's time. Later blocks append only their values, one per
                            // line with three decimals.
                            if (!_GravouTempoInicial)
                            {
                                _GravouTempoInicial = true;
                                if (_Cabecalho != "")
                                {
                                    _Escrever.WriteLine(_Cabecalho);
                                }
                                _Cabecalho = "";

                                _Escrever.WriteLine("Time: " + tempoValores[0].ToString("#0.000") + " ms");
                            }

                            if (texto.ToString() != "")
                            {
                                _Escrever.Write(texto.ToString());
                            }

                            _Escrever.Flush();
                        }
                    }

                    _AnteriorGravado = Dados.Gravar;
                    // Any unrecorded block clears _GravouTempoInicial, so the next recorded block
                    // writes a new Time line. _Cabecalho is already empty by then, so the Interval
                    // header is not repeated.
                    if (!Dados.Gravar && _GravouTempoInicial)
                    {
                        _GravouTempoInicial = false;
                    }
                }
            }
            catch
            {
            }

            // Only the non-high-speed path fills retorno. Its last value is stored and then
            // published through InvokeUltimoValor.
            if (retorno != null && retorno.Length > 0)
            {
                _UltimoValorRecebido = (float)retorno[retorno.Length - 1];
                InvokeUltimoValor();
            }

            return retorno;
        }


        //Prepara os arquivos a serem gravados
        public bool PrepararArquivos()
        {
            _Cabecalho = "";

            try
            {
                // Creates Channel{Index}.txt in the channel folder and in the marker folder,
                // overwriting any existing files. In high-speed mode it also creates
                // TChannel{Index}.txt in the info folder. The method returns false if opening the
                // channel or marker file, the time file, or writing the info file throws.
                _Arquivo = new System.IO.FileStream(SELLENO.Classes_Gerais.UsoGeral.PastaTemporariaGravacaoCanais(true) + @"\Channel" + Index.ToString() + ".txt", System.IO.FileMode.Create);
                _Escrever = new System.IO.StreamWriter(_Arquivo);

                _ArquivoMarcacao = new System.IO.FileStream(SELLENO.Classes_Gerais.UsoGeral.PastaTemporariaGravacaoMarcacoes(true) + @"\Channel" + Index.ToString() + ".txt", System.IO.FileMode.Create);
                _EscreverMarcacao = new System.IO.StreamWriter(_ArquivoMarcacao);

                if (_AltaVelocidade)
                {
                    _ArquivoTempo = new System.IO.FileStream(SELLENO.Classes_Gerais.UsoGeral.PastaTemporariaGravacaoInformacoesGerais(true) + @"\TChannel" + Index.ToString() + ".txt", System.IO.FileMode.Create);
                    _EscreverTempo = new System.IO.StreamWriter(_ArquivoTempo);
                }

                GravarInformacoes();
            }
            catch (Exception)
            {
                _Arquivo = null;
                _Escrever = null;
                return false;
            }

            // Set after the files are open, so the first recorded block writes this Interval line
            // as its header.
            _Cabecalho = "Interval: " + _Intervaloms.ToString("#0.000") + " ms";
            _GravouTempoInicial = false;

            // GravarInformacoes deletes and rewrites the info file, so this second call replaces
            // the file written inside the try block.
            GravarInformacoes();

            return true;
        }

        /// <summary>
        /// Writers are disposed before their streams so that buffered text is flushed first. Each
        /// step swallows its own exception, so one failure does not stop the others.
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


        /// <summary>
        /// Writes the channel's title, unit and calibration values to Channel{Index}.txt in the
        /// info folder, replacing any existing file. SalvarSELLENO.SalvarCabecalho reads
        /// per-channel section text from that folder.
        /// </summary>
        private void GravarInformacoes()
        {
            try
            {
                if (System.IO.File.Exists(SELLENO.Classes_Gerais.UsoGeral.PastaTemporariaGravacaoInformacoesGerais(true) + @"\Channel" + Index.ToString() + ".txt"))
                {
                    System.IO.File.Delete(SELLENO.Classes_Gerais.UsoGeral.PastaTemporariaGravacaoInformacoesGerais(true) + @"\Channel" + Index.ToString() + ".txt");
                }
            }
            catch
            {
            }
            System.IO.FileStream arquivo = null;
            System.IO.StreamWriter escrever = null;
            try
            {
                arquivo = new System.IO.FileStream(SELLENO.Classes_Gerais.UsoGeral.PastaTemporariaGravacaoInformacoesGerais(true) + @"\Channel" + Index.ToString() + ".txt", System.IO.FileMode.Create);
                escrever = new System.IO.StreamWriter(arquivo);

                escrever.WriteLine("Title: " + _Titulo.Trim());
                escrever.WriteLine("Unit: " + _DadosPlotagem.Unidade);
                escrever.WriteLine("Zero Value Volts: " + _DadosPlotagem.DadosCalibracao.ValorZeroEmVolts.ToString());
                escrever.WriteLine("Value Volts: " + _DadosPlotagem.DadosCalibracao.ValorEmVolts.ToString());
                escrever.WriteLine("Gain: " + _DadosPlotagem.DadosCalibracao.FatorGanho.ToString());
            }
            catch
            {
            }
            // The writer is closed even when a WriteLine fails, and it is closed before the
            // stream.
            if (escrever != null)
            {
                try
                {
                    escrever.Dispose();
                    escrever = null;
                }
                catch
                {
                }
            }
            if (arquivo != null)
            {
                try
                {
                    arquivo.Dispose();
                    arquivo = null;
                }
                catch
                {
                }
            }
        }

        public void AdicionarMarcacao(SELLENO.Marcacoes.Marcacao Marcacao)
        {
            try
            {
                if (Marcacao != null)
                {
                    // The channel index is stamped on the marker whether or not the marker is
                    // written.
                    Marcacao.Canal = _Index;
                }

                // Markers are written only while recording, and each one is flushed at once so it
                // reaches the file immediately.
                if (_Gravando)
                {
                    if (_ArquivoMarcacao != null && _EscreverMarcacao != null)
                    {
                        _EscreverMarcacao.WriteLine(Marcacao.ToString());
                        _EscreverMarcacao.Flush();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The next block that produces points replaces the running maximum.
        /// </summary>
        public void ResetarMaximaForca()
        {
            _ResetarMaxima = true;
        }
    }
}

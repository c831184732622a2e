/*
 * Builds the reading collection from the saved plot and calibration settings and connects it to
 * the communication layer. Carregar creates one Aquisicao per configured channel on graphs 1 to 8.
 * It gives all entries of one graph a shared control through RetornarControle, attaches
 * calibration, pairs goniometer channels on a port and numbers entries within each graph in
 * Sequencia. CriarViewports then reads Sequencia to create plot channels sized from TotalMemoria.
 * CriarVinculos binds each entry to its communication source or to the entries it calculates from,
 * with ListarCanaisAnalisadorGas supplying the gas-analyser graphs.
 */
using System;
using System.Collections.Generic;
using SELLENO.Controles.Aquisicao;
using SELLENO.Scripts;
using SELLENO.Comunicacao;
using SELLENO.Classes_Config;
using SELLENO.Classes_Gerais;

namespace SELLENO.Comunicacao.Leitura
{
    /// <summary>
    /// Classe com os métodos estático para gerar os controles que efetuarão a aquisição e processará os dados
    /// </summary>
    internal static class GerarAquisicao
    {
        private const int c_TotalPorGrafico = 44564480;

        /// <summary>
        /// Método para carregar os gráficos
        /// </summary>
        /// <param name="Comunicacao">Classe que contém as comunicações do sistema</param>
        /// <returns>Retorna a coleção de gráficos</returns>
        public static Colecao Carregar(UsoGeral.DelegateTextoHandler EscrevendoEstatus, Comunicacao Comunicacao)
        {
            Colecao ColecaoLeitura;
            int[] _Graficos;
            byte TotalGrafico;
            float TotalPorGrafico;
            ColecaoPlotagem Config;
            ColecaoCalibracao Calibracao;
            int i, n, Canal;
            Aquisicao Aquisicao;
            int j;

            ColecaoLeitura = new Colecao();
            _Graficos = new int[0];
            TotalGrafico = 0;
            // Plot and calibration settings are both read from the configuration folder, and
            // status text from either load goes to the caller's EscrevendoEstatus delegate.
            Config = new ColecaoPlotagem();
            Config.EscreverEstatus = new UsoGeral.DelegateTextoHandler(EscrevendoEstatus);
            Config.Carregar(UsoGeral.RetornarPastaConfiguracoes());
            Calibracao = new ColecaoCalibracao();
            Calibracao.EscreverEstatus = new UsoGeral.DelegateTextoHandler(EscrevendoEstatus);
            Calibracao.Carregar(UsoGeral.RetornarPastaConfiguracoes());

            //// Primeiro calculo o total memoria por gráfico
            //// Eu já divido por 16 que equivale ao maior valor que a fonte pode ter, para ficar o maior possível
            //// Ainda descontando 20% do valor, garantindo que sobrará um resto de memoria para a aplicação funcionar
            for (i = 0; i < Config.Count; i++)
            {
                // This counts configuration entries, not distinct graph numbers, so two channels
                // plotted on graph 1 count twice; entries with a graph above 8 count too although
                // the loop below never builds them.
                if (Config[i].Grafico > 0)
                {
                    TotalGrafico++;
                }
            }
            // Example: TotalMemoria returns 1073741824 and four entries are counted: 1073741824 /
            // 4 = 268435456, / 16 = 16777216, minus a fifth (3355443.2) gives 13421772.8, which
            // the Aquisicao constructor receives truncated to 13421772.
            TotalPorGrafico = SELLENO.Comunicacao.Leitura.GerarAquisicao.TotalMemoria() / TotalGrafico;
            TotalPorGrafico /= 16;
            TotalPorGrafico -= TotalPorGrafico / 5;

            // Walking graph numbers 1 to 8 in the outer loop leaves the collection ordered by
            // graph, with the entries of one graph in configuration order; entries with graph 0,
            // negative or above 8 are never built.
            for (i = 1; i <= 8; i++)
            {
                for (n = 0; n < Config.Count; n++)
                {
                    if (Config[n].Grafico > 0 && Config[n].Grafico == i)
                    {
                        // Channel stays 1 when Canal cannot be converted to an integer, because
                        // the conversion exception is swallowed.
                        Canal = 1;
                        try
                        {
                            Canal = Convert.ToInt32(Config[n].Canal);
                        }
                        catch { }
                        // Each entry gets its own Aquisicao; RetornarControle searches the
                        // collection before this entry is added, so the first entry of a graph
                        // creates the control and every later entry of that graph reuses it.
                        Aquisicao = new Aquisicao(Canal, (int)TotalPorGrafico);
                        // Communication data and type are looked up from Origem and stored on the
                        // configuration entry itself, which then becomes DadosPlotagem.
                        Config[n].DadosComunicacao = Comunicacao.RetornarDadosComunicacao(Config[n].Origem);
                        Config[n].TipoComunicacao = Comunicacao.RetornarTipoComunicacao(Config[n].Origem);
                        //// Associa o gráfico a uma variável
                        Aquisicao.Grafico = Config[n].Grafico;
                        // Associa o controle a qual o gráfico está vinculado
                        Aquisicao.Controle = RetornarControle(Aquisicao.Grafico, ColecaoLeitura);
                        // Associa os dados do gráfico a variável
                        Aquisicao.DadosPlotagem = Config[n];
                        // The calibration search runs only when the entry's index n is below the
                        // number of calibration records; otherwise DadosCalibracao keeps what the
                        // configuration entry already held.
                        if (n < Calibracao.Count)
                        {
                            for (j = 0; j < Calibracao.Count; j++)
                            {
                                // A record matches when its channel, as text, equals the entry's
                                // Canal and its Interface equals the entry's Origem; the first
                                // match is taken.
                                if (Calibracao[j].Canal.ToString() == Aquisicao.DadosPlotagem.Canal && Calibracao[j].Interface == Aquisicao.DadosPlotagem.Origem)
                                {
                                    Aquisicao.DadosPlotagem.DadosCalibracao = Calibracao[j];
                                    break;
                                }
                            }
                        }
                        // _Graficos keeps each graph number once, in first-seen order, which is
                        // ascending because of the outer loop.
                        AdicionarArray(ref _Graficos, Aquisicao.Grafico);

                        ColecaoLeitura.Add(Aquisicao);
                    }
                }
            }

            // For every goniometer entry on channel 2, each goniometer entry on channel 1 with the
            // same port tells its control through SetarGoniometro which graph carries channel 2
            // and on what port.
            for (i = 0; i < ColecaoLeitura.Count; i++)
            {
                if (ColecaoLeitura[i].DadosPlotagem.Canal == "2" && ColecaoLeitura[i].DadosPlotagem.DadosComunicacao.TipoInterface == TratarInterfaces.e_TiposInterfaces.Goniometro)
                {
                    for (j = 0; j < ColecaoLeitura.Count; j++)
                    {
                        if (ColecaoLeitura[j].DadosPlotagem.DadosComunicacao != null && ColecaoLeitura[j].DadosPlotagem.DadosComunicacao.TipoInterface == TratarInterfaces.e_TiposInterfaces.Goniometro && ColecaoLeitura[j].DadosPlotagem.Canal == "1" && ColecaoLeitura[i].DadosPlotagem.DadosComunicacao.Porta == ColecaoLeitura[j].DadosPlotagem.DadosComunicacao.Porta)
                        {
                            ((Aquisicao)ColecaoLeitura[j]).Controle.SetarGoniometro(2, ColecaoLeitura[i].DadosPlotagem.Grafico, ColecaoLeitura[j].DadosPlotagem.DadosComunicacao.Porta);
                        }
                    }
                }
            }

            Config.Clear();
            Config = null;
            Calibracao.Clear();
            Calibracao = null;

            // Sequencia counts from 1 within each graph in collection order. Example: entries on
            // graphs 1, 1 and 2 get Sequencia 1, 2 and 1.
            for (i = 0; i < _Graficos.Length; i++)
            {
                n = 1;
                for (j = 0; j < ColecaoLeitura.Count; j++)
                {
                    Aquisicao = (Aquisicao)ColecaoLeitura[j];
                    if (Aquisicao.Grafico == _Graficos[i])
                    {
                        Aquisicao.Sequencia = n;
                        n++;
                    }
                }
            }

            return ColecaoLeitura;
        }
        /// <summary>
        /// Método para retornar o controle do gráfico
        /// </summary>
        /// <param name="NumeroGrafico">Número do gráfico que está vinculado</param>
        /// <param name="Colecao">Coleção de aquisições</param>
        /// <returns>Controle de aquisição vinculado ao gráfico</returns>
        private static Controles.Aquisicao.Aquisicao RetornarControle(int NumeroGrafico, Colecao Colecao)
        {
            int i;
            DadosConfiguracoesGerais _ConfigGeral;
            bool AceleracaoSoftware = false;
            // Without a configured adapter the control is built from this value made of a null
            // string and 0.
            XNAPlot.CurveControl.s_Adapters Adaptadores = new XNAPlot.CurveControl.s_Adapters((string)null, 0);

            // An earlier entry with the same graph number already owns a control, so it is
            // returned and the graph keeps a single control.
            for (i = 0; i < Colecao.Count; i++)
            {
                if (((Aquisicao)Colecao[i]).Grafico == NumeroGrafico)
                {
                    return ((Aquisicao)Colecao[i]).Controle;
                }
            }

            // Only when no entry has this graph yet are the general settings loaded, supplying the
            // adapter and the software acceleration flag for the new control.
            _ConfigGeral = new DadosConfiguracoesGerais();
            _ConfigGeral.Carregar();
            AceleracaoSoftware = _ConfigGeral.AceleracaoSoftware;
            if (_ConfigGeral.ExisteAdaptador())
            {
                Adaptadores = _ConfigGeral.Adaptador;
            }

            return new SELLENO.Controles.Aquisicao.Aquisicao(Adaptadores, AceleracaoSoftware);
        }

        /// <summary>
        /// Método para adiciona um valor em uma array de inteiros
        /// </summary>
        /// <param name="Graficos">Array a ter o valor acrescentado</param>
        /// <param name="Grafico">Número do gráfico</param>
        private static void AdicionarArray(ref int[] Graficos, int Grafico)
        {
            int i;
            // A graph number already present leaves the array untouched; otherwise a copy one
            // element longer is made with the new number last. Example: {1} with 3 becomes {1, 3},
            // with 1 stays {1}.
            for (i = 0; i < Graficos.Length; i++)
            {
                if (Graficos[i] == Grafico)
                {
                    return;
                }
            }
            int[] NewGraficos = new int[Graficos.Length + 1];
            // The copy is skipped when the old array was empty, since there is nothing to carry
            // over.
            if (NewGraficos.Length > 1)
            {
                Graficos.CopyTo(NewGraficos, 0);
            }
            NewGraficos[NewGraficos.Length - 1] = Grafico;
            Graficos = NewGraficos;
        }

        /// <summary>
        /// Método para retornar o total de memoria de video disponível na máquina
        /// </summary>
        /// <returns>Retorna o total de memoria disponível</returns>
        public static float TotalMemoria()
        {
            float VRAM = 0;
            DadosConfiguracoesGerais _DadosConfiguracoesGerais = new DadosConfiguracoesGerais();

            _DadosConfiguracoesGerais.Carregar();
            // The configured video memory minus 200 is multiplied by 1024 * 1024. Example: a
            // setting of 1224 gives 1024 * 1048576 = 1073741824.
            VRAM = (_DadosConfiguracoesGerais.MemoriaDeVideo - 200) * 1024 * 1024;
            _DadosConfiguracoesGerais = null;
            return VRAM;
        }

        /// <summary>
        /// Método para criar os viewports dos controles
        /// </summary>
        public static void CriarViewports(Colecao Graficos)
        {
            // Example: 1073741824 / 2 = 536870912, shared by four entries gives 134217728 per
            // channel; the cap keeps the later int cast within range.
            float TotalPorGrafico = SELLENO.Comunicacao.Leitura.GerarAquisicao.TotalMemoria();
            //// Volto para 16 bits por gráfico como padrão
            TotalPorGrafico /= 2;
            TotalPorGrafico /= Graficos.Count;
            if (TotalPorGrafico > int.MaxValue)
            {
                TotalPorGrafico = int.MaxValue;
            }
            try
            {
                // Entries are set up by Sequencia 1 to 8 across all graphs, so the first channel
                // of every graph is created before any second channel; an entry with Sequencia
                // outside 1 to 8 gets no channels.
                for (int i = 1; i <= 8; i++)
                {
                    for (int j = 0; j < Graficos.Count; j++)
                    {
                        Aquisicao Aquisicao = (Aquisicao)Graficos[j];
                        if (Aquisicao.Sequencia == i)
                        {
                            // CreateChannel is called again until it returns a positive ID, once
                            // on the recorded graph and once on the main graph, both in the
                            // entry's trace colour.
                            while (Aquisicao.IDVisualizacao <= 0)
                            {
                                Aquisicao.IDVisualizacao = Aquisicao.Controle.GraficoGravado.CreateChannel((int)TotalPorGrafico
                                    , Aquisicao.DadosPlotagem.ConfigGrafico.CorTracado);
                            }
                            while (Aquisicao.IDAquisicao <= 0)
                            {
                                Aquisicao.IDAquisicao = Aquisicao.Controle.GraficoPrincipal.CreateChannel((int)TotalPorGrafico
                                    , Aquisicao.DadosPlotagem.ConfigGrafico.CorTracado);
                            }
                            // Both graphs keep their horizontal scale panel size and get a
                            // vertical one of 60.
                            Aquisicao.Controle.GraficoPrincipal.SetScalePanel(
                                Aquisicao.Controle.GraficoPrincipal.HorizontalPanelSize, 60);
                            Aquisicao.Controle.GraficoGravado.SetScalePanel(
                                Aquisicao.Controle.GraficoGravado.HorizontalPanelSize, 60);
                            Aquisicao.DadosPlotagem.ConfigGrafico.SetToGraphic(Aquisicao.Controle.GraficoGravado);
                            Aquisicao.DadosPlotagem.ConfigGrafico.SetToGraphic(Aquisicao.Controle.GraficoPrincipal);
                            Aquisicao.Controle.GraficoGravado.SetChannelColor(Aquisicao.IDVisualizacao,
                                Aquisicao.DadosPlotagem.ConfigGrafico.CorTracado);
                            Aquisicao.Controle.GraficoPrincipal.SetChannelColor(Aquisicao.IDAquisicao,
                                Aquisicao.DadosPlotagem.ConfigGrafico.CorTracado);
                            Aquisicao.Controle.GraficoPrincipal.SetScalePrecision(0, 2);
                            Aquisicao.Controle.GraficoGravado.SetScalePrecision(0, 2);
                            // Scale precision is 2, raised to 4 when the channel has no
                            // calibration, no calculation and Calibrar is set. Any exception in
                            // this loop ends the setup of the remaining entries without notice.
                            if (!Aquisicao.DadosPlotagem.DadosCalibracao.CanalCalibrado()
                                && Aquisicao.DadosPlotagem.Calculo.Trim() == ""
                                && Aquisicao.DadosPlotagem.Calibrar)
                            {
                                Aquisicao.Controle.GraficoPrincipal.SetScalePrecision(0, 4);
                                Aquisicao.Controle.GraficoGravado.SetScalePrecision(0, 4);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs after Carregar and links each entry according to its Calculo text. An empty text
        /// binds it straight to the communication of its Origem, while 'calculo8' and 'calculo9'
        /// chain gas-analyser processed signals. Every other code switches on a calculation in the
        /// graph its Canal points to. For calculated entries Canal holds the source graph number
        /// plus 100.
        /// </summary>
        public static void CriarVinculos(Colecao Graficos, Comunicacao Comunicacao)
        {
            bool Vinculado;

            for (int i = 0; i < Graficos.Count; i++)
            {
                Aquisicao _Aquisicao = (Aquisicao)Graficos[i];
                // Direct channel: element 0 of the array returned by Vincular is the read handler,
                // and the write handlers for single and multiple values are bound as well.
                if (_Aquisicao.DadosPlotagem.Calculo == "")
                {
                    object[] LerValor = Comunicacao.Vincular(Graficos[i].DadosPlotagem.Origem);
                    _Aquisicao.SetLerValores = (DadosComunicacao.LerValoresCanalHandler)LerValor[0];

                    //// Todos os gráficos podem escrever valor
                    _Aquisicao.SetEscreverValor = Comunicacao.VincularEscreverValor(Graficos[i].DadosPlotagem.Origem);
                    _Aquisicao.SetEscreverValores = Comunicacao.VincularEscreverValores(Graficos[i].DadosPlotagem.Origem);
                }
                else if (_Aquisicao.DadosPlotagem.Calculo == "calculo8")
                {
                    // Cmds holds gas-analyser graph numbers, with slot 0 for O1 and slot 1 for
                    // CO2.
                    int[] Cmds = ListarCanaisAnalisadorGas(Graficos, Comunicacao);
                    int CmdAtual = 0;
                    // CmdAtual is the source graph, Canal minus 100, or 0 when Canal is empty; the
                    // entry is marked as the CO2 one when it equals slot 1. Example: Canal '105'
                    // with CO2 on graph 5 sets CanalCO2.
                    if (!String.IsNullOrEmpty(Graficos[i].DadosPlotagem.Canal))
                        CmdAtual = Int32.Parse(Graficos[i].DadosPlotagem.Canal) - 100;

                    ((Aquisicao)Graficos[i])._CalculoVolume.CanalCO2 = CmdAtual == Cmds[1];

                    // PortaComm becomes the port of the first entry whose graph is the source
                    // graph, and stays empty if there is none.
                    string PortaComm = "";
                    for (int p = 0; p < Graficos.Count; p++)
                    {
                        if (Convert.ToInt32(_Aquisicao.DadosPlotagem.Canal) - 100 == ((Aquisicao)Graficos[p]).Grafico)
                        {
                            PortaComm = Graficos[p].DadosPlotagem.DadosComunicacao.Porta;
                            break;
                        }
                    }

                    for (int j = 0; j < Graficos.Count; j++)
                    {
                        Vinculado = false;
                        if (Graficos[j].DadosPlotagem.DadosComunicacao != null
                            && Graficos[j].DadosPlotagem.DadosComunicacao.Porta == PortaComm)
                        {
                            // Only entries on that port are linked: a calculation on the O1 graph
                            // takes channels 1 and 2, one on the CO2 graph takes channels 3 and 2.
                            // Example: O1 on graph 3 means Canal '103' links channels 1 and 2.
                            Vinculado = Graficos[i].DadosPlotagem.Canal == Convert.ToString(Cmds[0] + 100)
                                && (Graficos[j].DadosPlotagem.Canal == "1"
                                || Graficos[j].DadosPlotagem.Canal == "2");

                            Vinculado |= Graficos[i].DadosPlotagem.Canal == Convert.ToString(Cmds[1] + 100)
                                && (Graficos[j].DadosPlotagem.Canal == "3"
                                || Graficos[j].DadosPlotagem.Canal == "2");

                            // A linked entry hands its processed signal to this entry's
                            // RecebendoSinalProcessado; linking channel 2 also marks the volume
                            // calculation as having a flow channel.
                            if (Vinculado)
                            {
                                ((Aquisicao)Graficos[j]).SetLerSinalProcessado(((Aquisicao)Graficos[i]).RecebendoSinalProcessado);
                                if (Graficos[j].DadosPlotagem.Canal == "2")
                                {
                                    ((Aquisicao)Graficos[i])._CalculoVolume.CanalFluxo = true;
                                }
                            }
                        }
                    }
                }
                else if (_Aquisicao.DadosPlotagem.Calculo == "calculo9")
                {
                    // A 'calculo9' entry receives the processed signal of every 'calculo8' entry
                    // that has calibration data.
                    for (int c = 0; c < Graficos.Count; c++)
                    {
                        if (Graficos[c].DadosPlotagem.DadosCalibracao != null && Graficos[c].DadosPlotagem.Calculo == "calculo8")
                        {
                            ((Aquisicao)Graficos[c]).SetLerSinalProcessado(((Aquisicao)Graficos[i]).RecebendoSinalProcessado);
                        }
                    }
                }
                else
                {
                    Aquisicao _Graf = null;
                    for (int j = 0; j < Graficos.Count; j++)
                    {

                        // For the remaining codes the entry whose graph equals Canal minus 100 is
                        // the source, and its communication type decides how the entry is linked.
                        if (Convert.ToInt32(_Aquisicao.DadosPlotagem.Canal) - 100 == ((Aquisicao)Graficos[j]).Grafico)
                        {
                            _Aquisicao.DadosPlotagem.TipoComunicacao = Comunicacao.RetornarTipoComunicacao(Graficos[j].DadosPlotagem.Origem);
                            // For a non-ECG source the entry shares the source's peak and valley
                            // results and switches on the source flag matching the code, such as
                            // 'calculo3' for peaks or 'calculo1' for peak frequency. Using |=
                            // keeps flags set by other calculations on the same graph, and the
                            // first match ends the search.
                            if (_Aquisicao.DadosPlotagem.TipoComunicacao != Geral.e_TiposComunicacao.ECG)
                            {
                                _Aquisicao.CalculosOrigem = Graficos[j]._CalculosPicosVales;
                                _Graf = Graficos[j] as Aquisicao;
                                if (_Graf == null)
                                    break;
                                _Graf.CalcularPicos |= _Aquisicao.DadosPlotagem.Calculo == "calculo3";
                                _Graf.CalcularVales |= _Aquisicao.DadosPlotagem.Calculo == "calculo4";
                                _Graf.CalcularAmplitudes |= _Aquisicao.DadosPlotagem.Calculo == "calculo5";
                                _Graf.CalcularFreqPicos |= _Aquisicao.DadosPlotagem.Calculo == "calculo1";
                                _Graf.CalcularMedias |= _Aquisicao.DadosPlotagem.Calculo == "calculo2";
                                _Graf.CalcularDerivada |= _Aquisicao.DadosPlotagem.Calculo == "calculo6";
                                _Graf.CalcularIntegral |= _Aquisicao.DadosPlotagem.Calculo == "calculo7";
                                break;
                            }
                            else
                            {
                                // For an ECG source the entry, if it has no read handler yet,
                                // takes over the source's Origem, uses channel 2 and is bound
                                // straight to the communication; this branch does not stop the
                                // search.
                                if (!_Aquisicao.LerValoresSetado())
                                {
                                    _Aquisicao.Canal = "2";
                                    _Aquisicao.DadosPlotagem.Origem = Graficos[j].DadosPlotagem.Origem;
                                    object[] LerValor = Comunicacao.Vincular(_Aquisicao.DadosPlotagem.Origem);
                                    _Aquisicao.SetLerValores = (DadosComunicacao.LerValoresCanalHandler)LerValor[0];
                                }
                            }
                        }
                    }
                }
            }
        }

        private static int[] ListarCanaisAnalisadorGas(Colecao Graficos, Comunicacao Comunicacao)
        {
            // Six slots start at -1, meaning no graph found: 0 is O1, 1 is CO2 and 4 is pressure
            // from direct gas-meter channels, while 2 and 3 hold the calculated entries reading
            // the O1 and CO2 graphs.
            int[] Cmds = new int[6];
            Aquisicao _Aquisicao;
            int Cmd = 0;

            for (int i = 0; i < Cmds.Length; i++)
                Cmds[i] = -1;

            // Only entries without a calculation on a MedidorGas interface fill the direct slots,
            // and a later entry with the same channel overwrites an earlier one.
            for (int j = 0; j < Graficos.Count; j++)
            {
                _Aquisicao = Graficos[j] as Aquisicao;
                if (_Aquisicao != null && _Aquisicao.DadosPlotagem.Calculo == ""
                    && _Aquisicao.DadosPlotagem.DadosComunicacao.TipoInterface == TratarInterfaces.e_TiposInterfaces.MedidorGas)
                {
                    if (_Aquisicao.Canal == "1") //// O1
                    {
                        Cmds[0] = _Aquisicao.Grafico;
                    }
                    else if (_Aquisicao.Canal == "2") //// Pressão
                    {
                        Cmds[4] = _Aquisicao.Grafico;
                    }
                    else if (_Aquisicao.Canal == "3") //// CO2
                    {
                        Cmds[1] = _Aquisicao.Grafico;
                    }
                }
            }

            // A calculated entry whose Canal minus 100 names the O1 graph fills slot 2, and one
            // naming the CO2 graph fills slot 3; Canal must be numeric text here, or Int32.Parse
            // throws.
            for (int j = 0; j < Graficos.Count; j++)
            {
                _Aquisicao = Graficos[j] as Aquisicao;
                if (_Aquisicao != null && _Aquisicao.DadosPlotagem.Calculo != "" && !String.IsNullOrEmpty(_Aquisicao.Canal))
                {
                    Cmd = Int32.Parse(_Aquisicao.Canal) - 100;
                    if (Cmd == Cmds[0])
                    {
                        Cmds[2] = _Aquisicao.Grafico;
                    }
                    else if (Cmd == Cmds[1])
                    {
                        Cmds[3] = _Aquisicao.Grafico;
                    }
                }
            }

            return Cmds;
        }
    }
}

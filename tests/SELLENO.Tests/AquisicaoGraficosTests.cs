/*
 * Runs the acquisition screen with demonstration sources through AquisicaoDemoTests.RodarTela.
 * RodarTela calls a step callback repeatedly with the screen and a time, in seconds going by the
 * thresholds used here. Adquirir turns those calls into a fixed sequence: start, wait for
 * acquisition, run the test's own steps, stop, read the recording files while the save dialog is
 * open, then close it and the discard question. Each test wraps its work in ConfiguracoesGuardadas
 * and writes the plots it needs with GravarPlotagem. It then drives screen buttons, a single
 * plot's toolbar or the named pipe server, and checks the values and markers written under the
 * records folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SELLENO.Classes_Gerais;
using Xunit;
using Mensagens = SELLENO.Idiomas.Configuracoes.Mensagens;
using TelaAquisicao = SELLENO.Formularios.Aquisicao.Aquisicao;
using LeituraAquisicao = SELLENO.Comunicacao.Leitura.Aquisicao;

namespace SELLENO.Tests
{
    /// <summary>
    /// Os gráficos da tela de aquisição com fontes de demonstração: filtros, zero, média de um
    /// trecho e o servidor de pipes
    /// </summary>
    [Collection("Formularios")]
    public class AquisicaoGraficosTests
    {
        /// <summary>
        /// A leitura do gráfico Grafico, tirada da coleção que os controles dos gráficos recebem
        /// </summary>
        private static LeituraAquisicao Leitura(TelaAquisicao Tela, int Grafico)
        {
            // A barra de cada gráfico está dentro do controle dele
            Control lControle = null;
            // Every toolStrip1 on the screen is tried, walking up its parents to a
            // Controles.Aquisicao.Aquisicao; the first one with such an ancestor ends the search.
            foreach (Control lBarra in Tela.Controls.Find("toolStrip1", true))
            {
                for (lControle = lBarra; lControle != null && !(lControle is Controles.Aquisicao.Aquisicao); lControle = lControle.Parent)
                {
                }
                if (lControle != null)
                {
                    break;
                }
            }
            // The reading whose DadosPlotagem.Grafico equals the number asked for; null if none
            // matches. Plot numbers start at 1.
            foreach (Comunicacao.Leitura.Base lLeitura in ((Controles.Aquisicao.Aquisicao)lControle).ColecaoLeitura)
            {
                if (lLeitura.DadosPlotagem.Grafico == Grafico)
                {
                    return (LeituraAquisicao)lLeitura;
                }
            }
            return null;
        }

        /// <summary>
        /// Um botão da barra do próprio gráfico
        /// </summary>
        private static ToolStripItem BotaoGrafico(TelaAquisicao Tela, int Grafico, string Nome)
        {
            // Controle is the plot's own control, so the toolStrip1 found inside it belongs to
            // that plot alone, and the item is taken by name.
            return ((ToolStrip)Leitura(Tela, Grafico).Controle.Controls.Find("toolStrip1", true)[0]).Items[Nome];
        }

        /// <summary>
        /// Inicia a aquisição, chama Durante a cada passo até ele dizer que terminou, para, chama
        /// AoParar com os arquivos da gravação fechados e descarta a gravação
        /// </summary>
        private static void Adquirir(Func<TelaAquisicao, double, bool> Durante, Action AoParar)
        {
            // Stages: 0 clicks Iniciar once it is enabled; 1 waits for Parar to be enabled
            // (acquisition running); 2 runs Durante until it returns true; 3 clicks Parar; 4 waits
            // for the Salvar dialog, runs AoParar and queues its Close; 5 waits for everything to
            // close. Each call advances at most one stage.
            int lEtapa = 0;
            // Keeps a failure from AoParar so it is reported only after the screen has closed.
            Exception lErro = null;
            AquisicaoDemoTests.RodarTela(delegate (TelaAquisicao Tela, double Tempo)
            {
                if (lEtapa == 0 && AquisicaoDemoTests.Botao(Tela, "mfIniciar").Enabled)
                {
                    AquisicaoDemoTests.Botao(Tela, "mfIniciar").PerformClick();
                    lEtapa = 1;
                }
                else if (lEtapa == 1 && AquisicaoDemoTests.Botao(Tela, "mfParar").Enabled)
                {
                    lEtapa = 2;
                }
                else if (lEtapa == 2 && Durante(Tela, Tempo))
                {
                    // Um diálogo aberto por Durante desabilita a barra; o Parar espera ele fechar
                    lEtapa = 3;
                }
                else if (lEtapa == 3 && AquisicaoDemoTests.Botao(Tela, "mfParar").Enabled)
                {
                    AquisicaoDemoTests.Botao(Tela, "mfParar").PerformClick();
                    lEtapa = 4;
                }
                else if (lEtapa == 4 && AquisicaoDemoTests.Aberta<Formularios.Salvar.Salvar>() != null)
                {
                    // Uma falha aqui não pode deixar a tela aberta
                    try
                    {
                        AoParar();
                    }
                    catch (Exception lFalha)
                    {
                        lErro = lFalha;
                    }
                    Form lSalvar = AquisicaoDemoTests.Aberta<Formularios.Salvar.Salvar>();
                    // BeginInvoke queues Close on the dialog's thread, so it runs after this
                    // callback returns rather than inside it.
                    lSalvar.BeginInvoke((MethodInvoker)lSalvar.Close);
                    lEtapa = 5;
                }
                else if (lEtapa == 5)
                {
                    // A pergunta de apagar a gravação não salva, fechada sem dizer não
                    foreach (Form lAberta in AquisicaoDemoTests.Formularios())
                    {
                        // Message boxes are found by type name, and only visible ones are closed.
                        if (lAberta.GetType().Name == "MessageBoxForm" && lAberta.Visible)
                        {
                            lAberta.Close();
                        }
                    }
                    // The run ends only once the save dialog is gone and Iniciar is enabled again;
                    // until then the callback stays in stage 5.
                    return AquisicaoDemoTests.Aberta<Formularios.Salvar.Salvar>() == null && AquisicaoDemoTests.Botao(Tela, "mfIniciar").Enabled;
                }
                return false;
            });
            Assert.Null(lErro);
            // Stage 5 proves every step ran, including reaching the save dialog.
            Assert.Equal(5, lEtapa);
        }

        /// <summary>
        /// Os valores gravados de um gráfico (Registros\DataTemp\ChannelN.txt, N = gráfico - 1), um por
        /// linha depois do cabeçalho
        /// </summary>
        private static List<double> Gravados(int Grafico)
        {
            // Plot 1 reads DataTemp\Channel0.txt under the records folder: the file number is the
            // plot number minus one.
            List<double> lValores = new List<double>();
            foreach (string lLinha in File.ReadAllLines(UsoGeral.PastarRegistros() + "DataTemp\\Channel" + (Grafico - 1) + ".txt"))
            {
                // O cabeçalho ("Interval: 5.000 ms", "Time: 400.000 ms") vai em linhas com ':'
                if (lLinha.Trim() != "" && lLinha.IndexOf(':') < 0)
                {
                    // Commas become dots before an invariant parse, so "0,25" and "0.25" both read
                    // as 0.25.
                    lValores.Add(double.Parse(lLinha.Replace(',', '.'), CultureInfo.InvariantCulture));
                }
            }
            return lValores;
        }

        /// <summary>
        /// Every line of the plot's marker file; the tests look for the "Description: ..." lines in
        /// it.
        /// </summary>
        private static string[] Marcas(int Grafico)
        {
            return File.ReadAllLines(UsoGeral.PastarRegistros() + "Marker\\Channel" + (Grafico - 1) + ".txt");
        }

        private static string Pedir(string Pedido)
        {
            // One connection per request: connect, write the request, read a single reply, close.
            NamedPipes.Client.Client lCliente = new NamedPipes.Client.Client("valrorixaqcad");
            lCliente.Connect();
            lCliente.Write(Pedido);
            string lResposta = lCliente.Read();
            lCliente.Close();
            return lResposta;
        }

        [Fact]
        public void ServidorDePipesListaOsGraficosEMarcaSoOQueGrava()
        {
            // The using block disposes the guard at the end even when an assert fails.
            using (new ConfiguracoesGuardadas())
            {
                // Dois gráficos de demonstração e um calculado, que não vem de uma porta
                AquisicaoDemoTests.GravarPlotagem(new[] { "origem1", Idiomas.Idiomas.RetornaMensagem("ecghumano", typeof(Mensagens)), "200 Hz" },
                                                  new[] { "origem2", Idiomas.Idiomas.RetornaMensagem("pressaorato", typeof(Mensagens)), "200 Hz" },
                                                  new[] { "origem3", "102", "50 Hz", "calculo2" });
                // -1 means recording has not started yet; once set, it holds the Tempo when plot
                // 1's record button was clicked.
                double lGravou = -1;
                string lLista = null;
                string[] lMarcas1 = null;
                string[] lMarcas2 = null;
                Adquirir(delegate (TelaAquisicao Tela, double Tempo)
                {
                    if (lGravou < 0)
                    {
                        // Só o gráfico 1 grava, pelo botão dele
                        BotaoGrafico(Tela, 1, "tbGravar").PerformClick();
                        lGravou = Tempo;
                    }
                    else if (lLista == null && Tempo > lGravou + 1)
                    {
                        // One second after recording starts, the test asks for the list and marks
                        // plots 1 and 2; only plot 1 records, so only its marker file should get
                        // the text.
                        lLista = Pedir("listar");
                        Pedir("marcacao\t1\tPipe A");
                        Pedir("marcacao\t2\tPipe B");
                    }
                    // The test ends 2.5 s after recording began, having made the pipe requests.
                    return lLista != null && Tempo > lGravou + 2.5;
                }, delegate
                {
                    lMarcas1 = Marcas(1);
                    lMarcas2 = Marcas(2);
                });

                // Tab-separated plot numbers: the calculated plot 3 is not listed.
                Assert.Equal("1\t2", lLista);
                Assert.Contains("Description: Pipe A", lMarcas1);
                Assert.DoesNotContain("Description: Pipe B", lMarcas2);
            }
        }

        /// <summary>
        /// Grava mais que uma volta do ECG de 1000 Hz, ao lado de um gráfico calculado, depois de
        /// dar um filtro para todos pela tela de filtros, como pelo usuário; os valores do ECG
        /// </summary>
        private static List<double> GravarComFiltro(Action<Form> Filtrar, out bool FiltroCalculo)
        {
            // Plot 1 is the 1000 Hz ECG and plot 2 is calculated, whose filter flags are read
            // after the dialog closes.
            AquisicaoDemoTests.GravarPlotagem(new[] { "origem1", Idiomas.Idiomas.RetornaMensagem("ecghumano", typeof(Mensagens)), "1000 Hz" },
                                              new[] { "origem3", "101", "50 Hz", "calculo2" });
            int lEtapa = 0;
            double lGravou = 0;
            bool lFiltroCalculo = true;
            List<double> lECG = null;
            Adquirir(delegate (TelaAquisicao Tela, double Tempo)
            {
                if (lEtapa == 0)
                {
                    // Queued, so this callback returns before the filters window opens; the next
                    // stage finds it with Aberta.
                    Tela.BeginInvoke((MethodInvoker)delegate { AquisicaoDemoTests.Botao(Tela, "mfFiltros").PerformClick(); });
                    lEtapa = 1;
                }
                else if (lEtapa == 1 && AquisicaoDemoTests.Aberta<Formularios.Ferramentas.Configuracoes.Filtros>() != null)
                {
                    Form lFiltros = AquisicaoDemoTests.Aberta<Formularios.Ferramentas.Configuracoes.Filtros>();
                    Filtrar(lFiltros);
                    // OK closes the window; stage 2 waits until it is gone before reading flags
                    // and recording.
                    AquisicaoDemoTests.Controle<Button>(lFiltros, "bOK").PerformClick();
                    lEtapa = 2;
                }
                else if (lEtapa == 2 && AquisicaoDemoTests.Aberta<Formularios.Ferramentas.Configuracoes.Filtros>() == null)
                {
                    // Reports true if the calculated plot got either filter from the apply-to-all
                    // action.
                    lFiltroCalculo = Leitura(Tela, 2).DadosPlotagem.Filtro.PassaBaixa || Leitura(Tela, 2).DadosPlotagem.Filtro.CortaFaixa;
                    AquisicaoDemoTests.Botao(Tela, "mfGravar").PerformClick();
                    lGravou = Tempo;
                    lEtapa = 3;
                }
                // Mais que uma volta do ECG (3,2 s)
                return lEtapa == 3 && Tempo > lGravou + 4;
            }, delegate { lECG = Gravados(1); });
            // The flag is copied out only after Adquirir has finished all stages.
            FiltroCalculo = lFiltroCalculo;
            return lECG;
        }

        [Fact]
        public void FiltroParaTodosPassaBaixaNosGraficosSemCalculo()
        {
            using (new ConfiguracoesGuardadas())
            {
                bool lFiltroCalculo;
                // Passa baixa de 5 Hz para todos
                List<double> lECG = GravarComFiltro(delegate (Form Filtros)
                {
                    AquisicaoDemoTests.Controle<CheckBox>(Filtros, "chkPassaBaixa").Checked = true;
                    // 5 Hz low-pass applied to every plot.
                    AquisicaoDemoTests.Controle<NumericUpDown>(Filtros, "nudPassaBaixa").Value = 5;
                }, out lFiltroCalculo);

                // O QRS do ECG (até 1,2 mV) passa por um passa baixa de 5 Hz bem menor; o gráfico
                // calculado fica sem filtro
                Assert.True(lECG.Count > 3200);
                // The filtered peak stays under half of the 1.2 mV QRS.
                Assert.True(lECG.Max() < 0.6, "máximo " + lECG.Max());
                Assert.False(lFiltroCalculo);

                // Um corta faixa de 100 a 200 Hz tira só essa faixa, e o QRS passa
                lECG = GravarComFiltro(delegate (Form Filtros)
                {
                    AquisicaoDemoTests.Controle<CheckBox>(Filtros, "chkCortaFaixa").Checked = true;
                    AquisicaoDemoTests.Controle<NumericUpDown>(Filtros, "nudCortaFaixaLow").Value = 100;
                    AquisicaoDemoTests.Controle<NumericUpDown>(Filtros, "nudCortaFaixaHigh").Value = 200;
                }, out lFiltroCalculo);
                // With only 100–200 Hz removed, the peak stays above 0.9.
                Assert.True(lECG.Max() > 0.9, "máximo " + lECG.Max());
                Assert.False(lFiltroCalculo);
            }
        }

        [Fact]
        public void FiltroDoGraficoMediaMovelSuavizaEMarcaOsPontos()
        {
            using (new ConfiguracoesGuardadas())
            {
                AquisicaoDemoTests.GravarPlotagem(new[] { "origem1", Idiomas.Idiomas.RetornaMensagem("ecghumano", typeof(Mensagens)), "200 Hz" });
                int lEtapa = 0;
                double lGravou = 0;
                List<double> lECG = null;
                string[] lMarcas = null;
                Adquirir(delegate (TelaAquisicao Tela, double Tempo)
                {
                    if (lEtapa == 0)
                    {
                        // O botão direito no filtro do gráfico abre os filtros dele
                        ToolStripItem lFiltro = BotaoGrafico(Tela, 1, "tbFiltros");
                        // OnMouseUp is protected; calling it with the right button, queued on the
                        // screen's thread, stands in for a right-click on the plot's filter
                        // button.
                        MethodInfo lSoltar = typeof(ToolStripItem).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
                        Tela.BeginInvoke((MethodInvoker)delegate { lSoltar.Invoke(lFiltro, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) }); });
                        lEtapa = 1;
                    }
                    else if (lEtapa == 1 && AquisicaoDemoTests.Aberta<Formularios.Ferramentas.Configuracoes.Filtros>() != null)
                    {
                        // Média móvel de 20 pontos (100 ms a 200 Hz)
                        Form lFiltros = AquisicaoDemoTests.Aberta<Formularios.Ferramentas.Configuracoes.Filtros>();
                        AquisicaoDemoTests.Controle<CheckBox>(lFiltros, "chkMedia").Checked = true;
                        // 20 points at 200 Hz cover 100 ms.
                        AquisicaoDemoTests.Controle<NumericUpDown>(lFiltros, "nudPontosMedia").Value = 20;
                        AquisicaoDemoTests.Controle<Button>(lFiltros, "bOK").PerformClick();
                        lEtapa = 2;
                    }
                    else if (lEtapa == 2 && AquisicaoDemoTests.Aberta<Formularios.Ferramentas.Configuracoes.Filtros>() == null)
                    {
                        // Recording starts after the filter change, yet the asserts expect its
                        // marker in the file.
                        BotaoGrafico(Tela, 1, "tbGravar").PerformClick();
                        lGravou = Tempo;
                        lEtapa = 3;
                    }
                    return lEtapa == 3 && Tempo > lGravou + 4;
                }, delegate
                {
                    lECG = Gravados(1);
                    lMarcas = Marcas(1);
                });

                // A marca da mudança, guardada até a gravação, dá os pontos da média
                Assert.Contains("Description: " + Idiomas.Idiomas.RetornaMensagem("filtro", typeof(Mensagens)) + " " + Idiomas.Idiomas.RetornaMensagem("filtromd", typeof(Mensagens)) + " 20", lMarcas);
                // 640 values are 3.2 s at 200 Hz, one ECG cycle.
                Assert.True(lECG.Count > 640);
                // A 100 ms average flattens the QRS below 0.6.
                Assert.True(lECG.Max() < 0.6, "máximo " + lECG.Max());
            }
        }

        [Fact]
        public void MediaDeUmTrechoEAMediaDosPontosGravadosNele()
        {
            using (new ConfiguracoesGuardadas())
            {
                AquisicaoDemoTests.GravarPlotagem(new[] { "origem2", Idiomas.Idiomas.RetornaMensagem("pressaorato", typeof(Mensagens)), "500 Hz" });
                double lAdquirindo = -1;
                double lGravou = -1;
                float lMedia = 0;
                List<double> lPressao = null;
                Adquirir(delegate (TelaAquisicao Tela, double Tempo)
                {
                    // Os tempos gravados contam do início da aquisição: gravando depois de um
                    // segundo dela, passam das pressões
                    if (lAdquirindo < 0)
                    {
                        lAdquirindo = Tempo;
                    }
                    else if (lGravou < 0 && Tempo > lAdquirindo + 1)
                    {
                        AquisicaoDemoTests.Botao(Tela, "mfGravar").PerformClick();
                        lGravou = Tempo;
                    }
                    else if (lGravou > 0 && lMedia == 0 && Tempo > lGravou + 4 && AquisicaoDemoTests.Botao(Tela, "mfPausar").Enabled)
                    {
                        AquisicaoDemoTests.Botao(Tela, "mfPausar").PerformClick();
                        lMedia = -1;
                    }
                    else if (lMedia == -1 && Tempo > lGravou + 5)
                    {
                        // O trecho todo da gravação pausada, do primeiro tempo, que o arquivo da
                        // gravação traz em "Time: 1500.000 ms"
                        string lPrimeiro;
                        // FileShare.ReadWrite lets this open succeed while another handle still
                        // has the recording file open for writing.
                        using (StreamReader lArquivo = new StreamReader(new FileStream(UsoGeral.PastarRegistros() + "DataTemp\\Channel0.txt", FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                        {
                            while (!(lPrimeiro = lArquivo.ReadLine()).StartsWith("Time:"))
                            {
                            }
                        }
                        // "Time: 1500.000 ms" split on spaces gives "1500.000"; Media runs from
                        // that time up to 1e9, past the end of the data.
                        lMedia = Leitura(Tela, 1).Media(float.Parse(lPrimeiro.Split(' ')[1].Replace(',', '.'), CultureInfo.InvariantCulture), 1e9f);
                        return true;
                    }
                    return false;
                }, delegate { lPressao = Gravados(1); });

                // 1600 values are 3.2 s at 500 Hz; four seconds of recording give more.
                Assert.True(lPressao.Count > 1600);
                // Um ponto a mais ou a menos na borda da pausa muda pouco a média
                Assert.InRange(lMedia, lPressao.Average() - 0.5, lPressao.Average() + 0.5);
            }
        }

        [Fact]
        public void ZerarOGraficoPoeOValorAtualNoZero()
        {
            using (new ConfiguracoesGuardadas())
            {
                AquisicaoDemoTests.GravarPlotagem(new[] { "origem2", Idiomas.Idiomas.RetornaMensagem("pressaorato", typeof(Mensagens)), "200 Hz" });
                double lGravou = -1;
                bool lZerou = false;
                List<double> lPressao = null;
                Adquirir(delegate (TelaAquisicao Tela, double Tempo)
                {
                    if (lGravou < 0)
                    {
                        AquisicaoDemoTests.Botao(Tela, "mfGravar").PerformClick();
                        lGravou = Tempo;
                    }
                    else if (!lZerou && Tempo > lGravou + 2)
                    {
                        // Como o botão 0 do gráfico faz
                        Leitura(Tela, 1).ZerarGrafico();
                        lZerou = true;
                    }
                    return lZerou && Tempo > lGravou + 4;
                }, delegate { lPressao = Gravados(1); });

                // A pressão (88 a 127 mmHg) até o zero; depois, a diferença para o valor do zero
                int lZero = lPressao.FindIndex(delegate (double lValor) { return Math.Abs(lValor) < 0.001; });
                // More than 200 values before it means at least one second at 200 Hz recorded
                // before zeroing.
                Assert.True(lZero > 200, "zero em " + lZero);
                Assert.True(lPressao.GetRange(0, lZero).Min() > 80);
                Assert.True(lPressao.Count > lZero + 200);
                // Pressure from 88 to 127 mmHg spans 39, so every offset from any value in that
                // range stays under 45.
                Assert.True(lPressao.Skip(lZero).Max(delegate (double lValor) { return Math.Abs(lValor); }) < 45);
            }
        }

        [Fact]
        public void ValoresInstantaneosDaoAFrequenciaDoECG()
        {
            using (new ConfiguracoesGuardadas())
            {
                // O ECG humano de demonstração bate a cada 800 ms: 75 bpm
                AquisicaoDemoTests.GravarPlotagem(new[] { "origem1", Idiomas.Idiomas.RetornaMensagem("ecghumano", typeof(Mensagens)), "200 Hz" });
                int lEtapa = 0;
                double lMarcou = 0;
                string lFrequencia = null;
                Adquirir(delegate (TelaAquisicao Tela, double Tempo)
                {
                    Form lValores = AquisicaoDemoTests.Aberta<Formularios.Aquisicao.frmValoresInstantaneos>();
                    Form lConfig = AquisicaoDemoTests.Aberta<Formularios.Aquisicao.frmConfigInstantaneos>();
                    if (lEtapa == 0)
                    {
                        // Starts recording and opens the instantaneous values window for plot 1 in
                        // the same call.
                        AquisicaoDemoTests.Botao(Tela, "mfGravar").PerformClick();
                        BotaoGrafico(Tela, 1, "tbConfigurarCalculo").PerformClick();
                        lEtapa = 1;
                    }
                    else if (lEtapa == 1 && lValores != null)
                    {
                        // Queued on the screen's thread, so the configuration window opens after
                        // this callback returns and is picked up in the next stage.
                        Tela.BeginInvoke((MethodInvoker)AquisicaoDemoTests.Controle<Button>(lValores, "bConfiguracao").PerformClick);
                        lEtapa = 2;
                    }
                    else if (lEtapa == 2 && lConfig != null)
                    {
                        // A faixa de frequências do coração, em bpm
                        AquisicaoDemoTests.Controle<NumericUpDown>(lConfig, "nudMaiorFrequencia").Value = 150;
                        AquisicaoDemoTests.Controle<NumericUpDown>(lConfig, "nudMenorFrequencia").Value = 30;
                        AquisicaoDemoTests.Controle<Button>(lConfig, "bOK").PerformClick();
                        lEtapa = 3;
                    }
                    else if (lEtapa == 3 && lConfig == null)
                    {
                        // Frequency is switched on only once the configuration window has closed,
                        // and it is read 5 s later.
                        AquisicaoDemoTests.Controle<CheckBox>(lValores, "chFrequencia").Checked = true;
                        lMarcou = Tempo;
                        lEtapa = 4;
                    }
                    else if (lEtapa == 4 && Tempo > lMarcou + 5)
                    {
                        lFrequencia = AquisicaoDemoTests.Controle<TextBox>(lValores, "tValorFrequencia").Text;
                        return true;
                    }
                    return false;
                }, delegate { });

                // The text is "value unit", for example "75 bpm"; the number is parsed with the
                // current culture, as it is shown.
                string[] lPartes = lFrequencia.Split(' ');
                Assert.Equal(Idiomas.Idiomas.RetornaMensagem("bpm", typeof(Mensagens)), lPartes[1]);
                // One beat every 800 ms gives 60000 / 800 = 75 bpm, with a margin of 1 either way.
                Assert.InRange(double.Parse(lPartes[0], CultureInfo.CurrentCulture), 74, 76);
            }
        }
    }
}

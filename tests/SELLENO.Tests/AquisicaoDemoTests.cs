/*
 * Drives the acquisition with demo sources, first through Comunicacao directly and then through
 * the real acquisition screen hosted in an MDI parent. Each screen test writes the plot rows with
 * GravarPlotagem, then hands RodarTela a step function that it calls every 200 ms on the UI
 * thread. The step function advances a small state machine by finding buttons and dialogs with
 * Botao, Controle, Aberta and Formularios. Each step acts only when the screen shows it is ready
 * for that step. After the message loop ends, the test checks what the screen left behind: the
 * saved .aqd file, the reloaded plot configuration, or the temporary channel and mark files. Each
 * test runs inside a ConfiguracoesGuardadas scope, and the xUnit collection keeps these tests from
 * running in parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using SELLENO.Classes_Config;
using SELLENO.Classes_Gerais;
using Xunit;
using Mensagens = SELLENO.Idiomas.Configuracoes.Mensagens;
using TelaAquisicao = SELLENO.Formularios.Aquisicao.Aquisicao;

namespace SELLENO.Tests
{
    /// <summary>
    /// A aquisição com as fontes de demonstração, montada como a tela de aquisição a monta
    /// </summary>
    [Collection("Formularios")]
    public class AquisicaoDemoTests
    {
        /// <summary>
        /// Grava as linhas de plotagem como a configuração grava
        /// </summary>
        internal static void GravarPlotagem(params string[][] Linhas)
        {
            // Each row is origin, channel name, rate and an optional calculation. Graphs are
            // numbered from 1 in the order given, so three rows become graphs 1, 2 and 3. A row
            // with only three entries gets an empty Calculo.
            ColecaoPlotagem lPlotagem = new ColecaoPlotagem();
            foreach (string[] lLinha in Linhas)
            {
                DadosPlotagem lDados = new DadosPlotagem();
                lDados.Grafico = lPlotagem.Count + 1;
                lDados.Origem = lLinha[0];
                lDados.Canal = lLinha[1];
                lDados.Taxa = lLinha[2];
                lDados.Calculo = lLinha.Length > 3 ? lLinha[3] : "";
                lPlotagem.Add(lDados);
            }
            // Written to the same configuration folder that the reload in the scales test reads
            // back with Carregar.
            lPlotagem.Salvar(UsoGeral.RetornarPastaConfiguracoes());
        }

        /// <summary>
        /// Reads the embedded resource named "SELLENO.Comunicacao." plus Recurso from the assembly
        /// that holds Comunicacao, one sample per line.
        /// </summary>
        internal static float[] SinalDemo(string Recurso)
        {
            using (StreamReader lLer = new StreamReader(typeof(SELLENO.Comunicacao.Comunicacao).Assembly.GetManifestResourceStream("SELLENO.Comunicacao." + Recurso)))
            {
                // Lines are split on CRLF only, and blank lines are dropped, so a trailing newline
                // adds no sample.
                string[] lLinhas = lLer.ReadToEnd().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                // A comma is turned into a dot before the invariant parse, so "1,25" and "1.25"
                // both give 1.25.
                return Array.ConvertAll(lLinhas, delegate (string lLinha) { return float.Parse(lLinha.Replace(',', '.'), CultureInfo.InvariantCulture); });
            }
        }

        /// <summary>
        /// Reads the pressure demo straight from Comunicacao, without the screen, for more reads
        /// than the signal holds.
        /// </summary>
        [Fact]
        public void PressaoDeDemoChegaInteiraAoGraficoAlemDoFimDoSinal()
        {
            using (new ConfiguracoesGuardadas())
            {
                // O nome do sinal é o texto que a configuração mostra e grava
                GravarPlotagem(new[] { "origem2", Idiomas.Idiomas.RetornaMensagem("pressaorato", typeof(Mensagens)), "1000 Hz" });
                // Uma interface NI, que não tem driver, não impede a leitura das outras
                ColecaoInterface lInterfaces = new ColecaoInterface();
                lInterfaces.Add(new Classes_Config.DadosInterface(Mensagens.amplificador, "Dev1", "", "NI", 0, 0));
                lInterfaces.Salvar(UsoGeral.RetornarPastaConfiguracoes());
                // CarregamentoCompleto is hooked before Carregar, so a completion raised right
                // away is not missed; WaitOne returns false after 10 s and the assert then fails.
                SELLENO.Comunicacao.Comunicacao lComunicacao = new SELLENO.Comunicacao.Comunicacao(false);
                ManualResetEvent lCriado = new ManualResetEvent(false);
                lComunicacao.CarregamentoCompleto += delegate { lCriado.Set(); };
                lComunicacao.Carregar();
                Assert.True(lCriado.WaitOne(10000));
                lComunicacao.Iniciar(null);

                // Cada leitura de 100 ms entrega as amostras seguintes do sinal; a que passa do fim
                // entrega o fim e o começo
                float[] lSinal = SinalDemo("PressaoRato.txt");
                List<double> lLidos = new List<double>();
                // There are length / 100 + 5 reads, at least 100 values each. For a 3000-sample
                // signal that is 35 reads and at least 3500 values, well past the end.
                for (int lLeitura = 0; lLeitura < lSinal.Length / 100 + 5; lLeitura++)
                {
                    lComunicacao.Ler();
                    double[] lValores = lComunicacao[1].LerValoresCanal(1);
                    // Each read must hold 100 or 200 values; any other length fails at once.
                    Assert.True(lValores.Length == 100 || lValores.Length == 200);
                    lLidos.AddRange(lValores);
                }
                // Proves the reading wrapped: at least one read's worth beyond a full signal.
                Assert.True(lLidos.Count > lSinal.Length + 100);
                for (int i = 0; i < lLidos.Count; i++)
                {
                    // Value i must match sample i mod length to 3 decimal places. With 3000
                    // samples, value 3005 must equal sample 5, which checks the wrap continues the
                    // signal with no gap or repeat.
                    Assert.Equal(lSinal[i % lSinal.Length], lLidos[i], 3);
                }
                lComunicacao.Parar();
                lComunicacao.Dispose();
            }
        }
    
        /// <summary>
        /// Searches all nested children and takes the first match. No match throws on the [0]
        /// index, and a control of another type throws on the cast.
        /// </summary>
        internal static T Controle<T>(Control Pai, string Nome) where T : Control
        {
            return (T)Pai.Controls.Find(Nome, true)[0];
        }

        /// <summary>
        /// Returns null when no strip has the item; the callers read Enabled directly, so a wrong
        /// name fails with an exception.
        /// </summary>
        internal static ToolStripItem Botao(TelaAquisicao Tela, string Nome)
        {
            // Cada gráfico tem também um toolStrip1; o da tela é o que tem o botão
            foreach (Control lBarra in Tela.Controls.Find("toolStrip1", true))
            {
                if (((ToolStrip)lBarra).Items.ContainsKey(Nome))
                {
                    return ((ToolStrip)lBarra).Items[Nome];
                }
            }
            return null;
        }

        /// <summary>
        /// Copies the open forms into a list so callers can close forms while looping without
        /// changing the collection they enumerate.
        /// </summary>
        internal static List<Form> Formularios()
        {
            List<Form> lAbertas = new List<Form>();
            foreach (Form lAberta in Application.OpenForms)
            {
                lAbertas.Add(lAberta);
            }
            return lAbertas;
        }

        /// <summary>
        /// Returns the first open form of type T or a subclass, or null when none is open.
        /// </summary>
        internal static T Aberta<T>() where T : Form
        {
            foreach (Form lAberta in Application.OpenForms)
            {
                if (lAberta is T)
                {
                    return (T)lAberta;
                }
            }
            return null;
        }

        /// <summary>
        /// Abre a tela de aquisição dentro de uma janela MDI, como a principal a abre, e chama
        /// Passo a cada 200 ms, com o tempo passado, até ele dizer que terminou; sem banco de log
        /// </summary>
        internal static void RodarTela(Func<TelaAquisicao, double, bool> Passo)
        {
            // As pastas de registros, como o programa as cria ao iniciar
            UsoGeral.VerificarPastas();
            // The parent is an MDI container, because the screen is attached to it as an MDI child
            // in Shown.
            Form lPai = new Form();
            lPai.IsMdiContainer = true;
            lPai.Size = new System.Drawing.Size(1024, 768);
            // GetUninitializedObject builds a Conexao without running any constructor, so every
            // field keeps its default value.
            SELLENO.Classes_Gerais.BancoDados.Conexao lSemBanco = (SELLENO.Classes_Gerais.BancoDados.Conexao)FormatterServices.GetUninitializedObject(typeof(SELLENO.Classes_Gerais.BancoDados.Conexao));
            Interfaces.ClasseGeralTesteInterfaces lInterfaces = new Interfaces.ClasseGeralTesteInterfaces(new clInterfaceSELLENO());
            TelaAquisicao lTela = new TelaAquisicao(lSemBanco, lInterfaces);
            DateTime lInicio = DateTime.Now;
            bool lTerminou = false;
            // A Windows Forms timer, so Tick and therefore Passo run on this thread, between the
            // messages of the loop started below.
            System.Windows.Forms.Timer lRelogio = new System.Windows.Forms.Timer();
            lRelogio.Interval = 200;
            lRelogio.Tick += delegate
            {
                double lTempo = (DateTime.Now - lInicio).TotalSeconds;
                // After 90 s the run is ended whether or not Passo finished. lTerminou keeps a
                // later Tick from closing the forms twice.
                if (!lTerminou && (lTempo > 90 || Passo(lTela, lTempo)))
                {
                    lTerminou = true;
                    lRelogio.Stop();
                    lTela.Close();
                    lPai.Close();
                }
            };
            // The screen is shown and the timer started only once the parent is on screen, so the
            // first Passo comes about 200 ms after the screen appears.
            lPai.Shown += delegate
            {
                lTela.MdiParent = lPai;
                lTela.Show();
                lRelogio.Start();
            };
            // Blocks this thread in a message loop until lPai closes; that happens only from the
            // Tick above.
            Application.Run(lPai);
            lInterfaces.Dispose();
            // A run cut off at 90 s fails here, after the interfaces are released.
            Assert.True((DateTime.Now - lInicio).TotalSeconds < 90);
        }

        [Fact]
        public void GravacaoDeDemoComMarcacaoESalvaAutomaticamenteNoAqd()
        {
            // A fresh folder under the temp path, so the single-file check below sees only this
            // run's output.
            string lDestino = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(lDestino);
            // The using has no braces and wraps the whole try/finally, so the folder is deleted
            // before the configuration scope ends.
            using (new ConfiguracoesGuardadas())
            try
            {
                // Quatro gráficos de demonstração, gravados no .aqd na ordem dos gráficos
                GravarPlotagem(new[] { "origem1", Idiomas.Idiomas.RetornaMensagem("ecghumano", typeof(Mensagens)), "200 Hz" },
                               new[] { "origem2", Idiomas.Idiomas.RetornaMensagem("pressaorato", typeof(Mensagens)), "500 Hz" },
                               new[] { "origem4", Idiomas.Idiomas.RetornaMensagem("forcafrequencia", typeof(Mensagens)), "1000 Hz" },
                               new[] { "origem5", Idiomas.Idiomas.RetornaMensagem("espirometro", typeof(Mensagens)), "100 Hz" });
                // lEtapa is the step reached; each Tick runs at most one branch. A step whose
                // condition is not yet true simply waits for a later Tick, up to the 90 s limit.
                int lEtapa = 0;
                double lGravou = 0;
                RodarTela(delegate (TelaAquisicao Tela, double Tempo)
                {
                    if (lEtapa == 0 && Botao(Tela, "mfIniciar").Enabled)
                    {
                        lEtapa = 1;
                        // O diálogo da aquisição automática, preenchido como pelo usuário; o clique
                        // vai pela fila de mensagens, pois o relógio não bate dentro do seu Tick
                        Tela.BeginInvoke((MethodInvoker)delegate { Botao(Tela, "tsbAquisicaoAutomatica").PerformClick(); });
                    }
                    else if (lEtapa == 1 && Aberta<Formularios.Aquisicao.frmConfiguracaoAquisicaoAutomatica>() != null)
                    {
                        Form lAuto = Aberta<Formularios.Aquisicao.frmConfiguracaoAquisicaoAutomatica>();
                        Controle<CheckBox>(lAuto, "chkAtivar").Checked = true;
                        Controle<TextBox>(lAuto, "txtPasta").Text = lDestino;
                        Controle<TextBox>(lAuto, "txtCanal1").Text = "demo";
                        Controle<Button>(lAuto, "bOK").PerformClick();
                        lEtapa = 2;
                    }
                    else if (lEtapa == 2 && Aberta<Formularios.Aquisicao.frmConfiguracaoAquisicaoAutomatica>() == null)
                    {
                        Botao(Tela, "mfIniciar").PerformClick();
                        lEtapa = 3;
                    }
                    else if (lEtapa == 3 && Botao(Tela, "mfParar").Enabled)
                    {
                        Botao(Tela, "mfGravar").PerformClick();
                        // Tempo at the Gravar click, in seconds since start. The marking waits for
                        // it plus 1 s, and the stop waits for it plus 4.5 s.
                        lGravou = Tempo;
                        lEtapa = 4;
                    }
                    else if (lEtapa == 4 && Tempo > lGravou + 1 && Botao(Tela, "mfPausar").Enabled)
                    {
                        // Ctrl+T marca todos os gráficos que gravam
                        Tela.BeginInvoke((MethodInvoker)delegate { Tela.Aquisicao_KeyDown(Tela, new KeyEventArgs(Keys.Control | Keys.T)); });
                        lEtapa = 5;
                    }
                    else if (lEtapa == 5 && Aberta<Formularios.Marcacao.Marcacao>() != null)
                    {
                        Form lMarcacao = Aberta<Formularios.Marcacao.Marcacao>();
                        Controle<TextBox>(lMarcacao, "tTexto").Text = "Droga A";
                        lMarcacao.AcceptButton.PerformClick();
                        lEtapa = 6;
                    }
                    else if (lEtapa == 6 && Tempo > lGravou + 4.5)
                    {
                        // Mais que uma volta do ECG (3,2 s) gravada
                        Botao(Tela, "mfParar").PerformClick();
                        lEtapa = 7;
                    }
                    else if (lEtapa == 7 && Formularios().Exists(delegate (Form lAberta) { return lAberta.Text == Idiomas.Idiomas.RetornaMensagem("tituloarquivosalvo", typeof(Idiomas.Salvar.mensagens)); }))
                    {
                        // Salvo por inteiro: a mensagem só vem no fim
                        lEtapa = 8;
                    }
                    else if (lEtapa == 8)
                    {
                        // A mensagem de arquivo salvo e o diálogo, fechados como pelo usuário
                        foreach (Form lAberta in Formularios())
                        {
                            if (lAberta.Text == Idiomas.Idiomas.RetornaMensagem("tituloarquivosalvo", typeof(Idiomas.Salvar.mensagens)))
                            {
                                lAberta.Close();
                            }
                        }
                        Form lSalvar = Aberta<Formularios.Salvar.Salvar>();
                        if (lSalvar != null)
                        {
                            lSalvar.Close();
                        }
                        // Ends only when the save dialog was already closed before this Tick and
                        // Iniciar is enabled again. Otherwise stage 8 repeats on the next Tick.
                        return lSalvar == null && Botao(Tela, "mfIniciar").Enabled;
                    }
                    return false;
                });

                // Exactly one file, named from the "demo" typed in txtCanal1, then eight digits,
                // four digits and the .aqd extension.
                string[] lSalvos = Directory.GetFiles(lDestino);
                Assert.Single(lSalvos);
                Assert.Matches(@"demo_\d{8}_\d{4}\.aqd$", lSalvos[0]);
                string[] lLinhas = File.ReadAllLines(lSalvos[0]);
                Assert.Equal("Version: 2.0", lLinhas[0]);
                Assert.Contains("*Demo: " + Idiomas.Idiomas.RetornaMensagem("pressaorato", typeof(Mensagens)), lLinhas);
                // Channel sections sit before [POINTS]. Each one spans from its "[CHANNELn]"
                // header to the next line starting with "[".
                int lPontos = Array.IndexOf(lLinhas, "[POINTS]");
                for (int i = 0; i < 4; i++)
                {
                    // Cada canal com a marcação feita durante a gravação
                    int lCanal = Array.IndexOf(lLinhas, "[CHANNEL" + i + "]");
                    int lProximo = Array.FindIndex(lLinhas, lCanal + 1, delegate (string l) { return l.StartsWith("["); });
                    Assert.True(lCanal > 0 && lProximo <= lPontos);
                    Assert.Contains("Description: Droga A", new List<string>(lLinhas).GetRange(lCanal, lProximo - lCanal));
                }
                // Colunas na ordem dos gráficos, cada uma com o intervalo da sua taxa
                Assert.Equal("Interval: 5.000 ms\tInterval: 2.000 ms\tInterval: 1.000 ms\tInterval: 10.000 ms", lLinhas[lPontos + 1]);
                // A pressão gravada (500 Hz) são amostras seguidas do sinal de 1 kHz, uma a cada
                // duas, sem falhar nenhuma leitura, também na volta ao começo do sinal
                float[] lSinal = SinalDemo("PressaoRato.txt");
                List<float> lPressao = new List<float>();
                // Data rows start on the third line after [POINTS]; the pressure is column 1. Rows
                // where that column is missing or empty are skipped.
                for (int i = lPontos + 3; i < lLinhas.Length; i++)
                {
                    string[] lColunas = lLinhas[i].Split('\t');
                    if (lColunas.Length > 1 && lColunas[1] != "")
                    {
                        lPressao.Add(float.Parse(lColunas[1], CultureInfo.InvariantCulture));
                    }
                }
                // At one point per two samples, more than length / 2 points cover the whole
                // signal, so the wrap back to its start is recorded.
                Assert.True(lPressao.Count > lSinal.Length / 2);
                // As posições do sinal que cada ponto pode ser, a até cinco amostras da anterior;
                // a gravação começa numa leitura, e cada leitura numa centena do sinal
                List<int> lPosicoes = new List<int>();
                // Candidate starting positions are the multiples of 100 whose sample is within
                // 0.0006 of the first recorded point.
                for (int p = 0; p < lSinal.Length; p += 100)
                {
                    if (Math.Abs(lSinal[p] - lPressao[0]) < 0.0006)
                    {
                        lPosicoes.Add(p);
                    }
                }
                // Each later point keeps only positions 1 to 5 samples after a surviving candidate
                // with a matching value. The index wraps mod length, so with 3000 samples a step
                // of 2 from 2999 gives 1. An empty set fails with the point number, which shows a
                // skipped or invented stretch.
                for (int i = 1; i < lPressao.Count; i++)
                {
                    List<int> lSeguintes = new List<int>();
                    foreach (int p in lPosicoes)
                    {
                        for (int lPasso = 1; lPasso <= 5; lPasso++)
                        {
                            int lSeguinte = (p + lPasso) % lSinal.Length;
                            if (Math.Abs(lSinal[lSeguinte] - lPressao[i]) < 0.0006 && !lSeguintes.Contains(lSeguinte))
                            {
                                lSeguintes.Add(lSeguinte);
                            }
                        }
                    }
                    lPosicoes = lSeguintes;
                    Assert.True(lPosicoes.Count > 0, "ponto " + i);
                }
            }
            finally
            {
                Directory.Delete(lDestino, true);
            }
        }

        /// <summary>
        /// Sets the scales in the dialog, closes the screen, and reads the plot configuration back
        /// from disk.
        /// </summary>
        [Fact]
        public void EscalasEscolhidasNaTelaFicamGuardadasAoFechar()
        {
            using (new ConfiguracoesGuardadas())
            {
                GravarPlotagem(new[] { "origem1", Idiomas.Idiomas.RetornaMensagem("ecghumano", typeof(Mensagens)), "200 Hz" },
                               new[] { "origem2", Idiomas.Idiomas.RetornaMensagem("pressaorato", typeof(Mensagens)), "500 Hz" });
                bool lAbriu = false;
                bool lEscolheu = false;
                RodarTela(delegate (TelaAquisicao Tela, double Tempo)
                {
                    // Looked up on every Tick, so the branch below fires on the first Tick after
                    // the dialog opens.
                    Formularios.Aquisicao.frmEscalas lEscalas = Aberta<Formularios.Aquisicao.frmEscalas>();
                    if (!lAbriu && Botao(Tela, "mfIniciar").Enabled)
                    {
                        lAbriu = true;
                        Botao(Tela, "mfEscalas").PerformClick();
                    }
                    else if (lEscalas != null)
                    {
                        // Escalas para todos os gráficos, como o usuário as escolhe
                        lEscalas.nudEscalaTempo.Value = 500;
                        lEscalas.nudEscalaValor.Value = 2;
                        lEscalas.cTracado.Text = UsoGeral.RetornarNomeTracado(XNAPlot.DrawType.Dots);
                        lEscalas.AcceptButton.PerformClick();
                        // Returning true in this same Tick closes the screen right after the
                        // dialog is accepted.
                        lEscolheu = true;
                    }
                    // Fechada a tela, as escalas vão para o arquivo dos gráficos
                    return lEscolheu;
                });

                ColecaoPlotagem lLida = new ColecaoPlotagem();
                lLida.Carregar(UsoGeral.RetornarPastaConfiguracoes());
                foreach (DadosPlotagem lLinha in lLida)
                {
                    // Every reloaded row must carry the dialog values: 500 for the time scale, 2
                    // for the value scale, and Dots for the trace.
                    Assert.Equal(500d, lLinha.ConfigGrafico.EscalaX);
                    Assert.Equal(2d, lLinha.ConfigGrafico.EscalaY);
                    Assert.Equal(XNAPlot.DrawType.Dots, lLinha.ConfigGrafico.Tracado);
                }
                // The second row is still origem2, so saving through the screen kept the order of
                // the rows.
                Assert.Equal("origem2", lLida[1].Origem);
            }
        }

        /// <summary>
        /// Checks that Ctrl+W followed by a digit marks only that graph, and that pause stops the
        /// sample files from growing.
        /// </summary>
        [Fact]
        public void LavagemMarcaSoOGraficoDoNumeroEAPausaParaAsAmostras()
        {
            using (new ConfiguracoesGuardadas())
            {
                GravarPlotagem(new[] { "origem1", Idiomas.Idiomas.RetornaMensagem("ecghumano", typeof(Mensagens)), "200 Hz" },
                               new[] { "origem2", Idiomas.Idiomas.RetornaMensagem("pressaorato", typeof(Mensagens)), "500 Hz" },
                               new[] { "origem3", "102", "50 Hz", "calculo2" });
                // The per-graph files are these prefixes plus an index from 0 plus ".txt", so
                // graph 2's marks are in Channel1.txt.
                string lAmostras = UsoGeral.PastaTemporariaGravacaoCanais(true) + "\\Channel";
                string lMarcas = UsoGeral.PastaTemporariaGravacaoMarcacoes(true) + "\\Channel";
                string[] lMarcados = new string[2];
                long[] lPausado = new long[2];
                long[] lDepois = new long[2];
                double lPausou = 0;
                int lEtapa = 0;
                RodarTela(delegate (TelaAquisicao Tela, double Tempo)
                {
                    if (lEtapa == 0 && Botao(Tela, "mfIniciar").Enabled)
                    {
                        Botao(Tela, "mfIniciar").PerformClick();
                        lEtapa = 1;
                    }
                    else if (lEtapa == 1 && Botao(Tela, "mfParar").Enabled)
                    {
                        // Sent only once Parar is enabled, that is, after the acquisition is
                        // running; the next stage waits for Pausar to be enabled.
                        Tela.Aquisicao_KeyDown(Tela, new KeyEventArgs(Keys.Control | Keys.G));
                        lEtapa = 2;
                    }
                    else if (lEtapa == 2 && Botao(Tela, "mfPausar").Enabled)
                    {
                        // Ctrl+W e depois o número do gráfico
                        Tela.Aquisicao_KeyDown(Tela, new KeyEventArgs(Keys.Control | Keys.W));
                        Tela.Aquisicao_KeyDown(Tela, new KeyEventArgs(Keys.D2));
                        lEtapa = 3;
                    }
                    else if (lEtapa == 3 && File.ReadAllText(lMarcas + "1.txt") != "")
                    {
                        lMarcados[0] = File.ReadAllText(lMarcas + "0.txt");
                        lMarcados[1] = File.ReadAllText(lMarcas + "1.txt");
                        Tela.Aquisicao_KeyDown(Tela, new KeyEventArgs(Keys.Control | Keys.P));
                        lEtapa = 4;
                    }
                    else if (lEtapa == 4 && Botao(Tela, "mfGravar").Enabled)
                    {
                        // The sizes of the files for graph 1 and the calculated graph, taken once
                        // Gravar is enabled again, which shows the pause has taken effect.
                        lPausado = new[] { new FileInfo(lAmostras + "0.txt").Length, new FileInfo(lAmostras + "2.txt").Length };
                        lPausou = Tempo;
                        lEtapa = 5;
                    }
                    else if (lEtapa == 5 && Tempo > lPausou + 17)
                    {
                        // A média da pressão chega atrasada, uma a cada 15,5 s; pausada, não grava
                        lDepois = new[] { new FileInfo(lAmostras + "0.txt").Length, new FileInfo(lAmostras + "2.txt").Length };
                        // Parar is posted instead of clicked, so this Tick returns before the save
                        // dialog opens and stage 6 can find that dialog.
                        Tela.BeginInvoke((MethodInvoker)delegate { Botao(Tela, "mfParar").PerformClick(); });
                        lEtapa = 6;
                    }
                    else if (lEtapa == 6 && Aberta<Formularios.Salvar.Salvar>() != null)
                    {
                        // Fechado o diálogo sem salvar, a gravação é descartada com o Sim da pergunta
                        Form lSalvar = Aberta<Formularios.Salvar.Salvar>();
                        lSalvar.BeginInvoke((MethodInvoker)delegate { lSalvar.Close(); });
                        lEtapa = 7;
                    }
                    else if (lEtapa == 7)
                    {
                        foreach (Form lAberta in Formularios())
                        {
                            if (lAberta.Text == Idiomas.Idiomas.RetornaMensagem("tituloapagar", typeof(Idiomas.Salvar.mensagens)))
                            {
                                // Setting DialogResult on a form shown modally closes it with that
                                // answer.
                                lAberta.DialogResult = DialogResult.Yes;
                            }
                        }
                        return Aberta<Formularios.Salvar.Salvar>() == null;
                    }
                    return false;
                });

                // Confirms the run ended through the stage 7 branch rather than by the 90 s
                // cut-off.
                Assert.Equal(7, lEtapa);
                Assert.Equal("", lMarcados[0]);
                Assert.Contains("Description: Wash", lMarcados[1]);
                Assert.True(lPausado[0] > 0);
                // Equal sizes before and after the 17 s wait mean that nothing was written to
                // either file while paused.
                Assert.Equal(lPausado, lDepois);
            }
        }
    }
}

/*
 * Drives the main window end to end. Each test opens Principal the way startup does, clicks its
 * menus and buttons, then checks the files in the settings folder and the window title. A modal
 * message box or file dialog blocks the test thread inside its own message loop. A Respondedor
 * timer polls the open forms on that loop and answers them. Message boxes get queued button texts,
 * file dialogs get queued title and path pairs, and one queued action handles the next other modal
 * form. Answers must be queued before the click that opens the dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SELLENO.Classes_Config;
using SELLENO.Classes_Gerais;
using SELLENO.Formularios;
using Xunit;

namespace SELLENO.Tests
{
    /// <summary>
    /// A janela principal aberta pelo seu construtor, como o início do programa a abre, e os seus
    /// menus clicados. As caixas de mensagem e os diálogos de arquivo são respondidos por um timer,
    /// como um usuário responderia. A pasta de configurações volta como estava.
    /// </summary>
    [Collection("Formularios")]
    public class PrincipalTests : IDisposable
    {
        /// <summary>
        /// Responde, a cada tique, a caixa de mensagem ou o diálogo de arquivo aberto: clica o botão
        /// da vez (OK quando a fila acabou) e guarda o título de cada caixa
        /// </summary>
        internal class Respondedor : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread's message loop, so it keeps firing
            /// while a modal dialog's loop is running on the test thread.
            /// </summary>
            private readonly Timer _Timer = new Timer();
            /// <summary>
            /// Button texts for successive message boxes, taken in order; once empty, every further
            /// box gets "OK".
            /// </summary>
            public readonly Queue<string> Botoes = new Queue<string>();
            /// <summary>
            /// Título do diálogo de arquivo esperado e o caminho a dar a ele
            /// </summary>
            public readonly Queue<string[]> Arquivos = new Queue<string[]>();
            /// <summary>
            /// Only message box titles are recorded, in the order the boxes were answered; file
            /// dialogs and forms handled by Formulario add nothing.
            /// </summary>
            public readonly List<string> Titulos = new List<string>();
            /// <summary>
            /// One-shot handler for the next visible modal form that is neither a message box nor a
            /// matching file dialog.
            /// </summary>
            public Action<Form> Formulario;

            public Respondedor()
            {
                // O diálogo de arquivo do Mono volta à Área de Trabalho quando a última pasta usada
                // já foi apagada, e não salva se ela não existe
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
                // Polls ten times a second; a chain of dialogs is answered one form per tick.
                _Timer.Interval = 100;
                _Timer.Tick += delegate { Responder(); };
                _Timer.Start();
            }

            /// <summary>
            /// Acts on at most one form per tick and returns after it. Checks run in a fixed order:
            /// message box first, then a file dialog matching the front of Arquivos, then any modal
            /// form for Formulario.
            /// </summary>
            private void Responder()
            {
                // Copied into a list first, because clicking a button can close a form and change
                // Application.OpenForms while it is being enumerated.
                foreach (Form lForm in new List<Form>(FormulariosAbertos()))
                {
                    // Um diálogo de arquivo já usado fica escondido entre os abertos
                    if (!lForm.Visible)
                        continue;
                    string lTipo = lForm.GetType().Name;
                    // Forms are recognised by their runtime type name, not by a type reference.
                    if (lTipo == "MessageBoxForm")
                    {
                        Titulos.Add(lForm.Text);
                        // When the queued text matches no button on the box, the box is closed
                        // instead, so a wrong answer cannot leave the test thread blocked.
                        if (!Clicar(lForm, Botoes.Count > 0 ? Botoes.Dequeue() : "OK"))
                            lForm.Close();
                        return;
                    }
                    // Only a dialog whose title equals the first queued entry is answered, for
                    // example {"Save As", path}; any other file dialog stays open until a matching
                    // entry is queued.
                    if (lTipo == "DialogForm" && Arquivos.Count > 0 && lForm.Text == Arquivos.Peek()[0])
                    {
                        // O diálogo de arquivo do Mono: o nome vai na caixa editável
                        string lCaminho = Arquivos.Dequeue()[1];
                        // Only direct children of the dialog are searched, and the path goes into
                        // every combo box with the DropDown style.
                        foreach (Control lControle in lForm.Controls)
                            if (lControle.GetType() == typeof(ComboBox) && ((ComboBox)lControle).DropDownStyle == ComboBoxStyle.DropDown)
                                lControle.Text = lCaminho;
                        // Clicado fora do tique: o diálogo pode abrir outra caixa, que o próximo
                        // tique responde
                        lForm.BeginInvoke((MethodInvoker)delegate
                        {
                            // "Save" is tried before "Open", so one kind of entry serves both save
                            // and open dialogs.
                            if (!Clicar(lForm, "Save"))
                                Clicar(lForm, "Open");
                        });
                        return;
                    }
                    // Requiring Modal skips modeless windows such as the MDI screens opened by
                    // Tela.
                    if (Formulario != null && lForm.Modal)
                    {
                        // Cleared before the call, so a form that stays open during or after the
                        // action is not handled again on a later tick. The action may also set a
                        // new handler.
                        Action<Form> lAcao = Formulario;
                        Formulario = null;
                        lAcao(lForm);
                        return;
                    }
                }
            }

            /// <summary>
            /// FormCollection is non-generic, so it is yielded as Form to feed the List&lt;Form&gt;
            /// constructor.
            /// </summary>
            private static IEnumerable<Form> FormulariosAbertos()
            {
                foreach (Form lForm in Application.OpenForms)
                    yield return lForm;
            }

            /// <summary>
            /// Searches only the form's direct children and clicks the first button whose text
            /// matches exactly; returns false when there is none.
            /// </summary>
            private static bool Clicar(Form Formulario, string Texto)
            {
                foreach (Control lControle in Formulario.Controls)
                    if (lControle is Button && lControle.Text == Texto)
                    {
                        ((Button)lControle).PerformClick();
                        return true;
                    }
                return false;
            }

            /// <summary>
            /// Stopping the timer ends the answering, so no later tick touches forms after the
            /// test's using block.
            /// </summary>
            public void Dispose()
            {
                _Timer.Stop();
                _Timer.Dispose();
            }
        }

        /// <summary>
        /// Tests append file names to this path directly, so it carries its trailing separator.
        /// </summary>
        private readonly string _Pasta = UsoGeral.RetornarPastaConfiguracoes();
        /// <summary>
        /// Unique scratch folder for profile packages and saved recordings; Dispose deletes it with
        /// its contents.
        /// </summary>
        private readonly string _Guarda = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// xUnit builds a new instance for each test, so this is created before every test and
        /// disposed after it.
        /// </summary>
        private readonly ConfiguracoesGuardadas _Configuracoes = new ConfiguracoesGuardadas(true);

        public PrincipalTests()
        {
            Directory.CreateDirectory(_Guarda);
        }

        public void Dispose()
        {
            _Configuracoes.Dispose();
            Directory.Delete(_Guarda, true);
        }

        /// <summary>
        /// Searches the whole control tree by name. It throws IndexOutOfRangeException if no
        /// control has that name, and InvalidCastException if the first one found is not a T.
        /// </summary>
        internal static T Controle<T>(Control Pai, string Nome) where T : Control
        {
            return (T)Pai.Controls.Find(Nome, true)[0];
        }

        /// <summary>
        /// Clica um item de menu da janela principal, como o usuário
        /// </summary>
        internal static void Menu(Principal Janela, string Menu, string Item)
        {
            // Only top-level menus and their direct drop-down items are searched; '&' mnemonic
            // markers are stripped before comparing.
            foreach (ToolStripMenuItem lMenu in Janela.MainMenuStrip.Items)
                if (lMenu.Text.Replace("&", "") == Menu)
                    foreach (ToolStripItem lItem in lMenu.DropDownItems)
                        if (lItem.Text.Replace("&", "") == Item)
                        {
                            lItem.PerformClick();
                            return;
                        }
            // An unknown menu path fails the test with the path in the message instead of being
            // ignored.
            throw new ArgumentException(Menu + " > " + Item);
        }

        /// <summary>
        /// Abre pelo menu uma tela da janela principal e a devolve
        /// </summary>
        internal static Form Tela(Principal Janela, string Menu, string Item)
        {
            // The click runs synchronously, including any dialog the timer answers during it.
            PrincipalTests.Menu(Janela, Menu, Item);
            // Lets the new MDI child finish showing before it is read.
            Application.DoEvents();
            // The first MDI child is returned, so callers close a screen before opening the next
            // one.
            return Janela.MdiChildren[0];
        }

        /// <summary>
        /// Abre a janela principal como Program.Main a abre
        /// </summary>
        internal static Principal Abrir()
        {
            // Creating the folders first means the settings folder exists before the window reads
            // it.
            UsoGeral.VerificarPastas();
            Principal lJanela = new Principal();
            lJanela.Show();
            // Pending messages run here, so any message boxes shown at startup have been answered
            // by the time the window is returned.
            Application.DoEvents();
            return lJanela;
        }

        [Fact]
        public void InicioApagaConfiguracoesAntigasMostraOErroDoBancoEAbreAJanela()
        {
            // Um graficos.xml de uma versão anterior, com o seu esquema
            DadosProfile.Salvar("rato");
            // Written with a schema file of the same layout, so the file can be read as a DataSet
            // with that namespace.
            File.WriteAllText(_Pasta + "graficos.xml", "<?xml version=\"1.0\" standalone=\"yes\"?>\n<NewDataSet xmlns=\"2\">\n  <graficos>\n    <grafico>1</grafico>\n  </graficos>\n</NewDataSet>");
            File.WriteAllText(_Pasta + "graficos.xsd", "<?xml version=\"1.0\" standalone=\"yes\"?>\n<xs:schema id=\"NewDataSet\" targetNamespace=\"2\" xmlns=\"2\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" xmlns:msdata=\"urn:schemas-microsoft-com:xml-msdata\" elementFormDefault=\"qualified\"><xs:element name=\"NewDataSet\" msdata:IsDataSet=\"true\"><xs:complexType><xs:choice minOccurs=\"0\" maxOccurs=\"unbounded\"><xs:element name=\"graficos\"><xs:complexType><xs:sequence><xs:element name=\"grafico\" type=\"xs:int\" minOccurs=\"0\" /></xs:sequence></xs:complexType></xs:element></xs:choice></xs:complexType></xs:element></xs:schema>");

            using (Respondedor lRespostas = new Respondedor())
            {
                Principal lJanela = Abrir();
                // Two boxes appeared at startup, in this order, and each was answered with OK.
                Assert.Equal(new[] { "Configurações antigas", "Erro" }, lRespostas.Titulos);
                // A pasta foi esvaziada antes do banco, que deixa só o seu arquivo
                Assert.Equal(new[] { "aqcad.mdb" }, Array.ConvertAll(Directory.GetFiles(_Pasta), Path.GetFileName));
                Assert.StartsWith("SELLENO (Versão 1.0.", lJanela.Text);
                Assert.EndsWith("[Profile: ]", lJanela.Text);

                // Arquivo > Sair fecha a janela
                Menu(lJanela, "Arquivo", "Sair");
                // Sair disposes the window rather than only hiding it.
                Assert.True(lJanela.IsDisposed);
            }
        }

        [Fact]
        public void ProfileSalvoECarregadoDevolveAsConfiguracoesEApagaACalibracao()
        {
            // One plot line is saved into the settings folder before startup, so the profile
            // package has it to carry.
            ColecaoPlotagem lPlotagem = new ColecaoPlotagem();
            DadosPlotagem lLinha = new DadosPlotagem();
            lLinha.Grafico = 1;
            lLinha.Origem = "origem2";
            lLinha.Canal = "Pressão Rato";
            lLinha.Taxa = "200 Hz";
            // Both fields are set to empty strings by a chained assignment.
            lLinha.Calculo = lLinha.Unidade = "";
            lPlotagem.Add(lLinha);
            lPlotagem.Salvar(_Pasta);
            string lPacote = Path.Combine(_Guarda, "rato.pflaqd");

            using (Respondedor lRespostas = new Respondedor())
            {
                Principal lJanela = Abrir();
                // Queued before the click, because the Save As dialog opens inside the menu click.
                lRespostas.Arquivos.Enqueue(new[] { "Save As", lPacote });
                Menu(lJanela, "Arquivo", "Salvar Profile");
                // The menu click returns only after the dialog is answered, so the package already
                // exists here.
                Assert.True(File.Exists(lPacote));
                Assert.EndsWith("[Profile: rato]", lJanela.Text);

                // Outra configuração e uma calibração antes de carregar
                File.Delete(_Pasta + "ConfiguracaoPlotagem.xml");
                File.Delete(_Pasta + "profile.xml");
                File.WriteAllText(_Pasta + "calibracao.xml", "<NewDataSet />");
                lRespostas.Arquivos.Enqueue(new[] { "Open", lPacote });
                Menu(lJanela, "Arquivo", "Carregar Profile");
                Assert.EndsWith("[Profile: rato]", lJanela.Text);
                Assert.False(File.Exists(_Pasta + "calibracao.xml"));
                // Loading showed a box titled "Recalibração", answered with OK.
                Assert.Contains("Recalibração", lRespostas.Titulos);
                lJanela.Close();
            }

            // Read back after the window closes, from the files the profile load restored.
            ColecaoPlotagem lLida = new ColecaoPlotagem();
            lLida.Carregar(_Pasta);
            Assert.Equal("origem2", lLida[0].Origem);
            Assert.Equal("Pressão Rato", lLida[0].Canal);
            Assert.Equal("200 Hz", lLida[0].Taxa);
        }

        [Fact]
        public void ResetarConfiguracoesSoApagaDepoisDoSim()
        {
            // A saved profile makes the title show "rato", which shows whether the reset really
            // happened.
            DadosProfile.Salvar("rato");
            using (Respondedor lRespostas = new Respondedor())
            {
                Principal lJanela = Abrir();

                // O botão padrão é o Não: nada é apagado
                lRespostas.Botoes.Enqueue("No");
                Menu(lJanela, "Ferramentas", "Resetar Configurações");
                Assert.True(File.Exists(_Pasta + "profile.xml"));
                Assert.EndsWith("[Profile: rato]", lJanela.Text);

                // The second run confirms; afterwards the settings folder is empty and the title
                // loses the profile name.
                lRespostas.Botoes.Enqueue("Yes");
                Menu(lJanela, "Ferramentas", "Resetar Configurações");
                Assert.Empty(Directory.GetFiles(_Pasta));
                Assert.EndsWith("[Profile: ]", lJanela.Text);
                // The last box answered is the confirmation shown after deleting.
                Assert.Equal("Configurações apagadas", lRespostas.Titulos[lRespostas.Titulos.Count - 1]);
                lJanela.Close();
            }
        }

        [Fact]
        public void EventosEDrogasSalvosVoltamNaProximaAbertura()
        {
            using (Respondedor lRespostas = new Respondedor())
            {
                Principal lJanela = Abrir();
                Form lTela = Tela(lJanela, "Ferramentas", "Eventos e Drogas");

                // Uma droga com unidade nova
                lRespostas.Formulario = delegate (Form lAdicionar)
                {
                    Controle<RadioButton>(lAdicionar, "radioButton2").Checked = true;
                    Controle<TextBox>(lAdicionar, "tDroga").Text = "Heparina";
                    Controle<TextBox>(lAdicionar, "tConcentracao").Text = "5";
                    Controle<ComboBox>(lAdicionar, "cUnidade").Text = "UI/ml";
                    Controle<Button>(lAdicionar, "bOK").PerformClick();
                };
                Controle<Button>(lTela, "bAdicionar").PerformClick();
                // Um evento, e o mesmo outra vez, que a tela recusa
                for (int i = 0; i < 2; i++)
                {
                    lRespostas.Formulario = delegate (Form lAdicionar)
                    {
                        // The second name differs only in case, and the screen rejects it.
                        Controle<TextBox>(lAdicionar, "tEvento").Text = i == 0 ? "Anestesia" : "anestesia";
                        Controle<Button>(lAdicionar, "bOK").PerformClick();
                    };
                    Controle<Button>(lTela, "bAdicionar").PerformClick();
                }
                // The rejection is a box titled "Novo evento", answered with OK.
                Assert.Contains("Novo evento", lRespostas.Titulos);
                ListView lLista = Controle<ListView>(lTela, "listView1");
                // Two rows: the drug and the single accepted event.
                Assert.Equal(2, lLista.Items.Count);
                lLista.Items[1].Selected = true;
                // The combo box text is given to the selected row, the event.
                Controle<ComboBox>(lTela, "comboBox1").Text = "F3";
                // Com o arquivo impossível de gravar, a tela não fecha como se tivesse salvo
                File.Delete(_Pasta + "EventosDrogas.xml");
                Directory.CreateDirectory(_Pasta + "EventosDrogas.xml");
                Assert.ThrowsAny<Exception>(() => Controle<Button>(lTela, "bSair").PerformClick());
                Assert.False(lTela.IsDisposed);
                Directory.Delete(_Pasta + "EventosDrogas.xml");
                Controle<Button>(lTela, "bSair").PerformClick();
                Assert.True(lTela.IsDisposed);

                // Reopening the screen reloads the list from disk, which shows the first save
                // really wrote it.
                lLista = Controle<ListView>(Tela(lJanela, "Ferramentas", "Eventos e Drogas"), "listView1");
                // The list shows the drug as name, concentration, 10^0 and unit. The file stores
                // the same parts joined with '-'.
                Assert.Equal("Heparina 5 10^0UI/ml", lLista.Items[0].Text);
                Assert.Equal("Anestesia", lLista.Items[1].Text);
                Assert.Equal("F3", lLista.Items[1].SubItems[2].Text);
                lJanela.Close();
            }

            // The new unit "UI/ml" was also saved to the units file.
            Assert.Contains("UI/ml", File.ReadAllText(_Pasta + "UnidadeDrogas.xml"));
            Assert.Contains("<eventodroga>Heparina-5-10^0-UI/ml</eventodroga>", File.ReadAllText(_Pasta + "EventosDrogas.xml"));
        }

        [Fact]
        public void ConfiguracoesGravamALinhaComATaxaPadraoEOCancelarNaoGrava()
        {
            using (Respondedor lRespostas = new Respondedor())
            {
                Principal lJanela = Abrir();
                Form lTela = Tela(lJanela, "Ferramentas", "Configurações");
                // ctrlLista rows hold an editor control for each sub-item; sub-items 1, 2 and 5
                // are set or read below.
                Lista.ctrlLista lLista = Controle<Lista.ctrlLista>(lTela, "lista1");

                // Saída 1 com o ECG de demonstração, a taxa sem tocar; o OK tira a seleção
                lLista.Items[0].Selected = true;
                ((ComboBox)lLista.Items[0].SubItems[1].Controle).SelectedIndex = 1;
                ComboBox lOrigem = (ComboBox)lLista.Items[0].SubItems[2].Controle;
                lOrigem.SelectedIndex = lOrigem.Items.IndexOf("[Demo ECG]");
                Controle<Button>(lTela, "bOK").PerformClick();
                Assert.True(lTela.IsDisposed);

                string lGravado = File.ReadAllText(_Pasta + "ConfiguracaoPlotagem.xml");
                // The display name "[Demo ECG]" is saved as origem1. The rate that was never
                // touched is saved as 50 Hz.
                Assert.Contains("<origem>origem1</origem>", lGravado);
                Assert.Contains("<taxa>50 Hz</taxa>", lGravado);
                // OK also writes the graphs, filters and general settings files.
                Assert.True(File.Exists(_Pasta + "graficos.xml") && File.Exists(_Pasta + "filtros.xml") && File.Exists(_Pasta + "Gerais.xml"));

                // Reaberta, mostra a linha; uma troca cancelada não é gravada
                lTela = Tela(lJanela, "Ferramentas", "Configurações");
                lLista = Controle<Lista.ctrlLista>(lTela, "lista1");
                Assert.Equal("[Demo ECG]", lLista.Items[0].SubItems[2].Text);
                Assert.Equal("50 Hz", lLista.Items[0].SubItems[5].Text);
                lLista.Items[0].Selected = true;
                ((ComboBox)lLista.Items[0].SubItems[5].Controle).Text = "10 Hz";
                Controle<Button>(lTela, "bCancelar").PerformClick();
                Assert.Equal(lGravado, File.ReadAllText(_Pasta + "ConfiguracaoPlotagem.xml"));
                lJanela.Close();
            }
        }

        [Fact]
        public void GravacaoInterrompidaEOferecidaNoInicioESalvaNosTresFormatos()
        {
            // Leaves one channel's samples, information and a marker in the temporary recording
            // folders, as an interrupted recording would.
            GravacaoCortada();
            string lNome = Path.Combine(_Guarda, "queda");

            using (Respondedor lRespostas = new Respondedor())
            {
                // O diálogo de salvar abre sozinho no início: os três formatos, e fechado depois
                lRespostas.Formulario = delegate (Form lSalvar)
                {
                    ListView lFormatos = Controle<ListView>(lSalvar, "listView1");
                    for (int i = 0; i < 3; i++)
                        lFormatos.Items[i].Checked = true;
                    // Deferred, so this action and its tick return first. The Save As dialog and
                    // the "Arquivo salvo" box opened by the click are then answered by later
                    // ticks.
                    lSalvar.BeginInvoke((MethodInvoker)delegate
                    {
                        Controle<Button>(lSalvar, "bSalvar").PerformClick();
                        lSalvar.Close();
                    });
                };
                // No extension is given: the three formats add ".aqd", ".txt" and " Time.txt".
                lRespostas.Arquivos.Enqueue(new[] { "Save As", lNome });
                Principal lJanela = Abrir();
                Assert.Contains("Arquivo salvo", lRespostas.Titulos);
                lJanela.Close();
            }

            string[] lAqd = File.ReadAllLines(lNome + ".aqd");
            Assert.Equal("Version: 2.0", lAqd[0]);
            // The marker's description appears in the saved file.
            Assert.Contains("Description: Queda", lAqd);
            int lPontos = Array.IndexOf(lAqd, "[POINTS]");
            // The four lines after [POINTS] are the temporary channel file's lines copied
            // unchanged.
            Assert.Equal(new[] { "Interval: 2.000 ms", "Time: 0.000 ms", "1.500", "2.500" }, new List<string>(lAqd).GetRange(lPontos + 1, 4));
            string[] lAscii = File.ReadAllLines(lNome + ".txt");
            Assert.Contains("Description: Queda", lAscii);
            // The ASCII format drops the start time and keeps the interval and the values.
            Assert.Equal(new[] { "Interval: 2.000 ms", "1.500", "2.500" }, new List<string>(lAscii).GetRange(Array.IndexOf(lAscii, "[POINTS]") + 1, 3));
            string[] lTempo = File.ReadAllLines(lNome + " Time.txt");
            // Skips [POINTS] and its following line. Each row is a time and a value separated by a
            // tab: with a 2 ms interval, the values 1.500 and 2.500 sit at 0.000 and 2.000.
            Assert.Equal(new[] { "0.000\t1.500", "2.000\t2.500" }, new List<string>(lTempo).GetRange(Array.IndexOf(lTempo, "[POINTS]") + 2, 2));
            // Salva, a gravação sai da pasta temporária
            Assert.False(UsoGeral.VerificarExisteDadosGravados());
        }

        /// <summary>
        /// O que uma gravação cortada deixa: as amostras, as informações e a marca de um canal
        /// </summary>
        private static void GravacaoCortada()
        {
            UsoGeral.VerificarPastas();
            // Paths are joined with a literal '\' to match the temporary file layout the program
            // reads.
            File.WriteAllLines(UsoGeral.PastaTemporariaGravacaoCanais(true) + "\\Channel0.txt", new[] { "Interval: 2.000 ms", "Time: 0.000 ms", "1.500", "2.500" });
            File.WriteAllLines(UsoGeral.PastaTemporariaGravacaoInformacoesGerais(true) + "\\Channel0.txt", new[] { "Title: ", "Unit: ", "Zero Value Volts: 0", "Value Volts: 0", "Gain: 0" });
            File.WriteAllLines(UsoGeral.PastaTemporariaGravacaoMarcacoes(true) + "\\Channel0.txt", new[] { "Time: 2", "Description: Queda", "" });
        }

        [Fact]
        public void SalvarCanceladoNaoDizSalvoEPerguntaAntesDeApagarAGravacao()
        {
            GravacaoCortada();
            using (Respondedor lRespostas = new Respondedor())
            {
                // Cancelado no meio do salvamento, e confirmado: ao fechar, apagar a gravação é
                // perguntado
                lRespostas.Botoes.Enqueue("Yes");
                lRespostas.Botoes.Enqueue("Yes");
                lRespostas.Formulario = delegate (Form lSalvar)
                {
                    Controle<ListView>(lSalvar, "listView1").Items[0].Checked = true;
                    // The private status item is read by reflection because only its text shows
                    // when saving has started.
                    ToolStripItem lEstatus = (ToolStripItem)lSalvar.GetType().GetField("sEstatus", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(lSalvar);
                    lEstatus.TextChanged += delegate
                    {
                        // Cancelling exactly when the status reads "Salvando..." interrupts the
                        // save mid-way. BeginInvoke runs the click after the text update returns.
                        if (lEstatus.Text == "Salvando...")
                            lSalvar.BeginInvoke((MethodInvoker)delegate { Controle<Button>(lSalvar, "bCancelar").PerformClick(); });
                    };
                    // The save is deferred, as above, so this handler returns before the click
                    // opens its file dialog.
                    lSalvar.BeginInvoke((MethodInvoker)delegate
                    {
                        Controle<Button>(lSalvar, "bSalvar").PerformClick();
                        lSalvar.Close();
                    });
                };
                lRespostas.Arquivos.Enqueue(new[] { "Save As", Path.Combine(_Guarda, "queda") });
                Principal lJanela = Abrir();
                // Message boxes titled "Salvando..." and "Apagar a gravação" both appeared, and no
                // success box was shown.
                Assert.Contains("Salvando...", lRespostas.Titulos);
                Assert.Contains("Apagar a gravação", lRespostas.Titulos);
                Assert.DoesNotContain("Arquivo salvo", lRespostas.Titulos);
                lJanela.Close();
            }
        }
    }
}

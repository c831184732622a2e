using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SELLENO.Classes_Gerais;
using SELLENO.Classes_Gerais.AbrirArquivos;
using SELLENO.Formularios.Arquivo;
using Xunit;

namespace SELLENO.Tests
{
    /// <summary>
    /// Arquivos de experimento (.aqd) escritos como o programa os grava, abertos e analisados pelas
    /// janelas e classes do programa. As caixas de mensagem, o diálogo de arquivo e o diálogo
    /// Salvar são respondidos por um timer, como um usuário responderia.
    /// </summary>
    [Collection("Formularios")]
    public class ArquivosExperimentoTests : IDisposable
    {
        /// <summary>
        /// A cada tique responde a janela mais nova: a caixa de mensagem com OK, guardando o
        /// título, o diálogo de arquivo com o nome da vez, o diálogo Salvar marcando
        /// SELLENO V2 e salvando e, depois de salvo (barra cheia e sem estado), fechando-o; a
        /// tabela de movimentação aberta como diálogo é fechada depois da mensagem
        /// </summary>
        private class Respondedor : IDisposable
        {
            private readonly Timer _Timer = new Timer();
            private readonly List<Form> _Salvando = new List<Form>();
            public readonly Queue<string> Arquivos = new Queue<string>();
            public readonly List<string> Mensagens = new List<string>();

            public Respondedor()
            {
                // Ver PrincipalTests.Respondedor: sem a Área de Trabalho o diálogo do Mono não salva
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
                _Timer.Interval = 100;
                _Timer.Tick += delegate { Responder(); };
                _Timer.Start();
            }

            private void Responder()
            {
                if (Application.OpenForms.Count == 0)
                    return;
                Form lForm = Application.OpenForms[Application.OpenForms.Count - 1];
                switch (lForm.GetType().Name)
                {
                    case "MessageBoxForm":
                        Mensagens.Add(lForm.Text);
                        Clicar(lForm, "OK");
                        break;
                    case "frmCalculoMovimentacao":
                        if (lForm.Modal && Mensagens.Count > 0)
                            lForm.Close();
                        break;
                    case "DialogForm":
                        if (Arquivos.Count == 0)
                            break;
                        foreach (Control lControle in lForm.Controls)
                            if (lControle is ComboBox && ((ComboBox)lControle).DropDownStyle == ComboBoxStyle.DropDown)
                                lControle.Text = Arquivos.Dequeue();
                        Clicar(lForm, "Save");
                        break;
                    case "Salvar":
                        ProgressBar lProgresso = (ProgressBar)lForm.Controls.Find("progressBar1", true)[0];
                        if (!_Salvando.Contains(lForm))
                        {
                            _Salvando.Add(lForm);
                            ((ListView)lForm.Controls.Find("listView1", true)[0]).Items[0].Checked = true;
                            // Fora do tique, para que o timer responda os diálogos que o salvar abre
                            lForm.BeginInvoke(new MethodInvoker(delegate { Clicar(lForm, "Salvar"); }));
                        }
                        else if (lProgresso.Value == lProgresso.Maximum && ((StatusStrip)lForm.Controls.Find("statusStrip1", true)[0]).Items["sEstatus"].Text == "")
                        {
                            lForm.BeginInvoke(new MethodInvoker(lForm.Close));
                        }
                        break;
                }
            }

            private static void Clicar(Form Formulario, string Texto)
            {
                foreach (Control lControle in Todos(Formulario))
                    if (lControle is Button && lControle.Text == Texto)
                    {
                        ((Button)lControle).PerformClick();
                        return;
                    }
            }

            private static Control[] Todos(Control Pai)
            {
                List<Control> lLista = new List<Control>();
                foreach (Control lControle in Pai.Controls)
                {
                    lLista.Add(lControle);
                    lLista.AddRange(Todos(lControle));
                }
                return lLista.ToArray();
            }

            public void Dispose()
            {
                _Timer.Stop();
                _Timer.Dispose();
            }
        }

        private readonly string _Pasta = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ArquivosExperimentoTests()
        {
            // As pastas de trabalho, como o início do programa as cria
            UsoGeral.VerificarPastas();
            Directory.CreateDirectory(_Pasta);
        }

        public void Dispose()
        {
            Directory.Delete(_Pasta, true);
        }

        /// <summary>
        /// Coluna de um canal amostrado: intervalo, tempo inicial e os valores
        /// </summary>
        private static List<string> Coluna(float IntervaloMs, float TempoInicial, IEnumerable<float> Valores)
        {
            List<string> lColuna = new List<string>();
            lColuna.Add("Interval: " + IntervaloMs.ToString("0.000", CultureInfo.InvariantCulture) + " ms");
            lColuna.Add("Time: " + TempoInicial.ToString("0.000", CultureInfo.InvariantCulture) + " ms");
            foreach (float lValor in Valores)
                lColuna.Add(lValor.ToString("0.000", CultureInfo.InvariantCulture));
            return lColuna;
        }

        /// <summary>
        /// Metade dos valores em 0 e a outra metade em passos de ±100
        /// </summary>
        private static List<float> Passos(int Metade)
        {
            List<float> lPassos = new List<float>();
            for (int i = 0; i < 2 * Metade; i++)
                lPassos.Add(i < Metade ? 0 : (i % 2 == 0 ? 100 : -100));
            return lPassos;
        }

        /// <summary>
        /// Bloco de informações de um canal, com as marcações dadas como tempo e descrição
        /// </summary>
        private static string Canal(int Numero, string Titulo, params object[] Marcacoes)
        {
            StringBuilder lTexto = new StringBuilder();
            lTexto.Append("\r\n[CHANNEL" + Numero + "]\r\nTitle: " + Titulo + "\r\nUnit: V\r\nZero Value Volts: 0\r\nValue Volts: 0\r\nGain: 0\r\n");
            for (int i = 0; i < Marcacoes.Length; i += 2)
                lTexto.Append("\r\nTime: " + Marcacoes[i] + "\r\nDescription: " + Marcacoes[i + 1] + "\r\n");
            return lTexto.ToString();
        }

        /// <summary>
        /// Escreve um .aqd versão 2.0 com o cabeçalho do equipamento, os blocos dos canais e as
        /// colunas de pontos lado a lado
        /// </summary>
        private string Aqd(string Nome, string Inicio, string Canais, params List<string>[] Colunas)
        {
            StringBuilder lTexto = new StringBuilder();
            lTexto.Append("Version: 2.0\r\nDecimal Separator: .\r\nVersão do software: 1.0.0.0\r\n*Port: origem1\r\n[DATETIME]" + Inicio + "\r\n");
            lTexto.Append(Canais);
            lTexto.Append("\r\n[POINTS]\r\n");
            int lLinhas = 0;
            foreach (List<string> lColuna in Colunas)
                lLinhas = Math.Max(lLinhas, lColuna.Count);
            for (int i = 0; i < lLinhas; i++)
            {
                for (int c = 0; c < Colunas.Length; c++)
                    lTexto.Append((c > 0 ? "\t" : "") + (i < Colunas[c].Count ? Colunas[c][i] : ""));
                lTexto.Append("\r\n");
            }
            string lCaminho = Path.Combine(_Pasta, Nome);
            File.WriteAllText(lCaminho, lTexto.ToString());
            return lCaminho;
        }

        /// <summary>
        /// Experimento de três canais: 200 Hz com duas marcações, 100 Hz, e um canal calculado
        /// (um tempo por valor)
        /// </summary>
        private string Experimento(string Nome, float Deslocamento)
        {
            List<float> lRapido = new List<float>();
            List<float> lLento = new List<float>();
            for (int i = 0; i < 40; i++)
                lRapido.Add(i * 0.5f + Deslocamento);
            for (int i = 0; i < 20; i++)
                lLento.Add(100 - i + Deslocamento);
            List<string> lCalculado = new List<string> { "Interval: 20.000 ms", "Time: 10.000 ms", "Time: 10.000 ms", "7.000", "Time: 90.000 ms", "8.000", "Time: 170.000 ms", "9.000" };
            return Aqd(Nome, "13/12/2026\t10:59:00",
                Canal(0, "ECG", 50, "Droga A", 150, "Lavagem") + Canal(1, "Pressão", 50, "Droga A") + Canal(2, "Picos"),
                Coluna(5, 0, lRapido), Coluna(10, 0, lLento), lCalculado);
        }

        private static Canais Abrir(string Caminho)
        {
            Canais lCanais = null;
            SELLENO.Classes_Gerais.AbrirArquivos.SELLENO lLeitor = new SELLENO.Classes_Gerais.AbrirArquivos.SELLENO(null, null);
            lLeitor.Terminado += delegate (Canais Dados) { lCanais = Dados; };
            lLeitor.Processar(Caminho, false);
            return lCanais;
        }

        private static string[] Linhas(string Arquivo)
        {
            return File.ReadAllLines(Arquivo);
        }

        private static string Temporario(string Pasta, int Canal)
        {
            return Pasta + "\\channel" + Canal + ".txt";
        }

        private static void Esperar(Func<bool> Condicao)
        {
            DateTime lLimite = DateTime.Now.AddSeconds(20);
            while (!Condicao() && DateTime.Now < lLimite)
                Application.DoEvents();
            Assert.True(Condicao());
        }

        [Fact]
        public void ExperimentoListaOsCanaisComTaxasEMarcacoes()
        {
            frmExperimento lExperimento = new frmExperimento(Experimento("exp.aqd", 0));
            Canais lCanais = null;
            lExperimento.onTerminadoCarregar += delegate (Canais Dados) { lCanais = Dados; };
            lExperimento.Show();
            Esperar(() => lCanais != null);

            Lista.ctrlLista lLista = (Lista.ctrlLista)lExperimento.Controls.Find("lista1", true)[0];
            Assert.Equal(3, lLista.Items.Count);
            Assert.Equal(new[] { "1", "ECG", "200.0 Hz" }, new[] { lLista.Items[0].SubItems[0].Text, lLista.Items[0].SubItems[1].Text, lLista.Items[0].SubItems[2].Text });
            Assert.Equal("100.0 Hz", lLista.Items[1].SubItems[2].Text);
            Assert.Equal("Calculado", lLista.Items[2].SubItems[2].Text);
            // Marcações e pares tempo/valor: o décimo ponto a 5 ms por ponto
            Assert.Equal(new[] { "Droga A", "Lavagem" }, new[] { lCanais[0].Marcacoes[0].Letra, lCanais[0].Marcacoes[1].Letra });
            Assert.Equal(150, lCanais[0].Marcacoes[1].Tempo);
            Assert.Equal(new float[] { 45, 4.5f }, lCanais[0].Pontos.GetRange(18, 2).ToArray());
            // O mesmo arquivo gravado com vírgula decimal dá os mesmos tempos e valores
            string lVirgula = Experimento("virgula.aqd", 0);
            File.WriteAllText(lVirgula, File.ReadAllText(lVirgula).Replace('.', ','));
            Assert.Equal(new float[] { 45, 4.5f }, Abrir(lVirgula)[0].Pontos.GetRange(18, 2).ToArray());

            lExperimento.Close();
            lExperimento.Dispose();
        }

        [Fact]
        public void TrechoDeTodosOsCanaisVaiParaOsTemporariosComAsMarcacoesDoTrecho()
        {
            Canais lCanais = Abrir(Experimento("exp.aqd", 0));

            // Como "Salvar trecho" com todos os canais: um canal depois do outro, do mesmo trecho
            for (int i = 0; i < lCanais.Count; i++)
                frmVisualizarTracado.SalvarArquivo(i, lCanais[i], 40, 120, null, null);

            string[] lECG = Linhas(Temporario(UsoGeral.PastaTemporariaGravacaoCanais(false), 0));
            Assert.Equal(new[] { "Interval: 5.000 ms", "Time: 40.000 ms", "4.000" }, new[] { lECG[0], lECG[1], lECG[2] });
            Assert.Equal("12.000", lECG[lECG.Length - 1]);
            Assert.Equal(2 + 17, lECG.Length);
            string[] lPressao = Linhas(Temporario(UsoGeral.PastaTemporariaGravacaoCanais(false), 1));
            Assert.Equal(new[] { "Interval: 10.000 ms", "Time: 40.000 ms", "96.000" }, new[] { lPressao[0], lPressao[1], lPressao[2] });
            Assert.Equal(new[] { "Interval: 20.000 ms", "Time: 90.000 ms", "8.000" }, Linhas(Temporario(UsoGeral.PastaTemporariaGravacaoCanais(false), 2)));
            // Só a marcação de dentro do trecho
            Assert.Equal(new[] { "Time: 50", "Description: Droga A" }, Linhas(Temporario(UsoGeral.PastaTemporariaGravacaoMarcacoes(false), 0)));
            Assert.Equal("Title: Pressão", Linhas(Temporario(UsoGeral.PastaTemporariaGravacaoInformacoesGerais(false), 1))[0]);
        }

        [Fact]
        public void ReamostragemGuardaUmPontoACadaNovoIntervalo()
        {
            string lArquivo = Experimento("exp.aqd", 0);
            Canais lCanais = Abrir(lArquivo);
            frmReamostrarSinais lReamostrar = new frmReamostrarSinais(lCanais, lArquivo, new SELLENO.Classes_Gerais.AbrirArquivos.SELLENO(null, null));
            Lista.ctrlLista lLista = (Lista.ctrlLista)lReamostrar.Controls.Find("lista1", true)[0];
            // 200 Hz para 50 Hz; a pressão fica como está e o canal calculado não tem nova taxa
            ((NumericUpDown)lLista.Items[0].SubItems[3].Controle).Value = 50;
            Assert.Null(lLista.Items[2].SubItems[3].Controle);

            lReamostrar.Reamostrar();

            string[] lECG = Linhas(Temporario(UsoGeral.PastaTemporariaGravacaoCanais(false), 0));
            Assert.Equal(new[] { "Interval: 20.000 ms", "Time: 0.000 ms", "0.000", "2.000", "4.000" }, new[] { lECG[0], lECG[1], lECG[2], lECG[3], lECG[4] });
            Assert.Equal(2 + 10, lECG.Length);
            Assert.Equal(2 + 20, Linhas(Temporario(UsoGeral.PastaTemporariaGravacaoCanais(false), 1)).Length);
            Assert.Equal(new[] { "Interval: 20.000 ms", "Time: 10.000 ms", "Time: 10.000 ms", "7.000", "Time: 90.000 ms", "8.000", "Time: 170.000 ms", "9.000" }, Linhas(Temporario(UsoGeral.PastaTemporariaGravacaoCanais(false), 2)));
            Assert.Contains("Description: Lavagem", Linhas(Temporario(UsoGeral.PastaTemporariaGravacaoMarcacoes(false), 0)));
            Assert.Contains("[DATETIME]13/12/2026\t10:59:00", Linhas(UsoGeral.ArquivoDadosDoEquipamento(false)));
            lReamostrar.Dispose();
        }

        /// <summary>
        /// Mescla um.aqd com o segundo arquivo pela tela, com as escolhas dadas feitas na lista
        /// antes de salvar, e abre o arquivo mesclado
        /// </summary>
        private Canais Mesclar(string Segundo, Action<Lista.ctrlLista> Escolher)
        {
            string lPrimeiro = Experimento("um.aqd", 0);
            string lMesclado = Path.Combine(_Pasta, "mesclado");
            frmMesclarArquivos lMesclar = new frmMesclarArquivos(lPrimeiro, Abrir(lPrimeiro), Segundo);
            using (Respondedor lRespondedor = new Respondedor())
            {
                lRespondedor.Arquivos.Enqueue(lMesclado);
                lMesclar.Show();
                // Os canais se pareiam um a um quando o segundo arquivo acaba de carregar
                Lista.ctrlLista lLista = (Lista.ctrlLista)lMesclar.Controls.Find("ctrlLista1", true)[0];
                Esperar(() => lLista.Items.Count > 1);
                Escolher(lLista);
                ((Button)lMesclar.Controls.Find("bSalvar", true)[0]).PerformClick();
                Assert.DoesNotContain("Erro mesclagem", lRespondedor.Mensagens);
            }

            Canais lCanais = Abrir(lMesclado + ".aqd");
            lMesclar.Close();
            lMesclar.Dispose();
            return lCanais;
        }

        [Fact]
        public void MesclagemPoeOSegundoArquivoDepoisDoPrimeiro()
        {
            Canais lCanais = Mesclar(Experimento("dois.aqd", 1000), delegate (Lista.ctrlLista Pares) { });
            Assert.Equal(3, lCanais.Count);
            // O segundo arquivo começa um intervalo depois do último ponto do primeiro (195 ms)
            Assert.Equal(80, lCanais[0].Pontos.Count / 2);
            Assert.Equal(new float[] { 195, 19.5f, 200, 1000 }, lCanais[0].Pontos.GetRange(78, 4).ToArray());
            Assert.Equal(new double[] { 50, 150, 250, 350 }, new[] { lCanais[0].Marcacoes[0].Tempo, lCanais[0].Marcacoes[1].Tempo, lCanais[0].Marcacoes[2].Tempo, lCanais[0].Marcacoes[3].Tempo });
            Assert.Equal(40, lCanais[1].Pontos.Count / 2);
        }

        [Fact]
        public void MesclagemComAOrdemTrocadaUsaOsCanaisEscolhidosDepoisDaTroca()
        {
            // dois.aqd primeiro; depois da troca, o Canal 1 só com o ECG de dois.aqd (segunda coluna
            // em branco) e o Canal 2 só com a pressão de um.aqd ("Parear tempo")
            Canais lCanais = Mesclar(Experimento("dois.aqd", 1000), delegate (Lista.ctrlLista Pares)
            {
                ((ComboBox)Pares.Items[0].SubItems[1].Controle).SelectedIndex = 1;
                ((ComboBox)Pares.Items[2].SubItems[2].Controle).SelectedIndex = 0;
                ((ComboBox)Pares.Items[3].SubItems[1].Controle).SelectedIndex = 1;
            });
            // O ECG de dois.aqd como está: 40 pontos a partir de 1000
            Assert.Equal("ECG", lCanais[0].Titulo);
            Assert.Equal(40, lCanais[0].Pontos.Count / 2);
            Assert.Equal(new float[] { 0, 1000, 5, 1000.5f }, lCanais[0].Pontos.GetRange(0, 4).ToArray());
            // A pressão de um.aqd um intervalo depois do fim de dois.aqd (195 ms), com a marcação
            Assert.Equal(20, lCanais[1].Pontos.Count / 2);
            Assert.Equal(new float[] { 200, 100 }, lCanais[1].Pontos.GetRange(0, 2).ToArray());
            Assert.Equal(250, lCanais[1].Marcacoes[0].Tempo);
        }

        [Fact]
        public void MesclagemComAOrdemTrocadaDepoisDasEscolhasMostraOQueMescla()
        {
            // tres.aqd tem dois canais; antes da troca, o Canal 2 em branco nas duas colunas e o
            // Canal 3 com "Parear tempo" e o ECG de tres.aqd, que não é o padrão da linha; depois a
            // ordem trocada e destrocada
            string lSegundo = Aqd("tres.aqd", "13/12/2026\t10:59:00", Canal(0, "ECG") + Canal(1, "Pressão"), Coluna(5, 0, Passos(20)), Coluna(10, 0, Passos(10)));
            Canais lCanais = Mesclar(lSegundo, delegate (Lista.ctrlLista Pares)
            {
                ((ComboBox)Pares.Items[3].SubItems[1].Controle).SelectedIndex = 0;
                ((ComboBox)Pares.Items[3].SubItems[2].Controle).SelectedIndex = 0;
                ((ComboBox)Pares.Items[4].SubItems[1].Controle).SelectedIndex = 1;
                ((ComboBox)Pares.Items[4].SubItems[2].Controle).SelectedIndex = 1;
                Func<string[]> lMostrados = () => new[] { Pares.Items[3].SubItems[1].Controle.Text, Pares.Items[3].SubItems[2].Controle.Text, Pares.Items[4].SubItems[1].Controle.Text, Pares.Items[4].SubItems[2].Controle.Text };
                // A cada troca as escolhas passam de coluna como estão ("Parear tempo" fica em branco)
                ((ComboBox)Pares.Items[0].SubItems[1].Controle).SelectedIndex = 1;
                Assert.Equal(new[] { "", "", "ECG", "" }, lMostrados());
                ((ComboBox)Pares.Items[0].SubItems[1].Controle).SelectedIndex = 0;
                Assert.Equal(new[] { "", "", "", "ECG" }, lMostrados());
            });
            // A linha em branco não vira canal; o ECG de tres.aqd vem como está, sem deslocamento
            Assert.Equal(2, lCanais.Count);
            Assert.Equal(80, lCanais[0].Pontos.Count / 2);
            Assert.Equal(40, lCanais[1].Pontos.Count / 2);
            Assert.Equal(0, lCanais[1].Pontos[0]);
        }

        [Fact]
        public void TabelaDeMovimentacaoSomaAMovimentacaoDeCadaHora()
        {
            // Cada canal parado até as 11 h e com o mesmo número de passos depois: um minuto de cada
            // a 10 Hz; um segundo de cada a 1000 Hz (a taxa de um ECG), a partir de 10:59:59; um
            // minuto de cada a 2 Hz (taxa que as Configurações oferecem)
            string lArquivo = Aqd("caixa.aqd", "13/12/2026\t10:59:00", Canal(0, "Caixa") + Canal(1, "ECG") + Canal(2, "Gaiola"), Coluna(100, 0, Passos(600)), Coluna(1, 59000, Passos(1000)), Coluna(500, 0, Passos(120)));
            frmCalculoMovimentacao lTabela = new frmCalculoMovimentacao(Abrir(lArquivo), lArquivo);
            using (Respondedor lRespondedor = new Respondedor())
            {
                lTabela.Show();
                Esperar(() => lRespondedor.Mensagens.Contains("Calculado"));
            }

            // Uma linha por canal, cada um filtrado na sua própria taxa em Hz
            ListView lLista = (ListView)lTabela.Controls.Find("listView1", true)[0];
            Assert.Equal(3, lLista.Items.Count);
            Assert.Equal(new[] { "1", "13/12/2026" }, new[] { lLista.Items[0].SubItems[1].Text, lLista.Items[0].SubItems[2].Text });
            Assert.Equal("0.00", lLista.Items[0].SubItems[3 + 10].Text);
            // 600 passos de ±100 passam pelo passa-alta de 0,1 Hz e ficam acima do corte; a soma
            // fica 100 x tan(pi x 0,1 / 10) = 3,14 abaixo de 60000: 59996,86. Com 100 Hz no lugar
            // de 10 daria 59999,67
            Assert.InRange(double.Parse(lLista.Items[0].SubItems[3 + 11].Text, CultureInfo.InvariantCulture), 59996.8, 59996.9);
            Assert.Equal("0.00", lLista.Items[0].SubItems[3 + 12].Text);
            // A 1000 Hz: 1000 passos de ±100, a falta em relação a 100000 é de centésimos
            // (99999,98); com o intervalo de 1 ms no lugar da taxa o filtro não se monta
            Assert.Equal(new[] { "2", "13/12/2026" }, new[] { lLista.Items[1].SubItems[1].Text, lLista.Items[1].SubItems[2].Text });
            Assert.Equal("0.00", lLista.Items[1].SubItems[3 + 10].Text);
            Assert.InRange(double.Parse(lLista.Items[1].SubItems[3 + 11].Text, CultureInfo.InvariantCulture), 99999.9, 100000);
            Assert.Equal("0.00", lLista.Items[1].SubItems[3 + 12].Text);
            // A 2 Hz: 120 passos de ±100, 100 x tan(pi x 0,1 / 2) = 15,84 abaixo de 12000 (um
            // passa-faixa até 1 Hz, a metade da taxa, não se monta e encerrava o programa)
            Assert.Equal("0.00", lLista.Items[2].SubItems[3 + 10].Text);
            Assert.InRange(double.Parse(lLista.Items[2].SubItems[3 + 11].Text, CultureInfo.InvariantCulture), 11984.1, 11984.2);
            Assert.Equal("0.00", lLista.Items[2].SubItems[3 + 12].Text);
            lTabela.Close();
            lTabela.Dispose();
        }

        [Fact]
        public void ArquivoQueNaoEExperimentoNaoListaCanaisENaoDaTabela()
        {
            string lArquivo = Path.Combine(_Pasta, "ascii.aqd");
            File.WriteAllText(lArquivo, "1.000\t2.000\r\n3.000\t4.000\r\n");
            frmExperimento lExperimento = new frmExperimento(lArquivo);
            using (Respondedor lRespondedor = new Respondedor())
            {
                lExperimento.Show();
                // Depois de lido (o estado deixa o texto do designer), nenhum canal
                ToolStripItem lEstado = ((StatusStrip)lExperimento.Controls.Find("statusStrip1", true)[0]).Items["sEstatus"];
                Esperar(() => lEstado.Text != "toolStripStatusLabel1");
                Assert.Empty(((Lista.ctrlLista)lExperimento.Controls.Find("lista1", true)[0]).Items);
                // A tabela de movimentação sem canais avisa que não pôde calcular
                ((Button)lExperimento.Controls.Find("bGerarTabelaMovimentacao", true)[0]).PerformClick();
                Assert.Equal(new[] { "Erro" }, lRespondedor.Mensagens);
            }
            lExperimento.Close();
            lExperimento.Dispose();
        }
    }
}

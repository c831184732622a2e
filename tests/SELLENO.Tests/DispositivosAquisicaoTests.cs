using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Interfaces;
using Lista;
using SELLENO.Classes_Config;
using SELLENO.Classes_Gerais;
using SELLENO.Formularios;
using Xunit;
using Mensagens = SELLENO.Idiomas.Configuracoes.Mensagens;
using TelaAquisicao = SELLENO.Formularios.Aquisicao.Aquisicao;

namespace SELLENO.Tests
{
    /// <summary>
    /// Os trabalhos das telas com os dispositivos simulados ligados pelo arquivo de SELLENO_HID: a
    /// janela principal aberta como o programa a abre, os botões clicados como o usuário clica e as
    /// caixas respondidas pelo Respondedor. A pasta de configurações e a das gravações voltam como
    /// estavam (uma gravação deixada abriria a janela Salvar no início).
    /// </summary>
    [Collection("Formularios")]
    public class DispositivosAquisicaoTests : IDisposable
    {
        private readonly string _Arquivo = Path.GetTempFileName();
        private readonly string _Pasta = UsoGeral.RetornarPastaConfiguracoes();
        private readonly string _Guarda = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly ConfiguracoesGuardadas _Configuracoes = new ConfiguracoesGuardadas(true);
        private readonly string _Registros = UsoGeral.PastarRegistros().TrimEnd('\\');
        // Ao lado, no mesmo disco, para que Directory.Move sirva
        private readonly string _GuardaRegistros = UsoGeral.PastarRegistros().TrimEnd('\\') + " guardados";

        public DispositivosAquisicaoTests()
        {
            Environment.SetEnvironmentVariable("SELLENO_HID", _Arquivo);
            Directory.CreateDirectory(_Guarda);
            if (Directory.Exists(_Registros))
                Directory.Move(_Registros, _GuardaRegistros);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SELLENO_HID", null);
            File.Delete(_Arquivo);
            _Configuracoes.Dispose();
            Directory.Delete(_Registros, true);
            if (Directory.Exists(_GuardaRegistros))
                Directory.Move(_GuardaRegistros, _Registros);
            Directory.Delete(_Guarda, true);
        }

        /// <summary>
        /// Atende as mensagens da tela por um tempo, ou até a condição valer
        /// </summary>
        private static bool Esperar(Func<bool> Condicao, int Milissegundos = 20000)
        {
            DateTime lFim = DateTime.Now.AddMilliseconds(Milissegundos);
            while (DateTime.Now < lFim)
            {
                Application.DoEvents();
                if (Condicao())
                    return true;
                Thread.Sleep(20);
            }
            return Condicao();
        }

        /// <summary>
        /// O dispositivo do tipo dado, quando a busca da janela principal o tem pronto
        /// </summary>
        private static clDadosInterfaceSELLENO Encontrar(Principal Janela, string Tipo)
        {
            Func<clDadosInterfaceSELLENO> lDispositivo = () => (clDadosInterfaceSELLENO)Janela.GetInterfaces.Interfaces.Find(lInterface => lInterface.Interface == Tipo && lInterface.Estatus == Interfaces.DadosInterface.e_EstatusInterfaces.OK);
            Assert.True(Esperar(() => lDispositivo() != null));
            return lDispositivo();
        }

        /// <summary>
        /// Grava o que a tela de configurações grava: a interface e um gráfico por canal
        /// </summary>
        private void Configurar(clDadosInterfaceSELLENO Interface, string Taxa, params string[] Canais)
        {
            ColecaoInterface lInterfaces = new ColecaoInterface();
            Classes_Config.DadosInterface lInterface = new Classes_Config.DadosInterface(Interface.Interface, Interface.Porta, Interface.Modelo, Interface.Comunicacao, 0, 0);
            lInterface.Serie = Interface.Serial;
            lInterfaces.Add(lInterface);
            lInterfaces.Salvar(_Pasta);
            ColecaoPlotagem lPlotagem = new ColecaoPlotagem();
            for (int i = 0; i < Canais.Length; i++)
            {
                DadosPlotagem lGrafico = new DadosPlotagem();
                lGrafico.Grafico = i + 1;
                lGrafico.Origem = Interface.Porta;
                lGrafico.Canal = Canais[i];
                lGrafico.Taxa = Taxa;
                lGrafico.Calculo = lGrafico.Unidade = "";
                lPlotagem.Add(lGrafico);
            }
            lPlotagem.Salvar(_Pasta);
        }

        /// <summary>
        /// Um botão de barra de ferramentas do controle, pelo nome
        /// </summary>
        private static ToolStripItem Botao(Control Pai, string Nome)
        {
            foreach (Control lControle in Pai.Controls)
            {
                ToolStrip lBarra = lControle as ToolStrip;
                if (lBarra != null && lBarra.Items.ContainsKey(Nome))
                    return lBarra.Items[Nome];
                ToolStripItem lBotao = Botao(lControle, Nome);
                if (lBotao != null)
                    return lBotao;
            }
            return null;
        }

        /// <summary>
        /// Aquisição > a tela, esperando a busca achar os dispositivos configurados
        /// </summary>
        private static TelaAquisicao AbrirAquisicao(Principal Janela)
        {
            Janela.MainMenuStrip.Items["mAquisicao"].PerformClick();
            TelaAquisicao lTela = (TelaAquisicao)Janela.MdiChildren[0];
            Assert.True(Esperar(() => Botao(lTela, "mfIniciar").Enabled, 30000));
            return lTela;
        }

        /// <summary>
        /// A resposta à janela Salvar do fim da aquisição: os formatos marcados, Salvar (o nome vai
        /// pela fila de arquivos do Respondedor) e a janela fechada
        /// </summary>
        private static Action<Form> Salvar(params string[] Formatos)
        {
            return delegate (Form lJanela)
            {
                ListView lFormatos = PrincipalTests.Controle<ListView>(lJanela, "listView1");
                foreach (ListViewItem lFormato in lFormatos.Items)
                    lFormato.Checked = Formatos.Contains(lFormato.Text);
                // Clicado fora do tique: o diálogo de arquivo que abre é respondido pelo próximo
                lJanela.BeginInvoke((MethodInvoker)delegate
                {
                    PrincipalTests.Controle<Button>(lJanela, "bSalvar").PerformClick();
                    lJanela.Close();
                });
            };
        }

        /// <summary>
        /// As colunas de pontos de um arquivo .aqd e o número de trechos gravados (cada um começa
        /// por uma linha "Time:")
        /// </summary>
        private static List<double>[] Pontos(string Arquivo, out int Trechos)
        {
            string[] lLinhas = File.ReadAllLines(Arquivo);
            int lInicio = Array.FindIndex(lLinhas, lLinha => lLinha.StartsWith("[POINTS]")) + 2;
            List<double>[] lColunas = null;
            Trechos = 0;
            for (int i = lInicio; i < lLinhas.Length; i++)
            {
                string[] lValores = lLinhas[i].Split('\t');
                if (lColunas == null)
                    lColunas = lValores.Select(lValor => new List<double>()).ToArray();
                if (lLinhas[i].StartsWith("Time:"))
                    Trechos++;
                else
                    for (int c = 0; c < lValores.Length; c++)
                        if (lValores[c] != "")
                            lColunas[c].Add(double.Parse(lValores[c], System.Globalization.CultureInfo.InvariantCulture));
            }
            return lColunas;
        }

        [Fact]
        public void ConfiguracaoManualECriarPlotagemDoAmplificadorGravamAsInterfaces()
        {
            File.WriteAllLines(_Arquivo, new[] { "amplificador AECAD04H" });
            using (PrincipalTests.Respondedor lRespostas = new PrincipalTests.Respondedor())
            {
                Principal lJanela = PrincipalTests.Abrir();
                Form lTela = PrincipalTests.Tela(lJanela, "Ferramentas", "Configurações");
                ctrlLista lLista = PrincipalTests.Controle<ctrlLista>(lTela, "lvListaInterfaces");
                Func<ctrlItens[]> lLinhas = () => lLista.Items.Cast<ctrlItens>().Where(lItem => lItem.SubItems[2].Text == "HID1").ToArray();
                Assert.True(Esperar(() => lLinhas().Length == 1 && lLinhas()[0].SubItems[8].Text != ""));
                string lSerial = lLinhas()[0].SubItems[8].Text;

                // Criar plotagem sem linha escolhida não faz nada
                ToolStripItem lCriarPlotagem = (ToolStripItem)lTela.GetType().GetField("cms_ICriarPlotagem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(lTela);
                lCriarPlotagem.PerformClick();

                // O amplificador dito à mão: depois de duas buscas a linha ainda é uma só
                PrincipalTests.Controle<TabControl>(lTela, "tabControl1").SelectedTab = PrincipalTests.Controle<TabPage>(lTela, "tbEntradas");
                lLinhas()[0].Selected = true;
                // Um tipo com menos modelos que a posição escolhida fica no seu primeiro modelo
                ComboBox lTipo = PrincipalTests.Controle<ComboBox>(lTela, "cInterface");
                int lAmplificador = lTipo.SelectedIndex;
                PrincipalTests.Controle<ComboBox>(lTela, "cModelo").SelectedIndex = 3;
                lTipo.SelectedIndex = 1;
                Assert.Equal("MP01D", PrincipalTests.Controle<ComboBox>(lTela, "cModelo").Text);
                lTipo.SelectedIndex = lAmplificador;
                PrincipalTests.Controle<ComboBox>(lTela, "cModelo").SelectedItem = "AECAD04F";
                PrincipalTests.Controle<ComboBox>(lTela, "cComunicacao").SelectedItem = "Pic10+";
                PrincipalTests.Controle<Button>(lTela, "bSetarManual").PerformClick();
                Esperar(() => false, 2500);
                ctrlItens lLinha = Assert.Single(lLinhas());
                Assert.Equal(new[] { "AECAD04F", "Pic10+", lSerial, Mensagens.manual }, new[] { lLinha.SubItems[3].Text, lLinha.SubItems[4].Text, lLinha.SubItems[8].Text, lLinha.SubItems[9].Text });

                // Criar plotagem e OK
                lCriarPlotagem.PerformClick();
                PrincipalTests.Controle<Button>(lTela, "bOK").PerformClick();
                Assert.Contains("Recalibração", lRespostas.Titulos);
                lJanela.Close();
            }

            ColecaoInterface lInterfaces = new ColecaoInterface();
            lInterfaces.Carregar(_Pasta);
            Classes_Config.DadosInterface lGravada = Assert.Single(lInterfaces.Cast<Classes_Config.DadosInterface>());
            Assert.Equal(new[] { "HID1", "AECAD04F", "Pic10+" }, new[] { lGravada.Porta, lGravada.Modelo, lGravada.Comunicacao });
            Assert.True(lGravada.Manual);
            Assert.Matches("^[0-9]{14}$", lGravada.Serie);
            ColecaoPlotagem lPlotagem = new ColecaoPlotagem();
            lPlotagem.Carregar(_Pasta);
            Assert.Equal(new[] { "HID1 1", "HID1 2", "HID1 3", "HID1 4" }, lPlotagem.Cast<DadosPlotagem>().Where(lGrafico => lGrafico.Origem != "").Select(lGrafico => lGrafico.Origem + " " + lGrafico.Canal));
        }

        [Fact]
        public void AmplificadorAdquiridoGravadoPausadoESalvo()
        {
            File.WriteAllLines(_Arquivo, new[] { "amplificador AECAD04H" });
            string lNome = Path.Combine(_Guarda, "amplificador");
            using (PrincipalTests.Respondedor lRespostas = new PrincipalTests.Respondedor())
            {
                Principal lJanela = PrincipalTests.Abrir();
                Configurar(Encontrar(lJanela, Mensagens.amplificador), "500 Hz", "2", "4");
                TelaAquisicao lTela = AbrirAquisicao(lJanela);
                Botao(lTela, "mfIniciar").PerformClick();
                Esperar(() => false, 500);
                // Um segundo gravado, um pausado, outro gravado
                Botao(lTela, "mfGravar").PerformClick();
                Esperar(() => false, 1000);
                Botao(lTela, "mfPausar").PerformClick();
                Esperar(() => false, 1000);
                Botao(lTela, "mfGravar").PerformClick();
                Esperar(() => false, 1000);
                lRespostas.Arquivos.Enqueue(new[] { "Save As", lNome });
                lRespostas.Formulario = Salvar("SELLENO V2");
                Botao(lTela, "mfParar").PerformClick();
                Assert.True(Esperar(() => File.Exists(lNome + ".aqd") && Botao(lTela, "mfIniciar").Enabled));
                lJanela.Close();
            }

            // Os canais 2 e 4: senos de 1 e 2 Hz em torno de 1,65 V, de 0,3 e 0,45 V no modo de
            // pressão, 500 pontos por segundo gravado, em dois trechos separados pela pausa
            int lTrechos;
            List<double>[] lCanais = Pontos(lNome + ".aqd", out lTrechos);
            Assert.Equal(2, lTrechos);
            Assert.Equal(2, lCanais.Length);
            for (int c = 0; c < 2; c++)
            {
                Assert.InRange(lCanais[c].Count, 500, 1400);
                // Dois trechos curtos podem não passar pelo pico do seno: folga para baixo
                Assert.InRange(lCanais[c].Max(), 1.65 + 0.3 * (1 + c * 0.5) - 0.2, 1.66 + 0.3 * (1 + c * 0.5));
                Assert.InRange(lCanais[c].Min(), 1.64 - 0.3 * (1 + c * 0.5), 1.65 - 0.3 * (1 + c * 0.5) + 0.2);
            }
        }
    }
}

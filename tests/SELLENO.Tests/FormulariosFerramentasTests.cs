/*
 * Drives the tool forms the way a user would: each test shows a form, finds its controls by name,
 * sets values and clicks buttons, then checks what the form hands back. Forms opened with
 * ShowDialog are driven from their Shown event, because ShowDialog blocks until the click closes
 * them. Values that arrive from other threads are written on a separate thread, which is joined
 * before the form reads or shows them.
 */
using System.Threading;
using System.Windows.Forms;
using SELLENO.Classes_Config;
using SELLENO.Controles.Cronometro;
using SELLENO.Formularios;
using SELLENO.Formularios.Calibracao;
using SELLENO.Formularios.Cronometro;
using SELLENO.Formularios.Ferramentas.Configuracoes;
using Xunit;

namespace SELLENO.Tests
{
    /// <summary>
    /// Telas do menu principal, da configuração, da calibração e do cronômetro. Abrem janelas, por
    /// isso ficam na coleção dos formulários e rodam uma depois da outra.
    /// </summary>
    [Collection("Formularios")]
    public class FormulariosFerramentasTests
    {
        /// <summary>
        /// Searches the whole control tree, nested containers included, and takes the first match.
        /// A missing name fails with an index error, and a wrong type fails with a cast error.
        /// </summary>
        private static T Controle<T>(Form Formulario, string Nome) where T : Control
        {
            return (T)Formulario.Controls.Find(Nome, true)[0];
        }

        [Fact]
        public void MemoriaDevolveOValorMemorizadoEOMostraNaProximaAbertura()
        {
            frmMemoria lPrimeira = new frmMemoria();
            lPrimeira.Show();
            Controle<Button>(lPrimeira, "bMemorizar").PerformClick();
            long lMemorizada = lPrimeira.MemoriaMemorizada;
            lPrimeira.Close();
            Assert.True(lMemorizada > 0);

            // A tela principal entrega o valor à próxima tela de memória
            frmMemoria lSegunda = new frmMemoria();
            lSegunda.MemoriaMemorizada = lMemorizada;
            lSegunda.Show();
            // The label shows bytes divided by 1024 with the current culture's group separator.
            // For example, 5242880 bytes shows as 5,120 KB.
            Assert.Equal((lMemorizada / 1024).ToString("#,##0") + " KB", Controle<Label>(lSegunda, "lMemoriaMemorizada").Text);
            lSegunda.Close();
            // Closing the second form keeps the value it was given.
            Assert.Equal(lMemorizada, lSegunda.MemoriaMemorizada);
        }

        [Fact]
        public void FiltrosGravaCadaTracadoNoSeuFiltroSoNoOK()
        {
            Filtros.ColecaoFiltros lColecao = new Filtros.ColecaoFiltros();
            lColecao.Add(new Filtros.ColecaoFiltros.DadosFiltro("Traçado 1", 0));
            lColecao.Add(new Filtros.ColecaoFiltros.DadosFiltro("Traçado 2", 1));

            Filtros lFiltros = new Filtros(lColecao);
            lFiltros.Show();
            // Edita o segundo traçado e volta ao primeiro antes do OK
            Controle<ListBox>(lFiltros, "lbTracados").SelectedIndex = 1;
            Controle<CheckBox>(lFiltros, "chkPassaBaixa").Checked = true;
            Controle<NumericUpDown>(lFiltros, "nudPassaBaixa").Value = 100;
            Controle<CheckBox>(lFiltros, "chkMedia").Checked = true;
            Controle<NumericUpDown>(lFiltros, "nudPontosMedia").Value = 10;
            Controle<ListBox>(lFiltros, "lbTracados").SelectedIndex = 0;
            // The collection is still untouched before OK; only bOK writes the edits into it.
            Assert.False(lColecao[1].PassaBaixa);
            Controle<Button>(lFiltros, "bOK").PerformClick();

            Assert.Equal(DialogResult.OK, lFiltros.DialogResult);
            // The form returns the same collection object it was given, edited in place, not a new
            // one.
            Assert.Same(lColecao, lFiltros.ColecFiltros);
            Assert.False(lColecao[0].TemFiltroSelecionado());
            Assert.True(lColecao[1].PassaBaixa);
            Assert.Equal(100f, lColecao[1].ValorPB);
            Assert.True(lColecao[1].Media);
            Assert.Equal(10, lColecao[1].PontosMedia);
        }

        [Fact]
        public void FiltrosCanceladoDeixaOsFiltrosComoEstavam()
        {
            Filtros.ColecaoFiltros lColecao = new Filtros.ColecaoFiltros();
            Filtros.ColecaoFiltros.DadosFiltro lFiltro = new Filtros.ColecaoFiltros.DadosFiltro("Todos", 0);
            lFiltro.PassaAlta = true;
            lFiltro.ValorPA = 5;
            lColecao.Add(lFiltro);

            Filtros lFiltros = new Filtros(lColecao);
            lFiltros.Show();
            Controle<CheckBox>(lFiltros, "chkPassaAlta").Checked = false;
            Controle<CheckBox>(lFiltros, "chkCortaFaixa").Checked = true;
            Controle<Button>(lFiltros, "bCancelar").PerformClick();

            // A configuração copia o filtro de volta mesmo sem OK, então ele não pode ter mudado
            Assert.NotEqual(DialogResult.OK, lFiltros.DialogResult);
            Assert.True(lFiltro.PassaAlta);
            Assert.Equal(5f, lFiltro.ValorPA);
            Assert.False(lFiltro.CortaFaixa);
        }

        [Fact]
        public void GraficoDevolveUmaCopiaEditadaSemMexerNaOriginal()
        {
            DadosConfigGrafico lOriginal = new DadosConfigGrafico();
            ConfigGrafico lTela = new ConfigGrafico(lOriginal);
            lTela.Show();
            // Segunda opção: pontos
            Controle<ComboBox>(lTela, "cTracado").SelectedIndex = 1;
            Controle<NumericUpDown>(lTela, "nudEscalaY").Value = 2;
            Controle<Button>(lTela, "bOK").PerformClick();

            Assert.Equal(DialogResult.OK, lTela.DialogResult);
            // Unlike Filtros, ConfigGrafico hands back a separate object. The original keeps its
            // defaults, Lines and 0.5, which the last two asserts check.
            Assert.NotSame(lOriginal, lTela.Configuracao);
            Assert.Equal(XNAPlot.DrawType.Dots, lTela.Configuracao.Tracado);
            Assert.Equal(2.0, lTela.Configuracao.EscalaY);
            Assert.Equal(XNAPlot.DrawType.Lines, lOriginal.Tracado);
            Assert.Equal(0.5, lOriginal.EscalaY);
        }

        [Fact]
        public void GanhoEhAReferenciaPorVoltAcimaDoZero()
        {
            Ganho lGanho = new Ganho("g");
            // As leituras chegam pela linha de leitura da calibração
            Thread lLeitura = new Thread(delegate () { lGanho.AtualizarValor(3.5f, 1.5f); });
            // Join ensures both readings are stored before the dialog opens and uses them.
            lLeitura.Start();
            lLeitura.Join();
            // ShowDialog blocks the test thread, so the form is driven from Shown, which runs
            // inside the dialog's message loop. The bOK click closes the dialog, and ShowDialog
            // returns OK.
            lGanho.Shown += delegate
            {
                Controle<NumericUpDown>(lGanho, "nudReferencia").Value = 100;
                Controle<Button>(lGanho, "bOK").PerformClick();
            };

            Assert.Equal(DialogResult.OK, lGanho.ShowDialog());
            Assert.Equal(100f, lGanho.PesoUtilizado);
            // With readings 3.5 and 1.5 and a reference of 100, the factor is 100 / (3.5 − 1.5) =
            // 50.
            Assert.Equal(50f, lGanho.FatorGanho);
            lGanho.Dispose();
        }

        [Fact]
        public void CronometroDevolveAsOpcoesDoOKEAsRecebidasNoCancelar()
        {
            ConfigCronometro lConfirmada = new ConfigCronometro(true, DadosCronometro.e_Som.Caixa);
            lConfirmada.Shown += delegate
            {
                Controle<RadioButton>(lConfirmada, "rbDecrescente").Checked = true;
                Controle<RadioButton>(lConfirmada, "rbBeep").Checked = true;
                Controle<Button>(lConfirmada, "bOK").PerformClick();
            };
            lConfirmada.ShowDialog();
            // bOK hands back the options picked on screen: countdown and beep.
            Assert.False(lConfirmada.DadosCronometro.Crescente);
            Assert.Equal(DadosCronometro.e_Som.Beep, lConfirmada.DadosCronometro.Som);
            lConfirmada.Dispose();

            ConfigCronometro lCancelada = new ConfigCronometro(true, DadosCronometro.e_Som.Caixa);
            lCancelada.Shown += delegate
            {
                Controle<RadioButton>(lCancelada, "rbDecrescente").Checked = true;
                Controle<RadioButton>(lCancelada, "rbSemSom").Checked = true;
                Controle<Button>(lCancelada, "bCancelar").PerformClick();
            };
            lCancelada.ShowDialog();
            // bCancelar hands back the options passed to the constructor, ascending and Caixa,
            // despite the changes made on screen.
            Assert.True(lCancelada.DadosCronometro.Crescente);
            Assert.Equal(DadosCronometro.e_Som.Caixa, lCancelada.DadosCronometro.Som);
            lCancelada.Dispose();

            // No controle, os segundos deixados em branco contam como zero
            using (ControleCronometro lControle = new ControleCronometro())
            {
                lControle.Controls.Find("tValorTempo", true)[0].Text = "0130";
                lControle.IniciarCronometro();
                // "0130" reads as 01 hours and 30 minutes, so 1 × 3600 + 30 × 60 = 5400 seconds.
                Assert.Equal(5400UL, lControle.Tempo);
            }
        }

        [Fact]
        public void DebugRecebeTextoDeOutraLinha()
        {
            frmDebugConfiguracoes lDebug = new frmDebugConfiguracoes();
            lDebug.Show();
            // A biblioteca de interfaces escreve da sua linha de varredura
            Thread lVarredura = new Thread(delegate () { lDebug.EscreverDebug("Nova interface encontrada: HID1"); });
            lVarredura.Start();
            lVarredura.Join();
            // Join waits for the write to finish. DoEvents then runs any update the form posted to
            // its own thread, so the text box holds the line before it is read.
            Application.DoEvents();

            Assert.Contains("Nova interface encontrada: HID1", Controle<TextBox>(lDebug, "tDebug").Text);
            lDebug.Close();
        }
    }
}

/*
 * Opens the acquisition and grip dialogs the way their callers do: it fills fields or controls
 * before ShowDialog, confirms from a Shown handler, and then reads back what the callers read. It
 * covers frmEscalas for each time format and for an empty start, Marcacao chosen by a shortcut
 * key, and frmMarcacaoGrip. The grip dialog writes a settings file on OK, which DadosGrip then
 * reloads. That test saves the existing file's bytes first and puts them back in finally.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SELLENO.Classes_Config;
using SELLENO.Classes_Gerais;
using SELLENO.Formularios.Aquisicao;
using Xunit;
using Marcacao = SELLENO.Formularios.Marcacao.Marcacao;

namespace SELLENO.Tests
{
    /// <summary>
    /// Telas da aquisição e do grip abertas como quem as chama as abre
    /// </summary>
    [Collection("Formularios")]
    public class AquisicaoFormulariosTests
    {
        /// <summary>
        /// First control with this name anywhere in the form; throws if none exists or if it has
        /// another type.
        /// </summary>
        private static T Controle<T>(Form Formulario, string Nome) where T : Control
        {
            return (T)Formulario.Controls.Find(Nome, true)[0];
        }

        [Fact]
        public void EscalasDevolvemOFormatoEOTracadoQueAAquisicaoLe()
        {
            // Each of the four formats is set through its display name and must come back
            // unchanged after the dialog closes.
            XNAPlot.Scale[] lFormatos = { XNAPlot.Scale.Hours, XNAPlot.Scale.Minutes, XNAPlot.Scale.Seconds, XNAPlot.Scale.MillSeconds };
            foreach (XNAPlot.Scale lFormato in lFormatos)
            {
                frmEscalas lTela = new frmEscalas();
                // Como mfEscalas_Click preenche quando todos os gráficos concordam
                lTela.Tempo = 2000;
                lTela.Valor = 0.25f;
                // The combo box takes the display name; RetornarFormato maps that text back to the
                // enum value.
                lTela.cFormatoTempo.Text = UsoGeral.RetornarNomeFormato(lFormato);
                lTela.cTracado.Text = UsoGeral.RetornarNomeTracado(XNAPlot.DrawType.Dots);
                // AcceptButton is the OK button here; clicking it from Shown ends ShowDialog with
                // OK.
                lTela.Shown += delegate { lTela.AcceptButton.PerformClick(); };

                Assert.Equal(DialogResult.OK, lTela.ShowDialog());
                // Como xiEscalas_FormClosed lê
                Assert.Equal(lFormato, UsoGeral.RetornarFormato(lTela.cFormatoTempo.Text));
                Assert.Equal(XNAPlot.DrawType.Dots, UsoGeral.RetornarTracado(lTela.cTracado.Text));
                Assert.Equal(2000m, lTela.nudEscalaTempo.Value);
                Assert.Equal(0.25m, lTela.nudEscalaValor.Value);
                // One item per format, the same four tried above.
                Assert.Equal(4, lTela.cFormatoTempo.Items.Count);
                lTela.Dispose();
            }

            // Gráficos que discordam deixam as listas vazias: sem escolha não há OK
            frmEscalas lVazia = new frmEscalas();
            lVazia.Shown += delegate
            {
                Assert.False(Controle<Button>(lVazia, "bOK").Enabled);
                lVazia.cFormatoTempo.SelectedIndex = 0;
                lVazia.cTracado.SelectedIndex = 0;
                Assert.True(Controle<Button>(lVazia, "bOK").Enabled);
                // Close from Shown ends the modal loop; the dialog result is not checked for this
                // case.
                lVazia.Close();
            };
            lVazia.ShowDialog();
            lVazia.Dispose();
        }

        [Fact]
        public void MarcacaoPelaTeclaDeAtalhoDevolveOTextoDaDroga()
        {
            // F1 and F2 each name a drug, and the third entry has no key, so only those two keys
            // can mark.
            Marcacao.Teclas lTeclas = new Marcacao.Teclas();
            lTeclas.Add(new Marcacao.Teclas.DadosTeclas("F1", "Lavagem", false));
            lTeclas.Add(new Marcacao.Teclas.DadosTeclas("F2", "Adrenalina-10-mg-kg", true));
            lTeclas.Add(new Marcacao.Teclas.DadosTeclas("", "Sem atalho", false));
            // OnKeyDown is protected, so reflection calls it to run the form's own key handling
            // without a real keyboard event.
            MethodInfo lTecla = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);

            Marcacao lTela = new Marcacao(lTeclas, 1500);
            lTela.Shown += delegate
            {
                // Tecla sem evento não marca; F2 escolhe a droga e confirma
                lTecla.Invoke(lTela, new object[] { new KeyEventArgs(Keys.F5) });
                // F5 matches no entry, so the dialog stays open and waits for another key.
                Assert.True(lTela.Visible);
                lTecla.Invoke(lTela, new object[] { new KeyEventArgs(Keys.F2) });
            };

            Assert.Equal(DialogResult.OK, lTela.ShowDialog());
            // Scripts.Marcacao acha a droga pelo texto mostrado e grava o texto real
            Assert.Equal(lTeclas[1].EventoDroga, lTela.Texto);
            Assert.Equal("Adrenalina-10-mg-kg", lTeclas[1].TextoReal);
            Assert.False(lTela.UsarTempoCorrente);
            lTela.Dispose();
        }

        [Fact]
        public void MarcacoesDoGripSoSalvamComUmaOrdemPorPata()
        {
            // The saved bytes are restored in finally, so the settings file is the same after the
            // test as before it.
            string lArquivo = UsoGeral.RetornarPastaConfiguracoes() + "Marcacao Von Frey.xml";
            byte[] lAnterior = File.Exists(lArquivo) ? File.ReadAllBytes(lArquivo) : null;
            // Deleted so the dialog opens with no saved grip settings.
            File.Delete(lArquivo);
            try
            {
                frmMarcacaoGrip lTela = new frmMarcacaoGrip();
                bool lBloqueou = false;
                lTela.Shown += delegate
                {
                    // PDE e PDD na segunda posição: o Aceitar não acharia a pata da primeira
                    Controle<NumericUpDown>(lTela, "nudPDE").Value = 2;
                    lBloqueou = !Controle<Button>(lTela, "bOK").Enabled;
                    Controle<NumericUpDown>(lTela, "nudPDD").Value = 1;
                    Controle<CheckBox>(lTela, "chkPTE").Checked = false;
                    // The padding is trimmed on save: " Rato 1 " is reloaded as "Rato 1".
                    Controle<TextBox>(lTela, "tTexto").Text = " Rato 1 ";
                    lTela.AcceptButton.PerformClick();
                };

                Assert.Equal(DialogResult.OK, lTela.ShowDialog());
                Assert.True(lBloqueou);
                lTela.Dispose();

                // O que a tela do grip recarrega depois do OK
                DadosGrip lSalvo = new DadosGrip();
                lSalvo.Carregar();
                Assert.Equal(new byte[] { 1, 0, 2, 3 }, new[] { lSalvo.PDE.Sequencia, lSalvo.PDD.Sequencia, lSalvo.PTE.Sequencia, lSalvo.PTD.Sequencia });
                Assert.Equal(new[] { true, true, false, true }, new[] { lSalvo.PDE.Utilizar, lSalvo.PDD.Utilizar, lSalvo.PTE.Utilizar, lSalvo.PTD.Utilizar });
                Assert.Equal("Rato 1", lSalvo.Texto);
            }
            finally
            {
                // Removes the file this test wrote; the earlier one comes back only if there was
                // one.
                File.Delete(lArquivo);
                if (lAnterior != null)
                {
                    File.WriteAllBytes(lArquivo, lAnterior);
                }
            }
        }
    }
}

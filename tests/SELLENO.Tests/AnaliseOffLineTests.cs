/*
 * Exercises two off-line analysis dialogs by finding their controls by name and driving them. The
 * file selection dialog is shown modally: its Shown handler reads and changes the list, then
 * clicks OK so ShowDialog returns. The filter settings window is shown modelessly and driven
 * directly between asserts. Each test checks what the dialog offers and what it returns or raises,
 * then disposes it; the first test also creates and removes a temporary folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SELLENO.Formularios.Arquivo;
using Xunit;

namespace SELLENO.Tests
{
    /// <summary>
    /// Janelas abertas ao mesmo tempo em duas threads derrubam o Mono, por isso as classes de
    /// teste que abrem formulários ficam na mesma coleção e rodam uma depois da outra
    /// </summary>
    [Collection("Formularios")]
    public class AnaliseOffLineTests
    {
        /// <summary>
        /// Searches the whole control tree (searchAllChildren is true) and takes the first match,
        /// so a missing name throws IndexOutOfRangeException and a control of another type throws
        /// InvalidCastException.
        /// </summary>
        private static T Controle<T>(Form Formulario, string Nome) where T : Control
        {
            return (T)Formulario.Controls.Find(Nome, true)[0];
        }

        [Fact]
        public void SelecionarArquivosOfereceOsRegistrosDaPastaERetornaOsMarcados()
        {
            // A fresh random folder under the temp path, so the dialog can list only the three
            // files written here.
            string lPasta = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(lPasta);
            string lAberto = Path.Combine(lPasta, "dia2.aqd");
            string lOutro = Path.Combine(lPasta, "dia1.aqd");
            // Two .aqd files and one .txt: the asserts expect only the .aqd names, dia1 before
            // dia2 even though dia2 is written first, and the .txt left out.
            File.WriteAllText(lAberto, "version 2.0");
            File.WriteAllText(lOutro, "version 2.0");
            File.WriteAllText(Path.Combine(lPasta, "dia1.txt"), "ASCII");

            frmSelecionarArquivos lSelecionar = new frmSelecionarArquivos(lAberto);
            List<string> lOferecidos = new List<string>();
            List<bool> lMarcados = new List<bool>();
            // Shown runs inside ShowDialog's message loop, so this handler is where the test can
            // act; the OK click ends the modal loop, otherwise ShowDialog would never return.
            lSelecionar.Shown += delegate
            {
                CheckedListBox lLista = Controle<CheckedListBox>(lSelecionar, "clbArquivos");
                for (int i = 0; i < lLista.Items.Count; i++)
                {
                    lOferecidos.Add(lLista.Items[i].ToString());
                    lMarcados.Add(lLista.GetItemChecked(i));
                }
                // O usuário inclui o outro dia e confirma
                lLista.SetItemChecked(0, true);
                Controle<Button>(lSelecionar, "bOK").PerformClick();
            };

            Assert.Equal(DialogResult.OK, lSelecionar.ShowDialog());
            Assert.Equal(new[] { "dia1.aqd", "dia2.aqd" }, lOferecidos);
            Assert.Equal(new[] { false, true }, lMarcados);
            // Arquivos gives full paths, in list order, for every checked item.
            Assert.Equal(new[] { lOutro, lAberto }, lSelecionar.Arquivos);

            lSelecionar.Dispose();
            Directory.Delete(lPasta, true);
        }

        [Fact]
        public void ConfigFiltroEntregaALarguraEscolhidaEVoltaAAutomatica()
        {
            frmConfigFiltro lFiltro = new frmConfigFiltro(0, 50);
            List<int> lValores = new List<int>();
            int lResets = 0;
            lFiltro.NovoValor += delegate (int Valor) { lValores.Add(Valor); };
            lFiltro.ResetarFiltro += delegate { lResets++; };
            // Shown modelessly, so the test keeps running and can click buttons and read controls
            // between asserts.
            lFiltro.Show();

            NumericUpDown lPontos = Controle<NumericUpDown>(lFiltro, "nudPontos");
            // Sem largura escolhida antes, parte da automática
            Assert.Equal(50m, lPontos.Value);

            lPontos.Value = 7;
            Controle<Button>(lFiltro, "bAplicar").PerformClick();
            // Aplicar raises NovoValor once, with the spinner's current value.
            Assert.Equal(new[] { 7 }, lValores);

            // Automatico raises ResetarFiltro and puts the spinner back to 50.
            Controle<Button>(lFiltro, "bAutomatico").PerformClick();
            Assert.Equal(1, lResets);
            Assert.Equal(50m, lPontos.Value);

            lFiltro.Close();
            lFiltro.Dispose();
        }
    }
}

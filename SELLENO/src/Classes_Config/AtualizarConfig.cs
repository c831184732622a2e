/*
 * Checks whether any of five configuration data sets reports an outdated version. If one does, it
 * tells the user and deletes every file in the settings folder. It returns false only when a
 * deletion throws, and true otherwise.
 */
namespace SELLENO.Classes_Config {
    using System.IO;
    using System.Windows.Forms;

    using SELLENO.Idiomas;
    using SELLENO.Idiomas.ClasseConfig;

    internal static class AtualizarConfig {
        public static bool Atualizar() {
            bool retorno = true;
            bool tem = false;

            // Each comparison is negated so that a mismatch sets the flag, and the
            // non-short-circuit |= runs all five comparisons even after one has already failed.
            tem |= !DadosInterface.CompararVersao();
            tem |= !DadosConfigGrafico.CompararVersao();
            tem |= !DadosFiltro.CompararVersao();
            tem |= !DadosCalibracao.CompararVersao();
            tem |= !DadosPlotagem.CompararVersao();

            if (tem) {
                MessageBox.Show(Idiomas.RetornaMensagem("versaoarquivosantiga", typeof(Mensagens)), Idiomas.RetornaMensagem("tituloversaoarquivoantiga", typeof(Mensagens)), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                string[] arquivos = Directory.GetFiles(Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes());
                // One try encloses the whole loop, so the first file that cannot be deleted stops
                // the rest and the method returns false.
                try {
                    for (int i = 0; i < arquivos.Length; i++) {
                        File.Delete(arquivos[i]);
                    }
                }
                catch {
                    MessageBox.Show(Idiomas.RetornaMensagem("erroatualizarversaoarquivo", typeof(Mensagens)), Idiomas.RetornaMensagem("erroatualizar", typeof(Mensagens)), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    retorno = false;
                }
            }
            return retorno;
        }
    }
}

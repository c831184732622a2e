/*
 * Checks settings persistence against the real user settings folder. One test checks that the
 * profile name survives a compress and extract round trip. Another checks that the grip paw
 * settings and text survive a save and a reload. The collection turns off parallel runs for every
 * class in it. Each test wraps the files it touches in a guard that restores or removes them.
 */
using System.IO;
using SELLENO.Classes_Config;
using SELLENO.Classes_Gerais;
using Xunit;

namespace SELLENO.Tests
{
    /// <summary>
    /// Testes que gravam na pasta de configurações do usuário (DRAMEVAN Projetos\SELLENO\Configuracoes):
    /// rodam um de cada vez e devolvem os arquivos como estavam.
    /// </summary>
    [CollectionDefinition("Pasta de configurações", DisableParallelization = true)]
    public class PastaDeConfiguracoes { }

    [Collection("Pasta de configurações")]
    public class ConfiguracoesTests
    {
        /// <summary>
        /// Guarda o arquivo da pasta de configurações e o devolve quando descartado
        /// </summary>
        private class Guardar : System.IDisposable
        {
            private readonly string _Arquivo;
            private readonly byte[] _Conteudo;

            public Guardar(string Arquivo)
            {
                // Plain concatenation, so this relies on the folder path ending with a separator,
                // as the test's own lPasta + "profile.xml" does.
                _Arquivo = UsoGeral.RetornarPastaConfiguracoes() + Arquivo;
                // null records that the file did not exist, so Dispose deletes any file the test
                // created instead of restoring content.
                _Conteudo = File.Exists(_Arquivo) ? File.ReadAllBytes(_Arquivo) : null;
            }

            public void Dispose()
            {
                if (_Conteudo != null)
                    File.WriteAllBytes(_Arquivo, _Conteudo);
                else if (File.Exists(_Arquivo))
                    File.Delete(_Arquivo);
            }
        }

        [Fact]
        public void NomeDoProfileVaiEVoltaComOPacote()
        {
            string lPasta = UsoGeral.RetornarPastaConfiguracoes();
            string lPacote = Path.GetTempFileName();
            using (new Guardar("profile.xml"))
            using (new Guardar("profile.xsd"))
            {
                DadosProfile.Salvar("rato");
                Assert.True(UsoGeral.Compactar(lPasta, lPacote, new string[] { "xml" }));

                // Outra máquina: sem o profile na pasta, nem o .xsd, que o pacote não leva
                File.Delete(lPasta + "profile.xml");
                if (File.Exists(lPasta + "profile.xsd"))
                    File.Delete(lPasta + "profile.xsd");
                // With no profile file present, loading gives an empty string, so the later "rato"
                // can only come from the extracted package.
                Assert.Equal("", DadosProfile.CarregarProfile());

                Assert.True(UsoGeral.Descompactar(lPacote, lPasta));
                Assert.Equal("rato", DadosProfile.CarregarProfile());
            }
            File.Delete(lPacote);
        }

        [Fact]
        public void SequenciaDasPatasEOTextoVoltamDoArquivo()
        {
            using (new Guardar("Marcacao Von Frey.xml"))
            {
                DadosGrip lGrip = new DadosGrip();
                lGrip.PTD.Utilizar = false;
                lGrip.PTD.Sequencia = 0;
                lGrip.PDE.Sequencia = 3;
                lGrip.Texto = "pata traseira direita fora";
                // Salvar and Carregar share the guarded Marcacao Von Frey.xml, so a fresh instance
                // reads back exactly what was written.
                lGrip.Salvar();

                DadosGrip lLido = new DadosGrip();
                lLido.Carregar();
                Assert.False(lLido.PTD.Utilizar);
                Assert.Equal(0, lLido.PTD.Sequencia);
                Assert.Equal(3, lLido.PDE.Sequencia);
                // PDD is never set here, so this checks that an untouched paw still reads back as
                // used.
                Assert.True(lLido.PDD.Utilizar);
                Assert.Equal("pata traseira direita fora", lLido.Texto);
            }
        }
    }
}

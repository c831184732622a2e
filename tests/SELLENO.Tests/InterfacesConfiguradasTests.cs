/*
 * Checks that a saved interface list round-trips through Interfaces.xml. Two entries are saved to
 * a fresh temp folder, and the raw file is checked for the language-independent keys. A new
 * collection loaded from the same folder must show the localized names again, along with the
 * derived interface types, looked up by port.
 */
using System.IO;
using SELLENO.Classes_Config;
using Xunit;

namespace SELLENO.Tests
{
    public class InterfacesConfiguradasTests
    {
        /// <summary>
        /// Nome da interface como a lista de interfaces das configurações o mostra
        /// </summary>
        private static string Nome(string Variavel)
        {
            return SELLENO.Idiomas.Idiomas.RetornaMensagem(Variavel, typeof(SELLENO.Idiomas.Configuracoes.Mensagens));
        }

        [Fact]
        public void InterfacesXmlGuardaAChaveEVoltaComONomeEOTipo()
        {
            // The trailing separator is needed because the folder is joined to file names by plain
            // concatenation, as the read of lPasta + "Interfaces.xml" shows.
            string lPasta = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(lPasta);

            ColecaoInterface lSalvar = new ColecaoInterface();
            DadosInterface lGas = new DadosInterface();
            lGas.Interface = Nome("medidorgas");
            lGas.Porta = "HID1";
            lGas.Modelo = "gas0502";
            lGas.Comunicacao = "hidgas05";
            lSalvar.Add(lGas);
            DadosInterface lManual = new DadosInterface();
            lManual.Interface = Nome("medidorpressao");
            lManual.Porta = "COM3";
            lManual.Manual = true;
            lSalvar.Add(lManual);
            lSalvar.Salvar(lPasta);

            // O arquivo guarda a chave, não o nome no idioma corrente
            string lTexto = File.ReadAllText(lPasta + "Interfaces.xml");
            Assert.Contains(">medidorgas<", lTexto);
            Assert.Contains(">medidorpressao<", lTexto);

            ColecaoInterface lCarregar = new ColecaoInterface();
            lCarregar.Carregar(lPasta);
            Assert.Equal(2, lCarregar.Count);
            Assert.Equal(Nome("medidorgas"), lCarregar["HID1"].Interface);
            // The type is derived on load: medidorgas gives MedidorGas, and the manual
            // medidorpressao entry gives Amplificador.
            Assert.Equal(TratarInterfaces.e_TiposInterfaces.MedidorGas, lCarregar["HID1"].TipoInterface);
            Assert.Equal(Nome("medidorpressao"), lCarregar["COM3"].Interface);
            Assert.Equal(TratarInterfaces.e_TiposInterfaces.Amplificador, lCarregar["COM3"].TipoInterface);
            Assert.True(lCarregar["COM3"].Manual);

            Directory.Delete(lPasta, true);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Interfaces;
using SELLENO.Classes_Gerais;
using Xunit;

// Os testes rodam um de cada vez: a listagem chama Application.DoEvents numa thread de teste, e no
// Mono isso ao mesmo tempo que outro teste carrega as suas classes derrubou o processo de teste
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SELLENO.Tests
{
    /// <summary>
    /// Os trabalhos que falam com os dispositivos HID, com os dispositivos simulados ligados pelo
    /// arquivo de SELLENO_HID (uma variável do processo)
    /// </summary>
    public class DispositivosHIDTests : IDisposable
    {
        private readonly string _Arquivo = Path.GetTempFileName();

        public DispositivosHIDTests()
        {
            Environment.SetEnvironmentVariable("SELLENO_HID", _Arquivo);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SELLENO_HID", null);
            File.Delete(_Arquivo);
        }

        /// <summary>
        /// Liga os dispositivos das linhas dadas (e desliga os outros)
        /// </summary>
        private void Ligar(params string[] Linhas)
        {
            File.WriteAllLines(_Arquivo, Linhas);
        }

        /// <summary>
        /// Lista as interfaces a cada passada, como o timer de Principal, até a condição valer
        /// </summary>
        private static void ListarAte(ClasseGeralTesteInterfaces Interfaces, Func<bool> Condicao)
        {
            Stopwatch lRelogio = Stopwatch.StartNew();
            while (!Condicao())
            {
                Assert.True(lRelogio.Elapsed.TotalSeconds < 20, "a listagem não chegou ao estado esperado");
                Interfaces.ListarInterfaces();
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// A interface do tipo dado, depois de listar até todas as ligadas estarem prontas (OK)
        /// </summary>
        private static clDadosInterfaceSELLENO Encontrar(ClasseGeralTesteInterfaces Interfaces, int Total, string Tipo)
        {
            ListarAte(Interfaces, delegate
            {
                return Interfaces.Interfaces.Count == Total && Interfaces.Interfaces.TrueForAll(delegate (DadosInterface lInterface) { return lInterface.Estatus == DadosInterface.e_EstatusInterfaces.OK; });
            });
            return (clDadosInterfaceSELLENO)Interfaces.Interfaces.Find(delegate (DadosInterface lInterface) { return lInterface.Interface == Tipo; });
        }

        [Fact]
        public void DispositivosLigadosViramHIDnEODesligadoSai()
        {
            Ligar("amplificador AECAD04H", "goniometro");
            using (ClasseGeralTesteInterfaces lInterfaces = new ClasseGeralTesteInterfaces(new clInterfaceSELLENO()))
            {
                List<string> lRemovidas = new List<string>();
                lInterfaces.InterfaceRemovida += delegate (DadosInterface Interface) { lRemovidas.Add(Interface.Porta); };

                clDadosInterfaceSELLENO lAmplificador = Encontrar(lInterfaces, 2, Idiomas.Configuracoes.Mensagens.amplificador);
                Assert.Equal("HID1", lAmplificador.Porta);
                Assert.Equal("AECAD04H", lAmplificador.Modelo);
                Assert.Equal("4", lAmplificador.Canais);
                Assert.Equal("hidamp01", lAmplificador.Comunicacao);
                Assert.Equal(3, lAmplificador.VersaoFirmware);
                Assert.True(lAmplificador.Hibrido);
                Assert.Matches("^[0-9]{14}$", lAmplificador.Serial);

                // O goniômetro não manda o número de série na configuração: vem do 'S'
                clDadosInterfaceSELLENO lGoniometro = Encontrar(lInterfaces, 2, Idiomas.Configuracoes.Mensagens.goniometro);
                Assert.Equal("HID2", lGoniometro.Porta);
                Assert.Equal("EG02", lGoniometro.Modelo);
                Assert.Equal("2", lGoniometro.Canais);
                Assert.Matches("^[0-9]{14}$", lGoniometro.Serial);
                Assert.NotEqual(lAmplificador.Serial, lGoniometro.Serial);

                Ligar("goniometro");
                ListarAte(lInterfaces, delegate { return lRemovidas.Count > 0; });
                Assert.Equal(new[] { "HID1" }, lRemovidas);
                Assert.Equal("HID2", Assert.Single(lInterfaces.Interfaces).Porta);
            }
        }
    }
}

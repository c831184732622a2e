/*
 * Runs the interface search, the settings screen and serial acquisition against a simulated
 * amplifier on a pseudo-terminal. PortaSerialSimulada uses socat to create a linked pair of
 * terminals, with one end named COM9 for the program and the other for the Amplificador simulator,
 * and the Portas service is pointed at that folder. Tests poll ListarInterfaces through Buscar
 * until the expected state appears, since results show up only over several listing rounds. Nested
 * using blocks dispose the simulator, service and port in reverse order.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AmplificadorSerial;
using Interfaces;
using Lista;
using SELLENO.Classes_Gerais;
using SELLENO.Comunicacao;
using SELLENO.Formularios.Ferramentas.Configuracoes;
using ServicosSeriais;
using Xunit;

namespace SELLENO.Tests
{
    /// <summary>
    /// A porta serial COM9 de uma pasta própria: um par de pseudoterminais do socat, com a ponta do
    /// equipamento livre para o amplificador simulado
    /// </summary>
    internal class PortaSerialSimulada : IDisposable
    {
        /// <summary>
        /// A Guid in "N" format gives each instance its own folder, so two instances never share a
        /// COM9 link.
        /// </summary>
        public readonly string Pasta = Path.Combine(Path.GetTempPath(), "serial-" + Guid.NewGuid().ToString("N"));
        private readonly Process _Socat;

        public PortaSerialSimulada()
        {
            Directory.CreateDirectory(Pasta);
            // raw,echo=0 passes bytes through unchanged and turns off echo on both ends. Each
            // link= names a symlink to one end of the pair.
            _Socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Pasta + "/COM9 pty,raw,echo=0,link=" + PontaEquipamento) { UseShellExecute = false });
            // Waits up to 50 × 100 ms = 5 s for both links to appear; after that the constructor
            // returns either way.
            for (int i = 0; i < 50 && !(File.Exists(Pasta + "/COM9") && File.Exists(PontaEquipamento)); i++)
                Thread.Sleep(100);
        }

        public string PontaEquipamento
        {
            get { return Pasta + "/amplificador"; }
        }

        public void Dispose()
        {
            // socat is stopped and waited for first, then the folder holding both links is
            // removed.
            _Socat.Kill();
            _Socat.WaitForExit();
            Directory.Delete(Pasta, true);
        }
    }

    [Collection("Formularios")]
    public class InterfacesSeriaisTests
    {
        /// <summary>
        /// Repete a busca de interfaces, como o relógio da tela principal, até a condição valer
        /// </summary>
        private static bool Buscar(ClasseGeralTesteInterfaces Interfaces, Func<bool> Condicao, int Vezes = 100)
        {
            // With the default of 100 rounds and 100 ms sleeps, the wait is about 10 s plus
            // listing time. DoEvents runs before the check so that posted screen updates are
            // visible to it.
            for (int i = 0; i < Vezes; i++)
            {
                Interfaces.ListarInterfaces();
                Application.DoEvents();
                if (Condicao())
                    return true;
                Thread.Sleep(100);
            }
            return false;
        }

        [Fact]
        public void BuscaTrazOAmplificadorSerialQueOServicoAchou()
        {
            using (PortaSerialSimulada lPorta = new PortaSerialSimulada())
            using (new Amplificador(lPorta.PontaEquipamento, "AECAD04", "Pic10+"))
            using (new Portas(lPorta.Pasta))
            {
                ClasseGeralTesteInterfaces lInterfaces = new ClasseGeralTesteInterfaces(new clInterfaceSELLENO());
                // The wait also requires a model, because COM9 can be listed while its model is
                // still empty.
                Assert.True(Buscar(lInterfaces, () => lInterfaces.ExisteInterface("COM9") && lInterfaces.RetornarDadosInterface("COM9").Modelo != ""));

                clDadosInterfaceSELLENO lDados = (clDadosInterfaceSELLENO)lInterfaces.RetornarDadosInterface("COM9");
                Assert.Equal(Idiomas.Configuracoes.Mensagens.amplificador, lDados.Interface);
                Assert.Equal("AECAD04", lDados.Modelo);
                Assert.Equal("Pic10+", lDados.Comunicacao);
                Assert.Equal("4", lDados.Canais);
                Assert.Equal("9600", lDados.Baudrate);
                Assert.Equal(DadosInterface.e_EstatusInterfaces.OK, lDados.Estatus);
                lInterfaces.Dispose();
            }
        }

        [Fact]
        public void SemOsServicosABuscaSegueSemEsperar()
        {
            ClasseGeralTesteInterfaces lInterfaces = new ClasseGeralTesteInterfaces(new clInterfaceSELLENO());
            Stopwatch lTempo = Stopwatch.StartNew();
            lInterfaces.ListarInterfaces();
            lInterfaces.ListarInterfaces();
            // With no service running, two listings must finish within a second, with nothing left
            // processing and no interface found.
            Assert.InRange(lTempo.ElapsedMilliseconds, 0, 1000);
            Assert.False(lInterfaces.ManipuladorInterfaces.Processando);
            Assert.Empty(lInterfaces.Interfaces);
            lInterfaces.Dispose();
        }

        [Fact]
        public void SetarAutomaticoAchaOAmplificadorLigadoDepoisDoTeste()
        {
            using (PortaSerialSimulada lPorta = new PortaSerialSimulada())
            using (new Portas(lPorta.Pasta))
            {
                ClasseGeralTesteInterfaces lInterfaces = new ClasseGeralTesteInterfaces(new clInterfaceSELLENO());
                Configuracoes lConfiguracoes = new Configuracoes(lInterfaces);
                lConfiguracoes.Show();
                ctrlLista lLista = (ctrlLista)lConfiguracoes.Controls.Find("lvListaInterfaces", true)[0];
                // Finds the settings row whose third column holds the port name; the fourth column
                // holds the model.
                Func<ctrlItens> lLinha = () => lLista.Items.Cast<ctrlItens>().FirstOrDefault(lItem => lItem.SubItems[2].Text == "COM9");

                // A porta foi testada sem nada ligado nela
                Assert.True(Buscar(lInterfaces, () => lLinha() != null && lInterfaces.RetornarDadosInterface("COM9").Estatus == DadosInterface.e_EstatusInterfaces.Testado));
                using (new Amplificador(lPorta.PontaEquipamento, "AECAD04", "Pic10+"))
                {
                    // Runs five plain listings with the amplifier attached. The empty model column
                    // afterwards shows that listing alone does not fill in a port already marked
                    // Testado.
                    Buscar(lInterfaces, () => false, 5);
                    Assert.Equal("", lLinha().SubItems[3].Text);

                    ((TabControl)lConfiguracoes.Controls.Find("tabControl1", true)[0]).SelectedTab = (TabPage)lConfiguracoes.Controls.Find("tbEntradas", true)[0];
                    // The Entradas tab is brought to the front and the COM9 row is selected before
                    // the click, which acts on the selected row.
                    lLinha().Selected = true;
                    ((Button)lConfiguracoes.Controls.Find("bSetarAutomatico", true)[0]).PerformClick();
                    // Only after the click does the model column show AECAD04.
                    Assert.True(Buscar(lInterfaces, () => lLinha().SubItems[3].Text == "AECAD04"));
                }
                lConfiguracoes.Close();
                lInterfaces.Dispose();
            }
        }

        [Fact]
        public void AquisicaoSerialConfereOModeloELeOsCanaisDoAmplificador()
        {
            string lPastaAtual = Environment.CurrentDirectory;
            using (PortaSerialSimulada lPorta = new PortaSerialSimulada())
            using (new Amplificador(lPorta.PontaEquipamento, "AECAD04", "Pic10+"))
            using (new Portas(lPorta.Pasta))
            {
                // O programa abre a porta pelo nome, na pasta de onde foi iniciado
                Environment.CurrentDirectory = lPorta.Pasta;
                try
                {
                    Comunicacao.Comunicacao lComunicacao = new Comunicacao.Comunicacao(false);
                    // Two channels are in use, with buffers for both. The model AECAD04F differs
                    // from the AECAD04 the service reports, so the first start must fail the
                    // compatibility check.
                    DadosComunicacao lDados = new DadosComunicacao() { Porta = "COM9", BaudRate = 9600, QNDCanais = 2, Modelo = "AECAD04F" };
                    lDados.CanaisUtilizados[0] = lDados.CanaisUtilizados[1] = true;
                    lDados.IniciarBufferGeral(2);
                    ((IList)lComunicacao).Add(lDados);

                    // O serviço diz que na COM9 está um AECAD04, não o modelo configurado
                    lDados.Comunicacao = new SerialRS232(lDados);
                    lComunicacao.Iniciar(null);
                    Assert.Equal(Idiomas.Comunicacao.Mensagens.errocompatibilidade, lDados.Comunicacao.MensagemErro);

                    lDados.Modelo = "AECAD04";
                    lDados.Comunicacao = new SerialRS232(lDados);
                    lComunicacao.Iniciar(null);
                    // About 1.2 s of data is collected before Ler and Parar; at that length, each
                    // channel must hold 600 to 2000 samples.
                    Thread.Sleep(1200);
                    lComunicacao.Ler();
                    lComunicacao.Parar();
                    for (int lCanal = 1; lCanal <= 2; lCanal++)
                    {
                        double[] lValores = lDados.LerValoresCanal(lCanal);
                        Assert.InRange(lValores.Length, 600, 2000);
                        // Each channel's samples must reach a low between 0.5 and 1.2 and a high
                        // between 3.8 and 4.5.
                        Assert.InRange(lValores.Min(), 0.5, 1.2);
                        Assert.InRange(lValores.Max(), 3.8, 4.5);
                    }
                }
                finally
                {
                    // Restored in finally so that a failed assert does not leave later tests
                    // resolving port names in a temp folder that Dispose deletes.
                    Environment.CurrentDirectory = lPastaAtual;
                }
            }
        }
    }
}

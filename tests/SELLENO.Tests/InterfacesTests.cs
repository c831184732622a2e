/*
 * Checks that tab-separated serial-port lines become interface entries, and that a later pass
 * drops entries no longer listed. It raises the removal event for each dropped entry. Each round
 * calls Processar and then IniciarProcessamento. A minimal subclass of the abstract base keeps
 * model handling out of the way.
 */
using System.Collections.Generic;
using Interfaces;
using Xunit;

namespace SELLENO.Tests
{
    public class InterfacesTests
    {
        /// <summary>
        /// A menor derivada da classe abstrata, sem modelos conhecidos
        /// </summary>
        private class InterfacesSeriais : Interfaces.Interfaces
        {
            public InterfacesSeriais() : base(new string[0]) { }
            protected override bool ProcessarInterface(byte[] Configuracao, string Texto, DadosInterface Interface, ref bool PedirSerial) { return false; }
            public override USB.USBInterface.s_Filtro[] RetornarFiltros() { return new USB.USBInterface.s_Filtro[0]; }
            protected override string RetornarInterface(string Variavel) { return Variavel; }
        }

        [Fact]
        public void ListaSerialViraInterfacesERemoveAsQueSaem()
        {
            InterfacesSeriais lInterfaces = new InterfacesSeriais();
            List<string> lRemovidas = new List<string>();
            // Records removed ports in event order, so the last assertion checks both which ports
            // left and their sequence.
            lInterfaces.ListaInterfaces.InterfaceRemovida += delegate (DadosInterface Interface) { lRemovidas.Add(Interface.Porta); };

            // Four lines, one without tabs, which the assertions expect to yield three entries
            // with statuses Testado, Usada and Testando.
            lInterfaces.Processar("COM3\tamp_1004\t9600\ttestado\r\nsem tabulacao\r\nCOM4\tamp\t115200\temuso\r\nCOM5\tamp\t19200\ttestando");
            lInterfaces.IniciarProcessamento();

            ColecaoInterfaces lLista = lInterfaces.ListaInterfaces;
            Assert.Equal(3, lLista.Count);
            Assert.Equal("COM3", lLista[0].Porta);
            Assert.Equal(DadosInterface.e_EstatusInterfaces.Testado, lLista[0].Estatus);
            Assert.Equal("", lLista[0].Baudrate);
            Assert.Equal(DadosInterface.e_EstatusInterfaces.Usada, lLista[1].Estatus);
            Assert.Equal(DadosInterface.e_EstatusInterfaces.Testando, lLista[2].Estatus);
            Assert.Equal("19200", lLista[2].Baudrate);

            // Only COM4 remains listed, so the same collection instance should shrink to it.
            lInterfaces.Processar("COM4\tamp\t115200\temuso");
            lInterfaces.IniciarProcessamento();

            Assert.Equal(1, lLista.Count);
            Assert.Equal("COM4", lLista[0].Porta);
            Assert.Equal(new[] { "COM3", "COM5" }, lRemovidas);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Interfaces;
using SELLENO.Classes_Config;
using SELLENO.Classes_Gerais;
using SELLENO.Comunicacao;
using DadosInterface = Interfaces.DadosInterface;
using Xunit;

namespace SELLENO.Tests
{
    /// <summary>
    /// Os trabalhos que falam com os dispositivos HID, com os dispositivos simulados ligados pelo
    /// arquivo de SELLENO_HID (uma variável do processo)
    /// </summary>
    public class DispositivosHIDTests : IDisposable
    {
        private readonly string _Arquivo = Path.GetTempFileName();

        /// <summary>
        /// A pasta de configurações como estava, para voltar a ela no fim
        /// </summary>
        private readonly Dictionary<string, byte[]> _Configuracoes = new Dictionary<string, byte[]>();

        public DispositivosHIDTests()
        {
            Environment.SetEnvironmentVariable("SELLENO_HID", _Arquivo);
            foreach (string lArquivo in Directory.GetFiles(UsoGeral.RetornarPastaConfiguracoes()))
                _Configuracoes.Add(lArquivo, File.ReadAllBytes(lArquivo));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SELLENO_HID", null);
            File.Delete(_Arquivo);
            foreach (string lArquivo in Directory.GetFiles(UsoGeral.RetornarPastaConfiguracoes()))
                if (!_Configuracoes.ContainsKey(lArquivo))
                    File.Delete(lArquivo);
            foreach (KeyValuePair<string, byte[]> lArquivo in _Configuracoes)
                File.WriteAllBytes(lArquivo.Key, lArquivo.Value);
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

        /// <summary>
        /// Configura como a tela de configurações salva (Interfaces.xml e um gráfico por canal na
        /// taxa dada) e carrega e inicia a comunicação como a aquisição faz
        /// </summary>
        private static SELLENO.Comunicacao.Comunicacao Adquirir(ClasseGeralTesteInterfaces Interfaces, clDadosInterfaceSELLENO Interface, int Canais, string Taxa)
        {
            string lPasta = UsoGeral.RetornarPastaConfiguracoes();
            ColecaoInterface lConfiguradas = new ColecaoInterface();
            Classes_Config.DadosInterface lConfigurada = new Classes_Config.DadosInterface(Interface.Interface, Interface.Porta, Interface.Modelo, Interface.Comunicacao, 0, 0);
            lConfigurada.Serie = Interface.Serial;
            lConfiguradas.Add(lConfigurada);
            lConfiguradas.Salvar(lPasta);
            ColecaoPlotagem lPlotagem = new ColecaoPlotagem();
            for (int lCanal = 1; lCanal <= Canais; lCanal++)
            {
                DadosPlotagem lGrafico = new DadosPlotagem();
                lGrafico.Grafico = lCanal - 1;
                lGrafico.Origem = Interface.Porta;
                lGrafico.Canal = lCanal.ToString();
                lGrafico.Taxa = Taxa;
                lGrafico.Calculo = "";
                lGrafico.Unidade = "";
                lPlotagem.Add(lGrafico);
            }
            lPlotagem.Salvar(lPasta);

            SELLENO.Comunicacao.Comunicacao lComunicacao = new SELLENO.Comunicacao.Comunicacao(false);
            ManualResetEvent lCarregado = new ManualResetEvent(false);
            lComunicacao.CarregamentoCompleto += delegate { lCarregado.Set(); };
            lComunicacao.Carregar();
            Assert.True(lCarregado.WaitOne(10000), "a comunicação não carregou");
            // A aquisição dá a lista de interfaces a cada ligação HID antes de iniciar
            ((HID)lComunicacao[0].Comunicacao).TesteInterfaces = Interfaces;
            lComunicacao.Iniciar(Interfaces);
            return lComunicacao;
        }

        /// <summary>
        /// Lê a comunicação a cada 100 ms, como o timer da aquisição, pelo tempo dado; os valores
        /// de cada canal
        /// </summary>
        private static List<double>[] Ler(SELLENO.Comunicacao.Comunicacao Comunicacao, int Canais, int Milissegundos)
        {
            List<double>[] lValores = new List<double>[Canais];
            for (int i = 0; i < Canais; i++)
                lValores[i] = new List<double>();
            for (int lTempo = 0; lTempo < Milissegundos; lTempo += 100)
            {
                Thread.Sleep(100);
                Comunicacao.Ler();
                for (int i = 0; i < Canais; i++)
                    lValores[i].AddRange(Comunicacao[0].LerValoresCanal(i + 1));
            }
            return lValores;
        }

        private static double Faixa(List<double> Valores)
        {
            Valores.Sort();
            return Valores[Valores.Count - 1] - Valores[0];
        }

        [Fact]
        public void AmostrasDoAmplificadorChegamPeloHIDEmCadaCanal()
        {
            Ligar("amplificador AECAD04H");
            using (ClasseGeralTesteInterfaces lInterfaces = new ClasseGeralTesteInterfaces(new clInterfaceSELLENO()))
            {
                clDadosInterfaceSELLENO lAmplificador = Encontrar(lInterfaces, 1, Idiomas.Configuracoes.Mensagens.amplificador);
                using (SELLENO.Comunicacao.Comunicacao lComunicacao = Adquirir(lInterfaces, lAmplificador, 4, "1000 Hz"))
                {
                    Assert.IsType<HID>(lComunicacao[0].Comunicacao);
                    List<double>[] lValores = Ler(lComunicacao, 4, 1500);
                    lComunicacao.Parar();

                    // Senos em volts em torno de 1,65 V, cada canal com a sua amplitude (modo de
                    // pressão: 0,5·(0,3 + 0,15·n) V)
                    for (int lCanal = 1; lCanal <= 4; lCanal++)
                    {
                        List<double> lCanalValores = lValores[lCanal - 1];
                        Assert.True(lCanalValores.Count > 1000, "poucas amostras no canal " + lCanal);
                        double lAmplitude = 0.5 * (0.3 + 0.15 * lCanal);
                        Assert.All(lCanalValores, delegate (double Valor) { Assert.InRange(Valor, 1.64 - lAmplitude, 1.66 + lAmplitude); });
                    }
                    Assert.True(Faixa(lValores[3]) > Faixa(lValores[0]) + 0.1);
                }
            }
        }

        [Fact]
        public void VonFreyMandaAForcaEOsBotoes()
        {
            Ligar("von frey VONF01W");
            using (ClasseGeralTesteInterfaces lInterfaces = new ClasseGeralTesteInterfaces(new clInterfaceSELLENO()))
            {
                clDadosInterfaceSELLENO lVonFrey = Encontrar(lInterfaces, 1, Idiomas.Configuracoes.Mensagens.vonfrey);
                Assert.Equal("1", lVonFrey.Canais);
                using (SELLENO.Comunicacao.Comunicacao lComunicacao = Adquirir(lInterfaces, lVonFrey, 1, "1000 Hz"))
                {
                    List<HIDVonFrey.cli_EventoBotao.e_Botao> lBotoes = new List<HIDVonFrey.cli_EventoBotao.e_Botao>();
                    HIDVonFrey lHID = Assert.IsType<HIDVonFrey>(lComunicacao[0].Comunicacao);
                    lHID.onBotao += delegate (object Sender, HIDVonFrey.cli_EventoBotao Evento) { lock (lBotoes) lBotoes.Add(Evento.Botao); };

                    // Os botões do aparelho, um de cada vez
                    File.WriteAllText(_Arquivo + ".aceitar", "");
                    List<double>[] lValores = Ler(lComunicacao, 1, 1000);
                    File.WriteAllText(_Arquivo + ".resetar", "");
                    lValores[0].AddRange(Ler(lComunicacao, 1, 1000)[0]);
                    lComunicacao.Parar();

                    lock (lBotoes)
                        Assert.Equal(new List<HIDVonFrey.cli_EventoBotao.e_Botao> { HIDVonFrey.cli_EventoBotao.e_Botao.Aceitar, HIDVonFrey.cli_EventoBotao.e_Botao.Resetar }, lBotoes);
                    // Força de 1 ± 0,7 V em contagens de 12 bits de 3,3 V
                    Assert.True(lValores[0].Count > 1000);
                    Assert.All(lValores[0], delegate (double Valor) { Assert.InRange(Valor, 0.29, 1.71); });
                    Assert.True(Faixa(lValores[0]) > 0.2);
                }
            }
        }

        /// <summary>
        /// O último valor lido de cada canal
        /// </summary>
        private static double[] Ultimos(List<double>[] Valores)
        {
            double[] lUltimos = new double[Valores.Length];
            for (int i = 0; i < Valores.Length; i++)
                lUltimos[i] = Valores[i][Valores[i].Count - 1];
            return lUltimos;
        }

        [Fact]
        public void MedidorDeGasMandaOsGasesEAtendeBombaFluxoECalibracao()
        {
            Ligar("medidor gas GAS06O2");
            using (ClasseGeralTesteInterfaces lInterfaces = new ClasseGeralTesteInterfaces(new clInterfaceSELLENO()))
            {
                clDadosInterfaceSELLENO lMedidor = Encontrar(lInterfaces, 1, Idiomas.Configuracoes.Mensagens.medidorgas);
                Assert.Equal("hidgas05", lMedidor.Comunicacao);
                using (SELLENO.Comunicacao.Comunicacao lComunicacao = Adquirir(lInterfaces, lMedidor, 6, "10 Hz"))
                {
                    HIDMedidorGas lHID = Assert.IsType<HIDMedidorGas>(lComunicacao[0].Comunicacao);
                    // O2, fluxo, VO2, CO2, VCO2 e RER de uma câmara com 1 L/min
                    double[] lGases = Ultimos(Ler(lComunicacao, 6, 600));
                    Assert.InRange(lGases[0], 19.5, 20.0);
                    Assert.Equal(1000, lGases[1]);
                    Assert.InRange(lGases[2], 7, 13);
                    Assert.InRange(lGases[3], 0.6, 1.2);
                    Assert.InRange(lGases[5], 0.79, 0.91);
                    Assert.True(lHID.Bomba);
                    Assert.Equal(1, lHID.FluxoConfigurado);

                    // Os comandos da barra e das telas do analisador: fluxo de 2,5 L/min, bomba,
                    // calibração só com o ar ambiente (O2 10001)
                    ClasseBase.EscreverValoresHandler lEscrever = lComunicacao.VincularEscreverValores(lMedidor.Porta);
                    lEscrever(new byte[] { (byte)'F', 0, 250 });
                    lEscrever(new byte[] { (byte)'V', 0x27, 0x11, 0, 0 });
                    lEscrever(new byte[] { (byte)'L' });
                    lEscrever(new byte[] { (byte)'M' });
                    Assert.InRange(Ultimos(Ler(lComunicacao, 6, 500))[1], 2499, 2501);
                    Assert.Equal(2.5f, lHID.FluxoConfigurado);
                    Assert.False(lHID.PossuiGasReferencia);
                    Assert.Equal(HIDMedidorGas.e_EstatusMedidorGas.Calibrando, lHID.EstatusMedidor);
                    lEscrever(new byte[] { (byte)'B' });
                    Assert.Equal(0, Ultimos(Ler(lComunicacao, 6, 500))[1]);
                    Assert.False(lHID.Bomba);
                    lComunicacao.Parar();
                }
            }
        }

        [Fact]
        public void GoniometroMandaOAnguloQueOsComandosMovem()
        {
            Ligar("goniometro EG02");
            using (ClasseGeralTesteInterfaces lInterfaces = new ClasseGeralTesteInterfaces(new clInterfaceSELLENO()))
            {
                clDadosInterfaceSELLENO lGoniometro = Encontrar(lInterfaces, 1, Idiomas.Configuracoes.Mensagens.goniometro);
                using (SELLENO.Comunicacao.Comunicacao lComunicacao = Adquirir(lInterfaces, lGoniometro, 2, "50 Hz"))
                {
                    Assert.IsType<HIDGoniometro>(lComunicacao[0].Comunicacao);
                    ClasseBase.EscreverValoresHandler lEscrever = lComunicacao.VincularEscreverValores(lGoniometro.Porta);
                    // O braço começa em 90 graus, oscilando 3 graus; o canal 2 sai da média de 10
                    // valores de HIDGoniometro, que começa em 0
                    List<double>[] lValores = Ler(lComunicacao, 2, 500);
                    Assert.All(lValores[0], delegate (double Valor) { Assert.InRange(Valor, 86.5, 93.5); });
                    Assert.All(lValores[1].GetRange(20, lValores[1].Count - 20), delegate (double Valor) { Assert.InRange(Valor, 1.45, 3.55); });

                    // O ângulo pedido pela tela do goniômetro e depois dez pulsos para baixo
                    lEscrever(new byte[] { 120 });
                    Assert.InRange(Ultimos(Ler(lComunicacao, 2, 1500))[0], 116.5, 123.5);
                    for (int i = 0; i < 10; i++)
                        lEscrever(new byte[] { 0 });
                    Assert.InRange(Ultimos(Ler(lComunicacao, 2, 800))[0], 106.5, 113.5);
                    lComunicacao.Parar();
                }
            }
        }

        [Fact]
        public void EspirometroMandaOFluxo()
        {
            Ligar("espirometro ES01");
            using (ClasseGeralTesteInterfaces lInterfaces = new ClasseGeralTesteInterfaces(new clInterfaceSELLENO()))
            {
                clDadosInterfaceSELLENO lEspirometro = Encontrar(lInterfaces, 1, Idiomas.Configuracoes.Mensagens.espirometro);
                using (SELLENO.Comunicacao.Comunicacao lComunicacao = Adquirir(lInterfaces, lEspirometro, 1, "1000 Hz"))
                {
                    Assert.Equal(TratarInterfaces.e_TiposInterfaces.Espirometro, lComunicacao[0].TipoInterface);
                    List<double>[] lValores = Ler(lComunicacao, 1, 1500);
                    lComunicacao.Parar();
                    // Respiração: 2,5 ± 1,5 V em contagens de 10 bits de 5 V (firmware 1)
                    Assert.True(lValores[0].Count > 1000);
                    Assert.All(lValores[0], delegate (double Valor) { Assert.InRange(Valor, 0.99, 4.01); });
                    Assert.True(Faixa(lValores[0]) > 0.5);
                }
            }
        }

        [Fact]
        public void SensorDeMovimentacaoMandaOsSensoresEAtendeATelaDeConfiguracao()
        {
            Ligar("sensor mov SENSMOV04");
            using (ClasseGeralTesteInterfaces lInterfaces = new ClasseGeralTesteInterfaces(new clInterfaceSELLENO()))
            {
                clDadosInterfaceSELLENO lSensor = Encontrar(lInterfaces, 1, Idiomas.Configuracoes.Mensagens.sensormov);
                Assert.Equal("4", lSensor.Canais);
                using (SELLENO.Comunicacao.Comunicacao lComunicacao = Adquirir(lInterfaces, lSensor, 6, "10 Hz"))
                {
                    HIDSensorMovimentacao lHID = Assert.IsType<HIDSensorMovimentacao>(lComunicacao[0].Comunicacao);
                    // Quatro sensores presentes (50 ± 30); os canais 5 e 6 não têm sensor
                    List<double>[] lValores = Ler(lComunicacao, 6, 1000);
                    lComunicacao.Parar();
                    for (int i = 0; i < 4; i++)
                        Assert.All(lValores[i], delegate (double Valor) { Assert.InRange(Valor, 20, 80); });
                    Assert.Equal(HIDSensorMovimentacao.e_StatusSensores.Conectado, lHID.StatusSensores[3]);
                    Assert.Equal(HIDSensorMovimentacao.e_StatusSensores.Desconectado_SELLENO, lHID.StatusSensores[4]);

                    // A tela do sensor, sem aquisição: estado, modo de configuração e endereço
                    List<string> lRespostas = new List<string>();
                    lHID.onStatusReceived += delegate (object Sender, HIDSensorMovimentacao.e_StatusSensores[] Estatus) { lock (lRespostas) lRespostas.Add(string.Join(",", Estatus)); };
                    lHID.onChangeAddress += delegate (object Sender, bool Alterado) { lock (lRespostas) lRespostas.Add("endereço " + Alterado); };
                    lHID.ModoStatus = true;
                    lHID.Iniciar();
                    lHID.GetStatus();
                    lHID.TrocarEndereco(6);
                    lHID.ModoConfiguracao(true);
                    lHID.TrocarEndereco(6);
                    lHID.GetStatus();
                    Thread.Sleep(500);
                    lHID.ModoConfiguracao(false);
                    lHID.Parar();
                    lock (lRespostas)
                        Assert.Equal(new List<string>
                        {
                            "Conectado,Conectado,Conectado,Conectado,Desconectado,Desconectado,Desconectado,Desconectado",
                            "endereço False",
                            "endereço True",
                            "Conectado,Conectado,Conectado,Conectado,Desconectado,Conectado,Desconectado,Desconectado"
                        }, lRespostas);
                }
            }
        }

        [Fact]
        public void ChaveadorMetabolicoAbreAsValvulasDoModelo()
        {
            Ligar("chv metabolico CHVMET08");
            using (ClasseGeralTesteInterfaces lInterfaces = new ClasseGeralTesteInterfaces(new clInterfaceSELLENO()))
            {
                clDadosInterfaceSELLENO lChaveador = Encontrar(lInterfaces, 1, Idiomas.Configuracoes.Mensagens.chvmetabolico);
                // Como a aquisição faz quando o chaveador aparece e quando ele sai
                ChaveadorMetabolico lComunicacao = new ChaveadorMetabolico(lChaveador.Modelo, lChaveador.InformacaoUSB);
                lComunicacao.TesteInterfaces = lInterfaces;
                lComunicacao.Iniciar();
                Assert.Equal(8, lComunicacao.TotalCanais);
                Assert.True(lComunicacao.AbrirValvula(0));
                Assert.True(lComunicacao.AbrirValvula(3));
                lComunicacao.Dispose();
            }
        }
    }
}

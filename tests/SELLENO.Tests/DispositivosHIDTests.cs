using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Interfaces;
using SELLENO.Classes_Config;
using SELLENO.Classes_Gerais;
using SELLENO.Classes_Gerais.BancoDados;
using SELLENO.Comunicacao;
using SELLENO.Formularios;
using SELLENO.Formularios.Aquisicao;
using SELLENO.Formularios.Calibracao;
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

        private readonly ConfiguracoesGuardadas _Configuracoes;

        public DispositivosHIDTests()
        {
            Environment.SetEnvironmentVariable("SELLENO_HID", _Arquivo);
            // As pastas de trabalho, como a partida do programa as cria
            UsoGeral.VerificarPastas();
            _Configuracoes = new ConfiguracoesGuardadas();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SELLENO_HID", null);
            File.Delete(_Arquivo);
            File.Delete(_Arquivo + ".ganho");
            _Configuracoes.Dispose();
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
        /// Configura como a tela de configurações salva: Interfaces.xml com o ganho dado e um
        /// gráfico por canal na taxa dada (a calibrar, o padrão)
        /// </summary>
        private static void Configurar(clDadosInterfaceSELLENO Interface, int Canais, string Taxa, byte Ganho)
        {
            string lPasta = UsoGeral.RetornarPastaConfiguracoes();
            ColecaoInterface lConfiguradas = new ColecaoInterface();
            Classes_Config.DadosInterface lConfigurada = new Classes_Config.DadosInterface(Interface.Interface, Interface.Porta, Interface.Modelo, Interface.Comunicacao, Ganho, 0);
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
        }

        /// <summary>
        /// Configura a interface e carrega e inicia a comunicação como a aquisição faz
        /// </summary>
        private static SELLENO.Comunicacao.Comunicacao Adquirir(ClasseGeralTesteInterfaces Interfaces, clDadosInterfaceSELLENO Interface, int Canais, string Taxa)
        {
            Configurar(Interface, Canais, Taxa, 0);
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
                // A 2400 Hz os quatro canais pedem mais pontos que a parte de cada um no buffer, e
                // cada canal segue recebendo amostras
                using (SELLENO.Comunicacao.Comunicacao lComunicacao = Adquirir(lInterfaces, lAmplificador, 4, "2400 Hz"))
                {
                    List<double>[] lValores = Ler(lComunicacao, 4, 1500);
                    lComunicacao.Parar();
                    Assert.All(lValores, delegate (List<double> Valores) { Assert.True(Valores.Count > 100); });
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


        /// <summary>
        /// Campo privado de uma tela ou classe do programa
        /// </summary>
        private static T Campo<T>(object Objeto, string Nome)
        {
            return (T)Objeto.GetType().GetField(Nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Objeto);
        }

        /// <summary>
        /// Atende a interface (e as janelas modais abertas nela) até a condição valer
        /// </summary>
        private static void Esperar(Func<bool> Condicao)
        {
            Stopwatch lRelogio = Stopwatch.StartNew();
            while (!Condicao())
            {
                Assert.True(lRelogio.Elapsed.TotalSeconds < 30, "a tela não chegou ao estado esperado");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// A cada 100 ms, também dentro das janelas modais, passa cada janela aberta à ação
        /// </summary>
        private static System.Windows.Forms.Timer Atender(Action<Form> Acao)
        {
            System.Windows.Forms.Timer lTimer = new System.Windows.Forms.Timer();
            lTimer.Interval = 100;
            lTimer.Tick += delegate
            {
                List<Form> lJanelas = new List<Form>();
                foreach (Form lJanela in Application.OpenForms)
                    lJanelas.Add(lJanela);
                foreach (Form lJanela in lJanelas)
                    Acao(lJanela);
            };
            lTimer.Start();
            return lTimer;
        }

        /// <summary>
        /// Responde as caixas de mensagem com a resposta dada
        /// </summary>
        private static System.Windows.Forms.Timer Responder(DialogResult Resposta)
        {
            return Atender(delegate (Form Janela)
            {
                if (Janela.GetType().FullName.Contains("MessageBox"))
                    Janela.DialogResult = Resposta;
            });
        }

        [Fact]
        public void PrincipalMandaOGanhoUmaVezPorConexao()
        {
            Ligar("amplificador AECAD04H");
            string lGanhos = _Arquivo + ".ganho";
            // A configuração de um ganho de força (o índice 1 num modelo híbrido) para o
            // amplificador, pelo seu número de série
            using (ClasseGeralTesteInterfaces lInterfaces = new ClasseGeralTesteInterfaces(new clInterfaceSELLENO()))
                Configurar(Encontrar(lInterfaces, 1, Idiomas.Configuracoes.Mensagens.amplificador), 1, "100 Hz", 1);

            // A janela principal aberta como Program.Main a abre, com a caixa de erro do banco
            // respondida; o seu timer lista as interfaces
            Principal lJanela;
            using (Responder(DialogResult.OK))
            {
                lJanela = new Principal();
                lJanela.Show();
            }
            ClasseGeralTesteInterfaces lListagem = lJanela.GetInterfaces;
            int lListagens = 0;
            lListagem.InterfacesAtualizadas += delegate { lListagens++; };

            // O amplificador anota cada 'G' que recebe: um só, por mais três listagens
            Esperar(delegate { return File.Exists(lGanhos); });
            int lAte = lListagens + 3;
            Esperar(delegate { return lListagens >= lAte; });
            Assert.Equal(new[] { "G 1" }, File.ReadAllLines(lGanhos));

            // Tirado e posto de novo: nova conexão, novo envio
            Ligar();
            Esperar(delegate { return lListagem.Interfaces.Count == 0; });
            Ligar("amplificador AECAD04H");
            Esperar(delegate { return File.ReadAllLines(lGanhos).Length > 1; });
            lAte = lListagens + 3;
            Esperar(delegate { return lListagens >= lAte; });
            Assert.Equal(new[] { "G 1", "G 1" }, File.ReadAllLines(lGanhos));
            lJanela.Close();
            lListagem.Dispose();
        }

        [Fact]
        public void CalibracaoTomaOZeroEAReferenciaESalvaOFatorDoCanal()
        {
            Ligar("amplificador AECAD04H");
            string lPasta = UsoGeral.RetornarPastaConfiguracoes();
            using (ClasseGeralTesteInterfaces lInterfaces = new ClasseGeralTesteInterfaces(new clInterfaceSELLENO()))
            {
                clDadosInterfaceSELLENO lAmplificador = Encontrar(lInterfaces, 1, Idiomas.Configuracoes.Mensagens.amplificador);
                Configurar(lAmplificador, 1, "100 Hz", 0);
                // Aqui o banco de dados não abre: a conexão mostra o erro e o log não grava
                Conexao lConexao;
                using (Responder(DialogResult.OK))
                    lConexao = new Conexao();

                Calibrar lTela = new Calibrar(lConexao, lInterfaces);
                Controles.Calibracao.Calibrar lPainel = Campo<Controles.Calibracao.Calibrar>(lTela, "calibrar1");
                Button lZerar = (Button)lPainel.Controls.Find("bBotao", true)[0];
                lTela.Show();

                // Ajustar: a faixa verde na parte de baixo do seno do canal 1 (1,65 ± 0,225 V)
                Campo<NumericUpDown>(lTela, "nudSensibilidade").Value = 1.5m;
                Campo<NumericUpDown>(lTela, "nudRange").Value = 0.08m;
                Campo<Button>(lTela, "bAjustar").PerformClick();
                DadosConfiguracoesGerais lGerais = new DadosConfiguracoesGerais();
                lGerais.Carregar();
                Assert.Equal(1.5, lGerais.Sensibilidade, 6);
                Assert.Equal(0.08, lGerais.Range, 6);

                // Zerar quando a leitura entra na faixa; a referência de 100 quando a leitura se
                // afasta 0,25 V do zero
                Esperar(delegate { return lZerar.Enabled; });
                using (System.Windows.Forms.Timer lAtender = Atender(delegate (Form Janela)
                {
                    Ganho lGanho = Janela as Ganho;
                    double lLeitura, lZero;
                    if (lGanho != null && double.TryParse(Campo<Label>(lGanho, "lLeitura").Text.Replace(" V", ""), out lLeitura)
                        && double.TryParse(Campo<Label>(lGanho, "lZero").Text.Replace(" V", ""), out lZero) && Math.Abs(lLeitura - lZero) >= 0.25)
                    {
                        Campo<NumericUpDown>(lGanho, "nudReferencia").Value = 100;
                        Campo<Button>(lGanho, "bOK").PerformClick();
                    }
                }))
                    lZerar.PerformClick();
                float lZeroTomado = lPainel.ValorZeroEmVolts;
                float lVolts = lPainel.ValorEmVolts;
                float lFator = lPainel.FatorGanho;
                Assert.Equal(100f, lPainel.PesoUtilizado);
                Assert.InRange(lZeroTomado, 1.41, 1.59);
                Assert.InRange(lVolts, 1.42, 1.88);
                // 100 por volt acima do zero (a leitura anda até 0,07 V entre o cálculo e a volta)
                Assert.InRange(lFator * (lVolts - lZeroTomado), 60, 140);

                // OK, com o sensor descarregado: oito linhas, a do canal com o fator e o zero de agora
                using (Responder(DialogResult.OK))
                    Campo<Button>(lTela, "bOK").PerformClick();
                ColecaoCalibracao lSalvas = new ColecaoCalibracao();
                lSalvas.Carregar(lPasta);
                Assert.Equal(8, lSalvas.Count);
                Assert.Equal("HID1", lSalvas[0].Interface);
                Assert.Equal(1, lSalvas[0].Canal);
                Assert.Equal(100f, lSalvas[0].CalibracaoReferencia);
                Assert.Equal(lFator, lSalvas[0].FatorGanho, 0.001f);
                Assert.Equal(lVolts, lSalvas[0].ValorEmVolts, 0.00001f);
                Assert.InRange(lSalvas[0].ValorZeroEmVolts, 1.42, 1.88);
                for (int i = 1; i < 8; i++)
                    Assert.Equal(0f, lSalvas[i].FatorGanho);

                // Aberta de novo, a tela traz a calibração; Resetar a apaga
                lTela = new Calibrar(lConexao, lInterfaces);
                lPainel = Campo<Controles.Calibracao.Calibrar>(lTela, "calibrar1");
                lTela.Show();
                Esperar(delegate { return lPainel.FatorGanho != 0; });
                Assert.Equal(lFator, lPainel.FatorGanho, 0.001f);
                using (Responder(DialogResult.Yes))
                    Campo<Button>(lTela, "bResetar").PerformClick();
                Assert.False(File.Exists(lPasta + "calibracao.xml"));
                Assert.Equal(0f, lPainel.FatorGanho);
                lTela.Close();
            }
        }

        [Fact]
        public void AceitarDaTelaGripPreencheAMaximaEMarcaAProximaPata()
        {
            Ligar("von frey VONF01W");
            using (ClasseGeralTesteInterfaces lInterfaces = new ClasseGeralTesteInterfaces(new clInterfaceSELLENO()))
            {
                clDadosInterfaceSELLENO lVonFrey = Encontrar(lInterfaces, 1, Idiomas.Configuracoes.Mensagens.vonfrey);
                Configurar(lVonFrey, 1, "25 Hz", 0);
                // A sequência padrão (PDE, PDD, PTE, PTD) sem a PTE
                DadosGrip lSequencia = new DadosGrip();
                lSequencia.PTE.Utilizar = false;
                lSequencia.Texto = "Rato";
                lSequencia.Salvar();

                // Fechada antes de carregar o aparelho
                frmGripStrainght lCedo = new frmGripStrainght(lInterfaces);
                lCedo.Show();
                lCedo.Close();

                frmGripStrainght lTela = new frmGripStrainght(lInterfaces);
                ListView lTabela = Campo<ListView>(lTela, "listView1");
                lTela.Show();
                Esperar(delegate { return Campo<ToolStripButton>(lTela, "mfIniciar").Enabled; });
                Campo<ToolStripButton>(lTela, "mfIniciar").PerformClick();
                Esperar(delegate { return Campo<bool>(lTela, "_Aquisitando"); });

                // Aceitar pela barra e duas vezes pelo botão do aparelho
                Campo<ToolStripButton>(lTela, "mfAceitar").PerformClick();
                Esperar(delegate { return lTabela.Items.Count == 1; });
                for (int lLinhas = 2; lLinhas <= 3; lLinhas++)
                {
                    Stopwatch lRelogio = Stopwatch.StartNew();
                    Esperar(delegate { return lRelogio.ElapsedMilliseconds > 1500; });
                    File.WriteAllText(_Arquivo + ".aceitar", "");
                    Esperar(delegate { return lTabela.Items.Count == lLinhas; });
                }
                Campo<ToolStripButton>(lTela, "mfParar").PerformClick();
                Esperar(delegate { return Campo<ToolStripButton>(lTela, "mfIniciar").Enabled; });

                // A mais nova em cima: PDD, PTD (a PTE fica de fora) e a volta à PDE; as duas
                // anteriores com a máxima da força desde o zero (1 ± 0,7 V)
                Assert.Equal("RatoPDE", lTabela.Items[0].SubItems[1].Text);
                Assert.Equal("RatoPTD", lTabela.Items[1].SubItems[1].Text);
                Assert.Equal("RatoPDD", lTabela.Items[2].SubItems[1].Text);
                Assert.Equal(2, lTabela.Items[0].SubItems.Count);
                for (int i = 1; i <= 2; i++)
                    Assert.InRange(double.Parse(lTabela.Items[i].SubItems[2].Text), 0, 1.8);

                // Iniciada de novo, cada aperto do botão do aparelho aceita uma vez só
                Campo<ToolStripButton>(lTela, "mfIniciar").PerformClick();
                Esperar(delegate { return Campo<bool>(lTela, "_Aquisitando"); });
                File.WriteAllText(_Arquivo + ".aceitar", "");
                Stopwatch lEspera = Stopwatch.StartNew();
                Esperar(delegate { return lEspera.ElapsedMilliseconds > 1500; });
                Assert.Equal(4, lTabela.Items.Count);
                Campo<ToolStripButton>(lTela, "mfParar").PerformClick();
                Esperar(delegate { return Campo<ToolStripButton>(lTela, "mfIniciar").Enabled; });
                lTela.Close();
            }
        }
    }
}

// Substituto dos serviços externos que o programa consulta por pipes nomeados: "avsprojetos", o
// testador de portas seriais que a busca de interfaces pergunta a cada segundo ("listar"), e
// "valrorix", que a SerialRS232 pergunta ao iniciar a aquisição ("listar", para conferir o modelo)
// e as configurações mandam testar de novo uma porta ("testar:<porta>").
//
// As portas seriais desta máquina têm aqui os nomes do Windows: cada COMn da pasta dada é uma
// ligação para um terminal (/dev/ttyS0, /dev/ttyUSB0 ou o pseudoterminal do amplificador
// simulado), e o programa, iniciado nessa pasta, abre a porta pelo mesmo nome. Cada porta nova é
// testada uma vez, numa thread: o teste pede a identificação ao equipamento como o programa a pede
// às interfaces USB ('P', que encerra a leitura, e depois 'Z'), em cada velocidade, até ter a
// resposta: a versão em 2 dígitos, o modelo em 10 caracteres e a comunicação em 10.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using NamedPipes.Server;

namespace ServicosSeriais
{
    /// <summary>
    /// As portas seriais, o equipamento achado em cada uma e os dois pipes que as informam
    /// </summary>
    public class Portas : IDisposable
    {
        /// <summary>
        /// Resultado do teste de uma porta: enquanto testa, "testando"; depois "testado", com o
        /// equipamento ("versão_modelo_comunicação") e a velocidade, ou vazios se nada respondeu
        /// </summary>
        private class clPorta
        {
            public string Estado = "testando";
            public string Dispositivo = "";
            public string Baudrate = "";
        }

        /// <summary>
        /// Velocidades tentadas, na ordem das do programa (Comunicacao.Geral.e_Baudrate)
        /// </summary>
        private static readonly int[] _Baudrates = new int[] { 9600, 19200, 28800, 38400, 57600, 115200, 230400, 460800, 691200, 921600 };

        private const int _TamanhoIdentificacao = 22;

        private string _Pasta;
        private Dictionary<string, clPorta> _Portas = new Dictionary<string, clPorta>();
        private Server _AvsProjetos;
        private Server _Valrorix;

        /// <summary>
        /// Testa as portas da pasta e põe os dois serviços no ar
        /// </summary>
        public Portas(string Pasta)
        {
            _Pasta = Pasta;
            Listar();
            _AvsProjetos = new Server("avsprojetos");
            _AvsProjetos.MessageReceived += Atender;
            _AvsProjetos.Start();
            _Valrorix = new Server("valrorix");
            _Valrorix.MessageReceived += Atender;
            _Valrorix.Start();
        }

        public void Dispose()
        {
            _AvsProjetos.Stop();
            _Valrorix.Stop();
        }

        private void Atender(PipeManager.ServerMessageReceived Mensagem)
        {
            if (Mensagem.Mensagem == "listar")
            {
                Mensagem.FeedBack = Listar();
            }
            else if (Mensagem.Mensagem.StartsWith("testar:"))
            {
                Testar(Mensagem.Mensagem.Substring("testar:".Length));
            }
        }

        /// <summary>
        /// Uma linha por porta, "porta\tequipamento\tvelocidade\testado", separadas por CRLF; tira
        /// as portas que sumiram e começa o teste das novas
        /// </summary>
        private string Listar()
        {
            lock (_Portas)
            {
                List<string> lPresentes = new List<string>();
                foreach (string lArquivo in Directory.GetFiles(_Pasta, "COM*"))
                {
                    if (File.Exists(lArquivo))
                        lPresentes.Add(Path.GetFileName(lArquivo));
                }
                foreach (string lPorta in new List<string>(_Portas.Keys))
                {
                    if (!lPresentes.Contains(lPorta))
                        _Portas.Remove(lPorta);
                }
                List<string> lLinhas = new List<string>();
                foreach (string lPorta in lPresentes)
                {
                    if (!_Portas.ContainsKey(lPorta))
                        Testar(lPorta);
                    clPorta lDados = _Portas[lPorta];
                    lLinhas.Add(lPorta + "\t" + lDados.Dispositivo + "\t" + lDados.Baudrate + "\t" + lDados.Estado);
                }
                return string.Join("\r\n", lLinhas.ToArray());
            }
        }

        /// <summary>
        /// Testa a porta de novo, se ela existe
        /// </summary>
        private void Testar(string Porta)
        {
            if (!File.Exists(Path.Combine(_Pasta, Porta)))
                return;
            clPorta lDados = new clPorta();
            lock (_Portas)
            {
                _Portas[Porta] = lDados;
            }
            Thread lTeste = new Thread(delegate () { Identificar(Porta, lDados); });
            lTeste.IsBackground = true;
            lTeste.Start();
        }

        private void Identificar(string Porta, clPorta Dados)
        {
            string lDispositivo = "";
            string lBaudrate = "";
            foreach (int lVelocidade in _Baudrates)
            {
                string lResposta = PedirIdentificacao(Path.Combine(_Pasta, Porta), lVelocidade);
                if (lResposta.Length == _TamanhoIdentificacao && char.IsDigit(lResposta[0]) && char.IsDigit(lResposta[1]))
                {
                    lDispositivo = lResposta.Substring(0, 2) + "_" + lResposta.Substring(2, 10).Trim() + "_" + lResposta.Substring(12, 10).Trim();
                    lBaudrate = lVelocidade.ToString();
                    break;
                }
            }
            lock (_Portas)
            {
                Dados.Dispositivo = lDispositivo;
                Dados.Baudrate = lBaudrate;
                Dados.Estado = "testado";
            }
        }

        /// <summary>
        /// A resposta do equipamento a 'Z' nesta velocidade, ou "" se a porta não abre ou nada
        /// responde
        /// </summary>
        private static string PedirIdentificacao(string Caminho, int Baudrate)
        {
            try
            {
                using (SerialPort lSerial = new SerialPort(Caminho, Baudrate))
                {
                    lSerial.ReadTimeout = 300;
                    lSerial.Open();
                    lSerial.Write("P");
                    Thread.Sleep(100);
                    lSerial.DiscardInBuffer();
                    lSerial.Write("Z");
                    StringBuilder lResposta = new StringBuilder();
                    while (lResposta.Length < _TamanhoIdentificacao)
                        lResposta.Append((char)lSerial.ReadByte());
                    return lResposta.ToString();
                }
            }
            catch
            {
                return "";
            }
        }
    }
}

// Substituto da biblioteca de pipes nomeados (NamedPipes.Client, NamedPipes.Server, PipeManager)
// usada pelo programa: troca mensagens de texto, pedido e resposta, por System.IO.Pipes. Cada
// mensagem vai com o tamanho na frente (BinaryWriter.Write(string)).
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace NamedPipes.Client
{
    /// <summary>
    /// Cliente de um pipe nomeado desta máquina: envia uma mensagem e lê a resposta
    /// </summary>
    public class Client : IDisposable
    {
        /// <summary>
        /// Tempo de espera pela conexão; sem servidor a conexão falha com TimeoutException
        /// </summary>
        private const int _TempoConexao = 100;

        private string _Nome;
        private NamedPipeClientStream _Pipe;

        public Client(string Nome)
        {
            _Nome = Nome;
        }

        public void Connect()
        {
            _Pipe = new NamedPipeClientStream(".", _Nome, PipeDirection.InOut);
            _Pipe.Connect(_TempoConexao);
        }

        public void Write(string Mensagem)
        {
            BinaryWriter lEscritor = new BinaryWriter(_Pipe);
            lEscritor.Write(Mensagem);
            lEscritor.Flush();
        }

        /// <summary>
        /// Lê a resposta do servidor à última mensagem enviada
        /// </summary>
        public string Read()
        {
            return new BinaryReader(_Pipe).ReadString();
        }

        public void Close()
        {
            if (_Pipe != null)
                _Pipe.Dispose();
            _Pipe = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}

namespace NamedPipes.Server
{
    /// <summary>
    /// Tipos das mensagens recebidas pelo servidor
    /// </summary>
    public class PipeManager
    {
        public delegate void onMessageReceived(ServerMessageReceived Message);

        /// <summary>
        /// Mensagem recebida; o que for colocado em FeedBack volta ao cliente como resposta
        /// </summary>
        public class ServerMessageReceived
        {
            private string _Mensagem;
            private string _FeedBack = "";

            public ServerMessageReceived(string Mensagem)
            {
                _Mensagem = Mensagem;
            }

            public string Mensagem
            {
                get { return _Mensagem; }
            }

            public string FeedBack
            {
                get { return _FeedBack; }
                set { _FeedBack = value; }
            }
        }
    }

    /// <summary>
    /// Servidor de um pipe nomeado: cada mensagem recebida chama MessageReceived numa thread do
    /// servidor e a resposta é o FeedBack deixado pelo tratador
    /// </summary>
    public class Server
    {
        public event PipeManager.onMessageReceived MessageReceived;

        private string _Nome;
        private bool _Executando;
        private Thread _Thread;

        public Server(string Nome)
        {
            _Nome = Nome;
        }

        public void Start()
        {
            _Executando = true;
            _Thread = new Thread(Escutar);
            _Thread.IsBackground = true;
            _Thread.Start();
        }

        /// <summary>
        /// Para de aceitar clientes; uma conexão vazia acorda a espera do servidor
        /// </summary>
        public void Stop()
        {
            if (!_Executando)
                return;
            _Executando = false;
            try
            {
                using (NamedPipeClientStream lAcordar = new NamedPipeClientStream(".", _Nome, PipeDirection.InOut))
                    lAcordar.Connect(100);
            }
            catch
            {
            }
            _Thread.Join(1000);
        }

        /// <summary>
        /// Os canais do servidor terminam com Stop
        /// </summary>
        public void RemoveServerChannel(int Canal)
        {
        }

        private void Escutar()
        {
            while (_Executando)
            {
                NamedPipeServerStream lPipe = new NamedPipeServerStream(_Nome, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
                try
                {
                    lPipe.WaitForConnection();
                }
                catch
                {
                    lPipe.Dispose();
                    continue;
                }
                if (!_Executando)
                {
                    lPipe.Dispose();
                    break;
                }
                Thread lAtender = new Thread(Atender);
                lAtender.IsBackground = true;
                lAtender.Start(lPipe);
            }
        }

        private void Atender(object Pipe)
        {
            using (NamedPipeServerStream lPipe = (NamedPipeServerStream)Pipe)
            {
                try
                {
                    BinaryReader lLeitor = new BinaryReader(lPipe);
                    BinaryWriter lEscritor = new BinaryWriter(lPipe);
                    while (lPipe.IsConnected)
                    {
                        PipeManager.ServerMessageReceived lMensagem = new PipeManager.ServerMessageReceived(lLeitor.ReadString());
                        PipeManager.onMessageReceived lTratador = MessageReceived;
                        if (lTratador != null)
                            lTratador(lMensagem);
                        lEscritor.Write(lMensagem.FeedBack ?? "");
                        lEscritor.Flush();
                    }
                }
                catch (IOException)
                {
                    // o cliente fechou a conexão
                }
            }
        }
    }
}

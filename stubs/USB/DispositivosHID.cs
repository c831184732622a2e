// Substituto dos dispositivos HID ligados à máquina, o lado do dispositivo de USB.USBInterface:
// dispositivos simulados, não os aparelhos reais. A variável de ambiente SELLENO_HID nomeia um
// arquivo de texto com um dispositivo por linha ("produto [modelo]", ex.: "amplificador AECAD04H");
// o arquivo é lido de novo a cada listagem, de modo que pôr ou tirar uma linha liga ou desliga o
// dispositivo com o programa aberto. Sem a variável, nenhum dispositivo está ligado.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace USB
{
    /// <summary>
    /// Um dispositivo HID simulado ligado: recebe os relatórios de saída do programa e responde
    /// pelas conexões abertas com ele
    /// </summary>
    internal abstract class DispositivoHID
    {
        internal InterfaceInformation Informacao;

        /// <summary>
        /// Modelo informado na configuração ('Z')
        /// </summary>
        protected internal string _Modelo;

        /// <summary>
        /// Número de série: 14 algarismos, um por byte
        /// </summary>
        protected internal byte[] _Serial;

        /// <summary>
        /// Arquivo de configuração dos dispositivos (para os sinais de botão)
        /// </summary>
        protected internal string _Arquivo;

        private List<USBInterface> _Conexoes = new List<USBInterface>();
        private bool _Ligado = true;
        private Envio _Envio;

        /// <summary>
        /// Uma transmissão periódica de relatórios; Ativo falso a encerra
        /// </summary>
        private sealed class Envio
        {
            public volatile bool Ativo = true;
            public double Taxa;
            public Thread Linha;
        }

        /// <summary>
        /// Conta o tempo desde que o dispositivo foi ligado
        /// </summary>
        protected readonly Stopwatch _Relogio = Stopwatch.StartNew();

        /// <summary>
        /// Configuração devolvida ao 'Z': 64 bytes no formato que clInterfaceSELLENO lê para o produto
        /// </summary>
        protected abstract byte[] Configuracao();

        /// <summary>
        /// Próximo relatório de 64 bytes da transmissão; chamado com o dispositivo travado
        /// </summary>
        protected virtual byte[] ProximoRelatorio()
        {
            return new byte[64];
        }

        /// <summary>
        /// Trata um relatório de saída enviado pelo programa
        /// </summary>
        internal void Receber(byte[] Relatorio)
        {
            if (Relatorio == null || Relatorio.Length == 0)
                return;
            lock (this)
            {
                if (_Ligado)
                    Tratar(Relatorio);
            }
        }

        /// <summary>
        /// Comandos comuns: 'Z' devolve a configuração, 'S' o número de série (bytes 1 a 14 do
        /// relatório). Os demais comandos são dos dispositivos.
        /// </summary>
        protected virtual void Tratar(byte[] Comando)
        {
            if (Comando.Length == 1 && Comando[0] == (byte)'Z')
                Enviar(Configuracao());
            else if (Comando.Length == 1 && Comando[0] == (byte)'S')
                Enviar(_Serial);
        }

        internal void Abrir(USBInterface Conexao)
        {
            lock (_Conexoes)
                _Conexoes.Add(Conexao);
        }

        /// <summary>
        /// Fecha uma conexão; sem nenhuma aberta, a transmissão para, pois ninguém a lê
        /// </summary>
        internal void Fechar(USBInterface Conexao)
        {
            bool lUltima;
            lock (_Conexoes)
            {
                _Conexoes.Remove(Conexao);
                lUltima = _Conexoes.Count == 0;
            }
            if (lUltima)
                lock (this)
                    PararEnvio();
        }

        /// <summary>
        /// Desliga o dispositivo (a linha saiu da configuração): para a transmissão e aguarda o fim
        /// da sua thread; as conexões abertas não recebem mais nada
        /// </summary>
        internal void Desligar()
        {
            Thread lLinha = null;
            lock (this)
            {
                _Ligado = false;
                if (_Envio != null)
                    lLinha = _Envio.Linha;
                PararEnvio();
            }
            if (lLinha != null && lLinha != Thread.CurrentThread)
                lLinha.Join();
        }

        /// <summary>
        /// Envia um relatório de entrada de 65 bytes (número do relatório 0 e 64 bytes) a cada
        /// conexão aberta com o dispositivo
        /// </summary>
        protected void Enviar(byte[] Dados)
        {
            byte[] lRelatorio = new byte[65];
            Array.Copy(Dados, 0, lRelatorio, 1, Math.Min(Dados.Length, 64));
            lock (_Conexoes)
                foreach (USBInterface lConexao in _Conexoes)
                    lConexao.Entregar((byte[])lRelatorio.Clone());
        }

        /// <summary>
        /// Se a transmissão está ligada
        /// </summary>
        protected bool Enviando
        {
            get { return _Envio != null; }
        }

        /// <summary>
        /// Começa a enviar ProximoRelatorio numa thread própria, Taxa relatórios por segundo;
        /// chamado com o dispositivo travado
        /// </summary>
        protected void IniciarEnvio(double Taxa)
        {
            PararEnvio();
            Envio lEnvio = new Envio();
            lEnvio.Taxa = Taxa;
            lEnvio.Linha = new Thread(Transmitir);
            lEnvio.Linha.IsBackground = true;
            lEnvio.Linha.Name = "HID simulado " + Informacao.Produto;
            _Envio = lEnvio;
            lEnvio.Linha.Start(lEnvio);
        }

        /// <summary>
        /// Para a transmissão; chamado com o dispositivo travado, nenhum relatório sai depois
        /// </summary>
        protected void PararEnvio()
        {
            if (_Envio != null)
                _Envio.Ativo = false;
            _Envio = null;
        }

        private void Transmitir(object Dados)
        {
            Envio lEnvio = (Envio)Dados;
            Stopwatch lRelogio = Stopwatch.StartNew();
            long lEnviados = 0;
            int lPausa = Math.Max(1, Math.Min(10, (int)(500 / lEnvio.Taxa)));
            while (lEnvio.Ativo)
            {
                long lDevidos = (long)(lRelogio.Elapsed.TotalSeconds * lEnvio.Taxa);
                // Um atraso de mais de um segundo não é recuperado
                if (lDevidos - lEnviados > lEnvio.Taxa)
                    lEnviados = lDevidos - 1;
                while (lEnviados < lDevidos)
                {
                    lock (this)
                    {
                        if (!lEnvio.Ativo)
                            return;
                        Enviar(ProximoRelatorio());
                    }
                    lEnviados++;
                }
                Thread.Sleep(lPausa);
            }
        }

        /// <summary>
        /// Escreve um texto ASCII na posição dada
        /// </summary>
        protected static void Escrever(byte[] Carga, int Posicao, string Texto)
        {
            for (int i = 0; i < Texto.Length; i++)
                Carga[Posicao + i] = (byte)Texto[i];
        }

        /// <summary>
        /// Escreve Valor em dois bytes, o mais significativo primeiro
        /// </summary>
        protected static void Escrever16(byte[] Carga, int Posicao, int Valor)
        {
            Carga[Posicao] = (byte)(Valor >> 8);
            Carga[Posicao + 1] = (byte)Valor;
        }

        /// <summary>
        /// Configuração no formato de texto: a versão em dois algarismos no início, o modelo e a
        /// comunicação em campos de 10 caracteres (completados com espaços) nas posições dadas do
        /// texto, e o número de série, se houver, em bytes
        /// </summary>
        protected byte[] ConfiguracaoTexto(int Versao, int PosicaoModelo, int PosicaoComunicacao, string Comunicacao, int PosicaoSerial)
        {
            byte[] lCarga = new byte[64];
            Escrever(lCarga, 0, Versao.ToString("00"));
            Escrever(lCarga, PosicaoModelo, _Modelo.PadRight(10));
            Escrever(lCarga, PosicaoComunicacao, Comunicacao.PadRight(10));
            if (PosicaoSerial >= 0)
                Array.Copy(_Serial, 0, lCarga, PosicaoSerial, _Serial.Length);
            return lCarga;
        }

        /// <summary>
        /// Configuração no formato de bytes (versão 1.0, circuito 1.0 modelo 'A'): número de série
        /// nos bytes 5 a 18, modelo em 19 a 28 e comunicação em 29 a 38, completados com espaços
        /// </summary>
        protected byte[] ConfiguracaoBytes(string Comunicacao)
        {
            byte[] lCarga = new byte[64];
            lCarga[0] = 1;
            lCarga[2] = 1;
            lCarga[4] = (byte)'A';
            Array.Copy(_Serial, 0, lCarga, 5, _Serial.Length);
            Escrever(lCarga, 19, _Modelo.PadRight(10));
            Escrever(lCarga, 29, Comunicacao.PadRight(10));
            return lCarga;
        }

        /// <summary>
        /// Verdadeiro uma vez por criação do arquivo de sinal "&lt;configuração&gt;.Nome", que é apagado
        /// </summary>
        protected bool Sinal(string Nome)
        {
            string lCaminho = _Arquivo + "." + Nome;
            try
            {
                if (!File.Exists(lCaminho))
                    return false;
                File.Delete(lCaminho);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }
    }

    internal static class DispositivosHID
    {
        /// <summary>
        /// Variável de ambiente com o caminho do arquivo dos dispositivos simulados
        /// </summary>
        internal const string Variavel = "SELLENO_HID";

        private static Dictionary<string, DispositivoHID> _Ligados = new Dictionary<string, DispositivoHID>();

        /// <summary>
        /// Produto (texto do filtro), PID e modelo quando a linha não traz um
        /// </summary>
        private static readonly string[][] _Produtos = new string[][]
        {
            new string[] { "amplificador", "0022", "AECAD04H" },
            new string[] { "goniometro", "0022", "EG02" },
            new string[] { "espirometro", "0022", "ES01" },
            new string[] { "medidor gas", "0005", "GAS06O2" },
            new string[] { "conversor", "0007", "ECAD04" },
            new string[] { "von frey", "000A", "VONF01W" },
            new string[] { "grip strength", "000D", "GRIP01W" },
            new string[] { "sensor mov", "0011", "SENSMOV04" },
            new string[] { "chv metabolico", "0012", "CHVMET08" }
        };

        /// <summary>
        /// Os dispositivos ligados agora, conforme o arquivo de SELLENO_HID lido nesta chamada. Uma
        /// linha que continua no arquivo mantém o mesmo dispositivo (e o seu estado); os que saíram
        /// são desligados.
        /// </summary>
        internal static List<DispositivoHID> Ligados()
        {
            string lArquivo = Environment.GetEnvironmentVariable(Variavel);
            string[] lLinhas = new string[0];
            if (!string.IsNullOrEmpty(lArquivo) && File.Exists(lArquivo))
            {
                try
                {
                    lLinhas = File.ReadAllLines(lArquivo);
                }
                catch (IOException)
                {
                    // Arquivo sendo escrito: fica como estava
                    lock (_Ligados)
                        return new List<DispositivoHID>(_Ligados.Values);
                }
            }

            List<DispositivoHID> lLista = new List<DispositivoHID>();
            List<DispositivoHID> lDesligar = new List<DispositivoHID>();
            lock (_Ligados)
            {
                Dictionary<string, DispositivoHID> lNovos = new Dictionary<string, DispositivoHID>();
                foreach (string lLinha in lLinhas)
                {
                    string lTexto = string.Join(" ", lLinha.Trim().ToLower().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
                    if (lTexto == "" || lTexto.StartsWith("#"))
                        continue;
                    string lChave = lTexto;
                    for (int i = 2; lNovos.ContainsKey(lChave); i++)
                        lChave = lTexto + "#" + i;
                    DispositivoHID lDispositivo;
                    if (!_Ligados.TryGetValue(lChave, out lDispositivo))
                        lDispositivo = Criar(lTexto, lChave, lArquivo);
                    if (lDispositivo == null)
                        continue;
                    lNovos.Add(lChave, lDispositivo);
                    lLista.Add(lDispositivo);
                }
                foreach (KeyValuePair<string, DispositivoHID> lPar in _Ligados)
                    if (!lNovos.ContainsKey(lPar.Key))
                        lDesligar.Add(lPar.Value);
                _Ligados = lNovos;
            }
            foreach (DispositivoHID lDispositivo in lDesligar)
                lDispositivo.Desligar();
            return lLista;
        }

        /// <summary>
        /// Cria o dispositivo da linha "produto [modelo]"; nulo se o produto não é conhecido
        /// </summary>
        private static DispositivoHID Criar(string Linha, string Chave, string Arquivo)
        {
            foreach (string[] lProduto in _Produtos)
            {
                if (Linha != lProduto[0] && !Linha.StartsWith(lProduto[0] + " "))
                    continue;
                string lModelo = Linha.Substring(lProduto[0].Length).Trim().ToUpper();
                if (lModelo == "")
                    lModelo = lProduto[2];
                if (lModelo.Length > 10)
                    lModelo = lModelo.Substring(0, 10);

                DispositivoHID lDispositivo;
                switch (lProduto[0])
                {
                    case "amplificador": lDispositivo = new AmplificadorSimulado(); break;
                    case "goniometro": lDispositivo = new GoniometroSimulado(); break;
                    case "espirometro": lDispositivo = new EspirometroSimulado(); break;
                    case "medidor gas": lDispositivo = new MedidorGasSimulado(); break;
                    case "conversor": lDispositivo = new ConversorSimulado(); break;
                    case "sensor mov": lDispositivo = new SensorMovimentacaoSimulado(); break;
                    case "chv metabolico": lDispositivo = new ChaveadorMetabolicoSimulado(); break;
                    default: lDispositivo = new VonFreySimulado(); break;
                }

                // Número de série e caminho vêm da linha, iguais a cada vez que ela é posta
                ulong lHash = 14695981039346656037UL;
                foreach (char lCaracter in Chave)
                    lHash = (lHash ^ lCaracter) * 1099511628211UL;
                string lSerial = (lHash % 100000000000000UL).ToString("00000000000000");
                lDispositivo._Serial = new byte[14];
                for (int i = 0; i < 14; i++)
                    lDispositivo._Serial[i] = (byte)(lSerial[i] - '0');
                lDispositivo._Modelo = lModelo;
                lDispositivo._Arquivo = Arquivo;
                lDispositivo.Informacao = new InterfaceInformation("0461", lProduto[1], @"\\?\hid#vid_0461&pid_" + lProduto[1].ToLower() + "#simulado_" + lSerial);
                lDispositivo.Informacao.Fabricante = "dramevan projetos";
                lDispositivo.Informacao.Produto = lProduto[0];
                return lDispositivo;
            }
            return null;
        }
    }
}

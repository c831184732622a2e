// Substituto de um amplificador ligado a uma porta serial, na ponta de um par de pseudoterminais
// feito pelo socat (a outra ponta é a porta COMn que o programa abre). Atende os comandos que a
// SerialRS232 do programa manda: o número de canais em texto decimal, 'p' ou 'f' (pressão ou
// força), 'A', que começa o envio das amostras, e 'P', que o encerra; e 'Z', a identificação que o
// serviço de portas pede: a versão em 2 dígitos, o modelo em 10 caracteres e a comunicação em 10.
// As amostras vão a 1000 por segundo em quadros Pic10+ como a SerialRS232 os lê: 85, o número de
// canais, cada canal em 2 bytes (alto e baixo, 10 bits, 0 a 5 V) e 170 (85 na comunicação Pic10).
// O sinal do canal n é uma senoide de n Hz. Na comunicação ECG os quadros são os de 13 bytes que a
// SerialRS232 lê nessa comunicação: 85, 170, um byte livre, o seletor (3 frequência cardíaca, 13 e
// 15 temperaturas) e o seu dado, quatro amostras do ECG (uma senoide de 1 Hz em torno de 128) e
// quatro bytes livres, 250 quadros por segundo; e o quadro de configuração que a tela do ECG manda
// (85, 170, 8, derivação + ganho + modo, 0, 128) é guardado e mostrado, não lido como comandos.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace AmplificadorSerial
{
    public class Amplificador : IDisposable
    {
        private const int _AmostrasPorSegundo = 1000;

        private string _Modelo;
        private string _Comunicacao;
        private SerialPort _Serial;
        private volatile bool _Ligado;
        private volatile bool _Enviando;
        private volatile int _Canais = 4;
        private Thread _Leitura;
        private Thread _Envio;
        private byte[] _ConfiguracaoECG;

        /// <summary>
        /// Liga o amplificador na ponta dada
        /// </summary>
        public Amplificador(string Caminho, string Modelo, string Comunicacao)
        {
            _Modelo = Modelo;
            _Comunicacao = Comunicacao;
            _Serial = new SerialPort(Caminho);
            _Serial.ReadTimeout = 200;
            _Serial.Open();
            _Serial.DiscardInBuffer();
            _Ligado = true;
            _Leitura = new Thread(Ler);
            _Leitura.IsBackground = true;
            _Leitura.Start();
            _Envio = new Thread(Enviar);
            _Envio.IsBackground = true;
            _Envio.Start();
        }

        /// <summary>
        /// A resposta a 'Z'
        /// </summary>
        public string Identificacao
        {
            get { return "01" + _Modelo.PadRight(10) + _Comunicacao.PadRight(10); }
        }

        /// <summary>
        /// O último quadro de configuração recebido na comunicação ECG, ou nulo
        /// </summary>
        public byte[] ConfiguracaoECG
        {
            get { return _ConfiguracaoECG; }
        }

        private bool ECG
        {
            get { return _Comunicacao.ToUpper() == "ECG"; }
        }

        public void Dispose()
        {
            _Ligado = false;
            _Leitura.Join();
            _Envio.Join();
            _Serial.Close();
        }

        private void Ler()
        {
            while (_Ligado)
            {
                char lComando;
                try
                {
                    lComando = (char)_Serial.ReadByte();
                }
                catch (TimeoutException)
                {
                    continue;
                }
                if (ECG && lComando == 85)
                    LerConfiguracaoECG();
                else if (lComando >= '1' && lComando <= '8')
                    _Canais = lComando - '0';
                else if (lComando == 'A')
                    _Enviando = true;
                else if (lComando == 'P')
                    _Enviando = false;
                else if (lComando == 'Z')
                    _Serial.Write(Identificacao);
            }
        }

        /// <summary>
        /// Lê o resto do quadro de configuração do ECG, depois do 85
        /// </summary>
        private void LerConfiguracaoECG()
        {
            byte[] lQuadro = new byte[6];
            lQuadro[0] = 85;
            try
            {
                for (int i = 1; i < lQuadro.Length; i++)
                    lQuadro[i] = (byte)_Serial.ReadByte();
            }
            catch (TimeoutException)
            {
                return;
            }
            _ConfiguracaoECG = lQuadro;
            Console.WriteLine("Configuração do ECG recebida: " + BitConverter.ToString(lQuadro).Replace("-", " "));
        }

        /// <summary>
        /// A cada 10 ms manda os quadros das amostras vencidas desde o 'A'
        /// </summary>
        private void Enviar()
        {
            byte lFinal = (byte)(_Comunicacao.ToLower() == "pic10" ? 85 : 170);
            byte[] lSeletores = new byte[] { 3, 13, 15 };
            Stopwatch lRelogio = Stopwatch.StartNew();
            long lEnviadas = 0;
            while (_Ligado)
            {
                Thread.Sleep(10);
                long lDevidas = lRelogio.ElapsedMilliseconds * _AmostrasPorSegundo / 1000;
                if (!_Enviando)
                {
                    lEnviadas = lDevidas;
                    continue;
                }
                int lCanais = _Canais;
                MemoryStream lQuadros = new MemoryStream();
                for (; ECG && lEnviadas < lDevidas; lEnviadas += 4)
                {
                    // Frequência cardíaca de 60 bpm e temperaturas de 36 °C (dado / 10 + 20)
                    byte lSeletor = lSeletores[(lEnviadas / 4) % lSeletores.Length];
                    lQuadros.Write(new byte[] { 85, 170, 0, lSeletor, (byte)(lSeletor == 3 ? 60 : 165) }, 0, 5);
                    for (int i = 0; i < 4; i++)
                        lQuadros.WriteByte((byte)(128 + 100 * Math.Sin(2 * Math.PI * (lEnviadas + i) / _AmostrasPorSegundo)));
                    lQuadros.Write(new byte[4], 0, 4);
                }
                for (; !ECG && lEnviadas < lDevidas; lEnviadas++)
                {
                    double lTempo = (double)lEnviadas / _AmostrasPorSegundo;
                    lQuadros.WriteByte(85);
                    lQuadros.WriteByte((byte)lCanais);
                    for (int lCanal = 1; lCanal <= lCanais; lCanal++)
                    {
                        int lValor = (int)(512 + 400 * Math.Sin(2 * Math.PI * lCanal * lTempo));
                        lQuadros.WriteByte((byte)(lValor >> 8));
                        lQuadros.WriteByte((byte)(lValor & 255));
                    }
                    lQuadros.WriteByte(lFinal);
                }
                _Serial.Write(lQuadros.GetBuffer(), 0, (int)lQuadros.Length);
            }
        }
    }
}

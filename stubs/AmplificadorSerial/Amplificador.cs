// Substituto de um amplificador ligado a uma porta serial, na ponta de um par de pseudoterminais
// feito pelo socat (a outra ponta é a porta COMn que o programa abre). Atende os comandos que a
// SerialRS232 do programa manda: o número de canais em texto decimal, 'p' ou 'f' (pressão ou
// força), 'A', que começa o envio das amostras, e 'P', que o encerra; e 'Z', a identificação que o
// serviço de portas pede: a versão em 2 dígitos, o modelo em 10 caracteres e a comunicação em 10.
// As amostras vão a 1000 por segundo em quadros Pic10+ como a SerialRS232 os lê: 85, o número de
// canais, cada canal em 2 bytes (alto e baixo, 10 bits, 0 a 5 V) e 170 (85 na comunicação Pic10).
// O sinal do canal n é uma senoide de n Hz.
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
                if (lComando >= '1' && lComando <= '8')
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
        /// A cada 10 ms manda os quadros das amostras vencidas desde o 'A'
        /// </summary>
        private void Enviar()
        {
            byte lFinal = (byte)(_Comunicacao.ToLower() == "pic10" ? 85 : 170);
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
                for (; lEnviadas < lDevidas; lEnviadas++)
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

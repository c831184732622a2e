/*
 * Reads 65-byte HID reports from a Von Frey device. Each report is turned into button events and
 * per-channel samples. DataReceived drops reports while the base class is not connected. Otherwise
 * ProcessarHIDVON01 turns bytes 1 and 2 into onBotao events and decodes the rest into values that
 * go to Adicionando.
 */
using System;

namespace SELLENO.Comunicacao {
    class HIDVonFrey : HID, IDisposable{

        /// <summary>
        /// Latches that make a held button raise one event per press instead of one per report.
        /// </summary>
        private bool _BotaoAceitar = false;
        private bool _BotaoResetar = false;

        public class cli_EventoBotao : EventArgs {
            public enum e_Botao {
                Aceitar, Resetar
            }
            public cli_EventoBotao(e_Botao Botao) {
                _Botao = Botao;
            }
            private e_Botao _Botao;
            public e_Botao Botao { get { return _Botao; } set { _Botao = value; } }
        }

        public HIDVonFrey(DadosComunicacao Comunicacao)
        : base(Comunicacao) { }
        public delegate void d_Botao(Object sender, cli_EventoBotao Evento);

        public event d_Botao onBotao;

        /// <summary>
        /// Exceptions thrown by subscribers are swallowed so that they cannot stop packet
        /// processing.
        /// </summary>
        protected void InvokeBotao(cli_EventoBotao.e_Botao Botao) {
            try {
                if (onBotao != null) {
                    this.onBotao(this, new cli_EventoBotao(Botao));
                }
            }
            catch { }
        }

        protected override void DataReceived(object sender, USB.USBSharp.DataRecievedEventArgs args) {
            if (!_Conectado) {
                _TempTotal++;
                return;
            }
            if (args.data.Length == 65) {
                ProcessarHIDVON01(args.data);
            }
        }

        private void ProcessarHIDVON01(byte[] data) {
            try {
                _ContagemLeitura = 0;
                int Pos = 0;
                // A 0 byte fires the event once and sets the latch, and a 1 byte releases it. Any
                // other value leaves the latch unchanged.
                if (data[1] == 0 && _BotaoAceitar == false) {
                    _BotaoAceitar = true;
                    InvokeBotao(cli_EventoBotao.e_Botao.Aceitar);
                }
                else
                    if (data[1] == 1) 
                        _BotaoAceitar = false;
                if (data[2] == 0 && _BotaoResetar == false) {
                    _BotaoResetar = true;
                    InvokeBotao(cli_EventoBotao.e_Botao.Resetar);
                }                
                else
                    if (data[2] == 1) 
                        _BotaoResetar = false;
                // Samples start at byte 3 and come in frames of 2 × _QuantidadeCanal bytes. With 2
                // channels, frames start at 3, 7, … 59, which gives 15 frames, and the last 2
                // bytes are ignored.
                int buffer = 3;
                while (buffer < data.Length) {
                    Pos = buffer;
                    // Stops before a partial frame would read past the end of the report.
                    if (buffer + (2 * _QuantidadeCanal) > data.Length) {
                        break;
                    }                    
                    // Only enabled channels among the first four use bytes, each as a high/low
                    // pair, and they are reported with 1-based numbers. The frame step assumes
                    // _QuantidadeCanal equals the number of enabled channels.
                    for (int i = 0; i < 4; i++) {
                        if (_Canais[i]) {
                            Adicionando(i + 1, CalcularCanalHIDVON01(i + 1, data[Pos], data[Pos + 1]));
                            Pos += 2;
                        }
                    }
                    buffer = buffer + (2 * _QuantidadeCanal);
                }
            }
            catch { }
        }


        /// <summary>
        /// Combines the high and low bytes into a raw value scaled so that 4095 gives 3.3. For
        /// example, 0x08,0x00 gives 2048, which is about 1.6504 and rounds to 1.65.
        /// </summary>
        protected virtual float CalcularCanalHIDVON01(int buffer, int MaisSign, int MenosSign) {
            float Retorno = 0;
            Retorno = (MaisSign << 8) + (MenosSign);
            Retorno *= 3.3f;
            Retorno /= 4095;
            Retorno = (float)Math.Round(Retorno, 2);
            return Retorno;   
        }

        /// <summary>
        /// Clears the subscribers after the base class is disposed.
        /// </summary>
        public override void Dispose() {
            base.Dispose();
            onBotao = null;
        }
    }
}

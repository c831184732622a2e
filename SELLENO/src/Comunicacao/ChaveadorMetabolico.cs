/*
 * Drives a channel-switching device through the HID connection handled by the base class. The
 * constructor records the device interface and takes the channel count from the model string.
 * Iniciar connects, starts asynchronous reading and sends a first command. AbrirValvula sends the
 * same two-byte 'A' command with a valve number. A failed connection or any exception in Iniciar
 * ends in Parar.
 */
using System;
using System.Text;
using System.Threading;

namespace SELLENO.Comunicacao
{
    class ChaveadorMetabolico : HID
    {        
        private int _TotalCanais;

        public ChaveadorMetabolico(string Modelo, USB.InterfaceInformation InformacaoDevice)
            : base(null)
        {
            // A single 'W' byte in code page 1252. Because the array is not empty, WatchDog
            // returns true and EnviarWatchDog sends this byte while connected.
            _WatchDog = new byte[] { Encoding.GetBytes("W")[0] };
            _InformacoesDevice = InformacaoDevice;

            if (Modelo != null)
            {
                // A null Modelo leaves _TotalCanais at 0.
                _TotalCanais = (int)SELLENO.Classes_Gerais.UsoGeral.RetornarSomenteNumero(Modelo, true);
            }
        }

        public int TotalCanais
        {
            get { return _TotalCanais; }
        }

        public override void Iniciar()
        {
            IniciarClasseBase();
            IniciarHID();
            try
            {
                if (_ConexaoHID.Connect(_InformacoesDevice))
                {
                    _ConexaoHID.startReadAsync();
                    System.Threading.Thread.Sleep(300);

                    _ConexaoHID.DataReceived += new USB.USBSharp.DataGeralHandler(DataReceived);

                    byte[] Buffer = new byte[2];

                    // The start-up command has the same format AbrirValvula uses: 'A' followed by
                    // a valve byte, here 0.
                    Buffer[0] = Encoding.GetBytes("A")[0];
                    Buffer[1] = 0;

                    _ConexaoHID.WriteAsync(Buffer);
                    // Only a successful connection returns here. A failed Connect or a swallowed
                    // exception falls through to Parar.
                    return;
                }
                else
                {
                    _MensagemErro = Idiomas.Idiomas.RetornaMensagem("erroconectar", typeof(Idiomas.Aquisicao.Mensagens));
                }
            }
            catch
            {
            }

            Parar();
        }

        public bool AbrirValvula(byte Valvula)
        {
            if (_Conectado)
            {
                byte[] Buffer = new byte[2];

                Buffer[0] = Encoding.GetBytes("A")[0];
                Buffer[1] = Valvula;

                Escrever(Buffer);

                // True only means _Conectado was set and the command was handed to Escrever; it
                // does not confirm the device received it.
                return true;
            }
            else
                return false;
        }
    }
}

/*
 * Drives a multi-channel sensor device over HID in one of two modes. In measurement mode, Iniciar
 * sends the start command and the enabled-channel list. Each 65-byte report is then split into
 * two-byte readings per enabled channel and passed to Adicionando. In status mode, the channel
 * list and watchdog are withheld, and reports are read as text replies that update the per-sensor
 * status array or raise the address-change event. Both paths share the status and last-value
 * arrays, indexed from 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SELLENO.Idiomas;
using SELLENO.Idiomas.Aquisicao;
using USB.USBSharp;

namespace SELLENO.Comunicacao
{
    class HIDSensorMovimentacao:HID, IDisposable
    {
        public delegate void d_onStatusReceived(object sender, e_StatusSensores[] Status);
        public event d_onStatusReceived onStatusReceived;
        public enum e_StatusSensores
        {
            Desconectado,
            Conectado,
            Desconectado_SELLENO
        };

        private const byte c_TotalDescartar = 0;

        private byte _Descarte;
        private e_StatusSensores[] _StatusSensores;
        public e_StatusSensores[] StatusSensores
        {
            get { return _StatusSensores; }
        }

        public HIDSensorMovimentacao(DadosComunicacao Comunicacao) :
            base(Comunicacao)
        {
            // The watchdog payload is the single encoded byte of W.
            _WatchDog = new byte[] { ClasseBase.Encoding.GetBytes("W")[0] }; 
            _StatusSensores = new e_StatusSensores[8];
            _ValoresAnteriores = new float[8];
            for (int cont = 0; cont < _StatusSensores.Length; cont++)
            {
                _StatusSensores[cont] = e_StatusSensores.Desconectado;
                _ValoresAnteriores[cont] = 0;
            }
        }

        /// <summary>
        /// Exceptions thrown by subscribers are swallowed, so a throwing handler does not stop
        /// report processing.
        /// </summary>
        private void InvokeOnStatusReceived()
        {
            try
            {
                if (onStatusReceived != null)
                {
                    onStatusReceived(this, _StatusSensores);
                }
            }
            catch
            { }
        }


        public delegate void d_onChangeAddress(object sender, bool Alterado);
        public event d_onChangeAddress onChangeAddress;
        private void InvokeOnChangeAddress(bool Alterado)
        {
            try
            {
                if (onChangeAddress != null)
                {
                    onChangeAddress(this, Alterado);
                }
            }
            catch
            { }
        }

        private bool _ModoStatus;
        public bool ModoStatus
        {
            get { return _ModoStatus; }
            set { _ModoStatus = value; }
        }

        private float[] _ValoresAnteriores;

        /// <summary>
        /// Reports that arrive before connection only increase _TempTotal. Each handled report
        /// resets _ContagemLeitura, and only 65-byte reports are processed.
        /// </summary>
        protected override void DataReceived(object sender, DataRecievedEventArgs args)
        {
            if (!_Conectado)
            {
                _TempTotal++;
                return;
            }

            _ContagemLeitura = 0;
            if (args.data.Length == 65)
            {
                if (!_ModoStatus)
                {
                    // With c_TotalDescartar at 0 this test always holds, so every report is
                    // processed and the counter stays at 0.
                    if (_Descarte >= c_TotalDescartar)
                    {
                        ProcessarHIDSENS01(args.data);
                        _Descarte = 0;
                    }
                    else
                    {
                        _Descarte++;
                    }
                }
                else
                {
                    // The text skips byte 0, so status occupies bytes 1 to 6 and the eight sensor
                    // flags follow at bytes 7 to 14. A flag of 1 means Conectado; any other value
                    // means Desconectado.
                    string Texto = ClasseBase.Encoding.GetString(args.data, 1, args.data.Length - 1);
                    if (Texto.ToLower().StartsWith("status"))
                    {
                        for (int cont = 0; cont < _StatusSensores.Length; cont++)
                        {
                            if (args.data[cont + 7] == 1)
                            {
                                _StatusSensores[cont] = e_StatusSensores.Conectado;
                            }
                            else
                            {
                                _StatusSensores[cont] = e_StatusSensores.Desconectado;
                            }
                        }
                        InvokeOnStatusReceived();
                    }
                    else if (Texto.ToLower().StartsWith("address changed"))
                    {
                        InvokeOnChangeAddress(true);
                    }
                    else if (Texto.ToLower().StartsWith("change address error"))
                    {
                        InvokeOnChangeAddress(false);
                    }
                }
            }
        }

        private void ProcessarHIDSENS01(byte[] data)
        {
            try
            {
                int contCanais = 0;

                // Each report holds back-to-back frames of 2 * _QuantidadeCanal bytes, starting at
                // byte 1. E.g. with _QuantidadeCanal at 3, frames start at 1, 7, ..., 55, ten in
                // all. The frame at 61 is dropped because it would end past byte 65.
                for (int contData = 1; contData < data.Length; contData += (2 * _QuantidadeCanal))
                {
                    contCanais = contData;

                    if (contData + (2*_QuantidadeCanal) > data.Length)
                        break;

                    // Within a frame, enabled channels take consecutive byte pairs in channel
                    // order, high byte first; disabled channels use no bytes. Any exception
                    // discards the rest of the report.
                    for (int contGeral = 0; contGeral < 8; contGeral++)
                    {
                        if (_Canais[contGeral])
                        {
                            Adicionando(contGeral + 1, CalcularCanalHIDSENS01(contGeral + 1, data[contCanais], data[contCanais + 1]));
                            contCanais += 2;
                        }
                    }
                }
            }
            catch { }
        }

        protected virtual float CalcularCanalHIDSENS01(int buffer, int MaisSign, int MenosSign)
        {
            float temp = 0;
            // Both bytes at 0xFF mark a sensor that is not answering: the last good value is
            // repeated and the status becomes Desconectado_SELLENO. Otherwise, e.g., 0x01 and 0x2C
            // give 300 / 10 = 30.
            if ((MaisSign == 0xFF) && (MenosSign == 255))
            {
                temp = _ValoresAnteriores[buffer - 1];
                _StatusSensores[buffer - 1] = e_StatusSensores.Desconectado_SELLENO;
            }
            else
            {
                temp = ((MaisSign << 8) + MenosSign);
                temp /= 10;

                _StatusSensores[buffer - 1] = e_StatusSensores.Conectado;
                _ValoresAnteriores[buffer - 1] = temp;
            }

            return temp;
        }

        /// <summary>
        /// Builds the connection itself instead of calling base.Iniciar. It clears the counters and
        /// last values, connects, starts async reads, sends P, waits 300 ms and only then attaches
        /// DataReceived. A failed connect stores a localized error and stops, and any exception
        /// also stops.
        /// </summary>
        public override void Iniciar()
        {
            byte[] enviar = new byte[10];

            _TempTotal = 0;
            _Descarte = 0;
            for (int cont = 0; cont < _ValoresAnteriores.Length; cont++)
            {
                _ValoresAnteriores[cont] = 0;
            }

            IniciarClasseBase();
            IniciarHID();

            try
            {
                if (_ConexaoHID.Connect(_InformacoesDevice))
                {
                    // ativar a leitura
                    _ConexaoHID.startReadAsync();

                    // enviar o comando "P"
                    _ConexaoHID.WriteAsync(new byte[] { (byte)'P' });
                    System.Threading.Thread.Sleep(300);

                    _ConexaoHID.DataReceived += new DataGeralHandler(DataReceived);
                    
                    // enviar os canais que serao amostrados
                    enviar[0] = (byte)'A';
                    // The A command is followed by one flag byte per channel: 1 when the channel
                    // is enabled and 0 otherwise.
                    for (int cont = 0; cont < _Canais.Length; cont++)
                    {
                        enviar[cont + 1] = (_Canais[cont]) ? (byte)1 : (byte)0;
                    }
                    // In status mode the channel list is not sent, so ModoStatus has to be set
                    // before Iniciar.
                    if (!_ModoStatus)
                    {
                        _ConexaoHID.WriteAsync(enviar);
                    }

                    // seta o iniciado como true
                    _Iniciado = true;
                }
                else
                {
                    _MensagemErro = Idiomas.Idiomas.RetornaMensagem("erroconectar", typeof(Idiomas.Aquisicao.Mensagens));
                    Parar();
                }
            }
            catch
            {
                Parar();
            }
        }

        /// <summary>
        /// Sends addr, a zero byte and the new address, six bytes in all. The reply arrives as
        /// address changed or change address error through onChangeAddress. Nothing is sent outside
        /// status mode.
        /// </summary>
        public void TrocarEndereco(byte NovoEndereco)
        {
            if (_ModoStatus)
            {
                byte[] Buffer = new byte[6];
                ClasseBase.Encoding.GetBytes("addr").CopyTo(Buffer, 0);
                Buffer[4] = 0;
                Buffer[5] = NovoEndereco;
                Escrever(Buffer);
            }
        }

        /// <summary>
        /// Nothing is sent outside status mode; leaving configuration resends P.
        /// </summary>
        public void ModoConfiguracao(bool EntrarModoConfiguracao)
        {
            if (_ModoStatus)
            {
                if (EntrarModoConfiguracao)
                {
                    Escrever(ClasseBase.Encoding.GetBytes("configurar"));
                }
                else
                {
                    Escrever(ClasseBase.Encoding.GetBytes("P"));
                }
            }
        }

        public void GetStatus()
        {
            if (_ModoStatus)
            {
                Escrever(ClasseBase.Encoding.GetBytes("status"));
            }
        }

        /// <summary>
        /// The watchdog is suppressed in status mode.
        /// </summary>
        public override void EnviarWatchDog()
        {
            if (!_ModoStatus)
            {
                base.EnviarWatchDog();
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Detaches all subscribers before the base teardown, so this class raises no event
        /// afterwards.
        /// </summary>
        public override void Dispose()
        {
            onStatusReceived = null;
            onChangeAddress = null;
            base.Dispose();
        }


        #endregion
    }
}

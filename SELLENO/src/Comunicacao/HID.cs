/*
 * Drives a USB HID acquisition device and fills the per-channel rings that ClasseBase.ReadBufferTo
 * reads. The constructor copies the active channels from DadosComunicacao, works out a decimation
 * step per channel, allocates the rings and creates the USB interface. SetConfiguracao supplies
 * the firmware and device data that Iniciar and the decoders rely on. Iniciar connects, sends "P"
 * and then an "A" start command, and attaches DataReceived. That handler picks a decoder by
 * communication type, and each decoder turns byte pairs into volts and hands them to Adicionando.
 * Decoders reset _ContagemLeitura, which ReadBufferTo uses to detect silence, and Parar polls
 * _Recebendo until the device goes quiet.
 */
using System;
using System.Text;

namespace SELLENO.Comunicacao
{
    /// <summary>
    /// The Dispose override stops the device before it releases the connection.
    /// </summary>
    class HID : ClasseBase, IDisposable
    {
        /* Struct */
        protected struct s_Amostragem
        {
            /// <summary>
            /// When false, every point reaching Adicionando is stored.
            /// </summary>
            public bool Amostrar;
            /// <summary>
            /// Points counted since the last stored one. Adicionando resets it to 0 when it reaches
            /// PontosLer.
            /// </summary>
            public int PontosDescartados;
            /// <summary>
            /// The decimation step, never below 1: one point in every PontosLer is stored.
            /// </summary>
            public int PontosLer;
        }

        /* Varáveis */
        protected int _QuantidadeCanal;
        protected USB.USBInterface _ConexaoHID;
        protected USB.InterfaceInformation _InformacoesDevice;
        protected SELLENO.Classes_Gerais.clDadosInterfaceSELLENO _DadosInterface;
        /// <summary>
        /// Counts packets that arrive while _Conectado is false. Iniciar resets it.
        /// </summary>
        protected int _TempTotal;
        protected s_Amostragem[] _Amostragem;
        /// <summary>
        /// Set by DataReceived on every packet and cleared by the loop in Parar, so that loop can
        /// tell whether the device is still sending.
        /// </summary>
        private bool _Recebendo;
        /// <summary>
        /// Position in the five-packet cycle used for firmware 3 and 4.3 on the hidamp types.
        /// Iniciar resets it to 0.
        /// </summary>
        private int _Descarte;
        /// <summary>
        /// Matters only while _Calibracao is on: it decides whether Adicionando stores calibrated
        /// values or raw volts.
        /// </summary>
        private bool _AplicarCalibracao;


        /* Constructor */
        public HID(DadosComunicacao Comunicacao)
        {
            _QuantidadeCanal = 0;
            _Comunicacao = Comunicacao;
            _InformacoesDevice = null;
            // _Canais already has its 8 entries from the base constructor, so this array matches
            // it in size.
            _Amostragem = new s_Amostragem[_Canais.Length];
            _AplicarCalibracao = false;

            // With no DadosComunicacao no channel is active and _QuantidadeCanal stays 0.
            if (_Comunicacao != null)
            {            
                for (int i = 0; i < _Canais.Length; i++)
                {
                    _Canais[i] = _Comunicacao.CanaisUtilizados[i];
                    if (_Canais[i])
                        _QuantidadeCanal++;
                }
            }
            else
                _QuantidadeCanal = 0;

            // Ring capacity divided evenly among the active channels.
            int TotalValores = (int)Math.Floor(_TamanhoBuffer / (double)_QuantidadeCanal);
            // Points per second wanted on the chart for a channel. It is computed from the
            // channel's rate.
            float PontosDesejado;

            for (int i = 0; i < _Amostragem.Length; i++)
            {
                // With a null DadosComunicacao, every entry keeps its default, so Amostrar is
                // false.
                if (_Comunicacao != null)
                {
                    // Decimation applies only to amplifier interfaces with a nonzero rate. Any
                    // other channel stores every point.
                    if (_Comunicacao.Taxas[i] != 0 && _Comunicacao.TipoInterface == Classes_Config.TratarInterfaces.e_TiposInterfaces.Amplificador)
                    {
                        // Rates below 1 get 10% extra points. Otherwise 100 points are added. For
                        // example, a rate of 10 gives 1000/10 + 100 = 200 points.
                        if (_Comunicacao.Taxas[i] < 1)
                            PontosDesejado = (1000 / _Comunicacao.Taxas[i]) * 1.1f;
                        else
                            PontosDesejado = (1000 / _Comunicacao.Taxas[i]) + 100;

                        // Floor of 200. A rate of 20 gives 1000/20 + 100 = 150, which is raised to
                        // 200.
                        if (PontosDesejado < 200)
                            PontosDesejado = 200;

                        // The decimation step. For example, with one channel, 10000 / 200 gives
                        // one kept sample in every 50.
                        _Amostragem[i].PontosLer = Math.Max(1, (int)Math.Floor(TotalValores / PontosDesejado));

                        _Amostragem[i].Amostrar = true;
                    }
                    else
                    {
                        _Amostragem[i].Amostrar = false;
                    }
                }
            }
            // Rings are allocated only when at least one channel is active. IniciarBufferGeral
            // takes one protected block per active channel.
            if (_QuantidadeCanal > 0)
                IniciarBufferGeral(_QuantidadeCanal);

            IniciarHID();

            // The watchdog byte is set only once, and only for models that support it.
            if (_Comunicacao != null && Geral.VerificarSeTemWatchDogAmplificador(_Comunicacao.Modelo) && _WatchDog.Length == 0)
                _WatchDog = new byte[] { Encoding.GetBytes("W")[0] };
        }


        /* Métodos */
        protected void IniciarHID()
        {
            // A new interface is created on each call, so the one made in the constructor is
            // replaced when Iniciar runs.
            _ConexaoHID = new USB.USBInterface();

            // Device filters from FiltroUSB are copied into the interface's filter list.
            USB.USBInterface.s_Filtro[] Filtros = SELLENO.Classes_Gerais.UsoGeral.FiltroUSB();
            for (int i = 0; i < Filtros.Length; i++)
            {
                _ConexaoHID.Filtros.Add(Filtros[i]);
            }
        }

        /// <summary>
        /// Provides _DadosInterface and _InformacoesDevice. Iniciar, DataReceived and
        /// CalcularCanalHIDAMP01 read these, so this call comes before Iniciar. A null argument
        /// changes nothing.
        /// </summary>
        public virtual void SetConfiguracao(SELLENO.Classes_Gerais.clDadosInterfaceSELLENO DadosInterface)
        {
            if (DadosInterface != null)
            {
                _InformacoesDevice = DadosInterface.InformacaoUSB;
                _DadosInterface = DadosInterface;

                // Firmware 4 and later turns decimation off for every channel, overriding what the
                // constructor computed.
                if (_DadosInterface.VersaoFirmware >= 4)
                {
                    //Essas interfaces fazem a leitura da onda sob demanda e não em streaming
                    for (int i = 0; i < _Amostragem.Length; i++)
                    {
                        _Amostragem[i].Amostrar = false;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces only the device information that Connect uses. _DadosInterface is left as it
        /// is.
        /// </summary>
        public void SetInformationDevice(USB.InterfaceInformation Information)
        {
            _InformacoesDevice = Information;
        }

        public SELLENO.Classes_Gerais.clDadosInterfaceSELLENO DadosInterface
        {
            get { return _DadosInterface; }
        }

        /// <summary>
        /// Canal starts at 1. The lock matches the one Adicionando takes in calibration mode, so
        /// zero, gain and reference change together as one set.
        /// </summary>
        public void SetDadosCalibracao(int Canal, float ValorZeroEmVolts, float GanhoEmVolts, float Referencia)
        {
            lock (this)
            {
                _Comunicacao._ValorZeroEmVolts[Canal - 1] = ValorZeroEmVolts;
                _Comunicacao._ValorEmVolts[Canal - 1] = GanhoEmVolts;
                _Comunicacao._CalibracaoReferencia[Canal - 1] = Referencia;
            }
        }

        public bool AplicarCalibracao
        {
            get { return _AplicarCalibracao; }
            set { _AplicarCalibracao = value; }
        }

        /// <summary>
        /// Counters are reset before base.Iniciar sets _Conectado to true. _Iniciado becomes true
        /// only once the start command has been sent.
        /// </summary>
        public override void Iniciar()
        {
            _TempTotal = 0;
            _Descarte = 0;

            // The loop covers all eight channels. Those with Amostrar false ignore
            // PontosDescartados.
            for (int i = 0; i < _Amostragem.Length; i++)
            {
                // Starting one step short makes the first incoming sample be kept.
                _Amostragem[i].PontosDescartados = _Amostragem[i].PontosLer - 1;
            }

            base.Iniciar();

            // Marks the interface as in use. Parar releases it with false.
            _TesteInterfaces.UsarInterface(_DadosInterface, true);

            // Rebuilds the USB interface, since an earlier Parar disposes and clears the previous
            // one.
            IniciarHID();
            try
            {
                if (_ConexaoHID.Connect(_InformacoesDevice))
                {
                    // Reading starts before the "P" command is sent, so replies to it are not
                    // lost.
                    _ConexaoHID.startReadAsync();
                    _ConexaoHID.WriteAsync(new byte[] { Encoding.GetBytes("P")[0] });
                    // The pause lets pending packets drain before the handler is attached.
                    System.Threading.Thread.Sleep(300);

                    // Packets that arrive before this point are not decoded. The 300 ms pause
                    // before it lets the device's replies to "P" go by without being decoded.
                    _ConexaoHID.DataReceived += new USB.USBSharp.DataGeralHandler(DataReceived);

                    // Ten bytes: the "A" command, the gain byte and eight channel flags.
                    byte[] Buffer = new byte[10];
                    string Ganho = "";
                    
                    // The communication names are compared without regard to case.
                    if (_DadosInterface.Comunicacao.ToLower() == Geral.RetornarTipoComunicacao(Geral.e_TiposComunicacao.hidamp02).ToLower())
                    {
                        // hidamp02 receives the gain as a raw number, while other models receive
                        // "p" or "f".
                        Buffer[1] = (byte)_Comunicacao.Ganho;
                    }
                    else
                    {
                        Ganho = "p";
                        // "f" is sent when Geral reports the gain and model as a force gain.
                        // Otherwise it stays "p".
                        if (Geral.VerificarSeGanhoForca(_Comunicacao.Ganho, _Comunicacao.Modelo))
                            Ganho = "f";
                        
                        Buffer[1] = Encoding.GetBytes(Ganho)[0];
                    }

                    Buffer[0] = Encoding.GetBytes("A")[0];

                    for (int i = 0; i < _Canais.Length; i++)
                    {
                        // The command is "A", then the gain byte, then one flag per channel in
                        // bytes 2 to 9.
                        Buffer[i + 2] = (byte)(_Canais[i] ? 1 : 0);
                    }
                
                    // On success the method returns here and never reaches the Parar call below.
                    _ConexaoHID.WriteAsync(Buffer);
                    _Iniciado = true;
                    return;
                }
                else
                {
                    // The device could not be opened. The message is kept, and Parar runs below.
                    _MensagemErro = Idiomas.Idiomas.RetornaMensagem("erroconectar", typeof(Idiomas.Aquisicao.Mensagens));
                }
            }
            catch
            {
            }

            // Reached on failure or exception. It disconnects and releases the interface.
            Parar();
        }

        public override void Parar()
        {
            // Caps the drain loop at 2000 rounds.
            int timeout = 2000;

            lock (this)
            {
                // base.Parar clears _Conectado, so packets arriving during the loop below only
                // raise _TempTotal, but they still set _Recebendo.
                base.Parar();

                if (_ConexaoHID != null)
                {
                    // Keeps sending "P" every 10 ms until a round passes with no data received,
                    // giving up after 2000 tries (about 20 seconds).
                    if (_ConexaoHID.Conectado && _ContagemLeitura == 0)
                    {
                        // The drain runs only when a decoder has reset _ContagemLeitura since the
                        // last ReadBufferTo call, meaning data was still flowing.
                        _Recebendo = true;
                        while (_Recebendo)
                        {
                            _Recebendo = false;
                            _ConexaoHID.WriteAsync(new byte[] { Encoding.GetBytes("P")[0] });
                            System.Threading.Thread.Sleep(10);

                            if (--timeout == 0) break;
                        }
                    }

                    // The handler is detached before Disconnect, so no decoding runs on a disposed
                    // interface.
                    _ConexaoHID.DataReceived -= DataReceived;
                    _ConexaoHID.Disconnect();
                    _ConexaoHID.Dispose();
                    _ConexaoHID = null;
                }

                // Called even when no connection exists. This releases the interface that Iniciar
                // marked as in use.
                _TesteInterfaces.UsarInterface(_DadosInterface, false);
            }
        }

        /// <summary>
        /// Invoked on each USB packet. _Recebendo is set first, so Parar sees activity even after
        /// _Conectado has gone false.
        /// </summary>
        protected virtual void DataReceived(object sender, USB.USBSharp.DataRecievedEventArgs args)
        {
            _Recebendo = true;

            if (!_Conectado)
            {
                _TempTotal++;
                return;
            }

            switch (_Comunicacao.TipoComunicacao)
            {
                case Geral.e_TiposComunicacao.hidamp01:
                    // Trace of the cycle: _Descarte 0 is processed, 1 skipped, 2 processed, 3
                    // skipped, and at 4 it is set to -1 and then incremented back to 0.
                    if (_DadosInterface.VersaoFirmware == 3 || (_DadosInterface.VersionFWMajor == 4 && _DadosInterface.VersionFWMinor == 3))
                    {
                        // On these firmware versions only packets 0 and 2 out of every five are
                        // processed.
                        if (_Descarte == 0 || _Descarte == 2)
                            ProcessarHIDAMP01(args.data);
                        else if (_Descarte == 4)
                            _Descarte = -1;

                        _Descarte++;
                    }
                    else
                        ProcessarHIDAMP01(args.data);

                    break;
                // Same cycle as hidamp01. ProcessarHIDAMP01 chooses the voltage formula by type.
                case Geral.e_TiposComunicacao.hidamp02:
                    if (_DadosInterface.VersaoFirmware == 3 || (_DadosInterface.VersionFWMajor == 4 && _DadosInterface.VersionFWMinor == 3))
                    {
                        if (_Descarte == 0 || _Descarte == 2)
                            ProcessarHIDAMP01(args.data);
                        else if (_Descarte == 4)
                            _Descarte = -1;

                        _Descarte++;
                    }
                    else
                        ProcessarHIDAMP01(args.data);

                    break;
                // hidamp03 shares the packet layout. Only its voltage conversion differs.
                case Geral.e_TiposComunicacao.hidamp03:
                    if (_DadosInterface.VersaoFirmware == 3 || (_DadosInterface.VersionFWMajor == 4 && _DadosInterface.VersionFWMinor == 3))
                    {
                        if (_Descarte == 0 || _Descarte == 2)
                            ProcessarHIDAMP01(args.data);
                        else if (_Descarte == 4)
                            _Descarte = -1;

                        _Descarte++;
                    }
                    else
                        ProcessarHIDAMP01(args.data);

                    break;
                case Geral.e_TiposComunicacao.hidgas01:
                    ProcessarHIDGAS01(args.data);
                    break;
                case Geral.e_TiposComunicacao.HIDAMP8B:
                    ProcessarHIDAMP8B(args.data);
                    break;
                // hidvon01 packets are not decoded, so _ContagemLeitura is never reset and
                // ReadBufferTo ends up reporting the device as disconnected.
                case Geral.e_TiposComunicacao.hidvon01:
                    break;
                default:
                    break;
            }
        }

        private void ProcessarHIDGAS01(byte[] data)
        {
            try
            {
                float FatorSP = 0;
                // Resetting the counter tells ReadBufferTo that data is arriving.
                _ContagemLeitura = 0;
                int Posicao = 0;

                // The scale factor comes from bytes 1 and 2, big-endian. Samples start at byte 3.
                FatorSP = (data[1] * 256) + data[2];

                // Each frame holds two bytes per active channel, taken in channel order.
                for (int i = 3; i < data.Length; )
                {
                    Posicao = i;
                    // Stops at a frame that would hold only part of the channels.
                    if ((i + (2 * _QuantidadeCanal)) > data.Length)
                        break;

                    // Only channels 1 to 4 are decoded, each from a big-endian byte pair.
                    for (int j = 0; j < 4; j++)
                    {
                        if (_Canais[j])
                        {
                            AdicionarCanalHIDGAS01(j + 1, data[Posicao], data[Posicao + 1], FatorSP);
                            Posicao += 2;
                        }
                    }

                    // Moves to the next frame. The stride is the active-channel count times two.
                    i += (2 * _QuantidadeCanal);
                }
            }
            catch
            {
            }
        }

        private void AdicionarCanalHIDGAS01(int buffer, int MaisSign, int MenosSign, float FatorSP)
        {
            float Atual = 0;

            // High byte first. For example, 0x12 and 0x34 give 4660.
            Atual = (MaisSign * 256) + MenosSign;

            // Raw 16-bit count times FatorSP divided by 20480. For example, with FatorSP 2048 and
            // raw 10240, the result is 1024.
            Atual = (FatorSP * Atual) / 20480;

            Adicionando(buffer, Atual);
        }

        private void ProcessarHIDAMP8B(byte[] data)
        {
            try
            {
                // Any packet, even one with only byte 0, counts as data received.
                _ContagemLeitura = 0;

                // Byte 0 is skipped. Each remaining byte is one sample for channel 1.
                for (int i = 1; i < data.Length; i++)
                {
                    AdicionarCanalHIDAMP8B(1, data[i]);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Eight-bit full scale: 255 gives 5 V and 51 gives 1 V.
        /// </summary>
        private void AdicionarCanalHIDAMP8B(int buffer, int MaisSign)
        {
            float Atual = MaisSign;

            //5 * (ValorAtual / 255)
            Atual = (Atual * 5.0f / 255.0f);


            Adicionando(buffer, Atual);
        }

        /// <summary>
        /// Byte 0 of each packet is skipped. The rest is frames of two bytes per active channel,
        /// and a trailing partial frame is dropped.
        /// </summary>
        private void ProcessarHIDAMP01(byte[] data)
        {
            try
            {
                _ContagemLeitura = 0;

                int Posicao = 0;

                for (int i = 1; i < data.Length; )
                {
                   Posicao = i;

                    if ((i + (2 * _QuantidadeCanal)) > data.Length)
                        break;


                    for (int j = 0; j < 4; j++)
                    {
                        if (_Canais[j])
                        {
                            // hidamp03 always uses the 3.3 V scale, whatever the firmware. The
                            // other types follow CalcularCanalHIDAMP01.
                            switch (_Comunicacao.TipoComunicacao)
                            {
                                case Geral.e_TiposComunicacao.hidamp03:
                                    Adicionando(j + 1, CalcularCanalHIDAMP03(j + 1, data[Posicao], data[Posicao + 1]));
                                    break;
                                default:
                                    Adicionando(j + 1, CalcularCanalHIDAMP01(j + 1, data[Posicao], data[Posicao + 1]));
                                    break;
                            }

                            Posicao += 2;
                        }
                    }

                    i += (2 * _QuantidadeCanal);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// For example, on firmware 4 the bytes 0x08 and 0x00 give 2048, which is 2048 × 5 / 4095,
        /// about 2.5 V.
        /// </summary>
        protected virtual float CalcularCanalHIDAMP01(int buffer, int MaisSign, int MenosSign)
        {
            float Valor = 0;

            // Big-endian 12-bit count. 4095 maps to 3.3 V on firmware 3 and to 5 V from firmware 4
            // on. Older firmware uses 10 bits, where 1023 maps to 5 V.
            Valor = (MaisSign << 8) + MenosSign;
            if (_DadosInterface.VersaoFirmware == 3)
            {    
                Valor = (Valor * 3.3f) / (float)4095;
            }
            else if (_DadosInterface.VersaoFirmware >= 4)
            {
                Valor = (Valor * 5.0f) / (float)4095;
            }
            else
            {
                Valor = Valor / 1023f;
                Valor = Valor * 5.0f;
            }

            return Valor;
        }

        /// <summary>
        /// For example, the bytes 0x0F and 0xFF give 4095, which maps to 3.3 V.
        /// </summary>
        protected virtual float CalcularCanalHIDAMP03(int buffer, int MaisSign, int MenosSign)
        {
            float Valor = 0;

            Valor = (MaisSign << 8) + MenosSign;
            Valor = (Valor * 3.3f) / (float)4095;

            return Valor;
        }

        /// <summary>
        /// buffer starts at 1. The value is stored at the channel's write position, which is then
        /// advanced and wrapped at _TamanhoBuffer.
        /// </summary>
        unsafe protected virtual void Adicionando(int buffer, float Valor)
        {
            // Tells ReadBufferTo the device has sent data, so its status becomes CONECTADO rather
            // than Conectando.
            if (!_Processado)
                _Processado = true;            
            
            int B = buffer - 1;

            float Volts = 0;
            float ValorZero;
            float Calibracao;
            float ValorPorVolts;

            // The lock is taken only in calibration mode, when SetDadosCalibracao may change these
            // values during acquisition.
            if (_Calibracao)
            {
                lock (this)
                {                    
                    ValorZero = _Comunicacao._ValorZeroEmVolts[buffer - 1];
                    Calibracao = _Comunicacao._CalibracaoReferencia[buffer - 1];
                    ValorPorVolts = _Comunicacao._ValorEmVolts[buffer - 1];
                }
            }
            else
            {
                ValorZero = _Comunicacao._ValorZeroEmVolts[buffer - 1];
                Calibracao = _Comunicacao._CalibracaoReferencia[buffer - 1];
                ValorPorVolts = _Comunicacao._ValorEmVolts[buffer - 1];
            }

            // Counts every incoming point, and only every PontosLer-th one is stored.
            if (_Amostragem[B].Amostrar)
                _Amostragem[B].PontosDescartados++;
            
            // With PontosLer 50, Iniciar leaves the counter at 49. The first point raises it to 50
            // and is stored, the counter drops to 0, and the next point stored is the 50th after
            // that.
            if ((!_Amostragem[B].Amostrar) || (_Amostragem[B].PontosDescartados == _Amostragem[B].PontosLer))
            {
                _Amostragem[B].PontosDescartados = 0;

                // In calibration mode without AplicarCalibracao, raw volts are stored.
                if ((!_Calibracao) || (_AplicarCalibracao))
                {
                    // A reference of zero means the channel has no calibration, so the raw volts
                    // are stored.
                    if (_Comunicacao._CalibracaoReferencia[buffer - 1] != 0)
                    {
                        // Linear two-point map: the zero voltage goes to 0 and the gain voltage
                        // goes to the reference. For example, zero 1 V, gain 3 V and reference 100
                        // give 2 V → 50.
                        Volts = (((Valor - (ValorZero)) * Calibracao / (ValorPorVolts - ValorZero)));
                        _Buffers[B].Buffer[_Buffers[B].PosicaoBufferEscrita] = Volts;
                    }
                    else
                        _Buffers[B].Buffer[_Buffers[B].PosicaoBufferEscrita] = Valor;
                }
                else
                    _Buffers[B].Buffer[_Buffers[B].PosicaoBufferEscrita] = Valor;

                _Buffers[B].PosicaoBufferEscrita++;

                // Wraps the write index. ReadBufferTo handles the case where the write position is
                // behind Inicio as a wrapped range.
                if (_Buffers[B].PosicaoBufferEscrita == _TamanhoBuffer)
                    _Buffers[B].PosicaoBufferEscrita = 0;
            }
        }

        #region ESCRITA DE DADOS
        
        /// <summary>
        /// Also carries the watchdog byte from EnviarWatchDog. After Parar has cleared _ConexaoHID,
        /// the resulting exception is caught and nothing is sent.
        /// </summary>
        public override void Escrever(byte[] Valor)
        {
            try
            {
                if (_ConexaoHID.Conectado)
                    _ConexaoHID.WriteAsync(Valor);
            }
            catch
            {
            }
        }

        #endregion

        public override void Dispose()
        {
            base.Dispose();

            // Runs after base.Dispose has cleared the channel state, so Parar depends only on the
            // connection and _TesteInterfaces.
            Parar();

            // Drops the device information. A later Iniciar would need SetInformationDevice or
            // SetConfiguracao again.
            if (_InformacoesDevice != null)
                _InformacoesDevice = null;

            if (_ConexaoHID != null)
            {
                _ConexaoHID.Dispose();
                _ConexaoHID = null;
            }
        }
    }
}

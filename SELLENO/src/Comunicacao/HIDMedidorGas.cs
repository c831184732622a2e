/*
 * Drives a USB HID gas meter. Iniciar connects, sends two start commands and attaches
 * DataReceived, which logs each raw report and hands it to one decoder chosen by communication
 * type and the _CO2 flag. The decoders turn big-endian byte groups, or for hidgas01 to hidgas03 a
 * number found in text, into per-channel values for the inherited Adicionando; only
 * ProcessarHIDGAS01 smooths them through clMedia. The hidgas04 and hidgas05 decoders also read a
 * status letter that sets EstatusMedidor and adds warming marks on the graph SetarGraficosScripts
 * stored, while ProcessandoTexto tracks calibration for the text formats.
 */
using System;
using System.Text;
using USB;
using SELLENO.Marcacoes;
using SELLENO.Comunicacao.Leitura;
using SELLENO.Scripts;
using System.Globalization;

namespace SELLENO.Comunicacao
{
    internal sealed class HIDMedidorGas : HID, IDisposable
    {
        #region Atributos

        /// <summary>
        /// One smoothing state per channel index (channel n uses slot n-1); Iniciar creates or
        /// resets a slot only for enabled channels, and only ProcessarHIDGAS01 reads them.
        /// </summary>
        private clMedia[] _Medias;
        /// <summary>
        /// Set in the constructor; when false and the type is not hidgas05, DataReceived uses
        /// ProcessarHIDGAS01.
        /// </summary>
        private bool _CO2;
        /// <summary>
        /// Text kept by ProcessandoTexto when a '.' comes too near the end of a chunk to check what
        /// follows; prepended to the next chunk.
        /// </summary>
        private string _Resto = "";
        /// <summary>
        /// Graph number the warming marks point at; -1 until SetarGraficosScripts finds the
        /// hidgas04 channel 3 graph.
        /// </summary>
        private int _GraficoCO2 = -1;
        private e_EstatusMedidorGas _EstatusMedidor;
        /// <summary>
        /// Counts parsed readings without the calibrating flag while status is Calibrando; the 50th
        /// returns the status to Normal.
        /// </summary>
        private byte _SemCalibrandoConsecutivos;
        /// <summary>
        /// While true, the 'E' and ' ' status letters leave EstatusMedidor unchanged.
        /// </summary>
        private bool _AguardarLeituraCalibrando;
        private string _PalavraCO2;
        private int _XPasso;
        private int _XPassoDog;
        private float _XValorAnteriorCO2;
        /// <summary>
        /// _Bomba is set from hidgas04 and hidgas05 reports; the fields after it up to _ComCO2 only
        /// from hidgas05 reports.
        /// </summary>
        private bool _Bomba;
        private float _FluxoConfigurado;
        private float _O2_Cilindro;
        private float _O2_Span;
        private float _CO2_Cilindro;
        private bool _PossuiGasReferencia;
        private bool _ComO2;
        private bool _ComCO2;
        /// <summary>
        /// Divisor for hidgas05 channels 3 and 5; zero leaves them undivided.
        /// </summary>
        private decimal _MassaAnimal;

        #endregion

        #region Códigos internos

        /// <summary>
        /// Three-bucket smoothing for one channel: each sample goes to the bucket for above, near
        /// or below the last smoothed value, and every 100 samples the bucket with the largest sum
        /// sets the new smoothed value.
        /// </summary>
        private class clMedia
        {
            public clValores _Maior;
            public clValores _Medio;
            public clValores _Menor;
            private int _TotalAdicionado;
            /// <summary>
            /// Smoothed value from the last full window; starts at 0 and Resetar does not clear it.
            /// </summary>
            public float ValorAnterior;

            public clMedia()
            {
                _Maior = new clValores();
                _Medio = new clValores();
                _Menor = new clValores();
                _TotalAdicionado = 0;
            }

            public int TotalAdicionado
            {
                get
                {
                    return _TotalAdicionado;
                }
            }

            /// <summary>
            /// Returns the smoothed value from before this sample, so a new clMedia gives 0 for its
            /// first 100 calls. Example window: 70 samples of 20 in Medio (sum 1400) and 30 of 30
            /// in Maior (sum 900); Medio wins and ValorAnterior becomes 1400 / 70 = 20.
            /// </summary>
            public float AdicionarValor(float Valor, e_QualBuffer Buffer)
            {
                float _ValorRetorno = ValorAnterior;
                clValores _MediaAdicionar = null;
                switch (Buffer)
                {
                    case e_QualBuffer.Maior:
                        _MediaAdicionar = _Maior;
                        break;
                    case e_QualBuffer.Medio:
                        _MediaAdicionar = _Medio;
                        break;
                    case e_QualBuffer.Menor:
                        _MediaAdicionar = _Menor;
                        break;
                }
                _MediaAdicionar.ValorTotal += Valor;
                _MediaAdicionar.Total++;
                _TotalAdicionado++;
                if (_TotalAdicionado == 100)
                {
                    // Buckets are compared by sum, not count; Menor wins only when strictly
                    // largest, and a Medio/Maior tie goes to Maior.
                    if (_Menor.ValorTotal > _Medio.ValorTotal && _Menor.ValorTotal > _Maior.ValorTotal)
                    {
                        // The > 0 guard makes an empty winning bucket give 0 instead of dividing
                        // by zero.
                        ValorAnterior = _Menor.ValorTotal / (_Menor.Total > 0 ? _Menor.Total : 1);
                    }
                    else
                        if (_Medio.ValorTotal > _Maior.ValorTotal)
                    {
                        ValorAnterior = _Medio.ValorTotal / (_Medio.Total > 0 ? _Medio.Total : 1);
                    }
                    else
                    {
                        ValorAnterior = _Maior.ValorTotal / (_Maior.Total > 0 ? _Maior.Total : 1);
                    }
                    // Starts the next 100-sample window; ValorAnterior carries over.
                    Resetar();
                }
                return _ValorRetorno;
            }

            public void Resetar()
            {
                _TotalAdicionado = 0;
                _Maior.Resetar();
                _Medio.Resetar();
                _Menor.Resetar();
            }

            public enum e_QualBuffer : int
            {
                Maior, Menor, Medio
            }
        }

        /// <summary>
        /// Running sum and sample count for one bucket; the count is kept as a float.
        /// </summary>
        private class clValores
        {
            public float ValorTotal;
            public float Total;

            public clValores()
            {
                Resetar();
            }

            public void Resetar()
            {
                ValorTotal = 0;
                Total = 0;
            }

        }

        /// <summary>
        /// Set from device letters: 'S' Calibrando, 'B' Erro, 'E' IniciandoCalibracao, ' ' Normal,
        /// a first 'W' Aquecendo; ProcessandoTexto also switches between Calibrando and Normal.
        /// </summary>
        public enum e_EstatusMedidorGas
        {
            Normal, Calibrando, IniciandoCalibracao, Erro, Aquecendo
        }

        #endregion

        #region Construtores

        /// <summary>
        /// Sets the watchdog bytes, sizes the smoothing array, decides the _CO2 flag and turns off
        /// sampling for every _Amostragem entry.
        /// </summary>
        public HIDMedidorGas(DadosComunicacao Comunicacao)
            : base(Comunicacao)
        {
            _WatchDog = new byte[] { 87 };
            _Medias = new clMedia[8];
            // Example: hidgas01 with QNDCanais 3 gives true, so its reports go to
            // ProcessarHIDGAS01CO2 rather than ProcessarHIDGAS01.
            _CO2 = Comunicacao.QNDCanais == 3
                || Comunicacao.TipoComunicacao == Geral.e_TiposComunicacao.hidgas02
                || Comunicacao.TipoComunicacao == Geral.e_TiposComunicacao.hidgas03
                || Comunicacao.TipoComunicacao == Geral.e_TiposComunicacao.hidgas04;
            if (Comunicacao.TipoComunicacao == Geral.e_TiposComunicacao.hidgas05)
            {
                // DataReceived sends every hidgas05 report to ProcessarHIDGAS05 whatever this flag
                // is.
                _CO2 = Comunicacao.QNDCanais > 3;
                _ContagemLeituraNecessaria = 10;
            }
            _EstatusMedidor = e_EstatusMedidorGas.Normal;
            _AguardarLeituraCalibrando = false;
            for (int i = 0; i < _Amostragem.Length; i++)
            {
                _Amostragem[i].Amostrar = false;
            }
        }

        #endregion

        #region Propriedades

        public e_EstatusMedidorGas EstatusMedidor
        {
            get
            {
                return _EstatusMedidor;
            }
        }

        public bool AguardarLeituraCalibrando
        {
            get
            {
                return _AguardarLeituraCalibrando;
            }
            set
            {
                _AguardarLeituraCalibrando = value;
            }
        }

        public bool Bomba
        {
            get
            {
                return _Bomba;
            }
        }

        public float FluxoConfigurado
        {
            get
            {
                return _FluxoConfigurado;
            }
        }

        public float O2_Cilindro
        {
            get
            {
                return _O2_Cilindro;
            }
        }

        public float O2_Span
        {
            get
            {
                return _O2_Span;
            }
        }

        public float CO2_Cilindro
        {
            get
            {
                return _CO2_Cilindro;
            }
        }

        public bool ComCO2
        {
            get
            {
                return _ComCO2;
            }
            private set
            {
                _ComCO2 = value;
            }
        }

        public bool ComO2
        {
            get
            {
                return _ComO2;
            }
            set
            {
                _ComO2 = value;
            }
        }

        public bool PossuiGasReferencia
        {
            get
            {
                return _PossuiGasReferencia;
            }
            set
            {
                _PossuiGasReferencia = value;
            }
        }

        public decimal MassaAnimal
        {
            get
            {
                return _MassaAnimal;
            }

            set
            {
                _MassaAnimal = value;
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Resets parsing and status state, prepares the base class and smoothing buffers, then
        /// connects and sends the start commands. Exceptions are swallowed, and the final _Iniciado
        /// test chooses between AssinarLogs and Parar.
        /// </summary>
        public override void Iniciar()
        {
            _XPasso = _XPassoDog = 0;
            _XValorAnteriorCO2 = 0;
            _TempTotal = 0;
            _Resto = "";
            _PalavraCO2 = "";
            _AguardarLeituraCalibrando = false;
            _EstatusMedidor = e_EstatusMedidorGas.Normal;
            IniciarHID();
            IniciarClasseBase();
            try
            {
                // Buffers are made only for enabled channels; an existing one is reset, which
                // keeps its last ValorAnterior.
                for (int i = 0; i < _Canais.Length; i++)
                {
                    if (_Canais[i])
                    {
                        if (_Medias[i] == null)
                        {
                            _Medias[i] = new clMedia();
                        }
                        else
                        {
                            _Medias[i].Resetar();
                        }
                    }
                }
                if (_ConexaoHID.Connect(_InformacoesDevice))
                {
                    _ConexaoHID.startReadAsync();
                    // A one-byte command goes out first, and the handler is attached only after
                    // the 300 ms pause.
                    _ConexaoHID.WriteAsync(new byte[] { 80 });
                    System.Threading.Thread.Sleep(300);
                    _ConexaoHID.DataReceived += new USB.USBSharp.DataGeralHandler(DataReceived);
                    // Second command: 10 bytes, first 65, third 1 when any of channels 1, 2, 3 or
                    // 5 is enabled, the rest 0; with only channel 4 enabled the third byte is 0.
                    byte[] data = new byte[10];
                    data[0] = 65;
                    data[1] = 0;
                    bool bln = false;
                    bln = _Canais[0] || _Canais[1];
                    bln = bln || _Canais[2];
                    bln = bln || _Canais[4];
                    data[2] = (byte)(bln ? 1 : 0);
                    data[3] = 0;
                    _ConexaoHID.WriteAsync(data);
                    _Iniciado = true;
                }
                else
                {
                    _MensagemErro = SELLENO.Idiomas.Idiomas.RetornaMensagem("erroconectar", typeof(SELLENO.Idiomas.Aquisicao.Mensagens));
                }
            }
            catch (Exception)
            { }
            if (_Iniciado)
            {
                AssinarLogs();
            }
            else
            {
                Parar();
            }
        }

        /// <summary>
        /// Com a gravação do log ligada, marca nele o início da leitura com o resumo do
        /// equipamento (linhas iniciadas por "*", separadas dos quadros recebidos).
        /// </summary>
        private void AssinarLogs()
        {
            try
            {
                if (_EscreverLog != null)
                {
                    _EscreverLog.WriteLine(_Comunicacao.ToString());
                }
            }
            catch
            {
                PararGravacaoLog();
            }
        }

        /// <summary>
        /// Reports arriving while _Conectado is false are only counted in _TempTotal; the rest are
        /// logged and decoded.
        /// </summary>
        protected override void DataReceived(object sender, USB.USBSharp.DataRecievedEventArgs args)
        {
            if (!_Conectado)
            {
                _TempTotal++;
                return;
            }
            try
            {
                // Escrever dados no arquivo de log file
                if (_EscreverLog != null)
                {
                    // Each report becomes one log line of decimal byte values separated by spaces,
                    // so bytes 1, 200, 7 give "1 200 7".
                    StringBuilder _ValoresRtn = new StringBuilder();
                    for (int i = 0; i < args.data.Length; i++)
                    {
                        _ValoresRtn.Append(args.data[i].ToString());
                        if (i < args.data.Length - 1)
                        {
                            _ValoresRtn.Append(" ");
                        }
                    }
                    _EscreverLog.WriteLine(_ValoresRtn.ToString());
                }
            }
            catch
            {
                // A failed log write turns logging off, but decoding of the report continues.
                PararGravacaoLog();
            }
            // With _CO2 false and a type other than hidgas05 the report goes to ProcessarHIDGAS01;
            // otherwise hidgas01 and hidgas02 go to ProcessarHIDGAS01CO2, hidgas03 to
            // ProcessarHIDGAS01CO3, hidgas04 and hidgas05 to their own decoders, and any other
            // type is not decoded.
            if (!_CO2 && _Comunicacao.TipoComunicacao != Geral.e_TiposComunicacao.hidgas05)
            {
                ProcessarHIDGAS01(args.data);
            }
            else
            {
                if (_Comunicacao.TipoComunicacao == Geral.e_TiposComunicacao.hidgas02 || _Comunicacao.TipoComunicacao == Geral.e_TiposComunicacao.hidgas01)
                {
                    ProcessarHIDGAS01CO2(args.data);
                }
                else
                {
                    if (_Comunicacao.TipoComunicacao == Geral.e_TiposComunicacao.hidgas03)
                    {
                        ProcessarHIDGAS01CO3(args.data);
                    }
                    else
                    {
                        if (_Comunicacao.TipoComunicacao == Geral.e_TiposComunicacao.hidgas04)
                        {
                            ProcessarHIDGAS04(args.data);
                        }
                        else
                        {
                            if (_Comunicacao.TipoComunicacao == Geral.e_TiposComunicacao.hidgas05)
                            {
                                ProcessarHIDGAS05(args.data);
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Reads data[1..2] as a big-endian scale, then walks groups from data[3] in steps of 2 *
        /// _QuantidadeCanal, taking two bytes for each enabled channel among the first four; a
        /// group that would run past the end stops the loop. Example: with channels 1 and 3 enabled
        /// and _QuantidadeCanal 2, each four-byte group gives channel 1 its first pair and channel
        /// 3 its second.
        /// </summary>
        private void ProcessarHIDGAS01(byte[] data)
        {
            try
            {
                float _Valor = 0, _FatorZeroAdicional = 0;
                _ContagemLeitura = 0;
                int _Byte = 0;
                _FatorZeroAdicional = data[1] * 256 + data[2];
                for (int x = 3; x < data.Length; x += (2 * _QuantidadeCanal))
                {
                    _Byte = x;
                    if ((x + 2 * _QuantidadeCanal) > data.Length)
                    {
                        break;
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        if (_Canais[i])
                        {
                            AdicionarCanalHIDGAS01(i + 1, data[_Byte], data[_Byte + 1], _FatorZeroAdicional, _Valor);
                            _Byte += 2;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Scale in bytes 1-2, a second word in 3-4, channel 1 in 5-6 and channel 2 in 7-8, both
        /// added whatever _Canais says; channel 3 comes from 20 text bytes at 9-28 parsed by
        /// ProcessandoTexto, and gets nothing when no number is found.
        /// </summary>
        private void ProcessarHIDGAS01CO2(byte[] data)
        {
            try
            {
                float _Valor = 0, _Fator = 0, _Zeros = 0;
                _ContagemLeitura = 0;
                _Fator = data[1] * 256 + data[2];
                _Zeros = data[3] * 256 + data[4];
                // Example: scale 100 and second word 2100 give 210000 - 209300 = 700, used as SP2
                // for channel 1.
                _Valor = _Fator * _Zeros - 209300;
                // Canal 1
                AdicionarCanalHIDGAS01CO2(1, data[5], data[6], _Fator, _Valor);
                // Canal 2
                AdicionarCanalHIDGAS01CO2(2, data[7], data[8], _Fator, _Valor);
                // Canal 3
                if (_Canais[2])
                {
                    byte[] _Bytes = new byte[20];
                    for (int i = 0; i < _Bytes.Length; i++)
                    {
                        _Bytes[i] = data[i + 9];
                    }
                    s_PalavraProcesada _Palavra = ProcessandoTexto(_ConexaoHID.Encoding.GetString(_Bytes));
                    if (_Palavra.Processada)
                    {
                        // Channel 3 takes the parsed number unchanged; the other arguments do not
                        // affect it.
                        AdicionarCanalHIDGAS01CO2(3, _Palavra.Valor, data[6], _Fator, _Zeros);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same layout and text channel as ProcessarHIDGAS01CO2; only the channel 2 conversion in
        /// AdicionarCanalHIDGAS01CO3 differs.
        /// </summary>
        private void ProcessarHIDGAS01CO3(byte[] data)
        {
            try
            {
                float _Valor = 0, _Fator = 0, _Zeros = 0;
                _ContagemLeitura = 0;
                _Fator = data[1] * 256 + data[2];
                _Zeros = data[3] * 256 + data[4];
                _Valor = _Fator * _Zeros - 209300;
                // Canal 1
                AdicionarCanalHIDGAS01CO3(1, data[5], data[6], _Fator, _Valor);
                // Canal 2
                AdicionarCanalHIDGAS01CO3(2, data[7], data[8], _Fator, _Valor);
                // Canal 3
                if (_Canais[2])
                {
                    byte[] _Bytes = new byte[20];
                    for (int i = 0; i < _Bytes.Length; i++)
                    {
                        _Bytes[i] = data[i + 9];
                    }
                    s_PalavraProcesada _Palavra = ProcessandoTexto(_ConexaoHID.Encoding.GetString(_Bytes));
                    if (_Palavra.Processada)
                    {
                        AdicionarCanalHIDGAS01CO3(3, _Palavra.Valor, data[6], _Fator, _Zeros);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Scale in bytes 1-2, second word 3-4, channels 1 and 2 in 5-8, CO2 sign 9, CO2 hundredths
        /// 10-11, status letter 12, pump byte 13. The local _CO2 hides the field of the same name.
        /// </summary>
        private void ProcessarHIDGAS04(byte[] data)
        {
            try
            {
                float _Valor = 0, _Fator = 0, _Zeros = 0;
                float _CO2 = 0;
                _ContagemLeitura = 0;
                _Fator = (data[1] << 8) + data[2];
                _Zeros = (data[3] << 8) + data[4];
                _Valor = _Fator * _Zeros - 209300;
                // Canal 1
                AdicionarCanalHIDGAS01CO3(1, data[5], data[6], _Fator, _Valor);
                // Canal 2
                AdicionarCanalHIDGAS01CO3(2, data[7], data[8], _Fator, _Valor);
                // Bomba
                _Bomba = data[13] == 66 ? true : false;
                // Canal 3
                if (_Canais[2])
                {
                    // Example: bytes 1, 244 give 500 / 100 = 5, and a sign byte of 45 makes it -5.
                    _CO2 = ((data[10] << 8) | data[11]) / 100f;
                    if (data[9] == 45)
                    {
                        _CO2 *= -1;
                    }
                    // Estatus do Aparelho
                    char _Letra = (char)data[12];
                    // Runs before the letter chain below, so it compares the new letter with the
                    // status left by the previous report; no mark is added without a script
                    // collection.
                    if (_Letra != 'W' && _EstatusMedidor == e_EstatusMedidorGas.Aquecendo && _Scripts != null)
                    {
                        Marcacoes.Marcacao _Mc = new Marcacoes.Marcacao();
                        _Mc.Canal = 3;
                        _Mc.Descricao = "Aquecendo - Fim";
                        _Mc.Sistema = true;
                        // Marks target _GraficoCO2, which is -1 until SetarGraficosScripts finds
                        // the graph.
                        Scripts.Marcacao _Script = new Scripts.Marcacao(new int[]{_GraficoCO2});
                        _Script.Manual = false;
                        _Script.VidaScript = ScriptBase.e_VidaScript.Instantanea;
                        _Script.UsarTempoCorrente = true;
                        _Script.Marca = _Mc;
                        _Scripts.Add(_Script);
                    }
                    if (_Letra == 'S')
                    {
                        _EstatusMedidor = e_EstatusMedidorGas.Calibrando;
                    }
                    else
                        if (_Letra == 'B')
                        {
                            _EstatusMedidor = e_EstatusMedidorGas.Erro;
                        }
                        else
                            if (_Letra == 'W' && _EstatusMedidor != e_EstatusMedidorGas.Aquecendo)
                            {
                                _EstatusMedidor = e_EstatusMedidorGas.Aquecendo;
                                if (_Scripts != null)
                                {
                                    Marcacoes.Marcacao _Mc = new Marcacoes.Marcacao();
                                    _Mc.Canal = 3;
                                    _Mc.Descricao = "Aquecendo - Início";
                                    _Mc.Sistema = true;
                                    Scripts.Marcacao _Script = new Scripts.Marcacao(new int[] { _GraficoCO2 });
                                    _Script.Manual = false;
                                    _Script.VidaScript = ScriptBase.e_VidaScript.Instantanea;
                                    _Script.UsarTempoCorrente = true;
                                    _Script.Marca = _Mc;
                                    _Scripts.Add(_Script);
                                }
                            }
                            else
                                if (_Letra == 'E' && !_AguardarLeituraCalibrando)
                                {
                                    _EstatusMedidor = e_EstatusMedidorGas.IniciandoCalibracao;
                                }
                                else
                                    if (_Letra == ' ' && !_AguardarLeituraCalibrando)
                                    {
                                        _EstatusMedidor = e_EstatusMedidorGas.Normal;
                                    }

                    // Channel 3 gets the signed CO2 value as is.
                    AdicionarCanalHIDGAS01CO3(3, _CO2, data[6], _Fator, _Zeros);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Channel 1 in bytes 1-2 (hundredths), channel 2 in 3-4, CO2 sign 5 and hundredths 6-7 for
        /// channel 4, pump 8, four-byte channels 3, 5 and 6 at 9-12, 13-16 and 17-20, flow 21-22,
        /// O2_Cilindro, O2_Span and CO2_Cilindro words 23-28, flags 29-31 and status letter 32. A
        /// report shorter than 33 bytes throws part way, keeping the fields set so far, and the
        /// exception is swallowed.
        /// </summary>
        private void ProcessarHIDGAS05(byte[] data)
        {
            try
            {
                float _CO2 = 0;
                _ContagemLeitura = 0;
                // Canal 1
                if (_Canais[0])
                {
                    AdicionarCanalHIDGAS05(1, data[1], data[2]);
                }
                // Canal 2
                if (_Canais[1])
                {
                    AdicionarCanalHIDGAS05(2, data[3], data[4]);
                }
                // Bomba
                _Bomba = data[8] == 66 ? true : false;
                // Flow is in hundredths; the cylinder and span words are kept unscaled.
                _FluxoConfigurado = ((data[21] << 8) + data[22]) / 100f;
                _O2_Cilindro = (data[23] << 8) + data[24];
                _O2_Span = (data[25] << 8) + data[26];
                _CO2_Cilindro = (data[27] << 8) + data[28];
                // Any nonzero byte sets the flag.
                PossuiGasReferencia = !(data[29] == 0);
                ComO2 = !(data[30] == 0);
                ComCO2 = !(data[31] == 0);
                // Canal 3
                if (_Canais[2])
                {
                    AdicionarCanalHIDGAS05(3, data[9], data[10], data[11], data[12]);
                }
                // Canal 4
                if (_Canais[3])
                {
                    _CO2 = ((data[6] << 8) | data[7]) / 100f;
                    if (data[5] == 45)
                    {
                        _CO2 *= -1;
                    }
                    // Estatus do Aparelho
                    char _Letra = (char)data[32];
                    VerificarEstatusCO2(_Letra);
                    AdicionarCanalHIDGAS05(4, _CO2);
                }
                // Canal 5
                if (_Canais[4])
                {
                    AdicionarCanalHIDGAS05(5, data[13], data[14], data[15], data[16]);
                }
                // Canal 6
                if (_Canais[5])
                {
                    AdicionarCanalHIDGAS05(6, data[17], data[18], data[19], data[20]);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same rules as the status block in ProcessarHIDGAS04: an end mark when a non-'W' letter
        /// follows Aquecendo, then 'S' Calibrando, 'B' Erro, a first 'W' Aquecendo with a start
        /// mark, and 'E' or ' ' only while AguardarLeituraCalibrando is false.
        /// </summary>
        private void VerificarEstatusCO2(char Letra)
        {
            if (Letra != 'W' && _EstatusMedidor == e_EstatusMedidorGas.Aquecendo && _Scripts != null)
            {
                Marcacoes.Marcacao _Mc = new Marcacoes.Marcacao();
                _Mc.Canal = 3;
                _Mc.Descricao = "Aquecendo - Fim";
                _Mc.Sistema = true;
                Scripts.Marcacao _Script = new Scripts.Marcacao(new int[] { _GraficoCO2 });
                _Script.Manual = false;
                _Script.VidaScript = ScriptBase.e_VidaScript.Instantanea;
                _Script.UsarTempoCorrente = true;
                _Script.Marca = _Mc;
                _Scripts.Add(_Script);
            }
            if (Letra == 'S')
            {
                _EstatusMedidor = e_EstatusMedidorGas.Calibrando;
            }
            else
                if (Letra == 'B')
                {
                    _EstatusMedidor = e_EstatusMedidorGas.Erro;
                }
                else
                    if (Letra == 'W' && _EstatusMedidor != e_EstatusMedidorGas.Aquecendo)
                    {
                        _EstatusMedidor = e_EstatusMedidorGas.Aquecendo;
                        if (_Scripts != null)
                        {
                            Marcacoes.Marcacao _Mc = new Marcacoes.Marcacao();
                            _Mc.Canal = 3;
                            _Mc.Descricao = "Aquecendo - Início";
                            _Mc.Sistema = true;
                            Scripts.Marcacao _Script = new Scripts.Marcacao(new int[] { _GraficoCO2 });
                            _Script.Manual = false;
                            _Script.VidaScript = ScriptBase.e_VidaScript.Instantanea;
                            _Script.UsarTempoCorrente = true;
                            _Script.Marca = _Mc;
                            _Scripts.Add(_Script);
                        }
                    }
                    else if (Letra == 'E' && !_AguardarLeituraCalibrando)
                    {
                        _EstatusMedidor = e_EstatusMedidorGas.IniciandoCalibracao;
                    }
                    else if (Letra == ' ' && !_AguardarLeituraCalibrando)
                    {
                        _EstatusMedidor = e_EstatusMedidorGas.Normal;
                    }
        }

        /// <summary>
        /// Joins the two bytes big-endian, scales channels 1 and 3 by FatorSP / 20480 and others by
        /// 10, then passes the result through the channel's clMedia and adds the smoothed value,
        /// not the raw one. Example: bytes 2, 0 with FatorSP 1000 on channel 1 give 1000 * 512 /
        /// 20480 = 25.
        /// </summary>
        private void AdicionarCanalHIDGAS01(int buffer, int MaisSign, int MenosSign, float FatorSP, float Zero)
        {
            float _Valor = 0;
            _Valor = MaisSign * 256 + MenosSign;
            if (buffer == 1 || buffer == 3)
            {
                _Valor = (FatorSP * _Valor) / 20480;
            }
            else
            {
                _Valor *= 10;
            }
            clMedia _Media = _Medias[buffer - 1];
            // More than 5 above the smoothed value goes to Maior, more than 5 below to Menor,
            // otherwise Medio; with ValorAnterior 20, 26 goes to Maior and 24 to Medio.
            if (_Valor > _Media.ValorAnterior + 5)
            {
                _Valor = _Media.AdicionarValor(_Valor, clMedia.e_QualBuffer.Maior);
            }
            else
                if (_Valor < _Media.ValorAnterior - 5)
                {
                    _Valor = _Media.AdicionarValor(_Valor, clMedia.e_QualBuffer.Menor);
                }
                else
                {
                    _Valor = _Media.AdicionarValor(_Valor, clMedia.e_QualBuffer.Medio);
                }
            Adicionando(buffer, _Valor);
        }

        /// <summary>
        /// Example for channel 1: SP1 100, raw 1000 and SP2 700 give (100000 - 700) / 10000 = 9.93.
        /// For channel 2, raw 99 gives (220 - 210) * 10 = 100; channel 3 takes MaisSign directly.
        /// </summary>
        private void AdicionarCanalHIDGAS01CO2(int buffer, float MaisSign, int MenosSign, float SP1, float SP2)
        {
            float _Valor = 0;
            _Valor = MaisSign * 256 + MenosSign;
            if (buffer == 1)
            {
                _Valor = (SP1 * _Valor - SP2) / 10000f;
            }
            else
                if (buffer == 2)
                {
                    _Valor = (_Valor * 100 / 45f) - 210;
                    _Valor *= 10;
                }
                else
                    if (buffer == 3)
                    {
                        _Valor = MaisSign;
                    }
            Adicionando(buffer, _Valor);
        }

        /// <summary>
        /// Channel 1 uses the same formula as AdicionarCanalHIDGAS01CO2, channel 2 is raw * 10,
        /// channel 3 takes MaisSign directly; MaisSign is truncated to int before the shift.
        /// </summary>
        private void AdicionarCanalHIDGAS01CO3(int buffer, float MaisSign, int MenosSign, float SP1, float SP2)
        {
            float _Valor = 0;
            _Valor = (((int)MaisSign << 8) + MenosSign);
            if (buffer == 1)
            {
                _Valor = (SP1 * _Valor - SP2) / 10000f;
            }
            else
                if (buffer == 2)
                {
                    _Valor *= 10;
                }
                else
                    if (buffer == 3)
                    {
                        _Valor = MaisSign;
                    }
            Adicionando(buffer, _Valor);
        }

        /// <summary>
        /// Builds an integer from the byte arguments, most significant first, except for channel 4,
        /// which passes its final value. Channels 1 and 6 are divided by 100, channels 3 and 5 by
        /// 100 and then by MassaAnimal when it is nonzero, and channel 2 is left as is.
        /// </summary>
        private void AdicionarCanalHIDGAS05(int buffer, params float[] Valores)
        {
            float _Valor = 0;
            if (buffer != 4)
            {
                for (int i = 0; i < Valores.Length; i++)
                {
                    // Example: bytes 0, 0, 4, 176 give 4 * 256 + 176 = 1200, so channel 3 is 12,
                    // or 24 with MassaAnimal 0.5. A first byte of 128 or more reaches the int sign
                    // bit and gives a negative value.
                    _Valor += ((int)Valores[i]) << (8 * (Valores.Length - 1 - i));
                }
            }
            else
            {
                _Valor = Valores[0];
            }
            if (buffer == 1)
            {
                _Valor = _Valor / 100;
            }
            else
                if (buffer == 6)
                {
                    _Valor /= 100f;
                }
                else
                    if (buffer == 3 || buffer == 5)
                    {
                        _Valor /= 100f;
                        if (MassaAnimal != 0)
                        {
                            _Valor /= (float)MassaAnimal;
                        }
                    }
            Adicionando(buffer, _Valor);
        }

        /// <summary>
        /// After the base setup, stores the Grafico number of the first hidgas04 graph on channel
        /// "3" with no calculation, the target of the warming marks; if none matches, _GraficoCO2
        /// keeps its previous value.
        /// </summary>
        public override void SetarGraficosScripts(Colecao Graficos, ColecaoScripts Scripts)
        {
            base.SetarGraficosScripts(Graficos, Scripts);
            if (Graficos != null)
            {
                for (int i = 0; i < Graficos.Count; i++)
                {
                    if (Graficos[i].DadosPlotagem.Calculo == "" && Graficos[i].DadosPlotagem.DadosComunicacao.TipoComunicacao == Geral.e_TiposComunicacao.hidgas04 && Graficos[i].Canal == "3")
                    {
                        _GraficoCO2 = (Graficos[i] as Leitura.Aquisicao).Grafico;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Releases the smoothing buffers after the base cleanup.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _Medias = null;
        }

        /// <summary>
        /// Result of ProcessandoTexto: Processada is true only when Valor holds a parsed number.
        /// </summary>
        private struct s_PalavraProcesada
        {
            public float Valor;
            public bool Processada;
        }

        /// <summary>
        /// Finds a number in a chunk joined to the previous leftover. For each '.' it needs a space
        /// or '-' three places before, no 'W' two before, 'B', 'E' or space three after and 'S',
        /// 'W' or space four after; the six characters from three before the point must reduce to 3
        /// or 4 characters and parse. Example: "  4.12 S" yields 4.12, while " 04.12 S" reduces to
        /// "04.12" and is skipped. The first number that parses ends the scan.
        /// </summary>
        private s_PalavraProcesada ProcessandoTexto(string Texto)
        {
            string _Num = "";
            Texto = _Resto + Texto.Replace("\0", " ");
            int _Repete = 0;
            bool _TemCalibrando = false;
            _Resto = "";
            s_PalavraProcesada _Retorno;
            _Retorno.Valor = 0;
            _Retorno.Processada = false;
            for (int i = 0; i < Texto.Length; i++)
            {
                if (Texto.Substring(i, 1) == ".")
                {
                    if (i <= Texto.Length - 5 && i>=3)
                    {
                        if (Texto.Substring(i - 3, 1) != " " && Texto.Substring(i - 3, 1) != "-" ||
                            Texto.Substring(i-2, 1) == "W" ||
                            Texto.Substring(i + 3, 1) != "B" && Texto.Substring(i + 3, 1) != "E" && Texto.Substring(i + 3, 1) != " " || 
                            Texto.Substring(i+4, 1)!="S" && Texto.Substring(i+4, 1)!="W" && Texto.Substring(i+4, 1)!=" ")
                            continue;
                        // For types other than hidgas04, an 's' four places after the point sets
                        // Calibrando and clears the counter, and 50 matches without it while
                        // Calibrando return the status to Normal.
                        if(_Comunicacao.TipoComunicacao!=Geral.e_TiposComunicacao.hidgas04)
                        {
                            _TemCalibrando = Texto.Substring(i + 4, 1).ToLower() == "s";
                            if (_EstatusMedidor == e_EstatusMedidorGas.Calibrando && !_TemCalibrando)
                            {
                                _SemCalibrandoConsecutivos++;
                                if (_SemCalibrandoConsecutivos == 50)
                                {
                                    _EstatusMedidor = e_EstatusMedidorGas.Normal;
                                }
                            }
                            else
                                if (_TemCalibrando)
                                {
                                    _SemCalibrandoConsecutivos = 0;
                                    _EstatusMedidor = e_EstatusMedidorGas.Calibrando;
                                }
                        }
                        _Num = Texto.Substring(i-3, 6);
                        // The point becomes the culture's decimal separator so TestarNumero and
                        // Single.Parse, which both use the current culture, accept it.
                        if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator != ".")
                        {
                            _Num = _Num.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                        }
                        _Num = RetornarSomenteNumero(_Num);
                        if (!TestarNumero(_Num.Trim()))
                        {
                            continue;
                        }

                        if (_Num.Length == 4 || _Num.Length == 3)
                        {
                            try
                            {
                                _Retorno.Valor = Single.Parse(_Num.Trim());
                                _Retorno.Processada = true;
                            }
                            catch
                            {
                                continue;
                            }
                            break;
                        }
                    }
                    else
                        if (i > Texto.Length - 5)
                        {
                            _Resto = Texto.Substring(_Repete, Texto.Length - _Repete);
                            break;
                        }
                }
            }
            return _Retorno;
        }

        /// <summary>
        /// Accepts digits, the current decimal separator and a '-' only at index 0, rejects a
        /// separator or '-' after a non-digit, and needs a final digit. With a comma separator
        /// "4,12" passes while "4," and "-,5" fail; an empty string throws when its last character
        /// is read.
        /// </summary>
        public bool TestarNumero(string Texto)
        {
            char _Caracter = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
            for (int i = 0; i < Texto.Length; i++)
            {
                if (Texto[i] >= '0' && Texto[i] <= '9' || Texto[i] == _Caracter || (Texto[i] == '-' && i == 0))
                {
                    if (i > 0 && ((Texto[i - 1] < '0' || Texto[i - 1] > '9') && (Texto[i] == _Caracter || Texto[i] == '-')))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            // Nunca pode terminar
            if (Texto[Texto.Length - 1] >= '0' && Texto[Texto.Length - 1] <= '9')
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Trims, then keeps only a leading '-', the current decimal separator and digits; with a
        /// point separator "- 4.12" becomes "-4.12".
        /// </summary>
        public string RetornarSomenteNumero(string Texto)
        {
            StringBuilder Saida = new StringBuilder();
            char _Caracter = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
            Texto = Texto.Trim();
            for (int i = 0; i < Texto.Length; i++)
            {
                if (Texto[i] == '-' && i == 0 || Texto[i] == _Caracter || (Texto[i] >= '0' && Texto[i] <= '9'))
                {
                    Saida.Append(Texto[i]);
                }
            }
            return Saida.ToString();
        }

        #endregion
    }
}

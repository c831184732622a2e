/*
 * Holds the settings and per-channel state of one acquisition link: port, baud rate, gain, model,
 * serial, the ClasseBase communication object, and eight-slot arrays for enabled flags,
 * calibration values and rates. IniciarBufferGeral allocates protected memory for each enabled
 * channel and points the matching s_Buffers slot at it. The LerValoresCanal delegate then copies a
 * channel's floats out as doubles. The enabled flags must be set through CanaisUtilizados before
 * IniciarBufferGeral, since the constructor's flags are all false. Dispose stops and releases the
 * link and frees the memory; ToString renders a text summary.
 */
using System;

namespace SELLENO.Comunicacao
{
    internal class DadosComunicacao : IDisposable
    {
        private string _Porta;
        private int _BaudRate;
        private int _QNDCanais;
        private Byte _Ganho;
        private Geral.e_TiposComunicacao _TipoComunicacao;
        /// <summary>
        /// Reads one channel by its 1-based number and returns its samples as doubles.
        /// </summary>
        public delegate double[] LerValoresCanalHandler(int Canal);
        private LerValoresCanalHandler _LerValoresCanal;
        private Boolean[] _Canais;
        private Classes_Config.DadosPlotagem _DadosPlotagem;
        private string _TipoDemo;
        /// <summary>
        /// Backing memory for the channel buffers, filled in the order channels are enabled rather
        /// than by channel number; each s_Buffers slot only holds a pointer into one of these
        /// entries.
        /// </summary>
        private Classes_Gerais.Gerenciamento_Memoria.ProtectedBuffer[] _MemoriaProtegida;

        private string _Modelo;
        private string _Serie;

        public float[] _ValorZeroEmVolts;
        public float[] _ValorEmVolts;
        public float[] _CalibracaoReferencia;

        private float[] _Taxas;
        /// <summary>
        /// Raw view onto unmanaged float memory: Buffers points at the first sample, and Tamanho is
        /// how many samples LendoValoresCanal copies out. The constructor starts Tamanho at zero.
        /// </summary>
        public struct s_Buffers {
            public int Tamanho;
            unsafe public s_Buffers(void* Memoria) { unsafe { Buffers = (float*)Memoria; Tamanho = 0; } }
            unsafe public float* Buffers;
        }
        private ClasseBase _Comunicacao;
        public s_Buffers[] Buffers;
        private Classes_Config.TratarInterfaces.e_TiposInterfaces _TipoInterface;
        public DadosComunicacao()
        {
            _Porta = "";
            _BaudRate = 0;
            _QNDCanais = 0;
            _Ganho = 0;

            _TipoComunicacao = Geral.e_TiposComunicacao.Pic10Mais;
            _ValorZeroEmVolts = new float[8];
            _ValorEmVolts = new float[8];
            _CalibracaoReferencia = new float[8];
            _Taxas = new float[8];
            for (int aux = 0; aux < 8; aux++) { _ValorEmVolts[aux] = 0; _ValorZeroEmVolts[aux] = 0; _CalibracaoReferencia[aux] = 0; _Taxas[aux] = 0; }
            Buffers = new s_Buffers[8];

            // Bound here so callers reach the private reader through the read-only LerValoresCanal
            // property.
            _LerValoresCanal = new LerValoresCanalHandler(LendoValoresCanal);
            _Canais = new Boolean[8];
            _TipoDemo = "";
            _Modelo = "";
            _TipoInterface = Classes_Config.TratarInterfaces.e_TiposInterfaces.Amplificador;
            _Serie = "";
        }
        unsafe public void IniciarBufferGeral(Int32 Tamanho)
        {
            if (Buffers == null)
            {
                Buffers = new s_Buffers[8];
            }

            // The array is created only on the first call, and its length comes from that call's
            // Tamanho; later calls reuse it.
            if (_MemoriaProtegida == null)
            {
                _MemoriaProtegida = new Classes_Gerais.Gerenciamento_Memoria.ProtectedBuffer[Tamanho];
            }

            Int32 IDX = 0;
            // Example: channels 1 and 3 enabled with Tamanho 2 gives entry 0 backing Buffers[0]
            // and entry 1 backing Buffers[2]. With Tamanho 1, only channel 1 gets memory and
            // channel 3 is skipped by the IDX check.
            for (Int32 aux = 0; aux < 8; aux++)
            {
                if ((_Canais[aux]) && (IDX < _MemoriaProtegida.Length))
                {
                    _MemoriaProtegida[IDX] = new Classes_Gerais.Gerenciamento_Memoria.ProtectedBuffer(80000);


                    Buffers[aux] = new s_Buffers(_MemoriaProtegida[IDX].GetMemory());


                    IDX++;
                }
            }
        }
        public String Porta
        {
            get { return this._Porta; }
            set { this._Porta = value; }
        }
        public Int32 BaudRate
        {
            get { return this._BaudRate; }
            set { this._BaudRate = value; }
        }
        public Int32 QNDCanais
        {
            get { return this._QNDCanais; }
            set { this._QNDCanais = value; }
        }
        public Byte Ganho
        {
            get { return this._Ganho; }
            set { this._Ganho = value; }
        }
        public Geral.e_TiposComunicacao TipoComunicacao
        {
            get { return this._TipoComunicacao; }
            set { this._TipoComunicacao = value; }

        }
        public ClasseBase Comunicacao
        {
            get { return this._Comunicacao; }
            set { this._Comunicacao = value; }
        }
        public LerValoresCanalHandler LerValoresCanal
        {
            get { return this._LerValoresCanal; }
        }
        public Boolean[] CanaisUtilizados
        {
            get { return this._Canais; }
            set { this._Canais = value; }
        }
        public Classes_Config.DadosPlotagem DadosPlotagem
        {
            get { return this._DadosPlotagem; }
            set { this._DadosPlotagem = value; }
        }
        public String TipoDemo
        {
            get { return this._TipoDemo; }
            set { this._TipoDemo = value; }
        }
        public String Modelo
        {
            get { return this._Modelo; }
            set { this._Modelo = value; }
        }
        public Classes_Config.TratarInterfaces.e_TiposInterfaces TipoInterface
        {
            get { return this._TipoInterface; }
            set { this._TipoInterface = value; }
        }
        public String Serie
        {
            get { return this._Serie; }
            set { this._Serie = value; }
        }
        public float[] Taxas
        {
            get { return _Taxas; }
        }
        unsafe private Double[] LendoValoresCanal(Int32 Canal)
        {
            Double[] VetRetorno = new Double[0];
            // Callers number channels from 1, so channel 1 reads slot 0. A number beyond the
            // eighth slot fails the length test and returns the empty array.
            Canal--;
            if (Canal < Buffers.Length)
            {
                // Copies Tamanho floats out of unmanaged memory into a new managed array, so the
                // result does not depend on the buffer afterwards.
                VetRetorno = new Double[Buffers[Canal].Tamanho];
                for (Int32 aux = 0; aux < Buffers[Canal].Tamanho; aux++)
                {
                    VetRetorno[aux] = Buffers[Canal].Buffers[aux];
                }
            }
            return VetRetorno;

        }

        unsafe public void Dispose()
        {

            _LerValoresCanal = null;
            // The link is stopped before it is disposed.
            if (_Comunicacao != null)
            {
                _Comunicacao.Parar();
                _Comunicacao.Dispose();
            }
            _Comunicacao = null;
            _Canais = null;
            _ValorZeroEmVolts = null;
            _ValorEmVolts = null;
            _CalibracaoReferencia = null;
            _Taxas = null;
            // Pointers into the protected memory are cleared before that memory is released in the
            // next loop.
            for (int aux = 0; aux < (Buffers.Length); aux++)
            {
                Buffers[aux].Buffers = null;
            }

            // Bounded by the eight buffer slots and guarded by the protected array's own length,
            // so any protected entries past the eighth are not visited here.
            for (int aux = 0; aux < (Buffers.Length); aux++)
            {
                if (_MemoriaProtegida != null)
                {
                    if (aux < _MemoriaProtegida.Length)
                    {
                        if (_MemoriaProtegida[aux] != null)
                        {
                            _MemoriaProtegida[aux].Dispose();
                            _MemoriaProtegida[aux] = null;
                        }
                    }
                }
            }
            Buffers = null;
            _DadosPlotagem = null;
            _MemoriaProtegida = null;
        }
        public override string ToString()
        {
            String Resultado = "";
            // Null unless the link is an HID object, and only then is the equipment section
            // written.
            HID hidLink = _Comunicacao as HID;
            Resultado = "*Port: " + _Porta;
            Resultado = Resultado + "\r\n*Baudrate: " + _BaudRate.ToString();
            Resultado = Resultado + "\r\n*#Channels: " + _QNDCanais.ToString();
            Resultado = Resultado + "\r\n*Gain: " + _Ganho;
            Resultado = Resultado + "\r\n*Comunication Type: " + _TipoComunicacao.ToString();
            Resultado = Resultado + "\r\n*Demo: " + _TipoDemo;
            Resultado = Resultado + "\r\n*Model: " + _Modelo;
            Resultado = Resultado + "\r\n*Interface Type: " + _TipoInterface.ToString();
            Resultado = Resultado + "\r\n*Serial: " + _Serie;

            if (hidLink != null) {
                Resultado += "\r\n*++++++++++++++++++++++++++++++";
                Resultado += "\r\n*Dados do equipamento:";
                // A non-empty CIModel selects the full version string; otherwise only the firmware
                // version is shown.
                if (hidLink.DadosInterface.CIModel != "") {
                    Resultado += "\r\n*Versão Completa: " + hidLink.DadosInterface.VersaoCompleta;
                }
                else{
                    Resultado += "\r\n*Versão Firmware: " + hidLink.DadosInterface.VersaoFirmware;
                }
            }

            Resultado += "\r\n*++++++++++++++++++++++++++++++";
            Resultado += "\r\n*Channels:";
            // Channels are listed from 1, for example "*1 = True".
            for (int aux = 0; aux < _Canais.Length; aux++)
            {
                Resultado = Resultado + "\r\n*" + Convert.ToString(aux + 1) + " = " + _Canais[aux];
            }
            Resultado += "\r\n*++++++++++++++++++++++++++++++";
            Resultado += "\r\n*Calibration:";
            // Each calibration value is written with three decimals, so 1.5 appears as "1.500".
            for (int aux = 0; aux < _Canais.Length; aux++)
            {
                Resultado = Resultado + "\r\n*" + Convert.ToString(aux + 1) + " = Zero Value Volts: " + _ValorZeroEmVolts[aux].ToString("0.000") + " - Value Volts: " + _ValorEmVolts[aux].ToString("0.000") + " - Reference: " + _CalibracaoReferencia[aux].ToString("0.000");
            }
            Resultado += "\r\n*++++++++++++++++++++++++++++++";
            return Resultado;

        }

    }
}

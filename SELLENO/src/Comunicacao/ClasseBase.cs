/*
 * Abstract base for acquisition devices with up to eight channels. For each enabled channel it
 * keeps a ring of _TamanhoBuffer floats in protected unmanaged memory. Callers set _Canais, call
 * IniciarBufferGeral, then Iniciar. After that they call ReadBufferTo per channel and ZerarPosicao
 * to commit what was read, and finally Dispose. ReadBufferTo also derives the connection status
 * and error message from a per-call counter. Writes, logging and watchdog sending are hooks that
 * subclasses fill in.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace SELLENO.Comunicacao
{
    abstract class ClasseBase
    {
        protected struct s_ValoresCalibracao
        {
            public float ValorEmVolts;
            public float ValorCalibracao;
            public float ValorZero;

            public s_ValoresCalibracao(float ValorEmVolts, float ValorCalibracao, float ValorZero)
            {
                this.ValorCalibracao = ValorCalibracao;
                this.ValorEmVolts = ValorEmVolts;
                this.ValorZero = ValorZero;
            }
        }

        /// <summary>
        /// Ring cursor for one channel. Buffer points into memory owned by _MemoriaProtegida.
        /// PosicaoBufferEscrita is where data ends and Inicio is where unconsumed data starts.
        /// Efetivo is the end reached by the last ReadBufferTo, which ZerarPosicao later copies
        /// into Inicio.
        /// </summary>
        protected struct s_PosicaoBuffer
        {
            public int PosicaoBufferEscrita;
            public int Inicio;
            public int Efetivo;
            unsafe public float* Buffer;

            unsafe public s_PosicaoBuffer(void* Memoria)
            {
                Buffer = (float*)Memoria;
                PosicaoBufferEscrita = 0;
                Inicio = 0;
                Efetivo = 0;
            }
        }

        internal delegate void EscreverValorHandler(byte Valor);
        internal delegate void EscreverValoresHandler(byte[] Valores);

        /* Variables */
        protected const int _TamanhoBuffer = 10000;

        protected bool _Iniciado;
        /// <summary>
        /// Indexed 0..7. ReadBufferTo takes channel numbers 1..8 and subtracts one.
        /// </summary>
        protected bool[] _Canais;
        protected float[] _Fatores;
        protected float[] _Aditivos;
        protected s_PosicaoBuffer[] _Buffers;
        protected bool _Processado;
        protected int _TotalLeitura;
        protected DadosComunicacao _Comunicacao;
        protected bool _Calibracao;
        protected Interfaces.DadosInterface.e_EstatusInterfaces _StatusConexao;
        protected string _MensagemErro;
        protected byte _ContagemLeituraNecessaria = 5;
        /// <summary>
        /// Counts ReadBufferTo calls. The code shown here only increments it or clamps it to
        /// _ContagemLeituraNecessaria.
        /// </summary>
        protected byte _ContagemLeitura;
        protected bool _Conectado;
        protected byte[] _WatchDog = new byte[] { };
        protected int _TotalPontosRecebidos;

        /// <summary>
        /// Filled in the order of enabled channels, not by channel index. With channels 2 and 5
        /// enabled, entries 0 and 1 back _Buffers[1] and _Buffers[4].
        /// </summary>
        private Classes_Gerais.Gerenciamento_Memoria.ProtectedBuffer[] _MemoriaProtegida;

        /* Class */
        protected Scripts.ColecaoScripts _Scripts; 
        protected Leitura.Colecao _Graficos;
        private bool _GravarLog;
        protected StreamWriter _EscreverLog;
        protected Interfaces.ClasseGeralTesteInterfaces _TesteInterfaces;

        /* Constructor */
        public ClasseBase() 
        {
            _Iniciado = false;
            _Canais = new bool[8];
            _Fatores = new float[8];
            _Aditivos = new float[8];
            _TotalLeitura = -1;
            _Calibracao = false;
            _StatusConexao = Interfaces.DadosInterface.e_EstatusInterfaces.DESCONECTADO;
            _MensagemErro = "";
            _Processado = false;
            _Conectado = false;
            _TotalPontosRecebidos = 0;
        }

        /* Propriedades */
        public bool Iniciado
        {
            get { return _Iniciado; }
        }

        public bool Calibracao
        {
            set { _Calibracao = value; }
        }

        public string MensagemErro
        {
            // An "INICIANDO:" prefix marks a start-up message. It is hidden here but still checked
            // by ReadBufferTo.
            get { return _MensagemErro.Replace("INICIANDO:", ""); }
        }

        public Interfaces.DadosInterface.e_EstatusInterfaces StatusConexao
        {
            get { return _StatusConexao; }
        }

        public bool WatchDog
        {
            get { return _WatchDog.Length > 0; }
        }

        public DadosComunicacao DadosComunicacao
        {
            get { return _Comunicacao; }
        }

        public Interfaces.ClasseGeralTesteInterfaces TesteInterfaces
        {
            get { return _TesteInterfaces; }
            set { _TesteInterfaces = value; }
        }

        /* Method */
        public virtual void Iniciar()
        {
            IniciarClasseBase();
        }

        protected void IniciarClasseBase()
        {
            _TotalPontosRecebidos = 0;
            _StatusConexao = Interfaces.DadosInterface.e_EstatusInterfaces.CONECTADO;            
            _Processado = false;
            _Iniciado = false;
            _MensagemErro = "";
            // The threshold is one plus the number of enabled channels. With three enabled
            // channels it is 4.
            _ContagemLeituraNecessaria = 1;

            for (int i = 0; i < _Canais.Length; i++)
            {
                if (_Canais[i])
                    _ContagemLeituraNecessaria++;
            }

            // Set before any subclass has actually connected. Subclasses call Parar on failure to
            // clear it again.
            _Conectado = true;
        }

        public virtual void Parar()
        {
            _StatusConexao = Interfaces.DadosInterface.e_EstatusInterfaces.DESCONECTADO;
            _Iniciado = false;
            _Processado = false;
            _MensagemErro = "";
            _Conectado = false;
        }

        /// <summary>
        /// Commits the last read: the next ReadBufferTo starts where the previous one ended.
        /// _TotalLeitura is cleared so the next read captures the write position afresh.
        /// </summary>
        public virtual void ZerarPosicao()
        {
            for (int Buffer = 0; Buffer < _Buffers.Length; Buffer++)
            {
                _Buffers[Buffer].Inicio = _Buffers[Buffer].Efetivo;
            }

            _TotalLeitura = -1;
        }
        
        /// <summary>
        /// Copies unread samples of a 1-based channel into BufferRetorno and returns how many were
        /// copied. BufferRetorno must hold up to _TamanhoBuffer floats. Inicio is not advanced
        /// here, so repeated calls return the same span until ZerarPosicao. Any exception during
        /// the copy returns 0.
        /// </summary>
        unsafe public virtual int ReadBufferTo(int NumeroCanal, float* BufferRetorno)
        {
            if (!_Conectado)
                return 0;

            int retorno = 0;

            _ContagemLeitura++;
            
            // Below the threshold, and with no start-up message pending, the status is CONECTADO
            // if a subclass has set _Processado. Otherwise it is Conectando with the wrong-port
            // message.
            if ((_ContagemLeitura < _ContagemLeituraNecessaria) && (_MensagemErro.IndexOf("INICIANDO:") < 0))
            {
                if (_Processado)
                {
                     _StatusConexao = Interfaces.DadosInterface.e_EstatusInterfaces.CONECTADO;
                    _MensagemErro = "";
                }
                else
                {
                    _StatusConexao = Interfaces.DadosInterface.e_EstatusInterfaces.Conectando;
                    _MensagemErro = Idiomas.Idiomas.RetornaMensagem("portaconfiguradaerrada", typeof(Idiomas.Comunicacao.Mensagens));
                }
            }
            else if (_ContagemLeitura >= _ContagemLeituraNecessaria || _MensagemErro != "")
            {
                if (_MensagemErro.IndexOf("INICIANDO:") < 0)
                {
                    if (_MensagemErro == "" || _MensagemErro == Idiomas.Idiomas.RetornaMensagem("portaconfiguradaerrada", typeof(Idiomas.Comunicacao.Mensagens)))
                        _MensagemErro = Idiomas.Idiomas.RetornaMensagem("erroequipamento", typeof(Idiomas.Comunicacao.Mensagens));
                }

                // Clamping stops the byte counter from wrapping past 255 back below the threshold.
                _ContagemLeitura = _ContagemLeituraNecessaria;
                _StatusConexao = Interfaces.DadosInterface.e_EstatusInterfaces.DESCONECTADO;
            }

            int PBE = _Buffers[NumeroCanal - 1].PosicaoBufferEscrita;

            // The first read after a reset records the current write position.
            if (_TotalLeitura == -1)
            {
                _TotalLeitura = PBE;
            }
            
            int Inicio = _Buffers[NumeroCanal - 1].Inicio;

            long Total = 0;

            
            try
            {
                if (PBE > Inicio)
                {
                    int ContagemCorrecao = 0;

                    for (int i = Inicio; i < PBE; i++)
                    {
                        BufferRetorno[ContagemCorrecao] = _Buffers[NumeroCanal - 1].Buffer[i];
                        ContagemCorrecao++;
                    }

                    retorno = PBE - Inicio;
                }
                else if (PBE < Inicio)
                {
                    Total = _TamanhoBuffer - Inicio;
                    Total += PBE;
                    retorno = (int)Total;

                    int ContagemCorrecao = 0;
                    for (int i = Inicio; i < _TamanhoBuffer; i++)
                    {
                        BufferRetorno[ContagemCorrecao] = _Buffers[NumeroCanal - 1].Buffer[i];
                        ContagemCorrecao++;
                    }

                    for (int i = 0; i < PBE; i++)
                    {
                        BufferRetorno[ContagemCorrecao] = _Buffers[NumeroCanal - 1].Buffer[i];
                        ContagemCorrecao++;
                    }
                }
                else
                {
                }

                Inicio = PBE;

                // PBE can equal _TamanhoBuffer when the writer has reached the end, so that
                // position maps to 0.
                if (Inicio >= _TamanhoBuffer)
                    Inicio = 0;

                _Buffers[NumeroCanal - 1].Efetivo = Inicio;
            }
            catch
            {
                retorno = 0;
            }

            return retorno;
        }

        /// <summary>
        /// Allocates a ring for every enabled channel. The arrays are created only on the first
        /// call, and Tamanho sizes _MemoriaProtegida, so it must be at least the number of enabled
        /// channels. Disabled channels keep a default cursor with a null Buffer.
        /// </summary>
        unsafe protected void IniciarBufferGeral(int Tamanho)
        {
            if (_Buffers == null)
            {
                _Buffers = new s_PosicaoBuffer[8];
                _MemoriaProtegida = new SELLENO.Classes_Gerais.Gerenciamento_Memoria.ProtectedBuffer[Tamanho];
            }

            int Contagem = 0;

            for (int i = 0; i < _Buffers.Length; i++)
            {                
                if (_Canais[i])
                {
                    _MemoriaProtegida[Contagem] = new Classes_Gerais.Gerenciamento_Memoria.ProtectedBuffer(_TamanhoBuffer * 4);
                    _Buffers[i] = new s_PosicaoBuffer(_MemoriaProtegida[Contagem].GetMemory());
                    Contagem++;
                }
            }
        }

        /// <summary>
        /// Both Escrever overloads do nothing here. Subclasses override them to send bytes to the
        /// device.
        /// </summary>
        public virtual void Escrever(byte Valor)
        {
        }

        public virtual void Escrever(byte[] Valor)
        {
        }

        public virtual void SetarGraficosScripts(Leitura.Colecao Graficos, Scripts.ColecaoScripts Scripts)
        {
            _Graficos = Graficos;
            _Scripts = Scripts;
        }

        /// <summary>
        /// Releases the protected memory first and then nulls every pointer into it, so no cursor
        /// refers to freed memory. Iniciar cannot run afterwards, because IniciarClasseBase reads
        /// _Canais.Length.
        /// </summary>
        unsafe public virtual void Dispose()
        {
            if (_MemoriaProtegida != null)
            {
                for (int i = 0; i < _MemoriaProtegida.Length; i++)
                {
                    if (_MemoriaProtegida[i] != null)
                    {
                        _MemoriaProtegida[i].Dispose();
                        _MemoriaProtegida[i] = null;
                    }
                }

                _MemoriaProtegida = null;
            }

            if (_Buffers != null)
            {
                for (int i = 0; i < _Buffers.Length; i++)
                {
                    _Buffers[i].Buffer = null;    
                }

                _Buffers = null;
            }
            _Canais = null;
            _Fatores = null;
            _Aditivos = null;
            
            _Scripts = null;
            _Graficos = null;
        }

        public virtual void EnviarWatchDog()
        {
            if (_Conectado)
                Escrever(_WatchDog);
        }

        /// <summary>
        /// Returns the count accumulated so far and zeroes it when Resetar is true.
        /// </summary>
        public int TotalPontos(bool Resetar)
        {
            int Retorno = _TotalPontosRecebidos;

            if (Resetar)
                _TotalPontosRecebidos = 0;

            return Retorno;
        }

        /// <summary>
        /// Code page 1252, used to turn one-letter device commands into single bytes.
        /// </summary>
        public static readonly Encoding Encoding = Encoding.GetEncoding(1252);

        public virtual void AlterarPropriedades(String Propriedades, object Value)
        {
        }

        /// <summary>
        /// A null writer is ignored, leaving any earlier log setting in place.
        /// </summary>
        public void GravarLog(StreamWriter Escrever)
        {
            if (Escrever != null)
            {
                _EscreverLog = Escrever;
                _GravarLog = true;
            }
        }

        public void PararGravacaoLog()
        {
            _GravarLog = false;
            _EscreverLog = null;
        }
    }
}

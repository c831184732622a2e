/*
 * Demo device that replays values from _Valores instead of a device ring, in 100-sample steps.
 * Iniciar points channel 1's window at samples 0..100. ReadBufferTo copies from Inicio up to
 * _TotalLeitura. ZerarPosicao commits that end and moves _TotalLeitura forward by 100, wrapping
 * near the end of the data.
 */
using System;

namespace SELLENO.Comunicacao
{
    abstract class DemoBase : ClasseBase
    {
        protected string[] _Linhas;
        protected double[] _Valores;

        /* Constructor */
        public DemoBase() 
            :base()
        {
        }
        
        /* Method */
        public override void  Iniciar()
        {
            base.Iniciar();

            // base.Iniciar calls IniciarClasseBase, which clears _Iniciado, so this block runs on
            // every call.
            if (!_Iniciado)
            {
                _Iniciado = true;
                
                // Tamanho 1 gives room for only one enabled channel.
                IniciarBufferGeral(1);

                _Buffers[0].PosicaoBufferEscrita = 100;
                _Buffers[0].Inicio = 0;
            }
        }

        public override void Parar()
        {
            try
            {
                _Iniciado = false;
            }
            catch
            {
            }
            base.Parar();             
        }

        public override void ZerarPosicao()
        {
            for (int Buffer = 0; Buffer < _Buffers.Length; Buffer++)
            {
                _Buffers[Buffer].Inicio = _Buffers[Buffer].Efetivo;
            }

            // Wrap example with 1000 values and _TotalLeitura 950: t = 1000 - 950 + 1 = 51, then
            // 100 - 51 = 49, so the next end is 49.
            if ((_TotalLeitura + 100) >= _Valores.Length)
            {
                long t = _Valores.Length - _TotalLeitura + 1;
                t = 100 - t;

                _TotalLeitura = (int)t; 
            }
            else
            {
                _TotalLeitura += 100;
            }
        }
        
        /// <summary>
        /// Unlike the base version, this neither checks _Conectado nor updates status or error
        /// messages.
        /// </summary>
        unsafe public override int ReadBufferTo(int Buffer, float* BufferRetorno)
        {
            int PBE = _Buffers[Buffer - 1].PosicaoBufferEscrita;
            int retorno = 0;
            
            if (_TotalLeitura == -1)
            {
                _TotalLeitura = PBE;
            }
            else
            {
                PBE = _TotalLeitura;
            }

            long Inicio = _Buffers[Buffer - 1].Inicio;
            
            long Total = 0;

            try
            {
                if (PBE > Inicio)
                {
                    int ContagemCorrecao = 0;

                    for (int i = _Buffers[Buffer - 1].Inicio; i < PBE; i++)
                    {
                        BufferRetorno[ContagemCorrecao] = (float)_Valores[i];
                        ContagemCorrecao++;
                    }
                }
                else if (PBE < Inicio)
                {
                    // The returned total is based on _Linhas.Length. With 1000 lines and values,
                    // Inicio 950 and PBE 49, it copies 50 + 49 and returns 99.
                    Total = (_Linhas.Length - Inicio);
                    Total += PBE;

                    int ContagemCorrecao = 0;
                    for (int i = _Buffers[Buffer - 1].Inicio; i < _TamanhoBuffer; i++)
                    {
                        BufferRetorno[ContagemCorrecao] = (float)_Valores[i];
                        ContagemCorrecao++;
                        // Stops at the last value, because _TamanhoBuffer can exceed the demo
                        // data.
                        if ((i + 1) == _Valores.Length)
                            break;
                    }

                    for (int i = 0; i < PBE; i++)
                    {
                        BufferRetorno[ContagemCorrecao] = (float)_Valores[i];
                        ContagemCorrecao++;
                    }
                }

                retorno = (int)(PBE < Inicio ? Total : PBE - Inicio);
                Inicio = PBE;

                if (Inicio >= _Linhas.Length)
                    Inicio = 0;

                // ZerarPosicao copies this end into Inicio.
                _Buffers[Buffer - 1].Efetivo = _TotalLeitura;
            }
            catch
            {
                retorno = 0;
            }

            return retorno;
        }

        public override void Dispose()
        {
            base.Dispose();

            _Linhas = null;
            _Valores = null;
        }
    }
}

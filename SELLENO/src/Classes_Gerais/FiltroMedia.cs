using System;

namespace SELLENO.Classes_Gerais
{
    /// <summary>
    /// Moving average over a ring buffer of the last _QNDPontos values. A running sum keeps each
    /// call constant-time.
    /// </summary>
    class FiltroMedia:IDisposable
    {
        private float _ValorGuardado;
        private float _QNDPontos;
        private float[] _Pontos;

        private Int32 _Posicao;
        private e_TiposMedias _TipoMedia;
        private bool _BufferPreenchido;

        /// <summary>
        /// Cria as configurações do Filtro de média
        /// </summary>
        public FiltroMedia()
        {
            _ValorGuardado = 0;

            _Posicao = 0;
            _Pontos = new float[0];
            SetPontos(5);
            TipoMedia = e_TiposMedias.Janela1;

            _BufferPreenchido = false;
        }

        /// <summary>
        /// Define que tipo de média vai ser executado
        /// </summary>
        public e_TiposMedias TipoMedia
        {
            get { return _TipoMedia; }
            set { _TipoMedia = value; }
        }

        /// <summary>
        /// Define quantos pontos vai utilizar para o cálculo da média. 
        /// </summary>
        /// <param name="Pontos"></param>
        public void SetPontos(Int32 Pontos)
        {
            if (Pontos < 0)
            {
                return;
            }

            // Zero points gives an empty buffer, and Calcular then returns 0 on the failed index.
            _QNDPontos = Pontos;
            _Pontos = new float[(Int32)_QNDPontos];
            ReiniciarMedia();
        }

        public void ReiniciarMedia()
        {
            _ValorGuardado = 0;

            _Posicao = 0;
            _BufferPreenchido = false;

            if (_Pontos != null)
            {
                for (Int32 i = 0; i < _Pontos.Length; i++)
                {
                    _Pontos[i] = 0;
                }
            }
        }

        /// <summary>
        /// Calcula a média do valor que foi passado
        /// </summary>
        /// <param name="Valor"></param>
        /// <returns></returns>
        public float Calcular(float Valor)
        {
            try
            {
                // Removes the value leaving the window before adding the new one; slots hold zero
                // until the buffer wraps. Float rounding in the sum is only cleared by
                // ReiniciarMedia.
                _ValorGuardado -= _Pontos[_Posicao];
                _ValorGuardado += Valor;//Soma o valor, dessa forma não vai precisar somar todos os demais valores.

                _Pontos[_Posicao] = Valor;
                _Posicao++;

                if (_Posicao == _QNDPontos)
                {
                    _Posicao = 0;
                    _BufferPreenchido = true;
                }

                // With 5 points, after 10 and 20, Janela1 gives 30/5 = 6 and Janela2 gives 30/2 =
                // 15. When _Posicao wraps to 0 the buffer is marked full in the same call, so
                // Janela2 never divides by zero.
                if (_TipoMedia == e_TiposMedias.Janela1 || _BufferPreenchido)
                {
                    return (_ValorGuardado / _QNDPontos);
                }
                else if (_TipoMedia == e_TiposMedias.Janela2)
                {
                    return (_ValorGuardado / _Posicao);
                }
            }
            catch
            {
            }
            return 0;
        }

        //Libera a classe
        public void Dispose()
        {
            // After this, Calcular hits the null buffer and returns 0.
            _Pontos = new float[0];
            _Pontos = null;
        }

        public enum e_TiposMedias
        {
            Janela1,//O que for passando os Pontos vai perdendo os valores
            Janela2//O que for passando os valores é considerado um único filtro
        }
    }
}

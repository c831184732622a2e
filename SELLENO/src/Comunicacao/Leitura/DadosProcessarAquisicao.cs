/*
 * Carries one block of acquired Y values together with its start time, flags for whether it has
 * been processed and should be saved, and a calculation label that starts empty.
 */
using System;

namespace SELLENO.Comunicacao.Leitura
{
    class DadosProcessarAquisicao:IDisposable
    {
        public double[] ArrayY;

        private double _TempoInicial;
        public double TempoInicial
        {
            get { return _TempoInicial; }
            set { _TempoInicial = value; }
        }

        private bool _Processado;
        public bool Processado
        {
            get { return _Processado; }
            set { _Processado = value; }
        }

        private bool _Gravar;
        public bool Gravar
        {
            get { return _Gravar; }
            set { _Gravar = value; }
        }

        private string _Calculo = "";
        public string Calculo
        {
            get { return _Calculo; }
            set { _Calculo = value; }
        }

        #region IDisposable Members

        /// <summary>
        /// Releases only the value array; the other fields keep their values.
        /// </summary>
        public void Dispose()
        {
            ArrayY = null;
        }

        #endregion
    }
}

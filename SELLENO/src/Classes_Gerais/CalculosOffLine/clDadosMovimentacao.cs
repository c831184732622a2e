using System;

namespace SELLENO.Classes_Gerais.CalculosOffLine
{
    /// <summary>
    /// Holds 24 hourly sums for a single calendar day; index 0 is 00:00–00:59 and index 23 is
    /// 23:00–23:59.
    /// </summary>
    class clDadosMovimentacao
    {
        private float[] _Valores;
        private bool[] _Adicionado;
        private DateTime _Data;


        public clDadosMovimentacao(DateTime Data)
        {
            _Valores = new float[24];
            _Adicionado = new bool[24];

            for (int a = 0; a < 24; a++)
            {
                _Valores[a] = 0;
                _Adicionado[a] = false;
            }

            _Data = Data;
        }
        /// <summary>
        /// Data da classe
        /// </summary>
        public DateTime Data
        {
            get
            {
                return _Data;
            }
        }
        /// <summary>
        /// Adiona um valor dentro do determinado dia
        /// </summary>
        /// <param name="DataHora">Data Hora a ser adiconado o valor</param>
        /// <param name="Valor">Valor</param>
        public void AddValue(DateTime DataHora, float Valor)
        {
            // Values from any other day are silently dropped, so the caller must route each
            // timestamp to the object for its own date. The time of day in _Data plays no part in
            // the match.
            if (DataHora.Day == _Data.Day &&
                DataHora.Month == _Data.Month &&
                DataHora.Year == _Data.Year)
            {
                // Repeated calls within the same hour accumulate: adding 2.5 at 14:10 and 1.5 at
                // 14:50 leaves index 14 at 4.0.
                _Valores[DataHora.Hour] += Valor;
                // Kept apart from the sum so that an hour whose values cancel to 0 can still be
                // told apart from an hour with no data.
                _Adicionado[DataHora.Hour] = true;
            }
        }
        /// <summary>
        /// Retorno o valor em uma das 24 horas
        /// </summary>
        /// <param name="Hora">Hora desejada</param>
        /// <returns>Valor retornado</returns>
        public s_Valor GetValor(int Hora)
        {
            // Only 0 to 23 index the arrays; any other hour throws before the array is touched.
            if (Hora < 0 ||
                Hora > 23)
            {
                throw new Exception("O parametro hora deve estar entre 0 e 23 horas");
            }

            // The returned timestamp always has minutes and seconds set to zero, whatever time
            // _Data carries.
            return new s_Valor(new DateTime(_Data.Year, _Data.Month, _Data.Day, Hora, 0, 0), _Valores[Hora], _Adicionado[Hora]);
        }
        /// <summary>
        /// Reseta todos os valores
        /// </summary>
        public void ResetValues()
        {
            for (int a = 0; a < _Valores.Length; a++)
            {
                _Valores[a] = 0;
                _Adicionado[a] = false;
            }
        }

        public struct s_Valor
        {
            /// <summary>
            /// Valor em questão
            /// </summary>
            public float Valor;
            /// <summary>
            /// Data Hora do Registro 
            /// Contem apenas ano, mês. dia e horas (minutos são 0)
            /// </summary>
            public DateTime DataHora;
            /// <summary>
            /// Indica que algum valor dentro do registro desta hora foi adicionado
            /// </summary>
            public bool Adicionado;
            /// <summary>
            /// Contrutor do struct valor
            /// </summary>
            public s_Valor(DateTime DataHora, float Valor, bool Adicionado)
            {
                this.Valor = Valor;
                this.DataHora = DataHora;
                this.Adicionado = Adicionado;
            }
        }
    }
}

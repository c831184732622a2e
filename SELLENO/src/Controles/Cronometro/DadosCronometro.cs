/*
 * Holds stopwatch settings: whether counting goes up and which sound to play, defaulting to
 * counting up with no sound.
 */
using System;
using System.Windows.Forms;

namespace SELLENO.Controles.Cronometro
{
    public class DadosCronometro : IDisposable
    {
        #region Métodos

        public enum e_Som
        {
            Beep,
            Caixa,
            SemSom
        }

        #endregion

        #region Atributos

        private bool _Crescente;
        private e_Som _Som;

        #endregion

        #region Construtores

        public DadosCronometro()
        {
            _Crescente = true;
            _Som = e_Som.SemSom;
        }

        /// <summary>
        /// Each overload chains to the previous one, so any value it does not take keeps the
        /// default from the parameterless constructor.
        /// </summary>
        public DadosCronometro(bool Crescente)
            : this()
        {
            _Crescente = Crescente;
        }

        public DadosCronometro(bool Crescente, e_Som Som)
            : this(Crescente)
        {
            _Som = Som;
        }

        #endregion

        #region Destrutor

        public void Dispose()
        {
            
        }

        #endregion

        #region Propriedades

        public bool Crescente { get { return _Crescente; } set { _Crescente = value; } }
        public e_Som Som { get { return _Som; } set { _Som = value; } }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Splits a second count into hours, minutes and seconds on day one of year one; for
        /// example, 3725 gives 1 h, 2 min and 5 s. The DateTime constructor throws
        /// ArgumentOutOfRangeException for negative counts or for counts of 86400 and above,
        /// because hours must stay below 24.
        /// </summary>
        private DateTime ConverterSegundoEmDateTime(Int32 Segundos)
        {
            Int32 _H, _M, _S;

            _H = Segundos / 3600;
            _M = (Segundos % 3600) / 60;
            _S = Segundos % 60;

            return new DateTime(1, 1, 1, _H, _M, _S);

        }

        #endregion
    }
}

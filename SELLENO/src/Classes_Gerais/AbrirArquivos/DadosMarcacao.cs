/*
 * Holds one marker record: a number, a letter, a time value and a free-text note. It also offers
 * copy and clone helpers and a labelled multi-line text form. The constructors chain so every
 * field starts non-null: the empty one zeroes the numbers and sets both strings to empty, and the
 * longer ones overwrite those defaults from their arguments.
 */
using System;

namespace SELLENO.Classes_Gerais.AbrirArquivos
{
    class DadosMarcacao
    {
        #region Atributos

        private long _Numero;
        private String _Letra;
        private double _Tempo;
        private string _Observacao;
        #endregion
        #region Construtor

        public DadosMarcacao()
            : base()
        {
            _Numero = 0;
            _Letra = "";
            _Tempo = 0;
            _Observacao = "";
        }

        /// <summary>
        /// Chains through the empty constructor, then overwrites three fields; the note stays
        /// empty.
        /// </summary>
        public DadosMarcacao(long Numero, String Letra, double Tempo):this()
        {
            _Numero = Numero;
            _Letra = Letra;
            _Tempo = Tempo;
            _Observacao = "";
        }

        public DadosMarcacao(long Numero, String Letra, double Tempo, string Observacao):this(Numero, Letra, Tempo)
        {
            _Observacao = Observacao;
        }

        #endregion
        #region Propriedades

        public long Numero
        {
            get { return _Numero; }
            set { _Numero = value; }
        }

        public String Letra
        {
            get { return _Letra; }
            set { _Letra = value; }
        }

        public double Tempo
        {
            get { return _Tempo; }
            set { _Tempo = value; }
        }

        public string Observacao
        {
            get { return _Observacao; }
            set { _Observacao = value; }
        }
        #endregion

        /// <summary>
        /// Produces four labelled lines joined by CRLF, e.g. Número: 3, Letra: A, Tempo: 1.5 and an
        /// empty Observações line; both numbers are formatted with the current culture.
        /// </summary>
        public override string ToString()
        {
            string Retorno = "Número: " + _Numero.ToString();
            Retorno += "\r\nLetra: " + _Letra;
            Retorno += "\r\nTempo: " + _Tempo.ToString();
            Retorno += "\r\nObservações: " + _Observacao;
            return Retorno;
        }

        /// <summary>
        /// A null destination is ignored without error; otherwise all four fields are overwritten
        /// through the public setters.
        /// </summary>
        public void CopyTo(DadosMarcacao Destino)
        {
            if (Destino != null)
            {
                Destino.Numero = _Numero;
                Destino.Letra = _Letra;
                Destino.Tempo = _Tempo;
                Destino.Observacao = _Observacao;
            }
        }

        /// <summary>
        /// Builds a fresh default instance and fills it through CopyTo, so later assignments to one
        /// object's fields do not change the other.
        /// </summary>
        public DadosMarcacao Clone()
        {
            DadosMarcacao Retorno = new DadosMarcacao();
            CopyTo(Retorno);
            return Retorno;
        }

    }
}

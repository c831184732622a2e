/*
 * Holds one mark on a chart: its time, description, channel, a system flag, a trace index and a
 * drug flag. The shorter constructors fill the missing values with false, -1 and false and then
 * chain to the full one. ToString formats the time, the description and, when flagged, a drug line
 * for display.
 */
using System.Linq;
using System.Text;
using SELLENO.XML;
using SELLENO.Classes_Gerais;

namespace SELLENO.Marcacoes
{
    public class Marcacao 
    {
        private float _Tempo;
        private string _Descricao;
        private int _Canal;
        private bool _Sistema;
        private int _IndexTracado;
        private bool _Droga;

        public Marcacao()
        {
            _Tempo = 0;
            _Descricao = "";
            _Canal = 0;
            _Sistema = false;
            // -1 means the mark is not tied to a particular trace, and every overload that lacks
            // IndexTracado passes the same -1.
            _IndexTracado = -1;
            _Droga = false;
        }

        public Marcacao(float Tempo, string Descricao, int Canal)
            : this(Tempo, Descricao, Canal, false)
        { }

        public Marcacao(float Tempo, string Descricao, int Canal, bool Sistema)
            : this(Tempo, Descricao, Canal, Sistema, -1)
        { }

        public Marcacao(float Tempo, string Descricao, int Canal, bool Sistema, int IndexTracado)
            : this(Tempo, Descricao, Canal, Sistema, IndexTracado, false)
        { }

        /// <summary>
        /// Calls the parameterless constructor first, and then every field is overwritten with the
        /// arguments.
        /// </summary>
        public Marcacao(float Tempo, string Descricao, int Canal, bool Sistema, int IndexTracado, bool Droga)
            : this()
        {
            _Tempo = Tempo;
            _Descricao = Descricao;
            _Canal = Canal;
            _Sistema = Sistema;
            _IndexTracado = IndexTracado;
            _Droga = Droga;
        }
       
        public float Tempo
        {
            get { return _Tempo; }
            set { _Tempo = value; }
        }
        public string Descricao
        {
            get { return _Descricao; }
            set { _Descricao = value; }
        }
        public int Canal
        {
            get { return _Canal; }
            set { _Canal = value; }
        }
        public bool Sistema
        {
            get { return _Sistema; }
            set { _Sistema = value; }
        }
        public int IndexTracado
        {
            get { return _IndexTracado; }
            set { _IndexTracado = value; }
        }
        public bool Droga
        {
            get { return _Droga; }
            set { _Droga = value; }
        }

        /// <summary>
        /// Canal and IndexTracado are left out. With Tempo 1.5 and Descricao "X", the result is
        /// "Time: 1.5", a line break, "Description: X" and a line break, with "drug" added on its
        /// own line when Droga is set.
        /// </summary>
        public override string ToString()
        {
            StringBuilder Sb = new StringBuilder();
            Sb.Append("Time: ");
            Sb.AppendLine(_Tempo.ToString());
            Sb.Append("Description: ");
            Sb.AppendLine(_Descricao);
            if(_Droga)
              Sb.AppendLine("drug");
            return Sb.ToString();
        }

    }
}

/*
 * Holds one channel's descriptive fields, its float sample points and its markings, and can copy
 * all of them into another instance. Clone creates an empty instance and has CopyTo fill it, so
 * both paths share one copy routine.
 */
namespace SELLENO.Classes_Gerais.AbrirArquivos {
    using System;
    using System.Collections.Generic;

    internal class DadosCanais {
        public string Titulo;
        public string Unidade;
        public string OutrasInformacoes;
        public bool Calculado;
        public float Taxa;
        public float NovaTaxa;
        /// <summary>
        /// The parameterless DateTime constructor gives DateTime.MinValue until a start time is
        /// assigned.
        /// </summary>
        public DateTime DataEHoraInicio = new DateTime();

        /// <summary>
        /// The list is exposed only through a get-only property, so callers can add to and clear
        /// the same list but cannot replace it.
        /// </summary>
        private List<float> _Pontos;
        public ColecaoDeMarcacoes Marcacoes;

        public DadosCanais() {
            this.Titulo = this.Unidade = this.OutrasInformacoes = "";
            this.Calculado = false;
            this.Marcacoes = new ColecaoDeMarcacoes();
            this.Taxa = 0;
            this.NovaTaxa = 0;

            this._Pontos = new List<float>();
        }

        public DadosCanais(string novoTitulo, bool novoCalculado, float novaTaxa)
            : this() {
            this.Titulo = novoTitulo;
            this.Calculado = novoCalculado;
            this.Taxa = novaTaxa;
        }

        public List<float> Pontos { get { return this._Pontos; } }

        /// <summary>
        /// Markings and points are appended to the destination's existing lists, not swapped in, so
        /// copying into a non-empty channel concatenates them. A null destination is silently
        /// ignored.
        /// </summary>
        public void CopyTo(DadosCanais Destino) {
            if (Destino != null) {
                Destino.Titulo = this.Titulo;
                Destino.Unidade = this.Unidade;
                Destino.OutrasInformacoes = this.OutrasInformacoes;
                Destino.Calculado = this.Calculado;
                Destino.Taxa = this.Taxa;
                Destino.NovaTaxa = this.NovaTaxa;
                // Rebuilding the value from its parts keeps only whole seconds and yields an
                // Unspecified Kind; for example, 10:15:30.750 becomes 10:15:30.000.
                Destino.DataEHoraInicio = new DateTime(this.DataEHoraInicio.Year, this.DataEHoraInicio.Month, this.DataEHoraInicio.Day, this.DataEHoraInicio.Hour, this.DataEHoraInicio.Minute, this.DataEHoraInicio.Second);

                for (int i = 0; i < this.Marcacoes.Count; i++) {
                    // Each marking is added as its Clone result rather than the same reference.
                    Destino.Marcacoes.Add(this.Marcacoes[i].Clone());
                }
                for (int i = 0; i < this._Pontos.Count; i++) {
                    Destino.Pontos.Add(this._Pontos[i]);
                }
            }
        }

        public DadosCanais Clone() {
            DadosCanais dados = new DadosCanais();
            this.CopyTo(dados);
            return dados;
        }
    }
}

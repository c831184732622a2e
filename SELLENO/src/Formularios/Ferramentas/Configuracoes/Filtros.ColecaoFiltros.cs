using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace SELLENO.Formularios.Ferramentas.Configuracoes
{
    partial class Filtros : Form
    {
        /// <summary>
        /// Filtros editados na tela de filtros, um por traçado.
        /// </summary>
        internal class ColecaoFiltros : CollectionBase
        {
            public DadosFiltro this[int index]
            {
                get { return (DadosFiltro)List[index]; }
                set { List[index] = value; }
            }

            public int Add(DadosFiltro Filtro)
            {
                return List.Add(Filtro);
            }

            public void Dispose()
            {
                List.Clear();
            }

            /// <summary>
            /// Filtro de um traçado: o nome mostrado, a posição da leitura na coleção de leituras
            /// e a cor do traçado.
            /// </summary>
            internal class DadosFiltro : Classes_Config.DadosFiltro
            {
                private string _Nome;
                private int _Index;
                private Color _Cor;

                public DadosFiltro(string Nome, int Index)
                {
                    _Nome = Nome;
                    _Index = Index;
                }

                public string Nome
                {
                    get { return _Nome; }
                }

                public int Index
                {
                    get { return _Index; }
                }

                public Color Cor
                {
                    get { return _Cor; }
                    set { _Cor = value; }
                }

                /// <summary>
                /// Copia os valores do filtro Origem para este.
                /// </summary>
                public void CopyFrom(Classes_Config.DadosFiltro Origem)
                {
                    Origem.CopyTo(this);
                }
            }
        }
    }
}

using System;
using System.Collections;

namespace SELLENO.Comunicacao.Leitura
{
    /// <summary>
    /// Coleção das leituras da tela (aquisição, calibração), na ordem dos gráficos. Depois de
    /// montada a tela, FinalizarCarregamento faz cada leitura conhecer a coleção.
    /// </summary>
    internal class Colecao : CollectionBase, IDisposable
    {
        public Base this[int index]
        {
            get { return (Base)List[index]; }
            set { List[index] = value; }
        }

        public int Add(Base Leitura)
        {
            return List.Add(Leitura);
        }

        /// <summary>
        /// Vincula cada leitura (e o seu controle) a esta coleção.
        /// </summary>
        public void FinalizarCarregamento()
        {
            foreach (Base lLeitura in List)
            {
                lLeitura.ColecoaLeitura = this;
            }
        }

        /// <summary>
        /// Libera todas as leituras e esvazia a coleção.
        /// </summary>
        public void Dispose()
        {
            foreach (Base lLeitura in List)
            {
                lLeitura.Dispose();
            }
            List.Clear();
        }
    }
}

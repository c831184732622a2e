/*
 * Holds an ordered list of DadosCanais records on CollectionBase, with a typed indexer and an Add
 * that returns the stored item; the collection itself never reads SeparadorDecimal.
 */
using System.Collections;

namespace SELLENO.Classes_Gerais.AbrirArquivos
{
    class Canais : CollectionBase
    {
        public string SeparadorDecimal;

        public Canais()
        {
        }

        public DadosCanais this[int index]
        {
            get
            {
                return (DadosCanais) List[index];
            }

            set
            {
                List[index] = value;
            }
        }

        public DadosCanais Add(DadosCanais Dados)
        {
            List.Add(Dados);
            return Dados;
        }
    }
}

/*
 * Keeps DadosProcessarAquisicao records in a CollectionBase list, with a typed indexer and an Add
 * that returns the new item's index, plus a Processando flag that the collection only stores and
 * never sets or reads itself.
 */
using System.Collections;

namespace SELLENO.Comunicacao.Leitura
{
    class ColecaoDadosRegistro : CollectionBase
    {
        private bool _Processando;

        public DadosProcessarAquisicao this[int index]
        {
            get
            {
                return (DadosProcessarAquisicao)List[index];
            }

            set
            {
                List[index] = value;
            }
        }

        public int Add(DadosProcessarAquisicao Dados)
        {
            return List.Add(Dados);
        }

        public bool Processando
        {
            get
            {
                return _Processando;
            }

            set
            {
                _Processando = value;
            }
        }
    }
}

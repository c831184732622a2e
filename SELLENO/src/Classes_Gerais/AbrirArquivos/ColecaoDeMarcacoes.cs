using System.Collections;

namespace SELLENO.Classes_Gerais.AbrirArquivos
{
    /// <summary>
    /// Marcações de um canal lido de arquivo, na ordem do arquivo.
    /// </summary>
    internal class ColecaoDeMarcacoes : CollectionBase
    {
        public DadosMarcacao this[int index]
        {
            get { return (DadosMarcacao)List[index]; }
        }

        public int Add(DadosMarcacao Marcacao)
        {
            return List.Add(Marcacao);
        }
    }
}

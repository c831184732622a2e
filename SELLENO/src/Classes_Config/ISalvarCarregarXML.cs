/*
 * Declares a save and a load operation, each taking a path string.
 */
namespace SELLENO.Classes_Config
{
    interface ISalvarCarregarXML
    {
        void Salvar(string Caminho);
        void Carregar(string Caminho);
    }
}

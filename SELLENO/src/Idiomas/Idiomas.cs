using System;
using System.Reflection;
using System.Resources;

namespace SELLENO.Idiomas
{
    /// <summary>
    /// Busca os textos do programa nas tabelas de recursos do idioma.
    /// </summary>
    internal static class Idiomas
    {
        /// <summary>
        /// Retorna o texto da chave na tabela de recursos da classe informada
        /// </summary>
        /// <param name="Nome">Chave do texto (em minúsculas)</param>
        /// <param name="Tabela">Classe de recursos que guarda a chave</param>
        /// <returns>O texto no idioma atual, ou null quando a chave não existe na tabela</returns>
        public static string RetornaMensagem(string Nome, Type Tabela)
        {
            // Cada tabela expõe o próprio ResourceManager, cujo nome base é o nome completo da classe.
            PropertyInfo lPropriedade = Tabela.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            ResourceManager lGerenciador = (ResourceManager)lPropriedade.GetValue(null, null);
            return lGerenciador.GetString(Nome);
        }
    }
}

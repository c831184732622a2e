namespace SELLENO.Idiomas.Ajuda.Versoes {
    /// <summary>
    ///   Notas de uma versão do programa, uma por chave: linha1, linha2, ...
    /// </summary>
    internal class Versao231 {

        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache utilizada por esta classe.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SELLENO.Idiomas.Ajuda.Versoes.Versao231", typeof(Versao231).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
    }
}

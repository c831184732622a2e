namespace SELLENO.Idiomas.Arquivo {
    /// <summary>
    ///   Tabela de textos da abertura de arquivos.
    /// </summary>
    internal class Abrir {

        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache utilizada por esta classe.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SELLENO.Idiomas.Arquivo.Abrir", typeof(Abrir).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
    }
}

namespace SELLENO.Idiomas.EventosEDrogas {
    /// <summary>
    ///   Tabela de textos da janela de eventos e drogas.
    /// </summary>
    internal class Mensagens {

        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache utilizada por esta classe.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SELLENO.Idiomas.EventosEDrogas.Mensagens", typeof(Mensagens).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
    }
}

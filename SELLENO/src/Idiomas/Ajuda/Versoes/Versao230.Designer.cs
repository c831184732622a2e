namespace SELLENO.Idiomas.Ajuda.Versoes {
    /// <summary>
    ///   Uma classe de recurso fortemente tipado para pesquisar cadeias de caracteres localizadas etc.
    ///</summary>
    // Essa classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Versao230 {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Versao230() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        ///</summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SELLENO.Idiomas.Ajuda.Versoes.Versao230", typeof(Versao230).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usem essa classe de recurso fortemente tipado.
        ///</summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de caracteres localizada semelhante a Ajuste no layout e opção: removido o Botão de Executar Script do menu principal e colocado na tela de configuração dos scripts..
        ///</summary>
        internal static string linha1 {
            get {
                return ResourceManager.GetString("linha1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de caracteres localizada semelhante a Opção de FIFO adicionado no {Link}DB RECORDER{/Link}..
        ///</summary>
        internal static string linha10 {
            get {
                return ResourceManager.GetString("linha10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de caracteres localizada semelhante a Backup dos Filtros e protocolos passou a ficar dentro do arquivo ZIP do sistema na função Backup.
        ///</summary>
        internal static string linha2 {
            get {
                return ResourceManager.GetString("linha2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de caracteres localizada semelhante a Correção do posicionamento do ponteiro do mouse. Passa a ser setado no local certo nos lançamentos dos macros.
        ///</summary>
        internal static string linha3 {
            get {
                return ResourceManager.GetString("linha3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de caracteres localizada semelhante a Opção de Enviar Mensagem para o #Link0#DT MESSAGE BOX#Link1#, na tela de {Link}SCRIPTS{/Link}???.
        ///</summary>
        internal static string linha4 {
            get {
                return ResourceManager.GetString("linha4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de caracteres localizada semelhante a Ajustes nos algoritmos dos filtros.
        ///</summary>
        internal static string linha5 {
            get {
                return ResourceManager.GetString("linha5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de caracteres localizada semelhante a Correção na hora em que sai do sistema. Caso não tenha nenhum script em execução o tempo para sair do sistema ficou menor..
        ///</summary>
        internal static string linha6 {
            get {
                return ResourceManager.GetString("linha6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de caracteres localizada semelhante a Detalhe do canal Bit foi desativado.
        ///</summary>
        internal static string linha7 {
            get {
                return ResourceManager.GetString("linha7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de caracteres localizada semelhante a Ajustes de algumas funções do Visualizador.
        ///</summary>
        internal static string linha8 {
            get {
                return ResourceManager.GetString("linha8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de caracteres localizada semelhante a Ajustes na parte de conexão (versão, banco de dados e tipo de fibra).
        ///</summary>
        internal static string linha9 {
            get {
                return ResourceManager.GetString("linha9", resourceCulture);
            }
        }
    }
}

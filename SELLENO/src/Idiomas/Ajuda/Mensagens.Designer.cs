namespace SELLENO.Idiomas.Ajuda {
    /// <summary>
    ///   Uma classe de recurso de tipo de alta segurança, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Essa classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str do comando, ou recrie o projeto do VS.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Mensagens {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Mensagens() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache utilizada por esta classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SELLENO.Idiomas.Ajuda.Mensagens", typeof(Mensagens).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recurso que usam esta classe de recurso de tipo de alta segurança.
        /// </summary>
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
        ///   Localiza uma cadeia de caracteres localizada semelhante a Erro {0}.
        /// </summary>
        internal static string cabecalhoerroplugin {
            get {
                return ResourceManager.GetString("cabecalhoerroplugin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Erro {0}.
        /// </summary>
        internal static string cabecalhoerroservicepack {
            get {
                return ResourceManager.GetString("cabecalhoerroservicepack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Erro {0}.
        /// </summary>
        internal static string cabecalhoerroservicoavs {
            get {
                return ResourceManager.GetString("cabecalhoerroservicoavs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Erro {0}.
        /// </summary>
        internal static string cabecalhoerrowatchdog {
            get {
                return ResourceManager.GetString("cabecalhoerrowatchdog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Erro {0}.
        /// </summary>
        internal static string cabecalhoerroxnaframework {
            get {
                return ResourceManager.GetString("cabecalhoerroxnaframework", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Plugin Exemplo não esta instalado.
        /// </summary>
        internal static string erropluginnaoinstalado {
            get {
                return ResourceManager.GetString("erropluginnaoinstalado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Service pack do Windows Vista não esta instalado. É necessário o Service Pack 2..
        /// </summary>
        internal static string erroservicepackvista {
            get {
                return ResourceManager.GetString("erroservicepackvista", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Service pack do Windows XP não esta instalado. É necessário o Service Pack 2..
        /// </summary>
        internal static string erroservicepackxp {
            get {
                return ResourceManager.GetString("erroservicepackxp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Serviço Microsoft Audio Video Streaming não esta instalado. Vá em adicionar remover programas e instale o Windows Media Player..
        /// </summary>
        internal static string erroservicoavs {
            get {
                return ResourceManager.GetString("erroservicoavs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Serviço Watch Dog Timer não esta rodando. Por favor reinstale o Aquisição e CAD.
        /// </summary>
        internal static string errowatchdog {
            get {
                return ResourceManager.GetString("errowatchdog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Service pack do Microsoft XNA Framework não esta instalado. Entre no site www.microsoft.com para mais informações. Com a atualização não será mais necessário instalar os os arquivos distribuíveis do XNA Framework, apenas o service pack..
        /// </summary>
        internal static string erroxnaframework {
            get {
                return ResourceManager.GetString("erroxnaframework", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Informações..
        /// </summary>
        internal static string informacoes {
            get {
                return ResourceManager.GetString("informacoes", resourceCulture);
            }
        }
    }
}

namespace SELLENO.Idiomas.Ajuda.Versoes {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Versao206 {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Versao206() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SELLENO.Idiomas.Ajuda.Versoes.Versao206", typeof(Versao206).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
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
        ///   Looks up a localized string similar to Versão a partir de 28/11/2013 (18 horas): 2.06.
        /// </summary>
        internal static string linha1 {
            get {
                return ResourceManager.GetString("linha1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to RPM KISTLER B
        ///Original ->i128: canal 80
        ///Novo ->b109: canal 80.
        /// </summary>
        internal static string linha10 {
            get {
                return ResourceManager.GetString("linha10", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CÉLULA CARGA C
        ///Original ->i128: canal 96
        ///Novo ->b109: canal 96.
        /// </summary>
        internal static string linha11 {
            get {
                return ResourceManager.GetString("linha11", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TORQUE METER
        ///Original ->i128: canal 112
        ///Novo ->strain meter: canal 112
        ///Novo -> b109: canal 112.
        /// </summary>
        internal static string linha12 {
            get {
                return ResourceManager.GetString("linha12", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to FORÇA RISCO X
        ///Original ->i128: canal 114
        ///Novo ->b109: canal 114.
        /// </summary>
        internal static string linha13 {
            get {
                return ResourceManager.GetString("linha13", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Correções:
        ///Conexões da ET e os atuais equipamentos de aquisição..
        /// </summary>
        internal static string linha2 {
            get {
                return ResourceManager.GetString("linha2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pressão Tijolo
        ///Original ->strain pulse: canal 64
        ///novo -> KulTorr: canal 65.
        /// </summary>
        internal static string linha3 {
            get {
                return ResourceManager.GetString("linha3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Carga
        ///Original ->strain pulse: canal 80
        ///Novo ->i128: canal 80.
        /// </summary>
        internal static string linha4 {
            get {
                return ResourceManager.GetString("linha4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Voltagem
        ///Original ->strain pulse:canal 96
        ///Novo ->i128: canal 96.
        /// </summary>
        internal static string linha5 {
            get {
                return ResourceManager.GetString("linha5", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Temperatura
        ///Original ->strain pulse: canal 112
        ///Novo ->i128: canal 112.
        /// </summary>
        internal static string linha6 {
            get {
                return ResourceManager.GetString("linha6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Velocidade
        ///Original ->strain pulse: canal 114
        ///Novo ->i128: canal 114
        ///Novo ->canal 76.
        /// </summary>
        internal static string linha7 {
            get {
                return ResourceManager.GetString("linha7", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to RPM Motor
        ///Original ->i128: canal 64
        ///Novo ->b109: canal 64.
        /// </summary>
        internal static string linha8 {
            get {
                return ResourceManager.GetString("linha8", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to RPM KISTLER A
        ///Original ->i128: canal 72
        ///Novo ->b109: canal 72.
        /// </summary>
        internal static string linha9 {
            get {
                return ResourceManager.GetString("linha9", resourceCulture);
            }
        }
    }
}

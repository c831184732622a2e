namespace SELLENO.Classes_Config
{
    /// <summary>
    /// Tipos de interface e a conversão entre o nome da interface no idioma corrente (o que as
    /// telas mostram) e a chave neutra gravada em Interfaces.xml (a chave de
    /// Idiomas.Configuracoes.Mensagens, ex.: "amplificador").
    /// </summary>
    internal static class TratarInterfaces
    {
        public enum e_TiposInterfaces
        {
            Amplificador,
            MedidorGas,
            Goniometro,
            Espirometro,
            VonFrey,
            GripStrength,
            SensorMov
        }

        /// <summary>
        /// Chaves dos tipos de interface que o sistema reconhece
        /// </summary>
        private static readonly string[] _Variaveis = new string[] { "amplificador", "medidorgas", "goniometro", "espirometro", "vonfrey", "gripstrength", "sensormov", "chvmetabolico", "conversor", "medidorpressao", "estimulador" };

        /// <summary>
        /// Chave do nome da interface no idioma corrente; um nome que não é de um tipo conhecido
        /// volta igual.
        /// </summary>
        public static string ConverterParaVariavel(string InterfaceTexto)
        {
            foreach (string lVariavel in _Variaveis)
            {
                if (RetornarValor(lVariavel) == InterfaceTexto)
                {
                    return lVariavel;
                }
            }

            return InterfaceTexto;
        }

        /// <summary>
        /// Chave para o nome no idioma corrente.
        /// </summary>
        public static string RetornarValor(string Variavel)
        {
            return Idiomas.Idiomas.RetornaMensagem(Variavel, typeof(Idiomas.Configuracoes.Mensagens));
        }

        /// <summary>
        /// Tipo da interface pela chave; as demais interfaces são tratadas como amplificador.
        /// </summary>
        public static e_TiposInterfaces RetornarTipoInterface(string Variavel)
        {
            switch (Variavel)
            {
                case "medidorgas":
                    return e_TiposInterfaces.MedidorGas;
                case "goniometro":
                    return e_TiposInterfaces.Goniometro;
                case "espirometro":
                    return e_TiposInterfaces.Espirometro;
                case "vonfrey":
                    return e_TiposInterfaces.VonFrey;
                case "gripstrength":
                    return e_TiposInterfaces.GripStrength;
                case "sensormov":
                    return e_TiposInterfaces.SensorMov;
                default:
                    return e_TiposInterfaces.Amplificador;
            }
        }
    }
}

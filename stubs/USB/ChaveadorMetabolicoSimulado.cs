// Substituto do chaveador metabólico HID (produto "chv metabolico"): um aparelho simulado, não o
// real. Responde ao 'Z' com a configuração em bytes (versão 1; o número do modelo é o de válvulas)
// e abre a válvula pedida por 'A' n (0 é o ar ambiente), fechando as outras. Não transmite nada:
// o programa (Comunicacao/ChaveadorMetabolico.cs) não lê relatórios dele.
namespace USB
{
    internal sealed class ChaveadorMetabolicoSimulado : DispositivoHID
    {
        /// <summary>
        /// Válvula aberta
        /// </summary>
        private int _Valvula;

        /// <summary>
        /// Configuração em bytes (clInterfaceSELLENO.ProcessarChaveadorMetabolico)
        /// </summary>
        protected override byte[] Configuracao()
        {
            return ConfiguracaoBytes("hidchv01");
        }

        protected override void Tratar(byte[] Comando)
        {
            if (Comando[0] == (byte)'A' && Comando.Length > 1)
                _Valvula = Comando[1];
            else
                base.Tratar(Comando);
        }
    }
}

// Substituto do espirômetro HID (produto "espirometro"): um espirômetro simulado, não o aparelho
// real. Responde ao 'Z' com a versão 01 e comunicação hidamp01 e transmite o fluxo como uma
// respiração (seno de 0,25 Hz) em contagens de 10 bits de 5 V, como HID.cs decodifica.
namespace USB
{
    internal sealed class EspirometroSimulado : DispositivoCanais
    {
        /// <summary>
        /// Texto da versão 01: modelo no texto 2, comunicação no texto 12, sem número de série
        /// (clInterfaceSELLENO.ProcessarEspirometro)
        /// </summary>
        protected override byte[] Configuracao()
        {
            return ConfiguracaoTexto(1, 2, 12, "hidamp01", -1);
        }

        protected override int Amostra(int Canal, double Tempo)
        {
            return Contagem(Seno(2.5, 1.5, 0.25 * Canal, Tempo), 5, 10);
        }
    }
}

// Substituto do conversor HID (produto "conversor"): um conversor simulado, não o aparelho real.
// Responde ao 'Z' com a versão 01 e comunicação hidamp01 e transmite em cada canal pedido um seno
// próprio em contagens de 10 bits de 5 V, como HID.cs decodifica.
namespace USB
{
    internal sealed class ConversorSimulado : DispositivoCanais
    {
        /// <summary>
        /// Texto da versão 01: modelo no texto 2, comunicação no texto 12, sem número de série
        /// (clInterfaceSELLENO.ProcessarConversor)
        /// </summary>
        protected override byte[] Configuracao()
        {
            return ConfiguracaoTexto(1, 2, 12, "hidamp01", -1);
        }

        /// <summary>
        /// Canal n: seno de n/2 Hz em torno de 2,5 V, de amplitude 0,5 + 0,4·n V
        /// </summary>
        protected override int Amostra(int Canal, double Tempo)
        {
            return Contagem(Seno(2.5, 0.5 + 0.4 * Canal, Canal / 2.0, Tempo), 5, 10);
        }
    }
}

// Substituto do amplificador HID (produto "amplificador"): um amplificador simulado, não o aparelho
// real. Responde ao 'Z' com firmware 3 e comunicação hidamp01 e transmite em cada canal pedido um
// seno próprio, em contagens de 12 bits de 3,3 V, como HID.cs decodifica.
namespace USB
{
    internal sealed class AmplificadorSimulado : DispositivoCanais
    {
        /// <summary>
        /// Modo de ganho lembrado: força (gramas) ou pressão
        /// </summary>
        private bool _Forca;

        /// <summary>
        /// Texto de firmware 3: versão "03", número de série nos bytes 2 a 15, modelo no texto 16,
        /// comunicação no texto 26 (clInterfaceSELLENO.ProcessarAmplificador)
        /// </summary>
        protected override byte[] Configuracao()
        {
            return ConfiguracaoTexto(3, 16, 26, "hidamp01", 2);
        }

        /// <summary>
        /// No firmware 3, HID.cs aproveita dois relatórios de cada cinco
        /// </summary>
        protected override double Aproveitados
        {
            get { return 0.4; }
        }

        /// <summary>
        /// 'G' e a marca (1 força, 0 pressão) escolhe o modo de ganho; o 'A' traz o modo no byte 1
        /// ('f' força, 'p' pressão)
        /// </summary>
        protected override void Tratar(byte[] Comando)
        {
            if (Comando[0] == (byte)'G' && Comando.Length > 1)
                _Forca = Comando[1] == 1;
            else
            {
                if (Comando[0] == (byte)'A' && Comando.Length > 1)
                {
                    if (Comando[1] == (byte)'f')
                        _Forca = true;
                    else if (Comando[1] == (byte)'p')
                        _Forca = false;
                }
                base.Tratar(Comando);
            }
        }

        /// <summary>
        /// Canal n: seno de n/2 Hz em torno de 1,65 V, de amplitude 0,3 + 0,15·n V, a metade no
        /// modo de pressão
        /// </summary>
        protected override int Amostra(int Canal, double Tempo)
        {
            double lAmplitude = (0.3 + 0.15 * Canal) * (_Forca ? 1 : 0.5);
            return Contagem(Seno(1.65, lAmplitude, Canal / 2.0, Tempo), 3.3, 12);
        }
    }
}

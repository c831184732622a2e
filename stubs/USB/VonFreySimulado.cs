// Substituto do von Frey e do grip strength HID (produtos "von frey" e "grip strength"): um
// aparelho simulado, não o real. Responde ao 'Z' com firmware 3 e comunicação hidvon01 e transmite
// os botões Aceitar e Resetar (bytes 0 e 1: 1 solto, 0 apertado) e, em cada canal pedido, uma
// força (seno de 0,25 Hz) em contagens de 12 bits de 3,3 V, como HIDVonFrey decodifica. Criar o
// arquivo "<arquivo de SELLENO_HID>.aceitar" ou ".resetar" aperta o botão por 300 ms.
namespace USB
{
    internal sealed class VonFreySimulado : DispositivoCanais
    {
        private long _AceitarAte;
        private long _ResetarAte;
        private long _ProximoSinal;

        /// <summary>
        /// Texto de firmware 3: versão "03", número de série nos bytes 2 a 15, modelo no texto 16,
        /// comunicação no texto 26 (clInterfaceSELLENO.ProcessarVonFrey e ProcessarGripStrength)
        /// </summary>
        protected override byte[] Configuracao()
        {
            return ConfiguracaoTexto(3, 16, 26, "hidvon01", 2);
        }

        protected override int Inicio
        {
            get { return 2; }
        }

        /// <summary>
        /// Os botões; os arquivos de sinal são vistos a cada 100 ms
        /// </summary>
        protected override void PreencherCabecalho(byte[] Carga)
        {
            long lAgora = _Relogio.ElapsedMilliseconds;
            if (lAgora >= _ProximoSinal)
            {
                _ProximoSinal = lAgora + 100;
                if (Sinal("aceitar"))
                    _AceitarAte = lAgora + 300;
                if (Sinal("resetar"))
                    _ResetarAte = lAgora + 300;
            }
            Carga[0] = (byte)(lAgora < _AceitarAte ? 0 : 1);
            Carga[1] = (byte)(lAgora < _ResetarAte ? 0 : 1);
        }

        protected override int Amostra(int Canal, double Tempo)
        {
            return Contagem(Seno(1, 0.7, 0.25 * Canal, Tempo), 3.3, 12);
        }
    }
}

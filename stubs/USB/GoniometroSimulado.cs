// Substituto do goniômetro HID (produto "goniometro"): um goniômetro simulado, não o aparelho real.
// Responde ao 'Z' com a versão 01 e comunicação hidamp01 e transmite no canal 1 o ângulo (contagem
// de 10 bits de 300 graus) e nos demais um seno em contagens de 10 bits de 5 V, como
// HIDGoniometro decodifica. Transmitindo, um byte só (menos 'P') move o braço: 1 sobe um grau,
// 0 desce um grau, outro valor é o ângulo desejado.
namespace USB
{
    internal sealed class GoniometroSimulado : DispositivoCanais
    {
        private double _Alvo = 90;
        private double _Angulo = 90;
        private double _TempoAngulo;

        /// <summary>
        /// Texto da versão 01: modelo no texto 2, comunicação no texto 12, sem número de série
        /// (clInterfaceSELLENO.ProcessarGoniometro)
        /// </summary>
        protected override byte[] Configuracao()
        {
            return ConfiguracaoTexto(1, 2, 12, "hidamp01", -1);
        }

        protected override void Tratar(byte[] Comando)
        {
            if (Enviando && Comando.Length == 1 && Comando[0] != (byte)'P')
            {
                if (Comando[0] == 1)
                    _Alvo += 1;
                else if (Comando[0] == 0)
                    _Alvo -= 1;
                else
                    _Alvo = Comando[0];
            }
            else
                base.Tratar(Comando);
        }

        /// <summary>
        /// O braço anda 30 graus por segundo até o ângulo desejado e oscila 3 graus a 0,5 Hz; os
        /// demais canais: seno de n/2 Hz em torno de 2,5 V
        /// </summary>
        protected override int Amostra(int Canal, double Tempo)
        {
            if (Canal != 1)
                return Contagem(Seno(2.5, 1, Canal / 2.0, Tempo), 5, 10);

            double lPasso = 30 * (Tempo - _TempoAngulo);
            _TempoAngulo = Tempo;
            if (System.Math.Abs(_Alvo - _Angulo) <= lPasso)
                _Angulo = _Alvo;
            else
                _Angulo += _Alvo > _Angulo ? lPasso : -lPasso;
            return Contagem(Seno(_Angulo, 3, 0.5, Tempo), 300, 10);
        }
    }
}

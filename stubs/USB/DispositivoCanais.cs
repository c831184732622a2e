// Substituto dos dispositivos HID que transmitem canais (amplificador, goniômetro, espirômetro,
// conversor, von Frey, grip strength, sensor de movimentação): a parte comum dos dispositivos
// simulados, não dos aparelhos reais. 'P' para a transmissão, 'A' com uma marca por canal a inicia,
// 'W' (watchdog) é aceito.
using System;

namespace USB
{
    internal abstract class DispositivoCanais : DispositivoHID
    {
        /// <summary>
        /// Valores por segundo, de todos os canais, que chegam ao programa: HID.cs guarda um de
        /// cada PontosLer valores, e PontosLer é o anel de 10000 valores dividido pelo total de
        /// canais e pelos pontos por segundo pedidos, ou seja, conta com 10000 valores por segundo
        /// </summary>
        private const double c_ValoresPorSegundo = 10000;

        /// <summary>
        /// Canais pedidos pelo último 'A'
        /// </summary>
        protected bool[] _Canais = new bool[8];

        private double _Tempo;
        private double _Passo;
        private int _TotalCanais;

        /// <summary>
        /// Byte da carga onde começam os quadros de amostras
        /// </summary>
        protected virtual int Inicio
        {
            get { return 0; }
        }

        /// <summary>
        /// Parte dos relatórios que o programa aproveita
        /// </summary>
        protected virtual double Aproveitados
        {
            get { return 1; }
        }

        /// <summary>
        /// Valor de 16 bits do canal (1 a 8) no instante Tempo, em segundos
        /// </summary>
        protected abstract int Amostra(int Canal, double Tempo);

        /// <summary>
        /// Lê as marcas de canal do comando 'A': por padrão uma por canal a partir do byte 2
        /// (depois do byte de ganho), como HID.Iniciar envia
        /// </summary>
        protected virtual void LerCanais(byte[] Comando)
        {
            for (int i = 0; i < 8; i++)
                _Canais[i] = Comando.Length > i + 2 && Comando[i + 2] != 0;
        }

        /// <summary>
        /// Preenche o cabeçalho antes dos quadros (de Inicio bytes)
        /// </summary>
        protected virtual void PreencherCabecalho(byte[] Carga)
        {
        }

        protected override void Tratar(byte[] Comando)
        {
            if (Comando.Length == 1 && Comando[0] == (byte)'P')
                PararEnvio();
            else if (Comando[0] == (byte)'A' && Comando.Length > 1)
            {
                LerCanais(Comando);
                _TotalCanais = 0;
                foreach (bool lCanal in _Canais)
                    if (lCanal)
                        _TotalCanais++;
                if (_TotalCanais == 0)
                {
                    PararEnvio();
                    return;
                }
                int lQuadros = (64 - Inicio) / (2 * _TotalCanais);
                double lTaxa = c_ValoresPorSegundo / (lQuadros * _TotalCanais * Aproveitados);
                _Passo = 1 / (lTaxa * lQuadros);
                IniciarEnvio(lTaxa);
            }
            else if (!(Comando.Length == 1 && Comando[0] == (byte)'W'))
                base.Tratar(Comando);
        }

        /// <summary>
        /// Quadros de dois bytes (o mais significativo primeiro) por canal pedido, na ordem dos
        /// canais, até encher a carga
        /// </summary>
        protected override byte[] ProximoRelatorio()
        {
            byte[] lCarga = new byte[64];
            PreencherCabecalho(lCarga);
            for (int lPosicao = Inicio; lPosicao + 2 * _TotalCanais <= 64; _Tempo += _Passo)
            {
                for (int lCanal = 0; lCanal < 8; lCanal++)
                {
                    if (!_Canais[lCanal])
                        continue;
                    Escrever16(lCarga, lPosicao, Amostra(lCanal + 1, _Tempo));
                    lPosicao += 2;
                }
            }
            return lCarga;
        }

        /// <summary>
        /// Contagem do conversor de Bits bits para a tensão dada, com Fundo volts no fundo de escala
        /// </summary>
        protected static int Contagem(double Volts, double Fundo, int Bits)
        {
            int lMaximo = (1 << Bits) - 1;
            return Math.Max(0, Math.Min(lMaximo, (int)Math.Round(Volts / Fundo * lMaximo)));
        }

        /// <summary>
        /// Seno simples: Centro + Amplitude·sen(2π·Frequencia·Tempo)
        /// </summary>
        protected static double Seno(double Centro, double Amplitude, double Frequencia, double Tempo)
        {
            return Centro + Amplitude * Math.Sin(2 * Math.PI * Frequencia * Tempo);
        }
    }
}

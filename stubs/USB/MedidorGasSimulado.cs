// Substituto do medidor de gases HID (produto "medidor gas"): um analisador simulado, não o aparelho
// real. Responde ao 'Z' com a versão 05 e comunicação hidgas05 e, depois do 'A', transmite 20
// relatórios por segundo no formato que HIDMedidorGas.ProcessarHIDGAS05 decodifica: O2, fluxo, CO2,
// VO2, VCO2 e RER de uma câmara com um animal, a bomba, o fluxo configurado, os gases de
// referência e a letra de estado. Comandos: 'B' liga ou desliga a bomba, 'F' e o fluxo em
// centésimos de L/min, 'V' e os gases de referência (O2 e CO2 em centésimos de %), 'L' entra na
// calibração, 'M' avança um passo dela, 'm' a cancela, 'I' calibra o CO2; 'Y', 'N' e 'W' são
// aceitos sem efeito no que o aparelho transmite.
using System;

namespace USB
{
    internal sealed class MedidorGasSimulado : DispositivoHID
    {
        /// <summary>
        /// HIDMedidorGas dá o aparelho por parado depois de 10 leituras de canal sem relatório, e a
        /// aquisição lê os 6 canais a cada 100 ms: 20 relatórios por segundo chegam sempre antes
        /// </summary>
        private const double c_RelatoriosPorSegundo = 20;

        /// <summary>
        /// Tempo de cada calibração de gás, em ms
        /// </summary>
        private const long c_TempoCalibracao = 5000;

        private bool _Bomba = true;
        private int _Fluxo = 100;
        private int _O2Cilindro = 1600;
        private int _CO2Cilindro = 400;
        private bool _Calibrando;
        private int _Passo;
        private long _CalibrandoAte;

        /// <summary>
        /// Texto da versão 05: modelo no texto 2, comunicação no texto 12, número de série nos
        /// bytes 22 a 35 (clInterfaceSELLENO.ProcessarMedidorGases)
        /// </summary>
        protected override byte[] Configuracao()
        {
            return ConfiguracaoTexto(5, 2, 12, "hidgas05", 22);
        }

        protected override void Tratar(byte[] Comando)
        {
            switch ((char)Comando[0])
            {
                case 'P':
                    if (Comando.Length == 1)
                        PararEnvio();
                    break;
                case 'A':
                    IniciarEnvio(c_RelatoriosPorSegundo);
                    break;
                case 'B':
                    _Bomba = !_Bomba;
                    break;
                case 'F':
                    if (Comando.Length >= 3)
                        _Fluxo = (Comando[1] << 8) + Comando[2];
                    break;
                case 'V':
                    if (Comando.Length >= 5)
                    {
                        _O2Cilindro = (Comando[1] << 8) + Comando[2];
                        _CO2Cilindro = (Comando[3] << 8) + Comando[4];
                    }
                    break;
                case 'L':
                    _Calibrando = true;
                    _Passo = 0;
                    break;
                case 'M':
                    // Passos: 1 calibra com o ar ambiente, 2 espera o gás de referência, 3 calibra
                    // com ele, 4 sai; só com o ar ambiente (O2 10001) o passo 2 já sai
                    if (_Calibrando)
                    {
                        _Passo++;
                        if (_Passo == 1 || _Passo == 3)
                            _CalibrandoAte = _Relogio.ElapsedMilliseconds + c_TempoCalibracao;
                        else if (_Passo == 4 || !GasReferencia)
                            _Calibrando = false;
                    }
                    break;
                case 'I':
                    _CalibrandoAte = _Relogio.ElapsedMilliseconds + c_TempoCalibracao;
                    break;
                case 'm':
                    _Calibrando = false;
                    _CalibrandoAte = 0;
                    break;
                default:
                    base.Tratar(Comando);
                    break;
            }
        }

        /// <summary>
        /// O O2 10001 no 'V' pede a calibração só com o ar ambiente
        /// </summary>
        private bool GasReferencia
        {
            get { return _O2Cilindro <= 10000; }
        }

        /// <summary>
        /// Câmara de um animal: VO2 de 10 ± 3 ml/min (período de 20 s), RER de 0,85 ± 0,05 (período
        /// de 30 s); com a bomba ligada passa o fluxo configurado, e o ar que sai perde o O2 e ganha
        /// o CO2 do animal. Os valores vão em centésimos, nos bytes que ProcessarHIDGAS05 lê (o
        /// byte n do relatório é o n-1 da carga).
        /// </summary>
        protected override byte[] ProximoRelatorio()
        {
            double lTempo = _Relogio.Elapsed.TotalSeconds;
            double lVO2 = 10 + 3 * Math.Sin(2 * Math.PI * lTempo / 20);
            double lRER = 0.85 + 0.05 * Math.Sin(2 * Math.PI * lTempo / 30);
            double lVCO2 = lVO2 * lRER;
            double lFluxo = _Fluxo * 10.0;
            double lO2 = 20.93;
            double lCO2 = 0.04;
            if (_Bomba && lFluxo > 0)
            {
                lO2 -= 100 * lVO2 / lFluxo;
                lCO2 += 100 * lVCO2 / lFluxo;
            }
            else
            {
                lFluxo = 0;
                lVO2 = lVCO2 = lRER = 0;
            }

            byte[] lCarga = new byte[64];
            Escrever16(lCarga, 0, (int)Math.Round(lO2 * 100));
            Escrever16(lCarga, 2, (int)Math.Round(lFluxo));
            lCarga[4] = (byte)'+';
            Escrever16(lCarga, 5, (int)Math.Round(lCO2 * 100));
            lCarga[7] = (byte)(_Bomba ? 'B' : ' ');
            Escrever32(lCarga, 8, (int)Math.Round(lVO2 * 100));
            Escrever32(lCarga, 12, (int)Math.Round(lVCO2 * 100));
            Escrever32(lCarga, 16, (int)Math.Round(lRER * 100));
            Escrever16(lCarga, 20, _Fluxo);
            Escrever16(lCarga, 22, _O2Cilindro);
            Escrever16(lCarga, 24, 2093);
            Escrever16(lCarga, 26, _CO2Cilindro);
            lCarga[28] = (byte)(GasReferencia ? 1 : 0);
            lCarga[29] = 1;
            lCarga[30] = 1;
            lCarga[31] = (byte)(_Relogio.ElapsedMilliseconds < _CalibrandoAte ? 'S' : ' ');
            return lCarga;
        }

        private static void Escrever32(byte[] Carga, int Posicao, int Valor)
        {
            Escrever16(Carga, Posicao, Valor >> 16);
            Escrever16(Carga, Posicao + 2, Valor);
        }
    }
}

// Substituto do sensor de movimentação HID (produto "sensor mov"): um aparelho simulado, não o real.
// Responde ao 'Z' com a configuração em bytes (versão 1, comunicação hidsens01) e transmite, em
// cada canal pedido, o valor do sensor vezes 10 em dois bytes, ou FFFF para um sensor ausente, como
// HIDSensorMovimentacao decodifica. Sem transmitir: "status" devolve os sensores presentes,
// "configurar" entra no modo de configuração, "addr" 0 n põe o sensor em configuração no endereço
// n (1 a 8), 'P' sai do modo.
namespace USB
{
    internal sealed class SensorMovimentacaoSimulado : DispositivoCanais
    {
        /// <summary>
        /// Sensores presentes, por endereço; de início, tantos quantos o número do modelo
        /// </summary>
        private bool[] _Presentes;
        private bool _Configurando;

        /// <summary>
        /// Configuração em bytes (clInterfaceSELLENO.ProcessarSensorMovimentacao)
        /// </summary>
        protected override byte[] Configuracao()
        {
            return ConfiguracaoBytes("hidsens01");
        }

        private bool[] Presentes
        {
            get
            {
                if (_Presentes == null)
                {
                    string lNumero = "0";
                    foreach (char lCaracter in _Modelo)
                        if (char.IsDigit(lCaracter))
                            lNumero += lCaracter;
                    int lTotal = int.Parse(lNumero);
                    _Presentes = new bool[8];
                    for (int i = 0; i < 8; i++)
                        _Presentes[i] = i < lTotal;
                }
                return _Presentes;
            }
        }

        /// <summary>
        /// 'A' e uma marca por canal nos bytes 1 a 8 (HIDSensorMovimentacao.Iniciar)
        /// </summary>
        protected override void LerCanais(byte[] Comando)
        {
            for (int i = 0; i < 8; i++)
                _Canais[i] = Comando.Length > i + 1 && Comando[i + 1] != 0;
        }

        protected override void Tratar(byte[] Comando)
        {
            string lTexto = System.Text.Encoding.ASCII.GetString(Comando);
            if (lTexto == "status")
            {
                byte[] lResposta = new byte[64];
                Escrever(lResposta, 0, "status");
                for (int i = 0; i < 8; i++)
                    lResposta[6 + i] = (byte)(Presentes[i] ? 1 : 0);
                Enviar(lResposta);
            }
            else if (lTexto == "configurar")
                _Configurando = true;
            else if (lTexto.StartsWith("addr") && Comando.Length >= 6)
            {
                byte lEndereco = Comando[5];
                byte[] lResposta = new byte[64];
                if (_Configurando && lEndereco >= 1 && lEndereco <= 8)
                {
                    Presentes[lEndereco - 1] = true;
                    Escrever(lResposta, 0, "address changed");
                }
                else
                    Escrever(lResposta, 0, "change address error");
                Enviar(lResposta);
            }
            else
            {
                if (Comando.Length == 1 && Comando[0] == (byte)'P')
                    _Configurando = false;
                base.Tratar(Comando);
            }
        }

        /// <summary>
        /// Sensor n: seno de 0,2·n Hz em torno de 50, de amplitude 30 (valor que o programa divide
        /// por 10)
        /// </summary>
        protected override int Amostra(int Canal, double Tempo)
        {
            if (!Presentes[Canal - 1])
                return 0xFFFF;
            return (int)System.Math.Round(10 * Seno(50, 30, 0.2 * Canal, Tempo));
        }
    }
}

// Substituto dos dispositivos HID ligados à máquina, o lado do dispositivo de USB.USBInterface.
// Nenhum dispositivo está ligado.
using System.Collections.Generic;

namespace USB
{
    /// <summary>
    /// Um dispositivo HID ligado: recebe os relatórios de saída do programa e responde pelas
    /// conexões abertas com ele
    /// </summary>
    internal abstract class DispositivoHID
    {
        internal InterfaceInformation Informacao;

        private List<USBInterface> _Conexoes = new List<USBInterface>();

        /// <summary>
        /// Trata um relatório de saída enviado pelo programa
        /// </summary>
        internal abstract void Receber(byte[] Relatorio);

        internal void Abrir(USBInterface Conexao)
        {
            lock (_Conexoes)
                _Conexoes.Add(Conexao);
        }

        internal void Fechar(USBInterface Conexao)
        {
            lock (_Conexoes)
                _Conexoes.Remove(Conexao);
        }

        /// <summary>
        /// Envia um relatório de entrada de 65 bytes (número do relatório 0 e 64 bytes) a cada
        /// conexão aberta com o dispositivo
        /// </summary>
        protected void Enviar(byte[] Dados)
        {
            byte[] lRelatorio = new byte[65];
            System.Array.Copy(Dados, 0, lRelatorio, 1, System.Math.Min(Dados.Length, 64));
            lock (_Conexoes)
                foreach (USBInterface lConexao in _Conexoes)
                    lConexao.Entregar((byte[])lRelatorio.Clone());
        }
    }

    internal static class DispositivosHID
    {
        /// <summary>
        /// Os dispositivos ligados agora
        /// </summary>
        internal static List<DispositivoHID> Ligados()
        {
            return new List<DispositivoHID>();
        }
    }
}

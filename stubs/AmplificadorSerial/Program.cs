// Substituto de um amplificador serial (ver Amplificador.cs): o programa que o liga na ponta do
// par de pseudoterminais e o deixa respondendo até ser encerrado.
using System;
using System.Threading;

namespace AmplificadorSerial
{
    public static class Program
    {
        /// <summary>
        /// Argumentos: a ponta do equipamento no par feito pelo socat, e opcionais o modelo
        /// (AECAD04) e a comunicação (Pic10+)
        /// </summary>
        public static void Main(string[] Argumentos)
        {
            if (Argumentos.Length < 1)
            {
                Console.WriteLine("Uso: AmplificadorSerial.exe <ponta do equipamento> [modelo] [comunicação]");
                return;
            }
            Amplificador lAmplificador = new Amplificador(Argumentos[0], Argumentos.Length > 1 ? Argumentos[1] : "AECAD04", Argumentos.Length > 2 ? Argumentos[2] : "Pic10+");
            Console.WriteLine("Amplificador " + lAmplificador.Identificacao + " ligado em " + Argumentos[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

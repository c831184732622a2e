// Substituto dos serviços externos "avsprojetos" e "valrorix" (ver Portas.cs): o programa que os
// põe no ar e os deixa atendendo até ser encerrado.
using System;
using System.Threading;

namespace ServicosSeriais
{
    public static class Program
    {
        /// <summary>
        /// Argumento opcional: a pasta das portas COMn (a pasta de onde o programa é iniciado);
        /// sem ele, a pasta atual
        /// </summary>
        public static void Main(string[] Argumentos)
        {
            string lPasta = Argumentos.Length > 0 ? Argumentos[0] : Environment.CurrentDirectory;
            new Portas(lPasta);
            Console.WriteLine("Serviços \"avsprojetos\" e \"valrorix\" no ar; portas COMn de " + lPasta);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

using System.Collections.Generic;
using System.IO;
using SELLENO.Classes_Salvar;
using Xunit;

namespace SELLENO.Tests
{
    public class SalvarTests
    {
        [Fact]
        public void ArquivoTemporarioDoCanalELidoLinhaALinhaEDeNovo()
        {
            // Registros\DataTemp como a aquisição o escreve: intervalo, tempo inicial e, por ponto,
            // o tempo e o valor
            string lNome = Path.GetRandomFileName();
            string lPasta = Path.Combine(Path.GetTempPath(), lNome);
            Directory.CreateDirectory(lPasta);
            string[] lLinhas = { "Interval: 1.000 ms", "Time: 0.000 ms", "Time: 0.000 ms", "0.125", "Time: 1.000 ms", "0.250" };
            File.WriteAllLines(Path.Combine(lPasta, "Channel0.txt"), lLinhas);

            // O diálogo lista a pasta pelo caminho como o programa o monta, separado por '\'
            string lArquivo = Directory.GetFiles(Path.GetTempPath() + "\\" + lNome)[0];
            BaseArquivos lLer = new BaseArquivos(lArquivo);
            Assert.True(lLer.TamanhoArquivo > 0);
            string[] lPartes = lLer.Caminho.Split('\\');
            Assert.Equal("Channel0.txt", lPartes[lPartes.Length - 1]);

            for (int lVez = 0; lVez < 2; lVez++)
            {
                List<string> lLidas = new List<string>();
                while (!lLer.Terminou)
                {
                    lLidas.Add(lLer.LerLinha());
                }
                Assert.Equal(lLinhas, lLidas);
                lLer.RetornarInicioArquivo();
            }

            lLer.Dispose();
            Directory.Delete(lPasta, true);
        }
    }
}

/*
 * Checks that each status parsed from a serial port report lights the lamp in that status's
 * colours. Four tab-separated report lines go into clInterfaceSELLENO, and the statuses are read
 * back from its interface list. A Lampada is then painted once per status into an off-screen
 * bitmap, and the centre pixel is compared with the midpoint of that status's light and dark
 * colours.
 */
using System.Drawing;
using Interfaces;
using SELLENO.Classes_Gerais;
using SELLENO.Controles;
using Xunit;

namespace SELLENO.Tests
{
    public class EstatusInterfacesTests
    {
        /// <summary>
        /// Cor no centro da lâmpada pintada com o estado dado
        /// </summary>
        private static Color CorDaLampada(Lampada Lampada, DadosInterface.e_EstatusInterfaces Estatus)
        {
            // The status is set before painting so that the background drawn below reflects it.
            // The same lamp is reused for all four calls.
            Lampada.Estatus = Estatus;
            using (Bitmap lImagem = new Bitmap(40, 40))
            {
                using (Graphics lGrafico = Graphics.FromImage(lImagem))
                {
                    Lampada.PintandoFundo(lGrafico, new RectangleF(0, 0, 40, 40));
                }
                // The pixel is read only after the Graphics is disposed, so the drawing is already
                // in the bitmap. (20, 20) is the centre of the 40×40 square.
                return lImagem.GetPixel(20, 20);
            }
        }

        /// <summary>
        /// Allows ±12 per channel around the integer midpoint. For example, with Clara.R 200 and
        /// Escura.R 100 the midpoint is 150, so R must lie in 138..162.
        /// </summary>
        private static void MesmaCor(Color Clara, Color Escura, Color Pintada)
        {
            // O centro do degradê fica no meio das duas cores do estado
            Assert.InRange(Pintada.R, (Clara.R + Escura.R) / 2 - 12, (Clara.R + Escura.R) / 2 + 12);
            Assert.InRange(Pintada.G, (Clara.G + Escura.G) / 2 - 12, (Clara.G + Escura.G) / 2 + 12);
            Assert.InRange(Pintada.B, (Clara.B + Escura.B) / 2 - 12, (Clara.B + Escura.B) / 2 + 12);
        }

        [Fact]
        public void RelatorioSerialAcendeALampadaDeCadaPorta()
        {
            clInterfaceSELLENO lInterfaces = new clInterfaceSELLENO();
            lInterfaces.Processar("COM3\tamp_aecad1004_pic10\t9600\ttestado\r\n" +
                                  "COM4\tx\t9600\ttestado\r\n" +
                                  "COM5\tamp_aecad1004_pic10\t9600\ttestando\r\n" +
                                  "COM6\tamp_aecad1004_pic10\t9600\temuso");
            lInterfaces.IniciarProcessamento();
            ColecaoInterfaces lLista = lInterfaces.ListaInterfaces;
            // There is one entry per report line, including the line with model "x". The indexed
            // checks below rely on the list keeping the report's order.
            Assert.Equal(4, lLista.Count);

            using (Lampada lLampada = new Lampada())
            {
                MesmaCor(lLampada.CorOKClara, lLampada.CorOKEscura, CorDaLampada(lLampada, lLista[0].Estatus));
                MesmaCor(lLampada.CorTestadoClara, lLampada.CorTestadoEscura, CorDaLampada(lLampada, lLista[1].Estatus));
                MesmaCor(lLampada.CorTestandoClara, lLampada.CorTestandoEscura, CorDaLampada(lLampada, lLista[2].Estatus));
                MesmaCor(lLampada.CorUsadaClara, lLampada.CorUsadaEscura, CorDaLampada(lLampada, lLista[3].Estatus));

            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace SELLENO.Classes_Gerais
{
    /// <summary>
    /// Classe responsável por calcular o RER de acordo com os sinais de VO2 e CO2 informado.
    /// </summary>
    class clCalculoRER : IDisposable
    {
        private List<float[]> VO2;//Array com o tempo e o valor de VO2
        private List<float[]> VCO2;//Array com o tempo e o valor de VCO2

        public clCalculoRER()
        {
            VO2 = new List<float[]>();
            VCO2 = new List<float[]>();
        }

        /// <summary>
        /// Reseta o calculador de RER
        /// </summary>
        public void Resetar()
        {
            VO2.Clear();
            VCO2.Clear();
        }

        /// <summary>
        /// Adiciona o vetor de dados de VO2
        /// </summary>
        /// <param name="Dados"></param>
        public void AdicionarVO2(float[] Dados)
        {
            int i;

            lock (VO2)
            {
                for (i = 0; i < Dados.Length; i += 2)
                {
                    VO2.Add(new float[2] { Dados[i], Dados[i + 1] });
                }
            }
        }

        /// <summary>
        /// Adiciona o vetor de dados de VCO2
        /// </summary>
        /// <param name="Dados"></param>
        public void AdicionarVCO2(float[] Dados)
        {
            int i;

            lock (VCO2)
            {
                for (i = 0; i < Dados.Length; i += 2)
                {
                    VCO2.Add(new float[2] { Dados[i], Dados[i + 1] });
                }
            }
        }

        /// <summary>
        /// Calcula os dados de RER.
        /// </summary>
        public double[] Calcular()
        {
            List<double> Retorno = new List<double>();

            lock (VO2)
            lock (VCO2)
            {
            while (VO2.Count > 0 && VCO2.Count > 0)
            {
                if (VO2[0][0] != VCO2[0][0])
                {
                    if (VO2[0][0] > VCO2[0][0])
                    {
                        VCO2.RemoveAt(0);
                    }
                    else
                    {
                        VO2.RemoveAt(0);
                    }
                    continue;
                }

                //Adiciona o tempo
                Retorno.Add((double)VO2[0][0]);

                //Adiciona o VCO2 / VO2
                double img = VCO2[0][1] / VO2[0][1];
                if (double.IsInfinity(img) || double.IsNaN(img))
                {
                    img = 0;
                }
                Retorno.Add(img);

                VO2.RemoveAt(0);
                VCO2.RemoveAt(0);
            }
            }

            return Retorno.ToArray();
        }

        /// <summary>
        /// Desaloca o objeto da memória
        /// </summary>
        public void Dispose()
        {
            Resetar();

            VO2 = null;
            VCO2 = null;
        }
    }
}

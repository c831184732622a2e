using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SELLENO.Classes_Config;
using SELLENO.Scripts;
using Leitura = SELLENO.Comunicacao.Leitura;

namespace SELLENO.Formularios.Aquisicao
{
    /// <summary>
    /// Espirometria ao vivo: para cada saída de espirômetro, o fluxo, o pico de fluxo, o volume
    /// (a integral do fluxo, a saída calculada dela) e o maior volume desde que a janela abriu ou
    /// foi zerada. As leituras vêm da coleção de scripts da tela de aquisição.
    /// </summary>
    internal partial class Espirometria : Form
    {
        #region Variáveis
        private ColecaoScripts _Scripts;
        /// <summary>
        /// Maior fluxo e maior volume de cada saída de espirômetro, pelo número do gráfico
        /// </summary>
        private Dictionary<int, float[]> _Maiores;
        #endregion

        #region Construtor
        /// <summary>
        /// Construtor
        /// </summary>
        public Espirometria()
        {
            InitializeComponent();
            _Maiores = new Dictionary<int, float[]>();
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// Coleção de scripts da tela de aquisição, que dá as leituras
        /// </summary>
        public ColecaoScripts Scripts
        {
            set { _Scripts = value; }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Atualiza uma linha por saída de espirômetro
        /// </summary>
        private void Atualizar()
        {
            Leitura.Colecao lLeituras = _Scripts.ColecaoLeitura();
            if (lLeituras == null)
            {
                return;
            }

            int lLinha = 0;
            for (int i = 0; i < lLeituras.Count; i++)
            {
                Leitura.Aquisicao lFluxo = lLeituras[i] as Leitura.Aquisicao;
                if ((lFluxo == null) || (lFluxo.DadosPlotagem.Calculo != "") || (lFluxo.DadosPlotagem.DadosComunicacao == null) ||
                    (lFluxo.DadosPlotagem.DadosComunicacao.TipoInterface != TratarInterfaces.e_TiposInterfaces.Espirometro))
                {
                    continue;
                }

                // O volume é a saída de integral (calculo7) cuja origem é este gráfico (canal = 100 + gráfico)
                Leitura.Aquisicao lVolume = null;
                for (int j = 0; j < lLeituras.Count; j++)
                {
                    if ((lLeituras[j].DadosPlotagem.Calculo == "calculo7") && (lLeituras[j].DadosPlotagem.Canal == Convert.ToString(lFluxo.Grafico + 100)))
                    {
                        lVolume = lLeituras[j] as Leitura.Aquisicao;
                        break;
                    }
                }

                float[] lMaiores;
                if (!_Maiores.TryGetValue(lFluxo.Grafico, out lMaiores))
                {
                    lMaiores = new float[] { lFluxo.MaiorValor, (lVolume != null) ? lVolume.MaiorValor : 0 };
                    _Maiores.Add(lFluxo.Grafico, lMaiores);
                }
                lMaiores[0] = Math.Max(lMaiores[0], lFluxo.MaiorValor);

                if (lvEspirometros.Items.Count <= lLinha)
                {
                    ListViewItem lItem = lvEspirometros.Items.Add("");
                    for (int c = 1; c < lvEspirometros.Columns.Count; c++)
                    {
                        lItem.SubItems.Add("");
                    }
                }
                ListViewItem lValores = lvEspirometros.Items[lLinha];
                lValores.SubItems[0].Text = "Saída " + Convert.ToString(lFluxo.Grafico);
                lValores.SubItems[1].Text = lFluxo.UltimoValor.ToString("0.000") + " " + lFluxo.DadosPlotagem.Unidade;
                lValores.SubItems[2].Text = lMaiores[0].ToString("0.000") + " " + lFluxo.DadosPlotagem.Unidade;
                if (lVolume != null)
                {
                    lMaiores[1] = Math.Max(lMaiores[1], lVolume.MaiorValor);
                    lValores.SubItems[3].Text = lVolume.UltimoValor.ToString("0.000") + " " + lVolume.DadosPlotagem.Unidade;
                    lValores.SubItems[4].Text = lMaiores[1].ToString("0.000") + " " + lVolume.DadosPlotagem.Unidade;
                }
                lLinha++;
            }
        }
        #endregion

        #region Eventos
        private void tAtualizar_Tick(object sender, EventArgs e)
        {
            if (_Scripts != null)
            {
                Atualizar();
            }
        }

        /// <summary>
        /// O pico de fluxo e o maior volume recomeçam dos valores atuais
        /// </summary>
        private void bZerar_Click(object sender, EventArgs e)
        {
            _Maiores.Clear();
        }
        #endregion
    }
}

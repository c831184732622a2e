using System;
using System.Windows.Forms;

namespace SELLENO.Formularios.Aquisicao
{
    /// <summary>
    /// Diagnóstico da aquisição: quantos pontos cada gráfico recebeu na última leitura e no total
    /// desde que a janela abriu. A tela de aquisição chama Atualizar a cada leitura.
    /// </summary>
    internal partial class frmDiagnostico : Form
    {
        #region Delegates
        private delegate void d_Atualizar(int IndiceGrafico, string Canal, int TotalPontosRecebidos);
        #endregion

        #region Construtor
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="Aquisicao">Tela de aquisição que abriu o diagnóstico</param>
        public frmDiagnostico(Aquisicao Aquisicao)
        {
            InitializeComponent();
            Text = Text + " - " + Aquisicao.Text;
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Mostra os pontos recebidos por um gráfico; pode ser chamado de outra thread
        /// </summary>
        /// <param name="IndiceGrafico">Posição do gráfico na coleção de leituras</param>
        /// <param name="Canal">Canal do gráfico</param>
        /// <param name="TotalPontosRecebidos">Pontos recebidos na última leitura</param>
        public void Atualizar(int IndiceGrafico, string Canal, int TotalPontosRecebidos)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new d_Atualizar(Atualizar), new object[] { IndiceGrafico, Canal, TotalPontosRecebidos });
                return;
            }

            while (lvGraficos.Items.Count <= IndiceGrafico)
            {
                ListViewItem lItem = lvGraficos.Items.Add(Convert.ToString(lvGraficos.Items.Count + 1));
                lItem.SubItems.Add("");
                lItem.SubItems.Add("0");
                lItem.SubItems.Add("0");
            }

            ListViewItem lLinha = lvGraficos.Items[IndiceGrafico];
            lLinha.SubItems[1].Text = Canal;
            lLinha.SubItems[2].Text = Convert.ToString(TotalPontosRecebidos);
            lLinha.SubItems[3].Text = Convert.ToString(Convert.ToInt64(lLinha.SubItems[3].Text) + TotalPontosRecebidos);
        }
        #endregion
    }
}

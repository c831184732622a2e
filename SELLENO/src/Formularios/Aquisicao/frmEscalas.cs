using System;
using System.Windows.Forms;
using SELLENO.Idiomas.Controles.Aquisicao;

namespace SELLENO.Formularios.Aquisicao
{
    /// <summary>
    /// Escalas de todos os gráficos da aquisição: formato do tempo, traçado, tempo e valor por
    /// divisão. Quem abre lê as escolhas ao fechar com OK.
    /// </summary>
    internal partial class frmEscalas : Form
    {
        #region Construtor
        /// <summary>
        /// Construtor - preenche as listas com os nomes que UsoGeral.RetornarFormato e
        /// UsoGeral.RetornarTracado reconhecem
        /// </summary>
        public frmEscalas()
        {
            InitializeComponent();

            cFormatoTempo.Items.Add(PegarMensagem("hora"));
            cFormatoTempo.Items.Add(PegarMensagem("minuto"));
            cFormatoTempo.Items.Add(PegarMensagem("segundo"));
            cFormatoTempo.Items.Add(PegarMensagem("ms"));
            cTracado.Items.Add(PegarMensagem("linha"));
            cTracado.Items.Add(PegarMensagem("ponto"));
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// Tempo por divisão (ms) comum a todos os gráficos
        /// </summary>
        public float Tempo
        {
            set { nudEscalaTempo.Value = (decimal)value; }
        }

        /// <summary>
        /// Valor por divisão comum a todos os gráficos
        /// </summary>
        public float Valor
        {
            set { nudEscalaValor.Value = (decimal)value; }
        }

        /// <summary>
        /// Se as escalas valem também para os gráficos de visualização (gravados)
        /// </summary>
        public bool AplicarVisualizacoes
        {
            get { return chkAplicarVisualizacoes.Checked; }
        }
        #endregion

        #region Métodos
        private string PegarMensagem(string Nome)
        {
            return Idiomas.Idiomas.RetornaMensagem(Nome, typeof(mensagens));
        }
        #endregion

        #region Eventos
        /// <summary>
        /// OK só com formato e traçado escolhidos: uma lista vazia não diz escala nenhuma
        /// </summary>
        private void Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            bOK.Enabled = (cFormatoTempo.SelectedIndex >= 0) && (cTracado.SelectedIndex >= 0);
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion
    }
}

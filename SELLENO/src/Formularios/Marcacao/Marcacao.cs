using System;
using System.Windows.Forms;
using SELLENO.Classes_Gerais;

namespace SELLENO.Formularios.Marcacao
{
    /// <summary>
    /// Tela de marcação: o texto da marca, digitado ou escolhido entre os eventos e drogas (também
    /// pela tecla de atalho de cada um), e se a marca usa o tempo atual.
    /// </summary>
    internal partial class Marcacao : Form
    {
        #region Variáveis
        private Teclas _TeclasAtalho;
        #endregion

        #region Construtor
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="TeclasAtalho">Eventos e drogas com as teclas de atalho</param>
        /// <param name="Tempo">Tempo (ms) em que a tecla de marcação foi pressionada</param>
        public Marcacao(Teclas TeclasAtalho, ulong Tempo)
        {
            InitializeComponent();
            _TeclasAtalho = TeclasAtalho;
            lTempo.Text = lTempo.Text + " " + UsoGeral.FormatarTempo(Tempo);

            for (int i = 0; i < _TeclasAtalho.Count; i++)
            {
                ListViewItem lItem = lvEventosDrogas.Items.Add(_TeclasAtalho[i].Tecla);
                lItem.SubItems.Add(_TeclasAtalho[i].EventoDroga);
            }
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// Texto da marcação
        /// </summary>
        public string Texto
        {
            get { return tTexto.Text; }
        }

        /// <summary>
        /// Se a marcação usa o tempo atual em vez do tempo em que a tecla foi pressionada
        /// </summary>
        public bool UsarTempoCorrente
        {
            get { return chkTempoCorrente.Checked; }
        }
        #endregion

        #region Eventos
        /// <summary>
        /// A tecla de atalho de um evento ou droga o escolhe e confirma a marcação
        /// </summary>
        private void Marcacao_KeyDown(object sender, KeyEventArgs e)
        {
            for (int i = 0; i < _TeclasAtalho.Count; i++)
            {
                if ((_TeclasAtalho[i].Tecla != "") && (_TeclasAtalho[i].Tecla == e.KeyCode.ToString()))
                {
                    e.Handled = true;
                    tTexto.Text = _TeclasAtalho[i].EventoDroga;
                    bOK.PerformClick();
                    return;
                }
            }
        }

        private void lvEventosDrogas_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvEventosDrogas.SelectedItems.Count > 0)
            {
                tTexto.Text = lvEventosDrogas.SelectedItems[0].SubItems[1].Text;
            }
        }

        private void lvEventosDrogas_DoubleClick(object sender, EventArgs e)
        {
            bOK.PerformClick();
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

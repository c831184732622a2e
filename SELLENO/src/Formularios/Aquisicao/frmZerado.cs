using System;
using System.Windows.Forms;

namespace SELLENO.Formularios.Aquisicao
{
    /// <summary>
    /// Aviso de que os gráficos foram zerados pelo botão Resetar do equipamento; fecha sozinho.
    /// </summary>
    internal partial class frmZerado : Form
    {
        #region Construtor
        /// <summary>
        /// Construtor
        /// </summary>
        public frmZerado()
        {
            InitializeComponent();
            lMensagem.Text = Idiomas.Idiomas.RetornaMensagem("zerando", typeof(Idiomas.Aquisicao.Mensagens));
        }
        #endregion

        #region Eventos
        private void tFechar_Tick(object sender, EventArgs e)
        {
            tFechar.Stop();
            Close();
        }
        #endregion
    }
}

using System;
using System.Windows.Forms;

namespace SELLENO.Formularios.Aquisicao
{
    /// <summary>
    /// Aviso de que a marcação foi feita pelo botão Aceitar do equipamento; fecha sozinho.
    /// </summary>
    internal partial class frmMarcado : Form
    {
        #region Construtor
        /// <summary>
        /// Construtor
        /// </summary>
        public frmMarcado()
        {
            InitializeComponent();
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

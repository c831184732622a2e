using System;
using System.Windows.Forms;

namespace SELLENO.Formularios
{
    /// <summary>
    /// Mostra um texto (ex.: a média de um trecho) num campo que se pode selecionar e copiar.
    /// </summary>
    internal partial class frmShowBox : Form
    {
        #region Construtor
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="Texto">Texto mostrado</param>
        public frmShowBox(string Texto)
        {
            InitializeComponent();
            tTexto.Text = Texto;
        }
        #endregion

        #region Eventos
        private void bOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion
    }
}

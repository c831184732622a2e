using System;
using System.Windows.Forms;

namespace SELLENO.Formularios.Arquivo
{
    /// <summary>
    /// Janela de resultados: uma lista que quem abre preenche com colunas e itens
    /// </summary>
    internal partial class frmResultados : Form
    {
        public frmResultados()
        {
            InitializeComponent();
        }

        private void bFechar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

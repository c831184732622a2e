using System.Windows.Forms;

namespace SELLENO.Formularios.Arquivo
{
    /// <summary>
    /// Formulário para escolher se o trecho selecionado é salvo só do canal aberto ou de todos os
    /// canais
    /// </summary>
    internal partial class frmFormasSalvar : Form
    {
        public frmFormasSalvar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Verdadeiro quando o trecho deve ser salvo de todos os canais
        /// </summary>
        public bool TodosCanais
        {
            get { return this.rbTodosCanais.Checked; }
        }
    }
}

using System.Windows.Forms;

namespace SELLENO.Formularios.Ajuda
{
    /// <summary>
    /// Informações do sistema operacional: nome, arquitetura, versão e service pack.
    /// </summary>
    internal partial class Sistema : Form
    {
        public Sistema()
        {
            InitializeComponent();
            // Dentro deste namespace o nome Sistema é esta tela; a classe das informações é a de
            // Classes_Gerais.
            tInformacoes.Text = global::SELLENO.Classes_Gerais.Sistema.getOSInfo();
        }
    }
}

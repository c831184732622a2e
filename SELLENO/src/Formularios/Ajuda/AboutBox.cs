using System;
using System.Reflection;
using System.Windows.Forms;

namespace SELLENO.Formularios.Ajuda
{
    /// <summary>
    /// Tela "Sobre": nome do produto e versão, lidos do assembly do programa, e acesso ao
    /// histórico de versões.
    /// </summary>
    internal partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();

            Assembly lAssembly = typeof(AboutBox).Assembly;
            Version lVersao = lAssembly.GetName().Version;
            object[] lAtributos = lAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);

            lNomeProduto.Text = lAtributos.Length > 0 ? ((AssemblyProductAttribute)lAtributos[0]).Product : lAssembly.GetName().Name;
            // A versão é escrita como no título da tela principal: maior.menor.build.
            lNumeroVersao.Text = Idiomas.Idiomas.RetornaMensagem("versao", typeof(Idiomas.Principal.Mensagens)) + " "
                + lVersao.Major + "." + lVersao.Minor + "." + lVersao.Build;
        }

        /// <summary>
        /// Abre o histórico de versões.
        /// </summary>
        private void bVersoes_Click(object sender, EventArgs e)
        {
            using (Versoes lVersoes = new Versoes())
            {
                lVersoes.ShowDialog();
            }
        }
    }
}

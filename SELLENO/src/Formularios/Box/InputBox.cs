using System;
using System.Windows.Forms;

namespace SELLENO.Formularios.Box
{
    /// <summary>
    /// Pede um número ao usuário.
    /// </summary>
    internal partial class InputBox : Form
    {
        #region Construtor
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="Mensagem">Texto do pedido</param>
        /// <param name="Titulo">Título da janela</param>
        /// <param name="ValorInicial">Valor que aparece de início</param>
        /// <param name="CasasDecimais">Casas decimais do número</param>
        public InputBox(string Mensagem, string Titulo, int ValorInicial, int CasasDecimais)
        {
            InitializeComponent();
            lMensagem.Text = Mensagem;
            Text = Titulo;
            nudValor.DecimalPlaces = CasasDecimais;
            nudValor.Value = ValorInicial;
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// Número digitado
        /// </summary>
        public decimal Valor
        {
            get { return nudValor.Value; }
        }
        #endregion

        #region Eventos
        private void InputBox_Shown(object sender, EventArgs e)
        {
            nudValor.Select(0, nudValor.Text.Length);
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

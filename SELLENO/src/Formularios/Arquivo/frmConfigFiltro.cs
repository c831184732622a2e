using System;
using System.Windows.Forms;

namespace SELLENO.Formularios.Arquivo
{
    /// <summary>
    /// Formulário de configuração da largura (em pontos) do filtro de média do traçado
    /// </summary>
    internal partial class frmConfigFiltro : Form
    {
        public delegate void d_Geral();
        public delegate void d_NovoValor(int Valor);

        /// <summary>
        /// Pedido para voltar à largura automática
        /// </summary>
        public event d_Geral ResetarFiltro;

        /// <summary>
        /// Nova largura escolhida, em pontos
        /// </summary>
        public event d_NovoValor NovoValor;

        private int _PontosCalculados;

        public frmConfigFiltro()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Inicializar formulário de configuração do filtro
        /// </summary>
        /// <param name="PontosFiltroPersonalizado">Largura escolhida antes, ou 0 se nenhuma</param>
        /// <param name="PontosCalculados">Largura automática calculada pela taxa do canal</param>
        public frmConfigFiltro(int PontosFiltroPersonalizado, int PontosCalculados)
            : this()
        {
            _PontosCalculados = PontosCalculados;
            this.lAutomatico.Text = this.lAutomatico.Text.Replace("{p}", PontosCalculados.ToString());

            if (PontosFiltroPersonalizado > 0)
                this.nudPontos.Value = PontosFiltroPersonalizado;
            else
                this.nudPontos.Value = PontosCalculados;
        }

        private void bAplicar_Click(object sender, EventArgs e)
        {
            if (NovoValor != null)
                NovoValor((int)this.nudPontos.Value);
        }

        private void bAutomatico_Click(object sender, EventArgs e)
        {
            this.nudPontos.Value = _PontosCalculados;
            if (ResetarFiltro != null)
                ResetarFiltro();
        }

        private void bFechar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

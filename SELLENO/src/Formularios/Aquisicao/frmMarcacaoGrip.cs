using System;
using System.Windows.Forms;
using SELLENO.Classes_Config;

namespace SELLENO.Formularios.Aquisicao
{
    /// <summary>
    /// Marcações do von Frey / grip: quais patas entram na sequência do botão Aceitar, a ordem de
    /// cada uma e o texto que abre cada marcação. Salva em "Marcacao Von Frey.xml" ao confirmar.
    /// </summary>
    internal partial class frmMarcacaoGrip : Form
    {
        #region Variáveis
        private DadosGrip _Dados;
        private CheckBox[] _Utilizar;
        private NumericUpDown[] _Ordem;
        #endregion

        #region Construtor
        /// <summary>
        /// Construtor - carrega as marcações salvas
        /// </summary>
        public frmMarcacaoGrip()
        {
            InitializeComponent();
            // Mesma ordem nas três listas: PDE, PDD, PTE, PTD
            _Utilizar = new CheckBox[] { chkPDE, chkPDD, chkPTE, chkPTD };
            _Ordem = new NumericUpDown[] { nudPDE, nudPDD, nudPTE, nudPTD };
            chkPDE.Text = PegarMensagem("pde");
            chkPDD.Text = PegarMensagem("pdd");
            chkPTE.Text = PegarMensagem("pte");
            chkPTD.Text = PegarMensagem("ptd");
            bPadrao.Text = PegarMensagem("padrao");

            _Dados = new DadosGrip();
            _Dados.Carregar();
            Mostrar();
        }
        #endregion

        #region Métodos
        private string PegarMensagem(string Nome)
        {
            return Idiomas.Idiomas.RetornaMensagem(Nome, typeof(Idiomas.Aquisicao.Mensagens));
        }

        private DadosGrip.cli_DadosPatas[] Patas(DadosGrip Dados)
        {
            return new DadosGrip.cli_DadosPatas[] { Dados.PDE, Dados.PDD, Dados.PTE, Dados.PTD };
        }

        /// <summary>
        /// Mostra as marcações; a ordem aparece de 1 a 4 (sequência 0 a 3)
        /// </summary>
        private void Mostrar()
        {
            DadosGrip.cli_DadosPatas[] lPatas = Patas(_Dados);
            for (int i = 0; i < lPatas.Length; i++)
            {
                _Utilizar[i].Checked = lPatas[i].Utilizar;
                _Ordem[i].Value = lPatas[i].Sequencia + 1;
            }
            tTexto.Text = _Dados.Texto;
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Cada pata precisa de uma ordem só dela: o Aceitar percorre as posições 1 a 4 e acha a
        /// pata de cada uma
        /// </summary>
        private void nudOrdem_ValueChanged(object sender, EventArgs e)
        {
            bool lRepetida = false;
            for (int i = 0; i < _Ordem.Length; i++)
            {
                for (int j = i + 1; j < _Ordem.Length; j++)
                {
                    lRepetida |= _Ordem[i].Value == _Ordem[j].Value;
                }
            }
            bOK.Enabled = !lRepetida;
            lMensagem.Visible = lRepetida;
        }

        private void bPadrao_Click(object sender, EventArgs e)
        {
            DadosGrip lPadrao = new DadosGrip();
            DadosGrip.cli_DadosPatas[] lPatas = Patas(lPadrao);
            for (int i = 0; i < lPatas.Length; i++)
            {
                _Utilizar[i].Checked = lPatas[i].Utilizar;
                _Ordem[i].Value = lPatas[i].Sequencia + 1;
            }
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            DadosGrip.cli_DadosPatas[] lPatas = Patas(_Dados);
            for (int i = 0; i < lPatas.Length; i++)
            {
                lPatas[i].Utilizar = _Utilizar[i].Checked;
                lPatas[i].Sequencia = (byte)(_Ordem[i].Value - 1);
            }
            _Dados.Texto = tTexto.Text;
            _Dados.Salvar();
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

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace SELLENO.Formularios.MenuContexto
{
    /// <summary>
    /// Menu de contexto dos gráficos (botão direito): títulos dos traçados, modo de plotagem,
    /// formato do tempo, traçado e escalas. Quem abre preenche as listas e lê as escolhas.
    /// </summary>
    internal partial class MenuContexto : Form
    {
        #region Variáveis
        private bool _Principal;
        private ColecaoDadosTracado _DadosTracados;
        #endregion

        #region Construtor
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="Posicao">Ponto da tela onde o menu abre</param>
        public MenuContexto(Point Posicao)
        {
            InitializeComponent();
            Location = Posicao;
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// Se o menu foi aberto no gráfico principal (aquisição) ou no de visualização
        /// </summary>
        public bool Principal
        {
            get { return _Principal; }
            set { _Principal = value; }
        }

        /// <summary>
        /// Traçados do gráfico, com os títulos a editar
        /// </summary>
        public ColecaoDadosTracado DadosTracados
        {
            get { return _DadosTracados; }
            set
            {
                _DadosTracados = value;
                CarregarTracados();
            }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Lista os traçados no grupo de títulos
        /// </summary>
        private void CarregarTracados()
        {
            cTracados.Items.Clear();
            if ((_DadosTracados == null) || (_DadosTracados.Count == 0))
            {
                return;
            }
            gbTracados.Visible = true;
            foreach (ColecaoDadosTracado.DadosTracado lDados in _DadosTracados)
            {
                cTracados.Items.Add(lDados.Nome);
            }
            cTracados.SelectedIndex = 0;
        }
        #endregion

        #region Eventos
        private void MenuContexto_Load(object sender, EventArgs e)
        {
            // O menu inteiro fica dentro da área de trabalho da tela em que abriu
            Rectangle lArea = Screen.FromPoint(Location).WorkingArea;
            Left = Math.Max(lArea.Left, Math.Min(Left, lArea.Right - Width));
            Top = Math.Max(lArea.Top, Math.Min(Top, lArea.Bottom - Height));
            // Sem traçados o menu encolhe a altura do grupo de títulos
            if (cTracados.Items.Count == 0)
            {
                gbTracados.Visible = false;
                Height -= gbTracados.Height;
            }
            // Sem a unidade trocada por quem abriu, fica só "/div"
            lUnidadeValor.Text = lUnidadeValor.Text.Replace("{u}", "");
        }

        private void cTracados_SelectedIndexChanged(object sender, EventArgs e)
        {
            ColecaoDadosTracado.DadosTracado lDados = _DadosTracados[cTracados.SelectedIndex];
            tTitulo.Text = lDados.Titulo;
            pCor.BackColor = lDados.Cor;
        }

        private void tTitulo_TextChanged(object sender, EventArgs e)
        {
            if (cTracados.SelectedIndex >= 0)
            {
                _DadosTracados[cTracados.SelectedIndex].Titulo = tTitulo.Text;
            }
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

        #region Classes
        /// <summary>
        /// Traçados de um gráfico
        /// </summary>
        public class ColecaoDadosTracado : CollectionBase
        {
            public DadosTracado this[int index]
            {
                get { return (DadosTracado)List[index]; }
            }

            public int Add(DadosTracado Dados)
            {
                return List.Add(Dados);
            }

            /// <summary>
            /// Um traçado: a posição da leitura na coleção de leituras e o título a editar
            /// </summary>
            public class DadosTracado
            {
                private int _Index;
                private string _Nome;
                private string _Titulo;
                private Color _Cor;

                /// <summary>
                /// Construtor
                /// </summary>
                /// <param name="Index">Posição da leitura na coleção de leituras</param>
                /// <param name="Nome">Nome mostrado na lista (ex.: "Traçado 1")</param>
                /// <param name="Titulo">Título atual do traçado</param>
                /// <param name="Cor">Cor do traçado</param>
                /// <param name="Leitura">Leitura do traçado</param>
                public DadosTracado(int Index, string Nome, string Titulo, Color Cor, SELLENO.Comunicacao.Leitura.Aquisicao Leitura)
                {
                    _Index = Index;
                    _Nome = Nome;
                    _Titulo = Titulo;
                    _Cor = Cor;
                }

                public int Index
                {
                    get { return _Index; }
                }

                public string Nome
                {
                    get { return _Nome; }
                }

                public string Titulo
                {
                    get { return _Titulo; }
                    set { _Titulo = value; }
                }

                public Color Cor
                {
                    get { return _Cor; }
                }
            }
        }
        #endregion
    }
}

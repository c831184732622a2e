using System;
using System.Windows.Forms;
using SELLENO.Classes_Config;
using SELLENO.Formularios.Box;
using SELLENO.Scripts;
using Leitura = SELLENO.Comunicacao.Leitura;

namespace SELLENO.Formularios.Aquisicao
{
    /// <summary>
    /// Painel do goniômetro: mostra o ângulo e a força lidos, pede o ângulo a ajustar, avança ou
    /// recua o ângulo um passo e edita as configurações salvas em goniometro.xml (velocidades,
    /// velocidade setada e força-limite). Os comandos vão pelos eventos ao controle do gráfico.
    /// </summary>
    internal partial class frmGoniometro : Form
    {
        #region Delegates/Eventos
        public delegate void d_AtualizarAngulo(int Valor);
        public delegate void d_PulsarAngulo(bool Aumentar);

        /// <summary>
        /// Pedido para ajustar o goniômetro no ângulo informado
        /// </summary>
        public event d_AtualizarAngulo AtualizarAngulo;

        /// <summary>
        /// Pedido para avançar (true) ou recuar (false) o ângulo um passo
        /// </summary>
        public event d_PulsarAngulo PulsarAngulo;
        #endregion

        #region Variáveis
        private DadosGoniometro _Dados;
        private Leitura.Colecao _Leituras;
        #endregion

        #region Construtor
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="Dados">Configurações do goniômetro, com os gráficos do ângulo (1) e da força (2)</param>
        /// <param name="Scripts">Scripts da tela de aquisição</param>
        /// <param name="Leituras">Leituras da tela de aquisição</param>
        public frmGoniometro(DadosGoniometro Dados, ColecaoScripts Scripts, Leitura.Colecao Leituras)
        {
            InitializeComponent();
            _Dados = Dados;
            _Leituras = Leituras;

            nudVelocidade1.Value = _Dados.Velocidade1;
            nudVelocidade2.Value = _Dados.Velocidade2;
            nudVelocidade3.Value = _Dados.Velocidade3;
            nudVelocidade4.Value = _Dados.Velocidade4;
            rbVelocidade1.Checked = _Dados.VelocidadeSetada == 1;
            rbVelocidade2.Checked = _Dados.VelocidadeSetada == 2;
            rbVelocidade3.Checked = _Dados.VelocidadeSetada == 3;
            rbVelocidade4.Checked = _Dados.VelocidadeSetada == 4;
            nudForcaLimite.Value = _Dados.ForcaLimite;
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Último valor lido no gráfico informado
        /// </summary>
        private string UltimoValor(int Grafico)
        {
            for (int i = 0; i < _Leituras.Count; i++)
            {
                Leitura.Aquisicao lLeitura = _Leituras[i] as Leitura.Aquisicao;
                if ((lLeitura != null) && (lLeitura.Grafico == Grafico))
                {
                    return lLeitura.UltimoValor.ToString("0.0") + " " + lLeitura.DadosPlotagem.Unidade;
                }
            }
            return "";
        }
        #endregion

        #region Eventos
        private void tAtualizar_Tick(object sender, EventArgs e)
        {
            lAnguloAtual.Text = UltimoValor(_Dados.Grafico1);
            lForcaAtual.Text = UltimoValor(_Dados.Grafico2);
        }

        /// <summary>
        /// Pede o ângulo (o último pedido vem preenchido e fica salvo) e manda ajustar
        /// </summary>
        private void bAngulo_Click(object sender, EventArgs e)
        {
            InputBox lPedido = new InputBox(Idiomas.Idiomas.RetornaMensagem("digitarangulo", typeof(Idiomas.Aquisicao.Mensagens)),
                Idiomas.Idiomas.RetornaMensagem("tituloangulo", typeof(Idiomas.Aquisicao.Mensagens)), _Dados.Angulo, 0);
            if (lPedido.ShowDialog() == DialogResult.OK)
            {
                _Dados.Angulo = (int)lPedido.Valor;
                _Dados.Salvar();
                if (AtualizarAngulo != null)
                {
                    AtualizarAngulo(_Dados.Angulo);
                }
            }
            lPedido.Dispose();
        }

        private void bAumentar_Click(object sender, EventArgs e)
        {
            if (PulsarAngulo != null)
            {
                PulsarAngulo(true);
            }
        }

        private void bDiminuir_Click(object sender, EventArgs e)
        {
            if (PulsarAngulo != null)
            {
                PulsarAngulo(false);
            }
        }

        private void bSalvar_Click(object sender, EventArgs e)
        {
            _Dados.Velocidade1 = (int)nudVelocidade1.Value;
            _Dados.Velocidade2 = (int)nudVelocidade2.Value;
            _Dados.Velocidade3 = (int)nudVelocidade3.Value;
            _Dados.Velocidade4 = (int)nudVelocidade4.Value;
            if (rbVelocidade1.Checked)
            {
                _Dados.VelocidadeSetada = 1;
            }
            else if (rbVelocidade2.Checked)
            {
                _Dados.VelocidadeSetada = 2;
            }
            else if (rbVelocidade3.Checked)
            {
                _Dados.VelocidadeSetada = 3;
            }
            else if (rbVelocidade4.Checked)
            {
                _Dados.VelocidadeSetada = 4;
            }
            _Dados.ForcaLimite = (int)nudForcaLimite.Value;
            _Dados.Salvar();
        }
        #endregion
    }
}

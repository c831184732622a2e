using System;
using System.Windows.Forms;
using SELLENO.Classes_Gerais;

namespace SELLENO.Formularios.Ferramentas.Configuracoes
{
    /// <summary>
    /// Reset de uma interface que ficou marcada com PrecisaResetar depois de uma mudança que
    /// apagou as calibrações: pede à classe de interfaces que leia de novo a configuração da
    /// interface e mostra os canais marcados até a interface voltar sem a marca.
    /// </summary>
    internal partial class frmReseting : Form
    {
        private delegate void VerificarHandler();

        private global::Interfaces.ClasseGeralTesteInterfaces _Manipulacao;
        private clDadosInterfaceSELLENO _Interface;
        private byte[] _Canais;
        private bool _Concluido;

        /// <param name="manipulacao">Classe que detecta e acompanha as interfaces.</param>
        /// <param name="interfaceClone">Cópia dos dados da interface a resetar.</param>
        /// <param name="canais">Uma marca por canal; 1 é canal a resetar.</param>
        public frmReseting(global::Interfaces.ClasseGeralTesteInterfaces manipulacao, clDadosInterfaceSELLENO interfaceClone, byte[] canais)
        {
            InitializeComponent();
            _Manipulacao = manipulacao;
            _Interface = interfaceClone;
            _Canais = canais;

            lInterface.Text = _Interface.Interface + " " + _Interface.Modelo + " (" + _Interface.Porta + ", série " + _Interface.Serial + ")";
            for (int i = 0; i < _Canais.Length; i++)
            {
                if (_Canais[i] == 1)
                {
                    ListViewItem lItem = new ListViewItem("Canal " + (i + 1));
                    lItem.SubItems.Add("Resetando");
                    lvCanais.Items.Add(lItem);
                }
            }
        }

        /// <summary>
        /// Põe a interface para ser identificada de novo e passa a acompanhar as atualizações.
        /// </summary>
        private void frmReseting_Shown(object sender, EventArgs e)
        {
            _Manipulacao.InterfacesAtualizadas += _Manipulacao_InterfacesAtualizadas;
            _Manipulacao.PedirConfiguracao(_Interface.Porta);
        }

        private void _Manipulacao_InterfacesAtualizadas()
        {
            try
            {
                BeginInvoke(new VerificarHandler(Verificar));
            }
            catch
            {
                // A atualização pode chegar com a janela já fechada.
            }
        }

        /// <summary>
        /// O reset termina quando a interface da porta volta conectada e sem PrecisaResetar.
        /// </summary>
        private void Verificar()
        {
            if (_Concluido)
            {
                return;
            }
            clDadosInterfaceSELLENO lDados = _Manipulacao.RetornarDadosInterface(_Interface.Porta) as clDadosInterfaceSELLENO;
            if (lDados == null || lDados.PrecisaResetar || lDados.Estatus != global::Interfaces.DadosInterface.e_EstatusInterfaces.Conectada)
            {
                return;
            }
            _Concluido = true;
            foreach (ListViewItem lItem in lvCanais.Items)
            {
                lItem.SubItems[1].Text = "Resetado";
            }
            lEstatus.Text = "Reset concluído.";
        }

        private void frmReseting_FormClosing(object sender, FormClosingEventArgs e)
        {
            _Manipulacao.InterfacesAtualizadas -= _Manipulacao_InterfacesAtualizadas;
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELLENO.Formularios.Aquisicao
{
    /// <summary>
    /// Painel do chaveador metabólico: estado de cada válvula (0 = ambiente), as válvulas do ciclo
    /// automático, os tempos do ambiente e das válvulas e o chaveamento automático. A tela edita
    /// uma cópia do estado; Aplicar (ou OK) avisa quem abriu para copiar tudo de volta.
    /// </summary>
    internal partial class frmChaveadorMetabolico : Form
    {
        #region Enumeradores/Delegates/Eventos
        /// <summary>
        /// Estado de uma válvula
        /// </summary>
        public enum e_Status
        {
            Aberto,
            Fechado,
            Desativado
        }

        public delegate void d_Aplicar(object sender);
        private delegate void d_Status(cli_Valvulas[] Status);

        /// <summary>
        /// Pedido para aplicar as válvulas, os tempos e o chaveamento automático
        /// </summary>
        public event d_Aplicar onAplicar;
        #endregion

        #region Variáveis
        private SELLENO.Comunicacao.ChaveadorMetabolico _Comunicacao;
        private cli_Valvulas[] _Status;
        #endregion

        #region Construtor
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="Comunicacao">Comunicação com o chaveador, que abre as válvulas</param>
        public frmChaveadorMetabolico(SELLENO.Comunicacao.ChaveadorMetabolico Comunicacao)
        {
            InitializeComponent();
            _Comunicacao = Comunicacao;
            _Status = new cli_Valvulas[0];
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// Estado das válvulas; a tela guarda uma cópia do que recebe
        /// </summary>
        public cli_Valvulas[] Status
        {
            get { return _Status; }
            set
            {
                _Status = new cli_Valvulas[value.Length];
                for (int i = 0; i < value.Length; i++)
                {
                    _Status[i] = new cli_Valvulas();
                    _Status[i].Estatus = value[i].Estatus;
                    _Status[i].Selecionada = value[i].Selecionada;
                }
                CarregarValvulas();
            }
        }

        /// <summary>
        /// Tempo (s) em que o ambiente fica aberto no ciclo
        /// </summary>
        public int TempoAmbiente
        {
            get { return (int)nudTempoAmbiente.Value; }
            set { nudTempoAmbiente.Value = value; }
        }

        /// <summary>
        /// Tempo (s) em que cada válvula fica aberta no ciclo
        /// </summary>
        public int TempoValvula
        {
            get { return (int)nudTempoValvula.Value; }
            set { nudTempoValvula.Value = value; }
        }

        /// <summary>
        /// Se as válvulas do ciclo são chaveadas automaticamente
        /// </summary>
        public bool ChaveamentoAutomatico
        {
            get { return chkAutomatico.Checked; }
            set { chkAutomatico.Checked = value; }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Copia o estado e a seleção das válvulas da tela para Destino
        /// </summary>
        public void CopyTo(cli_Valvulas[] Destino)
        {
            for (int i = 0; i < _Status.Length; i++)
            {
                Destino[i].Estatus = _Status[i].Estatus;
                Destino[i].Selecionada = _Status[i].Selecionada;
            }
        }

        /// <summary>
        /// Mostra o estado em que o ciclo deixou as válvulas (a seleção da tela fica); pode ser
        /// chamado de outra thread
        /// </summary>
        public void UpdateStatusValvulas(cli_Valvulas[] Status)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new d_Status(UpdateStatusValvulas), new object[] { Status });
                return;
            }
            for (int i = 0; i < _Status.Length; i++)
            {
                _Status[i].Estatus = Status[i].Estatus;
            }
            MostrarEstados();
        }

        private string NomeValvula(int Valvula)
        {
            if (Valvula == 0)
            {
                return Idiomas.Idiomas.RetornaMensagem("ambiente", typeof(Idiomas.Aquisicao.Mensagens));
            }
            return string.Format("Válvula {0}", Valvula);
        }

        private void CarregarValvulas()
        {
            lvValvulas.Items.Clear();
            for (int i = 0; i < _Status.Length; i++)
            {
                ListViewItem lItem = new ListViewItem(NomeValvula(i));
                lItem.SubItems.Add("");
                lItem.Checked = _Status[i].Selecionada;
                lvValvulas.Items.Add(lItem);
            }
            MostrarEstados();
        }

        private void MostrarEstados()
        {
            for (int i = 0; i < lvValvulas.Items.Count; i++)
            {
                ListViewItem lItem = lvValvulas.Items[i];
                switch (_Status[i].Estatus)
                {
                    case e_Status.Aberto:
                        lItem.SubItems[1].Text = "Aberta";
                        lItem.ForeColor = Color.DarkGreen;
                        break;
                    case e_Status.Fechado:
                        lItem.SubItems[1].Text = "Fechada";
                        lItem.ForeColor = SystemColors.WindowText;
                        break;
                    default:
                        lItem.SubItems[1].Text = "Desativada";
                        lItem.ForeColor = SystemColors.GrayText;
                        break;
                }
            }
        }

        private void Aplicar()
        {
            if (onAplicar != null)
            {
                onAplicar(this);
            }
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Válvula desativada (canal que o chaveador não tem) não entra no ciclo
        /// </summary>
        private void lvValvulas_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked && (_Status[e.Item.Index].Estatus == e_Status.Desativado))
            {
                e.Item.Checked = false;
                return;
            }
            _Status[e.Item.Index].Selecionada = e.Item.Checked;
        }

        /// <summary>
        /// Abre já a válvula escolhida; as outras ativas ficam fechadas
        /// </summary>
        private void bAbrir_Click(object sender, EventArgs e)
        {
            if (lvValvulas.SelectedIndices.Count == 0)
            {
                return;
            }
            int lValvula = lvValvulas.SelectedIndices[0];
            if (_Status[lValvula].Estatus == e_Status.Desativado)
            {
                return;
            }
            if (_Comunicacao.AbrirValvula((byte)lValvula))
            {
                for (int i = 0; i < _Status.Length; i++)
                {
                    if (_Status[i].Estatus != e_Status.Desativado)
                    {
                        _Status[i].Estatus = (i == lValvula) ? e_Status.Aberto : e_Status.Fechado;
                    }
                }
                MostrarEstados();
            }
        }

        private void bAplicar_Click(object sender, EventArgs e)
        {
            Aplicar();
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            Aplicar();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Fechar pelo X vale como Cancelar: quem abriu copia só o estado das válvulas, que podem
        /// ter sido abertas aqui
        /// </summary>
        private void frmChaveadorMetabolico_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.None)
            {
                DialogResult = DialogResult.Cancel;
            }
        }
        #endregion

        #region Classes
        /// <summary>
        /// Estado de uma válvula e se ela entra no ciclo automático
        /// </summary>
        public class cli_Valvulas
        {
            private e_Status _Estatus;
            private bool _Selecionada;

            public cli_Valvulas()
            {
                _Estatus = e_Status.Desativado;
                _Selecionada = false;
            }

            public e_Status Estatus
            {
                get { return _Estatus; }
                set { _Estatus = value; }
            }

            public bool Selecionada
            {
                get { return _Selecionada; }
                set { _Selecionada = value; }
            }
        }
        #endregion
    }
}

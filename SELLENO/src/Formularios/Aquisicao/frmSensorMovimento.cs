/*
 * Shows the state of the box's eight motion sensors and, when acquisition is stopped, lets the
 * user toggle configuration mode and change a sensor's address. On load, if the box is not
 * running, the form sets status mode, subscribes to the status and address events, starts the box
 * and asks for status. _Conectou records that, so closing undoes those same steps. A 500 ms timer
 * and the status event both redraw the list through MostrarStatus. Events raised off the UI thread
 * are sent back to it with BeginInvoke.
 */
using System;
using System.Windows.Forms;
using SELLENO.Comunicacao;

namespace SELLENO.Formularios.Aquisicao
{
    /// <summary>
    /// Caixa de sensores de movimentação: o estado dos oito sensores e, com a aquisição parada, a
    /// configuração (modo de configuração e troca do endereço de um sensor).
    /// </summary>
    internal partial class frmSensorMovimento : Form
    {
        #region Delegates
        /// <summary>
        /// Delegates that let the device event handlers hand their work to the UI thread through
        /// BeginInvoke.
        /// </summary>
        private delegate void d_Geral();
        private delegate void d_Endereco(bool Alterado);
        #endregion

        #region Variáveis
        private HIDSensorMovimentacao _Sensor;
        /// <summary>
        /// Se esta tela ligou a caixa (em modo de status) e deve desligá-la ao fechar
        /// </summary>
        private bool _Conectou;
        #endregion

        #region Construtor
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="Sensor">Caixa de sensores; null quando não há nenhuma</param>
        public frmSensorMovimento(HIDSensorMovimentacao Sensor)
        {
            InitializeComponent();
            _Sensor = Sensor;
            _Conectou = false;
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Copies entry i of StatusSensores into row i, so the status array must not be longer than
        /// the eight rows created in Load.
        /// </summary>
        private void MostrarStatus()
        {
            HIDSensorMovimentacao.e_StatusSensores[] lStatus = _Sensor.StatusSensores;
            for (int i = 0; i < lStatus.Length; i++)
            {
                switch (lStatus[i])
                {
                    case HIDSensorMovimentacao.e_StatusSensores.Conectado:
                        lvSensores.Items[i].SubItems[1].Text = "Conectado";
                        break;
                    case HIDSensorMovimentacao.e_StatusSensores.Desconectado_SELLENO:
                        lvSensores.Items[i].SubItems[1].Text = "Sem sinal";
                        break;
                    // Any status other than the two named above is shown as "Desconectado".
                    default:
                        lvSensores.Items[i].SubItems[1].Text = "Desconectado";
                        break;
                }
            }
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Sem aquisição, a tela liga a caixa em modo de status, que aceita os comandos de
        /// configuração; durante a aquisição só mostra o estado que os dados trazem
        /// </summary>
        private void frmSensorMovimento_Load(object sender, EventArgs e)
        {
            // Rows are created before the null check, so the list always has eight rows, even with
            // no box.
            for (int i = 0; i < 8; i++)
            {
                lvSensores.Items.Add(Convert.ToString(i + 1)).SubItems.Add("");
            }

            if (_Sensor == null)
            {
                lMensagem.Text = "Nenhuma caixa de sensores de movimentação encontrada.";
                gbConfiguracao.Enabled = false;
                return;
            }

            // When acquisition is already running, no handlers are subscribed; only the timer's
            // reading of StatusSensores updates the list.
            if (!_Sensor.Iniciado)
            {
                _Sensor.ModoStatus = true;
                // Handlers are attached before Iniciar and GetStatus, so the first status reply
                // and any address reply reach this form.
                _Sensor.onStatusReceived += Sensor_onStatusReceived;
                _Sensor.onChangeAddress += Sensor_onChangeAddress;
                _Sensor.Iniciar();
                _Conectou = true;
                _Sensor.GetStatus();
            }
            else
            {
                gbConfiguracao.Enabled = false;
                lMensagem.Text = "A configuração só pode ser feita com a aquisição parada.";
            }
            MostrarStatus();
            tAtualizar.Start();
        }

        private void frmSensorMovimento_FormClosing(object sender, FormClosingEventArgs e)
        {
            tAtualizar.Stop();
            // Only undoes what this form set up; a box started by the acquisition is left running.
            if (_Conectou)
            {
                _Sensor.onStatusReceived -= Sensor_onStatusReceived;
                _Sensor.onChangeAddress -= Sensor_onChangeAddress;
                // Takes the box out of configuration mode before stopping it.
                if (chkModoConfiguracao.Checked)
                {
                    _Sensor.ModoConfiguracao(false);
                }
                _Sensor.Parar();
                _Sensor.ModoStatus = false;
                _Conectou = false;
            }
        }

        private void tAtualizar_Tick(object sender, EventArgs e)
        {
            MostrarStatus();
        }

        private void Sensor_onStatusReceived(object sender, HIDSensorMovimentacao.e_StatusSensores[] Status)
        {
            if (InvokeRequired)
            {
                // The status array argument is ignored because MostrarStatus reads StatusSensores
                // again; BeginInvoke does not block the device thread.
                BeginInvoke(new d_Geral(MostrarStatus));
                return;
            }
            MostrarStatus();
        }

        private void Sensor_onChangeAddress(object sender, bool Alterado)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new d_Endereco(MostrarEndereco), new object[] { Alterado });
                return;
            }
            MostrarEndereco(Alterado);
        }

        private void MostrarEndereco(bool Alterado)
        {
            lMensagem.Text = Alterado ? "Endereço alterado." : "Erro ao alterar o endereço.";
        }

        private void bAtualizar_Click(object sender, EventArgs e)
        {
            _Sensor.GetStatus();
        }

        private void chkModoConfiguracao_CheckedChanged(object sender, EventArgs e)
        {
            // Each change of the check box sends the new mode to the box. The address button is
            // only usable while configuration mode is on.
            _Sensor.ModoConfiguracao(chkModoConfiguracao.Checked);
            bTrocarEndereco.Enabled = chkModoConfiguracao.Checked;
        }

        private void bTrocarEndereco_Click(object sender, EventArgs e)
        {
            // The old result is cleared first; the new one arrives later through onChangeAddress.
            lMensagem.Text = "";
            // nudEndereco is limited to 0–255, so the byte cast keeps the chosen value.
            _Sensor.TrocarEndereco((byte)nudEndereco.Value);
        }

        private void bFechar_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
    }
}

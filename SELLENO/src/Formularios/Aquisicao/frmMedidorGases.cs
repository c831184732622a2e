/*
 * Shows live gas-analyser readings in a small tool window and sends commands to that analyser. The
 * constructor scans the shared reading collection. It finds the reading that belongs to the given
 * acquisition control and takes the port and device type from it. It also subscribes one display
 * handler to each reading, chosen by its channel or by its Calculo tag. Button handlers either
 * queue byte commands as scripts in the shared script collection, open a calibration dialog, or
 * write flow, mass and baseline fractions into the calculo8 readings. Commands stay disabled until
 * the caller calls AtivarDesativarBotoes(true). Dispose unsubscribes through RemoverEventos, which
 * mirrors the constructor's subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SELLENO.Comunicacao;
using static SELLENO.Comunicacao.Geral;
using SELLENO.Comunicacao.Leitura;
using static SELLENO.Comunicacao.Leitura.Base;
using SELLENO.Controles.Aquisicao;
using SELLENO.Idiomas;
using SELLENO.Idiomas.Aquisicao;
using SELLENO.Marcacoes;
using SELLENO.Scripts;

namespace SELLENO.Formularios.Aquisicao
{
	/// <summary>
	/// The form owns neither collection it works on: scripts added to _ColecaoScripts and handlers
	/// added to readings in _ColecaoLeitura are shared with the rest of the program.
	/// </summary>
	internal class frmMedidorGases : Form
	{
		/// <summary>
		/// The full constructor chains here, so the flow field starts disabled and only the reading
		/// scan can turn it on.
		/// </summary>
		public frmMedidorGases()
		{
			InitializeComponent();
            nudFluxo.Enabled = false;
		}

		/// <summary>
		/// Controle must not be null, and every entry of ColecaoLeitura is expected to be an
		/// Aquisicao reading, because the result of each "as" cast is used without a check.
		/// </summary>
		public frmMedidorGases(Controles.Aquisicao.Aquisicao Controle, ColecaoScripts ColecaoScripts, SELLENO.Comunicacao.Leitura.Colecao ColecaoLeitura, float Massa, float Fluxo)
			: this()
		{
			_Controle = Controle;
			_ColecaoScripts = ColecaoScripts;
			_ColecaoLeitura = ColecaoLeitura;
			// These defaults hold when no reading matches the control: the port stays empty, so
			// bComandos_Click sends nothing, and the adopted state starts off.
			_Porta = "";
			_BotaoZeroExiste = true;
			_ValoresAdotados = false;
			_Carregando = true;

            // Slots 0, 1 and 2 hold the graph numbers of the channel "1", "2" and "3" readings. A
            // slot stays 0 when that channel is absent.
            int[] iGrafico = new int[3];
            // _HIDMG is null when the control's communication object is not a HIDMedidorGas; every
            // later use checks for that.
            _HIDMG = _Controle.DadosPlotagem.DadosComunicacao.Comunicacao as HIDMedidorGas;
            if (_ColecaoLeitura != null)
			{                			
				for (int i = 0; i < _ColecaoLeitura.Count; i++)
				{
					SELLENO.Comunicacao.Leitura.Aquisicao Leit1 = _ColecaoLeitura[i] as SELLENO.Comunicacao.Leitura.Aquisicao;
					// Readings are matched to the control by reference. If several match, the last
					// one in the list decides the port, the zero-button flag and the device type.
					if(Leit1.Controle == _Controle)
					{
						_Porta = _ColecaoLeitura[i].DadosPlotagem.DadosComunicacao.Porta;
						// A device that reports 3 channels has no zero button. Any other channel
						// count keeps it.
						_BotaoZeroExiste = ((Leit1.DadosPlotagem.DadosComunicacao.QNDCanais == 3) ? false : true);
                        // Only hidgas04 and hidgas05 can get an enabled flow field. For any other
                        // type, the field is explicitly set to disabled.
                        nudFluxo.Enabled = Leit1.DadosPlotagem.DadosComunicacao.TipoComunicacao == e_TiposComunicacao.hidgas04 || Leit1.DadosPlotagem.DadosComunicacao.TipoComunicacao == e_TiposComunicacao.hidgas05;
                        _TipoComunicacao = Leit1.DadosPlotagem.DadosComunicacao.TipoComunicacao;
					}
					else if (_ColecaoLeitura[i].DadosPlotagem.Calculo == "calculo8")
					{						
                        // When several calculo8 readings exist, the mass and fixed flow of the
                        // last one are the values shown. nudMassa keeps its designer range of 0 to
                        // 100, so the reading's Massa has to fall in that range for this
                        // assignment to succeed.
                        nudMassa.Value = (decimal)Leit1.CalculoVolume.Massa;
                        // The maximum is raised before Value is set because NumericUpDown throws
                        // ArgumentOutOfRangeException for a value above Maximum, and the designer
                        // default is 100.
                        nudFluxo.Maximum = decimal.MaxValue;
                        nudFluxo.Value = (decimal)Leit1.CalculoVolume.FluxoFixo;
                        // 0.2093 is the default O2 fraction. Any calculo8 reading that holds a
                        // different value marks the baseline as already adopted. Because of |=,
                        // one such reading is enough.
                        _ValoresAdotados |= Leit1.CalculoVolume.FracaoO2 == 0.2093f ? false : true;
					}
					else if (_ColecaoLeitura[i].DadosPlotagem.Calculo == "")
					{						
						// For raw readings (empty Calculo), a non-default O2 (0.2093) or CO2
						// (0.0004) fraction also sets the adopted state. The floats are compared
						// exactly, so only the exact default literals count as default.
						_ValoresAdotados |= (Leit1.CalculoVolume.FracaoO2 != 0.2093f || Leit1.CalculoVolume.FracaoCO2 != 0.0004f);
					}

					// A reading on channel "1" to "6" gets exactly one display handler here.
					// Readings tagged calculo8 or calculo9 are routed in the second pass.
					if (Leit1.DadosPlotagem.Canal == "1")
					{
						// The graph number is kept so the second pass can find the calculo8
						// reading derived from this channel.
						iGrafico[0] = Leit1.DadosPlotagem.Grafico;
						Leit1.onUltimoValor += new d_UltimoValor(MostrarO2);
					}
					else if (Leit1.DadosPlotagem.Canal == "2")
					{
						iGrafico[1] = Leit1.DadosPlotagem.Grafico;
						Leit1.onUltimoValor += new d_UltimoValor(MostrarFluxo);
					}					
					else if (Leit1.DadosPlotagem.Canal == "3")
					{
                        // On hidgas05, channel 3 carries VO2, not CO2. In that case iGrafico[2]
                        // stays 0, and CO2 comes from channel 4 instead.
                        if (_HIDMG == null || _HIDMG.DadosComunicacao.TipoComunicacao != e_TiposComunicacao.hidgas05)
                        {
                            iGrafico[2] = Leit1.DadosPlotagem.Grafico;
                            Leit1.onUltimoValor += new d_UltimoValor(MostrarCO2);
                        }
                        else
                            Leit1.onUltimoValor += new d_UltimoValor(MostrarVO2);
					}
                    else if (Leit1.DadosPlotagem.Canal == "4")
                        Leit1.onUltimoValor += new d_UltimoValor(MostrarCO2);
                    else if (Leit1.DadosPlotagem.Canal == "5")
                        Leit1.onUltimoValor += new d_UltimoValor(MostrarVCO2);
                    else if (Leit1.DadosPlotagem.Canal == "6")
                        Leit1.onUltimoValor += new d_UltimoValor(MostrarRER);
				}
			}

			// This second pass needs iGrafico from the first pass to be complete, because a
			// calculo8 reading can appear in the list before its channel-1 or channel-3 reading.
			// Merging the two loops would leave the VO2/VCO2 match comparing against 0. This loop
			// also dereferences _ColecaoLeitura without the null check used above.
			for (int i = 0; i < _ColecaoLeitura.Count; i++)
			{				
                // This uses the same cast assumption as the first loop: a non-Aquisicao entry
                // would make Leit1 null here.
                SELLENO.Comunicacao.Leitura.Aquisicao Leit1 = _ColecaoLeitura[i] as SELLENO.Comunicacao.Leitura.Aquisicao;                
				if (Leit1.DadosPlotagem.Calculo == "calculo8")
				{
					// A calculo8 reading carries, as its channel, the graph number of its source
					// channel plus 100. For example, if the O2 reading on channel "1" is plotted
					// on graph 3, its derived VO2 reading has channel "103".
					if (Leit1.DadosPlotagem.Canal == Convert.ToString(iGrafico[0] + 100))
						Leit1.onUltimoValor += new d_UltimoValor(MostrarVO2);
					else if (Leit1.DadosPlotagem.Canal == Convert.ToString(iGrafico[2] + 100))
						Leit1.onUltimoValor += new d_UltimoValor(MostrarVCO2);
				}
                else if (Leit1.DadosPlotagem.Calculo == "calculo9")
                {
                    // Every calculo9 reading feeds the RER box. This happens regardless of its
                    // channel.
                    Leit1.onUltimoValor += new d_UltimoValor(MostrarRER);
                }
			}

			// The mode must be known before the flow limits are set. _TipoComunicacao only gets
			// its value inside the loop, so this must come after it.
			_Carregando = false;
            // Non-HID types keep the designer's mL/min label and get an unbounded maximum.
            // hidgas04 and hidgas05 switch to L/min, from 0.0 to 3.5 in steps of 0.1. Lowering
            // Maximum below the current Value makes NumericUpDown clamp Value to 3.5.
            if (_TipoComunicacao != e_TiposComunicacao.hidgas04 && _TipoComunicacao != e_TiposComunicacao.hidgas05)
                nudFluxo.Maximum = decimal.MaxValue;
            else
            {
                nudFluxo.DecimalPlaces = 1;
                nudFluxo.Maximum = (decimal)3.5;
                nudFluxo.Increment = (decimal)0.1;

                lblFluxo.Text = "Fluxo (L/min):";
                // If the firmware already reports a configured flow, it replaces the calculo8
                // value copied in the loop.
                AtualizarFluxoConfigurado();
            }
			// This disables all commands until the caller calls AtivarDesativarBotoes(true). It
			// also sets _PegarFluxo, so the first O2 value read will pull the configured flow.
			AtivarDesativarBotoes(false);
			// Paints bAdotarO2 green when the scan found non-default fractions, so the button
			// shows its state from the start.
			AtivarAdotado();
            // The test button is hidden, so button1_Click runs only if some other code makes it
            // visible.
            button1.Visible = false;

            button1.Visible = false;
		}

        /// <summary>
        /// These are raw command bytes, each sent as the first byte of an interface command.
        /// b_Bomba is public, so other code can send the pump command. The last four are handed to
        /// the calibration dialogs, which do their own sending.
        /// </summary>
        private const byte b_Zero = 82;
        private const byte b_Calibrar = 78;
        public const byte b_Bomba = 66;
        private const byte b_Manutencao = 84;
        private const byte b_Abortar = 79;
        private const byte b_EnviarValor = 86;
        private const byte b_EntrarCalibracao = 76;
        private const byte b_ComandoDePassos = 77;
        private const byte b_IniciarCalibracaoCO2 = 73;
        private ColecaoScripts _ColecaoScripts;
        private SELLENO.Comunicacao.Leitura.Colecao _ColecaoLeitura;
        /// <summary>
        /// This keeps the enum's default value when no reading matches the control, and that value
        /// selects the non-HID flow behaviour.
        /// </summary>
        private e_TiposComunicacao _TipoComunicacao;
        /// <summary>
        /// While this is true, bAtualizarMassa_Click ignores clicks. It is cleared at the end of
        /// the constructor and again in Shown.
        /// </summary>
        private bool _Carregando = true;
		private string _Porta;
        private HIDMedidorGas _HIDMG;
        /// <summary>
        /// Set by AtivarDesativarBotoes and consumed by the next MostrarO2 call, which then reads
        /// the device's configured flow once.
        /// </summary>
        private bool _PegarFluxo = true;
        /// <summary>
        /// These four hold the repeating test loop built by button1_Click. They are kept so a later
        /// click can remove and dispose the previous loop.
        /// </summary>
        private scptTimer _Timer1;
        private scptTimer _Timer2;
        private scptEnviarComandoInterface _Enviar;
        private scptRemoverScript _RemoverScript;
        private Controles.Aquisicao.Aquisicao _Controle;
        private bool _BotaoZeroExiste;
        /// <summary>
        /// True means the calculo8 readings hold adopted baseline fractions, so the next bAdotarO2
        /// click restores the defaults instead of adopting.
        /// </summary>
        private bool _ValoresAdotados;
        /// <summary>
        /// This starts false, so the flow field stays disabled until the caller sets
        /// PodeDigitarFluxo and then calls AtivarDesativarBotoes(true).
        /// </summary>
        private bool _PodeDigitarFluxo;

        #region Propriedades

        /// <summary>
        /// Set this before AtivarDesativarBotoes(true). Setting it to true alone does not enable
        /// the field.
        /// </summary>
        public bool PodeDigitarFluxo
        {
            get { return _PodeDigitarFluxo; }
            set
            {
                _PodeDigitarFluxo = value;
                // Clearing this flag can only disable the flow field, never enable it.
                // AtivarDesativarBotoes reads the flag again on its next call.
                nudFluxo.Enabled &= _PodeDigitarFluxo;
            }
        }

		/// <summary>
		/// Returns an empty string when no reading in the collection belongs to the control.
		/// </summary>
		public string Porta
		{
			get
			{
				return _Porta;
			}
		}
		#endregion
		/// <summary>
		/// Shared by bCalibrar and bBomba, and told apart by sender. bCalibrar first tries the
		/// dialog paths and falls back to sending a raw byte only when neither applies.
		/// </summary>
		private void bComandos_Click(object sender, EventArgs e)
		{
            if (sender == bCalibrar)
            {                
                // Firmware 4 on hidgas04, or any hidgas05, uses the stepped calibration dialog.
                // Firmware 2 or higher otherwise uses the older dialog. In both cases this window
                // is hidden while the modal dialog runs, and the method returns without sending a
                // raw command.
                if ((_Controle.DadosPlotagem.DadosComunicacao.Comunicacao is HIDMedidorGas && (_Controle.DadosPlotagem.DadosComunicacao.Comunicacao as HIDMedidorGas).DadosInterface.VersaoFirmware == 4 &&
                    _Controle.DadosPlotagem.DadosComunicacao.TipoComunicacao == e_TiposComunicacao.hidgas04) || _Controle.DadosPlotagem.DadosComunicacao.TipoComunicacao == e_TiposComunicacao.hidgas05)
                {
                    // The dialog gets the communication object, the command bytes and both
                    // collections, and runs its own calibration sequence.
                    frmCalibrarGas FCG = new frmCalibrarGas(_Controle.DadosPlotagem.DadosComunicacao.Comunicacao, b_EnviarValor, b_EntrarCalibracao, b_ComandoDePassos, b_IniciarCalibracaoCO2, _ColecaoScripts, _ColecaoLeitura);
                    Visible = false;
                    FCG.ShowDialog();
                    Visible = true;
                    Focus();
                    return;
                }
                else
                {
                    // A non-HID device, or firmware below 2, falls through to the raw
                    // calibrate/abort toggle below.
                    HIDMedidorGas aux = _Controle.DadosPlotagem.DadosComunicacao.Comunicacao as HIDMedidorGas;
                    if (aux != null && aux.DadosInterface.VersaoFirmware >= 2)
                    {
                        frmCalibrarGas2 FCG = new frmCalibrarGas2(_Controle.DadosPlotagem.DadosComunicacao.Comunicacao, b_EnviarValor, b_EntrarCalibracao, b_ComandoDePassos, b_IniciarCalibracaoCO2, _ColecaoScripts, _ColecaoLeitura);
                        Visible = false;
                        FCG.Text = "Calibrar Analisador de Gás";
                        FCG.ShowDialog();
                        Visible = true;
                        Focus();
                        return;
                    }
                }
            }

			// Commands go out only when a port was found for this control in the constructor. An
			// empty _Porta means no reading matched, and the click does nothing.
			if (_ColecaoScripts != null && _Porta != "")
			{
				// This must hold a value before the sender branches; 0x00 is what goes out for an
				// unknown sender.
				byte Comando = 0x00;
				if (sender == bCalibrar)
				{                   
                    // The button text doubles as the state. It shows "calibrar" while idle and
                    // "abortar" during calibration, so one button both starts and aborts. If the
                    // text is translated or changed anywhere else, this toggle breaks.
                    if (bCalibrar.Text == Idiomas.Idiomas.RetornaMensagem("calibrar", typeof(Mensagens)))
					{
						// Starting a calibration repaints the button red with white text, so the
						// user can see that the next click aborts.
						Comando = b_Calibrar;
						bCalibrar.Text = Idiomas.Idiomas.RetornaMensagem("abortar", typeof(Mensagens));
						bCalibrar.UseVisualStyleBackColor = false;
						bCalibrar.BackColor = System.Drawing.Color.Red;
						bCalibrar.ForeColor = System.Drawing.Color.White;
					}
					else
					{
						Comando = b_Abortar;
						bCalibrar.Text = Idiomas.Idiomas.RetornaMensagem("calibrar", typeof(Mensagens));
						bCalibrar.UseVisualStyleBackColor = true;
					}
				}
				else if (sender == bBomba)
				{
					// The pump command is sent unchanged on each click. This form keeps no pump
					// state.
					Comando = b_Bomba;
                }

				// If bComandos_Click is wired to another sender, Comando stays 0x00, and a single
				// zero byte is still sent.
				scptEnviarComandoInterface script = new scptEnviarComandoInterface(_Porta, new byte[] { Comando });
				// The command is only queued here; it is sent when the script collection runs it.
				_ColecaoScripts.Add(script);
			}
		}

        #region AtualizarDados

		/// <summary>
		/// Receives the channel "1" value and shows it with three decimals in the current culture's
		/// format.
		/// </summary>
		private void MostrarO2(float Valor)
		{
			// Reading events can arrive from acquisition threads. Invoke marshals the call to the
			// UI thread and blocks until the update is done.
			if (InvokeRequired)
				Invoke(new d_UltimoValor(MostrarO2), new object[] { Valor });
			else
			{
				tbVIO2.Text = Valor.ToString("0.000");
                // The configured flow is fetched once per AtivarDesativarBotoes call, on the first
                // O2 value. That way, the device has already reported it by then.
                if (_PegarFluxo)
                {
                    _PegarFluxo = false;
                    AtualizarFluxoConfigurado();
                }
			}
		}

		/// <summary>
		/// Fed either by channel "3" on hidgas05 or by the calculo8 reading whose channel equals
		/// channel 1's graph number plus 100.
		/// </summary>
		private void MostrarVO2(float Valor)
		{
			if (InvokeRequired)
				Invoke(new d_UltimoValor(MostrarVO2), new object[] { Valor });
			else
				tbVIVO2.Text = Valor.ToString("0.000");
		}

		/// <summary>
		/// Fed by channel "3" on devices other than hidgas05, and by channel "4" on all devices.
		/// </summary>
		private void MostrarCO2(float Valor)
		{
			if (InvokeRequired)
				Invoke(new d_UltimoValor(MostrarCO2), new object[] { Valor });
			else
				tbVICO2.Text = Valor.ToString("0.000");
		}

		/// <summary>
		/// Fed by channel "5", or by the calculo8 reading whose channel equals channel 3's graph
		/// number plus 100.
		/// </summary>
		private void MostrarVCO2(float Valor)
		{
			if (InvokeRequired)
				Invoke(new d_UltimoValor(MostrarVCO2), new object[] { Valor });
			else
				tbVIVCO2.Text = Valor.ToString("0.000");
		}

        /// <summary>
        /// Fed by channel "2"; this is the measured flow, not the configured one in nudFluxo.
        /// </summary>
        private void MostrarFluxo(float Valor)
        {
            if (InvokeRequired)
                Invoke(new d_UltimoValor(MostrarFluxo), new object[] { Valor });
            else
                tbVIFluxo.Text = Valor.ToString("0.000");
        }

        /// <summary>
        /// Fed by channel "6" and by any calculo9 reading.
        /// </summary>
        private void MostrarRER(float Valor)
        {
            if (InvokeRequired)
                Invoke(new d_UltimoValor(MostrarRER), new object[] { Valor });
            else
                tbVIRER.Text = Valor.ToString("0.000");
        }

        /// <summary>
        /// FluxoConfigurado is stored in hundredths. For example, 250 shows as 2.50. Only firmware
        /// 5 or higher reports it.
        /// </summary>
        private void AtualizarFluxoConfigurado()
        {
            // On hidgas04 and hidgas05 the field's maximum is 3.5. FluxoConfigurado therefore has
            // to stay at or below 350 for this assignment not to throw.
            if (_HIDMG != null && _HIDMG.DadosInterface != null && _HIDMG.DadosInterface.VersaoFirmware >= 5)
                nudFluxo.Value = (decimal)_HIDMG.FluxoConfigurado / 100m;
        }

        /// <summary>
        /// Called from outside with strings that are already formatted. Invoke blocks the calling
        /// thread until both boxes are updated.
        /// </summary>
        public void AtualizarDadosEsteira(string Velocidade, string Inclinacao)
        {
            if (InvokeRequired)
                Invoke(new d_DadosEsteira(AtualizarDadosEsteira), new object[] { Velocidade, Inclinacao });
            else
            {
                tbVelocidadeEsteira.Text = Velocidade;
                tbInclinacaoEsteira.Text = Inclinacao;
            }
        }

        /// <summary>
        /// Matches the signature of AtualizarDadosEsteira so it can be passed to Invoke.
        /// </summary>
        private delegate void d_DadosEsteira(string Velocidade, string Inclinacao);
        #endregion
        /// <summary>
        /// This mirrors the constructor's subscriptions for channels 1–6 and the
        /// calculo8/calculo9 readings, including VO2 on hidgas05 channel 3. This loop also fills
        /// iGrafico as it goes, so a calculo8 reading is matched only if
        /// its source reading comes before it in the list.
        /// </summary>
        private void RemoverEventos()
		{
            // Removing a delegate that was never added leaves the event unchanged. Because of
            // that, channel "3" can drop both the CO2 and VO2 handlers whatever the device type.
            // Each -= removes one subscription.
            int[] iGrafico = new int[3];
			for (int i = 0; i < _ColecaoLeitura.Count; i++)
			{
                SELLENO.Comunicacao.Leitura.Aquisicao Leit1 = _ColecaoLeitura[i] as SELLENO.Comunicacao.Leitura.Aquisicao;
				if (Leit1.DadosPlotagem.Canal == "1")
				{
					iGrafico[0] = Leit1.DadosPlotagem.Grafico;
					Leit1.onUltimoValor -= new d_UltimoValor(MostrarO2);
				}
				else if (Leit1.DadosPlotagem.Canal == "2")
				{
					iGrafico[1] = Leit1.DadosPlotagem.Grafico;
					Leit1.onUltimoValor -= new d_UltimoValor(MostrarFluxo);
				}
				else if (Leit1.DadosPlotagem.Canal == "3")
				{
					iGrafico[2] = Leit1.DadosPlotagem.Grafico;
					Leit1.onUltimoValor -= new d_UltimoValor(MostrarCO2);
					Leit1.onUltimoValor -= new d_UltimoValor(MostrarVO2);
				}
				else if (Leit1.DadosPlotagem.Canal == "4")
					Leit1.onUltimoValor -= new d_UltimoValor(MostrarCO2);
				else if (Leit1.DadosPlotagem.Canal == "5")
					Leit1.onUltimoValor -= new d_UltimoValor(MostrarVCO2);
				else if (Leit1.DadosPlotagem.Canal == "6")
					Leit1.onUltimoValor -= new d_UltimoValor(MostrarRER);

				if (Leit1.DadosPlotagem.Calculo == "calculo8")
				{
					if (Leit1.DadosPlotagem.Canal == Convert.ToString(iGrafico[0] + 100))
						Leit1.onUltimoValor -= new d_UltimoValor(MostrarVO2);
					else if (Leit1.DadosPlotagem.Canal == Convert.ToString(iGrafico[2] + 100))
						Leit1.onUltimoValor -= new d_UltimoValor(MostrarVCO2);
				}
                else if (Leit1.DadosPlotagem.Calculo == "calculo9")
                {
                    Leit1.onUltimoValor -= new d_UltimoValor(MostrarRER);
                }
			}
		}

		/// <summary>
		/// Enables or disables the three command buttons together. nudMassa is not touched here.
		/// </summary>
		public void AtivarDesativarBotoes(bool Ativar)
		{
			bCalibrar.Enabled = Ativar;
			bBomba.Enabled = Ativar;
			bAdotarO2.Enabled = Ativar;
            // The flow field can be enabled only when PodeDigitarFluxo allows it.
            nudFluxo.Enabled = Ativar && PodeDigitarFluxo;
            // This is reset on both enable and disable, so the next O2 value reloads the
            // configured flow into nudFluxo.
            _PegarFluxo = true;
		}

		/// <summary>
		/// Builds a repeating test loop on the fixed port "HID1" rather than on _Porta. The
		/// previous loop's scripts are torn down first.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
            if (_Timer1 != null)
            {
                _ColecaoScripts.Remove(_Timer1);
                _Timer1.Dispose();
                _Timer1 = null;
            }
            if (_Timer2 != null)
            {
                _ColecaoScripts.Remove(_Timer2);
                _Timer2.Dispose();
                _Timer2 = null;
            }
            if (_Enviar != null)
            {
                _ColecaoScripts.Remove(_Enviar);
                _Enviar.Dispose();
                _Enviar = null;
            }
            if (_RemoverScript != null)
            {
                _ColecaoScripts.Remove(_RemoverScript);
                _RemoverScript.Dispose();
                _RemoverScript = null;
            }
            // This sets up a loop: _Timer1 (30) sends the command and starts _Timer2, and _Timer2
            // (180) sends it again and restarts _Timer1. Any earlier scripts are removed first, so
            // repeated clicks do not stack loops.
            _Enviar = new scptEnviarComandoInterface("HID1", new byte[] { 78 });
            _Enviar.VidaScript = ScriptBase.e_VidaScript.Infinita;
            _Timer1 = new scptTimer(30);
            _Timer2 = new scptTimer(180);
            // Each timer's actions run in this order: reset itself, resend the command, then start
            // the other timer. That keeps the two alternating.
            _Timer1.AdicionarExecutado(_Timer1.Resetar);
            _Timer1.AdicionarExecutado(_Enviar.Iniciar);
            _Timer1.AdicionarExecutado(_Timer2.Iniciar);
            _Timer1.VidaScript = ScriptBase.e_VidaScript.Infinita;

            _Timer2.AdicionarExecutado(_Timer2.Resetar);
            _Timer2.AdicionarExecutado(_Enviar.Iniciar);
            _Timer2.AdicionarExecutado(_Timer1.Iniciar);
            _Timer2.VidaScript = ScriptBase.e_VidaScript.Infinita;

            _ColecaoScripts.Add(_Enviar);
            _ColecaoScripts.Add(_Timer1);
            _ColecaoScripts.Add(_Timer2);
            // Only _Timer1 is started; _Timer2 first starts when _Timer1 fires.
            _Timer1.Iniciar();
		}

        /// <summary>
        /// Keeps the mass label and its update button in step with the numeric field's enabled
        /// state.
        /// </summary>
        private void nudMassa_EnabledChanged(object sender, EventArgs e)
        {
            lMassa.Enabled = nudMassa.Enabled;
            bAtualizarMassa.Enabled = lMassa.Enabled;
        }

        /// <summary>
        /// Keeps the flow label and bAtualizarFluxo in step with nudFluxo. Disabling the field
        /// through AtivarDesativarBotoes or PodeDigitarFluxo therefore also disables the update
        /// button.
        /// </summary>
        private void nudFluxo_EnabledChanged(object sender, EventArgs e)
        {
            lblFluxo.Enabled = nudFluxo.Enabled;
            bAtualizarFluxo.Enabled = nudFluxo.Enabled;
        }

        /// <summary>
        /// This toggles between two states. The first press writes the current raw channel 1/3
        /// values into every calculo8 reading as baseline fractions. The second press restores the
        /// defaults. The raw values are in percent, hence the division by 100; for example, 20.93
        /// becomes 0.2093. If no raw channel 1 or 3 reading exists, the fraction stays 0.
        /// </summary>
        private void bAdotarO2_Click(object sender, EventArgs e)
        {
            float Fracao02 = 0f;
            float FracaoCO2 = 0f;
            // If several raw channel "1" or "3" readings exist, the last one in the list supplies
            // the value.
            for (int i = 0; i < _ColecaoLeitura.Count; i++)
                if (_ColecaoLeitura[i].DadosPlotagem.Calculo == "")
                {
                    SELLENO.Comunicacao.Leitura.Aquisicao Lei1 = (SELLENO.Comunicacao.Leitura.Aquisicao)_ColecaoLeitura[i];
                    if (_ColecaoLeitura[i].DadosPlotagem.Canal == "1")
                        Fracao02 = Lei1.UltimoValor;
                    else if (_ColecaoLeitura[i].DadosPlotagem.Canal == "3")
                        FracaoCO2 = Lei1.UltimoValor;
                }
            for (int i = 0; i < _ColecaoLeitura.Count; i++)
            {
                if (_ColecaoLeitura[i].DadosPlotagem.Calculo == "calculo8")
                {
                    SELLENO.Comunicacao.Leitura.Aquisicao Lei1 = (SELLENO.Comunicacao.Leitura.Aquisicao)_ColecaoLeitura[i];                    
                    // The choice between adopting and restoring uses the state from before this
                    // click, so every calculo8 reading follows the same branch.
                    if (!_ValoresAdotados)
                    {
                        // CanalCO2 decides whether this calculo8 reading takes the O2 or the CO2
                        // baseline.
                        if (!Lei1.CalculoVolume.CanalCO2)
                        {
                            // Nothing is adopted or marked when the O2 baseline already equals the
                            // reading. The CO2 branch, by contrast, always adopts.
                            if (Lei1.CalculoVolume.FracaoO2 != Fracao02)
                            {
                                // The marker shows the raw percent value. The stored fraction is
                                // that value divided by 100, as in FracaoO2 = Fracao02 / 100f.
                                string Mostra = "O2 " + Idiomas.Idiomas.RetornaMensagem("adotado", typeof(Mensagens)).ToLower() + ": " + Fracao02.ToString("0.000") + "%";
                                Marcacoes.Marcacao m = new Marcacoes.Marcacao(0, Mostra, 0, true);
                                // The marker is placed on this reading's own graph, at the current
                                // time, as an instantaneous script.
                                Scripts.Marcacao s = new Scripts.Marcacao(new int[] { Lei1.Grafico }, m, ScriptBase.e_VidaScript.Instantanea);
                                s.UsarTempoCorrente = true;
                                _ColecaoScripts.Add(s);
                                // This records the adopted percentage as extra information
                                // attached to the reading.
                                Lei1.AdicionarInformacoesAdicionais(new SELLENO.Comunicacao.Leitura.Aquisicao.cli_InformacaoAdicional("O2", Fracao02.ToString("0.000") + "%"));
                                Lei1.CalculoVolume.FracaoO2 = Fracao02 / 100f;
                            }
                        }
                        else
                        {
                            string Mostra = "CO2 " + Idiomas.Idiomas.RetornaMensagem("adotado", typeof(Mensagens)).ToLower() + ": " + FracaoCO2.ToString("0.000") + "%";
                            Marcacoes.Marcacao m = new Marcacoes.Marcacao(0, Mostra, 0, true);
                            Scripts.Marcacao s = new Scripts.Marcacao(new int[] { Lei1.Grafico }, m, ScriptBase.e_VidaScript.Instantanea);
                            s.UsarTempoCorrente = true;
                            _ColecaoScripts.Add(s);
                           

                            Lei1.AdicionarInformacoesAdicionais(new SELLENO.Comunicacao.Leitura.Aquisicao.cli_InformacaoAdicional("CO2", FracaoCO2.ToString("0.000") + "%"));
                            Lei1.CalculoVolume.FracaoCO2 = FracaoCO2 / 100f;
                        }
                    }
                    else
                    {
                        // Resets the reading's calculation values to their defaults and marks the
                        // moment with a "Default" marker on its graph.
                        Lei1.CalculoVolume.RestaurarValoresDefault();
                        string Mostra = "Default";
                        Marcacoes.Marcacao m = new Marcacoes.Marcacao(0, Mostra, 0, true);
                        Scripts.Marcacao s = new Scripts.Marcacao(new int[] { Lei1.Grafico}, m, ScriptBase.e_VidaScript.Instantanea);
                        s.UsarTempoCorrente = true;
                        _ColecaoScripts.Add(s);
                        // Channel "101" is taken to be the O2-derived reading; every other
                        // calculo8 reading has its CO2 info cleared. This holds only while O2 is
                        // plotted on graph 1.
                        if(_ColecaoLeitura[i].DadosPlotagem.Canal == "101")
                            Lei1.AdicionarInformacoesAdicionais(new SELLENO.Comunicacao.Leitura.Aquisicao.cli_InformacaoAdicional("O2", ""));
                        else
                            Lei1.AdicionarInformacoesAdicionais(new SELLENO.Comunicacao.Leitura.Aquisicao.cli_InformacaoAdicional("CO2", ""));
                    }
                }
            }
            // The state flips even if no calculo8 reading was changed.
            _ValoresAdotados = !_ValoresAdotados;
            // Repaints the button for the new state: green when adopted, system style otherwise.
            AtivarAdotado();
        }

        private void frmMedidorGases_Load(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// The green colour is set only in the adopted state. Returning to the visual style is
        /// enough to drop it.
        /// </summary>
        private void AtivarAdotado()
        {
            if (_ValoresAdotados)
            {
                bAdotarO2.UseVisualStyleBackColor = false;
 		        bAdotarO2.BackColor = System.Drawing.Color.LightGreen;
            }
            else
            {
                bAdotarO2.UseVisualStyleBackColor = true;
            }

        }

        private void frmMedidorGases_Shown(object sender, EventArgs e)
        {
            _Carregando = false;
        }

        private void frmMedidorGases_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Works in one of two modes, chosen by _TipoComunicacao, which is fixed for the loop.
        /// hidgas04 and hidgas05 send the flow to the device. Any other type writes it into every
        /// calculo8 reading's FluxoFixo.
        /// </summary>
        private void bAtualizarFluxo_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _ColecaoLeitura.Count; i++)
            {
                if (_TipoComunicacao == e_TiposComunicacao.hidgas04 || _TipoComunicacao == e_TiposComunicacao.hidgas05)
                {
                    // Readings with no communication data, or of another device type, are skipped
                    // until one of the right type is found.
                    if (_ColecaoLeitura[i].DadosPlotagem.DadosComunicacao != null && _ColecaoLeitura[i].DadosPlotagem.DadosComunicacao.TipoComunicacao == _TipoComunicacao)
                    {
                        // Flow is sent in hundredths of L/min as a big-endian 16-bit value after
                        // command byte 70. For example, 2.5 gives 250, which is sent as 0x00 0xFA.
                        // With a maximum of 3.5, the value is at most 350, so it fits in the two
                        // bytes.
                        int Valor = (int)(nudFluxo.Value * 100);
                        scptEnviarComandoInterface Enviar = new scptEnviarComandoInterface(_ColecaoLeitura[i].DadosPlotagem.DadosComunicacao.Porta, new byte[] { 70, (byte)(Valor >> 8), (byte)(Valor & 255) });
                        // The command is queued as a one-shot, non-manual script on the matching
                        // reading's own port.
                        Enviar.Manual = false;
                        Enviar.VidaScript = ScriptBase.e_VidaScript.Instantanea;
                        _ColecaoScripts.Add(Enviar);
                        // The command goes to the first reading of this device type only, so it is
                        // sent once per click.
                        break;
                    }
                }
                else if (_ColecaoLeitura[i].DadosPlotagem.Calculo == "calculo8")
                {
                    SELLENO.Comunicacao.Leitura.Aquisicao Lei1 = (SELLENO.Comunicacao.Leitura.Aquisicao)_ColecaoLeitura[i];
                    // In this mode no marker or info entry is added; only the fixed flow used by
                    // the calculation changes.
                    Lei1.CalculoVolume.FluxoFixo = (float)nudFluxo.Value;
                }
            }
        }

        /// <summary>
        /// Writes nudMassa into every calculo8 reading. A reading whose mass is unchanged gets no
        /// new marker.
        /// </summary>
        private void bAtualizarMassa_Click(object sender, EventArgs e)
        {
            // While the form is loading, this skips the updates so the initial values copied from
            // the readings are not marked as changes.
            if (!_Carregando)
            {
                for (int i = 0; i < _ColecaoLeitura.Count; i++)
                {
                    if (_ColecaoLeitura[i].DadosPlotagem.Calculo == "calculo8")
                    {
                        SELLENO.Comunicacao.Leitura.Aquisicao Lei1 = _ColecaoLeitura[i] as SELLENO.Comunicacao.Leitura.Aquisicao;
                        // Only calculo8 readings whose mass actually changed get a new mass marker
                        // on graph -1 and an info entry.
                        if (Lei1.CalculoVolume.Massa != (float)nudMassa.Value)
                        {
                            Lei1.CalculoVolume.Massa = (float)nudMassa.Value;
                            // The marker text combines the localized "massa" label with the mass
                            // in kg to three decimals.
                            string Mostra = Idiomas.Idiomas.RetornaMensagem("massa", typeof(Mensagens)) + ": " + nudMassa.Value.ToString("0.000") + " kg";
                            Marcacoes.Marcacao m = new Marcacoes.Marcacao(0, Mostra, 0, true);
                            Scripts.Marcacao s = new Scripts.Marcacao(new int[] { -1 }, m, ScriptBase.e_VidaScript.Instantanea);
                            s.UsarTempoCorrente = true;
                            _ColecaoScripts.Add(s);

                            Lei1.AdicionarInformacoesAdicionais(new SELLENO.Comunicacao.Leitura.Aquisicao.cli_InformacaoAdicional("Mass", nudMassa.Value.ToString("0.000") + " kg"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// RemoverEventos runs only on explicit disposal. It walks _ColecaoLeitura, which the full
        /// constructor provides.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing here stops the readings from keeping the disposed form alive and
                // from calling Invoke on it.
                RemoverEventos();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. bBomba and bCalibrar share one click handler. bAdotarO2 starts hidden.
        /// The flow label starts in mL/min until the constructor switches it for hidgas04 or
        /// hidgas05.
        /// </summary>
        private void InitializeComponent()
        {
            this.bCalibrar = new System.Windows.Forms.Button();
            this.bBomba = new System.Windows.Forms.Button();
            this.lMassa = new System.Windows.Forms.Label();
            this.nudMassa = new System.Windows.Forms.NumericUpDown();
            this.lblFluxo = new System.Windows.Forms.Label();
            this.nudFluxo = new System.Windows.Forms.NumericUpDown();
            this.button1 = new System.Windows.Forms.Button();
            this.bAdotarO2 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbVIRER = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbVIFluxo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbVIVCO2 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbVICO2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbVIVO2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbVIO2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbInclinacaoEsteira = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbVelocidadeEsteira = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.bAtualizarFluxo = new System.Windows.Forms.Button();
            this.bAtualizarMassa = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudMassa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFluxo)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bCalibrar
            // 
            this.bCalibrar.Location = new System.Drawing.Point(12, 41);
            this.bCalibrar.Name = "bCalibrar";
            this.bCalibrar.Size = new System.Drawing.Size(99, 23);
            this.bCalibrar.TabIndex = 1;
            this.bCalibrar.Text = "Calibrar";
            this.bCalibrar.UseVisualStyleBackColor = true;
            this.bCalibrar.Click += new System.EventHandler(this.bComandos_Click);
            // 
            // bBomba
            // 
            this.bBomba.Location = new System.Drawing.Point(12, 12);
            this.bBomba.Name = "bBomba";
            this.bBomba.Size = new System.Drawing.Size(100, 23);
            this.bBomba.TabIndex = 0;
            this.bBomba.Text = "Bomba";
            this.bBomba.UseVisualStyleBackColor = true;
            this.bBomba.Click += new System.EventHandler(this.bComandos_Click);
            // 
            // lMassa
            // 
            this.lMassa.AutoSize = true;
            this.lMassa.Location = new System.Drawing.Point(17, 72);
            this.lMassa.Name = "lMassa";
            this.lMassa.Size = new System.Drawing.Size(95, 13);
            this.lMassa.TabIndex = 2;
            this.lMassa.Text = "Massa animal (kg):";
            // 
            // nudMassa
            // 
            this.nudMassa.DecimalPlaces = 3;
            this.nudMassa.Location = new System.Drawing.Point(118, 70);
            this.nudMassa.Name = "nudMassa";
            this.nudMassa.Size = new System.Drawing.Size(40, 20);
            this.nudMassa.TabIndex = 3;
            this.nudMassa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudMassa.EnabledChanged += new System.EventHandler(this.nudMassa_EnabledChanged);
            // 
            // lblFluxo
            // 
            this.lblFluxo.AutoSize = true;
            this.lblFluxo.Location = new System.Drawing.Point(17, 98);
            this.lblFluxo.Name = "lblFluxo";
            this.lblFluxo.Size = new System.Drawing.Size(79, 13);
            this.lblFluxo.TabIndex = 2;
            this.lblFluxo.Text = "Fluxo (mL/min):";
            // 
            // nudFluxo
            // 
            this.nudFluxo.DecimalPlaces = 3;
            this.nudFluxo.Location = new System.Drawing.Point(118, 96);
            this.nudFluxo.Name = "nudFluxo";
            this.nudFluxo.Size = new System.Drawing.Size(40, 20);
            this.nudFluxo.TabIndex = 3;
            this.nudFluxo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudFluxo.EnabledChanged += new System.EventHandler(this.nudFluxo_EnabledChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(83, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "Teste";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // bAdotarO2
            // 
            this.bAdotarO2.Location = new System.Drawing.Point(118, 41);
            this.bAdotarO2.Name = "bAdotarO2";
            this.bAdotarO2.Size = new System.Drawing.Size(99, 23);
            this.bAdotarO2.TabIndex = 5;
            this.bAdotarO2.Text = "Zerar O2 e CO2";
            this.bAdotarO2.UseVisualStyleBackColor = true;
            this.bAdotarO2.Visible = false;
            this.bAdotarO2.Click += new System.EventHandler(this.bAdotarO2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.tbVIRER);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.tbVIFluxo);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.tbVIVCO2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.tbVICO2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.tbVIVO2);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbVIO2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 119);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(205, 89);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Valores Instantâneos";
            // 
            // tbVIRER
            // 
            this.tbVIRER.Location = new System.Drawing.Point(139, 63);
            this.tbVIRER.Margin = new System.Windows.Forms.Padding(2);
            this.tbVIRER.Name = "tbVIRER";
            this.tbVIRER.ReadOnly = true;
            this.tbVIRER.Size = new System.Drawing.Size(62, 20);
            this.tbVIRER.TabIndex = 11;
            this.tbVIRER.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(104, 65);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "RER:";
            // 
            // tbVIFluxo
            // 
            this.tbVIFluxo.Location = new System.Drawing.Point(139, 40);
            this.tbVIFluxo.Margin = new System.Windows.Forms.Padding(2);
            this.tbVIFluxo.Name = "tbVIFluxo";
            this.tbVIFluxo.ReadOnly = true;
            this.tbVIFluxo.Size = new System.Drawing.Size(62, 20);
            this.tbVIFluxo.TabIndex = 9;
            this.tbVIFluxo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(104, 40);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Fluxo:";
            // 
            // tbVIVCO2
            // 
            this.tbVIVCO2.Location = new System.Drawing.Point(139, 15);
            this.tbVIVCO2.Margin = new System.Windows.Forms.Padding(2);
            this.tbVIVCO2.Name = "tbVIVCO2";
            this.tbVIVCO2.ReadOnly = true;
            this.tbVIVCO2.Size = new System.Drawing.Size(62, 20);
            this.tbVIVCO2.TabIndex = 7;
            this.tbVIVCO2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(104, 17);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "VCO2:";
            // 
            // tbVICO2
            // 
            this.tbVICO2.Location = new System.Drawing.Point(40, 63);
            this.tbVICO2.Margin = new System.Windows.Forms.Padding(2);
            this.tbVICO2.Name = "tbVICO2";
            this.tbVICO2.ReadOnly = true;
            this.tbVICO2.Size = new System.Drawing.Size(60, 20);
            this.tbVICO2.TabIndex = 5;
            this.tbVICO2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 65);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "CO2:";
            // 
            // tbVIVO2
            // 
            this.tbVIVO2.Location = new System.Drawing.Point(40, 40);
            this.tbVIVO2.Margin = new System.Windows.Forms.Padding(2);
            this.tbVIVO2.Name = "tbVIVO2";
            this.tbVIVO2.ReadOnly = true;
            this.tbVIVO2.Size = new System.Drawing.Size(60, 20);
            this.tbVIVO2.TabIndex = 3;
            this.tbVIVO2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 42);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "VO2:";
            // 
            // tbVIO2
            // 
            this.tbVIO2.Location = new System.Drawing.Point(40, 17);
            this.tbVIO2.Margin = new System.Windows.Forms.Padding(2);
            this.tbVIO2.Name = "tbVIO2";
            this.tbVIO2.ReadOnly = true;
            this.tbVIO2.Size = new System.Drawing.Size(60, 20);
            this.tbVIO2.TabIndex = 1;
            this.tbVIO2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 20);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "O2:";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.tbInclinacaoEsteira);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.tbVelocidadeEsteira);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new System.Drawing.Point(12, 214);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(205, 69);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Esteira";
            // 
            // tbInclinacaoEsteira
            // 
            this.tbInclinacaoEsteira.Location = new System.Drawing.Point(71, 40);
            this.tbInclinacaoEsteira.Margin = new System.Windows.Forms.Padding(2);
            this.tbInclinacaoEsteira.Name = "tbInclinacaoEsteira";
            this.tbInclinacaoEsteira.ReadOnly = true;
            this.tbInclinacaoEsteira.Size = new System.Drawing.Size(76, 20);
            this.tbInclinacaoEsteira.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(5, 42);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Inclinação:";
            // 
            // tbVelocidadeEsteira
            // 
            this.tbVelocidadeEsteira.Location = new System.Drawing.Point(71, 17);
            this.tbVelocidadeEsteira.Margin = new System.Windows.Forms.Padding(2);
            this.tbVelocidadeEsteira.Name = "tbVelocidadeEsteira";
            this.tbVelocidadeEsteira.ReadOnly = true;
            this.tbVelocidadeEsteira.Size = new System.Drawing.Size(76, 20);
            this.tbVelocidadeEsteira.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 20);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(63, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Velocidade:";
            // 
            // bAtualizarFluxo
            // 
            this.bAtualizarFluxo.Location = new System.Drawing.Point(164, 96);
            this.bAtualizarFluxo.Margin = new System.Windows.Forms.Padding(2);
            this.bAtualizarFluxo.Name = "bAtualizarFluxo";
            this.bAtualizarFluxo.Size = new System.Drawing.Size(53, 19);
            this.bAtualizarFluxo.TabIndex = 8;
            this.bAtualizarFluxo.Text = "Atualizar";
            this.bAtualizarFluxo.UseVisualStyleBackColor = true;
            this.bAtualizarFluxo.Click += new System.EventHandler(this.bAtualizarFluxo_Click);
            // 
            // bAtualizarMassa
            // 
            this.bAtualizarMassa.Location = new System.Drawing.Point(164, 70);
            this.bAtualizarMassa.Margin = new System.Windows.Forms.Padding(2);
            this.bAtualizarMassa.Name = "bAtualizarMassa";
            this.bAtualizarMassa.Size = new System.Drawing.Size(53, 19);
            this.bAtualizarMassa.TabIndex = 9;
            this.bAtualizarMassa.Text = "Atualizar";
            this.bAtualizarMassa.UseVisualStyleBackColor = true;
            this.bAtualizarMassa.Click += new System.EventHandler(this.bAtualizarMassa_Click);
            // 
            // frmMedidorGases
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(229, 290);
            this.Controls.Add(this.bAtualizarMassa);
            this.Controls.Add(this.bAtualizarFluxo);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.bAdotarO2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.nudFluxo);
            this.Controls.Add(this.lblFluxo);
            this.Controls.Add(this.nudMassa);
            this.Controls.Add(this.lMassa);
            this.Controls.Add(this.bCalibrar);
            this.Controls.Add(this.bBomba);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmMedidorGases";
            this.ShowInTaskbar = false;
            this.Text = "Medidor de gases";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmMedidorGases_Load);
            this.Shown += new System.EventHandler(this.frmMedidorGases_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMedidorGases_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.nudMassa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFluxo)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Holds designer components; they are disposed after the reading handlers are removed.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button bCalibrar;
        private System.Windows.Forms.Button bBomba;
        private System.Windows.Forms.Label lMassa;
        private System.Windows.Forms.Label lblFluxo;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Internal, unlike most controls here, so other types in the assembly can reach the flow
        /// field directly.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown nudFluxo;
        private System.Windows.Forms.Button bAdotarO2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tbVIO2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbVIRER;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbVIFluxo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbVIVCO2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbVICO2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbVIVO2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbInclinacaoEsteira;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbVelocidadeEsteira;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button bAtualizarFluxo;
        /// <summary>
        /// Internal as well, so other types in the assembly can read or set the mass field.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown nudMassa;
        private System.Windows.Forms.Button bAtualizarMassa;
	}
}

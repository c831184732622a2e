/*
 * Lets the user set a flow and an animal mass for gas-analyzer readings, then queues scripts that
 * push those values to the equipment or into the volume calculation. The second constructor scans
 * the reading collection for readings whose plot origin equals the given port. From those it takes
 * the configured flow and communication type, and it enables the mass box only for qualifying
 * readings. Both numeric boxes raise a pending-change flag that Shown clears, and Aplicar does
 * work only while that flag is set. OK applies and closes, while Aplicar applies and keeps the
 * form open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SELLENO.Formularios.Aquisicao
{
	class frmMedidorGases2 : System.Windows.Forms.Form
	{
		
		#region Componentes
		
		private System.ComponentModel.IContainer components = null;
		internal System.Windows.Forms.NumericUpDown nudFluxo;
		private System.Windows.Forms.Label lblFluxo;
		internal System.Windows.Forms.NumericUpDown nudMassa;
		private System.Windows.Forms.Label lMassa;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bAplicar;
		private System.Windows.Forms.Button bCancelar;
		
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null))
				components.Dispose();
			
			base.Dispose(disposing);
		} //Dispose
		
		private void InitializeComponent() {
			this.nudFluxo = new System.Windows.Forms.NumericUpDown();
			this.lblFluxo = new System.Windows.Forms.Label();
			this.nudMassa = new System.Windows.Forms.NumericUpDown();
			this.lMassa = new System.Windows.Forms.Label();
			this.bOK = new System.Windows.Forms.Button();
			this.bAplicar = new System.Windows.Forms.Button();
			this.bCancelar = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.nudFluxo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMassa)).BeginInit();
			this.SuspendLayout();
			// 
			// nudFluxo
			// 
			this.nudFluxo.DecimalPlaces = 3;
			this.nudFluxo.Location = new System.Drawing.Point(109, 33);
			this.nudFluxo.Name = "nudFluxo";
			this.nudFluxo.Size = new System.Drawing.Size(82, 20);
			this.nudFluxo.TabIndex = 13;
			this.nudFluxo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudFluxo.ValueChanged += new System.EventHandler(this.nudFluxo_ValueChanged);
			// 
			// lblFluxo
			// 
			this.lblFluxo.AutoSize = true;
			this.lblFluxo.Location = new System.Drawing.Point(8, 35);
			this.lblFluxo.Name = "lblFluxo";
			this.lblFluxo.Size = new System.Drawing.Size(79, 13);
			this.lblFluxo.TabIndex = 10;
			this.lblFluxo.Text = "Fluxo (mL/min):";
			// 
			// nudMassa
			// 
			this.nudMassa.DecimalPlaces = 3;
			this.nudMassa.Location = new System.Drawing.Point(109, 7);
			this.nudMassa.Name = "nudMassa";
			this.nudMassa.Size = new System.Drawing.Size(82, 20);
			this.nudMassa.TabIndex = 12;
			this.nudMassa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudMassa.ValueChanged += new System.EventHandler(this.nudFluxo_ValueChanged);
			// 
			// lMassa
			// 
			this.lMassa.AutoSize = true;
			this.lMassa.Location = new System.Drawing.Point(8, 9);
			this.lMassa.Name = "lMassa";
			this.lMassa.Size = new System.Drawing.Size(95, 13);
			this.lMassa.TabIndex = 11;
			this.lMassa.Text = "Massa animal (kg):";
			// 
			// bOK
			// 
			this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bOK.Location = new System.Drawing.Point(11, 61);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(75, 23);
			this.bOK.TabIndex = 16;
			this.bOK.Text = "OK";
			this.bOK.UseVisualStyleBackColor = true;
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// bAplicar
			// 
			this.bAplicar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bAplicar.Location = new System.Drawing.Point(92, 61);
			this.bAplicar.Name = "bAplicar";
			this.bAplicar.Size = new System.Drawing.Size(75, 23);
			this.bAplicar.TabIndex = 16;
			this.bAplicar.Text = "Aplicar";
			this.bAplicar.UseVisualStyleBackColor = true;
			this.bAplicar.Click += new System.EventHandler(this.bAplicar_Click);
			// 
			// bCancelar
			// 
			this.bCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bCancelar.Location = new System.Drawing.Point(173, 61);
			this.bCancelar.Name = "bCancelar";
			this.bCancelar.Size = new System.Drawing.Size(75, 23);
			this.bCancelar.TabIndex = 16;
			this.bCancelar.Text = "Cancelar";
			this.bCancelar.UseVisualStyleBackColor = true;
			this.bCancelar.Click += new System.EventHandler(this.bCancelar_Click);
			// 
			// frmMedidorGases2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(262, 96);
			this.Controls.Add(this.bCancelar);
			this.Controls.Add(this.bAplicar);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.nudFluxo);
			this.Controls.Add(this.lblFluxo);
			this.Controls.Add(this.nudMassa);
			this.Controls.Add(this.lMassa);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmMedidorGases2";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Analisador de 02 / CO2";
			this.TopMost = true;
			this.Shown += new System.EventHandler(this.frmMedidorGases2_Shown);
			((System.ComponentModel.ISupportInitialize)(this.nudFluxo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMassa)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		} //InitializeComponent
		
		#endregion
		
		
		#region Variáveis
		
		private Scripts.ColecaoScripts _ColecaoScripts;
		private Comunicacao.Leitura.Colecao _ColecaoLeitura;
		/// <summary>
		/// Keeps its default enum value unless a reading at the matching port carries an
		/// HIDMedidorGas, and that default decides both the flow limits and the Aplicar branch.
		/// </summary>
		private Comunicacao.Geral.e_TiposComunicacao _TipoComunicacao;
		private System.String _Porta;
		/// <summary>
		/// Set by either box's ValueChanged and cleared by Shown and by Aplicar, so a repeated
		/// Apply with no edits does nothing.
		/// </summary>
		private System.Boolean _Aplicar;
		/// <summary>
		/// Holds 1000 times the kilogram figure shown in nudMassa, so 75000 here displays as 75.000
		/// kg.
		/// </summary>
		private System.Single _MassaAnimal;
		
		#endregion
		
		
		#region Construtores
		
		public frmMedidorGases2() {
			InitializeComponent();
			
			// The mass box starts disabled, and only the port-aware constructor re-enables it when
			// a reading qualifies.
			nudMassa.Enabled = false;
			lMassa.Enabled = false;
		} //frmMedidorGases2
		
		public frmMedidorGases2(Scripts.ColecaoScripts ColecaoScripts, Comunicacao.Leitura.Colecao ColecaoLeitura, System.String Porta): this() {
				Comunicacao.HIDMedidorGas HIDMedidorGas;
				System.Single Fluxo = 0;
			
				_ColecaoScripts = ColecaoScripts;
				_ColecaoLeitura = ColecaoLeitura;
				_Porta = "";
				
				nudMassa.Enabled = false;
				lMassa.Enabled = false;
				
				if (_ColecaoLeitura != null) 
					for (System.Int32 cont = 0; cont < _ColecaoLeitura.Count; cont++) {
						Comunicacao.Leitura.Aquisicao TempLeitura = (Comunicacao.Leitura.Aquisicao) _ColecaoLeitura[cont];
						
						if (TempLeitura != null) {
							
							if (TempLeitura.DadosPlotagem.Origem == Porta) {
								_Porta = Porta;
								
								HIDMedidorGas = _ColecaoLeitura[cont].DadosPlotagem.DadosComunicacao.Comunicacao as Comunicacao.HIDMedidorGas;
								
								if (HIDMedidorGas != null) {
									Fluxo = HIDMedidorGas.FluxoConfigurado;
									_TipoComunicacao = TempLeitura.DadosPlotagem.TipoComunicacao;
								}
								
								// Channel 3 or 5 enables mass only when RetornarSomenteNumero of
								// the type name gives 5 or more and the unit equals the localized
								// "mlitroporming" text.
								if (TempLeitura.Canal == "3" | TempLeitura.Canal == "5")
									if (Classes_Gerais.UsoGeral.RetornarSomenteNumero(TempLeitura.DadosPlotagem.TipoComunicacao.ToString(), true) >= 5 && TempLeitura.DadosPlotagem.Unidade == Idiomas.Idiomas.RetornaMensagem("mlitroporming", typeof(Idiomas.Unidades))) {
										nudMassa.Enabled = true;
										lMassa.Enabled = true;
									}
							}
							
							// This check runs for every reading, not just the one at the matching
							// port, so any calculo8 reading in that unit enables mass.
							if (TempLeitura.DadosPlotagem.Calculo == "calculo8")
								if (_ColecaoLeitura[cont].DadosPlotagem.Unidade == Idiomas.Idiomas.RetornaMensagem("mlitroporming", typeof(Idiomas.Unidades))) {
									nudMassa.Enabled = true;
									lMassa.Enabled = true;
								}
						}
					}
				
				// For hidgas04 and hidgas05 flow is shown in L/min, limited to 3.5 with 0.1 steps
				// and one decimal; all other types get no practical upper limit.
				if (_TipoComunicacao != Comunicacao.Geral.e_TiposComunicacao.hidgas04 & _TipoComunicacao != Comunicacao.Geral.e_TiposComunicacao.hidgas05) {
					nudFluxo.Maximum = System.Decimal.MaxValue;
				} else {
					nudFluxo.DecimalPlaces = 1;
					nudFluxo.Maximum = 3.5M;
					nudFluxo.Increment = 0.1M;
					
					lblFluxo.Text = "Fluxo (L/min):";
				}
				
				// This assignment fires ValueChanged and sets _Aplicar, which is why Shown resets
				// the flag before the user edits anything.
				nudFluxo.Value = (System.Decimal)Fluxo;
		} //frmMedidorGases2
		
		#endregion
		
		
		#region Propriedades
		
		public System.Single MassaAnimal { 
			get {
				return _MassaAnimal;
			} //get
			
			set {
				_MassaAnimal = value;
				// Divides by 1000 for display, so 250 becomes 0.250 kg; the field itself keeps the
				// undivided value.
				nudMassa.Value = (System.Decimal)_MassaAnimal / 1000;
			} //set
		} //MassaAnimal
		
		#endregion
		
		
		#region Eventos
		
		private void bCancelar_Click(System.Object sender, System.EventArgs e) {
			Close();
		} //bCancelar_Click
		
		private void Aplicar() {
			if (!_Aplicar)
				return;
			
			_Aplicar = false;
			
			for (System.Int32 cont = 0; cont < _ColecaoLeitura.Count; cont++) {
				// When the type number is 4 or more, only the first reading with that
				// communication type is handled, because the branch returns after queuing its
				// scripts.
				if (Classes_Gerais.UsoGeral.RetornarSomenteNumero(_TipoComunicacao.ToString(), true) >= 4) {
					if (_ColecaoLeitura[cont].DadosPlotagem.DadosComunicacao != null && _ColecaoLeitura[cont].DadosPlotagem.DadosComunicacao.TipoComunicacao == _TipoComunicacao) {
						
						//Envia script indicando que o fluxo deve ser alterado
						int Fluxo = (int)(nudFluxo.Value * 100);
						System.String Porta = _ColecaoLeitura[cont].DadosPlotagem.DadosComunicacao.Porta;
						
						Scripts.scptEnviarComandoInterface Script;
						// The flow is sent as hundredths in two big-endian bytes after 'F': 1.5
						// becomes 150, giving 'F', 0, 150, and 3.5 becomes 350, giving 'F', 1, 94.
						Script = new Scripts.scptEnviarComandoInterface(Porta, new byte[3] { (byte)'F', (byte)(Fluxo >> 8), (byte)(Fluxo & 255) });
						Script.Manual = false;
						Script.VidaScript = Scripts.ScriptBase.e_VidaScript.Instantanea;
						
						_ColecaoScripts.Add(Script);
						//Fim envia script indicando que o fluxo deve ser alterado
						
						//Envia script indicando que a massa deve ser alterada
						int Massa = 0;
						Massa = (int)(nudMassa.Value * 1000);
						
						// A disabled mass box sends 0 rather than the stale value still shown in
						// the box.
						if (nudMassa.Enabled == false)
							Massa = 0;
						else {
							
							System.String Mensagem = Idiomas.Idiomas.RetornaMensagem("massa", typeof(Idiomas.Aquisicao.Mensagens));
							Mensagem += ": " + nudMassa.Value.ToString("0.000") + " kg";
							Marcacoes.Marcacao MarcacaoRetorno = new Marcacoes.Marcacao(0, Mensagem, 0, true) ;
							
							// The target array { -1 } is passed together with UsarTempoCorrente so
							// the mass marker is stamped at the current acquisition time.
							Scripts.Marcacao ScriptRetorno = new Scripts.Marcacao(new int[] { -1 }, MarcacaoRetorno, Scripts.ScriptBase.e_VidaScript.Instantanea);
							ScriptRetorno.UsarTempoCorrente = true;
							_ColecaoScripts.Add(ScriptRetorno);
						}
						//Fim envia script indicando que a massa deve ser alterada
						
						//Envia comando ao equipamento indicando que a massa deve ser alterada
							EnviarMassa(Massa, _ColecaoScripts, _ColecaoLeitura);
						//Fim envia comando ao equipamento indicando que a massa deve ser alterada
							
						_MassaAnimal = Massa;
						
						return;
					} //if
				} else if (_ColecaoLeitura[cont].DadosPlotagem.Calculo == "calculo8") {
					Comunicacao.Leitura.Aquisicao Aquisicao = _ColecaoLeitura[cont] as Comunicacao.Leitura.Aquisicao;
					
					Aquisicao.CalculoVolume.FluxoFixo = (float)nudFluxo.Value;
					
					// The marker and the "Mass" additional information are added only when the
					// mass actually changes, so a flow-only edit leaves no trace.
					if (Aquisicao.CalculoVolume.Massa != (float)nudMassa.Value) {
						Aquisicao.CalculoVolume.Massa = (float)nudMassa.Value;
						
						System.String Mensagem = Idiomas.Idiomas.RetornaMensagem("massa", typeof(Idiomas.Aquisicao.Mensagens));
						Mensagem += ": " + nudMassa.Value.ToString("0.000") + " kg";
						Marcacoes.Marcacao MarcacaoRetorno = new Marcacoes.Marcacao(0, Mensagem, 0, true) ;
						
						Scripts.Marcacao ScriptRetorno = new Scripts.Marcacao(new int[] { -1 }, MarcacaoRetorno, Scripts.ScriptBase.e_VidaScript.Instantanea);
						ScriptRetorno.UsarTempoCorrente = true;
						_ColecaoScripts.Add(ScriptRetorno);
						
						Aquisicao.AdicionarInformacoesAdicionais(new Comunicacao.Leitura.Aquisicao.cli_InformacaoAdicional("Mass", nudMassa.Value.ToString("0.000") + " kg"));
					}
				}
			} //for
		} //Aplicar
		
		private void bOK_Click(System.Object sender, System.EventArgs e) {
			Aplicar();
			
			Close();
		} //bOK_Click
		
		private void bAplicar_Click(System.Object sender, System.EventArgs e) {
			Aplicar();
		} //bAplicar_Click
		
		/// <summary>
		/// Both numeric boxes share this handler, so editing either one marks the form as needing
		/// apply.
		/// </summary>
		private void nudFluxo_ValueChanged(System.Object sender, System.EventArgs e) {
			_Aplicar = true;
		} //nudFluxo_ValueChanged
		
		private void frmMedidorGases2_Shown(System.Object sender, System.EventArgs e) {
			_Aplicar = false;
		} //frmMedidorGases2_Shown
		
		#endregion
		
		
		#region Métodos
		
		/// <summary>
		/// For every reading with communication data, queues the fixed three-byte command {89, 0,
		/// 0} to its port; the mass itself travels only through HIDMedidorGas.MassaAnimal, where
		/// 250 grams becomes 0.25. Readings that share a port each queue their own copy of the
		/// command.
		/// </summary>
		internal static void EnviarMassa(int MassaGramas, Scripts.ColecaoScripts ColecaoScripts, Comunicacao.Leitura.Colecao ColecaoLeitura) {
				
				for (int cont = 0; cont < ColecaoLeitura.Count; cont++) {
					if (ColecaoLeitura[cont].DadosPlotagem.DadosComunicacao != null) {
						System.String Porta = ColecaoLeitura[cont].DadosPlotagem.DadosComunicacao.Porta;
												
						Scripts.scptEnviarComandoInterface Script;
						Script = new Scripts.scptEnviarComandoInterface(Porta, new byte[3] {89, 0, 0});
						Script.Manual = false;
						Script.VidaScript = Scripts.ScriptBase.e_VidaScript.Instantanea;
						
						ColecaoScripts.Add(Script);

						Comunicacao.HIDMedidorGas HIDMedidorGas = ColecaoLeitura[cont].DadosPlotagem.DadosComunicacao.Comunicacao as Comunicacao.HIDMedidorGas;
						if (HIDMedidorGas != null)
							HIDMedidorGas.MassaAnimal = System.Convert.ToDecimal(MassaGramas) / System.Convert.ToDecimal(1000);
					}
				} //for
		} //EnviarMassa
		
		#endregion
		
		
	} //frmMedidorGases2
} //SELLENO.Formularios.Aquisicao

/*
 * A two-step calibration control for one channel: a semicircular gauge and a numeric display both
 * show the value pushed into ValorPonteiro, and a single button first captures the zero and then
 * offers recalibration. In the Zerando state, PosicionarPonteiro enables the button only while the
 * pointer lies inside the central band Sensibilidade ± Range. Clicking the button stores the
 * pointer as the zero voltage and opens the Ganho dialog modally. While that dialog is open, each
 * ValorPonteiro assignment is forwarded to it through _AtualizarGanho. Closing the dialog with OK
 * stores gain, weight and voltage, switches to Calibrado and raises both events; a later click
 * raises onAplicarCalibracao(false) and returns to Zerando.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Dundas.Gauges.WinControl;
using System.Drawing;

namespace SELLENO.Controles.Calibracao
{
    internal class Calibrar : UserControl
    {
        /// <summary>
        /// Declaração de tipo de evento do disparado quando é solicitado ajuste de calibração
        /// </summary>
        /// <param name="Aplicar">
        /// True, quando é definitviamente pra aplicar a calibração
        /// False, quando é apenas a atualização de propriedades
        /// </param>
        public delegate void d_AplicarCalibracao(bool Aplicar);
        /// <summary>
        /// Evento do disparado quando é solicitado ajuste de calibração
        /// </summary>
        public event d_AplicarCalibracao onAplicarCalibracao;
        /// <summary>
        /// Does nothing when there are no subscribers, and swallows exceptions from handlers, so a
        /// failing subscriber never reaches the caller or stops the state change that follows.
        /// </summary>
        private void InvokeOnAplicarCalibracao(bool Aplicar)
        {
            try
            {
                if (onAplicarCalibracao != null)
                {
                    onAplicarCalibracao.Invoke(Aplicar);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Declaração de tipo de evento do disparado quando é solicitado ajuste de valores de calibração
        /// </summary>
        /// <param name="Canal">Canal da DAQ a ser configurado</param>
        /// <param name="ValorZeroEmVolts">Voltagem que equivale a um valor zero</param>
        /// <param name="GanhoEmVolts">Ganho em volts</param>
        /// <param name="Referencia">Valor de Referência (ex. Valor do Peso utilizado)</param>
        public delegate void d_Valores(int Canal, float ValorZeroEmVolts, float GanhoEmVolts, float Referencia);
        /// <summary>
        /// Evento do disparado quando é solicitado ajuste de valores de calibração
        /// </summary>
        public event d_Valores onAplicarValoresCalibracao;
        /// <summary>
        /// Same pattern as InvokeOnAplicarCalibracao: raised once per accepted calibration, with
        /// any exception from a subscriber discarded.
        /// </summary>
        private void InvokeOnAplicarDados(int Canal, float ValorZeroEmVolts, float GanhoEmVolts, float Referencia)
        {
            try
            {
                if (onAplicarValoresCalibracao != null)
                {
                    onAplicarValoresCalibracao.Invoke(Canal, ValorZeroEmVolts, GanhoEmVolts, Referencia);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Controles de Calibração da opção Zero
        /// </summary>
        public enum e_Acao
        {
            Zerando,
            Calibrado
        }
        /// <summary>
        /// Current step of the button: Zerando until the Ganho dialog closes with OK, Calibrado
        /// after that. It picks the button text and decides whether PosicionarPonteiro gates the
        /// button on the band.
        /// </summary>
        private e_Acao _Acao;
        /// <summary>
        /// Non-null only while the Ganho dialog is open, from the click until FormClosed, so the
        /// ValorPonteiro setter streams each new reading, together with the captured zero, into the
        /// dialog.
        /// </summary>
        private Formularios.Calibracao.Ganho.AtualizarValorHandler _AtualizarGanho;
        /// <summary>
        /// Half-width of the gauge scale, which runs from -_ValorEscala to +_ValorEscala.
        /// PosicionarPonteiro picks it as an even number from 2 to 100, or 102 beyond ±99.5, and
        /// ReposicionarRange applies it on its next call.
        /// </summary>
        private int _ValorEscala;
        private delegate void AtivarBotaoHandler(bool Ativar);
        private void InvokeAtivarBotao(bool Ativar)
        {
            try
            {
                // Control.Invoke runs AtivandoBotao on the thread that owns the control and waits
                // for it, so readings may arrive from another thread; failures such as a missing
                // window handle are swallowed.
                AtivarBotaoHandler Call = new AtivarBotaoHandler(AtivandoBotao);
                Object[] o = new Object[1];
                o[0] = Ativar;
                this.Invoke(Call, o);
            }
            catch
            {

            }
        }
        private void AtivandoBotao(bool Ativar)
        {
            bBotao.Enabled = Ativar;
            bBotao.Refresh();
            bBotao.Invalidate();
        }
        /// <summary>
        /// Construtor
        /// </summary>
        public Calibrar()
        {
            try
            {
                // Must run before Resetar, which writes the button text.
                InitializeComponent();
                Resetar();
                _Unidade = "";
                // Only the field is set, so gaugeContainer3 keeps Visible = false from
                // InitializeComponent until the VisualizacaoNova property itself is assigned.
                _VisualizacaoNova = true;
            }
            catch
            {

            }
        }
        /// <summary>
        /// Zerar as variáveis de controle
        /// </summary>
        public void Resetar()
        {
            // With these defaults the green band runs from 0.05 to 0.15 (0.1 ± 0.05), matching the
            // designer ranges. Nothing is redrawn here; the gauge picks up the values on the next
            // ReposicionarRange.
            _Sensibilidade = 0.1f;
            _Range = 0.05f;
            _ValorPonteiro = 0;
            _ValorZeroEmVolts = _ValorEmVolts = _FatorGanho = 0;
            _ValorInferior = -2;
            _ValorSuperior = 2;
            // Set before AtualizarTextoBotao so the button shows the "zerar" message.
            _Acao = Controles.Calibracao.Calibrar.e_Acao.Zerando;
            AtualizarTextoBotao();
            _ValorEscala = 10;
            _PesoUtilizado = 0;
        }
        /// <summary>
        /// Sensibilidade = Ponto médio que será exibido pela escala do ponteiro
        /// </summary>
        public float Sensibilidade
        {
            get
            {
                return _Sensibilidade;
            }
            set
            {
                _Sensibilidade = value;
                // Redraws the band at once; for example, Sensibilidade 0.5 with Range 0.05 gives a
                // green band from 0.45 to 0.55.
                ReposicionarRange();
            }
        }
        private float _Sensibilidade;
        /// <summary>
        /// Range = Valor da Tolerância da escala
        /// </summary>
        public float Range
        {
            get
            {
                return _Range;
            }
            set
            {
                _Range = value;
                ReposicionarRange();
            }
        }
        private float _Range;
        private float _ValorInferior;
        private float _ValorSuperior;
        /// <summary>
        /// Valor do ponteiro
        /// </summary>
        public float ValorPonteiro
        {
            get
            {
                return _ValorPonteiro;
            }
            set
            {
                _ValorPonteiro = value;
                PosicionarPonteiro();
                // The value is the current reading, and _ValorZeroEmVolts is the zero captured by
                // the click.
                if (_AtualizarGanho != null)
                {
                    _AtualizarGanho.Invoke(value, _ValorZeroEmVolts);
                }
            }
        }
        private float _ValorPonteiro;
        /// <summary>
        /// Unidade de Medida
        /// </summary>
        public string Unidade
        {
            get
            {
                return _Unidade;
            }
            set
            {
                _Unidade = value;
            }
        }
        private string _Unidade;
        /// <summary>
        /// Exibir ou não o mostrador novo
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public bool VisualizacaoNova
        {
            get
            {
                return _VisualizacaoNova;
            }
            set
            {
                _VisualizacaoNova = value;
                // Affects only the semicircular gauge; the numeric display in gaugeContainer2
                // stays as it is.
                gaugeContainer3.Visible = value;
            }
        }
        private bool _VisualizacaoNova;
        /// <summary>
        /// Valor de Volts que corresponde com valor zero.
        /// </summary>
        public float ValorZeroEmVolts
        {
            get
            {
                return _ValorZeroEmVolts;
            }
            set
            {
                _ValorZeroEmVolts = value;
            }
        }
        private float _ValorZeroEmVolts;
        /// <summary>
        /// Valor em Volts
        /// </summary>
        public float ValorEmVolts
        {
            get
            {
                return _ValorEmVolts;
            }
            set
            {
                _ValorEmVolts = value;
            }
        }
        private float _ValorEmVolts;
        /// <summary>
        /// Fator de ganho
        /// </summary>
        public float FatorGanho
        {
            get
            {
                return _FatorGanho;
            }
            set
            {
                _FatorGanho = value;
            }
        }
        private float _FatorGanho;
        /// <summary>
        /// Peso que foi utilizado na calibração
        /// </summary>
        public float PesoUtilizado
        {
            get
            {
                return _PesoUtilizado;
            }
            set
            {
                _PesoUtilizado = value;
            }
        }
        private float _PesoUtilizado;
        /// <summary>
        /// Nome da interface que será aplicada a calibração
        /// </summary>
        public string Interface
        {
            get
            {
                return _Interface;
            }
            set
            {
                _Interface = value;
            }
        }
        private string _Interface;
        /// <summary>
        /// Canal de calibração
        /// </summary>
        public int Canal
        {
            get
            {
                return _Canal;
            }
            set
            {
                _Canal = value;
            }
        }
        private int _Canal;

        /// <summary>
        /// Reposiciona os Ranges da escala do Ponteiro
        /// </summary>
        private void ReposicionarRange()
        {
            _ValorInferior = _Sensibilidade - _Range;
            _ValorSuperior = _Sensibilidade + _Range;
            gaugeContainer3.CircularGauges[0].Scales[0].Minimum = -_ValorEscala;
            gaugeContainer3.CircularGauges[0].Scales[0].Maximum = _ValorEscala;
            // Integer division: a scale of 10 gets ticks every 5, and a scale of 2 gets ticks
            // every 1.
            gaugeContainer3.CircularGauges[0].Scales[0].Interval = _ValorEscala / 2;
            // Ranges are addressed by position as added in InitializeComponent: 0 is the green
            // centre band, 1 the gold band below and 2 the red band above. Reordering them there
            // changes both this method and the colour test in PosicionarPonteiro.
            CircularRange Central = gaugeContainer3.CircularGauges[0].Ranges[0];
            Central.StartValue = _ValorSuperior;
            Central.EndValue = _ValorInferior;
            Central = gaugeContainer3.CircularGauges[0].Ranges[1];
            Central.StartValue = -_ValorEscala;
            Central.EndValue = _ValorInferior;
            Central = gaugeContainer3.CircularGauges[0].Ranges[2];
            Central.StartValue = _ValorSuperior;
            Central.EndValue = _ValorEscala;
        }
        /// <summary>
        /// Posiciona o ponteiro na escala de acordo com a variável ValorPonteiro e muda...
        /// ...a cor do ponteiro de acordo com os valores de Sensibilidade e Range
        /// ... as cores correspondem com os ranges existentes do ponteiro
        /// </summary>
        public void PosicionarPonteiro()
        {
            // Uses the _ValorEscala chosen on the previous call, so the scale is resized one
            // reading after the reading that required it.
            ReposicionarRange();
            _ValorInferior = _Sensibilidade - _Range;
            _ValorSuperior = _Sensibilidade + _Range;
            // Both displays get the same value: the pointer on the semicircular gauge and the
            // digits on the numeric indicator.
            gaugeContainer3.Values[0].SetValue(_ValorPonteiro);

            gaugeContainer2.Values[0].SetValue(_ValorPonteiro);

            // The pointer cap takes the colour of the band holding the value: green inside
            // [inferior, superior], red above and gold below. A value exactly on a bound counts as
            // inside.
            Color c = gaugeContainer3.CircularGauges[0].Ranges[0].FillColor;
            if (_ValorPonteiro > _ValorSuperior)
            {
                c = gaugeContainer3.CircularGauges[0].Ranges[2].FillColor;
            }
            else if (_ValorPonteiro < _ValorInferior)
            {
                c = gaugeContainer3.CircularGauges[0].Ranges[1].FillColor;
            }

            // Assigned only on change, so a steady reading does not touch the pointer.
            if (gaugeContainer3.CircularGauges[0].Pointers[0].CapFillGradientEndColor != c)
            {
                gaugeContainer3.CircularGauges[0].Pointers[0].CapFillGradientEndColor = c;
            }
            // While zeroing, the button is enabled only when the colour picked above is the green
            // one, so the zero can only be captured inside the band.
            if (_Acao == e_Acao.Zerando)
            {
                bool bAtivar = c == gaugeContainer3.CircularGauges[0].Ranges[0].FillColor;
                if (bBotao.Enabled != bAtivar)
                {
                    InvokeAtivarBotao(bAtivar);
                }
            }
            else if (!bBotao.Enabled)
            {
                // After calibration the button stays available so a recalibration can be started.
                InvokeAtivarBotao(true);
            }
            int i;
            // Finds the smallest even i whose span ±(i − 0.5) contains the value. For example, 0.1
            // gives 2, and 3.7 gives 6 because 1.5 and 3.5 are too small and 5.5 fits; −12 gives
            // 14. Beyond ±99.5 the loop runs out and leaves i at 102.
            for (i = 2; i <= 100; i += 2)
            {
                if (_ValorPonteiro <= Convert.ToSingle(i) - Convert.ToSingle(0.5) && _ValorPonteiro >= -(Convert.ToSingle(i) - Convert.ToSingle(0.5)))
                {
                    break;
                }
            }
            _ValorEscala = i;
        }
        /// <summary>
        /// Pega mensagens da classe de Idiomas
        /// </summary>
        /// <param name="Variavel">Nome da Variavel que contem a mensagem</param>
        private string PegarMensagem(string Variavel)
        {
            // Delegates to Idiomas.RetornaMensagem, with Idiomas.Calibracao.Mensagens as the type
            // the key is looked up in.
            return Idiomas.Idiomas.RetornaMensagem(Variavel, typeof(Idiomas.Calibracao.Mensagens));
        }
        /// <summary>
        /// Botão com a opção Zero
        /// </summary>
        private void bBotao_Click(object sender, EventArgs e)
        {
            if (_Acao == e_Acao.Zerando)
            {
                // The reading at the moment of the click becomes the zero voltage, and the button
                // stays disabled until the dialog closes.
                _ValorZeroEmVolts = _ValorPonteiro;
                bBotao.Enabled = false;
                Formularios.Calibracao.Ganho fFG = new Formularios.Calibracao.Ganho(_Unidade);
                // Hooked before ShowDialog so readings reach the dialog while it is open.
                // ShowDialog blocks here, and FormClosed has already run when it returns, so the
                // AtualizarTextoBotao below sees the final state.
                _AtualizarGanho = fFG.AtualizarValor;
                fFG.FormClosed += new FormClosedEventHandler(xiGanho_FormClosed);
                fFG.ShowDialog();
            }
            else if (_Acao == e_Acao.Calibrado)
            {
                // The control returns to Zerando whatever subscribers do with the false flag,
                // since their exceptions are swallowed.
                InvokeOnAplicarCalibracao(false);//Açao para pergutar se deseja cancelar a calibração
                _Acao = e_Acao.Zerando;

            }
            AtualizarTextoBotao();
        }
        /// <summary>
        /// Finalização do Fator de Ganho
        /// </summary>
        private void xiGanho_FormClosed(object sender, FormClosedEventArgs e)
        {
            Formularios.Calibracao.Ganho fFG = (Formularios.Calibracao.Ganho)sender;
            // Detaching the handler and clearing _AtualizarGanho stop the ValorPonteiro setter
            // from forwarding readings to a closed dialog.
            fFG.FormClosed -= new FormClosedEventHandler(xiGanho_FormClosed);
            _AtualizarGanho = null;
            if (fFG.DialogResult == DialogResult.OK)
            {
                // On OK, gain and weight come from the dialog, and the voltage is the reading at
                // closing time.
                _FatorGanho = fFG.FatorGanho;
                _ValorEmVolts = _ValorPonteiro;
                _Acao = e_Acao.Calibrado;
                _PesoUtilizado = fFG.PesoUtilizado;
                // Subscribers get the apply flag before the values. The values event carries the
                // captured zero as ValorZeroEmVolts and the current reading in the GanhoEmVolts
                // position.
                InvokeOnAplicarCalibracao(true);
                InvokeOnAplicarDados(_Canal, _ValorZeroEmVolts, _ValorPonteiro, _PesoUtilizado);
                AtualizarTextoBotao();
            }
            // Re-enabled for every dialog result. On cancel the state stays Zerando, so the next
            // reading disables the button again if it falls outside the band.
            bBotao.Enabled = true;
        }
        /// <summary>
        /// Atualizar o texto do Botão de Acordo com as opções
        /// </summary>
        private void AtualizarTextoBotao()
        {
            // Any state other than Zerando shows the "recalibrar" message.
            switch (_Acao)
            {
                case e_Acao.Zerando:
                    bBotao.Text = PegarMensagem("zerar"); break;
                default:
                    bBotao.Text = PegarMensagem("recalibrar"); break;
            }
        }
        /// <summary>
        /// Liberar a memória
        /// </summary>
        /// <param name="disposing">variável de controle</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing the event lists drops the references to subscribers when the control is
                // disposed.
                onAplicarCalibracao = null;
                onAplicarValoresCalibracao = null;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;
        private GaugeContainer gaugeContainer2;
        private Button bBotao;

        /// <summary>
        /// Desenhar o controle
        /// </summary>
        private void InitializeComponent()
        {
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator1 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue1 = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.CircularGauge circularGauge1 = new Dundas.Gauges.WinControl.CircularGauge();
            Dundas.Gauges.WinControl.CircularPointer circularPointer1 = new Dundas.Gauges.WinControl.CircularPointer();
            Dundas.Gauges.WinControl.CircularRange circularRange1 = new Dundas.Gauges.WinControl.CircularRange();
            Dundas.Gauges.WinControl.CircularRange circularRange2 = new Dundas.Gauges.WinControl.CircularRange();
            Dundas.Gauges.WinControl.CircularRange circularRange3 = new Dundas.Gauges.WinControl.CircularRange();
            Dundas.Gauges.WinControl.CircularScale circularScale1 = new Dundas.Gauges.WinControl.CircularScale();
            Dundas.Gauges.WinControl.InputValue inputValue2 = new Dundas.Gauges.WinControl.InputValue();
            this.gaugeContainer2 = new Dundas.Gauges.WinControl.GaugeContainer();
            this.bBotao = new System.Windows.Forms.Button();
            this.gaugeContainer3 = new Dundas.Gauges.WinControl.GaugeContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeContainer3)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gaugeContainer2
            // 
            this.gaugeContainer2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;

            this.gaugeContainer2.BackFrame.BackColor = System.Drawing.Color.DimGray;
            this.gaugeContainer2.BackFrame.BackGradientEndColor = System.Drawing.Color.White;
            this.gaugeContainer2.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.HorizontalCenter;
            this.gaugeContainer2.BackFrame.BorderColor = System.Drawing.Color.DimGray;
            this.gaugeContainer2.BackFrame.BorderWidth = 2;
            this.gaugeContainer2.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            this.gaugeContainer2.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeContainer2.BackFrame.FrameWidth = 0F;
            this.gaugeContainer2.InternalBackgroundPaint = false;
            this.gaugeContainer2.Location = new System.Drawing.Point(24, 146);
            this.gaugeContainer2.Margin = new System.Windows.Forms.Padding(4);
            this.gaugeContainer2.Name = "gaugeContainer2";
            numericIndicator1.BackColor = System.Drawing.Color.Transparent;
            numericIndicator1.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            numericIndicator1.BorderWidth = 0;
            numericIndicator1.Decimals = 2;
            numericIndicator1.Digits = 5;
            numericIndicator1.LedDimColor = System.Drawing.Color.Empty;
            numericIndicator1.Location.X = 0F;
            numericIndicator1.Location.Y = 0F;
            numericIndicator1.Name = "Indicator1";
            numericIndicator1.Parent = "";
            numericIndicator1.ShowDecimalPoint = true;
            numericIndicator1.ShowLeadingZeros = false;
            numericIndicator1.Size.Height = 99F;
            numericIndicator1.Size.Width = 99F;
            numericIndicator1.ValueSource = "Default";
            this.gaugeContainer2.NumericIndicators.Add(numericIndicator1);
            this.gaugeContainer2.Size = new System.Drawing.Size(113, 33);
            this.gaugeContainer2.TabIndex = 1;
            inputValue1.Name = "Default";
            this.gaugeContainer2.Values.Add(inputValue1);
            // 
            // bBotao
            // 
            this.bBotao.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.bBotao.Location = new System.Drawing.Point(28, 188);
            this.bBotao.Margin = new System.Windows.Forms.Padding(4);
            this.bBotao.Name = "bBotao";
            this.bBotao.Size = new System.Drawing.Size(105, 28);
            this.bBotao.TabIndex = 2;
            this.bBotao.Text = "Zerar";
            this.bBotao.UseVisualStyleBackColor = true;
            this.bBotao.Click += new System.EventHandler(this.bBotao_Click);
            // 
            // gaugeContainer3
            // 
            this.gaugeContainer3.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            this.gaugeContainer3.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
            circularGauge1.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.CustomSemiCircularN1;
            circularGauge1.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Edged;
            circularGauge1.Location.X = 0F;
            circularGauge1.Location.Y = 0F;
            circularGauge1.Name = "Default";
            circularGauge1.PivotPoint.X = 50F;
            circularGauge1.PivotPoint.Y = 78F;
            circularPointer1.CapFillGradientEndColor = System.Drawing.Color.Green;
            circularPointer1.Name = "Default";
            circularPointer1.ValueSource = "Default";
            circularPointer1.Width = 5F;
            circularGauge1.Pointers.Add(circularPointer1);
            circularRange1.EndValue = 0.15000000596046448;
            circularRange1.EndWidth = 15F;
            circularRange1.FillColor = System.Drawing.Color.Green;
            circularRange1.FillGradientEndColor = System.Drawing.Color.Green;
            circularRange1.Name = "Centro";
            circularRange1.StartValue = 0.05000000074505806;
            circularRange2.EndValue = 0.05000000074505806;
            circularRange2.EndWidth = 15F;
            circularRange2.FillColor = System.Drawing.Color.Gold;
            circularRange2.FillGradientEndColor = System.Drawing.Color.Gold;
            circularRange2.Name = "Baixo";
            circularRange2.StartValue = -2;
            circularRange3.EndValue = 2;
            circularRange3.EndWidth = 15F;
            circularRange3.FillColor = System.Drawing.Color.Red;
            circularRange3.Name = "Cima";
            circularRange3.StartValue = 0.15000000596046448;
            circularGauge1.Ranges.Add(circularRange1);
            circularGauge1.Ranges.Add(circularRange2);
            circularGauge1.Ranges.Add(circularRange3);
            circularScale1.Interval = 1;
            circularScale1.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            circularScale1.LabelStyle.FontUnit = Dundas.Gauges.WinControl.FontUnit.Default;
            circularScale1.Maximum = 2;
            circularScale1.Minimum = -2;
            circularScale1.Name = "Default";
            circularScale1.Radius = 60F;
            circularScale1.StartAngle = 90F;
            circularScale1.SweepAngle = 180F;
            circularGauge1.Scales.Add(circularScale1);
            circularGauge1.Size.Height = 100F;
            circularGauge1.Size.Width = 100F;
            this.gaugeContainer3.CircularGauges.Add(circularGauge1);
            this.gaugeContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gaugeContainer3.InternalBackgroundPaint = false;
            this.gaugeContainer3.Location = new System.Drawing.Point(4, 4);
            this.gaugeContainer3.Margin = new System.Windows.Forms.Padding(4);
            this.gaugeContainer3.Name = "gaugeContainer3";
            this.gaugeContainer3.Size = new System.Drawing.Size(153, 92);
            this.gaugeContainer3.TabIndex = 3;
            inputValue2.Name = "Default";
            this.gaugeContainer3.Values.Add(inputValue2);
            this.gaugeContainer3.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.gaugeContainer3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.bBotao, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.gaugeContainer2, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 54.64481F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45.35519F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(161, 220);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // Calibrar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Calibrar";
            this.Size = new System.Drawing.Size(161, 220);
            ((System.ComponentModel.ISupportInitialize)(this.gaugeContainer2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeContainer3)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private GaugeContainer gaugeContainer3;
        private TableLayoutPanel tableLayoutPanel1;
    }
}

/*
 * Dialog that edits the chart frequency settings of an acquisition reading: the upper and lower
 * limits, the mean type, the frequency reference and the bpm or Hz unit. The constructor that
 * takes a reading fills the two lists and copies the stored settings into the controls. OK writes
 * them back into the same reading's DadosPlotagem.ConfigGrafico and switches between peak and
 * valley calculation when the reference changes. When the limits or the unit change, it also
 * resets the peak and valley calculator's limits in Hz. The radio handler rewrites the two limit
 * labels from templates kept in their Tag.
 */
namespace SELLENO.Formularios.Aquisicao
{
  #region using


  using System;
  using System.Windows.Forms;
  using SELLENO.Idiomas;
  using Classes_Gerais;

  #endregion

  /// <summary>Summary description for frmConfigInstantaneos.</summary>
  internal class frmConfigInstantaneos : System.Windows.Forms.Form
  {
    #region Variáveis

    /// <summary>Required designer variable.</summary>
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.Label label1;
    /// <summary>
    /// Holds the upper limit in the unit shown by the radio buttons, and is stored unconverted in
    /// FrequenciaMaxima.
    /// </summary>
    private System.Windows.Forms.NumericUpDown nudMaiorFrequencia;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.NumericUpDown nudMenorFrequencia;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.ComboBox cMedia;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button bCancelar;
    private System.Windows.Forms.Button bOK;
    /// <summary>
    /// Its entries are translated texts, and OK maps the chosen text back to a key with
    /// RetornarVariavelCalculo.
    /// </summary>
    internal System.Windows.Forms.ComboBox cFrequencia;
    /// <summary>
    /// Shared with the caller: OK writes into this object, so the caller's reading changes
    /// directly.
    /// </summary>
    private SELLENO.Comunicacao.Leitura.Aquisicao _Leitura;
    private System.Windows.Forms.RadioButton rdBPM;
    private System.Windows.Forms.RadioButton rdHz;
    private System.Windows.Forms.Timer timer1;

    #endregion

    public frmConfigInstantaneos()
    {
      //
      // Required for Windows Form Designer support
      //

      InitializeComponent();

      _Leitura = null;

      // Lifts the designer's 1000 cap so that a stored limit above it, for example a large value
      // in bpm, can be loaded without NumericUpDown.Value throwing ArgumentOutOfRangeException.
      nudMaiorFrequencia.Maximum = nudMenorFrequencia.Maximum = decimal.MaxValue;
    }

    /// <summary>
    /// Fills both lists and loads the current chart settings. Without a reading, each list starts
    /// at its first entry.
    /// </summary>
    public frmConfigInstantaneos(Comunicacao.Leitura.Aquisicao Leitura)
      : this()
    {
      _Leitura = Leitura;


      // cMedia gets a single entry, and OK saves "pressao" whatever is shown.
      cMedia.Items.Add(Idiomas.RetornaMensagem("pressao", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)));
      // Order matters: without a reading, SelectedIndex 0 picks the calculo3 entry.
      cFrequencia.Items.Add(Idiomas.RetornaMensagem("calculo3", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)));
      cFrequencia.Items.Add(Idiomas.RetornaMensagem("calculo4", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)));
      

      // Each stored limit must be at or above the control's Minimum, because the decimal cast into
      // Value throws if it falls outside the control's range.
      if (_Leitura != null)
      {
        nudMaiorFrequencia.Value = (decimal)_Leitura.DadosPlotagem.ConfigGrafico.FrequenciaMaxima;
        nudMenorFrequencia.Value = (decimal)_Leitura.DadosPlotagem.ConfigGrafico.FrequenciaMinima;
        // Each combo is set to the translated stored key, so the key must translate to one of the
        // texts added above for an entry to match.
        cMedia.Text = Idiomas.RetornaMensagem(_Leitura.DadosPlotagem.ConfigGrafico.ValorMedio, typeof(SELLENO.Idiomas.Configuracoes.Mensagens));
        cFrequencia.Text = Idiomas.RetornaMensagem(_Leitura.DadosPlotagem.ConfigGrafico.ReferenciaFrequencia, typeof(SELLENO.Idiomas.Configuracoes.Mensagens));
        // Sets both buttons from the one stored string. Any value other than "bpm" or "hz" leaves
        // neither button checked, and OK then saves "bpm".
        rdBPM.Checked = _Leitura.DadosPlotagem.ConfigGrafico.TipoFrequencia == "bpm";
        // If the value is "bpm", setting rdBPM.Checked to true on the line above raised
        // rdBPM_CheckedChanged, which switched the labels to bpm. If it is "hz", rdBPM stays
        // false, no event fires, and the designer's Hz labels remain.
        rdHz.Checked = _Leitura.DadosPlotagem.ConfigGrafico.TipoFrequencia == "hz";
      }
      else
        cMedia.SelectedIndex = cFrequencia.SelectedIndex = 0;
    }

    /// <summary>
    /// Only appends to the caption. Setting it twice adds two suffixes, and null leaves the caption
    /// unchanged.
    /// </summary>
    public string TituloJanela
    {
      set
      {
        if (value != null)
          this.Text += " (" + value + ")";
      }
    }

    #region Managed Code

    /// <summary>Clean up any resources being used.</summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #endregion
    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.label1 = new System.Windows.Forms.Label();
      this.nudMaiorFrequencia = new System.Windows.Forms.NumericUpDown();
      this.label2 = new System.Windows.Forms.Label();
      this.nudMenorFrequencia = new System.Windows.Forms.NumericUpDown();
      this.label3 = new System.Windows.Forms.Label();
      this.cMedia = new System.Windows.Forms.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this.cFrequencia = new System.Windows.Forms.ComboBox();
      this.bCancelar = new System.Windows.Forms.Button();
      this.bOK = new System.Windows.Forms.Button();
      this.rdBPM = new System.Windows.Forms.RadioButton();
      this.rdHz = new System.Windows.Forms.RadioButton();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.nudMaiorFrequencia)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudMenorFrequencia)).BeginInit();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(16, 17);
      this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(153, 17);
      this.label1.TabIndex = 0;
      this.label1.Tag = "Maior Frequência ({0}):";
      this.label1.Text = "Maior Frequência (Hz):";
      // 
      // nudMaiorFrequencia
      // 
      this.nudMaiorFrequencia.DecimalPlaces = 2;
      this.nudMaiorFrequencia.Location = new System.Drawing.Point(181, 15);
      this.nudMaiorFrequencia.Margin = new System.Windows.Forms.Padding(4);
      this.nudMaiorFrequencia.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.nudMaiorFrequencia.Name = "nudMaiorFrequencia";
      this.nudMaiorFrequencia.Size = new System.Drawing.Size(99, 22);
      this.nudMaiorFrequencia.TabIndex = 0;
      this.nudMaiorFrequencia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(16, 49);
      this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(158, 17);
      this.label2.TabIndex = 0;
      this.label2.Tag = "Menor Frequência ({0}):";
      this.label2.Text = "Menor Frequência (Hz):";
      // 
      // nudMenorFrequencia
      // 
      this.nudMenorFrequencia.DecimalPlaces = 2;
      this.nudMenorFrequencia.Location = new System.Drawing.Point(181, 47);
      this.nudMenorFrequencia.Margin = new System.Windows.Forms.Padding(4);
      this.nudMenorFrequencia.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.nudMenorFrequencia.Name = "nudMenorFrequencia";
      this.nudMenorFrequencia.Size = new System.Drawing.Size(99, 22);
      this.nudMenorFrequencia.TabIndex = 1;
      this.nudMenorFrequencia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(16, 82);
      this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(50, 17);
      this.label3.TabIndex = 2;
      this.label3.Text = "Média:";
      // 
      // cMedia
      // 
      this.cMedia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cMedia.FormattingEnabled = true;
      this.cMedia.Location = new System.Drawing.Point(119, 79);
      this.cMedia.Margin = new System.Windows.Forms.Padding(4);
      this.cMedia.Name = "cMedia";
      this.cMedia.Size = new System.Drawing.Size(160, 24);
      this.cMedia.TabIndex = 2;
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(16, 116);
      this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(83, 17);
      this.label4.TabIndex = 4;
      this.label4.Text = "Frequência:";
      // 
      // cFrequencia
      // 
      this.cFrequencia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cFrequencia.FormattingEnabled = true;
      this.cFrequencia.Location = new System.Drawing.Point(119, 112);
      this.cFrequencia.Margin = new System.Windows.Forms.Padding(4);
      this.cFrequencia.Name = "cFrequencia";
      this.cFrequencia.Size = new System.Drawing.Size(160, 24);
      this.cFrequencia.TabIndex = 3;
      // 
      // bCancelar
      // 
      this.bCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.bCancelar.Location = new System.Drawing.Point(180, 174);
      this.bCancelar.Margin = new System.Windows.Forms.Padding(4);
      this.bCancelar.Name = "bCancelar";
      this.bCancelar.Size = new System.Drawing.Size(100, 28);
      this.bCancelar.TabIndex = 7;
      this.bCancelar.Text = "Cancelar";
      this.bCancelar.UseVisualStyleBackColor = true;
      this.bCancelar.Click += new System.EventHandler(this.bCancelar_Click);
      // 
      // bOK
      // 
      this.bOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.bOK.Location = new System.Drawing.Point(16, 174);
      this.bOK.Margin = new System.Windows.Forms.Padding(4);
      this.bOK.Name = "bOK";
      this.bOK.Size = new System.Drawing.Size(100, 28);
      this.bOK.TabIndex = 6;
      this.bOK.Text = "OK";
      this.bOK.UseVisualStyleBackColor = true;
      this.bOK.Click += new System.EventHandler(this.bOK_Click);
      // 
      // rdBPM
      // 
      this.rdBPM.AutoSize = true;
      this.rdBPM.Location = new System.Drawing.Point(20, 145);
      this.rdBPM.Margin = new System.Windows.Forms.Padding(4);
      this.rdBPM.Name = "rdBPM";
      this.rdBPM.Size = new System.Drawing.Size(56, 21);
      this.rdBPM.TabIndex = 4;
      this.rdBPM.TabStop = true;
      this.rdBPM.Text = "bpm";
      this.rdBPM.UseVisualStyleBackColor = true;
      this.rdBPM.CheckedChanged += new System.EventHandler(this.rdBPM_CheckedChanged);
      // 
      // rdHz
      // 
      this.rdHz.AutoSize = true;
      this.rdHz.Location = new System.Drawing.Point(119, 145);
      this.rdHz.Margin = new System.Windows.Forms.Padding(4);
      this.rdHz.Name = "rdHz";
      this.rdHz.Size = new System.Drawing.Size(46, 21);
      this.rdHz.TabIndex = 5;
      this.rdHz.TabStop = true;
      this.rdHz.Text = "Hz";
      this.rdHz.UseVisualStyleBackColor = true;
      // 
      // timer1
      // 
      this.timer1.Interval = 500;
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // frmConfigInstantaneos
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(289, 217);
      this.Controls.Add(this.rdHz);
      this.Controls.Add(this.rdBPM);
      this.Controls.Add(this.bOK);
      this.Controls.Add(this.bCancelar);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.cFrequencia);
      this.Controls.Add(this.cMedia);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.nudMenorFrequencia);
      this.Controls.Add(this.nudMaiorFrequencia);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Margin = new System.Windows.Forms.Padding(4);
      this.Name = "frmConfigInstantaneos";
      this.Text = "Configuração";
      ((System.ComponentModel.ISupportInitialize)(this.nudMaiorFrequencia)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudMenorFrequencia)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
    #region Eventos
    /// <summary>
    /// Requires the constructor that takes a reading, because _Leitura is dereferenced with no null
    /// check.
    /// </summary>
    private void bOK_Click(object sender, System.EventArgs e)
    {
      // Se usuário confirmar, salvar dados dos instantâneos
      bool ReiniciarCalculosFreq = (_Leitura.DadosPlotagem.ConfigGrafico.FrequenciaMaxima != (float)nudMaiorFrequencia.Value || _Leitura.DadosPlotagem.ConfigGrafico.FrequenciaMinima != (float)nudMenorFrequencia.Value || _Leitura.DadosPlotagem.ConfigGrafico.TipoFrequencia != (rdHz.Checked ? "hz" : "bpm"));

      // The limits are stored in the displayed unit; only SetFrequencias below receives Hz. The
      // restart flag was computed before these writes, because afterwards the stored values would
      // always equal the controls.
      _Leitura.DadosPlotagem.ConfigGrafico.FrequenciaMaxima = (float)nudMaiorFrequencia.Value;
      _Leitura.DadosPlotagem.ConfigGrafico.FrequenciaMinima = (float)nudMenorFrequencia.Value;
      _Leitura.DadosPlotagem.ConfigGrafico.ValorMedio = "pressao";
      // The peak or valley flags and AtivarDesativarCalculos run only when the reference actually
      // changes.
      if (_Leitura.DadosPlotagem.ConfigGrafico.ReferenciaFrequencia != Classes_Gerais.UsoGeral.RetornarVariavelCalculo(cFrequencia.Text))
      {
        _Leitura.DadosPlotagem.ConfigGrafico.ReferenciaFrequencia = Classes_Gerais.UsoGeral.RetornarVariavelCalculo(cFrequencia.Text);
        // calculo3 selects peaks; any other key selects valleys, so exactly one of the two flags
        // ends up true.
        if(_Leitura.DadosPlotagem.ConfigGrafico.ReferenciaFrequencia == "calculo3")
        {
          _Leitura.CalcularFreqPicos = true;
          _Leitura.CalcularFreqVales = false;
        }
        else
        {
          _Leitura.CalcularFreqPicos = false;
          _Leitura.CalcularFreqVales = true;
        }
        // Runs after both flags are set, so it sees the new pair.
        _Leitura.AtivarDesativarCalculos();   
      }

      // Salvando configuração de Hz ou bpm
      if (rdHz.Checked)
      {
        // TipoFrequencia and FrequenciaEmBPM are written together so the stored text and the
        // reading's flag agree.
        _Leitura.DadosPlotagem.ConfigGrafico.TipoFrequencia = "hz";
        _Leitura.FrequenciaEmBPM = false;
      }
      else
      {
        _Leitura.DadosPlotagem.ConfigGrafico.TipoFrequencia = "bpm";
        _Leitura.FrequenciaEmBPM = true;
      }

      // Reiniciar cálculos
      if (ReiniciarCalculosFreq)
      {
        // Re-reads the controls in the displayed unit. For example, 180 and 30 bpm become 3 and
        // 0.5 Hz below.
        float MaiorFreq = (float)nudMaiorFrequencia.Value;
        float MenorFreq = (float)nudMenorFrequencia.Value;
        // SetFrequencies always gets Hz. In bpm the values are divided by 60, so 120 bpm becomes 2
        // Hz.
        if (rdBPM.Checked)
        {
          MaiorFreq = MaiorFreq / 60f;
          MenorFreq = MenorFreq / 60f;
        }
        // The argument order is the lower limit first, then the upper limit. The current
        // acquisition rate is passed back unchanged.
        _Leitura._CalculosPicosVales.SetFrequencias(MenorFreq, MaiorFreq, _Leitura._CalculosPicosVales.TaxaAquisicao);
      }

      // Setting DialogResult first lets a ShowDialog caller see OK after Close.
      DialogResult = DialogResult.OK;

      Close();
    }


    private void bCancelar_Click(object sender, System.EventArgs e)
    {
      // Cancel writes nothing, so the reading keeps its earlier settings.
      DialogResult = DialogResult.Cancel;

      Close();
    }

    private void timer1_Tick(object sender, EventArgs e)
    {
      timer1.Stop();
    }

    #endregion

    /// <summary>
    /// The label Tag holds the "{0}" template. Rebuilding from the Tag instead of the Text keeps
    /// the replacement repeatable.
    /// </summary>
    private void rdBPM_CheckedChanged(object sender, EventArgs e)
    {
      // Hz is the default because rdBPM clears when rdHz is checked. Both buttons sit in the same
      // container, so they are mutually exclusive.
      string Medida = "Hz";
      if(rdBPM.Checked)
        Medida = "bpm";

      // For example, with bpm the template "Maior Frequência ({0}):" becomes "Maior Frequência
      // (bpm):".
      label1.Text = label1.Tag.ToString().Replace("{0}", Medida);
      label2.Text = label2.Tag.ToString().Replace("{0}", Medida);
    }

    
  }
}

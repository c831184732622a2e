/*
 * Shows live acquisition results in five panel rows, each a checkbox plus a read-only text box.
 * Every checkbox writes a Mostrar* flag on the Aquisicao object _Leitura, and the Atualizar*
 * methods push computed values into the boxes from any thread. Load copies the flags into the
 * checkboxes while _Carregando is set. Checked rows are moved above unchecked ones, and closing
 * the form clears every flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SELLENO.Idiomas;
using SELLENO.Comunicacao.Leitura;
using SELLENO.Idiomas.Configuracoes;

namespace SELLENO.Formularios.Aquisicao
{
    internal class frmValoresInstantaneos : Form
    {
        /// <summary>
        /// Has the same signature as AtualizandoValor, so that method can hand itself to Invoke.
        /// </summary>
        private delegate void AtualizarValorHandler(TextBox Controle, double Valor);

        /// <summary>
        /// Null when the parameterless constructor is used; Load then disables every checkbox, and
        /// the handlers skip their writes.
        /// </summary>
        private Comunicacao.Leitura.Aquisicao _Leitura;
        /// <summary>
        /// True only inside Load. Otherwise, setting chFrequencia there would run
        /// AtivarDesativarFrequencia and rewrite both frequency flags from ReferenciaFrequencia.
        /// </summary>
        private bool _Carregando;
        /// <summary>
        /// Set by CarregarNomes and appended only to the frequency text.
        /// </summary>
        private string _UnidadeFrequencia;

        private IContainer components = null;
        private CheckBox chPico;
        private TextBox tValorPico;
        private TextBox tValorVale;
        private TextBox tValorPressaoMedia;
        private TextBox tValorAmplitude;
        private CheckBox chVale;
        private CheckBox chPressaoMedia;
        private CheckBox chAmplitude;
        private CheckBox chFrequencia;
        private TextBox tValorFrequencia;
        private Button bConfiguracao;
        private Panel panel1;
        private Panel pFrequencia;
        private Panel pVale;
        private Panel pPico;
        private Panel pPressaoMedia;
        private Panel pAmplitude;

        /// <summary>
        /// When called off the UI thread, it re-calls itself on the form's thread through a
        /// synchronous Invoke and then formats the value. Any exception, for example after the form
        /// is disposed, is swallowed, so that update is silently dropped.
        /// </summary>
        private void AtualizandoValor(TextBox Controle, double Valor)
        {
            try
            {
                AtualizarValorHandler um;
                string buffer;

                if (Controle.InvokeRequired)
                {
                    um = new AtualizarValorHandler(AtualizandoValor);
                    this.Invoke(um, new object[]{Controle, Valor});
                }
                else
                {
                    // Always shows three decimals with the culture's group separator: 1234.5 gives
                    // "1,234.500" in an English culture.
                    buffer = Valor.ToString("#,##0.000");

                    if (Controle == tValorFrequencia) buffer += " " + _UnidadeFrequencia;

                    Controle.Text = buffer;
                    Controle.Refresh();
                }
            }
            catch
            {
            }
        }

        public frmValoresInstantaneos()
        {
            InitializeComponent();
            _Carregando = false;
        }
        
        /// <summary>
        /// With MarcarCalculos, every row checkbox is checked. Because _Carregando is false here,
        /// each CheckedChanged sets its flag on Leitura, and Load later reads back the same values.
        /// </summary>
        public frmValoresInstantaneos(Comunicacao.Leitura.Aquisicao Leitura, bool MarcarCalculos) : this()
        {
            _Leitura = Leitura;
            CarregarNomes();
            
            if (MarcarCalculos)
            {
                foreach (Control controle in panel1.Controls)
                {
                    Panel painel = controle as Panel;
                    if (painel == null) continue;

                    for (int i = 0; i < painel.Controls.Count; i++)
                    {
                        CheckBox checkBox = painel.Controls[i] as CheckBox;
                        if (checkBox != null)
                        {
                            checkBox.Checked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The frequency label includes the localized name of the ReferenciaFrequencia key. It is
        /// called again after the configuration dialog, so the labels and unit follow the new
        /// settings.
        /// </summary>
        private void CarregarNomes()
        {
            chFrequencia.Text = Idiomas.Idiomas.RetornaMensagem("calculo1", typeof(Mensagens)) + " (" + Idiomas.Idiomas.RetornaMensagem(_Leitura.DadosPlotagem.ConfigGrafico.ReferenciaFrequencia, typeof(Mensagens)) + ")";
            chPressaoMedia.Text = Idiomas.Idiomas.RetornaMensagem("calculo2", typeof(Mensagens));
            chPico.Text = Idiomas.Idiomas.RetornaMensagem("calculo3", typeof(Mensagens));
            chVale.Text = Idiomas.Idiomas.RetornaMensagem("calculo4", typeof(Mensagens));
            chAmplitude.Text = Idiomas.Idiomas.RetornaMensagem("calculo5", typeof(Mensagens));

            _UnidadeFrequencia = Idiomas.Idiomas.RetornaMensagem(_Leitura.DadosPlotagem.ConfigGrafico.TipoFrequencia, typeof(Mensagens));
        }
        
        private void frmValoresInstantaneos_Load(object sender, EventArgs e)
        {
            _Carregando = true;

            if (_Leitura != null)
            {
                chPico.Checked = _Leitura.MostrarPico;
                chVale.Checked = _Leitura.MostrarVale;
                chAmplitude.Checked = _Leitura.MostrarAmplitude;
                // Either frequency flag counts as checked, because the one checkbox stands for
                // both flags.
                chFrequencia.Checked = _Leitura.MostrarFrequenciaPicos || _Leitura.MostrarFrequenciaVales;
                chPressaoMedia.Checked = _Leitura.MostrarPressaoMedia;
            }
            else
            {
                chPico.Enabled = false;
                chVale.Enabled = false;
                chPressaoMedia.Enabled = false;
                chAmplitude.Enabled = false;
                chFrequencia.Enabled = false;
            }

            _Carregando = false;
        }

        /// <summary>
        /// Safe to call from the acquisition thread; AtualizandoValor marshals the update to the
        /// UI.
        /// </summary>
        internal void AtualizarPico(double Valor)
        {
            AtualizandoValor(tValorPico, Valor);
        }

        internal void AtualizarVale(double Valor)
        {
            AtualizandoValor(tValorVale, Valor);
        }

        internal void AtualizarAmplitude(double Valor)
        {
            AtualizandoValor(tValorAmplitude, Valor);
        }

        internal void AtualizarFrequencia(double Valor)
        {
            AtualizandoValor(tValorFrequencia, Valor);
        }

        internal void AtualizarPressaoMedia(double Valor)
        {
            AtualizandoValor(tValorPressaoMedia, Valor);
        }

        /// <summary>
        /// Every checkbox handler follows this pattern. It writes the flag only outside Load and
        /// with a Leitura, but always calls Reposicionar so the row order follows the checkboxes.
        /// </summary>
        private  void chPico_CheckedChanged(object sender, EventArgs e)
        {
            if ((_Leitura != null) && (!_Carregando)) _Leitura.MostrarPico = chPico.Checked;
            Reposicionar();
        }

        private  void chVale_CheckedChanged(object sender, EventArgs e)
        {
            if ((_Leitura != null) && (!_Carregando)) _Leitura.MostrarVale = chVale.Checked;
            Reposicionar();
        }

        private  void chAmplitude_CheckedChanged(object sender, EventArgs e)
        {
            if ((_Leitura != null) && (!_Carregando)) _Leitura.MostrarAmplitude = chAmplitude.Checked;
            Reposicionar();
        }

        /// <summary>
        /// Frequency maps to two flags, so the choice between them goes through
        /// AtivarDesativarFrequencia.
        /// </summary>
        private  void chFrequencia_CheckedChanged(object sender, EventArgs e)
        {
            if ((_Leitura != null) && (!_Carregando)) AtivarDesativarFrequencia();
            Reposicionar();
        }

        private  void chPressaoMedia_CheckedChanged(object sender, EventArgs e)
        {
            if ((_Leitura != null) && (!_Carregando)) _Leitura.MostrarPressaoMedia = chPressaoMedia.Checked;
            Reposicionar();
        }

        /// <summary>
        /// Saves the reference before the dialog and hides this window while the dialog is modal.
        /// On OK it relabels, and it re-picks the frequency flag only if the reference changed. For
        /// example, going from "calculo3" to another key while checked turns Picos off and Vales
        /// on.
        /// </summary>
        private void bConfiguracao_Click(object sender, EventArgs e)
        {
            string buffer = _Leitura.DadosPlotagem.ConfigGrafico.ReferenciaFrequencia;
            frmConfigInstantaneos config;
            config = new frmConfigInstantaneos(_Leitura);
            config.TituloJanela = Text;
            Visible = false;

            if (config.ShowDialog() == DialogResult.OK)
            {
                CarregarNomes();
                if (buffer != _Leitura.DadosPlotagem.ConfigGrafico.ReferenciaFrequencia)
                    AtivarDesativarFrequencia();
            }
            Visible = true;
        }

        /// <summary>
        /// Keeps at most one frequency flag true. The key "calculo3" selects peaks, and any other
        /// value selects valleys.
        /// </summary>
        private void AtivarDesativarFrequencia()
        {
            if (chFrequencia.Checked)
            {
                if (_Leitura.DadosPlotagem.ConfigGrafico.ReferenciaFrequencia == "calculo3")
                {
                    _Leitura.MostrarFrequenciaVales = false;
                    _Leitura.MostrarFrequenciaPicos = true;
                }
                else
                {
                    _Leitura.MostrarFrequenciaPicos = false;
                    _Leitura.MostrarFrequenciaVales = true;
                }
            }
            else
            {
                _Leitura.MostrarFrequenciaPicos = false;
                _Leitura.MostrarFrequenciaVales = false;
            }
        }

        /// <summary>
        /// Returns the state of the first child whose exact type is CheckBox, or false when there
        /// is none.
        /// </summary>
        private bool RetornarChecado(Panel Controle)
        {
            for (int i = 0; i < Controle.Controls.Count; i++)
            {
                if (Controle.Controls[i].GetType() == typeof(CheckBox)) return ((CheckBox)Controle.Controls[i]).Checked;
            }
            return false;
        }
        
        /// <summary>
        /// For each checked row, finds the topmost unchecked row above it and swaps their Top
        /// values. Rows at 5, 29, 53, 77 and 101 with only 77 checked put that row at 5 and the
        /// former top row at 77. After one pass, every checked row sits above every unchecked one,
        /// because each swap moves an unchecked row only downward.
        /// </summary>
        private void Reposicionar()
        {
            for (int i = 0; i < panel1.Controls.Count; i++)
            {
                Panel pai = (Panel)panel1.Controls[i];
                if (RetornarChecado(pai))
                {
                    Panel menor = pai;
                    for (int j = 0; j < panel1.Controls.Count; j++)
                    {
                        if ((panel1.Controls[j].Top < menor.Top) &&
                            (!RetornarChecado((Panel)panel1.Controls[j])))
                            menor = (Panel)panel1.Controls[j];
                    }

                    if (menor != pai)
                    {
                        int aux = pai.Top;
                        pai.Top = menor.Top;
                        menor.Top = aux;
                    }
                }
            }
        }

        /// <summary>
        /// The chained assignment clears all six flags, so no display flag stays set after the
        /// window closes.
        /// </summary>
        private void frmValoresInstantaneos_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_Leitura != null)
            {
                _Leitura.MostrarPico =
                    _Leitura.MostrarVale =
                    _Leitura.MostrarPressaoMedia =
                    _Leitura.MostrarAmplitude =
                    _Leitura.MostrarFrequenciaPicos =
                    _Leitura.MostrarFrequenciaVales = false;
            }
        }

        /// <summary>
        /// Releases the components container, if any, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out five 23-pixel rows at Tops 5, 29, 53, 77 and 101 and wires the event handlers.
        /// The panel1 Controls order (pVale, pPico, pPressaoMedia, pAmplitude, pFrequencia) is the
        /// order Reposicionar scans.
        /// </summary>
        private void InitializeComponent()
        {
            this.chPico = new System.Windows.Forms.CheckBox();
            this.tValorPico = new System.Windows.Forms.TextBox();
            this.tValorVale = new System.Windows.Forms.TextBox();
            this.tValorPressaoMedia = new System.Windows.Forms.TextBox();
            this.tValorAmplitude = new System.Windows.Forms.TextBox();
            this.chVale = new System.Windows.Forms.CheckBox();
            this.chPressaoMedia = new System.Windows.Forms.CheckBox();
            this.chAmplitude = new System.Windows.Forms.CheckBox();
            this.chFrequencia = new System.Windows.Forms.CheckBox();
            this.tValorFrequencia = new System.Windows.Forms.TextBox();
            this.bConfiguracao = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pVale = new System.Windows.Forms.Panel();
            this.pPico = new System.Windows.Forms.Panel();
            this.pPressaoMedia = new System.Windows.Forms.Panel();
            this.pAmplitude = new System.Windows.Forms.Panel();
            this.pFrequencia = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.pVale.SuspendLayout();
            this.pPico.SuspendLayout();
            this.pPressaoMedia.SuspendLayout();
            this.pAmplitude.SuspendLayout();
            this.pFrequencia.SuspendLayout();
            this.SuspendLayout();
            // 
            // chPico
            // 
            this.chPico.AutoSize = true;
            this.chPico.Location = new System.Drawing.Point(3, 3);
            this.chPico.Name = "chPico";
            this.chPico.Size = new System.Drawing.Size(80, 17);
            this.chPico.TabIndex = 0;
            this.chPico.Text = "checkBox1";
            this.chPico.UseVisualStyleBackColor = true;
            this.chPico.CheckedChanged += new System.EventHandler(this.chPico_CheckedChanged);
            // 
            // tValorPico
            // 
            this.tValorPico.Location = new System.Drawing.Point(139, 0);
            this.tValorPico.Name = "tValorPico";
            this.tValorPico.ReadOnly = true;
            this.tValorPico.Size = new System.Drawing.Size(75, 20);
            this.tValorPico.TabIndex = 1;
            this.tValorPico.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tValorVale
            // 
            this.tValorVale.Location = new System.Drawing.Point(139, 1);
            this.tValorVale.Name = "tValorVale";
            this.tValorVale.ReadOnly = true;
            this.tValorVale.Size = new System.Drawing.Size(75, 20);
            this.tValorVale.TabIndex = 1;
            this.tValorVale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tValorPressaoMedia
            // 
            this.tValorPressaoMedia.Location = new System.Drawing.Point(139, 1);
            this.tValorPressaoMedia.Name = "tValorPressaoMedia";
            this.tValorPressaoMedia.ReadOnly = true;
            this.tValorPressaoMedia.Size = new System.Drawing.Size(75, 20);
            this.tValorPressaoMedia.TabIndex = 1;
            this.tValorPressaoMedia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tValorAmplitude
            // 
            this.tValorAmplitude.Location = new System.Drawing.Point(140, 1);
            this.tValorAmplitude.Name = "tValorAmplitude";
            this.tValorAmplitude.ReadOnly = true;
            this.tValorAmplitude.Size = new System.Drawing.Size(75, 20);
            this.tValorAmplitude.TabIndex = 1;
            this.tValorAmplitude.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chVale
            // 
            this.chVale.AutoSize = true;
            this.chVale.Location = new System.Drawing.Point(3, 3);
            this.chVale.Name = "chVale";
            this.chVale.Size = new System.Drawing.Size(80, 17);
            this.chVale.TabIndex = 0;
            this.chVale.Text = "checkBox1";
            this.chVale.UseVisualStyleBackColor = true;
            this.chVale.CheckedChanged += new System.EventHandler(this.chVale_CheckedChanged);
            // 
            // chPressaoMedia
            // 
            this.chPressaoMedia.AutoSize = true;
            this.chPressaoMedia.Location = new System.Drawing.Point(3, 3);
            this.chPressaoMedia.Name = "chPressaoMedia";
            this.chPressaoMedia.Size = new System.Drawing.Size(80, 17);
            this.chPressaoMedia.TabIndex = 0;
            this.chPressaoMedia.Text = "checkBox1";
            this.chPressaoMedia.UseVisualStyleBackColor = true;
            this.chPressaoMedia.CheckedChanged += new System.EventHandler(this.chPressaoMedia_CheckedChanged);
            // 
            // chAmplitude
            // 
            this.chAmplitude.AutoSize = true;
            this.chAmplitude.Location = new System.Drawing.Point(4, 3);
            this.chAmplitude.Name = "chAmplitude";
            this.chAmplitude.Size = new System.Drawing.Size(80, 17);
            this.chAmplitude.TabIndex = 0;
            this.chAmplitude.Text = "checkBox1";
            this.chAmplitude.UseVisualStyleBackColor = true;
            this.chAmplitude.CheckedChanged += new System.EventHandler(this.chAmplitude_CheckedChanged);
            // 
            // chFrequencia
            // 
            this.chFrequencia.AutoSize = true;
            this.chFrequencia.Location = new System.Drawing.Point(3, 3);
            this.chFrequencia.Name = "chFrequencia";
            this.chFrequencia.Size = new System.Drawing.Size(80, 17);
            this.chFrequencia.TabIndex = 0;
            this.chFrequencia.Text = "checkBox1";
            this.chFrequencia.UseVisualStyleBackColor = true;
            this.chFrequencia.CheckedChanged += new System.EventHandler(this.chFrequencia_CheckedChanged);
            // 
            // tValorFrequencia
            // 
            this.tValorFrequencia.Location = new System.Drawing.Point(139, 1);
            this.tValorFrequencia.Name = "tValorFrequencia";
            this.tValorFrequencia.ReadOnly = true;
            this.tValorFrequencia.Size = new System.Drawing.Size(75, 20);
            this.tValorFrequencia.TabIndex = 1;
            this.tValorFrequencia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // bConfiguracao
            // 
            this.bConfiguracao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bConfiguracao.Location = new System.Drawing.Point(12, 131);
            this.bConfiguracao.Name = "bConfiguracao";
            this.bConfiguracao.Size = new System.Drawing.Size(80, 23);
            this.bConfiguracao.TabIndex = 2;
            this.bConfiguracao.Text = "Configuração";
            this.bConfiguracao.UseVisualStyleBackColor = true;
            this.bConfiguracao.Click += new System.EventHandler(this.bConfiguracao_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.pVale);
            this.panel1.Controls.Add(this.pPico);
            this.panel1.Controls.Add(this.pPressaoMedia);
            this.panel1.Controls.Add(this.pAmplitude);
            this.panel1.Controls.Add(this.pFrequencia);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 125);
            this.panel1.TabIndex = 3;
            // 
            // pVale
            // 
            this.pVale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pVale.Controls.Add(this.chVale);
            this.pVale.Controls.Add(this.tValorVale);
            this.pVale.Location = new System.Drawing.Point(0, 29);
            this.pVale.Name = "pVale";
            this.pVale.Size = new System.Drawing.Size(240, 23);
            this.pVale.TabIndex = 6;
            // 
            // pPico
            // 
            this.pPico.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pPico.Controls.Add(this.chPico);
            this.pPico.Controls.Add(this.tValorPico);
            this.pPico.Location = new System.Drawing.Point(0, 5);
            this.pPico.Name = "pPico";
            this.pPico.Size = new System.Drawing.Size(240, 23);
            this.pPico.TabIndex = 5;
            // 
            // pPressaoMedia
            // 
            this.pPressaoMedia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pPressaoMedia.Controls.Add(this.chPressaoMedia);
            this.pPressaoMedia.Controls.Add(this.tValorPressaoMedia);
            this.pPressaoMedia.Location = new System.Drawing.Point(0, 101);
            this.pPressaoMedia.Name = "pPressaoMedia";
            this.pPressaoMedia.Size = new System.Drawing.Size(240, 23);
            this.pPressaoMedia.TabIndex = 4;
            // 
            // pAmplitude
            // 
            this.pAmplitude.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pAmplitude.Controls.Add(this.chAmplitude);
            this.pAmplitude.Controls.Add(this.tValorAmplitude);
            this.pAmplitude.Location = new System.Drawing.Point(0, 53);
            this.pAmplitude.Name = "pAmplitude";
            this.pAmplitude.Size = new System.Drawing.Size(240, 23);
            this.pAmplitude.TabIndex = 3;
            // 
            // pFrequencia
            // 
            this.pFrequencia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pFrequencia.Controls.Add(this.tValorFrequencia);
            this.pFrequencia.Controls.Add(this.chFrequencia);
            this.pFrequencia.Location = new System.Drawing.Point(0, 77);
            this.pFrequencia.Name = "pFrequencia";
            this.pFrequencia.Size = new System.Drawing.Size(240, 23);
            this.pFrequencia.TabIndex = 2;
            // 
            // frmValoresInstantaneos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(249, 158);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.bConfiguracao);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(257, 90);
            this.Name = "frmValoresInstantaneos";
            this.Text = "ValoresInstantaneos";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmValoresInstantaneos_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmValoresInstantaneos_FormClosing);
            this.panel1.ResumeLayout(false);
            this.pVale.ResumeLayout(false);
            this.pVale.PerformLayout();
            this.pPico.ResumeLayout(false);
            this.pPico.PerformLayout();
            this.pPressaoMedia.ResumeLayout(false);
            this.pPressaoMedia.PerformLayout();
            this.pAmplitude.ResumeLayout(false);
            this.pAmplitude.PerformLayout();
            this.pFrequencia.ResumeLayout(false);
            this.pFrequencia.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Edits a chart's colors, line style, drawing scheme and scales on a clone of the configuration it
 * receives. The constructor fills the color list from the e_Propriedades enum names, with
 * underscores turned into spaces. It fills both combos with display names and clamps the two
 * scales into the spinners' ranges. The owner-drawn list and the color button both map a list
 * entry back to its property through ParsePropriedades, then read or write that color on the
 * clone. OK copies the combo and spinner values into the clone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SELLENO.Classes_Config;
using SELLENO.Classes_Gerais;
using XNAPlot;

namespace SELLENO.Formularios.Ferramentas.Configuracoes
{
    /// <summary>
    /// Aparência do gráfico de uma saída: cores, traçado, modo de plotagem e escalas. Trabalha
    /// numa cópia da configuração recebida, devolvida em Configuracao.
    /// </summary>
    internal partial class ConfigGrafico : Form
    {
        private DadosConfigGrafico _Configuracao;

        /// <param name="config">Configuração atual do gráfico; não é alterada.</param>
        public ConfigGrafico(DadosConfigGrafico config)
        {
            InitializeComponent();
            // Working on a clone means Cancel leaves the caller's object exactly as it was passed
            // in.
            _Configuracao = config.Clone();

            foreach (DadosConfigGrafico.e_Propriedades lPropriedade in Enum.GetValues(typeof(DadosConfigGrafico.e_Propriedades)))
            {
                // These display names must map back through ParsePropriedades, because DrawItem
                // and bCor_Click both parse them.
                lbCores.Items.Add(lPropriedade.ToString().Replace("_", " "));
            }

            cTracado.Items.Add(UsoGeral.RetornarNomeTracado(DrawType.Lines));
            cTracado.Items.Add(UsoGeral.RetornarNomeTracado(DrawType.Dots));
            cTracado.Text = UsoGeral.RetornarNomeTracado(_Configuracao.Tracado);

            cPlotagem.Items.Add(UsoGeral.RetornarModoPlotagem(DrawScheme.LineLastPoint));
            cPlotagem.Items.Add(UsoGeral.RetornarModoPlotagem(DrawScheme.CompleteLine));
            cPlotagem.Items.Add(UsoGeral.RetornarModoPlotagem(DrawScheme.FocusSignal));
            cPlotagem.Text = UsoGeral.RetornarModoPlotagem(_Configuracao.ModoPlotagem);

            // Setting a value outside Minimum and Maximum throws, so it is clamped first: an
            // EscalaX of 0 becomes 1, and 5,000,000 becomes 3,600,000.
            nudEscalaX.Value = Math.Min(nudEscalaX.Maximum, Math.Max(nudEscalaX.Minimum, (decimal)_Configuracao.EscalaX));
            // The lower bound here is 0.001, so an EscalaY of 0.0001 is shown as 0.001.
            nudEscalaY.Value = Math.Min(nudEscalaY.Maximum, Math.Max(nudEscalaY.Minimum, (decimal)_Configuracao.EscalaY));
        }

        /// <summary>
        /// A configuração editada; vale quando a tela fecha com OK.
        /// </summary>
        public DadosConfigGrafico Configuracao
        {
            get { return _Configuracao; }
        }

        /// <summary>
        /// Desenha cada propriedade com um quadro da sua cor à esquerda do nome.
        /// </summary>
        private void lbCores_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The list can ask to draw with index -1, when there is no item to paint.
            if (e.Index < 0)
            {
                return;
            }
            e.DrawBackground();
            string lNome = lbCores.Items[e.Index].ToString();
            // The swatch is twice the item height wide: with ItemHeight 16 it is 32 by 12 pixels,
            // inset 2 pixels.
            Rectangle lQuadro = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Height * 2, e.Bounds.Height - 4);
            using (SolidBrush lPincel = new SolidBrush(_Configuracao.GetPropriedade(_Configuracao.ParsePropriedades(lNome))))
            {
                e.Graphics.FillRectangle(lPincel, lQuadro);
            }
            e.Graphics.DrawRectangle(Pens.Black, lQuadro);
            using (SolidBrush lTexto = new SolidBrush(e.ForeColor))
            {
                e.Graphics.DrawString(lNome, e.Font, lTexto, lQuadro.Right + 4, e.Bounds.Y);
            }
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Troca a cor da propriedade selecionada.
        /// </summary>
        private void bCor_Click(object sender, EventArgs e)
        {
            // With nothing selected, lbCores.Text would not name any property.
            if (lbCores.SelectedIndex < 0)
            {
                return;
            }
            DadosConfigGrafico.e_Propriedades lPropriedade = _Configuracao.ParsePropriedades(lbCores.Text);
            cdCor.Color = _Configuracao.GetPropriedade(lPropriedade);
            if (cdCor.ShowDialog(this) == DialogResult.OK)
            {
                _Configuracao.SetarPropriedades(lPropriedade, cdCor.Color);
                // Forces DrawItem to run again so the swatch shows the new color.
                lbCores.Invalidate();
            }
        }

        private void lbCores_DoubleClick(object sender, EventArgs e)
        {
            bCor_Click(sender, e);
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            _Configuracao.Tracado = UsoGeral.RetornarTracado(cTracado.Text);
            _Configuracao.ModoPlotagem = UsoGeral.RetornarModoPlotagem(cPlotagem.Text);
            _Configuracao.EscalaX = (double)nudEscalaX.Value;
            _Configuracao.EscalaY = (double)nudEscalaY.Value;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bCancelar_Click(object sender, EventArgs e)
        {
            // Colors already changed in the clone stay there, so the caller must check
            // DialogResult before using Configuracao.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}

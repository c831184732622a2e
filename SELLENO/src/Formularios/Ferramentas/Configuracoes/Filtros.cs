using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELLENO.Formularios.Ferramentas.Configuracoes
{
    /// <summary>
    /// Editor dos filtros de um ou mais traçados: passa baixa, passa alta, passa faixa, corta
    /// faixa e média móvel, com seus valores. Cada traçado é editado numa cópia, e as cópias só
    /// são gravadas na coleção recebida no OK.
    /// </summary>
    partial class Filtros : Form
    {
        private ColecaoFiltros _ColecFiltros;
        private Classes_Config.DadosFiltro[] _Copias;
        /// <summary>
        /// Posição, na coleção, do traçado mostrado nos controles; -1 antes do primeiro.
        /// </summary>
        private int _Atual = -1;

        /// <param name="colecao">Filtros dos traçados, um por entrada.</param>
        public Filtros(ColecaoFiltros colecao)
        {
            InitializeComponent();
            _ColecFiltros = colecao;
            _Copias = new Classes_Config.DadosFiltro[colecao.Count];
            for (int i = 0; i < colecao.Count; i++)
            {
                _Copias[i] = colecao[i].Clone();
                lbTracados.Items.Add(colecao[i].Nome);
            }
            if (lbTracados.Items.Count > 0)
            {
                lbTracados.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Os filtros recebidos; depois de um OK, com os valores editados.
        /// </summary>
        public ColecaoFiltros ColecFiltros
        {
            get { return _ColecFiltros; }
        }

        /// <summary>
        /// Põe um valor num campo numérico, limitado aos extremos do campo.
        /// </summary>
        private static void Ajustar(NumericUpDown Campo, float Valor)
        {
            decimal lValor = (decimal)Valor;
            Campo.Value = Math.Min(Campo.Maximum, Math.Max(Campo.Minimum, lValor));
        }

        /// <summary>
        /// Mostra nos controles a cópia do traçado Indice.
        /// </summary>
        private void Mostrar(int Indice)
        {
            Classes_Config.DadosFiltro lFiltro = _Copias[Indice];
            chkPassaBaixa.Checked = lFiltro.PassaBaixa;
            Ajustar(nudPassaBaixa, lFiltro.ValorPB);
            chkPassaAlta.Checked = lFiltro.PassaAlta;
            Ajustar(nudPassaAlta, lFiltro.ValorPA);
            chkPassaFaixa.Checked = lFiltro.PassaFaixa;
            Ajustar(nudPassaFaixaLow, lFiltro.ValorPassaFaixaLow);
            Ajustar(nudPassaFaixaHigh, lFiltro.ValorPassaFaixaHigh);
            chkCortaFaixa.Checked = lFiltro.CortaFaixa;
            Ajustar(nudCortaFaixaLow, lFiltro.ValorCortaFaixaLow);
            Ajustar(nudCortaFaixaHigh, lFiltro.ValorCortaFaixaHigh);
            chkMedia.Checked = lFiltro.Media;
            Ajustar(nudPontosMedia, lFiltro.PontosMedia);
            HabilitarValores();
        }

        /// <summary>
        /// Guarda os controles na cópia do traçado Indice.
        /// </summary>
        private void Guardar(int Indice)
        {
            Classes_Config.DadosFiltro lFiltro = _Copias[Indice];
            lFiltro.PassaBaixa = chkPassaBaixa.Checked;
            lFiltro.ValorPB = (float)nudPassaBaixa.Value;
            lFiltro.PassaAlta = chkPassaAlta.Checked;
            lFiltro.ValorPA = (float)nudPassaAlta.Value;
            lFiltro.PassaFaixa = chkPassaFaixa.Checked;
            lFiltro.ValorPassaFaixaLow = (float)nudPassaFaixaLow.Value;
            lFiltro.ValorPassaFaixaHigh = (float)nudPassaFaixaHigh.Value;
            lFiltro.CortaFaixa = chkCortaFaixa.Checked;
            lFiltro.ValorCortaFaixaLow = (float)nudCortaFaixaLow.Value;
            lFiltro.ValorCortaFaixaHigh = (float)nudCortaFaixaHigh.Value;
            lFiltro.Media = chkMedia.Checked;
            lFiltro.PontosMedia = (int)nudPontosMedia.Value;
        }

        /// <summary>
        /// Só os valores dos filtros marcados ficam editáveis.
        /// </summary>
        private void HabilitarValores()
        {
            nudPassaBaixa.Enabled = chkPassaBaixa.Checked;
            nudPassaAlta.Enabled = chkPassaAlta.Checked;
            nudPassaFaixaLow.Enabled = nudPassaFaixaHigh.Enabled = chkPassaFaixa.Checked;
            nudCortaFaixaLow.Enabled = nudCortaFaixaHigh.Enabled = chkCortaFaixa.Checked;
            nudPontosMedia.Enabled = chkMedia.Checked;
        }

        private void chkFiltro_CheckedChanged(object sender, EventArgs e)
        {
            HabilitarValores();
        }

        private void lbTracados_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbTracados.SelectedIndex < 0 || lbTracados.SelectedIndex == _Atual)
            {
                return;
            }
            if (_Atual >= 0)
            {
                Guardar(_Atual);
            }
            _Atual = lbTracados.SelectedIndex;
            Mostrar(_Atual);
        }

        /// <summary>
        /// Escreve cada traçado na cor dele; sem cor, na cor do texto da lista.
        /// </summary>
        private void lbTracados_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;
            }
            e.DrawBackground();
            Color lCor = _ColecFiltros[e.Index].Cor;
            if (lCor.IsEmpty || (e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                lCor = e.ForeColor;
            }
            using (SolidBrush lPincel = new SolidBrush(lCor))
            {
                e.Graphics.DrawString(lbTracados.Items[e.Index].ToString(), e.Font, lPincel, e.Bounds);
            }
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Grava as cópias editadas nos filtros da coleção.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            if (_Atual >= 0)
            {
                Guardar(_Atual);
            }
            for (int i = 0; i < _Copias.Length; i++)
            {
                _Copias[i].CopyTo(_ColecFiltros[i]);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}

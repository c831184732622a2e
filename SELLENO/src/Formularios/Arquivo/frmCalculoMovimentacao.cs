/*
 * Builds a table of hourly movement sums for each channel of an opened file and lets the user copy
 * it as tab-separated text. On Shown, unless rows were already added, Calcular passes each
 * channel's samples through a Butterworth high-pass filter, zeroes values inside a dead band of
 * ±_ValorCorte and sums what is left, as absolute values, per clock hour. Each run of 24 hourly
 * sums becomes one list row, after columns for the file name, the channel and the date.
 * EscreverEstatus and AdicionarItem switch to the UI thread with Invoke when called from another
 * thread, and the status strip shows overall and per-channel progress.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SELLENO.Classes_Gerais.AbrirArquivos;
using NationalInstruments.Analysis.Dsp.Filters;

namespace SELLENO.Formularios.Arquivo
{
    internal class frmCalculoMovimentacao : System.Windows.Forms.Form
    {
        #region "Variáveis"
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
		private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar2;
		private System.Windows.Forms.Button bCopiar;
		private System.Windows.Forms.Button bVoltar;
        /// <summary>
        /// Channels to process; when null, Calcular shows an error and stops.
        /// </summary>
        private SELLENO.Classes_Gerais.AbrirArquivos.Canais _Dados;
        private System.Windows.Forms.ListView listView1;
        /// <summary>
        /// Half-width of the dead band: filtered values from -0.599 to 0.599 count as no movement.
        /// </summary>
        private double _ValorCorte = 0.599;
        /// <summary>
        /// Holds only the last path segment; it is written into the first row of each channel.
        /// </summary>
        private string _NomeArquivo = "";
        #endregion
        #region "Construtor"
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar2 = new System.Windows.Forms.ToolStripProgressBar();
            this.bCopiar = new System.Windows.Forms.Button();
            this.bVoltar = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Resultados:";
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(12, 25);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(746, 491);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1,
            this.toolStripStatusLabel2,
            this.toolStripProgressBar2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 548);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(770, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(118, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(118, 17);
            this.toolStripStatusLabel2.Text = "toolStripStatusLabel2";
            // 
            // toolStripProgressBar2
            // 
            this.toolStripProgressBar2.Name = "toolStripProgressBar2";
            this.toolStripProgressBar2.Size = new System.Drawing.Size(100, 16);
            // 
            // bCopiar
            // 
            this.bCopiar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bCopiar.Location = new System.Drawing.Point(12, 522);
            this.bCopiar.Name = "bCopiar";
            this.bCopiar.Size = new System.Drawing.Size(75, 23);
            this.bCopiar.TabIndex = 3;
            this.bCopiar.Text = "Copiar";
            this.bCopiar.UseVisualStyleBackColor = true;
            this.bCopiar.Click += new System.EventHandler(this.bCopiar_Click);
            // 
            // bVoltar
            // 
            this.bVoltar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bVoltar.Location = new System.Drawing.Point(683, 522);
            this.bVoltar.Name = "bVoltar";
            this.bVoltar.Size = new System.Drawing.Size(75, 23);
            this.bVoltar.TabIndex = 4;
            this.bVoltar.Text = "Voltar";
            this.bVoltar.UseVisualStyleBackColor = true;
            this.bVoltar.Click += new System.EventHandler(this.bVoltar_Click);
            // 
            // frmCalculoMovimentacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(770, 570);
            this.Controls.Add(this.bVoltar);
            this.Controls.Add(this.bCopiar);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.label1);
            this.Name = "frmCalculoMovimentacao";
            this.Text = "Cálculo Movimentação";
            this.Shown += new System.EventHandler(this.frmCalculoMovimentacao_Shown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public frmCalculoMovimentacao()
        {
            InitializeComponent();
            // Columns are Arquivo, Canal, Data and one per hour from 00:00 to 23:00, 27 in all;
            // Calcular sizes each row array from this count, so the hour columns must stay in this
            // order and number 24.
            listView1.Columns.Add("Arquivo", 300);
            listView1.Columns.Add("Canal");
            listView1.Columns.Add("Data", 100);

            for (int i = 0; i < 24; i++)
            {
                listView1.Columns.Add(string.Format("{0:00}:00", i));
            }

            toolStripProgressBar1.Visible = false;
            toolStripProgressBar2.Visible = false;
        }

        public frmCalculoMovimentacao(SELLENO.Classes_Gerais.AbrirArquivos.Canais Dados, string CaminhoArquivo)
            : this()
        {
            _Dados = Dados;
            // Clears the designer placeholder texts on the status labels.
            EscreverEstatus("", "", 0, 0);
            _NomeArquivo = "Arquivo";
            if (CaminhoArquivo != null)
            {
                // Splits on backslash only; a path with no backslash stays whole, and "Arquivo" is
                // kept only when CaminhoArquivo is null.
                string[] s = CaminhoArquivo.Split(new string[] { "\\" }, StringSplitOptions.None);
                if (s.Length > 0)
                {
                    _NomeArquivo = s[s.Length - 1];
                }
            }
        }
        #endregion
        #region "Métodos"
        private delegate void d_Estatus(string TextoGeral, string TextoEspecifico, int Progressogeral, int ProgressoEspecifico);
        private delegate void d_ArrayString(string[] Texto);
        /// <summary>
        /// Values above 100 are clamped because the progress bars keep their default maximum of
        /// 100; Refresh repaints at once because Calcular runs from Shown and holds the UI thread
        /// while it works.
        /// </summary>
        private void EscreverEstatus(string TextoGeral, string TextoEspecifico, int Progressogeral, int ProgressoEspecifico)
        {
            if (this.InvokeRequired)
            {
                d_Estatus d = new d_Estatus(EscreverEstatus);
                this.Invoke(d, new object[] { TextoGeral, TextoEspecifico, Progressogeral, ProgressoEspecifico });
            }
            else
            {
                toolStripStatusLabel1.Text = TextoGeral;
                toolStripStatusLabel2.Text = TextoEspecifico;
                if (Progressogeral > 100)
                {
                    Progressogeral = 100;
                }
                if (ProgressoEspecifico > 100)
                {
                    ProgressoEspecifico = 100;
                }
                toolStripProgressBar1.Value = Progressogeral;
                toolStripProgressBar2.Value = ProgressoEspecifico;
                statusStrip1.Invalidate();
                statusStrip1.Refresh();
            }
        }

        /// <summary>
        /// Each array becomes one row, with the first element as the item text and the rest as
        /// subitems; rows added before the form is shown make Shown skip Calcular.
        /// </summary>
        public void AdicionarItem(string[] Itens)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new d_ArrayString(AdicionarItem), new object[] { Itens });
                return;
            }

            listView1.Items.Add(new ListViewItem(Itens));
            listView1.Refresh();
            listView1.Invalidate();

        }

        private void Calcular()
        {
            if (_Dados == null)
            {
                MessageBox.Show("Não foi possível efetuar os cálculos.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                EscreverEstatus("", "", 0, 0);
                return;
            }

            EscreverEstatus("Progressão Total: ", "", 0, 0);

            #region "Variaveis"
            NationalInstruments.Analysis.Dsp.Filters.ButterworthHighpassFilter bhf = null;
            DadosCanais data;

            ulong totalPontos;
            ulong totalPontosParcial = 0;
            ulong AtualPontos;
            ulong AtualPontosMax;
            ulong calculoTotalPontos;
            ulong calculoPontosAtual;
            List<float> listaFloat;
            double aux;
            double Somatorio;
            double timerinterval;
            DateTime Tempo;
            byte HoraAtual = 0;


            //Arrays que irão conter os valores a serem mostrados no listview
            List<double> Resultados = new List<double>();
            List<string> DatasHoras = new List<string>();

            int percTotal = 1;
            int percParcial = 0;

            #endregion

            #region "Cacular totais"
            // The total point count over all channels is the denominator for overall progress.
            totalPontos = 0;
            for (int canal = 0; canal < _Dados.Count; canal++)
            {
                totalPontos += Convert.ToUInt64(_Dados[canal].Pontos.Count);
            }
            #endregion

            #region "Defir os parâmetros iniciais"

            for (int canal = 0; canal < _Dados.Count; canal++)
            {
                data = _Dados[canal];
                listaFloat = data.Pontos;

                // Milliseconds added to Tempo for each processed sample, computed as 1 / Taxa *
                // 1000.
                timerinterval = (1 / data.Taxa * 1000);


                #region "Zerar/criar vars novamente"
                //necessário pois a cada laço de canal é necessário criar novamente as variáveis
                if (bhf != null) { bhf.Dispose(); bhf = null; }
                // A new filter is built for each channel from 3, the channel rate and 0.1, so one
                // channel's filter state does not carry into the next.
                bhf = new ButterworthHighpassFilter(3, data.Taxa, 0.1);

                Somatorio = 0;
                calculoPontosAtual = 0;
                AtualPontos = 0;

                // Start time with milliseconds dropped; the value of the first point is then added
                // to it as milliseconds.
                Tempo = new DateTime(data.DataEHoraInicio.Year, data.DataEHoraInicio.Month, data.DataEHoraInicio.Day, data.DataEHoraInicio.Hour, data.DataEHoraInicio.Minute, data.DataEHoraInicio.Second);
                
                HoraAtual = 0;
                percParcial = 0;

                Resultados.Clear();
                DatasHoras.Clear();

                if (data.Pontos.Count > 0)
                {
                    Tempo = Tempo.AddMilliseconds(data.Pontos[0]);
                }

                // Pads the hours from 00 up to the start hour with zero sums, so in the first row
                // the result index equals the hour of day; for example, a start at 08:15 adds
                // eight zeros for 00:00 to 07:00, all with the start date.
                while (HoraAtual != Tempo.Hour) //preencher com zero as horas anteriores ao início
                {
                    HoraAtual++;

                    Resultados.Add(0);
                    DatasHoras.Add(Tempo.ToString("dd/MM/yyyy"));
                }




                calculoTotalPontos = Convert.ToUInt64(listaFloat.Count);
                // Progress is reported about once per 1% of the channel's points; with fewer than
                // 100 points this is 0 and every step reports.
                AtualPontosMax = Convert.ToUInt64(listaFloat.Count / 100);

                EscreverEstatus("Progressão total:", "Progressão Canal " + Convert.ToString(canal + 1), percTotal, percParcial);

                #endregion
                #endregion

                #region "Parâmetros de cálculo"


                // Only odd indices are read, one per step of 2, and each counter below advances by
                // 2 so progress still counts every point; each sample passes through the filter on
                // its own.
                for (int i = 1; i < listaFloat.Count; i += 2)
                {
                    aux = bhf.FilterData(new double[] { listaFloat[i] })[0];

                    // Dead band, then absolute value: with _ValorCorte at 0.599, -0.4 becomes 0,
                    // 0.7 stays 0.7 and -1.2 adds 1.2 to the hour's sum.
                    if (aux >= (_ValorCorte * -1) && aux <= _ValorCorte)
                    {
                        aux = 0;
                    }
                    if (aux < 0)
                    {
                        aux *= -1;
                    }

                    Somatorio += aux;
                    Tempo = Tempo.AddMilliseconds(timerinterval);
                    // An hour's sum is closed when the clock hour changes or at the final index;
                    // the date stored with it is taken from the new Tempo.
                    if (Tempo.Hour != HoraAtual || i == listaFloat.Count - 1) //mudou a hora
                    {
                        Resultados.Add(Somatorio);
                        HoraAtual = Convert.ToByte(Tempo.Hour);
                        Somatorio = 0;
                        DatasHoras.Add(Tempo.ToString("dd/MM/yyyy"));
                    }

                    AtualPontos += 2;
                    totalPontosParcial += 2;
                    calculoPontosAtual += 2;

                    if (AtualPontos >= AtualPontosMax)
                    {

                        // Integer division on point counts; for example, 5000 of 20000 points
                        // gives 25.
                        percTotal = Convert.ToInt32((totalPontosParcial * 100) / totalPontos);
                        percParcial = Convert.ToInt32((AtualPontos * 100) / calculoTotalPontos);
                        EscreverEstatus("Progressão total:", "Progressão Canal " + Convert.ToString(canal + 1), percTotal, percParcial);

                        AtualPontos = 0;

                    }
                }

                EscreverEstatus("Progressão total:", "Progressão Canal: " + Convert.ToString(canal + 1), percTotal, 100);

                // One row array, sized to the column count, is reused: every 24 results the
                // previous row is added, the array is refilled with "0.00", the file name and
                // channel number go only into the channel's first row, and the date comes from the
                // result that starts the row.
                string[] items = new string[listView1.Columns.Count];
                int newindex = 0;
                for (int i = 0; i < Resultados.Count; i++)
                {
                    //adicionar na grade - cada dia em uma linha
                    if (i % 24 == 0)
                    {
                        if (i != 0)
                        {
                            AdicionarItem(items);
                        }

                        for (int j = 0; j < items.Length; j++)
                            items[j] = Convert.ToSingle(0).ToString("0.00");


                        if (i == 0)
                        {
                            items[0] = _NomeArquivo;
                            items[1] = (canal + 1).ToString();
                        }
                        else
                        {
                            items[0] = "";
                            items[1] = "";
                        }

                        items[2] = DatasHoras[i];

                        newindex = 3;
                    }
                    items[newindex++] = Resultados[i].ToString("0.00");
                }

                //completar com 0 as horas restantes
                if (newindex > 3)
                {
                    while (newindex < items.Length)
                        items[newindex++] = Convert.ToSingle(0).ToString("0.00");

                    AdicionarItem(items);
                }

            }
            #endregion

            bCopiar.Enabled = true;
            EscreverEstatus("", "", 0, 0);
            MessageBox.Show("Cálculos concluídos com êxito", "Calculado", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
        #region "Eventos"
        private void frmCalculoMovimentacao_Shown(object sender, EventArgs e)
        {
            // Rows already given through AdicionarItem (the viewer's movement results) are shown
            // as they are; otherwise the table is calculated from the file's channels.
            if (listView1.Items.Count == 0)
            {
                Calcular();
            }
        }
        private void bVoltar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Builds a header line of column titles, then one line per row, with cells joined by tabs;
        /// each row must have a subitem for every column, as the rows built by Calcular do.
        /// </summary>
        private void bCopiar_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < listView1.Columns.Count; i++)
            {
                if (i > 0)
                {
                    sb.Append("\t");
                }
                sb.Append(listView1.Columns[i].Text);
            }
            sb.AppendLine();

            for (int i = 0; i < listView1.Items.Count; i++)
            {
                for (int j = 0; j < listView1.Columns.Count; j++)
                {
                    if (j > 0)
                    {
                        sb.Append("\t");
                    }


                    sb.Append(listView1.Items[i].SubItems[j].Text);
                }
                sb.AppendLine();
            }
            Clipboard.SetText(sb.ToString());

            MessageBox.Show("Dados copiados para a área de transferência.", "Copiar", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
    }
}

/*
 * Shows the gas analyser readings in a table, with one row per moment in time and one column per
 * chart. The constructor that takes a chart collection picks the matching charts, gives each its
 * own column and registers a callback on it. Closing the form removes those callbacks. Each value
 * that arrives is moved to the UI thread and placed in the column whose Tag is its chart. GetItem
 * then finds a row close enough in time or adds a new one, stamped with the belt speed and angle
 * last passed in.
 */
using SELLENO.Comunicacao.Leitura;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SELLENO.Formularios.Aquisicao
{
    internal class frmResultadoGas : Form
    {
        /// <summary>
        /// Stays null with the parameterless constructor, and then no columns or callbacks are set
        /// up.
        /// </summary>
        SELLENO.Comunicacao.Leitura.Colecao _Graficos = null;
        /// <summary>
        /// Holds the time of each row, and its indexes match listView1.Items.
        /// </summary>
        List<float> _Tempos = new List<float>(18000);
        /// <summary>
        /// Index of the newest row, or -1 while the table is empty.
        /// </summary>
        int _LastIndex = -1;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.CheckBox checkBox1;

        /// <summary>
        /// Only rows created after AtualizarDadosEsteira is called get the new speed and angle.
        /// Older rows keep their text.
        /// </summary>
        string _VelocidadeEsteira = "";
        string _AnguloEsteira = "";
        /// <summary>
        /// Starts at -1000 so that a first reading at time 0 or later can create a row.
        /// </summary>
        float _LastTime = -1000;

        public frmResultadoGas()
        {
            InitializeComponent();
        }

        public frmResultadoGas(Colecao Graficos)
            : this()
        {
            _Graficos = Graficos;
            CriarVinculo(false);

        }

        private void frmResultadoGas_FormClosing(object sender, FormClosingEventArgs e)
        {
            CriarVinculo(true);
        }

        public void AtualizarDadosEsteira(string Velocidade, string Angulo)
        {
            _AnguloEsteira = Angulo;
            _VelocidadeEsteira = Velocidade;
        }

        private void CriarVinculo(bool RemoverVinculo)
        {
            if (_Graficos != null)
            {
                listView1.Columns.Add("Tempo");
                listView1.Columns.Add("Velocidade");
                listView1.Columns.Add("Ângulo");

                for (int i = 0; i < _Graficos.Count; i++)
                {
                    // A chart is included when its communication type starts with "hidgas", in any
                    // letter case, or when its calculation is calculo8 or calculo9.
                    if (_Graficos[i].DadosPlotagem.TipoComunicacao.ToString().ToLower().StartsWith("hidgas") || _Graficos[i].DadosPlotagem.Calculo == "calculo8" || _Graficos[i].DadosPlotagem.Calculo == "calculo9")
                    {
                        if (!RemoverVinculo)
                        {
                            _Graficos[i].SetValorProcessadoCallback(AtualizandoValores);
                            listView1.Columns.Add(_Graficos[i].DadosPlotagem.ConfigGrafico.Titulo);
                            // The Tag links the column to its chart. AtualizandoValores matches
                            // the sender by reference against this Tag.
                            listView1.Columns[listView1.Columns.Count - 1].Tag = _Graficos[i];
                        }
                        else
                        {
                            _Graficos[i].SetValorProcessadoCallback(null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scans from the newest row back to row 0 for a time within ±10. The loop does not stop at
        /// a match, so the lowest matching index is the one returned.
        /// </summary>
        private ListViewItem GetItem(float Tempo)
        {
            ListViewItem Item = null;

            if (_LastIndex >= 0)
            {
                for (int i = _LastIndex; i >= 0; i--)
                {
                    if ((Tempo >= _Tempos[i] - 10) && (Tempo <= _Tempos[i] + 10))
                    {
                        Item = listView1.Items[i];
                    }
                }
            }

            if (Item == null)
            {
                // A new row needs at least 1000 after the last one. Starting from -1000, time 0
                // creates a row and time 5 reuses it within ±10. Time 500 gives null, so its value
                // is dropped. Time 1000 creates the next row.
                if (Tempo - 1000 >= _LastTime)
                {
                    Item = new ListViewItem(new string[] { Tempo.ToString("0"), _VelocidadeEsteira, _AnguloEsteira });
                    // Pads the row to the column count so that AtualizandoValores can write
                    // SubItems[i] for any chart column.
                    while (Item.SubItems.Count < listView1.Columns.Count)
                    {
                        Item.SubItems.Add("");
                    }
                    _Tempos.Add(Tempo);
                    _LastIndex++;
                    AdicionarItem(Item);
                    _LastTime = Tempo;
                }
            }

            return Item;
        }


        private delegate void d_ListViewItem(ListViewItem Item);
        /// <summary>
        /// Calls itself again through Invoke when reached off the UI thread, so the ListView is
        /// changed only on the thread that owns it.
        /// </summary>
        private void AdicionarItem(ListViewItem Item)
        {
            if (this.InvokeRequired)
            {
                d_ListViewItem d = new d_ListViewItem(AdicionarItem);
                this.Invoke(d, Item);
                return;
            }

            listView1.Items.Add(Item);

            // The box starts checked, so the table scrolls to each new row by default.
            if (checkBox1.Checked)
            {
                Item.EnsureVisible();
            }
        }

        private void AtualizandoValores(object sender, float Tempo, float Valor)
        {
            if (this.InvokeRequired)
            {
                Comunicacao.Leitura.Base.d_ValorProcessado d = AtualizandoValores;
                this.Invoke(d, sender, Tempo, Valor);
                return;
            }

            lock (this)
            {
                for (int i = 0; i < listView1.Columns.Count; i++)
                {
                    if (listView1.Columns[i].Tag == sender)
                    {

                        ListViewItem Item = GetItem(Tempo);
                        // A reading that is not near an existing row and too soon for a new one is
                        // not shown.
                        if (Item == null) break;

                        Item.SubItems[i].Text = Valor.ToString("0.00");
                        break;
                    }
                }
            }


        }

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
            this.listView1 = new System.Windows.Forms.ListView();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Location = new System.Drawing.Point(12, 12);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(649, 352);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(12, 370);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(172, 17);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "Mostrar último valor adicionado";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // frmResultadoGas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(673, 399);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.listView1);
            this.Name = "frmResultadoGas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tabela de resultados do analisador de gases";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmResultadoGas_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Loads, edits, validates and saves the plot configuration held in _Plotagem. Each entry is
 * mirrored in one row of lista1, and NovoItemPlotagem builds each row's eight controls in a fixed
 * column order that every other method indexes by position: 0 config button, 1 graph, 2 origin, 3
 * channel, 4 calculation, 5 rate, 6 filter button, 7 unit. CarregarConfigPlotagem reads a file
 * into _Plotagem and pushes the values into those controls, and SalvarPlotagem reads the row texts
 * back, turning localized text into stored keys before writing. GerarCanais rebuilds a row's
 * channel list from its origin, using lvListaInterfaces, and enables or disables the calculation
 * and rate combos to match. The selection-change handlers keep dependent rows' rates in step and
 * set _ApagarCalibracao. The config and filter buttons hide this form while an editor is open and
 * copy its result into the selected row when it closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SELLENO.Classes_Config;
using Lista;
using SELLENO.Idiomas.Configuracoes;
using System.Data.OleDb;
using ICSharpCode.SharpZipLib.Zip;
using SELLENO.Classes_Gerais;

namespace SELLENO.Formularios.Ferramentas.Configuracoes
{
    partial class Configuracoes : Form
    {

        /// <summary>
        /// Fills the existing lista1 rows from the file at Caminho, so rows must already exist (see
        /// NovoItemPlotagem) before this runs; progress text from the loader goes to Escrever only
        /// while the load call is in progress.
        /// </summary>
        private void CarregarConfigPlotagem(string Caminho)
        {
            // Clearing first means entries from a previous load never survive into this one.
            _Plotagem.Clear();
            _Plotagem.EscreverEstatus = (UsoGeral.DelegateTextoHandler)Escrever;
            _Plotagem.Carregar(Caminho);
            _Plotagem.EscreverEstatus = null;
            Escrever(PegarMensagem("aplicandoconfigplotagem"));

            // Pads _Plotagem with default entries so that every lista1 row index is valid; e.g. a
            // file with 3 entries and 8 rows gets 5 blank ones.
            while (_Plotagem.Count < lista1.Items.Count)
                _Plotagem.Add(new DadosPlotagem());

            // Rows whose graph column still shows the default "clique" text get a black config
            // button, so unset rows are drawn alike before values are applied.
            for (int x = 0; x < lista1.Items.Count; x++)
                if (lista1.Items[x].SubItems[1].Text == PegarMensagem("clique"))
                    lista1.Items[x].SubItems[0].Controle.BackColor = Color.Black;

            // Two passes over the same entries: b == 0 handles entries whose Calculo is null or
            // empty, b == 1 those with a calculation, so rows carrying a calculation are always
            // filled after all the others.
            for (int b = 0; b < 2; b++)
            {
                for (int i = 0; i < _Plotagem.Count; i++)
                {
                    if ((b == 0 && !string.IsNullOrEmpty(_Plotagem[i].Calculo)) || (b == 1 && string.IsNullOrEmpty(_Plotagem[i].Calculo)))
                        continue;

                    ctrlItens item = lista1.Items[i];
                    Button bConfig = (Button)item.SubItems[0].Controle;
                    ComboBox combo = (ComboBox)item.SubItems[1].Controle;
                    string s = "";
                    bool formatarGas = false;

                    // The button colour and its extra paint delegate both come from this entry's
                    // ConfigGrafico; xiConfig_FormClosed rebinds the delegate whenever that object
                    // is replaced.
                    bConfig.BackColor = _Plotagem[i].ConfigGrafico.CorTracado;
                    item.SubItems[0].DrawComplementar = new clListaUsoGeral.d_DrawComplementar(_Plotagem[i].ConfigGrafico.PintarBotão);

                    combo = (ComboBox)item.SubItems[1].Controle;
                    combo.SelectedIndex = _Plotagem[i].Grafico;
                    // Grafico 0 leaves the subitem at the default prompt text stored in
                    // TextoPadrao instead of the combo's first entry.
                    item.SubItems[1].Text = _Plotagem[i].Grafico > 0 ? combo.Text : item.SubItems[1].TextoPadrao;

                    if (_Plotagem[i].Origem != null)
                    {
                        combo = (ComboBox)item.SubItems[2].Controle;
                        s = _Plotagem[i].Origem;

                        // Origins stored as message keys (e.g. "origem3") are shown as their
                        // translated text inside square brackets; RetornarVariavelOrigem reverses
                        // this on save. Any other value is an interface name and is shown
                        // unchanged.
                        if (s.IndexOf("origem") > -1)
                            s = "[" + PegarMensagem(s) + "]";

                        combo.Text = s;
                        item.SubItems[2].Text = s;
                        // Finds the interface with this name (case-insensitive) whose type starts
                        // with "gas". The loop has no break, so if several match, the last one
                        // decides formatarGas.
                        for (int x = 0; x < lvListaInterfaces.Items.Count; x++)
                        {
                            if (lvListaInterfaces.Items[x].SubItems[2].Text.ToLower() == s.ToLower() && lvListaInterfaces.Items[x].SubItems[3].Text.ToLower().StartsWith("gas"))
                            {
                                s = lvListaInterfaces.Items[x].SubItems[4].Text;
                                int cont;
                                // The last two characters of the interface's column 4 are parsed
                                // as a number; e.g. a value ending in "07" gives 7 and turns gas
                                // formatting on, while a non-numeric ending gives 0 and turns it
                                // off.
                                if (!int.TryParse(s.Substring(s.Length - 2, 2), out cont))
                                    cont = 0;
                                formatarGas = (cont >= 5);
                            }
                        }
                    }

                    // Null rate, unit or origin leaves that combo at whatever the row already
                    // shows.
                    if (_Plotagem[i].Taxa != null)
                    {
                        combo = (ComboBox)item.SubItems[5].Controle;
                        combo.Text = _Plotagem[i].Taxa;
                        item.SubItems[5].Text = combo.Text;
                    }

                    // The filter button shows DadosFiltro.ToString(); xiFiltro_FormClosed
                    // refreshes this same text after editing.
                    Button fProc = (Button)item.SubItems[6].Controle;
                    fProc.Text = _Plotagem[i].Filtro.ToString();
                    item.SubItems[6].Text = fProc.Text;

                    if (_Plotagem[i].Unidade != null)
                    {
                        combo = (ComboBox)item.SubItems[7].Controle;
                        combo.Text = _Plotagem[i].Unidade;
                        item.SubItems[7].Text = combo.Text;
                    }

                    if (_Plotagem[i].Origem != null)
                    {
                        // GerarCanais clears and rebuilds the channel list for the origin, so it
                        // must run before the stored channel is restored below.
                        GerarCanais((ComboBox)item.SubItems[2].Controle, (ComboBox)item.SubItems[3].Controle, (ComboBox)item.SubItems[4].Controle, item.Index);
                        combo = (ComboBox)item.SubItems[3].Controle;
                        if (_Plotagem[i].Origem == "origem3")
                        {
                            // For origem3 the stored Canal is an index into the graph list. Values
                            // of 100 or more carry the +101 offset written by SalvarPlotagem, so
                            // "103" selects index 2. Smaller values are read as a 1-based index. A
                            // value of 0 or less restores no channel.
                            if (Convert.ToInt32(_Plotagem[i].Canal) - 1 >= 0)
                            {
                                // A leading empty entry would shift every index by one, so it is
                                // dropped before selecting.
                                if (combo.Items[0].ToString() == "")
                                    combo.Items.RemoveAt(0);

                                if (Convert.ToInt32(_Plotagem[i].Canal) >= 100)
                                {
                                    if (combo.Items.Count > Convert.ToInt32(_Plotagem[i].Canal) - 101)
                                        combo.SelectedIndex = Convert.ToInt32(_Plotagem[i].Canal) - 101;
                                }
                                else
                                {
                                    if (combo.Items.Count > Convert.ToInt32(_Plotagem[i].Canal) - 1)
                                        combo.SelectedIndex = Convert.ToInt32(_Plotagem[i].Canal) - 1;
                                }

                                item.SubItems[3].Text = combo.Items[combo.SelectedIndex].ToString();
                                // With the origem3 channel now set, the row's calculation combo is
                                // reloaded to match it.
                                CarregarComboCalculos2(item);
                            }
                        }
                        else if (formatarGas)
                        {
                            // If FormatarCanalGas throws, the error is swallowed and the channel
                            // keeps the selection GerarCanais made.
                            try
                            {
                                combo.Text = DadosInterface.FormatarCanalGas(_Plotagem[i].Canal);
                                item.SubItems[3].Text = combo.Text;
                            }
                            catch
                            { 
                            }
                        }
                        else
                        {
                            // For any other origin the stored channel text is put straight into
                            // the editable combo.
                            combo.Text = _Plotagem[i].Canal;
                            item.SubItems[3].Text = combo.Text;
                        }
                    }

                    if (_Plotagem[i].Calculo != null)
                    {
                        combo = (ComboBox)item.SubItems[4].Controle;
                        // An empty or whitespace calculation key keeps the combo's current text
                        // (GerarCanais may have set it), but that text is still copied into the
                        // subitem.
                        if (_Plotagem[i].Calculo.Trim() != "")
                            combo.Text = PegarMensagem(_Plotagem[i].Calculo);
                        item.SubItems[4].Text = combo.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Appends one empty row to lista1. The order of the SubItems.Add calls fixes the column
        /// indexes that every other method in this class depends on.
        /// </summary>
        private void NovoItemPlotagem()
        {
            Button bConfig = new Button();
            Button bFiltro = new Button();
            ComboBox cGrafico = new ComboBox();
            ComboBox cOrigem = new ComboBox();
            ComboBox cTipo = new ComboBox();
            ComboBox cCalculo = new ComboBox();
            ComboBox cTaxa = new ComboBox();
            ComboBox cUni = new ComboBox();

            // Origin, graph, calculation and channel are restricted to list choices; the rate and
            // unit combos keep the default editable style, so free text can be typed there.
            cOrigem.DropDownStyle = cGrafico.DropDownStyle = cCalculo.DropDownStyle = cTipo.DropDownStyle = ComboBoxStyle.DropDownList;
            bConfig.UseVisualStyleBackColor = bFiltro.UseVisualStyleBackColor = true;

            // Both buttons share one handler each for every row; the handlers find their row
            // through lista1.SelectedItems[0], not through sender.
            ctrlItens item = new ctrlItens();
            bConfig.Click += new EventHandler(xiConfig_Click);
            bFiltro.Click += new EventHandler(xiFiltro_Click);


            bFiltro.UseVisualStyleBackColor = true;
            bFiltro.FlatStyle = FlatStyle.Standard;
            bFiltro.BackColor = Color.FromName("Control");
            bFiltro.ForeColor = Color.FromName("ControlText");

            string s = Idiomas.Idiomas.RetornaMensagem("clique", typeof(Idiomas.Configuracoes.Mensagens));
            string[] uni = Unidades.RetornarUnidades();
            // An empty first entry lets the unit be left blank.
            cUni.Items.Add("");
            for (int x = 0; x < uni.Length; x++)
                cUni.Items.Add(uni[x]);

            
            // Column 1 starts with the translated "clique" prompt and also stores it as
            // TextoPadrao; CarregarConfigPlotagem and LimparPlotagens compare against that text to
            // tell unset rows apart.
            item.SubItems.Add("").Controle = bConfig;
            item.SubItems.Add(s.ToString()).Controle = cGrafico;
            item.SubItems[1].TextoPadrao = s;
            item.SubItems.Add("").Controle = cOrigem;
            item.SubItems.Add("").Controle = cTipo;
            item.SubItems.Add("").Controle = cCalculo;
            item.SubItems.Add("").Controle = cTaxa;
            item.SubItems.Add("").Controle = bFiltro;
            item.SubItems.Add("").Controle = cUni;
            
            // Row height follows the combo height so the embedded controls fit.
            item.Height = cGrafico.Height;
            lista1.Items.Add(item);
        }

        /// <summary>
        /// Runs when the filter editor closes. The result is applied to the selected row whatever
        /// the dialog result, and this form is shown again in every case.
        /// </summary>
        private void xiFiltro_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((Form)sender).FormClosed -= new FormClosedEventHandler(xiFiltro_FormClosed);
            // Relies on the row that opened the editor still being selected; the form stays hidden
            // while the editor is open.
            Button bFiltro = (Button)lista1.SelectedItems[0].SubItems[6].Controle;
            if (bFiltro != null)
            {
                // The editor was opened with a one-entry collection (xiFiltro_Click), so c[0]
                // holds the edited filter for this row.
                SELLENO.Formularios.Ferramentas.Configuracoes.Filtros.ColecaoFiltros c = ((Filtros)sender).ColecFiltros;
                // Fields are copied one by one into the DadosFiltro already held by the entry, not
                // assigned as a new object.
                DadosFiltro d = this._Plotagem[lista1.SelectedItems[0].Index].Filtro;
                
                d.PassaAlta = c[0].PassaAlta;
                d.PassaBaixa = c[0].PassaBaixa;
                d.ValorPA = c[0].ValorPA;
                d.ValorPB = c[0].ValorPB;
                d.PassaFaixa = c[0].PassaFaixa;
                d.CortaFaixa = c[0].CortaFaixa;
                d.ValorCortaFaixaHigh = c[0].ValorCortaFaixaHigh;
                d.ValorCortaFaixaLow = c[0].ValorCortaFaixaLow;
                d.ValorPassaFaixaHigh = c[0].ValorPassaFaixaHigh;
                d.ValorPassaFaixaLow = c[0].ValorPassaFaixaLow;
                d.Media = c[0].Media;
                d.PontosMedia = c[0].PontosMedia;

                bFiltro.Text = d.ToString();
                // The tooltip shows the same summary with each " - " separator turned into a line
                // break.
                toolTip1.SetToolTip(bFiltro, bFiltro.Text.Replace(" - ", "\r\n"));

                // The collection is disposed here because this handler is its last user.
                c.Dispose();
                c = null;
            }
            Visible = true;
        }

        /// <summary>
        /// Runs when the graph config editor closes; changes are applied only on OK and when a row
        /// is selected.
        /// </summary>
        private void xiConfig_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((Form)sender).FormClosed -= new FormClosedEventHandler(xiConfig_FormClosed);

            if (((Form)sender).DialogResult == DialogResult.OK && lista1.SelectedItems.Count > 0)
            {
                // The title is read before the config object is swapped and put back afterwards,
                // so the editor's result never changes the stored title.
                string s = _Plotagem[lista1.SelectedItems[0].Index].ConfigGrafico.Titulo;
                _Plotagem[lista1.SelectedItems[0].Index].ConfigGrafico = null;
                _Plotagem[lista1.SelectedItems[0].Index].ConfigGrafico = ((ConfigGrafico)sender).Configuracao;
                _Plotagem[lista1.SelectedItems[0].Index].ConfigGrafico.Titulo = s;

                // The button colour and paint delegate are rebound to the new config object, since
                // the old delegate is tied to the replaced instance.
                lista1.SelectedItems[0].SubItems[0].Controle.BackColor = ((ConfigGrafico)sender).Configuracao.CorTracado;
                if (lista1.SelectedItems[0].SubItems[0].DrawComplementar != null)
                {
                    lista1.SelectedItems[0].SubItems[0].DrawComplementar = null;
                }
                lista1.SelectedItems[0].SubItems[0].DrawComplementar = new clListaUsoGeral.d_DrawComplementar(_Plotagem[lista1.SelectedItems[0].Index].ConfigGrafico.PintarBotão);

            }

            // The form is shown again on every close, including Cancel, undoing the hide in
            // xiConfig_Click.
            Visible = true;
        }

        private void xiConfig_Click(object sender, EventArgs e)
        {
            // The editor receives the selected row's current ConfigGrafico and returns a new one
            // through its Configuracao property.
            ConfigGrafico frm = new ConfigGrafico(_Plotagem[lista1.SelectedItems[0].Index].ConfigGrafico);
            frm.MdiParent = this.MdiParent;
            frm.FormClosed += new FormClosedEventHandler(xiConfig_FormClosed);
            frm.Show();
            // This form stays hidden until xiConfig_FormClosed sets Visible back to true.
            this.Visible = false;
        }

        private void xiFiltro_Click(object sender, EventArgs e)
        {
            // A single-entry collection is built, labelled with the "tracado" message and coloured
            // with the row's trace colour; index 0 here is the c[0] read back in
            // xiFiltro_FormClosed.
            Filtros.ColecaoFiltros colec = new Filtros.ColecaoFiltros();
            Filtros.ColecaoFiltros.DadosFiltro f = new Filtros.ColecaoFiltros.DadosFiltro(Idiomas.Idiomas.RetornaMensagem("tracado", typeof(Idiomas.Controles.Aquisicao.mensagens)), 0);
            f.CopyFrom(_Plotagem[lista1.SelectedItems[0].Index].Filtro);
            f.Cor = _Plotagem[lista1.SelectedItems[0].Index].ConfigGrafico.CorTracado;
            colec.Add(f);

            Filtros frm = new Filtros(colec);
            frm.FormClosed += new FormClosedEventHandler(xiFiltro_FormClosed);
            frm.MdiParent = this.MdiParent;
            // Hidden until xiFiltro_FormClosed runs.
            this.Visible = false;
            frm.Show();
        }

        /// <summary>
        /// Any origin change marks the calibration for erasing, even if no row is selected; the
        /// channel list is rebuilt only for the selected row.
        /// </summary>
        private void Origem_SelectedIndexChanged(object sender, EventArgs e)
        {
            _ApagarCalibracao = true;
            if (lista1.SelectedItems.Count == 0)
                return;
            GerarCanais((ComboBox)sender, (ComboBox)lista1.SelectedItems[0].SubItems[3].Controle, (ComboBox)lista1.SelectedItems[0].SubItems[4].Controle, lista1.SelectedItems[0].Index);
        }

        private void Grafico_SelectedIndexChanged(object sender, EventArgs e)
        {
            _ApagarCalibracao = true;
        }

        /// <summary>
        /// Finds the row that owns this channel combo by comparing references, then keeps a
        /// calculo6/calculo7 row's rate in step with the row it points at.
        /// </summary>
        private void Canal_SelectedIndexChanged(object sender, EventArgs e)
        {
            ctrlItens Item = null;
            ComboBox cbx = (ComboBox)sender;
            ComboBox calc = null;
            for (int i = 0; i < lista1.Items.Count; i++)
            {
                if ((ComboBox)lista1.Items[i].SubItems[3].Controle == cbx)
                {
                    Item = lista1.Items[i];
                    break;
                }
            }
            if (Item != null)
            {
                calc = ((ComboBox)Item.SubItems[4].Controle);
                if (calc != null)
                {
                    // For calculo6 or calculo7 the channel names another row's graph, so the rate
                    // is copied from the first row whose graph text equals this channel text.
                    if (calc.Text == PegarMensagem("calculo6") || calc.Text == PegarMensagem("calculo7"))
                    {
                        for (int i = 0; i < lista1.Items.Count; i++)
                        {
                            if (lista1.Items[i].SubItems[1].Controle.Text == Item.SubItems[3].Controle.Text)
                            {
                                Item.SubItems[5].Controle.Text = lista1.Items[i].SubItems[5].Text;
                                break;
                            }
                        }
                    }
                }
                // The calibration flag is set only when the calculation combo is disabled; an
                // enabled one clears it.
                _ApagarCalibracao = !calc.Enabled;
            }
            if (Item != null)
                CarregarComboCalculos2(Item);
        }

        /// <summary>
        /// Enables the rate combo unless the calculation is calculo6 or calculo7. When it ends up
        /// disabled, copies the rate from the row whose graph matches this row's channel, as in
        /// Canal_SelectedIndexChanged.
        /// </summary>
        private void Calculo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ctrlItens Item = null;
            ComboBox cbx = (ComboBox)sender;
            for (int i = 0; i < lista1.Items.Count; i++)
            {
                if ((ComboBox)lista1.Items[i].SubItems[4].Controle == cbx)
                {
                    Item = lista1.Items[i];
                    break;
                }
            }
            if (Item != null)
            {
                try
                {
                    // Any error while checking or toggling is swallowed.
                    bool v = cbx.Text != PegarMensagem("calculo6") && cbx.Text != PegarMensagem("calculo7");
                    Item.SubItems[5].Controle.Enabled = v;
                }
                catch { }
            }
            if (!Item.SubItems[5].Controle.Enabled)
            {
                for (int i = 0; i < lista1.Items.Count; i++)
                {
                    if (lista1.Items[i].SubItems[1].Controle.Text == Item.SubItems[3].Controle.Text)
                    {
                        Item.SubItems[5].Controle.Text = lista1.Items[i].SubItems[5].Text;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// When a row's rate changes, pushes the new rate to every row whose channel names this
        /// row's graph and whose rate combo is disabled, i.e. the dependent calculo6/calculo7 rows.
        /// </summary>
        private void Taxa_SelectedIndexChanged(object sender, EventArgs e)
        {
            ctrlItens Item = null;
            ComboBox cbx = (ComboBox)sender;
            for (int i = 0; i < lista1.Items.Count; i++)
            {
                if ((ComboBox)lista1.Items[i].SubItems[5].Controle == cbx)
                {
                    Item = lista1.Items[i];
                    break;
                }
            }
            // Disabled combos are the dependent ones; returning here stops a change copied into
            // them from spreading further.
            if (!cbx.Enabled)
                return;
            for (int i = 0; i < lista1.Items.Count; i++)
            {
                if (lista1.Items[i].SubItems[3].Text == Item.SubItems[1].Text && !lista1.Items[i].SubItems[5].Controle.Enabled)
                {
                    lista1.Items[i].SubItems[5].Text = Item.SubItems[5].Controle.Text;
                    lista1.Items[i].SubItems[5].Controle.Text = Item.SubItems[5].Controle.Text;
                }
            }
        }

        /// <summary>
        /// Rebuilds ComboCanais for the origin chosen in ComboOrigem and sets the calculation and
        /// rate combos of row ItemIndex to match. Called on load (CarregarConfigPlotagem) and when
        /// the origin changes (Origem_SelectedIndexChanged).
        /// </summary>
        private void GerarCanais(ComboBox ComboOrigem, ComboBox ComboCanais, ComboBox ComboCalculo, int ItemIndex)
        {
            // The channel-column combo of the row and its rate combo start enabled; the branches
            // below disable them where the origin fixes their values.
            ComboBox cOrigem = (ComboBox)lista1.Items[ItemIndex].SubItems[3].Controle;
            cOrigem.Enabled = true;

            ComboCanais.Items.Clear();
            lista1.Items[ItemIndex].SubItems[5].Controle.Enabled = true;
            // An empty origin leaves the channel list empty.
            if (ComboOrigem.Text == "")
                return;
            // Brackets are stripped so the displayed "[text]" form matches the translated origin
            // messages.
            string o = ComboOrigem.Text.Replace("[", "");
            o = o.Replace("]", "");
            // origem1, origem2, origem4 and origem5 each get a fixed channel list, with the first
            // entry selected and the calculation reset to its first entry and locked.
            if (o == PegarMensagem("origem1"))
            {
                ComboCanais.Items.Add(PegarMensagem("ecgtilapia"));
                ComboCanais.Items.Add(PegarMensagem("ecghumano"));
                ComboCanais.Items.Add(PegarMensagem("ecgrato"));
                ComboCanais.SelectedIndex = 0;
                ComboCalculo.SelectedIndex = 0;
                ComboCalculo.Enabled = false;
                return;
            }
            else if (o == PegarMensagem("origem2"))
            {
                ComboCanais.Items.Add(PegarMensagem("pressaobagre"));
                ComboCanais.Items.Add(PegarMensagem("pressaohumano"));
                ComboCanais.Items.Add(PegarMensagem("pressaorato"));
                ComboCanais.SelectedIndex = 0;
                ComboCalculo.SelectedIndex = 0;
                ComboCalculo.Enabled = false;
                return;
            }
            else if (o == PegarMensagem("origem3"))
            {
                // origem3 lists the graphs as channels, minus the first entry of the graph list.
                CarregandoComboGraficos(ComboCanais);
                ComboCanais.Items.RemoveAt(0);
                ComboCanais.SelectedIndex = 0;
                // If no real calculation is chosen yet, the second entry becomes the default and
                // the combo is enabled. The rate is then locked only for calculo6 or calculo7.
                if (ComboCalculo.SelectedIndex <= 0 && ComboCalculo.Items.Count > 1)
                {
                    ComboCalculo.SelectedIndex = 1;
                    ComboCalculo.Enabled = true;
                }
                bool v = ComboCalculo.Text != PegarMensagem("calculo6") && ComboCalculo.Text != PegarMensagem("calculo7");
                lista1.Items[ItemIndex].SubItems[5].Controle.Enabled = v;
                return;
            }
            else if (o == PegarMensagem("origem4"))
            {
                ComboCanais.Items.Add(PegarMensagem("forcafrequencia"));
                ComboCanais.Items.Add(PegarMensagem("forcaveiaporta"));
                ComboCanais.SelectedIndex = 0;
                ComboCalculo.SelectedIndex = 0;
                ComboCalculo.Enabled = false;
                return;
            }
            else if (o == PegarMensagem("origem5"))
            {
                ComboCanais.Items.Add(Idiomas.Configuracoes.Mensagens.espirometro);
                ComboCanais.SelectedIndex = 0;
                ComboCalculo.SelectedIndex = 0;
                ComboCalculo.Enabled = false;
                return;
            }
            else
            {
                // For any other origin, the interface with this display name is found in
                // lvListaInterfaces and classified by its type column as ECG, starting with "es",
                // or starting with "gas".
                bool ECG = false;
                bool Espiro = false;
                bool Gas = false;
                for (int i = 0; i < lvListaInterfaces.Items.Count; i++)
                {
                    if (lvListaInterfaces.Items[i].SubItems[2].Text == ComboOrigem.Text)
                    {
                        if (lvListaInterfaces.Items[i].SubItems[3].Text.Trim() == "ECG")
                        {
                            ECG = true;
                            break;
                        }
                        else if (lvListaInterfaces.Items[i].SubItems[3].Text.ToLower().Trim().Substring(0, 2) == "es")
                        {
                            Espiro = true;
                            break;
                        }
                        else if (lvListaInterfaces.Items[i].SubItems[3].Text.ToLower().Trim().Substring(0, 3) == "gas")
                        {
                            Gas = true;
                            // Gas formatting depends on the last two characters of the interface's
                            // column 4 parsing to 5 or more, the same test used in
                            // CarregarConfigPlotagem.
                            string s = lvListaInterfaces.Items[i].SubItems[4].Text;
                            int cont;
                            if (!int.TryParse(s.Substring(s.Length - 2, 2), out cont))
                                cont = 0;
                            Gas = (cont >= 5);
                            break;
                        }
                        break;
                    }
                }
                // The calculation is reset to its first entry and locked for every interface
                // origin.
                if (ComboCalculo.Items.Count > 0)
                    ComboCalculo.SelectedIndex = 0;
                ComboCalculo.Enabled = false;
                // ECG and "es" interfaces get a single channel "1" and a fixed, locked rate text:
                // "1000 Hz" for "es" and "200 Hz" for ECG.
                if (Espiro)
                {
                    ComboCanais.Items.Add("1");
                    ComboCanais.SelectedIndex = 0;
                    ComboBox taxa = (ComboBox)lista1.Items[ItemIndex].SubItems[5].Controle;
                    taxa.Text = "1000 Hz";
                    lista1.Items[ItemIndex].SubItems[5].Text = taxa.Text;
                    taxa.Enabled = false;
                    return;

                }
                else if (ECG)
                {
                    ComboCanais.Items.Add("1");
                    ComboCanais.SelectedIndex = 0;
                    ComboBox taxa = (ComboBox)lista1.Items[ItemIndex].SubItems[5].Controle;
                    taxa.Text = "200 Hz";
                    lista1.Items[ItemIndex].SubItems[5].Text = taxa.Text;
                    taxa.Enabled = false;
                    return;
                }
                // Other interfaces get channels 1..N, with N read from column 5 of the first
                // interface with a matching name; a non-numeric count is ignored, leaving the list
                // empty.
                ComboBox taxa1 = (ComboBox)lista1.Items[ItemIndex].SubItems[5].Controle;
                taxa1.Enabled = true;
                for (int i = 0; i < lvListaInterfaces.Items.Count; i++)
                {
                    if (lvListaInterfaces.Items[i].SubItems[2].Text == ComboOrigem.Text)
                    {
                        if (lvListaInterfaces.Items[i].SubItems[5].Text.Trim() != "")
                        {
                            try
                            {
                                int Canais = Convert.ToInt32(lvListaInterfaces.Items[i].SubItems[5].Text);
                                for (int j = 1; j <= Canais; j++)
                                    ComboCanais.Items.Add(j);

                            }
                            catch { }
                        }
                        break;
                    }
                }

                //Seleciona sempre o canal livre
                if (ComboCanais.Items.Count > 0)
                {
                    // The highest channel number equals the item count, since the items are 1..N.
                    // The loop picks the lowest channel that no other row among indexes 0 to 7
                    // uses with the same origin text; e.g. with channels 1 and 2 taken, index 2
                    // (channel 3) is selected.
                    for (int i = 1; i <= Convert.ToInt32(ComboCanais.Items[ComboCanais.Items.Count - 1]); i++)
                    {
                        bool canal_ocupado = false;

                        for (int j = 0; j < 8; j++)
                        {
                            if (j != ItemIndex)
                            {
                                ComboBox cOrigem1 = (ComboBox)lista1.Items[j].SubItems[2].Controle;
                                ComboBox cCanal1 = (ComboBox)lista1.Items[j].SubItems[3].Controle;
                                if (cOrigem1.Text == ComboOrigem.Text && cCanal1.Text == i.ToString())
                                {
                                    canal_ocupado = true;
                                    break;
                                }
                            }
                        }
                        if (!canal_ocupado)
                        {
                            ComboCanais.SelectedIndex = i - 1;
                            break;
                        }
                    }

                    // If every channel is taken, channel 1 is selected.
                    if (ComboCanais.SelectedIndex == -1)
                        ComboCanais.SelectedIndex = 0;

                    // For gas interfaces the plain numbers are replaced by their FormatarCanalGas
                    // text after the selection is made.
                    if (Gas)
                    {
                        for (int i = 0; i < ComboCanais.Items.Count; i++)
                        {
                            ComboCanais.Items[i] = DadosInterface.FormatarCanalGas(ComboCanais.Items[i].ToString());
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Copies every lista1 row back into _Plotagem, converting displayed text into stored keys,
        /// then writes the result to Caminho. Entries beyond the row count are kept as they are.
        /// </summary>
        private void SalvarPlotagem(string Caminho)
        {
            Escrever(PegarMensagem("preparandoparasalvar"));
            string plugin = "";
            string idinterface = "";
            for (int i = 0; i < lista1.Items.Count; i++)
            {
                // Adds entries as needed so each row has one to write into.
                if (i >= _Plotagem.Count)
                    _Plotagem.Add(new DadosPlotagem());

                plugin = "";
                _Plotagem[i].Grafico = ((ComboBox)lista1.Items[i].SubItems[1].Controle).SelectedIndex;
                // Translated origins are stored as their "origemN" keys; interface names are
                // stored as shown.
                _Plotagem[i].Origem = RetornarVariavelOrigem(lista1.Items[i].SubItems[2].Text);
                // Non-origem3 channels are saved as a number when the text parses, or as the part
                // before " - " (e.g. "3 - X" gives "3"); without " - " the raw text is saved.
                // origem3 channels are saved as SelectedIndex + 101, which CarregarConfigPlotagem
                // reverses.
                if (_Plotagem[i].Origem != "origem3")
                {
                    int can;
                    if (!int.TryParse(lista1.Items[i].SubItems[3].Text, out can))
                    {
                        can = lista1.Items[i].SubItems[3].Text.IndexOf(" - ");
                        if (can >= 0)
                            can = int.Parse(lista1.Items[i].SubItems[3].Text.Substring(0, can));
                    }

                    if (can == -1)
                        _Plotagem[i].Canal = lista1.Items[i].SubItems[3].Text;
                    else
                        _Plotagem[i].Canal = can.ToString();
                }
                else
                    _Plotagem[i].Canal = Convert.ToString(((ComboBox)lista1.Items[i].SubItems[3].Controle).SelectedIndex + 101);

                _Plotagem[i].Taxa = lista1.Items[i].SubItems[5].Text;

                // The translated "altavelocidade" text is stored as its key so it can be
                // re-translated on load.
                if (Idiomas.Idiomas.RetornaMensagem("altavelocidade", typeof(Idiomas.Configuracoes.Mensagens)).ToLower() == lista1.Items[i].SubItems[5].Text.ToLower().Trim())
                    _Plotagem[i].Taxa = "altavelocidade";

                _Plotagem[i].Calculo = UsoGeral.RetornarVariavelCalculo(lista1.Items[i].SubItems[4].Text);
                _Plotagem[i].Unidade = lista1.Items[i].SubItems[7].Text;
                // The row's origin text is matched to an interface name to get its plugin type and
                // id, which decide whether this entry needs calibration.
                for (int x = 0; x < lvListaInterfaces.Items.Count; x++)
                {
                    if (lvListaInterfaces.Items[x].SubItems[2].Text == lista1.Items[i].SubItems[2].Text)
                    {
                        plugin = lvListaInterfaces.Items[x].SubItems[3].Text;
                        idinterface = lvListaInterfaces.Items[x].SubItems[4].Text;
                        break;
                    }
                }
                // Origins that match no interface, such as the origemN ones, are saved with
                // Calibrar false.
                if (plugin != "")
                {
                    _Plotagem[i].Calibrar = SELLENO.Comunicacao.Geral.NecessarioCalibrar(plugin, idinterface);
                }
                else
                {
                    _Plotagem[i].Calibrar = false;
                }
            }
            Escrever(PegarMensagem("salvandoplotagem"));
            _Plotagem.Salvar(Caminho);
        }

        /// <summary>
        /// Maps a displayed origin, with or without brackets, back to its key "origem1" to
        /// "origem5"; any other text is returned unchanged, brackets included.
        /// </summary>
        private string RetornarVariavelOrigem(string Origem)
        {
            string s = Origem.Replace("[", "");
            s = s.Replace("]", "");
            for (int i = 1; i <= 5; i++)
            {
                if (s == PegarMensagem("origem" + i.ToString()))
                    return "origem" + i.ToString();
            }
            return Origem;
        }

        /// <summary>
        /// Clears the selection and repaints before resetting, then calls LimparItem only on rows
        /// that no longer show the default "clique" prompt.
        /// </summary>
        private void LimparPlotagens()
        {
            lista1.SelectedItems.Clear();
            lista1.Invalidate();
            lista1.Refresh();
            for (int i = 0; i < lista1.Items.Count; i++)
            {
                if (lista1.Items[i].SubItems[1].Text != PegarMensagem("clique"))
                    LimparItem(lista1.Items[i]);
            }
        }

        /// <summary>
        /// Returns false after showing an error box when the gas meter rows have mismatched rates
        /// or a rate above 10; otherwise aligns paired rates and returns true.
        /// </summary>
        private bool ValidarPlotagem()
        {
            List<string> medidores = new List<string>();
            List<float> lmax = new List<float>();
            int index;
            // Gas meters are the interfaces whose column 1 holds the translated "medidorgas" text;
            // the number taken from column 4 is kept in lmax at the same index.
            for (int i = 0; i < lvListaInterfaces.Items.Count; i++)
            {
                if (lvListaInterfaces.Items[i].SubItems[1].Text == PegarMensagem("medidorgas"))
                {
                    medidores.Add(lvListaInterfaces.Items[i].SubItems[2].Text);
                    lmax.Add(UsoGeral.RetornarSomenteNumero(lvListaInterfaces.Items[i].SubItems[4].Text, true));
                }
            }

            string ss = "";
            // First pass: on each meter, channel 2 takes the rate of channel 1 and channel 4 that
            // of channel 3. An origem3 row takes the rate of the meter row whose graph text equals
            // its channel.
            for (int i = 0; i < medidores.Count; i++)
            {
                for (int j = 0; j < lista1.Items.Count; j++)
                {
                    if (lista1.Items[j].SubItems[2].Text == medidores[i])
                    {
                        ss = "";
                        if (lista1.Items[j].SubItems[3].Text == "2")
                            ss = "1";
                        else if (lista1.Items[j].SubItems[3].Text == "4")
                            ss = "3";

                        if (ss != "")
                        {
                            // Only the first matching partner row is copied from; if none exists,
                            // the rate is left as it is.
                            for (index = 0; index < lista1.Items.Count; index++)
                            {
                                if (lista1.Items[index].SubItems[2].Text == medidores[i] && lista1.Items[index].SubItems[3].Text == ss)
                                {
                                    ((ComboBox)lista1.Items[j].SubItems[5].Controle).Text = lista1.Items[index].SubItems[5].Text;
                                    lista1.Items[j].SubItems[5].Text = lista1.Items[index].SubItems[5].Text;
                                    break;
                                }
                            }
                        }
                    }
                    else if (lista1.Items[j].SubItems[2].Text == "[" + PegarMensagem("origem3") + "]")
                    {
                        for (index = 0; index < lista1.Items.Count; index++)
                        {
                            if (lista1.Items[index].SubItems[1].Text == lista1.Items[j].SubItems[3].Text && lista1.Items[index].SubItems[2].Text == medidores[i])
                            {
                                ((ComboBox)lista1.Items[j].SubItems[5].Controle).Text = lista1.Items[index].SubItems[5].Text;
                                lista1.Items[j].SubItems[5].Text = lista1.Items[index].SubItems[5].Text;
                                break;
                            }
                        }
                    }
                }
            }
            // Second pass: on meters whose lmax is at least 5, every row must have the same rate
            // as the first one read. A first rate of 0 lets the next row set the reference.
            float taxa = 0;
            for (int i = 0; i < medidores.Count; i++)
            {
                for (int j = 0; j < lista1.Items.Count; j++)
                {
                    if (lista1.Items[j].SubItems[2].Text == medidores[i] && lmax[i] >= 5)
                    {
                        if (taxa == 0)
                        {
                            taxa = UsoGeral.RetornarSomenteNumero(lista1.Items[j].SubItems[5].Text, false);
                        }
                        else if (taxa != UsoGeral.RetornarSomenteNumero(lista1.Items[j].SubItems[5].Text, false))
                        {
                            // A mismatch stops validation at once.
                            MessageBox.Show("As taxas de aquisição precisam ser iguais", "Erro taxas", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
            }
            // The common rate read from those rows may not be above 10; e.g. "20 Hz" is rejected,
            // while a rate of 0 passes.
            if (taxa > 10 && taxa != 0)
            {
                MessageBox.Show("A maior taxa possível é de 10 Hz para o analizador de gás", "Erro taxas", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
    }
}

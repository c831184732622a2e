/*
 * Shows the saved event and drug entries in a list, lets the user add entries through
 * frmAdicionar, delete selected ones and give a single selected entry a key from F1 to F12. All
 * edits stay in the list view until Salvar clears the XML table and rebuilds it row by row from
 * the items, so the list is the only working copy. The _Alterou flag records that the list differs
 * from the file and decides whether closing asks to save. The _SelecionouTeclaAutomatica flag lets
 * the list selection handler set the combo without the combo handler taking it as a user choice.
 * Drug units come from the saved unit table merged with the built-in units.
 */
namespace SELLENO.Formularios.Ferramentas.EventosEDrogas {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using SELLENO.Idiomas;
    using SELLENO.Idiomas.Configuracoes;
    using SELLENO.Classes_Gerais;

    /// <summary>
    /// Dialog that lists event and drug labels and gives each at most one function-key shortcut;
    /// changes are written only on save.
    /// </summary>
    internal class EventoseDrogas : Form {
        #region Estaticos
        private System.ComponentModel.IContainer components;
        #endregion

        #region Controles
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Button bAdicionar;
        private Label label1;
        private ComboBox comboBox1;
        private Button bSair;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel sEstatus;
        private Button bCancelar;
        private Button bExcluir;
        private ColumnHeader columnHeader3;
        #endregion

        #region Variaveis
        /// <summary>
        /// Holds the event and drug rows; it is read once when the form is shown and rewritten only
        /// by Salvar.
        /// </summary>
        private XML.EventosDrogas _Drogas;
        /// <summary>
        /// Unit table; unlike the event table it is written as soon as the add dialog returns a new
        /// unit.
        /// </summary>
        private XML.UnidadeMedidasDrogas _UnidadeDrogas;
        /// <summary>
        /// Set by adding, deleting or changing a key; cleared after loading and after saving.
        /// </summary>
        private bool _Alterou;
        /// <summary>
        /// True only while listView1_SelectedIndexChanged sets the combo itself.
        /// </summary>
        private bool _SelecionouTeclaAutomatica;
        /// <summary>
        /// Merged unit names handed to frmAdicionar; it grows when the add dialog creates a unit.
        /// </summary>
        private List<String> _UnidadesDrogas;
        #endregion

        #region Estaticos
        /// <summary>
        /// The XML table is disposed before the base form. Mono disposes a closed MDI child twice,
        /// so the second call finds it already null.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && this._Drogas != null) {
                this._Drogas.Dispose();
                this._Drogas = null;
            }

            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Criador
        private void InitializeComponent() {
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.bAdicionar = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.bSair = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.sEstatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.bCancelar = new System.Windows.Forms.Button();
            this.bExcluir = new System.Windows.Forms.Button();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader2});
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(12, 12);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(460, 267);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Eventos e Drogas";
            this.columnHeader1.Width = 275;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Teclas de Atalho";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 95;
            // 
            // bAdicionar
            // 
            this.bAdicionar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bAdicionar.Location = new System.Drawing.Point(12, 285);
            this.bAdicionar.Name = "bAdicionar";
            this.bAdicionar.Size = new System.Drawing.Size(75, 23);
            this.bAdicionar.TabIndex = 1;
            this.bAdicionar.Text = "Adicionar";
            this.bAdicionar.UseVisualStyleBackColor = true;
            this.bAdicionar.Click += new System.EventHandler(this.bAdicionar_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(261, 292);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Tecla de atalho:";
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Enabled = false;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(351, 287);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 21);
            this.comboBox1.TabIndex = 3;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // bSair
            // 
            this.bSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bSair.Location = new System.Drawing.Point(12, 314);
            this.bSair.Name = "bSair";
            this.bSair.Size = new System.Drawing.Size(75, 23);
            this.bSair.TabIndex = 4;
            this.bSair.Text = "OK";
            this.bSair.UseVisualStyleBackColor = true;
            this.bSair.Click += new System.EventHandler(this.bSair_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sEstatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 340);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(484, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // sEstatus
            // 
            this.sEstatus.Name = "sEstatus";
            this.sEstatus.Size = new System.Drawing.Size(469, 17);
            this.sEstatus.Spring = true;
            this.sEstatus.Text = "toolStripStatusLabel1";
            // 
            // bCancelar
            // 
            this.bCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancelar.Location = new System.Drawing.Point(397, 314);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(75, 23);
            this.bCancelar.TabIndex = 6;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            this.bCancelar.Click += new System.EventHandler(this.bCancelar_Click);
            // 
            // bExcluir
            // 
            this.bExcluir.Enabled = false;
            this.bExcluir.Location = new System.Drawing.Point(93, 285);
            this.bExcluir.Name = "bExcluir";
            this.bExcluir.Size = new System.Drawing.Size(75, 23);
            this.bExcluir.TabIndex = 7;
            this.bExcluir.Text = "Excluir";
            this.bExcluir.UseVisualStyleBackColor = true;
            this.bExcluir.Click += new System.EventHandler(this.bExcluir_Click);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Droga";
            // 
            // EventoseDrogas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancelar;
            this.ClientSize = new System.Drawing.Size(484, 362);
            this.Controls.Add(this.bExcluir);
            this.Controls.Add(this.bCancelar);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.bSair);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bAdicionar);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventoseDrogas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Eventos e Drogas";
            this.Shown += new System.EventHandler(this.EventoseDrogas_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EventoseDrogas_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Construtor

        public EventoseDrogas() {
            InitializeComponent();
            // Clears the status text left by the designer.
            this.Escrever();
            // Both tables point at the configuration folder, but no rows are read until the form
            // is shown.
            this._Drogas = new XML.EventosDrogas(Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes());
            this._UnidadeDrogas = new XML.UnidadeMedidasDrogas(Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes());
            this._UnidadesDrogas = new List<string>();
        }
        #endregion

        #region Corpo
        #region EscreverTextoNoStatus
        public void Escrever() {
            this.Escrever("");
        }

        public void Escrever(String Texto) {
            this.sEstatus.Text = Texto;
            // Invalidate plus Refresh paints the label at once, so the text can appear while
            // loading runs before control returns to the message loop.
            this.sEstatus.Invalidate();
            this.statusStrip1.Refresh();
        }
        #endregion

        #region Pegar Mensagem
        /// <summary>
        /// Looks the key up among this form's message texts.
        /// </summary>
        private String PegarMensagem(String Variavel) {
            return SELLENO.Idiomas.Idiomas.RetornaMensagem(Variavel, typeof(SELLENO.Idiomas.EventosEDrogas.Mensagens));
        }
        #endregion

        #region Carreagar
        #region Eventos
        private void CarregarEventos() {
            this.Escrever(this.PegarMensagem("carregando"));
            this._Drogas.AbrirTabela();
            this._Drogas.Carregar();
            // Each row fills three columns: display text, localized yes or no for the drug flag,
            // and the stored key.
            while (!this._Drogas.EOF()) {
                // Drug entries are shown reformatted, while Tag keeps the stored text, which is
                // what gets saved.
                ListViewItem item = new ListViewItem(Classes_Gerais.UsoGeral.ProcessarTextoDroga(this._Drogas.EventoDroga));
                item.Tag = this._Drogas.EventoDroga;
                item.SubItems.Add(this.RetornarSeEDroga(this._Drogas.Droga));
                item.SubItems.Add(this._Drogas.Tecla);
                this.listView1.Items.Add(item);
                this._Drogas.ProximoRegistro();
            }
            this.Escrever();

        }
        #endregion

        #region Teclas
        private void CarregarTeclas() {
            // The first entry is blank, meaning no shortcut; F1 to F12 follow.
            this.comboBox1.Items.Add("");
            // i runs from 1 to 12, so the combo ends with 13 entries, the blank one at index 0.
            for (int i = 1; i < 13; i++) {
                this.comboBox1.Items.Add("F" + i);
            }
            // If this raises the change event, the handler returns at once because the designer
            // leaves the combo disabled.
            this.comboBox1.SelectedIndex = 0;
        }
        #endregion

        #region Unidades Drogas
        private void CarregarUnidadesDrogas() {
            String[] unidades;
            Boolean Encontrou = false;

            this._UnidadesDrogas.Clear();
            this.Escrever(this.PegarMensagem("carregandounidades"));
            this._UnidadeDrogas.AbrirTabela();
            this._UnidadeDrogas.Carregar();
            while (!this._UnidadeDrogas.EOF()) {
                // Saved units go in first, so their spelling wins over a built-in unit with the
                // same name.
                this._UnidadesDrogas.Add(this._UnidadeDrogas.Unidade);
                this._UnidadeDrogas.ProximoRegistro();
            }

            // Built-in units join the saved ones unless the same name, in any case, is already
            // present.
            unidades = Classes_Gerais.Unidades.RetornarUnidadesDrogas();
            for (int i = 0; i < unidades.Length; i++) {
                Encontrou = false;
                for (int j = 0; j < this._UnidadesDrogas.Count; j++) {
                    // For example, a saved "ml" keeps a built-in "ML" out of the list.
                    if (this._UnidadesDrogas[j].ToLower() == unidades[i].ToLower()) {
                        Encontrou = true;
                        break;
                    }
                }

                if (!Encontrou) {
                    this._UnidadesDrogas.Add(unidades[i]);
                }
            }

            this.Escrever();
        }
        #endregion
        #endregion

        #region Shown
        private void EventoseDrogas_Shown(object sender, EventArgs e) {
            // Entries, keys and units are loaded before any user action, so the lists are ready
            // when the add dialog or key combo is first used.
            this.CarregarEventos();
            this.CarregarTeclas();
            this.CarregarUnidadesDrogas();

            // Loading fills the list, so the change flag is cleared afterwards to avoid a save
            // prompt without user edits.
            this._Alterou = this._SelecionouTeclaAutomatica = false;
        }
        #endregion

        #region Bancelar
        private void bCancelar_Click(object sender, EventArgs e) {
            this.Close();
        }
        #endregion

        #region Adicionar
        private void bAdicionar_Click(object sender, EventArgs e) {
            frmAdicionar form = new frmAdicionar(this._UnidadesDrogas);

            if (form.ShowDialog() == DialogResult.OK) {
                // TextoInterno keeps the trimmed text as typed for Tag, while Texto becomes the
                // display form for drugs.
                String Texto = form.Texto.Trim();
                String TextoInterno = Texto;
                // The yes and no texts come from the same lookup as RetornarSeEDroga, which Salvar
                // relies on to read the drug flag back.
                String EDroga = Idiomas.RetornaMensagem("nao", typeof(Mensagens));
                Boolean Existe = false;

                if (form.Droga) {
                    Texto = Classes_Gerais.UsoGeral.ProcessarTextoDroga(Texto);
                    EDroga = Idiomas.RetornaMensagem("sim", typeof(Mensagens));
                }

                // A new unit is saved right away, even if the dialog is later cancelled.
                if (form.NovaUnidade != "") {
                    this._UnidadeDrogas.Adicionar(form.NovaUnidade);
                    this._UnidadeDrogas.Salvar();
                    this._UnidadesDrogas.Add(form.NovaUnidade);
                }

                for (int i = 0; i < this.listView1.Items.Count; i++) {
                    // Duplicates are compared by the displayed text, case-insensitively.
                    if (Texto.ToLower() == this.listView1.Items[i].Text.Trim().ToLower()) {
                        Existe = true;
                        break;
                    }
                }

                if (Existe) {
                    MessageBox.Show(this.PegarMensagem("existe"), this.PegarMensagem("novoevento"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else {
                    ListViewItem item = new ListViewItem(Texto);
                    item.Tag = TextoInterno;
                    item.SubItems.Add(EDroga);
                    // A new item starts with no shortcut key.
                    item.SubItems.Add("");
                    this.listView1.Items.Add(item);
                    this._Alterou = true;
                }
            }
        }
        #endregion

        #region RetornarSeEDroga
        private String RetornarSeEDroga(Boolean Droga) {
            if (Droga) {
                return Idiomas.RetornaMensagem("sim", typeof(Mensagens));
            }
            else {
                return Idiomas.RetornaMensagem("nao", typeof(Mensagens));
            }
        }
        #endregion

        #region Selecionar itens da lsitview1
        private void listView1_SelectedIndexChanged(object sender, EventArgs e) {
            // Flag stops the combo handler from treating this programmatic change as a user edit.
            this._SelecionouTeclaAutomatica = true;
            // A key belongs to one item, so the combo needs exactly one selection; deleting works
            // on any number of items.
            this.comboBox1.Enabled = (this.listView1.SelectedItems.Count == 1);
            this.bExcluir.Enabled = (this.listView1.SelectedItems.Count > 0);
            if (this.comboBox1.Enabled) {
                // Setting Text selects the matching combo entry, such as "F3" or the blank one.
                this.comboBox1.Text = this.listView1.SelectedItems[0].SubItems[2].Text;
            }
            else {
                // With no selection, or with several, the combo shows the blank entry.
                this.comboBox1.SelectedIndex = 0;
            }

            this._SelecionouTeclaAutomatica = false;
        }
        #endregion

        #region Excluir Itens da listview1
        private void bExcluir_Click(object sender, EventArgs e) {
            if (MessageBox.Show(this.PegarMensagem("excluir"), this.PegarMensagem("tituloexcluir"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                // Removing always takes SelectedItems[0] because the collection shrinks after each
                // removal.
                while (this.listView1.SelectedItems.Count > 0) {
                    this.listView1.Items.Remove(this.listView1.SelectedItems[0]);
                }
                this._Alterou = true;
            }
        }
        #endregion

        #region Atualizar tecla de Atalho
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e) {
            // Skips a disabled combo (no single selection) and changes made by the selection
            // handler.
            if (!this.comboBox1.Enabled || this._SelecionouTeclaAutomatica) {
                return;
            }
            Boolean Ok = true;
            for (int i = 0; i < this.listView1.Items.Count; i++) {
                // A key already used by another item can be moved from it, on Yes, or the
                // selection reverts to the previous key.
                if (i != this.listView1.SelectedItems[0].Index && this.listView1.Items[i].SubItems[2].Text == this.comboBox1.Text) {
                    if (MessageBox.Show(this.PegarMensagem("tecladuplicada"), this.PegarMensagem("titulotecladuplicada"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        this.listView1.Items[i].SubItems[2].Text = "";
                        break;
                    }
                    this.comboBox1.Text = this.listView1.SelectedItems[0].SubItems[2].Text;
                    Ok = false;
                }
            }

            if (Ok) {
                // Writes the chosen key, or the blank one, into the selected item's key column.
                this.listView1.SelectedItems[0].SubItems[2].Text = this.comboBox1.Text.ToString();
                this._Alterou = true;
            }
        }
        #endregion

        #region EventoseDrogas_FormClosing
        /// <summary>
        /// Cancel keeps the dialog open; No closes it without saving.
        /// </summary>
        private void EventoseDrogas_FormClosing(object sender, FormClosingEventArgs e) {
            if (this._Alterou) {
                // Yes saves and lets the form close.
                DialogResult resultado = MessageBox.Show(this.PegarMensagem("salvar"), this.PegarMensagem("titulosalvar"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (resultado == DialogResult.Yes) {
                    this.Salvar();
                }
                else if (resultado == DialogResult.Cancel) {
                    e.Cancel = true;
                }
            }
        }
        #endregion

        #region Salvar
        /// <summary>
        /// Salvar clears the change flag, so closing afterwards does not prompt again.
        /// </summary>
        private void bSair_Click(object sender, EventArgs e) {
            // Saves even when nothing changed, then Close raises FormClosing.
            this.Salvar();
            this.Close();
        }
        #endregion

        #region SalvarAlteraEsoPagina
        private void Salvar() {
            Boolean Existe;

            // The table is rewritten from the list, so removed rows drop out and the list order
            // becomes the file order.
            this._Drogas.Clear();

            // Each item gives its stored text, its drug flag and its key, in that order.
            for (int i = 0; i < this.listView1.Items.Count; i++) {
                // The drug flag is read back from the localized "yes" text in the second column.
                Existe = (this.listView1.Items[i].SubItems[1].Text == this.RetornarSeEDroga(true));
                // Tag holds the unprocessed text, so drug entries are stored as entered and
                // reformatted only for display.
                this._Drogas.Adicionar(this.listView1.Items[i].Tag.ToString(), Existe, this.listView1.Items[i].SubItems[2].Text);
            }
            this._Drogas.Salvar();
            // Clearing the flag keeps the FormClosing raised right after saving from asking to
            // save again.
            this._Alterou = false;
        }
        #endregion
        #endregion
    }
}

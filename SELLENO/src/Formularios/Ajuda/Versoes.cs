/*
 * Shows a localized change log in a grouped list view, with one group per program version. When
 * the form is first shown, CarregarDados calls Carregando once per version, newest first. Each
 * call reads numbered text lines from a resource type and appends them as items under a new group,
 * and CriarColuna then sizes the single column. The column is rebuilt on every resize so it tracks
 * the list's width. The context menu copies the selected lines to the clipboard as text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace SELLENO.Formularios.Ajuda
{
    /// <summary>
    /// Summary description for Versoes.
    /// </summary>
    public class Versoes : System.Windows.Forms.Form
    {
        /// <summary>
        /// Container created in InitializeComponent. It owns the context menu and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Details-view list that holds every change line. Each item belongs to the ListViewGroup
        /// of its version.
        /// </summary>
        private ListView listView1;
        private Button bFechar;
        /// <summary>
        /// Attached to listView1 in InitializeComponent. Its single entry runs
        /// copiarToolStripMenuItem_Click.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem copiarToolStripMenuItem;

        /// <summary>
        /// Only builds the controls. The list is filled later, from the Shown handler, so the
        /// constructor does no resource lookups.
        /// </summary>
        public Versoes()
        {
            InitializeComponent();

        }

        private void CarregarDados()
        {
            // Localized word for "version" plus a trailing space, put in front of each version
            // number to form the group header. The calls below run in descending version order,
            // and groups appear in the order they are added to listView1.Groups, so the newest
            // version is listed first.
            string NomeArquivo = Idiomas.Idiomas.RetornaMensagem("versao", typeof(Idiomas.Principal.Mensagens)) + " ";
            
            
            //Carregando Versao 2.5.1
            Carregando(NomeArquivo + "2.5.1", typeof(Idiomas.Ajuda.Versoes.Versao250));

            //Carregando Versao 2.5.0
            Carregando(NomeArquivo + "2.5.0", typeof(Idiomas.Ajuda.Versoes.Versao250));

            //Carregando Versao 2.4.8
            Carregando(NomeArquivo +  "2.4.8", typeof(Idiomas.Ajuda.Versoes.Versao248));

            //Carregando Versao 2.4.7
            Carregando(NomeArquivo +  "2.4.7", typeof(Idiomas.Ajuda.Versoes.Versao247));
            
            //Carregando Versao 2.4.6
            Carregando(NomeArquivo + "2.4.6",  typeof(Idiomas.Ajuda.Versoes.Versao246));

            //Carregando Versao 2.4.5
            Carregando(NomeArquivo + "2.4.5",  typeof(Idiomas.Ajuda.Versoes.Versao245));

            //Carregando Versao 2.4.4
            Carregando(NomeArquivo + "2.4.4",  typeof(Idiomas.Ajuda.Versoes.Versao244));

            //Carregando Versao 2.4.3
            Carregando(NomeArquivo + "2.4.3",  typeof(Idiomas.Ajuda.Versoes.Versao243));

            //Carregando Versao 2.4.2
            Carregando(NomeArquivo + "2.4.2",  typeof(Idiomas.Ajuda.Versoes.Versao242));

            //Carregando Versao 2.4.1
            Carregando(NomeArquivo + "2.4.1",  typeof(Idiomas.Ajuda.Versoes.Versao241));

            //Carregando Versao 2.4.0
            Carregando(NomeArquivo + "2.4.0",  typeof(Idiomas.Ajuda.Versoes.Versao240));

            //Carregando Versao 2.3.9
            Carregando(NomeArquivo + "2.3.9",  typeof(Idiomas.Ajuda.Versoes.Versao239));

            //Carregando Versao 2.3.8
            Carregando(NomeArquivo + "2.3.8",  typeof(Idiomas.Ajuda.Versoes.Versao238));

            //Carregando Versao 2.3.7
            Carregando(NomeArquivo + "2.3.7",  typeof(Idiomas.Ajuda.Versoes.Versao237));

            //Carregando Versao 2.3.6
            Carregando(NomeArquivo + "2.3.6",  typeof(Idiomas.Ajuda.Versoes.Versao236));

            //Carregando Versao 2.3.5
            Carregando(NomeArquivo + "2.3.5",  typeof(Idiomas.Ajuda.Versoes.Versao235));

            //Carregando Versao 2.3.4
            Carregando(NomeArquivo + "2.3.4",  typeof(Idiomas.Ajuda.Versoes.Versao234));

            //Carregando Versao 2.3.3
            Carregando(NomeArquivo + "2.3.3",  typeof(Idiomas.Ajuda.Versoes.Versao233));

            //Carregando Versao 2.3.2
            Carregando(NomeArquivo + "2.3.2",  typeof(Idiomas.Ajuda.Versoes.Versao232));

            //Carregando Versao 2.3.1
            Carregando(NomeArquivo + "2.3.1",  typeof(Idiomas.Ajuda.Versoes.Versao231));

            //Carregando Versao 2.3.0
            Carregando(NomeArquivo + "2.3.0",  typeof(Idiomas.Ajuda.Versoes.Versao230));

            //Carregando Versao 2.2.1
            Carregando(NomeArquivo + "2.2.1",  typeof(Idiomas.Ajuda.Versoes.Versao221));

            //Carregando Versao 2.2.0
            Carregando(NomeArquivo + "2.2.0",  typeof(Idiomas.Ajuda.Versoes.Versao220));

            //Carregando Versao 2.1.9
            Carregando(NomeArquivo + "2.1.9",  typeof(Idiomas.Ajuda.Versoes.Versao219));

            //Carregando Versao 2.1.8
            Carregando(NomeArquivo + "2.1.8",  typeof(Idiomas.Ajuda.Versoes.Versao218));

            //Carregando Versao 2.1.7
            Carregando(NomeArquivo + "2.1.7",  typeof(Idiomas.Ajuda.Versoes.Versao217));

            //Carregando Versao 2.1.6
            Carregando(NomeArquivo + "2.1.6",  typeof(Idiomas.Ajuda.Versoes.Versao216));

            //Carregando Versao 2.1.5
            Carregando(NomeArquivo + "2.1.5",  typeof(Idiomas.Ajuda.Versoes.Versao215));

            //Carregando Versao 2.1.4
            Carregando(NomeArquivo + "2.1.4",  typeof(Idiomas.Ajuda.Versoes.Versao214));

            //Carregando Versao 2.1.3
            Carregando(NomeArquivo + "2.1.3", typeof(Idiomas.Ajuda.Versoes.Versao213));

            //Carregando Versao 2.1.2
            Carregando(NomeArquivo + "2.1.2", typeof(Idiomas.Ajuda.Versoes.Versao212));

            //Carregando Versao 2.1.1
            Carregando(NomeArquivo + "2.1.1", typeof(Idiomas.Ajuda.Versoes.Versao211));

            //Carregando Versao 2.1.0
            Carregando(NomeArquivo + "2.1.0", typeof(Idiomas.Ajuda.Versoes.Versao210));

            //Carregando Versao 2.0.9
            Carregando(NomeArquivo + "2.0.9", typeof(Idiomas.Ajuda.Versoes.Versao209));

            //Carregando Versao 2.0.8
            Carregando(NomeArquivo + "2.0.8", typeof(Idiomas.Ajuda.Versoes.Versao208));

            //Carregando Versao 2.0.7
            Carregando(NomeArquivo + "2.0.7", typeof(Idiomas.Ajuda.Versoes.Versao207));

            //Carregando Versao 2.0.6
            Carregando(NomeArquivo + "2.0.6", typeof(Idiomas.Ajuda.Versoes.Versao206));

            //Carregando Versao 2.0.5
            Carregando(NomeArquivo + "2.0.5", typeof(Idiomas.Ajuda.Versoes.Versao205));

            //Carregando Versao 2.0.4
            Carregando(NomeArquivo + "2.0.4", typeof(Idiomas.Ajuda.Versoes.Versao204));

            //Carregando Versao 2.0.3
            Carregando(NomeArquivo + "2.0.3", typeof(Idiomas.Ajuda.Versoes.Versao203));

            //Carregando Versao 2.0.2
            Carregando(NomeArquivo + "2.0.2", typeof(Idiomas.Ajuda.Versoes.Versao202));

            //Carregando Versao 2.0.1
            Carregando(NomeArquivo + "2.0.1", typeof(Idiomas.Ajuda.Versoes.Versao201));

            //Carregando Versao 2.0.0
            Carregando(NomeArquivo + "2.0.0", typeof(Idiomas.Ajuda.Versoes.Versao200));
            
        }

        /// <summary>
        /// Adds one group named NomeGrupo holding the lines stored in the resource type Tipo under
        /// the keys linha1, linha2, and so on. Reading stops at the first key that returns null or
        /// only whitespace, so numbering must be continuous: with linha1, linha2 and linha4
        /// present, only two lines are shown.
        /// </summary>
        private void Carregando(string NomeGrupo, Type Tipo)
        {
            ListViewGroup GroupATUALIZACOES = new ListViewGroup(NomeGrupo);

            // Resource keys are 1-based.
            int i = 1;
            string Txt;

            while (true)
            {
                Txt = Idiomas.Idiomas.RetornaMensagem("linha" + i.ToString(), Tipo);

                // Equivalent to Txt.Trim() == "", so a missing or blank line ends this version's
                // lines.
                if (Txt == null || !(Txt.Trim() != ""))
                {
                    break;
                }

                // Text is trimmed before display. Passing the group to the constructor assigns the
                // item to it, but the item must also be added to listView1.Items to be shown.
                ListViewItem item = new ListViewItem(Txt.Trim(), GroupATUALIZACOES);

                this.listView1.Items.Add(item);
                i++;
            }

            // A version with no lines gets no group at all, so it leaves no empty header in the
            // list.
            if (GroupATUALIZACOES.Items.Count > 0)
            {
                // Blank item placed last in the group as a visual gap before the next version's
                // header. It is a selectable row like the others.
                ListViewItem it = new ListViewItem("");

                GroupATUALIZACOES.Items.Add(it);
                this.listView1.Items.Add(it);
                this.listView1.Groups.Add(GroupATUALIZACOES);
            }
        }

        #region Events Controls

        /// <summary>
        /// Loading happens on Shown rather than in the constructor, and CriarColuna runs after the
        /// items are added.
        /// </summary>
        private void Versoes_Shown(object sender, System.EventArgs e)
        {
            CarregarDados();
            CriarColuna();
        }

        /// <summary>
        /// Same effect as pressing Esc, since bFechar is also the form's CancelButton.
        /// </summary>
        private void bFechar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each size change rebuilds the column so its width follows the list, which is anchored on
        /// all four sides.
        /// </summary>
        private void Versoes_SizeChanged(object sender, EventArgs e)
        {
            CriarColuna();
        }

        /// <summary>
        /// Replaces any existing column with a single headerless one 30 pixels narrower than the
        /// list. At the designed size that is 706 − 30 = 676.
        /// </summary>
        private void CriarColuna()
        {
            this.listView1.Columns.Clear();
            this.listView1.Columns.Add("", this.listView1.Width - 30);
        }

        /// <summary>
        /// Joins the text of every selected item with CRLF, in SelectedItems order, and puts it on
        /// the clipboard. With no selection the string stays empty, which Clipboard.SetText does
        /// not accept. The empty catch swallows that and any clipboard error without a message.
        /// </summary>
        private void copiarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string Conteudo = "";

                for (int i = 0; i < this.listView1.SelectedItems.Count; i++)
                {
                    if (this.listView1.SelectedItems[i] != null && this.listView1.SelectedItems[i].Text != null)
                    {
                        // The separator goes only between entries, so two selected lines "a" and
                        // "b" become "a\r\nb" with no trailing newline.
                        if (Conteudo != "")
                        {
                            Conteudo += "\r\n";
                        }

                        Conteudo += this.listView1.SelectedItems[i].Text;
                    }
                }

                Clipboard.Clear();
                Clipboard.SetText(Conteudo);
            }
            catch { }
        }

        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the components container, which holds the context menu, before the base form is
        /// disposed.
        /// </summary>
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listView1 = new System.Windows.Forms.ListView();
            this.bFechar = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copiarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(12, 12);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(706, 461);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // bFechar
            // 
            this.bFechar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bFechar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bFechar.Location = new System.Drawing.Point(643, 479);
            this.bFechar.Name = "bFechar";
            this.bFechar.Size = new System.Drawing.Size(75, 23);
            this.bFechar.TabIndex = 1;
            this.bFechar.Text = "Fechar";
            this.bFechar.UseVisualStyleBackColor = true;
            this.bFechar.Click += new System.EventHandler(this.bFechar_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copiarToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 48);
            // 
            // copiarToolStripMenuItem
            // 
            this.copiarToolStripMenuItem.Name = "copiarToolStripMenuItem";
            this.copiarToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.copiarToolStripMenuItem.Text = "Copiar";
            this.copiarToolStripMenuItem.Click += new System.EventHandler(this.copiarToolStripMenuItem_Click);
            // 
            // Versoes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bFechar;
            this.ClientSize = new System.Drawing.Size(730, 514);
            this.Controls.Add(this.bFechar);
            this.Controls.Add(this.listView1);
            this.Name = "Versoes";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Versões";
            this.SizeChanged += new System.EventHandler(this.Versoes_SizeChanged);
            this.Shown += new System.EventHandler(this.Versoes_Shown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

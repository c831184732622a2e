/*
 * Shows the channels of one recorded file and launches the tools that work on them. The path
 * constructor builds a SELLENO loader, giving it Escrever and AtualizarProgressao as status and
 * progress callbacks and subscribing to its Terminado event. When the form is shown, AbrirArquivo
 * clears the old channels and calls Processar. The Terminado handler then fills the list with one
 * row and one button per channel and raises onTerminadoCarregar. A row button opens the trace
 * viewer, and the file is reloaded if the viewer reports a change. The other buttons pass _Dados
 * and the path to the resample, merge and movement-table dialogs.
 */
using SELLENO.Classes_Gerais.AbrirArquivos;
using System;
using System.Drawing;
using SELLENO.Classes_Gerais;
using System.ComponentModel;
using System.Windows.Forms;

namespace SELLENO.Formularios.Arquivo
{
	/// <summary>
	/// Lists the channels of one recorded file, with a button per channel that opens its trace,
	/// plus resample, merge and movement-table actions.
	/// </summary>
	internal class frmExperimento : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel sEstatus;
        private Lista.ctrlLista lista1;
        private System.Windows.Forms.ToolStripProgressBar sProgressao;
        private Lista.ctrlCelulaColuna coluna1;
        private Lista.ctrlCelulaColuna coluna2;
        private Lista.ctrlCelulaColuna coluna3;
        private Lista.ctrlCelulaColuna ctrlCelulaColuna1;
        private System.Windows.Forms.Button bFechar;
        private System.Windows.Forms.Button bReamostrar;
        private System.Windows.Forms.Button bMesclarArquivo;
        private System.Windows.Forms.Button bGerarTabelaMovimentacao;

        /// <summary>
        /// Holds the channel set from the last completed load. It is null before the first load and
        /// from the start of a reload until Terminado fires.
        /// </summary>
        private SELLENO.Classes_Gerais.AbrirArquivos.Canais _Dados;
        /// <summary>
        /// Zero-based index of the last channel whose button was clicked. It stays 0 before any
        /// click, which cannot be told apart from the first channel.
        /// </summary>
        private int _CanalAberto;
        private string _Caminho;
        private SELLENO.Classes_Gerais.AbrirArquivos.SELLENO _SELLENO;

        /// <summary>
        /// Signature of onTerminadoCarregar, which receives the freshly loaded channel set.
        /// </summary>
        public delegate void d_TerminadoCarregar(SELLENO.Classes_Gerais.AbrirArquivos.Canais _Dados);

		public frmExperimento()
		{
			InitializeComponent();
            // Clears the designer placeholder text left in the status label.
            Escrever("");
            _Dados = null;
            sProgressao.Visible = false;
        }

        /// <summary>
        /// Only this constructor creates _SELLENO; with the parameterless one, opening a file throws.
        /// </summary>
        public frmExperimento(string Caminho)
            : this()
        {
            _Caminho = Caminho;
            // The loader reports status text and progress through these two methods, so its
            // messages appear in this form's status strip.
            _SELLENO = new SELLENO.Classes_Gerais.AbrirArquivos.SELLENO(Escrever, AtualizarProgressao);
            // Results reach the form only through this event, and the list is filled in its
            // handler.
            _SELLENO.Terminado += new SELLENO.Classes_Gerais.AbrirArquivos.SELLENO.DadosHandler(_SELLENO_Terminado);
        }

        public int CanalAberto
        {
            get
            {
                return _CanalAberto;
            }
        }

        public event d_TerminadoCarregar onTerminadoCarregar;

        /// <summary>
        /// Exceptions thrown by subscribers are swallowed so a failing listener cannot break
        /// loading.
        /// </summary>
        private void InvokeOnTerminadoCarregar()
        {
            try
            {
                // With no subscribers the event field is null, so it is only invoked when someone
                // listens.
                if (onTerminadoCarregar != null)
                {
                    onTerminadoCarregar(_Dados);
                }
            }
            catch
            { }
        }
		protected override void Dispose(bool disposing)
		{
            // Subscribers are dropped on dispose so the closed form does not keep them referenced.
            if (disposing) onTerminadoCarregar = null;
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// The four columns Canal, Título, Taxa (Hz) and Traçado match, in order, the four subitems
        /// added per row in _SELLENO_Terminado.
        /// </summary>
        private void InitializeComponent()
        {
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.sEstatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.sProgressao = new System.Windows.Forms.ToolStripProgressBar();
            this.bFechar = new System.Windows.Forms.Button();
            this.bReamostrar = new System.Windows.Forms.Button();
            this.bMesclarArquivo = new System.Windows.Forms.Button();
            this.lista1 = new Lista.ctrlLista();
            this.coluna1 = new Lista.ctrlCelulaColuna();
            this.coluna2 = new Lista.ctrlCelulaColuna();
            this.coluna3 = new Lista.ctrlCelulaColuna();
            this.ctrlCelulaColuna1 = new Lista.ctrlCelulaColuna();
            this.bGerarTabelaMovimentacao = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sEstatus,
            this.sProgressao});
            this.statusStrip1.Location = new System.Drawing.Point(0, 400);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(866, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // sEstatus
            // 
            this.sEstatus.Name = "sEstatus";
            this.sEstatus.Size = new System.Drawing.Size(749, 17);
            this.sEstatus.Spring = true;
            this.sEstatus.Text = "toolStripStatusLabel1";
            // 
            // sProgressao
            // 
            this.sProgressao.Name = "sProgressao";
            this.sProgressao.Size = new System.Drawing.Size(100, 16);
            // 
            // bFechar
            // 
            this.bFechar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bFechar.Location = new System.Drawing.Point(799, 374);
            this.bFechar.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.bFechar.Name = "bFechar";
            this.bFechar.Size = new System.Drawing.Size(56, 24);
            this.bFechar.TabIndex = 2;
            this.bFechar.Text = "Fechar";
            this.bFechar.UseVisualStyleBackColor = true;
            this.bFechar.Click += new System.EventHandler(this.bFechar_Click);
            // 
            // bReamostrar
            // 
            this.bReamostrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bReamostrar.Location = new System.Drawing.Point(9, 374);
            this.bReamostrar.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.bReamostrar.Name = "bReamostrar";
            this.bReamostrar.Size = new System.Drawing.Size(106, 24);
            this.bReamostrar.TabIndex = 3;
            this.bReamostrar.Text = "Reamostrar sinal";
            this.bReamostrar.UseVisualStyleBackColor = true;
            this.bReamostrar.Click += new System.EventHandler(this.bReamostrar_Click);
            // 
            // bMesclarArquivo
            // 
            this.bMesclarArquivo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bMesclarArquivo.Location = new System.Drawing.Point(119, 374);
            this.bMesclarArquivo.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.bMesclarArquivo.Name = "bMesclarArquivo";
            this.bMesclarArquivo.Size = new System.Drawing.Size(117, 24);
            this.bMesclarArquivo.TabIndex = 4;
            this.bMesclarArquivo.Text = "Mesclar arquivo";
            this.bMesclarArquivo.UseVisualStyleBackColor = true;
            this.bMesclarArquivo.Click += new System.EventHandler(this.bMesclarArquivo_Click);
            // 
            // lista1
            // 
            this.lista1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lista1.BackColor = System.Drawing.Color.White;
            this.lista1.CheckBox = false;
            this.lista1.Colunas.Add(this.coluna1);
            this.lista1.Colunas.Add(this.coluna2);
            this.lista1.Colunas.Add(this.coluna3);
            this.lista1.Colunas.Add(this.ctrlCelulaColuna1);
            this.lista1.Location = new System.Drawing.Point(10, 11);
            this.lista1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lista1.Name = "lista1";
            this.lista1.Size = new System.Drawing.Size(844, 356);
            this.lista1.TabIndex = 1;
            // 
            // coluna1
            // 
            this.coluna1.BackColor = System.Drawing.Color.Transparent;
            this.coluna1.CheckBox = false;
            this.coluna1.Checked = false;
            this.coluna1.Controle = null;
            this.coluna1.DrawComplementar = null;
            this.coluna1.DrawText = true;
            this.coluna1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.coluna1.ForeColor = System.Drawing.Color.Black;
            this.coluna1.Location = new System.Drawing.Point(0, 0);
            this.coluna1.Margin = new System.Windows.Forms.Padding(5);
            this.coluna1.Name = "coluna1";
            this.coluna1.Size = new System.Drawing.Size(50, 25);
            this.coluna1.TabIndex = 0;
            this.coluna1.Text = "Canal";
            this.coluna1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.coluna1.TextoPadrao = "";
            // 
            // coluna2
            // 
            this.coluna2.BackColor = System.Drawing.Color.Transparent;
            this.coluna2.CheckBox = false;
            this.coluna2.Checked = false;
            this.coluna2.Controle = null;
            this.coluna2.DrawComplementar = null;
            this.coluna2.DrawText = true;
            this.coluna2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.coluna2.ForeColor = System.Drawing.Color.Black;
            this.coluna2.Location = new System.Drawing.Point(50, 0);
            this.coluna2.Margin = new System.Windows.Forms.Padding(5);
            this.coluna2.Name = "coluna2";
            this.coluna2.Size = new System.Drawing.Size(300, 25);
            this.coluna2.TabIndex = 1;
            this.coluna2.Text = "Título";
            this.coluna2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.coluna2.TextoPadrao = "";
            // 
            // coluna3
            // 
            this.coluna3.BackColor = System.Drawing.Color.Transparent;
            this.coluna3.CheckBox = false;
            this.coluna3.Checked = false;
            this.coluna3.Controle = null;
            this.coluna3.DrawComplementar = null;
            this.coluna3.DrawText = true;
            this.coluna3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.coluna3.ForeColor = System.Drawing.Color.Black;
            this.coluna3.Location = new System.Drawing.Point(350, 0);
            this.coluna3.Margin = new System.Windows.Forms.Padding(5);
            this.coluna3.Name = "coluna3";
            this.coluna3.Size = new System.Drawing.Size(100, 25);
            this.coluna3.TabIndex = 2;
            this.coluna3.Text = "Taxa (Hz)";
            this.coluna3.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.coluna3.TextoPadrao = "";
            // 
            // ctrlCelulaColuna1
            // 
            this.ctrlCelulaColuna1.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCelulaColuna1.CheckBox = false;
            this.ctrlCelulaColuna1.Checked = false;
            this.ctrlCelulaColuna1.Controle = null;
            this.ctrlCelulaColuna1.DrawComplementar = null;
            this.ctrlCelulaColuna1.DrawText = true;
            this.ctrlCelulaColuna1.Location = new System.Drawing.Point(450, 0);
            this.ctrlCelulaColuna1.Margin = new System.Windows.Forms.Padding(5);
            this.ctrlCelulaColuna1.Name = "ctrlCelulaColuna1";
            this.ctrlCelulaColuna1.Size = new System.Drawing.Size(100, 25);
            this.ctrlCelulaColuna1.TabIndex = 0;
            this.ctrlCelulaColuna1.Text = "Traçado";
            this.ctrlCelulaColuna1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.ctrlCelulaColuna1.TextoPadrao = "";
            // 
            // bGerarTabelaMovimentacao
            // 
            this.bGerarTabelaMovimentacao.Location = new System.Drawing.Point(241, 374);
            this.bGerarTabelaMovimentacao.Name = "bGerarTabelaMovimentacao";
            this.bGerarTabelaMovimentacao.Size = new System.Drawing.Size(159, 23);
            this.bGerarTabelaMovimentacao.TabIndex = 5;
            this.bGerarTabelaMovimentacao.Text = "Gerar Tabela Movimentação";
            this.bGerarTabelaMovimentacao.UseVisualStyleBackColor = true;
            this.bGerarTabelaMovimentacao.Click += new System.EventHandler(this.bGerarTabelaMovimentacao_Click);
            // 
            // frmExperimento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(866, 422);
            this.Controls.Add(this.bGerarTabelaMovimentacao);
            this.Controls.Add(this.bMesclarArquivo);
            this.Controls.Add(this.bReamostrar);
            this.Controls.Add(this.bFechar);
            this.Controls.Add(this.lista1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "frmExperimento";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Experimento";
            this.Shown += new System.EventHandler(this.frmExperimento_Shown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Rebuilds the list from scratch on every load, so reopening after an edit does not
        /// duplicate rows.
        /// </summary>
        private void _SELLENO_Terminado(SELLENO.Classes_Gerais.AbrirArquivos.Canais Dados)
        {
            lista1.Items.Clear();
            _Dados = Dados;
            for(int i = 0; i < Dados.Count; i++)
            {
                Lista.ctrlItens l = new Lista.ctrlItens();
                // The displayed channel number is one-based, so i = 0 shows "1", while the button
                // Tag keeps the zero-based index.
                l.SubItems.Add(Convert.ToString(i + 1));
                l.SubItems.Add(Dados[i].Titulo);
                // Format "##0.0" always shows one decimal, e.g. 1000 gives "1000.0 Hz".
                l.SubItems.Add(Dados[i].Taxa.ToString("##0.0") + " Hz");
                // This empty fourth subitem is the Traçado cell that later hosts the button.
                l.SubItems.Add("");

                lista1.Items.Add(l);

                // Calculated channels show a message in place of their rate.
                if (Dados[i].Calculado)
                {
                    // SubItems[2] is the Taxa (Hz) column, so the rate text is replaced there.
                    l.SubItems[2].Text = SELLENO.Idiomas.Idiomas.RetornaMensagem("calculado", typeof(SELLENO.Idiomas.Arquivo.Abrir));
                }

                Button botao = new Button();
                // Every row's button shares this one handler, which tells them apart by their Tag.
                botao.Click += xiBotao_Click;
                botao.Text = "...";
                botao.Dock = DockStyle.Fill;
                // The Tag holds the zero-based channel index, which the click handler reads back.
                botao.Tag = i;

                l.ControleVisivel = Lista.ctrlItemBase.e_CotroleVisivel.Sempre;
                // Text drawing is turned off so that only the docked button fills the cell.
                l.SubItems[3].DrawText = false;
                l.SubItems[3].Controle = botao;

            }
            // Raised only after every row is added, so subscribers see the complete channel set.
            InvokeOnTerminadoCarregar();
        }

        /// <summary>
        /// The Caminho argument is ignored; the path given at construction is always loaded.
        /// </summary>
        public void AbrirArquivo(string Caminho)
        {
            Escrever(SELLENO.Idiomas.Idiomas.RetornaMensagem("processando", typeof(SELLENO.Idiomas.Arquivo.Abrir)));
            // Old channel data is cleared before the reload starts, so nothing refers to stale
            // data in between.
            if (_Dados != null)
            {
                _Dados.Clear();
            }
            _Dados = null;
            // The result comes back through the Terminado event, not as a return value.
            _SELLENO.Processar(_Caminho, false);
        }

        /// <summary>
        /// Loading starts on Shown rather than in the constructor, so the status and progress
        /// controls are already on screen.
        /// </summary>
        private void frmExperimento_Shown(object sender, EventArgs e)
        {
            AbrirArquivo(_Caminho);
        }

        private void Escrever(string Texto)
        {

            sEstatus.Text = Texto;
            sEstatus.Invalidate();

            // Refresh forces an immediate repaint, so progress is visible even while the UI thread
            // is busy loading.
            statusStrip1.Refresh();
            statusStrip1.Invalidate();
        }


        private void AtualizarProgressao(float Valor)
        {
            // The value is truncated to int; values outside the bar's 0 to 100 default range
            // throw.
            sProgressao.Value = (int)Valor;
            sProgressao.Invalidate();

            statusStrip1.Refresh();
            statusStrip1.Invalidate();
        }
        private void xiBotao_Click(object sender, EventArgs e)
        {
            Button b = sender as Button;

            // The Tag text is checked as numeric before any conversion. For example, a Tag of 2
            // sets _CanalAberto to 2 and opens the third channel.
            if (b != null && b.Tag != null && Classes_Gerais.UsoGeral.ENumero(b.Tag.ToString(), false))
            {
                // _CanalAberto is updated even if the bounds check below rejects the index.
                _CanalAberto = Convert.ToInt32(b.Tag);
                // The index is checked against the current count, because a reload may have shrunk
                // the channel list.
                if (_Dados != null && _Dados.Count > int.Parse(b.Tag.ToString()))
                {
                    // The viewer receives the selected channel, the whole set, the file path and
                    // the zero-based index.
                    frmVisualizarTracado frm = new frmVisualizarTracado(_Dados[int.Parse(b.Tag.ToString())], _Dados, _Caminho, Convert.ToInt32(b.Tag));
                    // DialogResult.Yes means the viewer changed the file, so the file is reloaded.
                    if (frm.ShowDialog() == DialogResult.Yes)
                    {
                        AbrirArquivo(_Caminho);
                    }
                    // A form opened with ShowDialog is not disposed when it closes, so it is
                    // disposed here.
                    frm.Dispose();
                    frm = null;

                }

            }
        }

        private void bFechar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bReamostrar_Click(object sender, EventArgs e)
        {
            // Unlike the trace viewer, the resample dialog also receives the loader itself, and no
            // reload follows it here.
            frmReamostrarSinais f = new frmReamostrarSinais(_Dados, _Caminho, _SELLENO);
            f.ShowDialog();
            f.Dispose();
            f = null;
        }

        private void bMesclarArquivo_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            // Only files with the .aqd extension can be picked as the file to merge.
            open.Filter = "SELLENO (*.aqd)|*.aqd";

            if (open.ShowDialog() == DialogResult.OK)
            {
                // The merge dialog gets the current file path, its loaded channels and the chosen
                // second file.
                frmMesclarArquivos f = new frmMesclarArquivos(_Caminho, _Dados, open.FileName);
                f.ShowDialog();
                f.Dispose();
                f = null;
            }

            open.Dispose();
            open = null;
        }

        private void bGerarTabelaMovimentacao_Click(object sender, EventArgs e)
        {
            // The movement-table dialog works from the loaded channels and the current file path.
            frmCalculoMovimentacao f = new frmCalculoMovimentacao(_Dados, _Caminho);
            f.ShowDialog();
            f.Dispose();
            f = null;
        }
	}
}

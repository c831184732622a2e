using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SELLENO.Formularios.Arquivo
{
    /// <summary>
    /// Formulário para escolher os arquivos de registro incluídos no cálculo de movimentação, a
    /// partir da pasta do arquivo aberto
    /// </summary>
    internal partial class frmSelecionarArquivos : Form
    {
        private List<string> _Caminhos;
        private List<string> _Arquivos;

        public frmSelecionarArquivos()
        {
            InitializeComponent();
            _Caminhos = new List<string>();
            _Arquivos = new List<string>();
        }

        /// <summary>
        /// Inicializar formulário com os arquivos da pasta do arquivo aberto, este já marcado
        /// </summary>
        /// <param name="CaminhoCompleto">Caminho completo do arquivo aberto</param>
        public frmSelecionarArquivos(string CaminhoCompleto)
            : this()
        {
            string lPasta = Path.GetDirectoryName(CaminhoCompleto);
            string[] lArquivos = Directory.GetFiles(lPasta, "*.aqd");
            Array.Sort(lArquivos, StringComparer.OrdinalIgnoreCase);

            this.Text += " - " + lPasta;
            for (int i = 0; i < lArquivos.Length; i++)
            {
                this.Adicionar(lArquivos[i], string.Equals(Path.GetFileName(lArquivos[i]), Path.GetFileName(CaminhoCompleto), StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Arquivos marcados, na ordem da lista
        /// </summary>
        public List<string> Arquivos
        {
            get { return _Arquivos; }
        }

        /// <summary>
        /// Inclui um arquivo na lista; um arquivo já listado não é repetido
        /// </summary>
        private void Adicionar(string Caminho, bool Marcado)
        {
            if (_Caminhos.Contains(Caminho))
                return;
            _Caminhos.Add(Caminho);
            this.clbArquivos.Items.Add(Path.GetFileName(Caminho), Marcado);
        }

        private void bAdicionar_Click(object sender, EventArgs e)
        {
            OpenFileDialog lAbrir = new OpenFileDialog();
            lAbrir.Filter = "SELLENO (*.aqd)|*.aqd";
            lAbrir.Multiselect = true;
            if (_Caminhos.Count > 0)
                lAbrir.InitialDirectory = Path.GetDirectoryName(_Caminhos[0]);

            if (lAbrir.ShowDialog() == DialogResult.OK)
            {
                for (int i = 0; i < lAbrir.FileNames.Length; i++)
                    this.Adicionar(lAbrir.FileNames[i], true);
            }
            lAbrir.Dispose();
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            _Arquivos.Clear();
            for (int i = 0; i < this.clbArquivos.Items.Count; i++)
            {
                if (this.clbArquivos.GetItemChecked(i))
                    _Arquivos.Add(_Caminhos[i]);
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}

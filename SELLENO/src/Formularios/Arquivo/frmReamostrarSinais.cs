using System;
using System.Windows.Forms;
using SELLENO.Classes_Gerais.AbrirArquivos;

namespace SELLENO.Formularios.Arquivo
{
    /// <summary>
    /// Formulário para reamostrar os canais de um arquivo aberto em novas taxas e salvar o
    /// resultado
    /// </summary>
    internal partial class frmReamostrarSinais : Form
    {
        private Canais _Dados;
        private string _Caminho;
        private SELLENO.Classes_Gerais.AbrirArquivos.SELLENO _Arquivo;

        public frmReamostrarSinais()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Inicializar formulário de reamostragem
        /// </summary>
        /// <param name="Dados">Canais do arquivo aberto, na ordem das colunas do arquivo</param>
        /// <param name="Caminho">Caminho do arquivo aberto</param>
        /// <param name="Arquivo">Leitor do arquivo, que grava os arquivos temporários</param>
        public frmReamostrarSinais(Canais Dados, string Caminho, SELLENO.Classes_Gerais.AbrirArquivos.SELLENO Arquivo)
            : this()
        {
            _Dados = Dados;
            _Caminho = Caminho;
            _Arquivo = Arquivo;

            // A file that did not load leaves no channels, and nothing to resample.
            this.bSalvar.Enabled = (_Dados != null);
            for (int i = 0; _Dados != null && i < _Dados.Count; i++)
            {
                Lista.ctrlItens lLinha = new Lista.ctrlItens();
                lLinha.SubItems.Add(Convert.ToString(i + 1));
                lLinha.SubItems.Add(_Dados[i].Titulo);
                lLinha.SubItems.Add(_Dados[i].Taxa.ToString("##0.0") + " Hz");
                lLinha.SubItems.Add("");
                lista1.Items.Add(lLinha);

                // Calculated channels are copied untouched by the resampling, so they get no new
                // rate, as in the channel list of the file.
                if (_Dados[i].Calculado)
                {
                    lLinha.SubItems[3].Text = SELLENO.Idiomas.Idiomas.RetornaMensagem("calculado", typeof(SELLENO.Idiomas.Arquivo.Abrir));
                }
                else
                {
                    // The resampling keeps one sample in every Taxa/NovaTaxa, so a new rate can
                    // only lower the current one.
                    NumericUpDown lNovaTaxa = new NumericUpDown();
                    lNovaTaxa.Name = "nudNovaTaxa" + i.ToString();
                    lNovaTaxa.DecimalPlaces = 1;
                    lNovaTaxa.Minimum = 0.1m;
                    lNovaTaxa.Maximum = (decimal)_Dados[i].Taxa;
                    lNovaTaxa.Value = (decimal)_Dados[i].Taxa;

                    lLinha.ControleVisivel = Lista.ctrlItemBase.e_CotroleVisivel.Sempre;
                    lLinha.SubItems[3].DrawText = false;
                    lLinha.SubItems[3].Controle = lNovaTaxa;
                }
            }
        }

        /// <summary>
        /// Passa as novas taxas aos canais e grava os canais reamostrados nos arquivos
        /// temporários de manipulação
        /// </summary>
        internal void Reamostrar()
        {
            for (int i = 0; i < _Dados.Count; i++)
            {
                NumericUpDown lNovaTaxa = lista1.Items[i].SubItems[3].Controle as NumericUpDown;

                // An unchanged value keeps the exact rate, so the channel is copied untouched.
                if (lNovaTaxa == null || lNovaTaxa.Value == (decimal)_Dados[i].Taxa)
                {
                    _Dados[i].NovaTaxa = _Dados[i].Taxa;
                }
                else
                {
                    _Dados[i].NovaTaxa = (float)lNovaTaxa.Value;
                }
            }

            _Arquivo.Salvar(_Caminho, _Dados, true);
        }

        private void bSalvar_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.Reamostrar();
            this.Cursor = Cursors.Default;

            SELLENO.Formularios.Salvar.Salvar Envio = new SELLENO.Formularios.Salvar.Salvar(null, false, null);
            Envio.ShowDialog();
            Envio.Dispose();
            Envio = null;

            this.DialogResult = DialogResult.OK;
        }

        private void bCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

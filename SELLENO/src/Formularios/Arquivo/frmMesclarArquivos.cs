/*
 * Lets the user combine the channels of two files, one passed in already loaded and one read here,
 * into one set of channels that are then saved. When the form is shown, a reader object loads the
 * second file, and when it finishes one row per channel is added, each with a drop-down list per
 * file; a selector in the header row decides which file comes first. Each row's choices are kept
 * in _Juncoes as combo item indexes, and changing the order refills every list and shifts those
 * indexes. On save, the rows are checked for matching rate and unit, then each row's first-file
 * points are copied and the second file's points are appended, with their times moved to follow
 * the end of the first file when the row is paired in time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SELLENO.Classes_Gerais.AbrirArquivos;
using SELLENO.Formularios.Salvar;

using System.IO;

namespace SELLENO.Formularios.Arquivo
{
    /// <summary>
    /// Selecionar a mesclagem dos arquivos chamados
    /// </summary>
    internal partial class frmMesclarArquivos : Form
    {
        #region cl_Erros : classe para guardar as strings de erros
        /// <summary>
        /// Collects the validation messages; each string stays empty when no row has that problem,
        /// and bSalvar_Click tests exactly for the empty string.
        /// </summary>
        private class cl_Erros
        {
            public string ErroTaxa;
            public string ErroUnidade;

            public cl_Erros()
            {
                ErroTaxa = "";
                ErroUnidade = "";
            }
        }
        #endregion

        #region cl_DadosCanaisFinais
        /// <summary>
        /// Holds one pairing row's choices. IndexCanal1 always belongs to _Dados1 and IndexCanal2
        /// to _Dados2, whatever the order; each holds the item index in whichever column that file
        /// currently occupies, not a channel index, and -1 means nothing has been stored yet.
        /// </summary>
        private class cl_DadosCanaisFinais
        {
            public int IndexCanal1;
            public int IndexCanal2;

            public cl_DadosCanaisFinais()
            {
                IndexCanal1 = IndexCanal2 = -1;
            }
        }
        #endregion

        /// <summary>
        /// Only the file names of these paths are shown, in the order selector; _Caminho2 is also
        /// the file the reader loads.
        /// </summary>
        private string _Caminho1;
        private string _Caminho2;

        /// <summary>
        /// _Dados1 comes from the constructor; _Dados2 stays null until the reader raises
        /// Terminado.
        /// </summary>
        private Canais _Dados1;
        private Canais _Dados2;

        private SELLENO.Classes_Gerais.AbrirArquivos.SELLENO _SELLENO;

        /// <summary>
        /// Order selector in the header row: index 0 puts _Dados1 in the first column, index 1 puts
        /// _Dados2 there. Nearly every method reads its SelectedIndex, so it must exist and hold a
        /// selection before they run.
        /// </summary>
        private ComboBox _ComboSelecao;

        /// <summary>
        /// _Pareou1Vez turns true after the first fill and makes later refills shift the stored
        /// indexes; _Ajustando is true during a refill so the list handlers ignore selections made
        /// by code.
        /// </summary>
        private bool _Pareou1Vez;
        private bool _Ajustando;

        /// <summary>
        /// One entry per channel row, in row order; entry i belongs to list row i + 2 and to the
        /// combos whose Tag is i.
        /// </summary>
        private List<cl_DadosCanaisFinais> _Juncoes;

        public frmMesclarArquivos()
        {
            this.InitializeComponent();

            _Pareou1Vez = false;
            _Ajustando = false;
            _Caminho1 = "";
            _Caminho2 = "";
            _Dados1 = null;
            _Dados2 = null;
            _Juncoes = new List<cl_DadosCanaisFinais>();

            // The reader reports through Escrever and AtualizarProgressao and hands over the
            // loaded channels through Terminado, which builds the rows. The empty text replaces
            // the designer's placeholder in the status label.
            _SELLENO = new SELLENO.Classes_Gerais.AbrirArquivos.SELLENO(Escrever, AtualizarProgressao);
            _SELLENO.Terminado += new SELLENO.Classes_Gerais.AbrirArquivos.SELLENO.DadosHandler(_SELLENO_Terminado);
            Escrever("");
        }

        /// <summary>
        /// Chains to the parameterless constructor so all state is set up first; Dados1 must not be
        /// null, because _SELLENO_Terminado reads its Count.
        /// </summary>
        public frmMesclarArquivos(string Caminho1, Canais Dados1, string Caminho2) : this()
        {
            _Caminho1 = Caminho1;
            _Caminho2 = Caminho2;
            _Dados1 = Dados1;
        }

        #region Rotinas de Carregamento das janelas

        /// <summary>
        /// Refresh repaints the strip at once instead of waiting for a later paint message, so each
        /// status text shows as it is written.
        /// </summary>
        private void Escrever(string Texto)
        {
            this.sEstatus.Text = Texto;
            this.sEstatus.Invalidate();
            this.statusStrip1.Refresh();
            this.statusStrip1.Invalidate();
        }
        /// <summary>
        /// The cast truncates, so 42.9 shows as 42; ToolStripProgressBar.Value throws if the result
        /// is outside the bar's Minimum and Maximum.
        /// </summary>
        private void AtualizarProgressao(float Valor)
        {
            this.sProgressao.Value = (int)Valor;
            this.sProgressao.Invalidate();
            this.statusStrip1.Refresh();
            this.statusStrip1.Invalidate();
        }

        /// <summary>
        /// Runs when the second file has been read. Adds one empty item and then as many channel
        /// rows as the larger file has channels, e.g. 4 and 6 channels give 6 rows, so row i sits
        /// at list position i + 2, behind the header row and the empty item.
        /// </summary>
        private void _SELLENO_Terminado(Canais Dados)
        {
            int Max;

            _Dados2 = Dados;

            Max = _Dados1.Count;

            if (_Dados2.Count > Max)
            {
                Max = _Dados2.Count;
            }
            Lista.ctrlItens Item = new Lista.ctrlItens();
            this.ctrlLista1.Items.Add(Item);

            for (int i = 0; i < Max; i++)
            {
                Item = new Lista.ctrlItens();
                Item.ControleVisivel = Lista.ctrlItemBase.e_CotroleVisivel.Sempre;
                Item.SubItems.Add(new Lista.ctrlCelulaBase("Canal " + (i + 1)));
                Item.SubItems.Add(new Lista.ctrlCelulaBase());
                Item.SubItems.Add(new Lista.ctrlCelulaBase());

                // Both lists start empty and are filled by CarregarListagem. Tag i lets the shared
                // handlers find this row's entry in _Juncoes.
                ComboBox ComboAux = new ComboBox();
                ComboAux.DropDownStyle = ComboBoxStyle.DropDownList;
                
                Item.SubItems[1].Controle = ComboAux;
                ComboAux.Tag = i;
                ComboAux.SelectedIndexChanged += new EventHandler(xiComboArquivoPrimeiro_SelectChanged);

                ComboAux = new ComboBox();

                ComboAux.DropDownStyle = ComboBoxStyle.DropDownList;
                Item.SubItems[2].Controle = ComboAux;
                ComboAux.Tag = i;
                ComboAux.SelectedIndexChanged += new EventHandler(xiComboArquivoSegundo_SelectChanged);

                ctrlLista1.Items.Add(Item);

                // Added in the same loop as the row, so the entry's index equals the combos' Tag.
                _Juncoes.Add(new cl_DadosCanaisFinais());
            }

            // Setting the first entry raises SelectedIndexChanged on the selector, which fills
            // every list for the first time.
            _ComboSelecao.Enabled = true;
            _ComboSelecao.SelectedIndex = 0;
        }

        /// <summary>
        /// Stores into the field of whichever file the second column shows: IndexCanal2 in the
        /// default order, IndexCanal1 when the order is swapped. The guard lets code-made
        /// selections through only during the first fill, where they record the default choices.
        /// </summary>
        private void xiComboArquivoSegundo_SelectChanged(object sender, EventArgs e)
        {
            if ((!_Ajustando) || (!_Pareou1Vez))
            {
                ComboBox ComboSelecao = sender as ComboBox;
                int IndexJuncao = (int)ComboSelecao.Tag;

                if (_ComboSelecao.SelectedIndex == 1)
                {
                    _Juncoes[IndexJuncao].IndexCanal1 = ComboSelecao.SelectedIndex;
                }
                else
                {
                    _Juncoes[IndexJuncao].IndexCanal2 = ComboSelecao.SelectedIndex;
                }
            }
        }
        /// <summary>
        /// Mirror of the second-column handler: the first column shows _Dados1 in the default
        /// order, so the value goes to IndexCanal1, or to IndexCanal2 when swapped.
        /// </summary>
        private void xiComboArquivoPrimeiro_SelectChanged(object sender, EventArgs e)
        {
            if ((!_Ajustando) || (!_Pareou1Vez))
            {
                ComboBox ComboSelecao = sender as ComboBox;
                int IndexJuncao = (int)ComboSelecao.Tag;

                if (_ComboSelecao.SelectedIndex == 1)
                {
                    _Juncoes[IndexJuncao].IndexCanal2 = ComboSelecao.SelectedIndex;
                }
                else
                {
                    _Juncoes[IndexJuncao].IndexCanal1 = ComboSelecao.SelectedIndex;
                }
            }
        }

        /// <summary>
        /// Rebuilds both lists of every row for the current order, then restores the selections.
        /// _Ajustando spans the whole rebuild because the SelectedIndex assignments in
        /// AjustarCombinacoesCanais raise SelectedIndexChanged on every list.
        /// </summary>
        private void CarregarListagem()
        {
            ComboBox Combo1, Combo2;
            Canais Dados = null;

            _Ajustando = true;

            // When the file order is swapped after the first pairing, each stored selection moves
            // to the other column, whose list has one leading entry more or fewer, so the indexes
            // are shifted by one to keep pointing at the same channel. Example: first-column 3
            // (channel 1) becomes second-column 2, which is still channel 1. The blank entry (0)
            // stays blank; "Parear tempo" becomes the second column's blank entry.
            if (_Pareou1Vez)
            {
                int Soma = 1;
                int Soma2 = -1;

                if (_ComboSelecao.SelectedIndex == 1)
                {
                    Soma = -1;
                    Soma2 = 1;
                }
                for (int i = 0; i < _Juncoes.Count; i++)
                {
                    if (_Juncoes[i].IndexCanal1 > 0)
                        _Juncoes[i].IndexCanal1 += Soma;
                    if (_Juncoes[i].IndexCanal2 > 0)
                        _Juncoes[i].IndexCanal2 += Soma2;
                }
            }

            // The empty item has no cells and fails the count test; other rows are refilled only
            // when both cells hold a ComboBox.
            for (int i = 0; i < this.ctrlLista1.Items.Count; i++)
            {
                if (this.ctrlLista1.Items[i].SubItems.Count >= 3)
                {
                    Combo1 = this.ctrlLista1.Items[i].SubItems[1].Controle as ComboBox;
                    Combo2 = this.ctrlLista1.Items[i].SubItems[2].Controle as ComboBox;

                    if ((Combo1 != null) && (Combo2 != null))
                    {
                        Dados = RetornarDados(true);

                        Combo1.Items.Clear();
                        // First-column layout: 0 is blank, 1 is "Parear tempo", and channel j of
                        // the first-placed file is entry j + 2. Channels without a title are
                        // listed as "Canal n".
                        Combo1.Items.Add("");
                        Combo1.Items.Add("Parear tempo");

                        for (int j = 0; j < Dados.Count; j++)
                        {
                            if ((Dados[j].Titulo == null) || (Dados[j].Titulo == ""))
                            {
                                Combo1.Items.Add("Canal " + (j + 1));
                            }
                            else
                            {
                                Combo1.Items.Add(Dados[j].Titulo);
                            }
                        }

                        Dados = RetornarDados(false);

                        // The second column has no "Parear tempo" entry, so channel j of the
                        // second-placed file is entry j + 1; RetornarIndexCanal relies on both
                        // offsets.
                        Combo2.Items.Clear();
                        Combo2.Items.Add("");

                        for (int j = 0; j < Dados.Count; j++)
                        {
                            if ((Dados[j].Titulo == null) || (Dados[j].Titulo == ""))
                            {
                                Combo2.Items.Add("Canal " + (j + 1));
                            }
                            else
                            {
                                Combo2.Items.Add(Dados[j].Titulo);
                            }
                        }
                    }
                }
            }
            AjustarCombinacoesCanais();
            
            _Ajustando = false;
            
        }

        /// <summary>
        /// Shows each row's stored choice in both lists, or a default when none is stored, picking
        /// the stored field that matches the file in each column.
        /// </summary>
        private void AjustarCombinacoesCanais()
        {
            ComboBox Combo;
            int Index;

            for (int i = 0; i < _Juncoes.Count; i++)
            {
                if ((i + 2) < ctrlLista1.Items.Count)
                {
                    Combo = ctrlLista1.Items[i + 2].SubItems[1].Controle as ComboBox;
                    Index = _Juncoes[i].IndexCanal1;

                    if (_ComboSelecao.SelectedIndex == 1)
                    {
                        Index = _Juncoes[i].IndexCanal2;
                    }
                    
                    // With no stored choice, row i defaults to channel i of the first file (entry
                    // i + 2). If that file has too few channels, the default is "Parear tempo"
                    // (entry 1). A stored choice is shown as it is.
                    if ((Index == -1) && ((i + 2) < Combo.Items.Count))
                    {
                        Combo.SelectedIndex = i + 2;
                    }
                    else if (Index == -1)
                    {
                        Combo.SelectedIndex = 1;
                    }
                    else
                    {
                        Combo.SelectedIndex = Index;
                    }

                    // Second column default: row i gets channel i of the second file (entry i +
                    // 1), or blank when that file has fewer channels. Example: with 3 channels the
                    // list has 4 entries, so row 2 gets entry 3 and row 3 would get blank.
                    Combo = ctrlLista1.Items[i + 2].SubItems[2].Controle as ComboBox;
                    Index = _Juncoes[i].IndexCanal2;

                    if (_ComboSelecao.SelectedIndex == 1)
                    {
                        Index = _Juncoes[i].IndexCanal1;
                    }

                    if ((Index == -1) && ((i + 1) < Combo.Items.Count))
                    {
                        Combo.SelectedIndex = i + 1;
                    }
                    else if (Index == -1)
                    {
                        Combo.SelectedIndex = 0;
                    }
                    else
                    {
                        Combo.SelectedIndex = Index;
                    }

                }
            }
            // From now on, an order change shifts the stored indexes in CarregarListagem, and
            // code-made selections no longer overwrite _Juncoes.
            _Pareou1Vez = true;
        }

        /// <summary>
        /// Returns the channel set shown in the first column (true) or the second column (false)
        /// under the current order.
        /// </summary>
        private Canais RetornarDados(bool PrimeiroArquivo)
        {
            Canais Primeiro, Segundo;

            if (_ComboSelecao.SelectedIndex == 0)
            {
                Primeiro = _Dados1;
                Segundo = _Dados2;
            }
            else
            {
                Primeiro = _Dados2;
                Segundo = _Dados1;
            }

            if (PrimeiroArquivo)
            {
                return Primeiro;
            }
            return Segundo;
        }

        #endregion

        #region Rotinas de Validacao da Mesclagem

        /// <summary>
        /// Only rows where both columns name a real channel are compared; blank, "Parear tempo" and
        /// unset choices give a negative index and are skipped. Each message names the row as Canal
        /// i + 1.
        /// </summary>
        private cl_Erros ValidarMesclagem()
        {
            System.Text.StringBuilder Taxas = new System.Text.StringBuilder();
            System.Text.StringBuilder Unidades = new System.Text.StringBuilder();
            cl_Erros R = new cl_Erros();
            DadosCanais Arquivo1_Canal;
            DadosCanais Arquivo2_Canal;
            Canais Arquivo1Mesclado = this._Dados1;
            Canais Arquivo2MeslagemComparado = this._Dados2;
            int Index;

            if (_ComboSelecao.SelectedIndex == 1)
            {
                Arquivo1Mesclado = this._Dados2;
                Arquivo2MeslagemComparado = this._Dados1;
            }

            for (int i = 0; i < _Juncoes.Count; i++)
            {
                Index = RetornarIndexCanal(i, true);
                if (Index >= 0)
                {
                    Arquivo1_Canal = Arquivo1Mesclado[Index];

                    Index = RetornarIndexCanal(i, false);
                    if (Index >= 0)
                    {
                        Arquivo2_Canal = Arquivo2MeslagemComparado[Index];
                        if (Arquivo1_Canal.Taxa != Arquivo2_Canal.Taxa)
                        {
                            Taxas.AppendLine("Não é possível efetuar a mesclagem para o Canal " + (i + 1).ToString() + " pois as taxas dos arquivos são diferentes.");
                        }
                        if (Arquivo1_Canal.Unidade != Arquivo2_Canal.Unidade)
                        {
                            Unidades.AppendLine("As unidades de medidas dos canais utilizados para gerar o Canal " + (i + 1).ToString() + " não são iguais.");
                        }
                    }
                }
            }

            R.ErroTaxa = Taxas.ToString();
            R.ErroUnidade = Unidades.ToString();

            return R;
        }

        #endregion

        #region Execucao da Mesclagem dos Dados

        /// <summary>
        /// Builds the merged channels and saves them. Example: first file ends at time 10000,
        /// second starts at 0, rate 500: Diferenca is -10000 and Soma3 is 2, so a second-file time
        /// 6 becomes 6 + 10000 + 2 = 10008.
        /// </summary>
        private void MesclarESalvar()
        {
            float Soma = 0;
            float Soma2 = float.MaxValue;
            int Index;
            bool Pareado = false;
            float Diferenca;
            float Soma3 = 0;

            Canais Arquivo1Mesclado = this._Dados1;
            Canais Arquivo2MeslagemComparado = this._Dados2;
            Canais Final = new Canais();

            if (_ComboSelecao.SelectedIndex == 1)
            {
                Arquivo1Mesclado = this._Dados2;
                Arquivo2MeslagemComparado = this._Dados1;
            }

            for (int i = 0; i < Arquivo1Mesclado.Count; i++)
            {
                // The code treats Pontos as a flat list with times at even positions, so Count - 2
                // is the last time. This finds the latest end time among first-file channels and
                // keeps that channel's Taxa.
                if ((Arquivo1Mesclado[i].Pontos.Count > 1) && (Arquivo1Mesclado[i].Pontos[Arquivo1Mesclado[i].Pontos.Count - 2] > Soma))
                {
                    Soma = Arquivo1Mesclado[i].Pontos[Arquivo1Mesclado[i].Pontos.Count - 2];
                    Soma3 = Arquivo1Mesclado[i].Taxa;
                }
            }

            for (int i = 0; i < Arquivo2MeslagemComparado.Count; i++)
            {
                // Earliest start time among second-file channels that have at least one time and
                // value pair.
                if ((Arquivo2MeslagemComparado[i].Pontos.Count > 1) && (Arquivo2MeslagemComparado[i].Pontos[0] < Soma2))
                {
                    Soma2 = Arquivo2MeslagemComparado[i].Pontos[0];
                }
            }
            
            Diferenca = Soma2 - Soma;

            // Soma3 becomes 1000 divided by that rate, e.g. 500 gives 2, and is added to each
            // shifted time so the second file starts that far past the first file's end.
            Soma3 = 1000 / Soma3;
            
            for (int k = 0; k < _Juncoes.Count; k++)
            {
                DadosCanais DadosCanal = new DadosCanais();
                // Taxa -1 marks that no first-file channel has been copied into this row; the
                // second-file block then takes rate, unit and other information from its own
                // channel.
                DadosCanal.Taxa = -1;

                Index = RetornarIndexCanal(k, true);
                // True when the first column holds a channel (0 or more) or "Parear tempo" (-1);
                // blank (-2) or unset (-3) leave the second file's times unshifted.
                Pareado = (Index >= -1);

                if (Index >= 0)
                {
                    DadosCanais CanalAux = Arquivo1Mesclado[Index];

                    DadosCanal.Taxa = CanalAux.Taxa;
                    DadosCanal.OutrasInformacoes = CanalAux.OutrasInformacoes;
                    DadosCanal.Titulo = CanalAux.Titulo;
                    DadosCanal.Unidade = CanalAux.Unidade;

                    for (int i = 0; i < CanalAux.Pontos.Count; i++)
                    {
                        DadosCanal.Pontos.Add(CanalAux.Pontos[i]);
                    }

                    for (int i = 0; i < CanalAux.Marcacoes.Count; i++)
                    {
                        DadosCanal.Marcacoes.Add(CanalAux.Marcacoes[i].Clone());
                    }
                }

                Index = RetornarIndexCanal(k, false);
                if (Index >= 0)
                {
                    DadosCanais CanalAux = Arquivo2MeslagemComparado[Index];

                    if (DadosCanal.Taxa == -1)
                    {
                        DadosCanal.Taxa = CanalAux.Taxa;
                        DadosCanal.OutrasInformacoes = CanalAux.OutrasInformacoes;
                        DadosCanal.Unidade = CanalAux.Unidade;
                    }

                    // Titles are joined with " - ", the first-file title first.
                    DadosCanal.Titulo = DadosCanal.Titulo + " - " + CanalAux.Titulo;

                    for (int i = 0; i < CanalAux.Pontos.Count; i++)
                    {
                        // Only even positions, the times, are shifted; values at odd positions are
                        // copied as they are.
                        if ((i % 2 == 0) && (Pareado != false))
                        {
                            DadosCanal.Pontos.Add(CanalAux.Pontos[i] - Diferenca + Soma3);
                        }
                        else
                        {
                            DadosCanal.Pontos.Add(CanalAux.Pontos[i]);
                        }
                    }

                    DadosMarcacao D;

                    for (int i = 0; i < CanalAux.Marcacoes.Count; i++)
                    {
                        // Second-file markers get the same time shift as the points when the row
                        // is paired.
                        D = CanalAux.Marcacoes[i].Clone();

                        if (Pareado)
                        {
                            D.Tempo = D.Tempo - Diferenca + Soma3;
                        }
                        DadosCanal.Marcacoes.Add(D);
                    }
                }

                // A row with no channel picked, or only "Parear tempo", gives no points and no
                // channel.
                if (DadosCanal.Pontos.Count > 1)
                {
                    Final.Add(DadosCanal);
                }
            }

            for (int i = 0; i < Final.Count; i++)
            {
                // The first argument is the position in Final, so saved channels follow the order
                // of the pairing rows. Every merged channel has at least two points here, so the
                // index Count - 2 is inside the list.
                frmVisualizarTracado.SalvarArquivo(i, Final[i], Final[i].Pontos[0], Final[i].Pontos[Final[i].Pontos.Count - 2], null, null);
            }

            // Once every merged channel has been passed to SalvarArquivo, the Salvar dialog is
            // shown modally and disposed when it closes.
            SELLENO.Formularios.Salvar.Salvar F = new SELLENO.Formularios.Salvar.Salvar(null, false, null);
            F.ShowDialog();
            F.Dispose();
            F = null;
        }

        #endregion

        #region RetornarIndexCanal

        /// <summary>
        /// Turns a row's stored combo index into a channel index for the first or second placed
        /// file. First column subtracts 2: blank gives -2, "Parear tempo" -1, entry 4 gives channel
        /// 2, unset (-1) gives -3. Second column subtracts 1: blank gives -1, unset -2. Only 0 or
        /// more names a real channel.
        /// </summary>
        private int RetornarIndexCanal(int IndexJuncao, bool PrimeiroArquivo)
        {
            int Retorno = 0;

            if (PrimeiroArquivo)
            {
                if (_ComboSelecao.SelectedIndex == 0)
                {
                    Retorno = _Juncoes[IndexJuncao].IndexCanal1;
                }
                else
                {
                    Retorno = _Juncoes[IndexJuncao].IndexCanal2;
                }
                Retorno -= 2;
            }
            else
            {
                if (_ComboSelecao.SelectedIndex == 0)
                {
                    Retorno = _Juncoes[IndexJuncao].IndexCanal2;
                }
                else
                {
                    Retorno = _Juncoes[IndexJuncao].IndexCanal1;
                }
                Retorno--;
            }

            return Retorno;
        }

        #endregion

        /// <summary>
        /// Builds the header row holding the order selector with both file names, kept disabled
        /// until the second file is read and the rows exist.
        /// </summary>
        private void frmMesclarArquivos_Shown(object sender, EventArgs e)
        {
            _ComboSelecao = new ComboBox();
            _ComboSelecao.DropDownStyle = ComboBoxStyle.DropDownList;
            _ComboSelecao.SelectedIndexChanged += new EventHandler(_ComboSelecao_SelectedIndexChanged);
            Lista.ctrlItens Item = new Lista.ctrlItens();

            // FileInfo.Name is the file name without its directory.
            _ComboSelecao.Items.Add((new FileInfo(_Caminho1)).Name);
            _ComboSelecao.Items.Add((new FileInfo(_Caminho2)).Name);

            Item.ControleVisivel = Lista.ctrlItemBase.e_CotroleVisivel.Sempre;
            Item.SubItems.Add(new Lista.ctrlCelulaBase());
            Item.SubItems.Add(new Lista.ctrlCelulaBase());
            Item.SubItems.Add(new Lista.ctrlCelulaBase());
            Item.SubItems[1].Controle = _ComboSelecao;
            ctrlLista1.Items.Add(Item);

            _ComboSelecao.Enabled = false;

            // The first file arrives already loaded through the constructor; only the second is
            // read here, and its completion fills the list through _SELLENO_Terminado.
            _SELLENO.Processar(_Caminho2, false);
        }

        /// <summary>
        /// The header row's third cell names the file now in the second column; the lists are then
        /// rebuilt for the new order.
        /// </summary>
        private void _ComboSelecao_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_ComboSelecao.SelectedIndex == 0)
            {
                ctrlLista1.Items[0].SubItems[2].Text = _ComboSelecao.Items[1].ToString();
            }
            else
            {
                ctrlLista1.Items[0].SubItems[2].Text = _ComboSelecao.Items[0].ToString();
            }
            CarregarListagem();
        }

        /// <summary>
        /// Salvar a mesclagem dos canais
        /// </summary>
        private void bSalvar_Click(object sender, EventArgs e)
        {
            cl_Erros Erros = ValidarMesclagem();

            // A rate mismatch on any row stops the merge.
            if (Erros.ErroTaxa != "")
            {
                MessageBox.Show("Alguns erros ocorreram e o processo de mesclagem não pode continuar, corriga os erros para continuar.\r\n\r\n" + Erros.ErroTaxa, "Erro mesclagem", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Differing units only warn; the merge goes on unless the user answers No.
            if ((Erros.ErroUnidade != "") && (MessageBox.Show("Alguns canais não possuem a mesma unidade de medida: \r\n\r\n" + Erros.ErroUnidade +"\r\n\r\nDeseja continuar com a mesclagem assim mesmo?", "Aviso Mesclagem", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No))
            {
                return;
            }
            MesclarESalvar();
        }
    }
}

/*
 * Runs the save window that turns an acquisition's temporary per-channel text files into output
 * files in one or more user-chosen formats. When the form is shown, it clears leftover gas
 * temporaries and fills the format list. For goniometer setups it also rebuilds a derivative
 * channel. It then backs up the record folders and, in automatic mode, starts the save by itself.
 * The save button takes a base path from a dialog or from the automatic settings and calls
 * Salvando, which streams lines from every channel file into each format writer in turn while
 * moving the progress bar. The flags _Salvando, _Abortar and _Salvo are shared by the copy loop,
 * the cancel button and the closing handler, and decide whether a close is allowed and whether the
 * user is asked before temporary data is discarded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SELLENO.Classes_Salvar;
using SELLENO.Classes_Salvar.Formatos;
using SELLENO.Classes_Gerais;
using SELLENO.Idiomas;
using System.IO;
using System.ComponentModel;
using SELLENO.Classes_Config;

namespace SELLENO.Formularios.Salvar
{
    /// <summary>
    /// Built either with defaults or with a log connection, an experiment flag and automatic-save
    /// settings; all work, including the long copy, runs on the UI thread.
    /// </summary>
    internal class Salvar : Form
    {
        /// <summary>
        /// Full path offered in manual mode: the text after its last backslash becomes the dialog's
        /// file name, and the whole string is set as the initial directory. Empty or null means
        /// nothing is offered.
        /// </summary>
        public String NomePreDefinido = "";
        /// <summary>
        /// Sum in bytes of the channel files picked by the current Salvando call; it is reset on
        /// every call and serves as the 100% mark of the progress bar.
        /// </summary>
        private ulong _TotalBytes;
        /// <summary>
        /// Set by the cancel button after confirmation and polled by the copy loop in Salvando and
        /// the per-channel loop in bSalvar_Click; every save click clears it first.
        /// </summary>
        private bool _Abortar;
        /// <summary>
        /// True while Salvando is copying. It makes the cancel button ask about aborting instead of
        /// closing, and it makes FormClosing refuse the close.
        /// </summary>
        private bool _Salvando;
        /// <summary>
        /// Becomes true only when Salvando finishes without an abort; while it is false, closing
        /// asks the user before temporary data is cleared.
        /// </summary>
        private bool _Salvo;
        /// <summary>
        /// Optional log database connection; when it is null, no log entry is written for each
        /// format.
        /// </summary>
        private SELLENO.Classes_Gerais.BancoDados.Conexao _ConexaoLog;
        /// <summary>
        /// Passed to every UsoGeral temporary-folder lookup and to each writer's Iniciar; it also
        /// gates the interface scan in Salvar_Shown.
        /// </summary>
        private bool _Experimento;
        /// <summary>
        /// Automatic-save settings. The default constructor always creates this object and the
        /// other constructor copies the caller's values into it, so it is never null.
        /// </summary>
        private Formularios.Aquisicao.frmConfiguracaoAquisicaoAutomatica.cli_AquisicaoAutomatica _AutoGravar;

        /// <summary>
        /// Stays empty unless the interface scan meets a VonFrey entry, in which case it holds that
        /// enum name; every writer receives it as TipoComunicacao.
        /// </summary>
        private String _TipoDeArquivo = "";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button bCancelar;
        private System.Windows.Forms.Button bSalvar;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel sEstatus;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label2;
        
        /// <summary>
        /// Builds the controls and starts with no bytes counted, nothing saved and a fresh settings
        /// object for automatic saving.
        /// </summary>
        public Salvar()
        {
            InitializeComponent();
            _TotalBytes = 0;
            _Salvo = false;
            this._AutoGravar = new SELLENO.Formularios.Aquisicao.frmConfiguracaoAquisicaoAutomatica.cli_AquisicaoAutomatica();
        }
        /// <summary>
        /// Chains to the default constructor first so that _AutoGravar exists before CopyTo fills
        /// it; a null settings argument leaves the fresh defaults in place.
        /// </summary>
        public Salvar(SELLENO.Classes_Gerais.BancoDados.Conexao ConexaoLog, bool Experimento, Aquisicao.frmConfiguracaoAquisicaoAutomatica.cli_AquisicaoAutomatica SalvarAutomaticamente) : this ()
        {
            this._ConexaoLog = ConexaoLog;
            this._Experimento = Experimento;
            if (SalvarAutomaticamente != null)
            {
                SalvarAutomaticamente.CopyTo(_AutoGravar);
            }
        }
        #region Funcoes de Tratamento
        /// <summary>
        /// Clears the status label.
        /// </summary>
        private void Escrever()
        {
            Escrever("");
        }
        /// <summary>
        /// Refresh forces the strip to repaint at once. The steps that follow run on the UI thread,
        /// so without it the text would wait for the message loop and might never be seen.
        /// </summary>
        private void Escrever(string Texto)
        {
            sEstatus.Text = Texto;
            sEstatus.Invalidate();
            statusStrip1.Refresh();
            statusStrip1.Invalidate();
        }
        /// <summary>
        /// Looks up the localized text for a message key in the Idiomas.Salvar.mensagens resource
        /// type.
        /// </summary>
        private String PegarMensagem(String Variavel)
        {
            return Idiomas.Idiomas.RetornaMensagem(Variavel, typeof(Idiomas.Salvar.mensagens));
        }
        #endregion

        /// <summary>
        /// Preparation that runs once the form is visible, in this order: temporary cleanup, format
        /// list, interface scan, optional derivative rebuild, backup copy, then the automatic
        /// start.
        /// </summary>
        private void Salvar_Shown(object sender, EventArgs e)
        {
            // VO2T.txt and VCO2T.txt are the intermediate files that RecalcularConsumoGas writes
            // in the channel folder. They are removed so that Salvando, which reads every file in
            // that folder when no single channel is requested, does not pick them up as channels.
            if (File.Exists(SELLENO.Classes_Gerais.UsoGeral.PastaTemporariaGravacaoCanais(_Experimento) + "\\VO2T.txt"))
            {
                File.Delete(SELLENO.Classes_Gerais.UsoGeral.PastaTemporariaGravacaoCanais(_Experimento) + "\\VO2T.txt");
            }
            if (File.Exists(SELLENO.Classes_Gerais.UsoGeral.PastaTemporariaGravacaoCanais(_Experimento) + "\\VCO2T.txt"))
            {
                File.Delete(SELLENO.Classes_Gerais.UsoGeral.PastaTemporariaGravacaoCanais(_Experimento) + "\\VCO2T.txt");
            }


            String[] formato;
            Boolean Goniometro = false;
            Escrever(this.PegarMensagem("carregandoformatos"));
            // Each name returned by Formatos.RetornarValores becomes one checkable row;
            // bSalvar_Click later maps a row's text back to an enum name.
            formato = SELLENO.Classes_Salvar.Formatos.Formatos.RetornarValores();
            for (Int32 contador = 0; contador < formato.Length; contador++)
            {
                listView1.Items.Add(formato[contador]);
            }
            Escrever(this.PegarMensagem("verificandotipoaquisicao"));
            // Interface settings are loaded from the configuration folder only to decide whether a
            // derivative must be rebuilt and which communication type the writers receive.
            ColecaoInterface Interfaces = new ColecaoInterface();
            Interfaces.Carregar(SELLENO.Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes());
            if (this._Experimento)
            {
                // The scan goes in list order and stops at the first Goniometro or MedidorGas
                // entry, so a VonFrey entry after either one is never seen. VonFrey entries before
                // that point set _TipoDeArquivo. Outside an experiment nothing is scanned and both
                // results keep their defaults.
                for (int cont = 0; cont < Interfaces.Count; cont++)
                {
                    if (Interfaces[cont].TipoInterface == TratarInterfaces.e_TiposInterfaces.Goniometro)
                    {
                        Goniometro = true;
                        break;
                    }
                    else if (Interfaces[cont].TipoInterface == TratarInterfaces.e_TiposInterfaces.MedidorGas)
                    {
                        break;
                    }
                    else if (Interfaces[cont].TipoInterface == TratarInterfaces.e_TiposInterfaces.VonFrey)
                    {
                        this._TipoDeArquivo = TratarInterfaces.e_TiposInterfaces.VonFrey.ToString();
                    }
                }
            }
            Interfaces.Clear(); Interfaces = null;
            // For goniometer setups, Channel2.txt is regenerated from Channel0.txt before anything
            // is saved.
            if (Goniometro)
            {
                this.Escrever(this.PegarMensagem("verificandodados"));
                this.RecalcularDerivada();
            }
            // The safety folder is reset first. The DataTemp, Informations and Marker folders
            // under the records path are then copied into it.
            this.Escrever("Aguarde, efetuando cópia de segurança dos dados.");
            UsoGeral.ResetarPastaSeguranca();
            Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(SELLENO.Classes_Gerais.UsoGeral.PastarRegistros() + "DataTemp", UsoGeral.RetornarPastaSeguranca() + "DataTemp");
            Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(SELLENO.Classes_Gerais.UsoGeral.PastarRegistros() + "Informations", UsoGeral.RetornarPastaSeguranca() + "Informations");
            Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(SELLENO.Classes_Gerais.UsoGeral.PastarRegistros() + "Marker", UsoGeral.RetornarPastaSeguranca() + "Marker");
            this.Escrever();

            // In auto mode only the SELLENO_V2 format is checked, and the save starts at once
            // without user input.
            if (this._AutoGravar.AutoSalvar)
            {
                // Disabling the list stops the user from changing the checked rows. The loop
                // checks only the first row whose text maps to SELLENO_V2.
                this.listView1.Enabled = false;
                for (int cont = 0; cont < this.listView1.Items.Count; cont++)
                {
                    if (Formatos.RetornarTipo(this.listView1.Items[cont].Text) == Formatos.e_Formatos.SELLENO_V2)
                    {
                        this.listView1.Items[cont].Checked = true;
                        break;
                    }
                }
                // PerformClick runs bSalvar_Click synchronously inside this Shown handler. If no
                // row mapped to SELLENO_V2, that click stops at the no-format message.
                this.bSalvar.PerformClick();
            }
        }
        /// <summary>
        /// During a save, a close becomes a cancel request and is refused. After a session with
        /// nothing saved, the user must confirm the discard. Only once these checks pass are
        /// temporary files cleared.
        /// </summary>
        private void Salvar_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close is refused even if the user confirms the abort, so a new close attempt is
            // needed after Salvando returns.
            if (_Salvando)
            {
                bCancelar.PerformClick();
                e.Cancel = true;
                return;
            }
            if (!_Salvo)
            {
                if (MessageBox.Show(PegarMensagem("apagar"), PegarMensagem("tituloapagar"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Runs on every close that gets past the checks above, whether or not anything was
            // saved.
            SELLENO.Classes_Gerais.UsoGeral.LimparArquivosTemporarios(true);
        }
        private void listView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
        }
        /// <summary>
        /// While saving, a Yes answer only raises _Abortar. The copy loop sees it at its next
        /// check, which this click can reach only because Salvando calls Application.DoEvents.
        /// Otherwise the click closes the form, which goes through Salvar_FormClosing.
        /// </summary>
        private void bCancelar_Click(object sender, EventArgs e)
        {
            if (_Salvando)
            {
                if (MessageBox.Show(PegarMensagem("cancelar"), PegarMensagem("salvando"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    _Abortar = true;
                }
            }
            else
                this.Close();
        }
        /// <summary>
        /// Picks the base path, checks for existing outputs, and runs Salvando once, or once per
        /// channel in automatic mode. Any failure during the save is turned into a cleanup of
        /// partial files.
        /// </summary>
        private void bSalvar_Click(object sender, EventArgs e)
        {
            if (this.listView1.CheckedItems.Count == 0)
            {
                MessageBox.Show("Selecione um formato antes de salvar.", "Salvar", MessageBoxButtons.OK, MessageBoxIcon.Stop); return;
            }

            


            // The abort flag is cleared so that an earlier cancel does not stop this save. The
            // list collects the writers that Salvando creates so the catch below can finalize and
            // delete them.
            _Abortar = false;
            ColecaoSalvarArquivos ListaArquivosSalvar = new ColecaoSalvarArquivos();
            Boolean Salvou = false;
            try
            {
                // VerificarFormatos holds, at the same index as each enum name, that format's
                // lowercase extension suffix, or an empty string for NONE. Index i2 below
                // therefore gives the suffix of the matched format.
                String[] ArraysFormatos = Enum.GetNames(typeof(Formatos.e_Formatos));
                String[] VerificarFormatos = new String[ArraysFormatos.Length];
                for (int i = 0; i < ArraysFormatos.Length; i++)
                {
                    if (ArraysFormatos[i].ToLower() == Formatos.e_Formatos.NONE.ToString().ToLower())
                        VerificarFormatos[i] = "";
                    else
                        VerificarFormatos[i] = Formatos.RetornarComplementoExtensao(ArraysFormatos[i]).ToLower();
                }

                // The loop repeats only in manual mode, when the user declines to overwrite an
                // existing file; each new pass shows the dialog again. Cancelling the dialog
                // leaves the loop.
                while (!Salvou)
                {
                    Salvou = true;
                    SaveFileDialog D = new SaveFileDialog();
                    if(!this._AutoGravar.AutoSalvar)
                    {

                        // The offered name is the last backslash-separated part of
                        // NomePreDefinido.
                        if(NomePreDefinido!="" && NomePreDefinido!=null)
                        {
                            String[] Partes = NomePreDefinido.Split(new String[] { "\\" }, StringSplitOptions.None);
                            D.FileName = Partes[Partes.Length - 1];
                            Partes = null;
                            D.InitialDirectory = NomePreDefinido;
                        }


                        if (D.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                            break;

                        // Known suffixes are removed from a lowercase copy until a full pass
                        // removes nothing, so stacked suffixes are all stripped. Each pass starts
                        // at index 1, so the entry at index 0 is never tested.
                        String Novo = D.FileName.ToLower();
                        String[] PartesNome = D.FileName.Split(new String[] { "\\" }, StringSplitOptions.None);
                        Boolean RetirarExtencao;
                        do
                        {
                            RetirarExtencao = true;
                            for (int i = 1; i < VerificarFormatos.Length; i++)
                            {
                                if (Novo.EndsWith(VerificarFormatos[i]))
                                {
                                    RetirarExtencao = false;
                                    Novo = Novo.Substring(0, Novo.Length - VerificarFormatos[i].Length);
                                }
                            }
                        }
                        while (!RetirarExtencao);
                        // Only the length of the stripped copy is used here. Cutting the name the
                        // dialog returned to that length keeps the user's letter case; for
                        // example, if stripping shortened the copy by 4 characters, the original
                        // loses its last 4 characters as well.
                        Novo = D.FileName.Substring(0, Novo.Length);
                        // Each checked row is mapped to its enum name. If the base path plus that
                        // format's suffix already exists, the user is asked whether to overwrite.
                        // A No sets Salvou to false, which ends these checks and brings the dialog
                        // back.
                        for (int i = 0; i < listView1.CheckedItems.Count; i++)
                        {
                            for (int i2 = 0; i2 < ArraysFormatos.Length; i2++)
                            {
                                // The list text is compared with the enum name with case ignored
                                // and spaces turned into underscores. For example, "Selleno v2"
                                // matches SELLENO_V2.
                                if (ArraysFormatos[i2].ToUpper() == listView1.CheckedItems[i].Text.ToUpper().Replace(" ", "_"))
                                {
                                    if (File.Exists(Novo + VerificarFormatos[i2]))
                                    {
                                        if (MessageBox.Show(Idiomas.Idiomas.RetornaMensagem("existearquivo", typeof(Idiomas.Salvar.mensagens)).Replace("{0}",Novo + VerificarFormatos[i2]), Idiomas.Idiomas.RetornaMensagem("sobrescrever", typeof(Idiomas.Salvar.mensagens)), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                                        {
                                            Salvou = false; break;
                                        }
                                    }
                                    // The enum search stops at the first match, whether or not the
                                    // file existed.
                                    break;
                                }
                            }
                            if (Salvou == false) break;
                        }
                        if (Salvou)
                        {
                            // Salvando receives the base path without any suffix; its log line
                            // adds each writer's Extensao to the last part of that path.
                            Salvando(Novo, ListaArquivosSalvar);
                        }
                    }
                    else
                    {

                        // In automatic mode Diaria is either empty or an underscore, eight date
                        // digits, an underscore and four hour-and-minute digits taken from
                        // DataInicio. It is appended to every file name.
                        String Diaria="";
                        if (this._AutoGravar.UtilizarDataNoNome)
                        {
                            Diaria = this._AutoGravar.DataInicio.ToString("_yyyyMMdd_HHmm");
                        }
                        // With separate channels, call i saves only channel file i (SomenteCanal
                        // is i+1; see Salvando) under NomesArquivos[i]. The list is cleared after
                        // each call because Salvando indexes its writers from 0 in step with the
                        // checked rows. Errors from the extra Finalizar here are swallowed.
                        if (this._AutoGravar.SepararCanais)
                        {
                            for (int i = 0; i < this._AutoGravar.TotalDeCanais; i++)
                            {
                                this.Salvando(this._AutoGravar.CaminhoSalvar + this._AutoGravar.NomesArquivos[i] + Diaria, ListaArquivosSalvar, i+1);
                                if (ListaArquivosSalvar.Count > 0)
                                {
                                    try
                                    {
                                        ListaArquivosSalvar[i].Finalizar();
                                    }
                                    catch { }
                                    ListaArquivosSalvar.Clear();
                                }
                                // An abort skips the remaining channels; Salvando has already
                                // returned without marking the save as done.
                                if (_Abortar) break;
                            }
                        }
                        else
                        {
                            // Without separation, every channel file goes into one set of outputs
                            // named after NomesArquivos[0]; SomenteCanal 0 selects all files.
                            this.Salvando(this._AutoGravar.CaminhoSalvar + this._AutoGravar.NomesArquivos[0] + Diaria, ListaArquivosSalvar, 0);
                        }

                        // Salvou is set to true even after an abort; the final check below also
                        // tests _Abortar.
                        Salvou = true;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including the wrapped exception that Salvando rethrows, finalizes
                // each writer created so far and deletes its output file. _Salvando is reset here
                // because Salvando skips its own reset when it throws.
                for (int cont = 0; cont < ListaArquivosSalvar.Count; cont++)
                {
                    ListaArquivosSalvar[cont].Finalizar();
                    if (File.Exists(ListaArquivosSalvar[cont].CaminhoCompleto))
                    {
                        try { File.Delete(ListaArquivosSalvar[cont].CaminhoCompleto); }catch {}
                    }
                }
                ListaArquivosSalvar.Clear();
                MessageBox.Show("Ocorreu um erro ao salvar os arquivos, o processo sera interrompido.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _Salvando = false;
            }
            this.Escrever();

            // After a finished automatic save, the form either shows the saved message and stays
            // open, or closes itself when a new acquisition should start. That close needs no
            // prompt because _Salvo is already true.
            if (Salvou && !_Abortar && this._AutoGravar.AutoSalvar)
            {
                if(!this._AutoGravar.IniciarNovaAquisicao)
                {
                    MessageBox.Show(PegarMensagem("arquivosalvo"), PegarMensagem("tituloarquivosalvo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                { 
                    this.Close();
                }
                
            }
        }
        /// <summary>
        /// Saves every channel file (SomenteCanal 0).
        /// </summary>
        private void Salvando(String Caminho, ColecaoSalvarArquivos ListaArquivosSalvar)
        {
            Salvando(Caminho, ListaArquivosSalvar, 0);
        }
        /// <summary>
        /// Gathers the channel files and adds one writer per checked row to ListaArquivosSalvar.
        /// For each writer it rewinds the files and feeds them in passes: one line from each
        /// unfinished file, then an Escrever call. It reports progress and checks _Abortar as it
        /// goes.
        /// </summary>
        private void Salvando(String Caminho, ColecaoSalvarArquivos ListaArquivosSalvar, int SomenteCanal)
        {
            _Salvando = true;
            Escrever(this.PegarMensagem("verificandoarquivos"));
            this._TotalBytes = 0;
            
            SELLENO.Classes_Salvar.ColecaoArquivos Arquivos = new ColecaoArquivos();
            ColecaoSalvarArquivos Formatos = ListaArquivosSalvar;

            UInt64 GravadoBytes;
            UInt64 TamanhoIncremento;
            Single VerificarProgress;
            Single Somar;

            String Dados = "";
            string CaminhoSalvar = Caminho;
            // NomeArquivoBase is the last backslash part of the path and is used only in the log
            // text.
            String[] PartesCaminho = CaminhoSalvar.Split(new String[] { "\\" }, StringSplitOptions.None);
            String NomeArquivoBase = PartesCaminho[PartesCaminho.Length - 1];
            // Only files in the temporary channel folder are read. When SomenteCanal is greater
            // than zero, only the file ending in "channel" + (SomenteCanal - 1) + ".txt" is kept,
            // so SomenteCanal 1 picks Channel0.txt. Zero or less keeps every file. The files are
            // taken in name order (Channel0, Channel1...), the order Windows lists them in and
            // Mono does not.
            string[] lCanais = Directory.GetFiles(SELLENO.Classes_Gerais.UsoGeral.PastaTemporariaGravacaoCanais(this._Experimento));
            Array.Sort(lCanais, StringComparer.OrdinalIgnoreCase);
            for (int Contador = 0; Contador < lCanais.Length; Contador++)
            {
                if((SomenteCanal>0 && lCanais[Contador].ToLower().EndsWith("channel" + (SomenteCanal-1) + ".txt"))
                    ||(SomenteCanal<=0))
                {
                    Arquivos.Add(new BaseArquivos(lCanais[Contador]));
                    // File sizes are added up to scale the progress bar.
                    _TotalBytes += (UInt64)Arquivos[Arquivos.Count - 1].TamanhoArquivo;
                }
            }
            // Writers are appended to the caller's list and indexed from Contador, so the list
            // must be empty on entry for the indices to match.
            for (int Contador = 0; Contador < listView1.CheckedItems.Count; Contador++)
            {
                Formatos.Add(SELLENO.Classes_Salvar.Formatos.Formatos.RetornarArquivo(listView1.CheckedItems[Contador].Text, Caminho));
                Formatos[Contador].TipoComunicacao = this._TipoDeArquivo;
            }
            // Equipment data is read in full and passed to every writer's Iniciar. If the file is
            // missing or cannot be read, the error is ignored and Dados stays empty.
            FileStream arquivo = null;
            StreamReader stread = null;
            try
            {
                arquivo = new FileStream(UsoGeral.ArquivoDadosDoEquipamento(this._Experimento), FileMode.Open);
                stread = new StreamReader(arquivo);
                Dados = stread.ReadToEnd();
            }
            catch { }
            finally
            {
                if (stread != null) stread.Dispose(); stread = null;
                if (arquivo != null) arquivo.Dispose(); arquivo = null;
            }
            Escrever(this.PegarMensagem("salvando"));
            try
            {
                // Writers are handled one after another, and each one reads the whole set of
                // channel files from the start.
                for (int Contador = 0; Contador < Formatos.Count; Contador++)
                {
                    Formatos[Contador].Iniciar(Arquivos, this._Experimento, Dados);
                    
                    //EscreverLog
                    if(this._ConexaoLog!=null)
                    {
                        this._ConexaoLog.InserirLog(DateTime.Now, "Salvar arquivo", "Arquivo sendo salvo: " + NomeArquivoBase + Formatos[Contador].Extensao);
                    }

                    // Rewinding is needed because the previous writer has already read the files
                    // to their end.
                    Arquivos.PosicionarInicioArquivos();

                    bool Sair = false;
                    GravadoBytes = 0;
                    // Progress is refreshed only after about one percent of the total has been
                    // written. Example: with 50,000 total bytes the step is 500; once 12,500 bytes
                    // are written, the bar shows 100 / 50,000 × 12,500 = 25. The result is clamped
                    // to Maximum because GravadoBytes counts what Escrever returns, not input
                    // bytes.
                    TamanhoIncremento = _TotalBytes / 100;
                    VerificarProgress = 0;
                    Somar = 0;
                    while (!Sair)
                    {
                        // TotalLido counts the files that still give data in this pass. It drops
                        // when a file ends on this read or had already ended, and the loop stops
                        // after a pass in which it reaches zero.
                        int TotalLido = Arquivos.Count;
                        Sair = false;
                        for (int Contador_Arquivos = 0; Contador_Arquivos < Arquivos.Count; Contador_Arquivos++)
                        {
                            if (!Arquivos[Contador_Arquivos].Terminou)
                            {
                                // When Inserir rejects a line, the index steps back so the same
                                // file is read again and its next line is offered. If the file
                                // runs out instead, the retry takes the finished branch.
                                if (!Formatos[Contador].Inserir(Arquivos[Contador_Arquivos].LerLinha()))
                                {
                                    Contador_Arquivos--;
                                }
                                else
                                {
                                    if (Arquivos[Contador_Arquivos].Terminou)
                                    {
                                        TotalLido--;
                                    }
                                }
                            }
                            else
                            {
                                // A finished file still adds a single-space entry on each pass, so
                                // every pass hands the writer one entry per file.
                                Formatos[Contador].Inserir(" ");
                                TotalLido--;
                            }

                            if (_Abortar)
                            {
                                break;
                            }
                        }
                        if (_Abortar)
                        {
                            break;
                        }
                        // Escrever emits what the pass collected and returns the amount written,
                        // which drives the progress bar.
                        Somar = Formatos[Contador].Escrever();

                        GravadoBytes += (UInt64)Somar;
                        VerificarProgress += Somar;
                        if (VerificarProgress >= TamanhoIncremento)
                        {
                            VerificarProgress = System.Convert.ToInt32(System.Convert.ToDouble(100) / System.Convert.ToDouble(this._TotalBytes) * GravadoBytes);
                            if (VerificarProgress > progressBar1.Maximum)
                                VerificarProgress = progressBar1.Maximum;
                            progressBar1.Value = (int)VerificarProgress;
                            VerificarProgress = 0;
                            // DoEvents lets pending clicks run; this is the only way the cancel
                            // button can set _Abortar while this loop runs.
                            Application.DoEvents();
                        }
                        Sair = TotalLido == 0;
                    }
                    // Finalizar runs even after an aborted pass; the abort then skips the
                    // remaining writers.
                    Formatos[Contador].Finalizar();
                    if (_Abortar)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            { 
                // The channel readers are released and the error is rethrown wrapped, so
                // bSalvar_Click can remove the partial outputs.
                for (int Contador = 0; Contador < Arquivos.Count; Contador++)
                {
                    Arquivos[Contador].Dispose();
                }
                Arquivos.Clear(); Arquivos = null;
                throw new Exception("Erro ao Salvar", ex);
            }

            Arquivos.Dispose(); Arquivos = null;

            // After an abort the method returns with _Salvo unchanged, so closing the form still
            // asks before discarding.
            _Salvando = false;
            if (_Abortar)
            {
                Escrever();
                return;
            }
            progressBar1.Value = progressBar1.Maximum;
            _Salvo = true;
            Escrever();
            if (!this._AutoGravar.AutoSalvar)
            {
                MessageBox.Show(PegarMensagem("arquivosalvo"), PegarMensagem("tituloarquivosalvo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Rewrites Channel2.txt as the rate of change of Channel0.txt, one output line per input
        /// line, using the interval found in the file.
        /// </summary>
        private void RecalcularDerivada()
        {
            String[] ArquivosCanals = System.IO.Directory.GetFiles(SELLENO.Classes_Gerais.UsoGeral.PastaTemporariaGravacaoCanais(this._Experimento));
            String Caminho = "";
            Boolean Primeiro = true;
            Single ValorN = 0;
            Single ValorAnterior = 0;
            String Linha = "";
            String LinhaAtual = "";
            String LinhaLower = "";
            Single Intervalo = (Single)0.02;
            // Runs only when the temporary folder holds exactly three files and the first path
            // returned ends with "Channel0.txt"; otherwise nothing is written.
            if (ArquivosCanals.Length == 3)
            {
                if (ArquivosCanals[0].EndsWith("Channel0.txt"))
                {
                    Caminho = ArquivosCanals[0];
                }
                if (Caminho != "")
                {
                    FileStream arq = new FileStream(ArquivosCanals[0], FileMode.Open);
                    StreamReader sread = new StreamReader(arq);


                    // Channel2.txt is created, or overwritten if it exists.
                    FileStream newArq = new FileStream(SELLENO.Classes_Gerais.UsoGeral.PastaTemporariaGravacaoCanais(this._Experimento) + "\\Channel2.txt", FileMode.Create);
                    StreamWriter arqW = new StreamWriter(newArq);
                    while (!sread.EndOfStream)
                    {
                        LinhaAtual = sread.ReadLine().Trim();
                        LinhaLower = LinhaAtual.ToLower();
                        // Blank, interval and time lines are copied unchanged. An interval line
                        // also sets the step in seconds: "Interval: 10 ms" gives 0.01. The step
                        // defaults to 0.02 s.
                        if (LinhaAtual=="" || LinhaLower.StartsWith("interval:") || LinhaLower.StartsWith("time:"))
                        {
                            Linha = LinhaAtual;
                            if(LinhaLower.StartsWith("interval:"))
                            {
                                Intervalo = System.Convert.ToSingle(LinhaLower.Replace("interval:","").Replace("ms","").Trim());
                                Intervalo /= (Single)1000;
                            }
                        }
                        else
                        {
                            try
                            {
                                // The first numeric line outputs 0. Each later line outputs (value
                                // − previous) / step, so a step of 0.01 with samples 1.5 then 1.7
                                // gives 20. A line that fails to parse outputs 0 and leaves the
                                // previous value unchanged.
                                if (Primeiro)
                                {
                                    ValorN = 0;
                                    Primeiro = false;
                                }
                                else
                                {
                                    ValorN = System.Convert.ToSingle(LinhaAtual);
                                    ValorN = (ValorN - ValorAnterior) / Intervalo;
                                }
                                ValorAnterior = System.Convert.ToSingle(LinhaAtual);
                            }
                            catch
                            {
                                ValorN = 0;
                            }
                            // Uses group separators and three decimals in the current culture; for
                            // example, 1234.5 becomes "1,234.500" in an English culture.
                            Linha = ValorN.ToString("#,##0.000");
                        }

                        arqW.WriteLine(Linha);

                    }

                    // The writer is closed first so its buffer is flushed before its stream is
                    // closed.
                    arqW.Close(); arqW.Dispose(); arqW = null;
                    newArq.Close(); newArq.Dispose(); newArq = null;
                    sread.Close(); sread.Dispose(); sread = null;
                    arq.Close(); arq.Dispose(); arq = null;
                }
            }
        }
        /// <summary>
        /// Rebuilds oxygen and carbon dioxide volume channels from gas-percentage and flow channels
        /// with clCalculoVolume. It writes through the VO2T and VCO2T temporaries and then replaces
        /// the target channel files. Which files take part is decided from the plot configuration.
        /// </summary>
        private void RecalcularConsumoGas()
        {
            String[] ArquivosCanals = System.IO.Directory.GetFiles(SELLENO.Classes_Gerais.UsoGeral.PastaTemporariaGravacaoCanais(this._Experimento));
            String[] TodosCaminhos = new String[ArquivosCanals.Length];
            Int32 GraficoOxigenio = 0, GraficoDioxidoCarbono = 0;
            s_AuxRecalcularGas[] Leituras = new s_AuxRecalcularGas[0];
            Int32 QtdLido = 0;
            Classes_Gerais.clCalculoVolume CalculoVO2 = new Classes_Gerais.clCalculoVolume();
            Classes_Gerais.clCalculoVolume CalculoVCO2 = new Classes_Gerais.clCalculoVolume();
            Classes_Gerais.clCalculoRER CalculoRER = new Classes_Gerais.clCalculoRER();
            double[] Valor;
            Boolean PegarInformacoes = true;
            Boolean Calculado = false;
            ColecaoPlotagem Plotagens = new ColecaoPlotagem();
            Plotagens.Carregar(SELLENO.Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes());
            // Each plot entry stores its own index, as text, in a slot. Canal "1" goes to slot 0
            // and sets the oxygen graph. Canal "3" goes to slot 2 and sets the carbon dioxide
            // graph. Canal "2" goes to slot 4, or to slot 1 when there are exactly three files. A
            // three-character Canal holds a graph number in characters 1–2: for the oxygen graph
            // it goes to slot 1 (slot 2 with three files), or to slot 5 when Calculo is
            // "calculo9"; for the carbon dioxide graph it goes to slot 3.
            for (int Contador = 0; Contador < Plotagens.Count; Contador++)
            {
                if (Plotagens[Contador].Canal == "1")
                {
                    TodosCaminhos[0] = Contador.ToString();
                    GraficoOxigenio = Plotagens[Contador].Grafico;
                }
                else if (Plotagens[Contador].Canal == "2")
                {
                    if (ArquivosCanals.Length != 3) TodosCaminhos[4] = Contador.ToString();
                    else TodosCaminhos[1] = Contador.ToString();
                }
                else if (Plotagens[Contador].Canal == "3")
                {
                    TodosCaminhos[2] = Contador.ToString();
                    GraficoDioxidoCarbono = Plotagens[Contador].Grafico;
                }
                else if (Plotagens[Contador].Canal.Length == 3)
                {
                    if (System.Convert.ToInt32(Plotagens[Contador].Canal.Substring(1, 2)) == GraficoOxigenio)
                    {
                        if (Plotagens[Contador].Calculo != "calculo9")
                        {
                            if (ArquivosCanals.Length != 3) TodosCaminhos[1] = Contador.ToString();
                            else TodosCaminhos[2] = Contador.ToString();
                        }
                        else TodosCaminhos[5] = Contador.ToString();
                    }
                    else if (System.Convert.ToInt32(Plotagens[Contador].Canal.Substring(1, 2)) == GraficoDioxidoCarbono)
                    {
                        TodosCaminhos[3] = Contador.ToString();
                    }
                }
            }

            // Each slot's index text n is replaced by the first path ending in "Channel" + n +
            // ".txt"; for example, slot text "4" takes the path ending in Channel4.txt.
            for (int Tudo = 0; Tudo < TodosCaminhos.Length; Tudo++)
            {
                
                for (int Contador = 0; Contador < ArquivosCanals.Length; Contador++)
                {
                    if (ArquivosCanals[Contador].EndsWith("Channel" + TodosCaminhos[Tudo] + ".txt"))
                    {
                        TodosCaminhos[Tudo] = ArquivosCanals[Contador];
                        break;
                    }
                }
                // A slot that still holds text of two characters or fewer, that is, an unresolved
                // index, becomes empty.
                if (TodosCaminhos[Tudo].Length <= 2)
                    TodosCaminhos[Tudo] = "";
            }
            // The resolved paths overwrite ArquivosCanals, which has the same length. From here
            // on, ArquivosCanals[n] means slot n, not directory order.
            TodosCaminhos.CopyTo(ArquivosCanals, 0);
            // With other than three files: slot 0 percentages feed the oxygen calculation, slot 2
            // percentages feed the carbon dioxide one, and slot 4 flow feeds both. The results
            // replace the files in slots 1 and 3.
            if (ArquivosCanals.Length != 3)
            {
                Leituras = new s_AuxRecalcularGas[3];
                for (int Cont = 0; Cont < Leituras.Length; Cont++)
                {
                    Leituras[Cont].Processar = true;
                }
                CalculoVO2.CanalCO2 = false;
                CalculoVO2.CanalFluxo = true;
                CalculoVCO2.CanalCO2 = true;
                CalculoVCO2.CanalFluxo = true;
                FileStream FSAB = null;
                StreamReader SR_AB = null;
                FileStream FSF = null;
                StreamReader SR_F = null;
                FileStream FSCO2 = null;
                StreamReader SR_CO2 = null;
                FileStream FS_VO2 = null;
                StreamWriter SW_VO2 = null;
                FileStream FS_VCO2 = null;
                StreamWriter SW_VCO2 = null;

                String PathVO2 = SELLENO.Classes_Gerais.UsoGeral.PastaTemporariaGravacaoCanais(this._Experimento) + "\\VO2T.txt", PathVCO2 = SELLENO.Classes_Gerais.UsoGeral.PastaTemporariaGravacaoCanais(this._Experimento) + "\\VCO2T.txt";

                try
                {
                    FSAB = new FileStream(ArquivosCanals[0], FileMode.Open);
                    SR_AB = new StreamReader(FSAB);
                    FSF = new FileStream(ArquivosCanals[2], FileMode.Open);
                    SR_F = new StreamReader(FSF);
                    FSCO2 = new FileStream(ArquivosCanals[4], FileMode.Open);
                    SR_CO2 = new StreamReader(FSCO2);
                    FS_VO2 = new FileStream(PathVO2, FileMode.Create);
                    SW_VO2 = new StreamWriter(FS_VO2);
                    FS_VCO2 = new FileStream(PathVCO2, FileMode.Create);
                    SW_VCO2 = new StreamWriter(FS_VCO2);

                    // On each pass, each percentage reader that still yields a value adds a [time,
                    // value] pair and moves its time forward by its interval.
                    while (true)
                    {
                        QtdLido = 2;
                        if (PegarValorLinha(ref Leituras[0], SR_AB))
                        {
                            CalculoVO2.AdicionarPorcentagem(new float[] { Leituras[0].TempoCorrente, Leituras[0].Valor });
                            Leituras[0].TempoCorrente += Leituras[0].Interval;
                        }
                        else
                            QtdLido--;

                        if (PegarValorLinha(ref Leituras[1], SR_F))
                        {
                            CalculoVCO2.AdicionarPorcentagem(new float[] { Leituras[1].TempoCorrente, Leituras[1].Valor });
                            Leituras[1].TempoCorrente += Leituras[1].Interval;
                        }
                        else
                            QtdLido--;

                        // The loop ends only when both percentage readers are exhausted. The flow
                        // reader's result is not checked, so once it ends, its last value keeps
                        // being used.
                        if (QtdLido == 0) break;
                        PegarValorLinha(ref Leituras[2], SR_CO2);
                        CalculoVO2.AdicionarFluxo(new float[] { Leituras[2].TempoCorrente, Leituras[2].Valor });
                        CalculoVCO2.AdicionarFluxo(new float[] { Leituras[2].TempoCorrente, Leituras[2].Valor });
                        Leituras[2].TempoCorrente += Leituras[2].Interval;

                        // Calcular returns the time at [0] and the value at [1].
                        Valor = CalculoVO2.Calcular();

                        // The interval header is written once, on the first output line, using the
                        // percentage reader's interval. A Time header is written each time that
                        // reader has just passed a Time line.
                        if (PegarInformacoes)
                            SW_VO2.WriteLine("Interval: " + Leituras[0].Interval.ToString("0.000") + " ms");
                        if (Leituras[0].EscreverTime)
                        {
                            SW_VO2.WriteLine("Time: " + Valor[0].ToString("0.000") + " ms ");
                            Leituras[0].EscreverTime = false;
                        }
                        SW_VO2.WriteLine(Valor[1].ToString("0.000"));

                        Valor = CalculoVCO2.Calcular();

                        if (PegarInformacoes)
                            SW_VCO2.WriteLine("Interval: " + Leituras[1].Interval.ToString("0.000") + " ms");
                        if (Leituras[1].EscreverTime)
                        {
                            SW_VCO2.WriteLine("Time: " + Valor[0].ToString("0.000") + " ms ");
                            Leituras[1].EscreverTime = false;
                        }
                        SW_VCO2.WriteLine(Valor[1].ToString("0.000"));

                        PegarInformacoes = false;
                    }
                    // Any exception ends the calculation with Calculado still false, which leaves
                    // the original channel files untouched.
                    Calculado = true;
                }
                catch
                {
                }
                this.Fechar(SR_AB); this.Fechar(FSAB);
                this.Fechar(SR_F); this.Fechar(FSF);
                this.Fechar(SR_CO2); this.Fechar(FSCO2);
                this.Fechar(SW_VO2); this.Fechar(FS_VO2);
                this.Fechar(SW_VCO2); this.Fechar(FS_VCO2);


                // Slot 1's file is replaced by VO2T and slot 3's by VCO2T: delete the old file,
                // copy the temporary over, then delete the temporary.
                if (Calculado)
                {
                    //Apagar o original e criar um novo
                    if (System.IO.File.Exists(ArquivosCanals[1]))
                    {
                        System.IO.File.Delete(ArquivosCanals[1]);
                    }
                    System.IO.File.Copy(PathVO2, ArquivosCanals[1]);
                    System.IO.File.Delete(PathVO2);
                    if (System.IO.File.Exists(ArquivosCanals[3]))
                    {
                        System.IO.File.Delete(ArquivosCanals[3]);
                    }
                    System.IO.File.Copy(PathVCO2, ArquivosCanals[3]);
                    System.IO.File.Delete(PathVCO2);
                }
            }
            else
            {
                // Three-file case: slot 0 gives percentages and slot 1 gives flow. EscreverTime
                // starts true here, so a Time header is written on the first line even if the
                // source has none.
                Leituras = new s_AuxRecalcularGas[2];
                for (int Cont = 0; Cont < Leituras.Length; Cont++)
                {
                    Leituras[Cont].Processar = true;
                    Leituras[Cont].EscreverTime = true;
                }
                CalculoVO2.CanalCO2 = false;
                CalculoVO2.CanalFluxo = true;
                FileStream FSAB = null;
                StreamReader SR_AB = null;
                FileStream FSF = null;
                StreamReader SR_F = null;
                FileStream FS_VO2 = null;
                StreamWriter SW_VO2 = null;
                String PathVO2 = SELLENO.Classes_Gerais.UsoGeral.PastaTemporariaGravacaoCanais(this._Experimento) + "\\VO2T.txt";
                try
                {
                    FSAB = new FileStream(ArquivosCanals[0], FileMode.Open);
                    SR_AB = new StreamReader(FSAB);
                    FSF = new FileStream(ArquivosCanals[1], FileMode.Open);
                    SR_F = new StreamReader(FSF);
                    FS_VO2 = new FileStream(PathVO2, FileMode.Create);
                    SW_VO2 = new StreamWriter(FS_VO2);


                    // Each percentage value is paired with the next flow value; the loop ends when
                    // the percentage reader runs out.
                    while (true)
                    {
                        QtdLido = 2;
                        if (PegarValorLinha(ref Leituras[0], SR_AB))
                        {
                            CalculoVO2.AdicionarPorcentagem(new float[] { Leituras[0].TempoCorrente, Leituras[0].Valor });
                            Leituras[0].TempoCorrente += Leituras[0].Interval;

                            PegarValorLinha(ref Leituras[1], SR_F);
                            CalculoVO2.AdicionarFluxo(new float[] { Leituras[1].TempoCorrente, Leituras[1].Valor });
                            CalculoVCO2.AdicionarFluxo(new float[] { Leituras[1].TempoCorrente, Leituras[1].Valor });
                            Leituras[1].TempoCorrente += Leituras[1].Interval;
                        }
                        else
                        {
                            break;
                        }

                        Valor = CalculoVO2.Calcular();

                        if (PegarInformacoes)
                            SW_VO2.WriteLine("Interval: " + Leituras[0].Interval.ToString("0.000") + " ms");
                        if (Leituras[0].EscreverTime)
                        {
                            SW_VO2.WriteLine("Time: " + Valor[0].ToString("0.000") + " ms ");
                            Leituras[0].EscreverTime = false;
                        }
                        SW_VO2.WriteLine(Valor[1].ToString("0.000"));

                        PegarInformacoes = false;
                    }
                    Calculado = true;
                }
                catch
                {
                }
                this.Fechar(SR_AB);
                this.Fechar(FSAB);
                this.Fechar(SR_F);
                this.Fechar(FSF);
                this.Fechar(SW_VO2);
                this.Fechar(FS_VO2);

                // Slot 2's file is replaced by VO2T in the same delete, copy, delete order.
                if (Calculado)
                {
                    //Apagar o original e criar um novo
                    if (System.IO.File.Exists(ArquivosCanals[2]))
                    {
                        System.IO.File.Delete(ArquivosCanals[2]);
                    }
                    System.IO.File.Copy(PathVO2, ArquivosCanals[2]);
                    System.IO.File.Delete(PathVO2);
                }
            }
        }
        /// <summary>
        /// Closes and disposes while ignoring any exception, so a stream that was never opened, and
        /// is still null, is tolerated. The two overloads below behave the same way.
        /// </summary>
        private void Fechar(FileStream Arquivo)
        {
            try
            {
                Arquivo.Close();
                Arquivo.Dispose();
            }
            catch { }
            Arquivo = null;
        }
        private void Fechar(StreamReader Leitor)
        {
            try
            {
                Leitor.Close();
                Leitor.Dispose();

            }
            catch { }
            Leitor = null;
        }
        private void Fechar(StreamWriter Escritor)
        {
            try
            {
                Escritor.Close();
                Escritor.Dispose();
            }
            catch { }
            Escritor = null;
        }
        /// <summary>
        /// Reads forward to the next numeric line, stores it in Valor and returns true. Interval
        /// and Time lines update Interval and TempoCorrente in the file's own units; a Time line
        /// also sets EscreverTime. Other lines that fail to parse are skipped. At end of stream
        /// Processar becomes false, and every later call returns false without reading.
        /// </summary>
        private Boolean PegarValorLinha(ref s_AuxRecalcularGas Informacoes, StreamReader Leitor)
        {
            if (Informacoes.Processar)
            {
                while (true)
                {
                    Informacoes.Linha = Leitor.ReadLine();
                    if (Informacoes.Linha == null)
                    {
                        Informacoes.Processar = false;
                        break;
                    }

                    if (Informacoes.Linha.ToLower().StartsWith("interval"))
                    {
                        Informacoes.Interval = Convert.ToSingle(Informacoes.Linha.ToLower().Replace("interval:", "").Replace("ms", "").Trim());
                    }
                    else if (Informacoes.Linha.ToLower().StartsWith("time"))
                    {
                        Informacoes.TempoCorrente = Convert.ToSingle(Informacoes.Linha.ToLower().Replace("time:", "").Replace("ms", "").Trim());                        
                        Informacoes.EscreverTime = true;
                    }
                    else
                    {
                        try
                        {
                            Informacoes.Valor = float.Parse(Informacoes.Linha.Trim());
                            return true;
                        }
                        catch
                        {}
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// State for one reader in RecalcularConsumoGas. Because it is a struct, it must be passed
        /// by ref, as PegarValorLinha does, for changes to reach the array element.
        /// </summary>
        private struct s_AuxRecalcularGas
        {
            public Single Interval;
            public Single TempoCorrente;
            public String Linha;
            public Single Valor;
            public Boolean Processar;
            public Boolean EscreverTime;
        }

        /// <summary>
        /// Disposes the designer component container, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the events: Shown runs Salvar_Shown,
        /// FormClosing runs Salvar_FormClosing, and the two buttons run their click handlers. The
        /// format list has checkboxes, and the window is a fixed tool window centered on screen.
        /// </summary>
        private void InitializeComponent()
        {
            this.bCancelar = new System.Windows.Forms.Button();
            this.bSalvar = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.sEstatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bCancelar
            // 
            this.bCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancelar.Location = new System.Drawing.Point(341, 309);
            this.bCancelar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(100, 28);
            this.bCancelar.TabIndex = 2;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            this.bCancelar.Click += new System.EventHandler(this.bCancelar_Click);
            // 
            // bSalvar
            // 
            this.bSalvar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bSalvar.Location = new System.Drawing.Point(16, 309);
            this.bSalvar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bSalvar.Name = "bSalvar";
            this.bSalvar.Size = new System.Drawing.Size(100, 28);
            this.bSalvar.TabIndex = 3;
            this.bSalvar.Text = "Salvar";
            this.bSalvar.UseVisualStyleBackColor = true;
            this.bSalvar.Click += new System.EventHandler(this.bSalvar_Click);
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView1.Location = new System.Drawing.Point(16, 15);
            this.listView1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(424, 234);
            this.listView1.TabIndex = 4;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView1_ItemChecked);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Formato";
            this.columnHeader1.Width = 280;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sEstatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 346);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(457, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // sEstatus
            // 
            this.sEstatus.Name = "sEstatus";
            this.sEstatus.Size = new System.Drawing.Size(437, 17);
            this.sEstatus.Spring = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(16, 273);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(425, 28);
            this.progressBar1.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 254);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 17);
            this.label2.TabIndex = 6;
            this.label2.Text = "Progressão:";
            // 
            // Salvar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 368);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.bSalvar);
            this.Controls.Add(this.bCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "Salvar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Salvar";
            this.Shown += new System.EventHandler(this.Salvar_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Salvar_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

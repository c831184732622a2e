/*
 * Handles the events and main routines of the settings window. The constructor subscribes to the
 * interface manager's update and removal events, binds the video adapter combo and creates the
 * general settings object. When the form is shown, it builds eight plotting rows in lista1, hooks
 * each row's combos, fills them with language texts and then loads the saved settings. The
 * interface, model, communication and baud rate combos refill each other in a chain. Manager
 * events keep lvListaInterfaces in step with the detected interfaces, while Salvar validates the
 * plotting rows and writes the plotting, interface and general settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SELLENO.Classes_Config;
using SELLENO.Classes_Gerais;
using SELLENO.Controles;
using SELLENO.Idiomas;
using SELLENO.Idiomas.Configuracoes;
using SELLENO.Comunicacao;
using Interfaces;
using DadosInterface = Interfaces.DadosInterface;
using Lista;
using XNAPlot;

namespace SELLENO.Formularios.Ferramentas.Configuracoes
{
    /// <summary>
    /// Formulario de configuração.
    /// </summary>
    internal partial class Configuracoes : Form
    {
        #region Eventos
        /// <summary>
        /// Rotina de Inicialização do formulario de configurações.
        /// </summary>
        /// <param name="Manipulacao">Classe que trata da manipulação de interfaces.</param>
        public Configuracoes(ClasseGeralTesteInterfaces Manipulacao)
        {
            // InitializeComponent has to run first, because Escrever uses sEstatus and
            // statusStrip1, which are created there.
            InitializeComponent();
            this.Escrever();

            // The collection starts empty here, and CarregarComboCalculos2 checks its index
            // against Count before reading an entry.
            _Interfaces = new ColecaoInterface();

            _ManipulacaoInterfaces = Manipulacao;
            _PortasMudadas = new List<string[]>();
            // Manipulacao may be null, and this check guards only the two event subscriptions
            // below.
            if (_ManipulacaoInterfaces != null)
            {
                // Salvar removes both handlers before it validates and writes anything, so
                // interface events cannot change the lists while they are being saved.
                _ManipulacaoInterfaces.InterfacesAtualizadas += this._ManipulacaoInterfaces_InterfacesAtualizadas;
                _ManipulacaoInterfaces.InterfaceRemovida += _ManipulacaoInterfaces_InterfaceRemovida;

            }

            // DisplayMember and ValueMember are set before DataSource, so the binding shows each
            // adapter's Name and uses DeviceId as its value from the start.
            _Adapters = CurveControl.GetAdapters();
            cmbPlacaVideo.DisplayMember = "Name";
            cmbPlacaVideo.ValueMember = "DeviceId";
            cmbPlacaVideo.DataSource = _Adapters;
            _ConfiguracoesGerais = new DadosConfiguracoesGerais();

            /*
             * Limpando os controles da Guia Grafico
             */
            this.bTick.Visible = false;
            // The software acceleration box is hidden, but CarregarConfiguracoes still loads its
            // value and Salvar still stores it.
            this.chkAceleracaoSoftware.Visible = false;
        }

        /// <summary>
        /// Escrever no status do formulario.
        /// </summary>
        private void Escrever()
        {
            // An empty text clears the status label, and the form calls this after loading and
            // when saving fails.
            Escrever("");
        }

        /// <summary>
        /// Escrever um texto no status do formulario.
        /// </summary>
        /// <param name="Texto">Texto a ser impresso.</param>
        private void Escrever(string Texto)
        {
            sEstatus.Text = Texto;
            sEstatus.Invalidate();
            // An immediate Refresh is needed because the callers do long work on the UI thread;
            // without it, the status text would not appear until that work ended.
            this.statusStrip1.Refresh();
            this.statusStrip1.Invalidate();
        }

        /// <summary>
        /// Rotina para escrever dados do debug no sistema.
        /// </summary>
        /// <param name="Texto">Texto a ser impresso no debug.</param>
        private void EscreverDebug(string Texto)
        {
            // _DebugConfiguracoes is null unless the hidden debug window is open, and the
            // IsDisposed check also covers a window that was disposed but not yet cleared.
            if (_DebugConfiguracoes != null && !_DebugConfiguracoes.IsDisposed)
            {
                _DebugConfiguracoes.EscreverDebug(Texto);
            }
        }

        /// <summary>
        /// Evento disparado quando o formulario é mostrado ao usuário.
        /// </summary>
        private void Configuracoes_Shown(object sender, EventArgs e)
        {
            // Refresh paints the form before the slow row construction below, so the window does
            // not stay blank while the rows are built.
            this.Refresh();
            try
            {
                Escrever(Idiomas.Idiomas.RetornaMensagem("carregando", typeof(Mensagens)));
                _Plotagem = new ColecaoPlotagem();

                // Builds eight plotting rows, and each one is addressed as lista1.Items[i] right
                // after NovoItemPlotagem, so rows must be appended in order.
                for (int i = 0; i < 8; i++)
                {

                    NovoItemPlotagem();
                    // Rows alternate colours: even indexes are white with black text, and odd ones
                    // are light cyan with navy text, so row 3 is light cyan.
                    if (i % 2 == 0)
                    {
                        lista1.Items[i].BackColor = Color.White;
                        lista1.Items[i].ForeColor = Color.Black;

                    }
                    else
                    {
                        lista1.Items[i].BackColor = Color.LightCyan;
                        lista1.Items[i].ForeColor = Color.Navy;


                    }
                    // _Plotagem[i] is paired with row i, and column 0 draws its extra content with
                    // that entry's PintarBotão. The combos in columns 1 to 5 get their change
                    // handlers, and the calculation combo in column 4 starts disabled.
                    _Plotagem.Add(new DadosPlotagem());
                    ((ComboBox)lista1.Items[i].SubItems[1].Controle).SelectedIndexChanged += new EventHandler(Grafico_SelectedIndexChanged);
                    ((ComboBox)lista1.Items[i].SubItems[2].Controle).SelectedIndexChanged += new EventHandler(Origem_SelectedIndexChanged);
                    ((ComboBox)lista1.Items[i].SubItems[3].Controle).SelectedIndexChanged += new EventHandler(Canal_SelectedIndexChanged);
                    ((ComboBox)lista1.Items[i].SubItems[4].Controle).SelectedIndexChanged += new EventHandler(Calculo_SelectedIndexChanged);
                    ((ComboBox)lista1.Items[i].SubItems[5].Controle).SelectedIndexChanged += new EventHandler(Taxa_SelectedIndexChanged);
                    ((ComboBox)lista1.Items[i].SubItems[4].Controle).Enabled = false;
                    // This delegate reads this._Plotagem[i] right after the Add above, so the
                    // index used here has to match the row being built.
                    lista1.Items[i].SubItems[0].DrawComplementar = this._Plotagem[i].ConfigGrafico.PintarBotão;

                }
                // Column 0 is made as wide as a combo is tall, which gives it a square cell.
                lista1.Colunas[0].Width = lista1.Items[0].SubItems[1].Controle.Height;
                // The combos are filled with their language items first, and the saved settings
                // are loaded only after that.
                CarregarIdioma();
                CarregarConfiguracoes();
            }
            catch (Exception ex)
            {
                // Any setup failure shows the full exception, and the form then carries on with
                // the steps below.
                MessageBox.Show(ex.ToString(), "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // These steps run whether or not the try block failed, so the form is always left with
            // the timer running and the manual button disabled.
            timer1.Start();
            bSetarManual.Enabled = false;
            Escrever();
            // The flag is cleared after loading, so Salvar deletes calibrations only if the flag
            // is true at save time.
            _ApagarCalibracao = false;
        }

        /// <summary>
        /// Evento chamado quando o formulario é fechado.
        /// </summary>
        private void Configuracoes_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Evento de tecla precionada no formulario.
        /// </summary>
        private void Configuracoes_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+F12 opens the debug window, and only when none is open. Closing that
            // window runs _DebugConfiguracoes_FormClosing, which clears the field so the keys work
            // again.
            if (e.KeyCode == Keys.F12 && e.Shift && e.Control && _DebugConfiguracoes == null)
            {
                _DebugConfiguracoes = new frmDebugConfiguracoes();
                // Routes the manager's debug text into the debug window;
                // _DebugConfiguracoes_FormClosing undoes this with SetDebug(null).
                _ManipulacaoInterfaces.SetDebug(new Interfaces.Interfaces.TextoHandler(_DebugConfiguracoes.EscreverDebug.Invoke));
                _DebugConfiguracoes.ClasseGeralInterfaces = _ManipulacaoInterfaces;
                _DebugConfiguracoes.FormClosing += new FormClosingEventHandler(_DebugConfiguracoes_FormClosing);
                _DebugConfiguracoes.Show();
            }
        }

        /// <summary>
        /// Evento chamado quando o usuário clica no CANCELAR
        /// </summary>
        private void bCancelar_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult, so the caller gets the form's default result
            // rather than OK.
            this.Close();
        }

        /// <summary>
        /// Evento chamado quando o usuário clica no OK.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Salvar returns false when validation fails, and then the form stays open with
                // its message shown. An exception also leaves the form open after the error box.
                if (Salvar())
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rotina chamada quando o usuário clica em Limpar. 
        /// </summary>
        private void bLimpar_Click(object sender, EventArgs e)
        {
            LimparPlotagens();
        }
        #endregion

        /// <summary>
        /// Packs every file in the settings folder into a zip archive that the user chooses. Only
        /// the top-level files are packed, because GetFiles is called without a search option, and
        /// the files are stored by name without their folder.
        /// </summary>
        private void bGerarConfiguracoes_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Arquivo Compactado (*.zip)|*.zip";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string[] ArquivosEscrever =
                        System.IO.Directory.GetFiles(Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes());
                    using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream fsOut =
                            new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(
                                System.IO.File.Create(sfd.FileName)))
                    {
                        // Level 9 is the strongest compression level of SharpZipLib's
                        // ZipOutputStream.
                        fsOut.SetLevel(9);

                        byte[] buffer = new byte[4096];
                        foreach (string strArquivo in ArquivosEscrever)
                        {
                            ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry =
                                new ICSharpCode.SharpZipLib.Zip.ZipEntry(System.IO.Path.GetFileName(strArquivo));
                            // Each entry is stamped with the current time rather than the source
                            // file's time.
                            zipEntry.DateTime = System.DateTime.Now;
                            fsOut.PutNextEntry(zipEntry);
                            using (System.IO.FileStream fs = System.IO.File.OpenRead(strArquivo))
                            {
                                int sourceBytes;
                                // Copies the file in 4096-byte chunks. A 10000-byte file reads
                                // 4096, 4096, 1808 and then 0 bytes; the final zero-byte write
                                // adds nothing and ends the loop.
                                do
                                {
                                    sourceBytes = fs.Read(buffer, 0, buffer.Length);
                                    fsOut.Write(buffer, 0, sourceBytes);

                                } while (sourceBytes > 0);
                            }
                        }
                        // Finish writes the zip's closing directory, and the archive is not a
                        // valid zip until this runs.
                        fsOut.Finish();
                        fsOut.Close();
                    }
                    string MensagemSucesso =
                        Idiomas.Idiomas.RetornaMensagem("compactacaoconcluida", typeof(Mensagens)).ToString();
                    System.Windows.Forms.MessageBox.Show(MensagemSucesso, bGerarConfiguracoes.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
                catch (Exception ex)
                {
                    string MensagemErro =
                        Idiomas.Idiomas.RetornaMensagem("errocompactar", typeof(Mensagens)).ToString();
                    // The localized message is followed by the full exception text, with a blank
                    // line between them.
                    System.Windows.Forms.MessageBox.Show(MensagemErro + "\r\n\r\n" + ex.ToString(),
                                                         Idiomas.Idiomas.RetornaMensagem("tituloerro",
                                                                                         typeof(Mensagens)).ToString
                                                             (), MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
        }

        #region Métodos da classe

        /// <summary>
        /// Tick do Timer.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Evento de mudança de interface.
        /// </summary>
        /// <remarks>
        /// Ele Atualiza o combo modelo, e os filhos, com os dados da interface selecionada.
        /// </remarks>
        private void cInterface_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Remembers the model index only when it is above 0, so an index of 0 or -1 both
            // become 0.
            int iPosNova = 0;
            if (cModelo.SelectedIndex > 0)
                iPosNova = cModelo.SelectedIndex;

            // Clearing the items also clears the selection, so the SelectedIndex set below always
            // counts as a change.
            cModelo.Items.Clear();
            string[] Models = Geral.RetornarModelos(cInterface.Text);
            for (int i = 0; i < Models.Length; i++)
            {
                cModelo.Items.Add(Models[i]);
            }

            // The kept index is restored only if the new interface has that many models; else the
            // first model is selected.
            if (iPosNova >= cModelo.Items.Count)
                iPosNova = 0;
            // Setting SelectedIndex raises cModelo_SelectedIndexChanged, which refills the
            // communications and, in turn, the baud rates.
            if (cModelo.Items.Count > 0)
                cModelo.SelectedIndex = iPosNova;
        }

        /// <summary>
        /// Evento de mudança do valor no combo modelo.
        /// </summary>
        /// <remarks>
        /// Ao selecionar o modelo, atualiza a comunicacao.
        /// </remarks>
        private void cModelo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This rebuilds the communication list for the chosen model, and selecting index 0
            // raises cComunicacao_SelectedIndexChanged, which refills the baud rates.
            cComunicacao.Items.Clear();
            string[] strComunicacoes = Geral.RetornarComunicacoes(cModelo.Text);
            foreach (string str in strComunicacoes)
                cComunicacao.Items.Add(str);

            if (cComunicacao.Items.Count > 0)
                cComunicacao.SelectedIndex = 0;
        }

        /// <summary>
        /// Evento de mudança de valor no combo comunicaçã.
        /// </summary>
        /// <remarks>
        /// Ao selecionar a comunicação, atualza o baudrate.
        /// </remarks>
        private void cComunicacao_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The baud rates are stored as strings, and the first one is selected whenever the
            // list is not empty.
            cBaudrate.Items.Clear();
            int[] lstBaudrates = Geral.RetornarBaudrate(cComunicacao.Text);
            foreach (int baud in lstBaudrates)
                cBaudrate.Items.Add(baud.ToString());
            if (cBaudrate.Items.Count > 0)
                cBaudrate.SelectedIndex = 0;

        }

        /// <summary>
        /// Evento de quando o fomulario de debug será fechado.
        /// </summary>
        private void _DebugConfiguracoes_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unhooks this handler, stops the manager's debug output and clears the field, so
            // Ctrl+Shift+F12 can open a new debug window.
            _DebugConfiguracoes.FormClosing -= _DebugConfiguracoes_FormClosing;
            _ManipulacaoInterfaces.SetDebug(null);
            _DebugConfiguracoes = null;
        }

        /// <summary>
        /// Evento de interfaces atualizadas da classe de Manipulação das interfaces do sistemas.
        /// </summary>
        void _ManipulacaoInterfaces_InterfacesAtualizadas()
        {
            // Runs under a lock on the manager object. First, each known interface is matched to a
            // row in lvListaInterfaces and refreshed if needed. Then, if there are more rows than
            // interfaces, stale rows are removed.
            if (_ManipulacaoInterfaces == null)
                return;

            lock (_ManipulacaoInterfaces)
            {

                ctrlItens item = null;
                Lampada lamp = null;
                bool JaAdicionado;
                bool Atualizar = false;

                for (int a = 0; a < _ManipulacaoInterfaces.Interfaces.Count; a++)
                {
                    item = null;
                    for (int i = 0; i < lvListaInterfaces.Items.Count; i++)
                    {

                        // A port starting with "hid" (in any letter case) matches by its serial in
                        // column 8, and a port starting with "com" matches by its port name in
                        // column 2. If neither test matches a row, the row's column 2 is compared
                        // with the USB path.
                        if ((_ManipulacaoInterfaces.Interfaces[a].Porta.ToLower().IndexOf("hid") == 0 && lvListaInterfaces.Items[i].SubItems[8].Text == _ManipulacaoInterfaces.Interfaces[a].Serial)
                            || (_ManipulacaoInterfaces.Interfaces[a].Porta.ToLower().IndexOf("com") == 0 && _ManipulacaoInterfaces.Interfaces[a].Porta == lvListaInterfaces.Items[i].SubItems[2].Text))
                        {
                            item = lvListaInterfaces.Items[i];
                            break;
                        }
                        else if (_ManipulacaoInterfaces.Interfaces[a].InformacaoUSB != null && lvListaInterfaces.Items[i].SubItems[2].Text == _ManipulacaoInterfaces.Interfaces[a].InformacaoUSB.Path)
                        {
                            item = lvListaInterfaces.Items[i];
                            break;
                        }
                    }


                    // A row with a lamp needs a refresh only when the lamp's status differs from
                    // the interface's status, and a row without a lamp always needs one.
                    if (item != null)
                    {
                        if (item.SubItems[0].Controle != null)
                        {
                            Atualizar = (((Lampada)item.SubItems[0].Controle).Estatus != _ManipulacaoInterfaces.Interfaces[a].Estatus);
                        }
                        else
                            Atualizar = true;
                    }
                    //Controle de atualizações
                    if (item == null || item.SubItems[3].Text != _ManipulacaoInterfaces.Interfaces[a].Modelo || item.SubItems[1].Text != _ManipulacaoInterfaces.Interfaces[a].Interface || Atualizar)
                        AtualizandoInterfaces((clDadosInterfaceSELLENO)_ManipulacaoInterfaces.Interfaces[a], item);

                }


                // Rows are removed only when the list holds more rows than the manager has
                // interfaces.
                if (_ManipulacaoInterfaces.Interfaces.Count < (lvListaInterfaces.Items.Count))
                {
                    for (int i = 0; i < (lvListaInterfaces.Items.Count); i++)
                    {
                        JaAdicionado = false;
                        lamp = (Lampada)lvListaInterfaces.Items[i].SubItems[0].Controle;

                        if (lamp == null)
                            continue;

                        // Rows in the Testando state are removed unless some interface still has
                        // their port, but they are all kept while the manager has no interfaces.
                        // Rows in the Erro state go on to the plot check below, and every other
                        // state is kept.
                        switch (lamp.Estatus)
                        {
                            case DadosInterface.e_EstatusInterfaces.Testando://caso 0 = Testando
                                if (_ManipulacaoInterfaces.Interfaces.Count == 0)
                                    continue;
                                for (int a = 0; a < _ManipulacaoInterfaces.Interfaces.Count; a++)
                                {
                                    if (_ManipulacaoInterfaces.Interfaces[a].Porta == lvListaInterfaces.Items[i].SubItems[2].Text)
                                    {
                                        JaAdicionado = true;
                                        break;
                                    }
                                }
                                if (JaAdicionado)
                                    continue;
                                EscreverDebug("Removendo controle... EventoInterfacesAtualizadas (frmConfigurações).");
                                lvListaInterfaces.Items.RemoveAt(i);
                                // Moves the index back so that the row shifted into position i is
                                // not skipped.
                                i--;
                                continue;
                            case DadosInterface.e_EstatusInterfaces.Erro://caso 3 = Erro
                                break;
                            default:
                                continue;

                        }

                        // A row in error is kept while any plot row's origin combo names its port,
                        // compared without regard to case; otherwise the row is removed and
                        // RemoverReferenciaPorta is called for its port.
                        JaAdicionado = false;
                        object obj = null;
                        for (int a = 0; a < lista1.Items.Count; a++)
                        {
                            obj = lista1.Items[a].SubItems[2].Controle;
                            if (obj != null && ((ComboBox)obj).Text.ToLower() == lvListaInterfaces.Items[i].SubItems[2].Text.ToLower())
                            {
                                JaAdicionado = true;
                                break;
                            }
                        }

                        if (!JaAdicionado)
                        {
                            EscreverDebug("Removendo controle... EventoInterfacesAtualizadas (frmConfigurações).");
                            RemoverReferenciaPorta(lvListaInterfaces.Items[i].SubItems[2].Text);
                            lvListaInterfaces.Items.RemoveAt(i);
                            i--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Evento de interface removida da classe de manipulação de interfaces do sistema.
        /// </summary>
        /// <param name="Interface">Dados de interface removida.</param>
        void _ManipulacaoInterfaces_InterfaceRemovida(DadosInterface Interface)
        {
            // Called from another thread, the handler runs itself again on the UI thread through
            // the synchronous Invoke and then returns.
            if (this.InvokeRequired)
            {
                ColecaoInterfaces.d_InterfaceRemovida Eve = new ColecaoInterfaces.d_InterfaceRemovida(_ManipulacaoInterfaces_InterfaceRemovida);
                this.Invoke(Eve, new object[] { Interface });
                return;
            }
            bool EncontradoNoComboPlotagem = false;
            ComboBox cmb;
            // Checks whether the removed port is the origin of any plot row, comparing the text
            // exactly, case included.
            for (int i = 0; i < lista1.Items.Count; i++)
            {
                cmb = (ComboBox)lista1.Items[i].SubItems[2].Controle;
                if (cmb.Text == Interface.Porta)
                {
                    EncontradoNoComboPlotagem = true;
                    break;
                }
            }

            for (int i = 0; i < lvListaInterfaces.Items.Count; i++)
            {
                // A row matches by port name or by USB path, and only the first matching row is
                // handled before the loop stops.
                if (lvListaInterfaces.Items[i].SubItems[2].Text == Interface.Porta ||
                     (Interface.InformacaoUSB != null && lvListaInterfaces.Items[i].SubItems[2].Text == Interface.InformacaoUSB.Path))
                {
                    // An unused port is removed from the list together with its references. A port
                    // still used for plotting keeps its row, and its lamp is set to Erro;
                    // _ManipulacaoInterfaces_InterfacesAtualizadas later removes that row once no
                    // plot row uses the port.
                    if (!EncontradoNoComboPlotagem)
                    {
                        lvListaInterfaces.Items.RemoveAt(i);
                        RemoverReferenciaPorta(Interface.Porta);
                    }
                    else
                    {
                        Lampada lamp = (Lampada)lvListaInterfaces.Items[i].SubItems[0].Controle;
                        if (lamp == null)
                            break;
                        lamp.Estatus = DadosInterface.e_EstatusInterfaces.Erro;
                        lamp.Invalidate();
                        lvListaInterfaces.Invalidate();
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Carrega os idiomas do formulario.
        /// </summary>
        private void CarregarIdioma()
        {
            // Refills the graph, origin, rate and interface control texts in the current language,
            // keeping the items already in place where those routines allow.
            CarregarComboGraficos();
            CarregarOrigensEstaticas();
            CarregarFrequencias();
            CarregarDadosControlesInterface();
        }

        /// <summary>
        /// Pega a mensagem no array de idioma no formulario. 
        /// </summary>
        /// <param name="Campo">Campo a ser acessado.</param>
        /// <returns>Retorna a mensagem ou o campo, caso não seja encontrado.</returns>
        private string PegarMensagem(string Campo)
        {
            // When a key has no message, the key itself is returned, so a missing
            // "preparandoparasalvar" would show that key as the status text.
            string strRetorno = Idiomas.Idiomas.RetornaMensagem(Campo, typeof(Mensagens));
            if (strRetorno == null)
                return Campo;

            return strRetorno;
        }

        /// <summary>
        /// Salva todas as configurações no programa.
        /// </summary>
        /// <returns>Retorna se foi possível salvar as configurações.</returns>
        private bool Salvar()
        {
            Escrever(PegarMensagem("preparandoparasalvar"));
            string DiretorioBase = Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes();
            string erroalerta = "";
            ColecaoInterface lstColecaoTrocadas = null;

            // Clears the selections and forces a repaint, and DoEvents processes pending messages
            // so the status text and the cleared lists are painted before the work below.
            lista1.SelectedItems.Clear();
            lista1.Invalidate();
            lista1.Refresh();
            lvListaInterfaces.SelectedItems.Clear();
            lvListaInterfaces.Invalidate();
            lvListaInterfaces.Refresh();
            this.Refresh();
            this.Invalidate();
            System.Windows.Forms.Application.DoEvents();

            if (_ManipulacaoInterfaces != null)
            {
                _ManipulacaoInterfaces.InterfacesAtualizadas -= _ManipulacaoInterfaces_InterfacesAtualizadas;
                _ManipulacaoInterfaces.InterfaceRemovida -= _ManipulacaoInterfaces_InterfaceRemovida;
            }
            string sErro = "";
            for (int i = 0; i < lista1.Items.Count; i++)
            {
                // A row with a graph chosen but no origin is an error. For two bad rows with
                // labels A and B, sErro becomes "\r\n\r\nA\r\nB".
                if (!lista1.Items[i].SubItems[1].Empty && lista1.Items[i].SubItems[2].Text == "")
                {
                    if (sErro == "")
                        sErro += "\r\n";
                    sErro = sErro + "\r\n" + lista1.Items[i].SubItems[1].Text;
                    CarregarComboGraficos();
                }
                else if (lista1.Items[i].SubItems[1].Empty && i < _Plotagem.Count )
                {
                    _Plotagem[i].ConfigGrafico.CorTracado = System.Drawing.Color.Black;
                    lista1.Items[i].SubItems[0].Controle.BackColor = System.Drawing.Color.Black;

                }

            }
            if (sErro != "")
            {
                MessageBox.Show(PegarMensagem("erroconfiguracao") + "\r\n" + PegarMensagem("erroconfiguracao2") + sErro, PegarMensagem("tituloerrosalvar"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Escrever();
                return false;
            }

            // A failed plot validation stops the save before anything is written.
            if (!ValidarPlotagem())
                return false;

            // A non-empty string from ValidarPlotagemTaxa means a rate problem, and the save stops
            // before any file is written.
            erroalerta = ValidarPlotagemTaxa();
            if (erroalerta != "")
            {

                Escrever("");
                MessageBox.Show(erroalerta + "\r\n\r\nFavor corrigir as configurações.", "Erro Taxa", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Everything is written in this order: plotting first, then interfaces, then the
            // general settings.
            SalvarPlotagem(DiretorioBase);


            lstColecaoTrocadas = SalvarInterfaces(DiretorioBase);

            // The selected item is cast back to the adapter type bound in the constructor.
            _ConfiguracoesGerais.Adaptador = (CurveControl.s_Adapters)cmbPlacaVideo.SelectedItem;
            _ConfiguracoesGerais.MemoriaDeVideo = (int)this.nudMemoriaVideo.Value;
            _ConfiguracoesGerais.AceleracaoSoftware = this.chkAceleracaoSoftware.Checked;
            _ConfiguracoesGerais.PlotarVonFrey = this.chkVonFrey.Checked;

            _ConfiguracoesGerais.Salvar();


            // When the flag is set, the calibrations are deleted first, then the user is warned,
            // and then one swapped interface that needs a reset may be sent to frmReseting.
            if (_ApagarCalibracao)
            {
                ColecaoCalibracao.RemoverCalibracoes(DiretorioBase);

                MessageBox.Show(PegarMensagem("recalibrar"), PegarMensagem("titulorecalibrar"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                if (lstColecaoTrocadas != null && lstColecaoTrocadas.Count > 0)
                {
                    // One flag per channel: channel text "1" to "4" maps to index 0 to 3. A plot
                    // row on this port with channel "3" and no calculation sets chs[2] to 1.
                    byte[] chs = { 0, 0, 0, 0 };
                
                    for (int y = 0; y < lstColecaoTrocadas.Count; y++)
                    {
                        for (int n = 0; n < _ManipulacaoInterfaces.Interfaces.Count; n++)
                        {
                            if (_ManipulacaoInterfaces.Interfaces[n].Serial == lstColecaoTrocadas[y].Serie)
                            {
                                clDadosInterfaceSELLENO dados = _ManipulacaoInterfaces.Interfaces[n] as clDadosInterfaceSELLENO;
                                if (dados != null )
                                {
                                    if (dados.PrecisaResetar)
                                    {
                                        for(int h =0; h <_Plotagem.Count; h++)
                                        {
                                            if (_Plotagem[h].Origem ==  lstColecaoTrocadas[y].Porta && _Plotagem[h].Calculo=="")
                                            {
                                                chs[int.Parse(_Plotagem[h].Canal) - 1] = 1;
                                            }
                                        }

                                        // The dialog gets a clone of the interface data, so it
                                        // works on a copy rather than the manager's list entry.
                                        frmReseting frm = new frmReseting(_ManipulacaoInterfaces, _ManipulacaoInterfaces.Interfaces[n].Clone() as clDadosInterfaceSELLENO, chs);
                                        frm.ShowDialog();
                                        frm.Dispose();
                                        frm = null;
                                        // Pushing both loop counters to their limits ends both
                                        // loops, so at most one reset dialog is shown per save.
                                        n = _ManipulacaoInterfaces.Interfaces.Count;
                                        y = lstColecaoTrocadas.Count;
                                    }
                                }
                            }
                        }

                    }
                }

            }
            // Reaching this line means every validation passed and every write step ran.
            return true;

        }

        /// <summary>
        /// Carrega todas as configurações do programa.
        /// </summary>
        private void CarregarConfiguracoes()
        {
            // Interfaces are loaded before the plotting settings, and the general settings are
            // loaded last.
            Escrever(PegarMensagem("carregandoconfig"));
            string DiretorioBase = Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes();
            CarregarInterfaces(DiretorioBase);
            CarregarConfigPlotagem(DiretorioBase);


            _ConfiguracoesGerais.Carregar();
            for (int x = 0; x < cmbPlacaVideo.Items.Count; x++)
            {
                // The saved adapter is matched with Equals, and if no item matches, the combo
                // keeps the selection that data binding gave it.
                if (_ConfiguracoesGerais.Adaptador.Equals(cmbPlacaVideo.Items[x]))
                {
                    cmbPlacaVideo.SelectedIndex = x;
                    break;
                }
            }
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its Minimum to
            // Maximum range, and the catch in Configuracoes_Shown reports it.
            nudMemoriaVideo.Value = _ConfiguracoesGerais.MemoriaDeVideo;
            chkAceleracaoSoftware.Checked = _ConfiguracoesGerais.AceleracaoSoftware;
            chkVonFrey.Checked = _ConfiguracoesGerais.PlotarVonFrey;

        }

        /// <summary>
        /// Carrega o combo de grafico.
        /// </summary>
        private void CarregarComboGraficos()
        {
            for (int i = 0; i < lista1.Items.Count; i++)
            {
                CarregandoComboGraficos(((ComboBox)lista1.Items[i].SubItems[1].Controle));
            }
        }

        /// <summary>
        /// Carrega o combo de grafico.
        /// </summary>
        /// <param name="Combo">Combo a ser atualizado.</param>
        private void CarregandoComboGraficos(ComboBox Combo)
        {
            // Item 0 is a blank entry meaning no graph, and items 1 to 8 hold the "saida" text
            // with a number. On a reload, the items are replaced in place, so the current
            // selection survives a language change; for example, i = 3 gives the "saida" text
            // followed by " 3".
            if (Combo.Items.Count == 0)
                Combo.Items.Add("");
            for (int i = 1; i <= 8; i++)
            {
                string str = Idiomas.Idiomas.RetornaMensagem("saida", typeof(Mensagens));
                str = str + " " + i.ToString();
                if (i >= Combo.Items.Count)
                    Combo.Items.Add(str);
                else
                    Combo.Items[i] = str;
            }
            if (Combo.SelectedIndex == -1)
                Combo.SelectedIndex = 0;
        }

        /// <summary>
        /// Carrega os combos das origens da plotagem.
        /// </summary>
        private void CarregarOrigensEstaticas()
        {
            // Each origin combo gets a blank first entry and then five bracketed static origins,
            // in the order origem1, origem4, origem5, origem2, origem3.
            for (int i = 0; i < lista1.Items.Count; i++)
            {
                ComboBox cmb1 = (ComboBox)lista1.Items[i].SubItems[2].Controle;

                if (cmb1.Items.Count == 0)
                    cmb1.Items.Add("");
                string temp = "[" + Idiomas.Idiomas.RetornaMensagem("origem1", typeof(Mensagens)) + "]";

                cmb1.Items.Add(temp);

                temp = "[" + Idiomas.Idiomas.RetornaMensagem("origem4", typeof(Mensagens)) + "]";

                cmb1.Items.Add(temp);

                // origem5 comes straight from the Mensagens property rather than through
                // RetornaMensagem.
                cmb1.Items.Add(string.Format("[{0}]", Mensagens.origem5));

                temp = "[" + Idiomas.Idiomas.RetornaMensagem("origem2", typeof(Mensagens)) + "]";
                cmb1.Items.Add(temp);

                temp = "[" + Idiomas.Idiomas.RetornaMensagem("origem3", typeof(Mensagens)) + "]";
                cmb1.Items.Add(temp);
                if (cmb1.SelectedIndex == -1)
                    cmb1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Carrega as frequencias de cada canal.
        /// </summary>
        private void CarregarFrequencias()
        {
            for (int i = 0; i < lista1.Items.Count; i++)
            {
                ComboBox cmb1 = (ComboBox)lista1.Items[i].SubItems[5].Controle;

                // The first fill adds the translated top-speed entry followed by fifteen fixed
                // rates, and later calls only retranslate entry 0.
                if (cmb1.Items.Count == 0)
                {
                    cmb1.Items.Add(Idiomas.Idiomas.RetornaMensagem("altavelocidade", typeof(Mensagens)));
                    cmb1.Items.Add("1000 Hz");
                    cmb1.Items.Add("500 Hz");
                    cmb1.Items.Add("300 Hz");
                    cmb1.Items.Add("200 Hz");
                    cmb1.Items.Add("100 Hz");
                    cmb1.Items.Add("50 Hz");
                    cmb1.Items.Add("40 Hz");
                    cmb1.Items.Add("25 Hz");
                    cmb1.Items.Add("20 Hz");
                    cmb1.Items.Add("10 Hz");
                    cmb1.Items.Add("8 Hz");
                    cmb1.Items.Add("5 Hz");
                    cmb1.Items.Add("4 Hz");
                    cmb1.Items.Add("2 Hz");
                    cmb1.Items.Add("1 Hz");
                }
                else
                    cmb1.Items[0] = Idiomas.Idiomas.RetornaMensagem("altavelocidade", typeof(Mensagens)).ToString();
                // With nothing selected, the combo's text is set to "50 Hz".
                if (cmb1.SelectedIndex == -1)
                    cmb1.Text = "50 Hz";

            }
        }

        /// <summary>
        /// Carrega os cálculos de cada canal de plotagem.
        /// </summary>
        /// <param name="Item">Parent do combo de cálculo.</param>
        private void CarregarComboCalculos2(ctrlItens Item)
        {
            // Takes the channel combo's text and finds the first row whose graph label matches it,
            // then uses that row's origin as the port. The calculation combo is then rebuilt for
            // that port.
            ComboBox cmb1 = (ComboBox)Item.SubItems[3].Controle;
            string IPorta = "";
            string ICanal = cmb1.Text;
            int IOrigem = -1;


            for (int i = 0; i < lista1.Items.Count; i++)
            {
                if (lista1.Items[i].SubItems[1].Text == ICanal)
                {
                    IPorta = ((ComboBox)lista1.Items[i].SubItems[2].Controle).Text;
                    break;
                }
            }

            ComboBox cmb = (ComboBox)Item.SubItems[4].Controle;
            cmb.Items.Clear();
            cmb.Items.Add("");
            // A port that MedidorGas rejects gets calculations 1 to 7. Otherwise, IOrigem is used
            // to index _Interfaces, and calculations 8 and 9 are added only when the number in
            // that interface's communication text is 4 or less.
            if (!MedidorGas(IPorta, ref IOrigem))
            {
                for (int i = 1; i <= 7; i++)
                {
                    string str = Idiomas.Idiomas.RetornaMensagem("calculo" + i, typeof(Mensagens));
                    if (i >= cmb.Items.Count)
                        cmb.Items.Add(str);
                    else
                        cmb.Items[i] = str;
                }
            }
            else
            {
                if (IOrigem < _Interfaces.Count && IOrigem >= 0)
                {
                    _ManipulacaoInterfaces.RetornarDadosInterface(_Interfaces[IOrigem].Porta);
                    if ((Classes_Gerais.UsoGeral.RetornarSomenteNumero(_Interfaces[IOrigem].Comunicacao, true) <= 4f))
                    {
                        cmb.Items.Add(SELLENO.Idiomas.Idiomas.RetornaMensagem("calculo8", typeof(Mensagens)));
                        cmb.Items.Add(SELLENO.Idiomas.Idiomas.RetornaMensagem("calculo9", typeof(Mensagens)));
                    }

                }
            }
            // If nothing is selected, the calculation combo falls back to the blank entry at index
            // 0.
            if (cmb.SelectedIndex == -1)
                cmb.SelectedIndex = 0;
        }




        #endregion

    }

}

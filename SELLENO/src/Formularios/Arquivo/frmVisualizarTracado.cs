/*
 * Shows one recorded channel in a plot window and runs offline processing on it. The loaded
 * channel's interleaved time/value list (_Dados) is the source. Filtering, derivative,
 * cleaned-signal and rest-removed views are built into their own DadosCanais objects, and
 * _Plotando decides which of them the single plot channel shows and which one the double-click
 * lookup reads. The mouse handlers share the two selection edges and _NovaSelecao to draw, move
 * and finish a time range, which the save, average and rest commands then read. Camera limits from
 * CriarLimites bound panning and map the scroll bar, and the movement menu enables its steps in
 * order: clean the signal, prepare the trace, compute the rest level, show results.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XNAPlot;
using SELLENO.Classes_Gerais.AbrirArquivos;
using SELLENO.Classes_Config;
using SELLENO.Comunicacao.Leitura;
using SELLENO.Idiomas;
using SELLENO.Formularios.MenuContexto;
using SELLENO.Idiomas.Controles.Aquisicao;


using System.IO;
using SELLENO.Formularios.Salvar;
using SELLENO.Classes_Gerais;
using System.Collections.Generic;
using SELLENO.Classes_Gerais.CalculosOffLine;
using NationalInstruments.Analysis.Dsp.Filters;

namespace SELLENO.Formularios.Arquivo
{
    /// <summary>
    /// Formulário de visualização de traçado
    /// </summary>
    internal partial class frmVisualizarTracado : Form
    {
        /// <summary>
        /// Names the series currently drawn on the single plot channel. PlotarPontos and the
        /// double-click lookup switch on it, and each processing command sets it before replotting.
        /// </summary>
        private enum e_Plotando 
        {
            Dados = 0,
            Filtro,
            SemRepouso,
            Derivada,
            Temporario
        }

        /// <summary>
        /// Which selection edge the cursor is within 5 pixels of. MouseMove sets it and MouseDown
        /// reads it to decide between panning and moving an edge.
        /// </summary>
        private enum e_QualBorda 
        {
            Direita,
            Esquerda,
            Nenhuma
        }

        /// <summary>
        /// One edge of the time selection. While the range is being drawn the edge lives in
        /// PontoTela (screen X). On mouse release it is converted into PontoWorld (plot time),
        /// which the save, average and rest calculations compare against point times.
        /// </summary>
        public struct s_PontoSelecao 
        {
            public float PontoTela;
            public bool Setado;
            public float PontoWorld;
            /// <summary>
            /// Clears only the screen position and the flag. PontoWorld keeps its old value, but
            /// every reader first checks Setado on both edges.
            /// </summary>
            public void Reset() 
            {
                this.PontoTela = 0;
                this.Setado = false;
            }
        }
        /// <summary>
        /// Channel handle returned by CreateChannel in InicializarPlotagem. Every Plot,
        /// ResetChannel and CreateTimeMark call uses it, so nothing can be plotted before the form
        /// is shown.
        /// </summary>
        private int _IDPlotagem;
        /// <summary>
        /// Source channel. Pontos holds pairs in order [time0, value0, time1, value1, ...], so
        /// sample k sits at indices 2k and 2k+1 and the sample count is Count/2. The code also
        /// assumes times rise, since the range loops stop at the first time past the selection.
        /// </summary>
        private SELLENO.Classes_Gerais.AbrirArquivos.DadosCanais _Dados;
        /// <summary>
        /// Derived series. They are created empty in the constructor and refilled by Filtrar, the
        /// derivative commands, the rest calculation and Limpar Sinal. None of them is ever null
        /// after construction.
        /// </summary>
        private SELLENO.Classes_Gerais.AbrirArquivos.DadosCanais _Filtrados;
        private SELLENO.Classes_Gerais.AbrirArquivos.DadosCanais _SemRepouso;
        private SELLENO.Classes_Gerais.AbrirArquivos.DadosCanais _Derivada;
        private SELLENO.Classes_Gerais.AbrirArquivos.DadosCanais _Temporario;
        /// <summary>
        /// All channels of the opened file. Used when saving every channel of a selection and when
        /// rewriting the original file before the derivative is saved.
        /// </summary>
        private SELLENO.Classes_Gerais.AbrirArquivos.Canais _Canais;
        /// <summary>
        /// Last mouse position. It is updated at the end of every MouseMove, so each pan step moves
        /// the plot only by the distance since the previous event.
        /// </summary>
        private int _MouseX;
        private int _MouseY;
        /// <summary>
        /// Lowest and highest camera time allowed. They are computed by CriarLimites, and the lower
        /// one is also the time that scroll-bar value 0 stands for.
        /// </summary>
        private float _LimitesX1;
        private float _LimitesX2;
        /// <summary>
        /// Rest threshold from cmCalcularRepouso: the largest magnitude of the derivative inside
        /// the selection. Values inside plus or minus this amount are treated as rest.
        /// </summary>
        private double _ValorRepouso;
        private clCalculoMovimentacao.cli_Data _DadosMovimentacao;
        /// <summary>
        /// Moving-average window the user chose in the filter settings. 0 means Filtrar uses its
        /// own window derived from the rate, which is kept in _PontosCalculados.
        /// </summary>
        private int _PontosFiltroPersonalizado;
        private int _PontosCalculados;
        private s_PontoSelecao _SelecaoEsquerda;
        private s_PontoSelecao _SelecaoDireita;
        /// <summary>
        /// Reset to Nenhuma on every MouseMove and set again only if the cursor is near an edge, so
        /// MouseDown sees only what the latest move detected.
        /// </summary>
        private e_QualBorda _MouseSobreBorda;
        private float _TempoScrollSoma;
        /// <summary>
        /// The open filter-settings window, or null. The null check in mFiltro_MouseUp keeps a
        /// single instance, and FormClosed clears it again.
        /// </summary>
        private frmConfigFiltro _frmConfigFiltro;
        /// <summary>
        /// True while a selection is being drawn or an edge is being dragged. While it is set,
        /// mouse drags move an edge instead of panning, and double-click lookups are ignored.
        /// </summary>
        private bool _NovaSelecao;
        private e_Plotando _Plotando;
        /// <summary>
        /// Zero-based position of this channel in the file. One is added wherever it is shown to
        /// the user or passed to the movement calculation.
        /// </summary>
        private int _IndexCanal;
        private List<string> _ArquivosMovimentacao;
        private clCalculoFonFrey _VonFrey;
        private string _NomeArquivo = "";
        private string _CaminhoCompleto = "";

        /// <summary>
        /// Inicializar formulário de visualização de traçado
        /// </summary>
        public frmVisualizarTracado()
        {
            // Escrever runs after InitializeComponent because it writes to the status label the
            // designer creates; it clears that label's placeholder text. _Dados stays null with
            // this constructor, so the data-dependent handlers only work through the other
            // constructor.
            InitializeComponent();
            this.Escrever();

            this._Filtrados = new DadosCanais();
            this._SemRepouso = new DadosCanais();
            this._Derivada = new DadosCanais();
            this._Temporario = new DadosCanais();
            this._VonFrey = new clCalculoFonFrey();
            this._ArquivosMovimentacao = new List<string>();
            this._DadosMovimentacao = new clCalculoMovimentacao.cli_Data();
        }

        /// <summary>
        /// Inicializar formulário de visualização de traçado
        /// </summary>
        /// <param name="Canal">Dados do canal(traçado)</param>
        /// <param name="Canais">Lista de canais</param>
        /// <param name="NomeArquivo">Nome do arquivo</param>
        /// <param name="IndexCanal">Índice do canal</param>
        public frmVisualizarTracado(SELLENO.Classes_Gerais.AbrirArquivos.DadosCanais Canal, SELLENO.Classes_Gerais.AbrirArquivos.Canais Canais, string NomeArquivo, int IndexCanal)
            : this()
        {
            this._Dados = Canal;
            this._Canais = Canais;
            this._IndexCanal = IndexCanal;

            // The display name is the last backslash-separated segment of the path. Empty entries
            // are dropped, so a trailing backslash does not yield an empty name:
            // "C:\dados\ensaio.dat" gives "ensaio.dat". A null path leaves both name fields empty.
            if (NomeArquivo != null)
            {
                this._CaminhoCompleto = NomeArquivo;
                string[] ArrayNomeArquivo = NomeArquivo.Split(new Char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);

                if (ArrayNomeArquivo.Length > 0)
                    this._NomeArquivo = ArrayNomeArquivo[ArrayNomeArquivo.Length - 1];
            }
        }

        #region Controles Extras
        /// <summary>
        /// Método de escreve para barra de status
        /// </summary>
        private void Escrever()
        {
            this.Escrever("");
        }

        /// <summary>
        /// Método de escreve para barra de status
        /// </summary>
        /// <param name="Texto">Texto a ser escrito na barra de status</param>
        private void Escrever(string Texto)
        {
            // Refresh repaints the strip at once, so status text written before a long step in the
            // same handler is visible while that step runs.
            this.tsslEstatus.Text = Texto;
            this.tsslEstatus.Invalidate();
            this.statusStrip1.Refresh();
            this.statusStrip1.Invalidate();
        }

        /// <summary>
        /// Escrever a posição do mouse na barra de status
        /// </summary>
        private void EscreverPosicaoMouse(int X, int Y)
        {
            // Both coordinates come from the plot's own screen-to-world conversion. The time is
            // truncated to a whole number before formatting and the value is shown with two
            // decimals.
            float Tempo = this.curveControl1.XScreenToWorld(X);
            float Volume = this.curveControl1.YScreenToWorld(Y);
            this.tsslPosicaoMouse.Text = "Tempo: " + UsoGeral.FormatarTempo((ulong)Tempo, true) + " Valor: " + Volume.ToString("0.00");
        }

        /// <summary>
        /// Atualizar progressão
        /// </summary>
        private void AtualizarProgressao(int Valor)
        {
            // Called from SalvarArquivo's progress callback. If the caller is on another thread,
            // Invoke re-enters this method on the UI thread and waits for it, because the progress
            // bar may only be touched from the UI thread.
            if (this.InvokeRequired)
            {
                UsoGeral.d_IntHandler MyD = new UsoGeral.d_IntHandler(this.AtualizarProgressao);
                object[] Parametro = new object[1] { Valor };

                this.Invoke(MyD, Parametro);
                return;
            }

            this.tsspProgressao.Value = Valor;
        }
        #endregion

        /// <summary>
        /// Iniciar plotagem
        /// </summary>
        private void InicializarPlotagem()
        {
            Comunicacao.Leitura.GerarAquisicao.TotalMemoria();
            DadosConfigGrafico Configuracoes = new DadosConfigGrafico();
            try
            {
                // The channel handle must exist before PlotarPontos or PlotarMarcacoes run.
                // frmVisualizarTracado_Shown calls this method first for that reason.
                this._IDPlotagem = this.curveControl1.CreateChannel();
                this.curveControl1.SetScalePanel(this.curveControl1.HorizontalPanelSize, 60);

                Configuracoes.SetToGraphic(this.curveControl1);
                this.curveControl1.SetChannelColor(this._IDPlotagem, Configuracoes.CorTracado);

                this.curveControl1.SetScalePrecision(0, 2);

                this.curveControl1.AutoMoveCamera = false;
                // A three-point placeholder curve is drawn, the camera is put at the origin and
                // the channel is reset. The channel is therefore empty, with the camera at zero,
                // when the real points are plotted. An exception is shown in a message box and the
                // form carries on.
                this.curveControl1.Plot(this._IDPlotagem, new float[] { 0, 0, 1, 1, 2, 2, }, 3);

                this.curveControl1.SetCamera(0, 0);
                this.curveControl1.ResetChannel(this._IDPlotagem);
                this.curveControl1.DrawLastPoint = false;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), "erro");
            }

            Configuracoes = null;
        }
        /// <summary>
        /// Evento executado quando o formulário é exibido
        /// </summary>
        private void frmVisualizarTracado_Shown(object sender, EventArgs e)
        {
            // Order matters here. The channel must exist before plotting, and CriarLimites needs
            // the loaded data and the control's current width. The camera then starts at the lower
            // limit, with Y at the first sample's value (Pontos[1]).
            this.InicializarPlotagem();
            this.AtualizarDadosEscala();
            this.CriarLimites();
            this.PlotarPontos();

            if (_Dados != null && _Dados.Pontos.Count > 1)
            {
                this.curveControl1.SetCamera(UsoGeral.ConversaoTempoParaEscala
                    (this.curveControl1.Scale, _LimitesX1), this._Dados.Pontos[1]);
            }

            // The designer leaves this button unchecked, so setting it raises CheckedChanged,
            // which draws the file's marks.
            this.mMarcacoes.Checked = true;
        }
        /// <summary>
        /// Evento executado quando clicado duas vezes no grafico
        /// </summary>
        private void curveControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The lookup is skipped while a selection is being drawn, so clicks that finish an
            // edge do not open the message box.
            if (!_NovaSelecao)
            {
                int ponto = 0;
                float menor;
                float x;
                float y;
                float yx;
                float px;
                float py;

                menor = 0;
                x = this.curveControl1.XScreenToWorld(e.X);
                y = this.curveControl1.YScreenToWorld(e.Y);

                DadosCanais Dados;

                // The search runs over whichever series is on screen; Dados and any unlisted mode
                // fall back to the raw data.
                switch (this._Plotando)
                {
                    default:
                        Dados = this._Dados;
                        break;
                    case e_Plotando.Filtro:
                        Dados = this._Filtrados;
                        break;
                    case e_Plotando.SemRepouso:
                        Dados = this._SemRepouso;
                        break;
                    case e_Plotando.Derivada:
                        Dados = this._Derivada;
                        break;
                    case e_Plotando.Temporario:
                        Dados = this._Temporario;
                        break;
                }

                // Linear search over all samples for the smallest Euclidean distance between the
                // click and the point. Time and value are mixed in one distance, so with the usual
                // scales the time difference dominates. The i == 0 test seeds the minimum with the
                // first sample.
                for (int i = 0; i < Dados.Pontos.Count; i += 2)
                {
                    py = y - Dados.Pontos[i + 1];
                    px = x - Dados.Pontos[i];
                    yx = (float)Math.Sqrt((Math.Pow(py, 2) + Math.Pow(px, 2)));
                    if (yx < menor || i == 0)
                    {
                        menor = yx;
                        ponto = i;
                    }
                }

                // The number shown is the list index of the time entry, which is twice the sample
                // number: sample 5 is reported as 10.
                MessageBox.Show("Cordenadas do ponto mais próximo ao mouse(" + ponto + "):\r\n\r\n" +
                                "Tempo: " + UsoGeral.FormatarTempo((ulong)Dados.Pontos[ponto], true) + "\r\n" +
                                "Valor: " + Dados.Pontos[ponto + 1].ToString("0.00"), "Valor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Evento que reposiciona os pontos após o redimensionamento do controle
        /// </summary>
        private void curveControl1_ViewportResized(object sender, EventArgs e)
        {
            // Both the viewport event and the control's own Resize replot the current series from
            // _Plotando.
            this.PlotarPontos();
        }
        /// <summary>
        /// Evento que reposiciona os pontos após o redimensionamento do controle
        /// </summary>
        private void curveControl1_Resize(object sender, EventArgs e)
        {
            this.PlotarPontos();
        }

        /// <summary>
        /// Evento executado quando pressionado o botão do mouse
        /// </summary>
        private void curveControl1_MouseDown(object sender, MouseEventArgs e)
        {
            // Without a pending selection, a press either starts a pan (no edge under the cursor)
            // or grabs an edge. With a pending selection, the first press fixes the left edge.
            if (e.Button == MouseButtons.Left)
            {
                if (!this._NovaSelecao)
                {
                    _MouseX = e.X;
                    _MouseY = e.Y;
                    if (this._MouseSobreBorda == e_QualBorda.Nenhuma)
                        this.Cursor = Cursors.SizeAll;
                    else
                    {
                        // Edge screen positions are recomputed from their world times because the
                        // camera may have moved since they were set. The grabbed edge is then
                        // marked unset and _NovaSelecao is turned on, so MouseMove drags that edge
                        // while the other stays fixed.
                        this._SelecaoEsquerda.PontoTela = this.curveControl1.XWorldToScreen(this._SelecaoEsquerda.PontoWorld);
                        this._SelecaoDireita.PontoTela = this.curveControl1.XWorldToScreen(this._SelecaoDireita.PontoWorld);
                        if (this._MouseSobreBorda == e_QualBorda.Esquerda)
                            this._SelecaoEsquerda.Setado = false;
                        else
                            this._SelecaoDireita.Setado = false;
                        this._MouseSobreBorda = e_QualBorda.Nenhuma;
                        this._NovaSelecao = true;
                    }
                }
                else
                {
                    // First press of a new selection: the left edge is anchored at the press, and
                    // the right edge follows the mouse until release.
                    if (!this._SelecaoEsquerda.Setado)
                    {
                        this._SelecaoEsquerda.Setado = true;
                        this._SelecaoEsquerda.PontoTela = e.X;
                        this.Cursor = Cursors.SizeWE;
                    }
                }
            }
        }
        /// <summary>
        /// Evento executado quando o mouse está em movimento sobre o grafico
        /// </summary>
        private void curveControl1_MouseMove(object sender, MouseEventArgs e)
        {
            // Any exception inside the handler is swallowed, and the last mouse position is still
            // stored at the end.
            this._MouseSobreBorda = e_QualBorda.Nenhuma;
            this.EscreverPosicaoMouse(e.X, e.Y);
            try
            {
                if (!this._NovaSelecao)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // X uses last minus current and Y uses current minus last, so the content
                        // follows the cursor in both directions even though screen Y grows
                        // downward. The scroll bar is synced next, then the camera is clamped to
                        // the limits.
                        this.curveControl1.PanRelative(_MouseX - e.X, e.Y - _MouseY);

                        this.AjustarScroll();
                        this.TestarLimites();
                    }
                    else if (e.Button == MouseButtons.None)
                    {
                        // Edge hover detection only runs when a full selection exists and no
                        // button is held. An edge counts as hovered within 5 pixels either side,
                        // and the left edge is checked first.
                        if (this._SelecaoEsquerda.Setado && this._SelecaoDireita.Setado)
                        {
                            float x1;
                            float x2;
                            float p1 = this.curveControl1.XWorldToScreen(this._SelecaoEsquerda.PontoWorld);
                            float p2 = this.curveControl1.XWorldToScreen(this._SelecaoDireita.PontoWorld);
                            x1 = e.X - 5;
                            x2 = e.X + 5;

                            if (p1 >= x1 && p1 <= x2)
                            {
                                this.Cursor = Cursors.SizeWE;
                                this._MouseSobreBorda = e_QualBorda.Esquerda;
                            }
                            else
                            {
                                if (p2 >= x1 && p2 <= x2)
                                {
                                    this.Cursor = Cursors.SizeWE;
                                    this._MouseSobreBorda = e_QualBorda.Direita;
                                }
                                else
                                {
                                    this.Cursor = Cursors.Default;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // While the left edge is free: if it is dragged past a fixed right edge, the
                    // two swap roles. The old right point becomes the fixed left edge and the
                    // mouse now drives the right one, so the band never has a negative width.
                    if (!this._SelecaoEsquerda.Setado)
                    {
                        if (e.X > this._SelecaoDireita.PontoTela && this._SelecaoDireita.Setado)
                        {
                            this._SelecaoEsquerda.PontoTela = this._SelecaoDireita.PontoTela;
                            this._SelecaoEsquerda.Setado = true;
                            this._SelecaoDireita.Setado = false;

                            this.curveControl1.SetXFinalFaixa(e.X);
                            this.curveControl1.SetXInicilaFaixa(this._SelecaoEsquerda.PontoTela);
                            this._SelecaoDireita.PontoTela = e.X;
                        }
                        else
                        {
                            // Before the first press (both edges free), the band start follows the
                            // cursor and its end is kept 10 pixels to the right as a preview.
                            this.curveControl1.SetXInicilaFaixa(e.X);
                            this._SelecaoEsquerda.PontoTela = e.X;
                            if (!this._SelecaoDireita.Setado)
                                this.curveControl1.SetXFinalFaixa(e.X + 10);
                        }
                    }
                    else
                    {
                        if (!this._SelecaoDireita.Setado)
                        {
                            // The mirror case: dragging the free right edge to the left of the
                            // fixed left edge swaps the roles, and the mouse then drives the left
                            // edge.
                            if (e.X < this._SelecaoEsquerda.PontoTela)
                            {
                                this._SelecaoDireita.PontoTela = this._SelecaoEsquerda.PontoTela;
                                this._SelecaoDireita.Setado = true;
                                this._SelecaoEsquerda.Setado = false;

                                this.curveControl1.SetXInicilaFaixa(e.X);
                                this.curveControl1.SetXFinalFaixa(this._SelecaoDireita.PontoTela);
                                this._SelecaoEsquerda.PontoTela = e.X;
                            }
                            else
                            {
                                this.curveControl1.SetXFinalFaixa(e.X);
                                this._SelecaoDireita.PontoTela = e.X;
                            }
                        }
                    }
                }
            }
            catch {}

            this._MouseX = e.X;
            this._MouseY = e.Y;
        }
        /// <summary>
        /// Evento executado quando o botão do mouse é solto
        /// </summary>
        private void curveControl1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Cursor = Cursors.Default;
                if (this._NovaSelecao)
                {
                    // Release sets whichever edge is still free to the release position. Both
                    // screen positions are then converted to plot times, and the selection is
                    // finished.
                    if (!this._SelecaoDireita.Setado)
                    {
                        this._SelecaoDireita.Setado = true;
                        this._SelecaoDireita.PontoTela = e.X;
                    }
                    else
                    {
                        if (!this._SelecaoEsquerda.Setado)
                        {
                            this._SelecaoEsquerda.Setado = true;
                            this._SelecaoEsquerda.PontoTela = e.X;
                        }
                    }

                    this._SelecaoEsquerda.PontoWorld = this.curveControl1.XScreenToWorld(this._SelecaoEsquerda.PontoTela);
                    this._SelecaoDireita.PontoWorld = this.curveControl1.XScreenToWorld(this._SelecaoDireita.PontoTela);

                    this._NovaSelecao = false;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // A right-button release opens the formatting menu at the cursor. The new settings
                // are applied only if the menu returns OK, and the menu is disposed either way.
                MenuContexto.MenuContexto Menu = new MenuContexto.MenuContexto(this.curveControl1.PointToScreen(new Point(e.X, e.Y)));

                this.CarregarMenuContexto(Menu);
                if (Menu.ShowDialog() == DialogResult.OK)
                {
                    this.AplicarFormatacaoGrafico(Menu);
                    this.AtualizarDadosEscala();
                }
                Menu.Dispose();
                Menu = null;
            }
        }

        /// <summary>
        /// Evento executado quando alterado o estado das marcações
        /// </summary>
        private void mMarcacoes_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing removes every time mark, including Von Frey peaks. Only the file's own
            // marks come back when the button is checked.
            this.curveControl1.ClearTimeMarks();

            if (mMarcacoes.Checked)
            {
                this.PlotarMarcacoes();
            }
        }
        /// <summary>
        /// Evento executado quando clicado o botão selecinonar
        /// </summary>
        private void mSelecionar_Click(object sender, EventArgs e)
        {
            // Checking starts a new selection and clears both edges, but only if there is at least
            // one sample. Unchecking cancels drawing and removes the band from the plot.
            if (mSSelecionarTrecho.Checked)
            {
                if (this._Dados != null && this._Dados.Pontos.Count > 1)
                {
                    this._NovaSelecao = true;
                    this._SelecaoDireita.Reset();
                    this._SelecaoEsquerda.Reset();
                }
            }
            else
            {
                this._NovaSelecao = false;
                this.curveControl1.ResetFaixa();
            }
        }
        /// <summary>
        /// Evento executado quando clicado no botão salvar trecho
        /// </summary>
        private void mSalvarTrecho_Click(object sender, EventArgs e)
        {
            // Both edges must be set. The user first picks between saving this channel or every
            // channel; cancelling that dialog saves nothing.
            if (this._SelecaoDireita.Setado && this._SelecaoEsquerda.Setado)
            {
                bool TodosCanais = false;
                frmFormasSalvar frm = new frmFormasSalvar();
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    frm.Dispose();
                    frm = null;
                    return;
                }
                TodosCanais = frm.TodosCanais;
                frm.Dispose();
                frm = null;

                string[] Arquivos;
                // Files left in the three temporary folders are deleted first. Each SalvarTrecho
                // then writes channel<n>.txt files there for the Salvar dialog to pick up.
                Arquivos = Directory.GetFiles(UsoGeral.PastaTemporariaGravacaoMarcacoes(false) + "\\");
                this.RemoverArquivos(Arquivos);
                Arquivos = Directory.GetFiles(UsoGeral.PastaTemporariaGravacaoInformacoesGerais(false) + "\\");
                this.RemoverArquivos(Arquivos);
                Arquivos = Directory.GetFiles(UsoGeral.PastaTemporariaGravacaoCanais(false) + "\\");
                this.RemoverArquivos(Arquivos);

                if (!TodosCanais)
                {
                    // A single-channel save writes the filtered series when the filter is on,
                    // otherwise the raw data, always as channel 0.
                    if (this.mFiltro.Checked)
                        this.SalvarTrecho(0, this._Filtrados);
                    else
                        this.SalvarTrecho(0, this._Dados);
                }
                else
                {
                    // All channels are saved raw from _Canais, each under its own index, using the
                    // same time range.
                    for (int i = 0; i < this._Canais.Count; i++)
                    {
                        this.SalvarTrecho(i, this._Canais[i]);
                    }
                }

                SELLENO.Formularios.Salvar.Salvar Envio = new SELLENO.Formularios.Salvar.Salvar(null, false, null);
                Envio.ShowDialog();
                Envio.Dispose();
                Envio = null;
            }
            else
            {
                MessageBox.Show("É necessário selecionar um trecho antes de salvar", "Salvar trecho", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Evento executado quando clicado no botão de média de trecho
        /// </summary>
        private void mMedia_Click(object sender, EventArgs e)
        {
            // The average covers samples whose time lies within the selection, edges included.
            // With the filter on it reads the filtered series, otherwise the raw data. The loop
            // stops at the first time past the right edge.
            if (this._SelecaoDireita.Setado && this._SelecaoEsquerda.Setado)
            {
                double Media = 0;
                ulong Pontos = 0;
                DadosCanais Dados;
                if (this.mFiltro.Checked)
                    Dados = this._Filtrados;
                else
                    Dados = this._Dados;
                for (int i = 1; i < Dados.Pontos.Count; i += 2)
                {
                    if (Dados.Pontos[i - 1] > this._SelecaoDireita.PontoWorld)
                        break;

                    if (Dados.Pontos[i - 1] >= this._SelecaoEsquerda.PontoWorld)
                    {
                        try
                        {
                            Media += Dados.Pontos[i];
                            Pontos++;
                        }
                        catch 
                        {
                            MessageBox.Show("Não é possível calcular a média do trecho selecionado.", "Média", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                    }
                }
                // Sum and count are kept in double and ulong, and the result is shown with two
                // decimals.
                Media = Media / Pontos;

                MessageBox.Show("Média do trecho selecionado = " + Media.ToString("0.00"), "Média", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show("É necessário selecionar um trecho antes de calcular a média.", "Média trecho", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Método executado quando clicado nos botões de escala
        /// </summary>
        private void bMudarEscalas_Click(object sender, EventArgs e)
        {
            float TempoGrid = 0;
            float ValorGrid = 0;
            Scale CurrentScale;
            Comunicacao.Leitura.Aquisicao.s_ReposicionarCamera Repositor = new Comunicacao.Leitura.Aquisicao.s_ReposicionarCamera();

            // The grid step comes back in the current scale's unit and is turned into
            // milliseconds. Second multiplies by 1000, minute by 60000 and hour by 3600000; other
            // scales are left as they are.
            this.curveControl1.GetGridDivisionsPerTime(ref TempoGrid, ref ValorGrid);
            Scale CurrentScaleTest = this.curveControl1.Scale;
            switch (CurrentScaleTest)
            {
                case XNAPlot.Scale.Second:
                    TempoGrid *= 1000;
                    break;
                case XNAPlot.Scale.Minute:
                    TempoGrid *= 60000;
                    break;
                case XNAPlot.Scale.Hour:
                    TempoGrid *= 3600000;
                    break;
            }

            // Rounds both steps to two decimals. Convert.ToInt32 rounds to the nearest integer, so
            // 12.3456 ms becomes 1234.56, then 1235, then 12.35.
            TempoGrid = Convert.ToInt32(TempoGrid * 100) / 100f;
            ValorGrid = Convert.ToInt32(ValorGrid * 100) / 100f;

            // The zoom-in step shrinks ms/div by an amount that depends on its size: 250 goes to
            // 150, 50 to 40, 5 to 4, 0.5 to 0.4. Exactly 100 is not above 100, so it drops by 10
            // to 90. The result is never below 0.01.
            if (sender == this.bAumentarEscalaX2)
            {
                if (TempoGrid > 100)
                    TempoGrid -= 100;
                else if (TempoGrid > 10)
                    TempoGrid -= 10;
                else if (TempoGrid > 1)
                    TempoGrid -= 1;
                else if (TempoGrid > 0.1f)
                    TempoGrid -= 0.1f;
                else if (TempoGrid > 0.01f)
                    TempoGrid -= 0.01f;
                if (TempoGrid < 0.01f)
                    TempoGrid = 0.01f;
            }
            else if (sender == this.bDiminuirEscalaX2)
            {
                // The zoom-out step uses >= at each boundary, so 100 grows to 200 and 10 grows to
                // 20. Values below 0.01 are left unchanged.
                if (TempoGrid >= 100)
                    TempoGrid += 100;
                else if (TempoGrid >= 10)
                    TempoGrid += 10;
                else if (TempoGrid >= 1)
                    TempoGrid += 1;
                else if (TempoGrid >= 0.1f)
                    TempoGrid += 0.1f;
                else if (TempoGrid >= 0.01f)
                    TempoGrid += 0.01f;
            }
            else if (sender == this.bAumentarEscalaY2)
            {
                // Vertical steps follow the same pattern with steps of 1, 0.1 and 0.01. Zoom-in
                // never leaves a value of 0 or below; those become 0.01.
                if (ValorGrid > 1)
                    ValorGrid -= 1;
                else if (ValorGrid > 0.1f)
                    ValorGrid -= 0.1f;
                else if (ValorGrid > 0.01f)
                    ValorGrid -= 0.01f;
                if (ValorGrid <= 0)
                    ValorGrid = 0.01f;
            }
            else if (sender == this.bDiminuirEscalaY2)
            {
                if (ValorGrid >= 1)
                    ValorGrid += 1;
                else if (ValorGrid >= 0.1f)
                    ValorGrid += 0.1f;
                else if (ValorGrid >= 0.01f)
                    ValorGrid += 0.01f;
            }
            CurrentScale = this.curveControl1.Scale;
            // The new time step is converted from milliseconds back into the scale's unit before
            // zooming. The labels are then refreshed.
            this.curveControl1.ZoomGrid(UsoGeral.ConversaoTempoParaEscala(CurrentScale, TempoGrid), ValorGrid);

            Repositor.Visualizacao = true;
            Repositor.Reposicionar = true;

            this.AtualizarDadosEscala();
        }
        /// <summary>
        /// Evento executado quando alterado o valor da barra de pesquisa
        /// </summary>
        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            // The scroll value counts whole time units from _LimitesX1. Value v therefore puts the
            // camera at time _LimitesX1 + v, converted into the current scale, while Y stays where
            // it was.
            this.curveControl1.SetCamera(UsoGeral.ConversaoTempoParaEscala(this.curveControl1.Scale,
                hScrollBar1.Value + this._LimitesX1), this.curveControl1.CameraYPosition);
        }

        /// <summary>
        /// Complementar o menu de contexto com as opções de formatação do grafico
        /// </summary>
        private void CarregarMenuContexto(MenuContexto.MenuContexto Menu)
        {
            string Texto = "";
            int i = 1;

            float Tempo = 0;
            float Valor = 0;

            // Loads plot modes from resource keys "modoplotagem1", "modoplotagem2" and so on,
            // stopping at the first key that returns null. Adding a mode only needs the next
            // numbered key.
            do
            {
                Texto = Idiomas.Idiomas.RetornaMensagem("modoplotagem" + i.ToString(), typeof(SELLENO.Idiomas.Controles.Aquisicao.mensagens));
                if (Texto != null)
                    Menu.cPlotagem.Items.Add(Texto);
                i++;
            }
            while (Texto != null);

            Menu.Text = SELLENO.Idiomas.Configuracoes.Mensagens.saida;

            Menu.cFormatoTempo.Items.Add(mensagens.hora);
            Menu.cFormatoTempo.Items.Add(mensagens.minuto);
            Menu.cFormatoTempo.Items.Add(mensagens.segundo);
            Menu.cFormatoTempo.Items.Add(mensagens.ms);
            Menu.cTracado.Items.Add(mensagens.linha);
            Menu.cTracado.Items.Add(mensagens.ponto);
            // Each combo box starts on the plot's current setting, turned into its display name by
            // UsoGeral.
            Menu.cFormatoTempo.Text = UsoGeral.RetornarNomeFormato(this.curveControl1.Scale);
            Menu.cTracado.Text = UsoGeral.RetornarNomeTracado(this.curveControl1.DrawType);
            Menu.cPlotagem.Text = UsoGeral.RetornarModoPlotagem(this.curveControl1.DrawScheme);

            Menu.cPlotagem.Enabled = true;

            // The menu shows the time step in milliseconds, using the same scale multipliers as
            // bMudarEscalas_Click. AplicarFormatacaoGrafico converts it back. NumericUpDown.Value
            // only accepts values between the control's Minimum and Maximum.
            this.curveControl1.GetGridDivisionsPerTime(ref Tempo, ref Valor);
            Scale CurrentScale = this.curveControl1.Scale;
            switch (CurrentScale)
            {
                case XNAPlot.Scale.Second:
                    Tempo *= 1000;
                    break;
                case XNAPlot.Scale.Minute:
                    Tempo *= 60000;
                    break;
                case XNAPlot.Scale.Hour:
                    Tempo *= 3600000;
                    break;
            }

            Menu.nudEscalaTempo.Value = (decimal)Tempo;
            Menu.nudEscalaValor.Value = (decimal)Valor;
        }
        /// <summary>
        /// Cria os limites da visualização
        /// </summary>
        private void CriarLimites()
        {
            if (this._Dados != null && this._Dados.Pontos.Count > 1)
            {
                // tela1 becomes the time spanned by half the control's width. Both limits are the
                // first and last sample times shifted back by that amount. For samples from 0 to
                // 10000 with half the width showing 2000, the limits are -2000 and 8000 and the
                // scroll range is 10000.
                float tela1 = this.curveControl1.XScreenToWorld(0);
                float tela2 = this.curveControl1.XScreenToWorld(this.curveControl1.Width / 2);
                tela1 = tela2 - tela1;
                this._LimitesX1 = this._Dados.Pontos[0] - tela1;
                this._LimitesX2 = this._Dados.Pontos[this._Dados.Pontos.Count - 2] - tela1;
                this._TempoScrollSoma = this._LimitesX1;
                this.hScrollBar1.Maximum = (int)(this._LimitesX2 - this._LimitesX1);
            }
        }
        /// <summary>
        /// Testa os limites da posição da camera
        /// </summary>
        private void TestarLimites()
        {
            if (this._Dados != null && this._Dados.Pontos.Count > 1)
            {
                // The camera X is converted from scale units into time before comparing. If it is
                // outside the limits it is put back on the nearest limit, and Y is kept.
                float tempo = UsoGeral.ConversaoEscalaParaTempo(this.curveControl1.Scale, this.curveControl1.GetCameraRealX());

                if (tempo < this._LimitesX1)
                {
                    this.curveControl1.SetCamera(UsoGeral.ConversaoTempoParaEscala(this.curveControl1.Scale, 
                            this._LimitesX1), this.curveControl1.CameraYPosition);
                    return;
                }
                else if (tempo > this._LimitesX2)
                {
                    this.curveControl1.SetCamera(UsoGeral.ConversaoTempoParaEscala(this.curveControl1.Scale,
                    this._LimitesX2), this.curveControl1.CameraYPosition);
                    return;
                }
            }
        }
        /// <summary>
        /// Aplica a nova formatação do grafico de visualização do traçado
        /// Não fechar o menu antes de chamar este método
        /// </summary>
        /// <param name="Menu"> Menu que solicitou mudança da formatação </param>
        private void AplicarFormatacaoGrafico(SELLENO.Formularios.MenuContexto.MenuContexto Menu)
        {
            // The camera time is captured in the old scale before the scale changes, so the same
            // moment can be put back on screen under the new scale.
            float CameraX = UsoGeral.ConversaoEscalaParaTempo(this.curveControl1.Scale, this.curveControl1.GetCameraRealX());
            float CameraY = this.curveControl1.CameraYPosition;

            Scale NScale = UsoGeral.RetornarFormato(Menu.cFormatoTempo.Text);
            float NTempo = (float)Menu.nudEscalaTempo.Value;

            // The menu's step is in milliseconds and is converted into the new scale's unit before
            // ZoomGrid.
            NTempo = UsoGeral.ConversaoTempoParaEscala(NScale, NTempo);

            this.curveControl1.DrawType = UsoGeral.RetornarTracado(Menu.cTracado.Text);
            this.curveControl1.SetScale(NScale);
            this.curveControl1.ZoomGrid(NTempo, (float)Menu.nudEscalaValor.Value);
            this.curveControl1.DrawScheme = UsoGeral.RetornarModoPlotagem(Menu.cPlotagem.Text);


            // The camera is restored at the captured time in the new scale. The limits are rebuilt
            // afterwards because the time spanned by half the control depends on the new zoom.
            this.curveControl1.SetCamera(UsoGeral.ConversaoTempoParaEscala(NScale, CameraX), CameraY);

            this.CriarLimites();
        }

        /// <summary>
        /// Plotar pontos no gráfico
        /// </summary>
        private void PlotarPontos()
        {
            // Draws the series named by _Plotando on the one plot channel. The count passed is the
            // number of pairs, not list entries.
            if (this._Plotando == e_Plotando.Dados)
            {
                if (this._Dados != null)
                    this.curveControl1.Plot(this._IDPlotagem, this._Dados.Pontos.ToArray(), this._Dados.Pontos.Count / 2);
            }
            else if (this._Plotando == e_Plotando.Filtro)
            {
                if (this._Filtrados != null)
                {
                    this.curveControl1.Plot(this._IDPlotagem, this._Filtrados.Pontos.ToArray(), this._Filtrados.Pontos.Count / 2);
                }
            }
            else if (this._Plotando == e_Plotando.SemRepouso)
            {
                if (this._SemRepouso != null)
                {
                    this.curveControl1.Plot(this._IDPlotagem, this._SemRepouso.Pontos.ToArray(), this._SemRepouso.Pontos.Count / 2);
                }
            }
            else if (this._Plotando == e_Plotando.Derivada)
            {
                if (this._Derivada != null)
                {
                    this.curveControl1.Plot(this._IDPlotagem, this._Derivada.Pontos.ToArray(), this._Derivada.Pontos.Count / 2);
                }
            }
            else if (this._Plotando == e_Plotando.Temporario)
            {
                if (this._Temporario != null)
                {
                    this.curveControl1.Plot(this._IDPlotagem, this._Temporario.Pontos.ToArray(), this._Temporario.Pontos.Count / 2);
                }
            }
        }

        /// <summary>
        /// Plotar marcações
        /// </summary>
        private void PlotarMarcacoes()
        {
            // Each CreateTimeMark is followed by SetTimeMarkParameters, which gets the mark's
            // letter and the red color's R, G, B and A components.
            if (this._Dados != null && this._Dados.Marcacoes != null)
            {
                for (int i = 0; i < this._Dados.Marcacoes.Count; i++)
                {
                    this.curveControl1.CreateTimeMark(this._IDPlotagem, this._Dados.Marcacoes[i].Tempo);
                    this.curveControl1.SetTimeMarkParameters<int>(_Dados.Marcacoes[i].Letra, System.Drawing.Color.Red.R,
                        System.Drawing.Color.Red.G, System.Drawing.Color.Red.B, System.Drawing.Color.Red.A);
                }
            }
        }

        /// <summary>
        /// Atualizar visualização de escala
        /// </summary>
        private void AtualizarDadosEscala()
        {
            float TempoGrid = 0;
            float ValorGrid = 0;

            // Refreshes the two labels under the plot. The time step is converted from scale units
            // to milliseconds, and both numbers use the current culture's separators.
            this.curveControl1.GetGridDivisionsPerTime(ref TempoGrid, ref ValorGrid);
            TempoGrid = UsoGeral.ConversaoEscalaParaTempo(this.curveControl1.Scale, TempoGrid);
            this.lValorAquisicao.Text = ValorGrid.ToString("#,##0.00") + " /div";
            this.lTempoAquisicao.Text = TempoGrid.ToString("#,##0.00") + " ms/div";
        }

        /// <summary>
        /// Remove arquivos que não sejam nulos
        /// </summary>
        /// <param name="Arquivos">Arquivos a serem apagados</param>
        private void RemoverArquivos(string[] Arquivos)
        {
            // Deletes each file in turn; a failure on one file is ignored and the rest are still
            // tried.
            if (Arquivos != null)
            {
                for (int i = 0; i < Arquivos.Length; i++)
                {
                    try
                    {
                        File.Delete(Arquivos[i]);
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// Salvar trecho
        /// </summary>
        /// <param name="Identificacao">Identificação do canal a ser salvo</param>
        /// <param name="DadosCanal">Dados do canal</param>
        private void SalvarTrecho(int Identificacao, SELLENO.Classes_Gerais.AbrirArquivos.DadosCanais DadosCanal)
        {
            // The range is the selection's plot times, edges included. After the save the progress
            // bar is pushed to its maximum.
            SalvarArquivo(Identificacao, DadosCanal, this._SelecaoEsquerda.PontoWorld, this._SelecaoDireita.PontoWorld,
                new UsoGeral.DelegateTextoHandler(this.Escrever), new UsoGeral.d_IntHandler(this.AtualizarProgressao));

            this.AtualizarProgressao(this.tsspProgressao.Maximum);
        }

        /// <summary>
        /// Salvar arquivo
        /// </summary>
        public static void SalvarArquivo(int Identificacao, SELLENO.Classes_Gerais.AbrirArquivos.DadosCanais DadosCanal,
            float TempoInicial, float TempoFinal, UsoGeral.DelegateTextoHandler Status, UsoGeral.d_IntHandler Progressao)
        {
            UsoGeral.RetornarPastaSelecao();

            StreamWriter Arquivo = null;
            bool EPrimeiro = true;
            float QualidadeProgressao;
            float Pontos;
            float ContadorPrecisaoProgressao;
            // Milliseconds per sample. A rate of 500 gives 1/500*1000 = 2 ms, and this is the gap
            // used below to detect breaks between saved samples.
            float TempoPorPonto = 1 / DadosCanal.Taxa * 1000;

            //MARCAÇÕES
            if (Status != null)
                Status("Aguarde, preparando marcações...");

            // Both temporary areas are cleared before the files of the first channel are written,
            // so the channels saved after it stay beside it.
            if (Identificacao == 0)
            {
                UsoGeral.LimparArquivosTemporarios(true);
                UsoGeral.LimparArquivosTemporarios(false);
            }

            try
            {
                // The mark file lists only marks whose time is inside the range, as
                // Time/Description pairs with a blank line between pairs. Any error while writing
                // is swallowed, and the writer is disposed before the next file.
                Arquivo = new StreamWriter(UsoGeral.PastaTemporariaGravacaoMarcacoes(false) + "\\channel" + Identificacao + ".txt", false);

                for (int i = 0; i < DadosCanal.Marcacoes.Count; i++)
                {
                    if (DadosCanal.Marcacoes[i].Tempo >= TempoInicial && DadosCanal.Marcacoes[i].Tempo <= TempoFinal)
                    {
                        if (!EPrimeiro)
                            Arquivo.WriteLine();
                        Arquivo.WriteLine("Time: " + DadosCanal.Marcacoes[i].Tempo);
                        Arquivo.WriteLine("Description: " + DadosCanal.Marcacoes[i].Letra);
                        EPrimeiro = false;
                    }
                }
            }
            catch { }
            if (Arquivo != null)
            {
                Arquivo.Dispose();
                Arquivo = null;
            }

            //INFORMAÇÕES
            if (Status != null)
                Status("Aguarde, preparando informações...");
            try
            {

                // The information file holds the title, the unit and the channel's extra
                // information text, in that order.
                Arquivo = new StreamWriter(UsoGeral.PastaTemporariaGravacaoInformacoesGerais(false) + "\\channel" +
                                Identificacao + ".txt", false);

                Arquivo.WriteLine("Title: " + DadosCanal.Titulo);
                Arquivo.WriteLine("Unit: " + DadosCanal.Unidade);
                Arquivo.WriteLine(DadosCanal.OutrasInformacoes);
            }
            catch { }
            if (Arquivo != null)
            {
                Arquivo.Dispose();
                Arquivo = null;
            }


            //Pontos
            if (Status != null)
                Status("Aguarde, preparando pontos...");

            try
            {
                Arquivo = new StreamWriter(UsoGeral.PastaTemporariaGravacaoCanais(false) + "\\channel" +
                                       Identificacao + ".txt", false);

                // Progress is reported about every 1% of samples. With 10000 samples it fires
                // every 100 samples, and at i = 5001 it reports 2500*100/10000 = 25. Below 100
                // samples the step is 0, so every sample reports.
                Pontos = DadosCanal.Pontos.Count / 2;

                QualidadeProgressao = (float)Math.Floor(Pontos * 0.01f); //De 1% em 1%

                ContadorPrecisaoProgressao = 0;

                EPrimeiro = true;
                for (int i = 1; i < DadosCanal.Pontos.Count; i += 2)
                {
                    if (DadosCanal.Pontos[i - 1] >= TempoInicial && DadosCanal.Pontos[i - 1] <= TempoFinal)
                    {
                        // The first sample in range writes the Interval and start-time header.
                        // After that, a new Time line is written only when the gap to the previous
                        // sample is larger than one interval, so missing stretches can be rebuilt
                        // from the file. Values follow one per line with three decimals.
                        if (EPrimeiro)
                        {
                            Arquivo.WriteLine("Interval: " + TempoPorPonto.ToString("0.000") + " ms");
                            Arquivo.WriteLine("Time: " + DadosCanal.Pontos[i - 1].ToString("0.000") + " ms");
                            EPrimeiro = false;
                        }
                        else
                        {
                            if (DadosCanal.Pontos[i - 1] - DadosCanal.Pontos[i - 3] > TempoPorPonto)
                            {
                                Arquivo.WriteLine("Time: " + DadosCanal.Pontos[i - 1].ToString("0.000") + " ms");
                            }
                        }
                        Arquivo.WriteLine(DadosCanal.Pontos[i].ToString("0.000"));
                    }

                    ContadorPrecisaoProgressao++;
                    if (ContadorPrecisaoProgressao >= QualidadeProgressao)
                    {
                        if (Progressao != null)
                            Progressao((int)((((i / 2) * 100f) / Pontos)));
                        ContadorPrecisaoProgressao = 0;
                    }
                }
            }
            catch { }
            if (Arquivo != null)
            {
                Arquivo.Dispose();
                Arquivo = null;
            }

            // The status text is cleared at the end even if any of the three files failed.
            if (Status != null)
                Status("");
        }
        /// <summary>
        /// Ajustar scroll
        /// </summary>
        private void AjustarScroll()
        {
            float Tempo;

            // Inverse of hScrollBar1_Scroll: the camera time minus _LimitesX1, clamped to the
            // scroll range and truncated to a whole value.
            Tempo = UsoGeral.ConversaoEscalaParaTempo
                (this.curveControl1.Scale, this.curveControl1.GetCameraRealX());

            Tempo -= this._LimitesX1;

            if (Tempo < 0)
                Tempo = 0;
            else if (Tempo > this.hScrollBar1.Maximum)
                Tempo = this.hScrollBar1.Maximum;
            this.hScrollBar1.Value = (int)Tempo;
        }
        /// <summary>
        /// Filtrar sinais
        /// </summary>
        private void Filtrar()
        {
            // Rebuilds _Filtrados from the raw data every time, so a new window size replaces the
            // old result. Marks and channel properties are copied along, so the filtered series
            // can be saved like the original.
            if (this._Dados != null)
            {
                this.Escrever("Aguarde, filtrando sinal");
                FiltroMedia Filtro = new FiltroMedia();
                this._Filtrados.Pontos.Clear();
                this._Filtrados.Marcacoes.Clear();

                this._Filtrados.Calculado = this._Dados.Calculado;
                for (int i = 0; i < this._Dados.Marcacoes.Count; i++)
                    this._Filtrados.Marcacoes.Add(this._Dados.Marcacoes[i]);
                this._Filtrados.NovaTaxa = this._Dados.NovaTaxa;
                this._Filtrados.OutrasInformacoes = this._Dados.OutrasInformacoes;
                this._Filtrados.Taxa = this._Dados.Taxa;
                this._Filtrados.Titulo = this._Dados.Titulo;
                this._Filtrados.Unidade = this._Dados.Unidade;

                // The default window is the rate divided by 20: a rate of 2000 gives 100 points. A
                // rate below 20 yields 0 and falls back to 100. This default is stored for the
                // settings window before any user value replaces it.
                int Pontos = (int)(this._Dados.Taxa / 20);
                if (Pontos <= 0)
                    Pontos = 100;

                this._PontosCalculados = Pontos;

                if (this._PontosFiltroPersonalizado > 0)
                    Pontos = this._PontosFiltroPersonalizado;

                Filtro.SetPontos(Pontos);

                // Each value passes through the same FiltroMedia instance in time order. Times are
                // copied unchanged, so the filtered series lines up sample for sample with the raw
                // one.
                for (int i = 0; i < this._Dados.Pontos.Count; i += 2)
                {
                    _Filtrados.Pontos.Add(this._Dados.Pontos[i]);
                    _Filtrados.Pontos.Add(Filtro.Calcular(this._Dados.Pontos[i + 1]));
                }
                this._Plotando = e_Plotando.Filtro;
                this.curveControl1.ResetChannel(this._IDPlotagem);
                this.curveControl1.Plot(this._IDPlotagem, this._Filtrados.Pontos.ToArray(), this._Filtrados.Pontos.Count / 2);
                this.Escrever("");
            }
        }
        /// <summary>
        /// Evento executado quando alterado o botão de filtro
        /// </summary>
        private void mFiltro_CheckedChanged(object sender, EventArgs e)
        {
            if (this.mFiltro.Checked)
            {
                this.Filtrar();
            }
            else
            {
                // Unchecking always goes back to the raw data, whatever series was shown before
                // filtering.
                this._Plotando = e_Plotando.Dados;
                this.curveControl1.ResetChannel(this._IDPlotagem);
                this.curveControl1.Plot(this._IDPlotagem, this._Dados.Pontos.ToArray(), this._Dados.Pontos.Count / 2);
            }
        }
        /// <summary>
        /// Evento executado quando pressionado o botão direito do mouse no filtro
        /// </summary>
        private void mFiltro_MouseUp(object sender, MouseEventArgs e)
        {
            // A right-click opens the settings window without blocking this form. It only opens
            // when no instance is already open.
            if (e.Button == MouseButtons.Right && this._frmConfigFiltro == null)
            {
                this._frmConfigFiltro = new frmConfigFiltro(this._PontosFiltroPersonalizado, this._PontosCalculados);
                this._frmConfigFiltro.ResetarFiltro += new frmConfigFiltro.d_Geral(this._frmConfigFiltro_ResetarFiltro);
                this._frmConfigFiltro.NovoValor += new frmConfigFiltro.d_NovoValor(this._frmConfigFiltro_NovoValor);
                this._frmConfigFiltro.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this._frmConfigFiltro_FormClosed);
                this._frmConfigFiltro.Show(this);
            }
        }

        /// <summary>
        /// Evento executado quando fechado o formulário de configuração de filtro integrado
        /// </summary>
        private void _frmConfigFiltro_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposing and clearing the field lets a later right-click open a fresh settings
            // window.
            this._frmConfigFiltro.Dispose();
            this._frmConfigFiltro = null;
        }

        /// <summary>
        /// Evento executado quando solicitado a alteração do valor do filtro
        /// </summary>
        private void _frmConfigFiltro_NovoValor(int Valor)
        {
            // Window sizes below 3 are raised to 3. The filtered plot is rebuilt at once if the
            // filter is on.
            if (Valor < 3)
                Valor = 3;
            this._PontosFiltroPersonalizado = Valor;
            if (this.mFiltro.Checked)
                this.Filtrar();
        }

        /// <summary>
        /// Evento executado quando solicitado o reset do filtro
        /// </summary>
        private void _frmConfigFiltro_ResetarFiltro()
        {
            // Only the custom size is cleared; the plot is not refiltered until the filter is next
            // applied.
            this._PontosFiltroPersonalizado = 0;
        }

        /// <summary>
        /// Evento executado quando selecionar a seleção de todos os pontos
        /// </summary>
        private void mSSelecionarTudo_Click(object sender, EventArgs e)
        {
            // Any pending selection and band are cleared first. When checked with at least one
            // sample, the edges are set to the first and last sample times and the band covers the
            // whole trace. Without data the item is unchecked again.
            this._NovaSelecao = false;
            this._SelecaoDireita.Reset();
            this._SelecaoEsquerda.Reset();
            this.curveControl1.ResetFaixa();

            if (this.mSSelecionarTudo.Checked && this._Dados != null && this._Dados.Pontos.Count >= 2)
            {
                this._SelecaoEsquerda.PontoWorld = this._Dados.Pontos[0];
                this._SelecaoDireita.PontoWorld = this._Dados.Pontos[this._Dados.Pontos.Count - 2];
                this._SelecaoEsquerda.PontoTela = this.curveControl1.XWorldToScreen(this._SelecaoEsquerda.PontoWorld);
                this._SelecaoDireita.PontoTela = this.curveControl1.XWorldToScreen(this._SelecaoDireita.PontoWorld);
                this._SelecaoDireita.Setado = true;
                this._SelecaoEsquerda.Setado = true;
                this.curveControl1.SetXFinalFaixa(this._SelecaoDireita.PontoTela);
                this.curveControl1.SetXInicilaFaixa(this._SelecaoEsquerda.PontoTela);
            }
            else
            {
                if (this._Dados == null || this._Dados.Pontos.Count < 2)
                    this.mSSelecionarTudo.Checked = false;
            }
        }

        /// <summary>
        /// Evento executado quando pressionado o botão de Von Frey
        /// </summary>
        private void mCalcularVonFrey_Click(object sender, EventArgs e)
        {
            // The dialog starts with the last force and time used, and they are stored back only
            // on OK.
            frmVonFrey Frm = new frmVonFrey();
            Frm.Forca = this._VonFrey.Forca;
            Frm.Tempo = this._VonFrey.Tempo;

            if (Frm.ShowDialog() == DialogResult.OK)
            {
                this._VonFrey.Forca = Frm.Forca;
                this._VonFrey.Tempo = Frm.Tempo;

                // _Filtrados keeps the points of the last filtering even after the filter is
                // switched off. Once any filtering has run, the calculation reads that series
                // rather than the raw data.
                if (this._Filtrados != null && this._Filtrados.Pontos.Count > 0)
                    this._VonFrey.Iniciar(this._Filtrados);
                else
                    this._VonFrey.Iniciar(this._Dados);
                // Marks are cleared and the file's marks redrawn, whatever the Marcações button
                // shows. Each peak found then gets a "Pico" mark, with the same argument order as
                // the red marks, which makes it green with full alpha.
                this.curveControl1.ClearTimeMarks();
                this.PlotarMarcacoes();

                for (int i = 0; i < this._VonFrey.Valores.Count; i++)
                {
                    for (int j = 0; j < this._VonFrey.Valores[i].TempoPico.Count; j++)
                    {
                        this.curveControl1.CreateTimeMark(this._IDPlotagem, this._VonFrey.Valores[i].TempoPico[j]);
                        this.curveControl1.SetTimeMarkParameters<int>("Pico", 0, 255, 0, 255);
                    }
                }
            }
        }

        /// <summary>
        /// Lists the Von Frey results in a three-column table. Each result has one row with its
        /// marking, then one row per peak ("Valor n" and the value), then an empty row as a
        /// separator.
        /// </summary>
        private void mVFResultados_Click(object sender, EventArgs e)
        {
            frmResultados Frm = new frmResultados();
            ListView LVResultados = Frm.listView1;
            ListViewItem Item;

            Frm.Text = "Resultados Von Frey";
            LVResultados.Columns.Add("", 100);
            LVResultados.Columns.Add("", 100);
            LVResultados.Columns.Add("", 100);

            for (int i = 0; i < this._VonFrey.Valores.Count; i++)
            {
                Item = new ListViewItem();
                // A new ListViewItem already has one subitem for its own text. Padding to the
                // column count makes SubItems[0] and [1] safe to write.
                while (Item.SubItems.Count < LVResultados.Columns.Count)
                    Item.SubItems.Add("");

                Item.Text = this._VonFrey.Valores[i].Marcacao;
                LVResultados.Items.Add(Item);

                for (int j = 0; j < this._VonFrey.Valores[i].ValorPico.Count; j++)
                {
                    Item = new ListViewItem();
                    while (Item.SubItems.Count < LVResultados.Columns.Count)
                        Item.SubItems.Add("");

                    Item.SubItems[0].Text = "Valor " + (j + 1);
                    Item.SubItems[1].Text = this._VonFrey.Valores[i].ValorPico[j].ToString("0.00");
                    LVResultados.Items.Add(Item);
                }
                LVResultados.Items.Add("");
            }

            Frm.ShowDialog();
        }

        private void mMarcacoes_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Needs a selection, and reads the derivative series that Preparar Traçado or the Derivada
        /// command filled. Resultado is disabled here and is enabled again only if the file
        /// calculation below completes.
        /// </summary>
        private void cmCalcularRepouso_Click(object sender, EventArgs e)
        {
            if (this._SelecaoDireita.Setado && this._SelecaoEsquerda.Setado)
            {
                double ValorRepousoMaiorPositivo = 0;
                double ValorRepousoMaiorNegativo = 0;
                bool Primeiro = true;

                DadosCanais Dados = this._Derivada;
                this.cmResultado.Enabled = false;

                // Finds the highest and lowest derivative value between the selection edges. The
                // first in-range sample seeds both.
                for (int i = 1; i < Dados.Pontos.Count; i += 2)
                {
                    if (Dados.Pontos[i - 1] > this._SelecaoDireita.PontoWorld)
                        break;

                    if (Dados.Pontos[i - 1] >= this._SelecaoEsquerda.PontoWorld)
                    {
                        try
                        {
                            if (Primeiro)
                            {
                                ValorRepousoMaiorPositivo = ValorRepousoMaiorNegativo = Dados.Pontos[i];
                                Primeiro = false;
                            }
                            else
                            {
                                if (Dados.Pontos[i] > ValorRepousoMaiorPositivo)
                                    ValorRepousoMaiorPositivo = Dados.Pontos[i];
                                if (Dados.Pontos[i] < ValorRepousoMaiorNegativo)
                                    ValorRepousoMaiorNegativo = Dados.Pontos[i];
                            }
                        }
                        catch
                        {
                            MessageBox.Show("Erro ao calcular o repouso.", "Repouso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                    }
                }

                // The threshold is the larger of the two magnitudes. With values from -0.4 to 0.3
                // the rest level is 0.4.
                if (ValorRepousoMaiorNegativo < 0)
                    ValorRepousoMaiorNegativo *= -1;

                this._ValorRepouso = ValorRepousoMaiorPositivo;
                if (ValorRepousoMaiorNegativo > ValorRepousoMaiorPositivo)
                    this._ValorRepouso = ValorRepousoMaiorNegativo;

                if (MessageBox.Show("Deseja visualizar o traçado sem o repouso?", "Repouso", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    this._SemRepouso.Pontos.Clear();

                    // Optional rest-free view. Derivative values inside plus or minus the
                    // threshold become 0 and the others become their absolute value, so with 0.4:
                    // 0.2 becomes 0, -1.5 becomes 1.5 and 2 stays 2. Times are copied unchanged.
                    for (int i = 0; i < this._Derivada.Pontos.Count; i += 2)
                    {
                        this._SemRepouso.Pontos.Add(this._Derivada.Pontos[i]);
                        if (this._Derivada.Pontos[i + 1] >= -this._ValorRepouso && this._Derivada.Pontos[i + 1] <= this._ValorRepouso)
                        {
                            this._SemRepouso.Pontos.Add(0);
                        }
                        else if (this._Derivada.Pontos[i + 1] < 0)
                        {
                            this._SemRepouso.Pontos.Add(this._Derivada.Pontos[i + 1] * -1);
                        }
                        else
                        {
                            this._SemRepouso.Pontos.Add(this._Derivada.Pontos[i + 1]);
                        }
                    }

                    this._Plotando = e_Plotando.SemRepouso;
                    this.curveControl1.ResetChannel(this._IDPlotagem);
                    this.curveControl1.Plot(this._IDPlotagem, this._SemRepouso.Pontos.ToArray(), this._SemRepouso.Pontos.Count / 2);
                    this.curveControl1.SetCamera(0, 0);
                }

                // The file picker opens on this file's path. Channel numbers passed to
                // clCalculoMovimentacao are 1-based, hence _IndexCanal + 1.
                frmSelecionarArquivos Selecionar = new frmSelecionarArquivos(this._CaminhoCompleto);
                if (Selecionar.ShowDialog() == DialogResult.OK)
                {
                    clCalculoMovimentacao Calculo = new clCalculoMovimentacao(Selecionar.Arquivos, this._ValorRepouso, this._IndexCanal + 1);

                    Calculo.onProgress += new clCalculoMovimentacao.d_onProgress(Calculo_xiMovi_onProgress);

                    tsspProgressaoGeral.Value = 0;
                    tsslEstatusGeral.Text = "";
                    this.tsspProgressaoGeral.Visible = true;
                    this.tsslEstatusGeral.Visible = true;

                    // Calcular runs inside this click handler, and its onProgress events update
                    // the strip through Calculo_xiMovi_onProgress. The results are copied into
                    // _DadosMovimentacao for cmResultado.
                    Calculo.Calcular();
                    Calculo.DadosCalculados.CopyTo(this._DadosMovimentacao);

                    SetProgress(tsspProgressao, tsspProgressao.Maximum);
                    SetProgress(tsspProgressaoGeral, tsspProgressaoGeral.Maximum);

                    MessageBox.Show("Calculo efetuado com êxito.", "Movimentação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    
                    // Calling the progress handler with empty texts and zeros resets the labels
                    // and bars. The second bar is then hidden, and the results are opened at once.
                    this.Calculo_xiMovi_onProgress("", 0, "", 0);
                    tsspProgressaoGeral.Visible = false;
                    this.cmResultado.Enabled = true;
                    this.cmResultado.PerformClick();
                }
                Selecionar.Dispose();
                Selecionar = null;
            }
            else
            {
                MessageBox.Show("É necessário selecionar um trecho antes de calcular o repouso.", "Repouso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Raised only by the movement item, which the designer hides. It walks the rest-free
        /// series with a clock that starts at the channel start time (whole seconds) plus the first
        /// sample time.
        /// </summary>
        private void cmCalcularMovimento_Click(object sender, EventArgs e)
        {
            decimal Taxa = (decimal)this._SemRepouso.Taxa;
            float TempoEntrePontos = (float)(1 / Taxa * 1000);
            clCalculoMovimento DadosMovimento = null;

            this.Escrever("Aguarde, calculando movimentação.");

            byte LastHora = 0;
            DateTime Data = new DateTime(this._Dados.DataEHoraInicio.Year, this._Dados.DataEHoraInicio.Month, this._Dados.DataEHoraInicio.Day,
                this._Dados.DataEHoraInicio.Hour, this._Dados.DataEHoraInicio.Minute, this._Dados.DataEHoraInicio.Second);

            Data = Data.AddMilliseconds(this._SemRepouso.Pontos[0]);
            while (LastHora != Data.Hour)
            {
                DadosMovimento = new clCalculoMovimento();
                DadosMovimento.Hora = LastHora++;
                DadosMovimento.Data = Data;
            }
            DadosMovimento = null;

            // Each sample's magnitude is added to the bucket for the current hour. A new bucket
            // starts on the first sample and whenever the clock's hour changes; the clock advances
            // by one sample interval per step.
            for (int i = 0; i < this._SemRepouso.Pontos.Count; i += 2)
            {
                if (i == 0 || Data.Hour != LastHora)
                {
                    LastHora = (byte)Data.Hour;
                    DadosMovimento = new clCalculoMovimento();
                    DadosMovimento.Hora = LastHora;
                    DadosMovimento.Data = Data;

                }
                if (this._SemRepouso.Pontos[i + 1] < 0)
                    DadosMovimento.Valor += (decimal)(-this._SemRepouso.Pontos[i + 1]);
                else
                    DadosMovimento.Valor += (decimal)this._SemRepouso.Pontos[i + 1];

                Data = Data.AddMilliseconds(TempoEntrePontos);
            }
            this.Escrever("");

            this.cmResultado.Enabled = true;
            if (MessageBox.Show("Cálculo de movimentação terminado.\r\n\r\nDeseja mostrar os resultados?", "Movimentação", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                this.cmResultado.PerformClick();
            }
        }

        /// <summary>
        /// Builds one row per date of the movement results, with 27 columns. Column 0 holds the
        /// file name (first row only), column 2 the date as dd/MM/yyyy, and columns 3 to 26 the 24
        /// values.
        /// </summary>
        private void cmResultado_Click(object sender, EventArgs e)
        {
            frmResultados Frm = new frmResultados();
            ListView LVResultados = Frm.listView1;
            frmCalculoMovimentacao frmCalcMovi = new frmCalculoMovimentacao(null, "");

            clDadosMovimentacao.s_Valor[] Valores;
            string[] Item = new string[3 + 24];
            DateTime[] Datas = this._DadosMovimentacao.GetDates();

            for (int i = 0; i < Datas.Length; i++)
            {
                if (i == 0)
                    Item[0] = this._NomeArquivo;
                else
                {
                    Item[0] = "";
                    Item[1] = "";
                }
                Item[2] = Datas[i].ToString("dd/MM/yyyy");
                Valores = this._DadosMovimentacao.GetValues(Datas[i]);

                // Every value column starts as "-". Only entries flagged as added are filled,
                // rounded to a whole number; value j goes to column j + 3.
                for (int j = 3; j < Item.Length; j++)
                    Item[j] = "-";

                for (int j = 0; j < Valores.Length; j++)
                {
                    if (Valores[j].Adicionado)
                        Item[j + 3] = Valores[j].Valor.ToString("0");
                }
                frmCalcMovi.AdicionarItem(Item);
            }
            frmCalcMovi.ShowDialog();
        }

        /// <summary>
        /// The item toggles its own check. Unchecking empties the derivative and switches the mode
        /// back to raw data without plotting. Checking rebuilds the derivative from the raw data.
        /// </summary>
        private void mDCalcular_Click(object sender, EventArgs e)
        {
            this.Escrever("Aguarde, calculando a derivada.");

            this._Derivada.Pontos.Clear();
            this._Derivada.Marcacoes.Clear();

            if (!this.mDCalcular.Checked)
            {
                this.Escrever("");
                this._Plotando = e_Plotando.Dados;
                return;
            }

            this._Derivada.Calculado = this._Dados.Calculado;
            for (int i = 0; i < this._Dados.Marcacoes.Count; i++)
                this._Derivada.Marcacoes.Add(this._Dados.Marcacoes[i]);
            this._Derivada.NovaTaxa = this._Dados.NovaTaxa;
            this._Derivada.OutrasInformacoes = this._Dados.OutrasInformacoes;
            this._Derivada.Taxa = this._Dados.Taxa;
            this._Derivada.Titulo = this._Dados.Titulo;
            this._Derivada.Unidade = this._Dados.Unidade;

            // The slope between neighbouring samples, times 1000, is stored at the earlier
            // sample's time. Values 10 and 12 at 100 and 102 ms give (2/2)*1000 = 1000. The result
            // has one sample fewer than the data.
            for (int i = 2; i < this._Dados.Pontos.Count; i += 2)
            {
                this._Derivada.Pontos.Add(this._Dados.Pontos[i - 2]);
                this._Derivada.Pontos.Add(((this._Dados.Pontos[i + 1] -
                    this._Dados.Pontos[i - 1]) / (this._Dados.Pontos[i] - this._Dados.Pontos[i - 2])) * 1000);
            }

            this._Plotando = e_Plotando.Derivada;
            this.curveControl1.ResetChannel(this._IDPlotagem);
            this.curveControl1.Plot(this._IDPlotagem, this._Derivada.Pontos.ToArray(), this._Derivada.Pontos.Count / 2);

            this.Escrever("");
        }

        /// <summary>
        /// Second step of the movement menu; it reads _Temporario, which Limpar Sinal fills before
        /// enabling this item. It builds a Butterworth low-pass version of the cleaned signal in
        /// _Filtrados and a sample-to-sample difference in _Derivada, then enables the rest
        /// calculation.
        /// </summary>
        private void mcmPrepararTracado_Click(object sender, EventArgs e)
        {
            this.Escrever("Aguarde, preparando o traçado");

            this.cmResultado.Enabled = false;
            this.cmCalcularRepouso.Enabled = false;

            ButterworthLowpassFilter Filtro = null;

            this._Plotando = e_Plotando.Dados;

            this._Filtrados.Pontos.Clear();
            this._Filtrados.Marcacoes.Clear();

            this._Derivada.Pontos.Clear();
            this._Derivada.Marcacoes.Clear();

            this._Derivada.Calculado = this._Dados.Calculado;
            for (int i = 0; i < this._Dados.Marcacoes.Count; i++)
                this._Derivada.Marcacoes.Add(this._Dados.Marcacoes[i]);
            this._Derivada.NovaTaxa = this._Dados.NovaTaxa;
            this._Derivada.OutrasInformacoes = this._Dados.OutrasInformacoes;
            this._Derivada.Taxa = this._Dados.Taxa;
            this._Derivada.Titulo = this._Dados.Titulo;
            this._Derivada.Unidade = this._Dados.Unidade;
            this._Derivada.DataEHoraInicio = this._Dados.DataEHoraInicio;

            // The filter is built with 3, the channel rate and 0.1. Samples are fed in one at a
            // time in time order, and each output is stored as a float beside its original time.
            Filtro = new ButterworthLowpassFilter(3, this._Derivada.Taxa, 0.1f);
            
            for (int i = 0; i < this._Temporario.Pontos.Count; i += 2)
            {
                this._Filtrados.Pontos.Add(this._Temporario.Pontos[i]);

                this._Filtrados.Pontos.Add((float)Filtro.FilterData(new double[] { this._Temporario.Pontos[i + 1] })[0]);

                // From the second sample on, the difference to the previous filtered value is
                // stored at the previous sample's time; it is not divided by the time step. Limpar
                // Sinal keeps _Temporario as long as _Dados, so at the last sample the last
                // difference is added a second time at the same time. Four samples therefore give
                // four derivative entries.
                if (i > 0)
                {
                    this._Derivada.Pontos.Add(this._Filtrados.Pontos[i - 2]);
                    this._Derivada.Pontos.Add(this._Filtrados.Pontos[i + 1] - this._Filtrados.Pontos[i - 1]);
                    if (i == this._Dados.Pontos.Count - 2)
                    {
                        this._Derivada.Pontos.Add(this._Filtrados.Pontos[i - 2]);
                        this._Derivada.Pontos.Add(this._Filtrados.Pontos[i + 1] - this._Filtrados.Pontos[i - 1]);
                    }
                }
            }
            this._Plotando = e_Plotando.Derivada;
            this.curveControl1.ResetChannel(this._IDPlotagem);
            this.curveControl1.Plot(this._IDPlotagem, this._Derivada.Pontos.ToArray(), this._Derivada.Pontos.Count / 2);
            this.curveControl1.SetCamera(0, 0);
            this.Escrever("");

            this.cmCalcularRepouso.Enabled = true;
        }

        /// <summary>
        /// The general text and progress go to tsslEstatus and tsspProgressao; the specific ones go
        /// to the Geral label and bar. Refresh repaints at once, so progress shows while the
        /// calculation runs inside the click handler.
        /// </summary>
        private void Calculo_xiMovi_onProgress(string TextoGeral, int ProgressaoGeral, string TextoEspecifico, int ProgressaoEspecifica)
        {
            this.tsslEstatus.Text = TextoGeral;
            this.tsslEstatusGeral.Text = TextoEspecifico;
            SetProgress(tsspProgressaoGeral, ProgressaoEspecifica);
            SetProgress(tsspProgressao, ProgressaoGeral);

            this.tsslEstatus.Invalidate();
            this.tsslEstatusGeral.Invalidate();
            this.toolStrip1.Invalidate();
            this.toolStrip1.Refresh();
            this.Invalidate();
            this.Refresh();
        }

        /// <summary>
        /// Moves the bar to Value by first setting it one step past the target and then back. A
        /// backward move is drawn at once instead of being animated. At Maximum, Maximum is raised
        /// by one for that step, since Value may not exceed it. Value must lie within the bar's
        /// range.
        /// </summary>
        private void SetProgress(ToolStripProgressBar ProgressBar, int Value)
        {
            if (ProgressBar == null)
                return;

            if (Value == ProgressBar.Maximum)
            {
                ProgressBar.Maximum = Value + 1;

                ProgressBar.Value = Value + 1;

                ProgressBar.Maximum = Value;
            }
            else
            {
                ProgressBar.Value = Value + 1;
                ProgressBar.Value = Value;
            }
        }

        /// <summary>
        /// Yes rewrites the original file and then saves the derivative beside it automatically. No
        /// saves the derivative wherever the Salvar dialog leads, and Cancel does nothing.
        /// </summary>
        private void mdSalvar_Click(object sender, EventArgs e)
        {
            DialogResult Result = MessageBox.Show("Deseja salvar a derivada.\r\nSim - Salvar no arquivo original\r\nNão - Salvar em outro arquivo\r\nCancelar - Cancela o processo.", "Salvar Derivada", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (Result == DialogResult.Yes || Result == DialogResult.No)
            {
                SELLENO.Classes_Gerais.AbrirArquivos.SELLENO XiMeLoRd = new SELLENO.Classes_Gerais.AbrirArquivos.SELLENO(null, null);
                System.IO.FileInfo InfoArquivo;


                // Every channel's NovaTaxa is set to its recorded rate before the whole file is
                // written back to its original path.
                for (int i = 0; i < this._Canais.Count; i++)
                {
                    this._Canais[i].NovaTaxa = this._Canais[i].Taxa;
                }

                XiMeLoRd.Salvar(this._CaminhoCompleto, this._Canais, true);

                // An empty title becomes "Canal n" with a 1-based number. The " - dy/dx" suffix is
                // added only once, so saving again does not repeat it.
                if (this._Derivada.Titulo.Trim() == "")
                {
                    this._Derivada.Titulo = "Canal " + (this._IndexCanal + 1);
                }

                if (!this._Derivada.Titulo.EndsWith(" - dy/dx"))
                    this._Derivada.Titulo += " - dy/dx";

                this._Derivada.Taxa = this._Dados.Taxa;
                if (Classes_Gerais.AbrirArquivos.SELLENO.PrepararAquivoParaSalvar(this._Derivada, false))
                {
                    Formularios.Aquisicao.frmConfiguracaoAquisicaoAutomatica.cli_AquisicaoAutomatica Volatil = null;

                    // Automatic-save settings for the Yes path: the file's name without its
                    // extension, the folder taken from the full path by removing the name, one
                    // channel and no date in the name. For "C:\dados\ensaio.dat" that gives
                    // "ensaio" in "C:\dados\". With No, the settings stay null.
                    if (Result == DialogResult.Yes)
                    {
                        InfoArquivo = new System.IO.FileInfo(this._CaminhoCompleto);
                        Volatil = new Formularios.Aquisicao.frmConfiguracaoAquisicaoAutomatica.cli_AquisicaoAutomatica();
                        Volatil.AutoSalvar = true;
                        Volatil.IniciarNovaAquisicao = false;
                        Volatil.NomesArquivos.Add(this._NomeArquivo.Substring(0, this._NomeArquivo.Length - InfoArquivo.Extension.Length));
                        Volatil.TotalDeCanais = 1;
                        Volatil.CaminhoSalvar = this._CaminhoCompleto.Replace(this._NomeArquivo, "");
                        Volatil.UtilizarDataNoNome = false;
                    }

                    SELLENO.Formularios.Salvar.Salvar Envio = new SELLENO.Formularios.Salvar.Salvar(null, false, Volatil);

                    Envio.ShowDialog();
                    Envio.Dispose();
                    Envio = null;

                    // After saving into the original file the form closes with Yes as its result.
                    if (Result == DialogResult.Yes)
                    {
                        this.DialogResult = DialogResult.Yes;
                        this.Close();
                    }
                }
            }
        }

        private void mDCalcular_CheckedChanged(object sender, EventArgs e)
        {
            // Salvar is only available while the derivative is checked, which is when _Derivada
            // holds points.
            this.mdSalvar.Enabled = this.mDCalcular.Checked;
        }

        /// <summary>
        /// First step of the movement menu: rebuilds _Temporario from the raw data, shows it, and
        /// enables Preparar Traçado, which reads it.
        /// </summary>
        private void mCMLimparSinal_Click(object sender, EventArgs e)
        {
            this._Temporario.Pontos.Clear();
            this._Temporario.Marcacoes.Clear();

            this.RemoverPontosDispersos();

            this._Plotando = e_Plotando.Temporario;
            this.curveControl1.ResetChannel(this._IDPlotagem);
            this.curveControl1.Plot(this._IDPlotagem, this._Temporario.Pontos.ToArray(), this._Temporario.Pontos.Count / 2);
            this.curveControl1.SetCamera(0, 0);

            this.mcmPrepararTracado.Enabled = true;
        }

        /// <summary>
        /// Builds a despiked copy of the raw data in _Temporario, one sample per raw sample, with
        /// the same times. Each value is judged against the already-cleaned previous value and the
        /// next raw value. The raw data must hold at least one sample, since the first pair is
        /// copied as is.
        /// </summary>
        private void RemoverPontosDispersos()
        {
            float Diferenca = 80;
            float Diferenca2 = 3;

            float[] Pico = new float[3];
            float[] Absoluto = new float[3];

            this._Temporario.Pontos.Add(this._Dados.Pontos[0]);
            this._Temporario.Pontos.Add(this._Dados.Pontos[1]);

            for (int i = 3; i < this._Dados.Pontos.Count; i += 2)
            {
                // Pico holds previous (cleaned), current and next values. At the last sample there
                // is no next value, so the previous value stands in for it. All tests below use
                // magnitudes.
                Pico[0] = this._Temporario.Pontos[i - 2];
                Pico[1] = this._Dados.Pontos[i];

                if (i != this._Dados.Pontos.Count - 1)
                    Pico[2] = this._Dados.Pontos[i + 2];
                else
                    Pico[2] = Pico[0];

                for (int k = 0; k < Pico.Length; k++)
                {
                    if (Pico[k] < 0)
                        Absoluto[k] = Pico[k] * -1;
                    else
                        Absoluto[k] = Pico[k];
                }

                // A zero magnitude is replaced by the previous cleaned value.
                if (Absoluto[1] == 0)
                {
                    Pico[1] = Pico[0];
                }
                else
                {
                    // A spike is a jump of 80 or more from the previous value that is also 80 or
                    // more away from the next, or at least ten times the previous. The division is
                    // in float, so a zero previous magnitude gives infinity and counts as ten
                    // times. For 10, 100, 12 the current value becomes (10+12)/2 = 11.
                    if (Math.Abs(Absoluto[1] - Absoluto[0]) >= Diferenca //Maior que a diferenca na subida
                        && (Math.Abs(Absoluto[1] - Absoluto[2]) >= Diferenca || Absoluto[1] / Absoluto[0] >= 10))//Se é maior ou menor que a diferenca OU em 10 vezes o pico anterior
                    {
                        // If the next value is close to the spike, averaging with it would keep
                        // part of the jump. The value two samples back is used in its place, or
                        // the previous value at the second sample.
                        if (Math.Abs(Absoluto[1] - Absoluto[2]) < Diferenca)
                        {
                            if (i > 3)
                                Pico[2] = this._Temporario.Pontos[i - 4];
                            else
                                Pico[2] = Pico[0];
                        }

                        Pico[1] = (Pico[0] + Pico[2]) / 2;
                    }
                    else if (Math.Abs(Absoluto[1] - Absoluto[0]) >= Diferenca2
                        && Math.Abs(Absoluto[1] - Absoluto[2]) >= Diferenca2)
                    {
                        if (Absoluto[2] != 0)
                        {
                            if (Absoluto[0] >= Absoluto[2] && Math.Abs(Absoluto[0] - Absoluto[2]) >= 1)
                            {
                                Pico[1] = (Pico[0] + Pico[2]) / 2;
                            }
                            else if (Absoluto[2] - Absoluto[0] <= 1)
                            {
                                Pico[1] = (Pico[0] + Pico[2]) / 2;
                            }
                        }
                        else
                        {
                            Pico[1] = Pico[0];
                        }
                    }
                }

                // The current sample's raw time is kept with the corrected value, so the cleaned
                // series has the raw series' length.
                this._Temporario.Pontos.Add(this._Dados.Pontos[i - 1]);
                this._Temporario.Pontos.Add(Pico[1]);
            }
        }

        private void RemoverPontosZero()
        {

            int LimiteAtual = 0;
            bool Limite = false;
            decimal PontosLimite = 0; //Tempo ms
            this._Temporario.Pontos.Clear();
            this._Temporario.Marcacoes.Clear();

            decimal TempoEntrePontos = (decimal)(1 / this._Dados.Taxa * 1000);
            for (int i = 0; i < this._Dados.Pontos.Count; i += 2)
            {

                this._Temporario.Pontos.Add(this._Dados.Pontos[i]);

                if (!Limite)
                {
                    if (this._Dados.Pontos[i + 1] == 0)
                    {
                        if (i > 0)
                        {
                            Limite = true;
                            PontosLimite = 0;
                            LimiteAtual = i - 1;
                        }
                    }
                    else
                    {
                        this._Temporario.Pontos.Add(this._Dados.Pontos[i + 1]);
                    }
                }

                if (Limite)
                {

                    this._Temporario.Pontos.Add(this._Dados.Pontos[LimiteAtual]);
                    PontosLimite += TempoEntrePontos;
                    if (this._Dados.Pontos[i + 1] == 0)
                        PontosLimite = 0;

                    if (PontosLimite >= 1000)
                    {
                        Limite = false;
                    }
                }
            }

        }
    }
}

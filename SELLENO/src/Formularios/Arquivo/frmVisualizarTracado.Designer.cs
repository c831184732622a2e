namespace SELLENO.Formularios.Arquivo
{
    partial class frmVisualizarTracado
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVisualizarTracado));
            this.curveControl1 = new XNAPlot.CurveControl();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.mMarcacoes = new System.Windows.Forms.ToolStripButton();
            this.mSelecionar = new System.Windows.Forms.ToolStripDropDownButton();
            this.mSSelecionarTrecho = new System.Windows.Forms.ToolStripMenuItem();
            this.mSSelecionarTudo = new System.Windows.Forms.ToolStripMenuItem();
            this.mSalvarTrecho = new System.Windows.Forms.ToolStripButton();
            this.mMedia = new System.Windows.Forms.ToolStripButton();
            this.mFiltro = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.mCalcularVonFrey = new System.Windows.Forms.ToolStripMenuItem();
            this.mVFResultados = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.mCMLimparSinal = new System.Windows.Forms.ToolStripMenuItem();
            this.mcmPrepararTracado = new System.Windows.Forms.ToolStripMenuItem();
            this.cmCalcularRepouso = new System.Windows.Forms.ToolStripMenuItem();
            this.cmCalcularMovimento = new System.Windows.Forms.ToolStripMenuItem();
            this.cmResultado = new System.Windows.Forms.ToolStripMenuItem();
            this.mDerivada = new System.Windows.Forms.ToolStripDropDownButton();
            this.mDCalcular = new System.Windows.Forms.ToolStripMenuItem();
            this.mdSalvar = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslPosicaoMouse = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslEstatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsspProgressao = new System.Windows.Forms.ToolStripProgressBar();
            this.tsslEstatusGeral = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsspProgressaoGeral = new System.Windows.Forms.ToolStripProgressBar();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.bAumentarEscalaX2 = new System.Windows.Forms.Button();
            this.bDiminuirEscalaX2 = new System.Windows.Forms.Button();
            this.bAumentarEscalaY2 = new System.Windows.Forms.Button();
            this.bDiminuirEscalaY2 = new System.Windows.Forms.Button();
            this.lTempoAquisicao = new System.Windows.Forms.Label();
            this.lValorAquisicao = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // curveControl1
            // 
            this.curveControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveControl1.DrawLastPoint = true;
            this.curveControl1.Location = new System.Drawing.Point(0, 25);
            this.curveControl1.LockWidthWithHeight = false;
            this.curveControl1.Margin = new System.Windows.Forms.Padding(2);
            this.curveControl1.Name = "curveControl1";
            this.curveControl1.Size = new System.Drawing.Size(894, 401);
            this.curveControl1.a(false);
            this.curveControl1.TabIndex = 0;
            this.curveControl1.ViewportResized += new System.EventHandler(this.curveControl1_ViewportResized);
            this.curveControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.curveControl1_MouseMove);
            this.curveControl1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.curveControl1_MouseDoubleClick);
            this.curveControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.curveControl1_MouseDown);
            this.curveControl1.Resize += new System.EventHandler(this.curveControl1_Resize);
            this.curveControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.curveControl1_MouseUp);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mMarcacoes,
            this.mSelecionar,
            this.mSalvarTrecho,
            this.mMedia,
            this.mFiltro,
            this.toolStripSeparator1,
            this.toolStripDropDownButton1,
            this.toolStripDropDownButton2,
            this.mDerivada});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(894, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // mMarcacoes
            // 
            this.mMarcacoes.CheckOnClick = true;
            this.mMarcacoes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mMarcacoes.Image = ((System.Drawing.Image)(resources.GetObject("mMarcacoes.Image")));
            this.mMarcacoes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mMarcacoes.Name = "mMarcacoes";
            this.mMarcacoes.Size = new System.Drawing.Size(68, 22);
            this.mMarcacoes.Text = "Marcações";
            this.mMarcacoes.CheckedChanged += new System.EventHandler(this.mMarcacoes_CheckedChanged);
            this.mMarcacoes.Click += new System.EventHandler(this.mMarcacoes_Click);
            // 
            // mSelecionar
            // 
            this.mSelecionar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mSelecionar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mSSelecionarTrecho,
            this.mSSelecionarTudo});
            this.mSelecionar.Image = ((System.Drawing.Image)(resources.GetObject("mSelecionar.Image")));
            this.mSelecionar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mSelecionar.Name = "mSelecionar";
            this.mSelecionar.Size = new System.Drawing.Size(74, 22);
            this.mSelecionar.Text = "Selecionar";
            // 
            // mSSelecionarTrecho
            // 
            this.mSSelecionarTrecho.CheckOnClick = true;
            this.mSSelecionarTrecho.Name = "mSSelecionarTrecho";
            this.mSSelecionarTrecho.Size = new System.Drawing.Size(165, 22);
            this.mSSelecionarTrecho.Text = "Selecionar trecho";
            this.mSSelecionarTrecho.Click += new System.EventHandler(this.mSelecionar_Click);
            // 
            // mSSelecionarTudo
            // 
            this.mSSelecionarTudo.CheckOnClick = true;
            this.mSSelecionarTudo.Name = "mSSelecionarTudo";
            this.mSSelecionarTudo.Size = new System.Drawing.Size(165, 22);
            this.mSSelecionarTudo.Text = "Selecionar tudo";
            this.mSSelecionarTudo.Click += new System.EventHandler(this.mSSelecionarTudo_Click);
            // 
            // mSalvarTrecho
            // 
            this.mSalvarTrecho.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mSalvarTrecho.Image = ((System.Drawing.Image)(resources.GetObject("mSalvarTrecho.Image")));
            this.mSalvarTrecho.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mSalvarTrecho.Name = "mSalvarTrecho";
            this.mSalvarTrecho.Size = new System.Drawing.Size(79, 22);
            this.mSalvarTrecho.Text = "Salvar trecho";
            this.mSalvarTrecho.Click += new System.EventHandler(this.mSalvarTrecho_Click);
            // 
            // mMedia
            // 
            this.mMedia.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mMedia.Image = ((System.Drawing.Image)(resources.GetObject("mMedia.Image")));
            this.mMedia.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mMedia.Name = "mMedia";
            this.mMedia.Size = new System.Drawing.Size(44, 22);
            this.mMedia.Text = "Média";
            this.mMedia.Click += new System.EventHandler(this.mMedia_Click);
            // 
            // mFiltro
            // 
            this.mFiltro.CheckOnClick = true;
            this.mFiltro.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mFiltro.Image = ((System.Drawing.Image)(resources.GetObject("mFiltro.Image")));
            this.mFiltro.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mFiltro.Name = "mFiltro";
            this.mFiltro.Size = new System.Drawing.Size(38, 22);
            this.mFiltro.Text = "Filtro";
            this.mFiltro.CheckedChanged += new System.EventHandler(this.mFiltro_CheckedChanged);
            this.mFiltro.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mFiltro_MouseUp);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mCalcularVonFrey,
            this.mVFResultados});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(65, 22);
            this.toolStripDropDownButton1.Text = "Von Frey";
            // 
            // mCalcularVonFrey
            // 
            this.mCalcularVonFrey.Name = "mCalcularVonFrey";
            this.mCalcularVonFrey.Size = new System.Drawing.Size(131, 22);
            this.mCalcularVonFrey.Text = "Calcular";
            this.mCalcularVonFrey.Click += new System.EventHandler(this.mCalcularVonFrey_Click);
            // 
            // mVFResultados
            // 
            this.mVFResultados.Name = "mVFResultados";
            this.mVFResultados.Size = new System.Drawing.Size(131, 22);
            this.mVFResultados.Text = "Resultados";
            this.mVFResultados.Click += new System.EventHandler(this.mVFResultados_Click);
            // 
            // toolStripDropDownButton2
            // 
            this.toolStripDropDownButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mCMLimparSinal,
            this.mcmPrepararTracado,
            this.cmCalcularRepouso,
            this.cmCalcularMovimento,
            this.cmResultado});
            this.toolStripDropDownButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton2.Image")));
            this.toolStripDropDownButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
            this.toolStripDropDownButton2.Size = new System.Drawing.Size(131, 22);
            this.toolStripDropDownButton2.Text = "Caixa Movimentação";
            // 
            // mCMLimparSinal
            // 
            this.mCMLimparSinal.Name = "mCMLimparSinal";
            this.mCMLimparSinal.Size = new System.Drawing.Size(182, 22);
            this.mCMLimparSinal.Text = "Limpar Sinal";
            this.mCMLimparSinal.Click += new System.EventHandler(this.mCMLimparSinal_Click);
            // 
            // mcmPrepararTracado
            // 
            this.mcmPrepararTracado.Enabled = false;
            this.mcmPrepararTracado.Name = "mcmPrepararTracado";
            this.mcmPrepararTracado.Size = new System.Drawing.Size(182, 22);
            this.mcmPrepararTracado.Text = "Preparar Traçado";
            this.mcmPrepararTracado.Click += new System.EventHandler(this.mcmPrepararTracado_Click);
            // 
            // cmCalcularRepouso
            // 
            this.cmCalcularRepouso.Enabled = false;
            this.cmCalcularRepouso.Name = "cmCalcularRepouso";
            this.cmCalcularRepouso.Size = new System.Drawing.Size(182, 22);
            this.cmCalcularRepouso.Text = "Calcular";
            this.cmCalcularRepouso.Click += new System.EventHandler(this.cmCalcularRepouso_Click);
            // 
            // cmCalcularMovimento
            // 
            this.cmCalcularMovimento.Enabled = false;
            this.cmCalcularMovimento.Name = "cmCalcularMovimento";
            this.cmCalcularMovimento.Size = new System.Drawing.Size(182, 22);
            this.cmCalcularMovimento.Text = "Calcular Movimento";
            this.cmCalcularMovimento.Visible = false;
            this.cmCalcularMovimento.Click += new System.EventHandler(this.cmCalcularMovimento_Click);
            // 
            // cmResultado
            // 
            this.cmResultado.Enabled = false;
            this.cmResultado.Name = "cmResultado";
            this.cmResultado.Size = new System.Drawing.Size(182, 22);
            this.cmResultado.Text = "Resultado";
            this.cmResultado.Click += new System.EventHandler(this.cmResultado_Click);
            // 
            // mDerivada
            // 
            this.mDerivada.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mDerivada.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mDCalcular,
            this.mdSalvar});
            this.mDerivada.Image = ((System.Drawing.Image)(resources.GetObject("mDerivada.Image")));
            this.mDerivada.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mDerivada.Name = "mDerivada";
            this.mDerivada.Size = new System.Drawing.Size(66, 22);
            this.mDerivada.Text = "Derivada";
            // 
            // mDCalcular
            // 
            this.mDCalcular.CheckOnClick = true;
            this.mDCalcular.Name = "mDCalcular";
            this.mDCalcular.Size = new System.Drawing.Size(117, 22);
            this.mDCalcular.Text = "Calcular";
            this.mDCalcular.CheckedChanged += new System.EventHandler(this.mDCalcular_CheckedChanged);
            this.mDCalcular.Click += new System.EventHandler(this.mDCalcular_Click);
            // 
            // mdSalvar
            // 
            this.mdSalvar.Enabled = false;
            this.mdSalvar.Name = "mdSalvar";
            this.mdSalvar.Size = new System.Drawing.Size(117, 22);
            this.mdSalvar.Text = "Salvar";
            this.mdSalvar.Click += new System.EventHandler(this.mdSalvar_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslPosicaoMouse,
            this.tsslEstatus,
            this.tsspProgressao,
            this.tsslEstatusGeral,
            this.tsspProgressaoGeral});
            this.statusStrip1.Location = new System.Drawing.Point(0, 448);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 10, 0);
            this.statusStrip1.Size = new System.Drawing.Size(894, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsslPosicaoMouse
            // 
            this.tsslPosicaoMouse.Name = "tsslPosicaoMouse";
            this.tsslPosicaoMouse.Size = new System.Drawing.Size(87, 17);
            this.tsslPosicaoMouse.Text = "Posição Mouse";
            // 
            // tsslEstatus
            // 
            this.tsslEstatus.Name = "tsslEstatus";
            this.tsslEstatus.Size = new System.Drawing.Size(118, 17);
            this.tsslEstatus.Text = "toolStripStatusLabel1";
            // 
            // tsspProgressao
            // 
            this.tsspProgressao.Name = "tsspProgressao";
            this.tsspProgressao.Size = new System.Drawing.Size(75, 16);
            this.tsspProgressao.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // tsslEstatusGeral
            // 
            this.tsslEstatusGeral.Name = "tsslEstatusGeral";
            this.tsslEstatusGeral.Size = new System.Drawing.Size(118, 17);
            this.tsslEstatusGeral.Text = "toolStripStatusLabel1";
            this.tsslEstatusGeral.Visible = false;
            // 
            // tsspProgressaoGeral
            // 
            this.tsspProgressaoGeral.Name = "tsspProgressaoGeral";
            this.tsspProgressaoGeral.Size = new System.Drawing.Size(100, 16);
            this.tsspProgressaoGeral.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.tsspProgressaoGeral.Visible = false;
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hScrollBar1.Location = new System.Drawing.Point(228, 0);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(666, 27);
            this.hScrollBar1.TabIndex = 0;
            this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
            // 
            // bAumentarEscalaX2
            // 
            this.bAumentarEscalaX2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.bAumentarEscalaX2.BackgroundImage = global::SELLENO.Properties.Resources.AumentarX;
            this.bAumentarEscalaX2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bAumentarEscalaX2.Location = new System.Drawing.Point(128, 2);
            this.bAumentarEscalaX2.Name = "bAumentarEscalaX2";
            this.bAumentarEscalaX2.Size = new System.Drawing.Size(20, 17);
            this.bAumentarEscalaX2.TabIndex = 10;
            this.bAumentarEscalaX2.UseVisualStyleBackColor = true;
            this.bAumentarEscalaX2.Click += new System.EventHandler(this.bMudarEscalas_Click);
            // 
            // bDiminuirEscalaX2
            // 
            this.bDiminuirEscalaX2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.bDiminuirEscalaX2.BackgroundImage = global::SELLENO.Properties.Resources.DiminuirX;
            this.bDiminuirEscalaX2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bDiminuirEscalaX2.Location = new System.Drawing.Point(107, 2);
            this.bDiminuirEscalaX2.Name = "bDiminuirEscalaX2";
            this.bDiminuirEscalaX2.Size = new System.Drawing.Size(20, 17);
            this.bDiminuirEscalaX2.TabIndex = 11;
            this.bDiminuirEscalaX2.UseVisualStyleBackColor = true;
            this.bDiminuirEscalaX2.Click += new System.EventHandler(this.bMudarEscalas_Click);
            // 
            // bAumentarEscalaY2
            // 
            this.bAumentarEscalaY2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.bAumentarEscalaY2.BackgroundImage = global::SELLENO.Properties.Resources.AumentarY;
            this.bAumentarEscalaY2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bAumentarEscalaY2.Location = new System.Drawing.Point(3, 2);
            this.bAumentarEscalaY2.Name = "bAumentarEscalaY2";
            this.bAumentarEscalaY2.Size = new System.Drawing.Size(20, 17);
            this.bAumentarEscalaY2.TabIndex = 8;
            this.bAumentarEscalaY2.UseVisualStyleBackColor = true;
            this.bAumentarEscalaY2.Click += new System.EventHandler(this.bMudarEscalas_Click);
            // 
            // bDiminuirEscalaY2
            // 
            this.bDiminuirEscalaY2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.bDiminuirEscalaY2.BackgroundImage = global::SELLENO.Properties.Resources.DiminuirY;
            this.bDiminuirEscalaY2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bDiminuirEscalaY2.Location = new System.Drawing.Point(23, 2);
            this.bDiminuirEscalaY2.Name = "bDiminuirEscalaY2";
            this.bDiminuirEscalaY2.Size = new System.Drawing.Size(20, 17);
            this.bDiminuirEscalaY2.TabIndex = 9;
            this.bDiminuirEscalaY2.UseVisualStyleBackColor = true;
            this.bDiminuirEscalaY2.Click += new System.EventHandler(this.bMudarEscalas_Click);
            // 
            // lTempoAquisicao
            // 
            this.lTempoAquisicao.AutoSize = true;
            this.lTempoAquisicao.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTempoAquisicao.Location = new System.Drawing.Point(154, 5);
            this.lTempoAquisicao.Name = "lTempoAquisicao";
            this.lTempoAquisicao.Size = new System.Drawing.Size(19, 9);
            this.lTempoAquisicao.TabIndex = 7;
            this.lTempoAquisicao.Text = "0,00";
            // 
            // lValorAquisicao
            // 
            this.lValorAquisicao.AutoSize = true;
            this.lValorAquisicao.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lValorAquisicao.Location = new System.Drawing.Point(50, 5);
            this.lValorAquisicao.Name = "lValorAquisicao";
            this.lValorAquisicao.Size = new System.Drawing.Size(19, 9);
            this.lValorAquisicao.TabIndex = 6;
            this.lValorAquisicao.Text = "0,00";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bAumentarEscalaY2);
            this.panel1.Controls.Add(this.hScrollBar1);
            this.panel1.Controls.Add(this.bDiminuirEscalaY2);
            this.panel1.Controls.Add(this.lTempoAquisicao);
            this.panel1.Controls.Add(this.bAumentarEscalaX2);
            this.panel1.Controls.Add(this.lValorAquisicao);
            this.panel1.Controls.Add(this.bDiminuirEscalaX2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 426);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(894, 22);
            this.panel1.TabIndex = 12;
            // 
            // frmVisualizarTracado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 470);
            this.Controls.Add(this.curveControl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frmVisualizarTracado";
            this.Text = "Visualização do Traçado";
            this.Shown += new System.EventHandler(this.frmVisualizarTracado_Shown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private XNAPlot.CurveControl curveControl1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton mMarcacoes;
        private System.Windows.Forms.ToolStripButton mSalvarTrecho;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslEstatus;
        private System.Windows.Forms.ToolStripProgressBar tsspProgressao;
        private System.Windows.Forms.HScrollBar hScrollBar1;
        private System.Windows.Forms.Button bAumentarEscalaY2;
        private System.Windows.Forms.Button bDiminuirEscalaY2;
        private System.Windows.Forms.Button bAumentarEscalaX2;
        private System.Windows.Forms.Button bDiminuirEscalaX2;
        private System.Windows.Forms.Label lTempoAquisicao;
        private System.Windows.Forms.Label lValorAquisicao;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripStatusLabel tsslPosicaoMouse;
        private System.Windows.Forms.ToolStripButton mMedia;
        private System.Windows.Forms.ToolStripButton mFiltro;
        private System.Windows.Forms.ToolStripDropDownButton mSelecionar;
        private System.Windows.Forms.ToolStripMenuItem mSSelecionarTrecho;
        private System.Windows.Forms.ToolStripMenuItem mSSelecionarTudo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem mCalcularVonFrey;
        private System.Windows.Forms.ToolStripMenuItem mVFResultados;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton2;
        private System.Windows.Forms.ToolStripMenuItem cmCalcularRepouso;
        private System.Windows.Forms.ToolStripMenuItem cmCalcularMovimento;
        private System.Windows.Forms.ToolStripMenuItem cmResultado;
        private System.Windows.Forms.ToolStripMenuItem mcmPrepararTracado;
        private System.Windows.Forms.ToolStripStatusLabel tsslEstatusGeral;
        private System.Windows.Forms.ToolStripProgressBar tsspProgressaoGeral;
        private System.Windows.Forms.ToolStripDropDownButton mDerivada;
        private System.Windows.Forms.ToolStripMenuItem mDCalcular;
        private System.Windows.Forms.ToolStripMenuItem mdSalvar;
        private System.Windows.Forms.ToolStripMenuItem mCMLimparSinal;
    }
}

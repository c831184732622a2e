namespace SELLENO.Formularios.Aquisicao
{
    partial class frmGripStrainght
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
            this.components = new System.ComponentModel.Container();
            Dundas.Gauges.WinControl.GaugeLabel gaugeLabel1 = new Dundas.Gauges.WinControl.GaugeLabel();
            Dundas.Gauges.WinControl.GaugeLabel gaugeLabel2 = new Dundas.Gauges.WinControl.GaugeLabel();
            Dundas.Gauges.WinControl.LinearGauge linearGauge1 = new Dundas.Gauges.WinControl.LinearGauge();
            Dundas.Gauges.WinControl.LinearPointer linearPointer1 = new Dundas.Gauges.WinControl.LinearPointer();
            Dundas.Gauges.WinControl.LinearPointer linearPointer2 = new Dundas.Gauges.WinControl.LinearPointer();
            Dundas.Gauges.WinControl.LinearScale linearScale1 = new Dundas.Gauges.WinControl.LinearScale();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator1 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator2 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue1 = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.InputValue inputValue2 = new Dundas.Gauges.WinControl.InputValue();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGripStrainght));
            this.gaugeContainer1 = new Dundas.Gauges.WinControl.GaugeContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslEstatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.meuTimer1 = new meuTimer.MeuTimer(this.components);
            this.mfMarcacao = new System.Windows.Forms.ToolStrip();
            this.mfIniciar = new System.Windows.Forms.ToolStripButton();
            this.mfParar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mfGravar = new System.Windows.Forms.ToolStripButton();
            this.mfPausar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mfConexoes = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mfEscalas = new System.Windows.Forms.ToolStripButton();
            this.mfFiltros = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mfAceitar = new System.Windows.Forms.ToolStripButton();
            this.mfResetar = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.bSalvarTabela = new System.Windows.Forms.Button();
            this.tssl2Temp = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeContainer1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.mfMarcacao.SuspendLayout();
            this.SuspendLayout();
            // 
            // gaugeContainer1
            // 
            this.gaugeContainer1.AutoLayout = false;
            this.gaugeContainer1.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            this.gaugeContainer1.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
            this.gaugeContainer1.InternalBackgroundPaint = false;
            gaugeLabel1.BackColor = System.Drawing.Color.Empty;
            gaugeLabel1.BackGradientEndColor = System.Drawing.Color.Empty;
            gaugeLabel1.Location.X = 11F;
            gaugeLabel1.Location.Y = 10F;
            gaugeLabel1.Name = "Label1";
            gaugeLabel1.Parent = "LinearGauges.GalleryGauge";
            gaugeLabel1.Size.Height = 9F;
            gaugeLabel1.Size.Width = 29F;
            gaugeLabel1.Text = "Máx";
            gaugeLabel2.BackColor = System.Drawing.Color.Empty;
            gaugeLabel2.BackGradientEndColor = System.Drawing.Color.Empty;
            gaugeLabel2.Location.X = 7.220336F;
            gaugeLabel2.Location.Y = 85.68907F;
            gaugeLabel2.Name = "Label2";
            gaugeLabel2.Parent = "LinearGauges.GalleryGauge";
            gaugeLabel2.Size.Height = 9F;
            gaugeLabel2.Size.Width = 31F;
            gaugeLabel2.Text = "Valor:";
            this.gaugeContainer1.Labels.Add(gaugeLabel1);
            this.gaugeContainer1.Labels.Add(gaugeLabel2);
            linearGauge1.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            linearGauge1.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Edge;
            linearGauge1.Location.X = 0F;
            linearGauge1.Location.Y = 0.9900981F;
            linearGauge1.Name = "GalleryGauge";
            linearGauge1.Orientation = Dundas.Gauges.WinControl.GaugeOrientation.Vertical;
            linearPointer1.FillGradientEndColor = System.Drawing.Color.Green;
            linearPointer1.Name = "Default";
            linearPointer1.ThermometerBackColor = System.Drawing.Color.Empty;
            linearPointer1.ThermometerBackGradientEndColor = System.Drawing.Color.Empty;
            linearPointer1.ValueSource = "Default";
            linearPointer2.MarkerLength = 30F;
            linearPointer2.MarkerStyle = Dundas.Gauges.WinControl.MarkerStyle.Triangle;
            linearPointer2.Name = "Pointer2";
            linearPointer2.Placement = Dundas.Gauges.WinControl.Placement.Outside;
            linearPointer2.ThermometerBackColor = System.Drawing.Color.Empty;
            linearPointer2.ThermometerBackGradientEndColor = System.Drawing.Color.Empty;
            linearPointer2.ValueSource = "Max";
            linearPointer2.Width = 4F;
            linearGauge1.Pointers.Add(linearPointer1);
            linearGauge1.Pointers.Add(linearPointer2);
            linearScale1.EndMargin = 26F;
            linearScale1.Maximum = 3.5D;
            linearScale1.Name = "Default";
            linearScale1.Position = 55F;
            linearScale1.StartMargin = 24F;
            linearGauge1.Scales.Add(linearScale1);
            linearGauge1.Size.Height = 100F;
            linearGauge1.Size.Width = 100F;
            this.gaugeContainer1.LinearGauges.Add(linearGauge1);
            this.gaugeContainer1.Location = new System.Drawing.Point(9, 54);
            this.gaugeContainer1.Margin = new System.Windows.Forms.Padding(2);
            this.gaugeContainer1.Name = "gaugeContainer1";
            numericIndicator1.Digits = 5;
            numericIndicator1.LedDimColor = System.Drawing.Color.Empty;
            numericIndicator1.Location.X = 34.99999F;
            numericIndicator1.Location.Y = 7F;
            numericIndicator1.Name = "Indicator1";
            numericIndicator1.Parent = "LinearGauges.GalleryGauge";
            numericIndicator1.Size.Height = 12F;
            numericIndicator1.Size.Width = 53F;
            numericIndicator1.ValueSource = "Max";
            numericIndicator2.Digits = 5;
            numericIndicator2.LedDimColor = System.Drawing.Color.Empty;
            numericIndicator2.Location.X = 34.99999F;
            numericIndicator2.Location.Y = 82F;
            numericIndicator2.Name = "NumericIndicator2";
            numericIndicator2.Parent = "LinearGauges.GalleryGauge";
            numericIndicator2.Size.Height = 12F;
            numericIndicator2.Size.Width = 53F;
            numericIndicator2.ValueSource = "Default";
            this.gaugeContainer1.NumericIndicators.Add(numericIndicator1);
            this.gaugeContainer1.NumericIndicators.Add(numericIndicator2);
            this.gaugeContainer1.Size = new System.Drawing.Size(118, 251);
            this.gaugeContainer1.TabIndex = 0;
            inputValue1.Name = "Default";
            inputValue2.Name = "Max";
            this.gaugeContainer1.Values.Add(inputValue1);
            this.gaugeContainer1.Values.Add(inputValue2);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslEstatus,
            this.tssl2Temp});
            this.statusStrip1.Location = new System.Drawing.Point(0, 319);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 10, 0);
            this.statusStrip1.Size = new System.Drawing.Size(571, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsslEstatus
            // 
            this.tsslEstatus.Name = "tsslEstatus";
            this.tsslEstatus.Size = new System.Drawing.Size(411, 17);
            this.tsslEstatus.Spring = true;
            this.tsslEstatus.Text = "toolStripStatusLabel1";
            // 
            // meuTimer1
            // 
            this.meuTimer1.ContarTempo = false;
            this.meuTimer1.Interval = 1;
            this.meuTimer1.Ticked += new meuTimer.MeuTimer.TickHandler(this.meuTimer1_Ticked);
            // 
            // mfMarcacao
            // 
            this.mfMarcacao.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mfIniciar,
            this.mfParar,
            this.toolStripSeparator1,
            this.mfGravar,
            this.mfPausar,
            this.toolStripSeparator2,
            this.mfConexoes,
            this.toolStripSeparator3,
            this.mfEscalas,
            this.mfFiltros,
            this.toolStripSeparator4,
            this.mfAceitar,
            this.mfResetar,
            this.toolStripButton1});
            this.mfMarcacao.Location = new System.Drawing.Point(0, 0);
            this.mfMarcacao.Name = "mfMarcacao";
            this.mfMarcacao.Size = new System.Drawing.Size(571, 54);
            this.mfMarcacao.TabIndex = 2;
            this.mfMarcacao.Text = "toolStrip1";
            // 
            // mfIniciar
            // 
            this.mfIniciar.Enabled = false;
            this.mfIniciar.Image = global::SELLENO.Properties.Resources.Play;
            this.mfIniciar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfIniciar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mfIniciar.Name = "mfIniciar";
            this.mfIniciar.Size = new System.Drawing.Size(43, 51);
            this.mfIniciar.Text = "Iniciar";
            this.mfIniciar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfIniciar.ToolTipText = "Iniciar aquisição";
            this.mfIniciar.Click += new System.EventHandler(this.mfIniciar_Click);
            // 
            // mfParar
            // 
            this.mfParar.Enabled = false;
            this.mfParar.Image = global::SELLENO.Properties.Resources.Stop;
            this.mfParar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfParar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mfParar.Name = "mfParar";
            this.mfParar.Size = new System.Drawing.Size(38, 51);
            this.mfParar.Text = "Parar";
            this.mfParar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfParar.ToolTipText = "Parar aquisição";
            this.mfParar.Click += new System.EventHandler(this.mfParar_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 54);
            // 
            // mfGravar
            // 
            this.mfGravar.Enabled = false;
            this.mfGravar.Image = global::SELLENO.Properties.Resources.Record_Button;
            this.mfGravar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfGravar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mfGravar.Name = "mfGravar";
            this.mfGravar.Size = new System.Drawing.Size(45, 51);
            this.mfGravar.Text = "Gravar";
            this.mfGravar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfGravar.ToolTipText = "Gravar todos";
            this.mfGravar.Click += new System.EventHandler(this.mfGravar_Click);
            // 
            // mfPausar
            // 
            this.mfPausar.Enabled = false;
            this.mfPausar.Image = global::SELLENO.Properties.Resources.Pause;
            this.mfPausar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfPausar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mfPausar.Name = "mfPausar";
            this.mfPausar.Size = new System.Drawing.Size(46, 51);
            this.mfPausar.Text = "Pausar";
            this.mfPausar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfPausar.ToolTipText = "Pausar todos";
            this.mfPausar.Click += new System.EventHandler(this.mfPausar_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 54);
            // 
            // mfConexoes
            // 
            this.mfConexoes.Image = global::SELLENO.Properties.Resources.Red_Ball;
            this.mfConexoes.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfConexoes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mfConexoes.Name = "mfConexoes";
            this.mfConexoes.Size = new System.Drawing.Size(97, 51);
            this.mfConexoes.Text = "Status Conexões";
            this.mfConexoes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfConexoes.Click += new System.EventHandler(this.mfConexoes_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 54);
            // 
            // mfEscalas
            // 
            this.mfEscalas.Enabled = false;
            this.mfEscalas.Image = ((System.Drawing.Image)(resources.GetObject("mfEscalas.Image")));
            this.mfEscalas.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfEscalas.ImageTransparentColor = System.Drawing.Color.White;
            this.mfEscalas.Name = "mfEscalas";
            this.mfEscalas.Size = new System.Drawing.Size(48, 51);
            this.mfEscalas.Text = "Escalas";
            this.mfEscalas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfEscalas.Click += new System.EventHandler(this.mfEscalas_Click);
            // 
            // mfFiltros
            // 
            this.mfFiltros.Enabled = false;
            this.mfFiltros.Image = global::SELLENO.Properties.Resources.IconeFiltroGrande;
            this.mfFiltros.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfFiltros.ImageTransparentColor = System.Drawing.Color.White;
            this.mfFiltros.Name = "mfFiltros";
            this.mfFiltros.Size = new System.Drawing.Size(43, 51);
            this.mfFiltros.Text = "Filtros";
            this.mfFiltros.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfFiltros.Click += new System.EventHandler(this.mfFiltros_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 54);
            // 
            // mfAceitar
            // 
            this.mfAceitar.Enabled = false;
            this.mfAceitar.Image = global::SELLENO.Properties.Resources.Accept_icon;
            this.mfAceitar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfAceitar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mfAceitar.Name = "mfAceitar";
            this.mfAceitar.Size = new System.Drawing.Size(48, 51);
            this.mfAceitar.Text = "Aceitar";
            this.mfAceitar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfAceitar.ToolTipText = "Aceita os valores";
            this.mfAceitar.Click += new System.EventHandler(this.mfAceitar_Click);
            // 
            // mfResetar
            // 
            this.mfResetar.Enabled = false;
            this.mfResetar.Image = global::SELLENO.Properties.Resources.Button_Refresh_icon;
            this.mfResetar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfResetar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mfResetar.Name = "mfResetar";
            this.mfResetar.Size = new System.Drawing.Size(49, 51);
            this.mfResetar.Text = "Resetar";
            this.mfResetar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfResetar.ToolTipText = "Reseta os valores";
            this.mfResetar.Click += new System.EventHandler(this.mfResetar_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::SELLENO.Properties.Resources.CheckList;
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(68, 51);
            this.toolStripButton1.Text = "Marcações";
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.BackColor = System.Drawing.SystemColors.Window;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView1.FullRowSelect = true;
            this.listView1.LabelWrap = false;
            this.listView1.Location = new System.Drawing.Point(131, 54);
            this.listView1.Margin = new System.Windows.Forms.Padding(2);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(429, 228);
            this.listView1.TabIndex = 3;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Tempo";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Texto";
            this.columnHeader2.Width = 234;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Máxima";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader3.Width = 99;
            // 
            // bSalvarTabela
            // 
            this.bSalvarTabela.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bSalvarTabela.Location = new System.Drawing.Point(131, 287);
            this.bSalvarTabela.Margin = new System.Windows.Forms.Padding(2);
            this.bSalvarTabela.Name = "bSalvarTabela";
            this.bSalvarTabela.Size = new System.Drawing.Size(83, 19);
            this.bSalvarTabela.TabIndex = 4;
            this.bSalvarTabela.Text = "Salvar Tabela";
            this.bSalvarTabela.UseVisualStyleBackColor = true;
            this.bSalvarTabela.Click += new System.EventHandler(this.bSalvarTabela_Click);
            // 
            // tssl2Temp
            // 
            this.tssl2Temp.Name = "tssl2Temp";
            this.tssl2Temp.Size = new System.Drawing.Size(118, 17);
            this.tssl2Temp.Text = "toolStripStatusLabel1";
            // 
            // frmGripStrainght
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 341);
            this.Controls.Add(this.bSalvarTabela);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.mfMarcacao);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.gaugeContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGripStrainght";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Aquisição";
            this.Shown += new System.EventHandler(this.frmGripStrainght_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGripStrainght_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmGripStrainght_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gaugeContainer1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.mfMarcacao.ResumeLayout(false);
            this.mfMarcacao.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Dundas.Gauges.WinControl.GaugeContainer gaugeContainer1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslEstatus;
        private meuTimer.MeuTimer meuTimer1;
        private System.Windows.Forms.ToolStrip mfMarcacao;
        private System.Windows.Forms.ToolStripButton mfIniciar;
        private System.Windows.Forms.ToolStripButton mfParar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton mfGravar;
        private System.Windows.Forms.ToolStripButton mfPausar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton mfConexoes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton mfEscalas;
        private System.Windows.Forms.ToolStripButton mfFiltros;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton mfResetar;
        private System.Windows.Forms.ToolStripButton mfAceitar;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.Button bSalvarTabela;
        private System.Windows.Forms.ToolStripStatusLabel tssl2Temp;
    }
}

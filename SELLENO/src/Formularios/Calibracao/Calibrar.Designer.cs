namespace SELLENO.Formularios.Calibracao
{
    internal partial class Calibrar
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.sEstatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.nudSensibilidade = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.bAjustar = new System.Windows.Forms.Button();
            this.nudRange = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.bCancelar = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.meuTimer1 = new meuTimer.MeuTimer(this.components);
            this.bResetar = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.mfStatusConexao = new System.Windows.Forms.ToolStripButton();
            this.mfFiltros = new System.Windows.Forms.ToolStripButton();
            this.calibrar8 = new SELLENO.Controles.Calibracao.Calibrar();
            this.calibrar4 = new SELLENO.Controles.Calibracao.Calibrar();
            this.calibrar7 = new SELLENO.Controles.Calibracao.Calibrar();
            this.calibrar3 = new SELLENO.Controles.Calibracao.Calibrar();
            this.calibrar6 = new SELLENO.Controles.Calibracao.Calibrar();
            this.calibrar2 = new SELLENO.Controles.Calibracao.Calibrar();
            this.calibrar5 = new SELLENO.Controles.Calibracao.Calibrar();
            this.calibrar1 = new SELLENO.Controles.Calibracao.Calibrar();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSensibilidade)).BeginInit();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRange)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.calibrar1);
            this.groupBox1.Enabled = false;
            this.groupBox1.Location = new System.Drawing.Point(16, 78);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(188, 258);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Não utilizado";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.calibrar2);
            this.groupBox2.Enabled = false;
            this.groupBox2.Location = new System.Drawing.Point(212, 78);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(188, 258);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Não utilizado";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.calibrar3);
            this.groupBox3.Enabled = false;
            this.groupBox3.Location = new System.Drawing.Point(408, 78);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox3.Size = new System.Drawing.Size(188, 258);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Não utilizado";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.calibrar4);
            this.groupBox4.Enabled = false;
            this.groupBox4.Location = new System.Drawing.Point(604, 78);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox4.Size = new System.Drawing.Size(188, 258);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Não utilizado";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.calibrar5);
            this.groupBox5.Enabled = false;
            this.groupBox5.Location = new System.Drawing.Point(16, 343);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox5.Size = new System.Drawing.Size(188, 258);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Não utilizado";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.calibrar6);
            this.groupBox6.Enabled = false;
            this.groupBox6.Location = new System.Drawing.Point(212, 343);
            this.groupBox6.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox6.Size = new System.Drawing.Size(188, 258);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Não utilizado";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.calibrar7);
            this.groupBox7.Enabled = false;
            this.groupBox7.Location = new System.Drawing.Point(408, 343);
            this.groupBox7.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox7.Size = new System.Drawing.Size(188, 258);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Não utilizado";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.calibrar8);
            this.groupBox8.Enabled = false;
            this.groupBox8.Location = new System.Drawing.Point(604, 343);
            this.groupBox8.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox8.Size = new System.Drawing.Size(188, 258);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Não utilizado";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sEstatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 670);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(807, 25);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // sEstatus
            // 
            this.sEstatus.Name = "sEstatus";
            this.sEstatus.Size = new System.Drawing.Size(787, 20);
            this.sEstatus.Spring = true;
            this.sEstatus.Text = "toolStripStatusLabel1";
            // 
            // nudSensibilidade
            // 
            this.nudSensibilidade.DecimalPlaces = 2;
            this.nudSensibilidade.Location = new System.Drawing.Point(105, 27);
            this.nudSensibilidade.Margin = new System.Windows.Forms.Padding(4);
            this.nudSensibilidade.Name = "nudSensibilidade";
            this.nudSensibilidade.Size = new System.Drawing.Size(76, 22);
            this.nudSensibilidade.TabIndex = 2;
            this.nudSensibilidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudSensibilidade.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 30);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 17);
            this.label1.TabIndex = 3;
            this.label1.Text = "Sensibilidade:";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.bAjustar);
            this.groupBox9.Controls.Add(this.nudRange);
            this.groupBox9.Controls.Add(this.label2);
            this.groupBox9.Controls.Add(this.label1);
            this.groupBox9.Controls.Add(this.nudSensibilidade);
            this.groupBox9.Location = new System.Drawing.Point(16, 609);
            this.groupBox9.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox9.Size = new System.Drawing.Size(409, 60);
            this.groupBox9.TabIndex = 4;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Ajuste";
            // 
            // bAjustar
            // 
            this.bAjustar.Location = new System.Drawing.Point(327, 23);
            this.bAjustar.Margin = new System.Windows.Forms.Padding(4);
            this.bAjustar.Name = "bAjustar";
            this.bAjustar.Size = new System.Drawing.Size(75, 28);
            this.bAjustar.TabIndex = 5;
            this.bAjustar.Text = "Ajustar";
            this.bAjustar.UseVisualStyleBackColor = true;
            this.bAjustar.Click += new System.EventHandler(this.bAjustar_Click);
            // 
            // nudRange
            // 
            this.nudRange.DecimalPlaces = 2;
            this.nudRange.Location = new System.Drawing.Point(253, 27);
            this.nudRange.Margin = new System.Windows.Forms.Padding(4);
            this.nudRange.Name = "nudRange";
            this.nudRange.Size = new System.Drawing.Size(65, 22);
            this.nudRange.TabIndex = 5;
            this.nudRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudRange.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(189, 30);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 17);
            this.label2.TabIndex = 4;
            this.label2.Text = "Range:";
            // 
            // bCancelar
            // 
            this.bCancelar.Location = new System.Drawing.Point(705, 634);
            this.bCancelar.Margin = new System.Windows.Forms.Padding(4);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(85, 28);
            this.bCancelar.TabIndex = 5;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            this.bCancelar.Click += new System.EventHandler(this.bCancelar_Click);
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(612, 634);
            this.bOK.Margin = new System.Windows.Forms.Padding(4);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(85, 28);
            this.bOK.TabIndex = 6;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // meuTimer1
            // 
            this.meuTimer1.ContarTempo = false;
            this.meuTimer1.Interval = 100;
            this.meuTimer1.Ticked += new meuTimer.MeuTimer.TickHandler(this.meuTimer1_Ticked);
            // 
            // bResetar
            // 
            this.bResetar.Location = new System.Drawing.Point(455, 634);
            this.bResetar.Margin = new System.Windows.Forms.Padding(4);
            this.bResetar.Name = "bResetar";
            this.bResetar.Size = new System.Drawing.Size(149, 28);
            this.bResetar.TabIndex = 7;
            this.bResetar.Text = "Resetar Calibrações";
            this.bResetar.UseVisualStyleBackColor = true;
            this.bResetar.Click += new System.EventHandler(this.bResetar_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mfStatusConexao,
            this.mfFiltros});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(807, 59);
            this.toolStrip1.TabIndex = 8;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // mfStatusConexao
            // 
            this.mfStatusConexao.Image = global::SELLENO.Properties.Resources.Red_Ball;
            this.mfStatusConexao.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfStatusConexao.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mfStatusConexao.Name = "mfStatusConexao";
            this.mfStatusConexao.Size = new System.Drawing.Size(121, 56);
            this.mfStatusConexao.Text = "Status Conexões";
            this.mfStatusConexao.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfStatusConexao.Click += new System.EventHandler(this.mfStatusConexao_Click);
            // 
            // mfFiltros
            // 
            this.mfFiltros.Image = global::SELLENO.Properties.Resources.IconeFiltroGrande;
            this.mfFiltros.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mfFiltros.ImageTransparentColor = System.Drawing.Color.White;
            this.mfFiltros.Name = "mfFiltros";
            this.mfFiltros.Size = new System.Drawing.Size(53, 56);
            this.mfFiltros.Text = "Filtros";
            this.mfFiltros.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mfFiltros.Click += new System.EventHandler(this.mfFiltros_Click);
            // 
            // calibrar8
            // 
            this.calibrar8.Canal = 0;
            this.calibrar8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrar8.FatorGanho = 0F;
            this.calibrar8.Interface = null;
            this.calibrar8.Location = new System.Drawing.Point(4, 19);
            this.calibrar8.Margin = new System.Windows.Forms.Padding(5);
            this.calibrar8.Name = "calibrar8";
            this.calibrar8.PesoUtilizado = 0F;
            this.calibrar8.Range = 0.05F;
            this.calibrar8.Sensibilidade = 0.1F;
            this.calibrar8.Size = new System.Drawing.Size(180, 235);
            this.calibrar8.TabIndex = 5;
            this.calibrar8.Unidade = "";
            this.calibrar8.ValorEmVolts = 0F;
            this.calibrar8.ValorPonteiro = -10F;
            this.calibrar8.ValorZeroEmVolts = 0F;
            this.calibrar8.VisualizacaoNova = true;
            this.calibrar8.onAplicarValoresCalibracao += new SELLENO.Controles.Calibracao.Calibrar.d_Valores(this.calibrar1_onAplicarValoresCalibracao);
            // 
            // calibrar4
            // 
            this.calibrar4.Canal = 0;
            this.calibrar4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrar4.FatorGanho = 0F;
            this.calibrar4.Interface = null;
            this.calibrar4.Location = new System.Drawing.Point(4, 19);
            this.calibrar4.Margin = new System.Windows.Forms.Padding(5);
            this.calibrar4.Name = "calibrar4";
            this.calibrar4.PesoUtilizado = 0F;
            this.calibrar4.Range = 0.05F;
            this.calibrar4.Sensibilidade = 0.1F;
            this.calibrar4.Size = new System.Drawing.Size(180, 235);
            this.calibrar4.TabIndex = 5;
            this.calibrar4.Unidade = "";
            this.calibrar4.ValorEmVolts = 0F;
            this.calibrar4.ValorPonteiro = -10F;
            this.calibrar4.ValorZeroEmVolts = 0F;
            this.calibrar4.VisualizacaoNova = true;
            this.calibrar4.onAplicarValoresCalibracao += new SELLENO.Controles.Calibracao.Calibrar.d_Valores(this.calibrar1_onAplicarValoresCalibracao);
            // 
            // calibrar7
            // 
            this.calibrar7.Canal = 0;
            this.calibrar7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrar7.FatorGanho = 0F;
            this.calibrar7.Interface = null;
            this.calibrar7.Location = new System.Drawing.Point(4, 19);
            this.calibrar7.Margin = new System.Windows.Forms.Padding(5);
            this.calibrar7.Name = "calibrar7";
            this.calibrar7.PesoUtilizado = 0F;
            this.calibrar7.Range = 0.05F;
            this.calibrar7.Sensibilidade = 0.1F;
            this.calibrar7.Size = new System.Drawing.Size(180, 235);
            this.calibrar7.TabIndex = 5;
            this.calibrar7.Unidade = "";
            this.calibrar7.ValorEmVolts = 0F;
            this.calibrar7.ValorPonteiro = -10F;
            this.calibrar7.ValorZeroEmVolts = 0F;
            this.calibrar7.VisualizacaoNova = true;
            this.calibrar7.onAplicarValoresCalibracao += new SELLENO.Controles.Calibracao.Calibrar.d_Valores(this.calibrar1_onAplicarValoresCalibracao);
            // 
            // calibrar3
            // 
            this.calibrar3.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.calibrar3.Canal = 0;
            this.calibrar3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrar3.FatorGanho = 0F;
            this.calibrar3.Interface = null;
            this.calibrar3.Location = new System.Drawing.Point(4, 19);
            this.calibrar3.Margin = new System.Windows.Forms.Padding(5);
            this.calibrar3.Name = "calibrar3";
            this.calibrar3.PesoUtilizado = 0F;
            this.calibrar3.Range = 0.05F;
            this.calibrar3.Sensibilidade = 0.1F;
            this.calibrar3.Size = new System.Drawing.Size(180, 235);
            this.calibrar3.TabIndex = 5;
            this.calibrar3.Unidade = "";
            this.calibrar3.ValorEmVolts = 0F;
            this.calibrar3.ValorPonteiro = -10F;
            this.calibrar3.ValorZeroEmVolts = 0F;
            this.calibrar3.VisualizacaoNova = true;
            this.calibrar3.onAplicarValoresCalibracao += new SELLENO.Controles.Calibracao.Calibrar.d_Valores(this.calibrar1_onAplicarValoresCalibracao);
            // 
            // calibrar6
            // 
            this.calibrar6.Canal = 0;
            this.calibrar6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrar6.FatorGanho = 0F;
            this.calibrar6.Interface = null;
            this.calibrar6.Location = new System.Drawing.Point(4, 19);
            this.calibrar6.Margin = new System.Windows.Forms.Padding(5);
            this.calibrar6.Name = "calibrar6";
            this.calibrar6.PesoUtilizado = 0F;
            this.calibrar6.Range = 0.05F;
            this.calibrar6.Sensibilidade = 0.1F;
            this.calibrar6.Size = new System.Drawing.Size(180, 235);
            this.calibrar6.TabIndex = 5;
            this.calibrar6.Unidade = "";
            this.calibrar6.ValorEmVolts = 0F;
            this.calibrar6.ValorPonteiro = -10F;
            this.calibrar6.ValorZeroEmVolts = 0F;
            this.calibrar6.VisualizacaoNova = true;
            this.calibrar6.onAplicarValoresCalibracao += new SELLENO.Controles.Calibracao.Calibrar.d_Valores(this.calibrar1_onAplicarValoresCalibracao);
            // 
            // calibrar2
            // 
            this.calibrar2.Canal = 0;
            this.calibrar2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrar2.FatorGanho = 0F;
            this.calibrar2.Interface = null;
            this.calibrar2.Location = new System.Drawing.Point(4, 19);
            this.calibrar2.Margin = new System.Windows.Forms.Padding(5);
            this.calibrar2.Name = "calibrar2";
            this.calibrar2.PesoUtilizado = 0F;
            this.calibrar2.Range = 0.05F;
            this.calibrar2.Sensibilidade = 0.1F;
            this.calibrar2.Size = new System.Drawing.Size(180, 235);
            this.calibrar2.TabIndex = 5;
            this.calibrar2.Unidade = "";
            this.calibrar2.ValorEmVolts = 0F;
            this.calibrar2.ValorPonteiro = -10F;
            this.calibrar2.ValorZeroEmVolts = 0F;
            this.calibrar2.VisualizacaoNova = true;
            this.calibrar2.onAplicarValoresCalibracao += new SELLENO.Controles.Calibracao.Calibrar.d_Valores(this.calibrar1_onAplicarValoresCalibracao);
            // 
            // calibrar5
            // 
            this.calibrar5.Canal = 0;
            this.calibrar5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrar5.FatorGanho = 0F;
            this.calibrar5.Interface = null;
            this.calibrar5.Location = new System.Drawing.Point(4, 19);
            this.calibrar5.Margin = new System.Windows.Forms.Padding(5);
            this.calibrar5.Name = "calibrar5";
            this.calibrar5.PesoUtilizado = 0F;
            this.calibrar5.Range = 0.05F;
            this.calibrar5.Sensibilidade = 0.1F;
            this.calibrar5.Size = new System.Drawing.Size(180, 235);
            this.calibrar5.TabIndex = 5;
            this.calibrar5.Unidade = "";
            this.calibrar5.ValorEmVolts = 0F;
            this.calibrar5.ValorPonteiro = -10F;
            this.calibrar5.ValorZeroEmVolts = 0F;
            this.calibrar5.VisualizacaoNova = true;
            this.calibrar5.onAplicarValoresCalibracao += new SELLENO.Controles.Calibracao.Calibrar.d_Valores(this.calibrar1_onAplicarValoresCalibracao);
            // 
            // calibrar1
            // 
            this.calibrar1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.calibrar1.Canal = 0;
            this.calibrar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrar1.FatorGanho = 0F;
            this.calibrar1.Interface = null;
            this.calibrar1.Location = new System.Drawing.Point(4, 19);
            this.calibrar1.Margin = new System.Windows.Forms.Padding(5);
            this.calibrar1.Name = "calibrar1";
            this.calibrar1.PesoUtilizado = 0F;
            this.calibrar1.Range = 0.05F;
            this.calibrar1.Sensibilidade = 0.1F;
            this.calibrar1.Size = new System.Drawing.Size(180, 235);
            this.calibrar1.TabIndex = 5;
            this.calibrar1.Unidade = "";
            this.calibrar1.ValorEmVolts = 0F;
            this.calibrar1.ValorPonteiro = -10F;
            this.calibrar1.ValorZeroEmVolts = 0F;
            this.calibrar1.VisualizacaoNova = true;
            this.calibrar1.onAplicarValoresCalibracao += new SELLENO.Controles.Calibracao.Calibrar.d_Valores(this.calibrar1_onAplicarValoresCalibracao);
            this.calibrar1.onAplicarCalibracao += new SELLENO.Controles.Calibracao.Calibrar.d_AplicarCalibracao(this.calibrar1_onAplicarCalibracao);
            // 
            // Calibrar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(807, 695);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.bResetar);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancelar);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Calibrar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Calibrar";
            this.Shown += new System.EventHandler(this.Calibrar_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Calibrar_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSensibilidade)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRange)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private SELLENO.Controles.Calibracao.Calibrar calibrar1;
        private System.Windows.Forms.GroupBox groupBox2;
        private SELLENO.Controles.Calibracao.Calibrar calibrar2;
        private System.Windows.Forms.GroupBox groupBox3;
        private SELLENO.Controles.Calibracao.Calibrar calibrar3;
        private System.Windows.Forms.GroupBox groupBox4;
        private SELLENO.Controles.Calibracao.Calibrar calibrar4;
        private System.Windows.Forms.GroupBox groupBox5;
        private SELLENO.Controles.Calibracao.Calibrar calibrar5;
        private System.Windows.Forms.GroupBox groupBox6;
        private SELLENO.Controles.Calibracao.Calibrar calibrar6;
        private System.Windows.Forms.GroupBox groupBox7;
        private SELLENO.Controles.Calibracao.Calibrar calibrar7;
        private System.Windows.Forms.GroupBox groupBox8;
        private SELLENO.Controles.Calibracao.Calibrar calibrar8;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel sEstatus;
        private System.Windows.Forms.NumericUpDown nudSensibilidade;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.NumericUpDown nudRange;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button bAjustar;
        private System.Windows.Forms.Button bCancelar;
        private System.Windows.Forms.Button bOK;
        private meuTimer.MeuTimer meuTimer1;
        private System.Windows.Forms.Button bResetar;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton mfStatusConexao;
        private System.Windows.Forms.ToolStripButton mfFiltros;
    }
}

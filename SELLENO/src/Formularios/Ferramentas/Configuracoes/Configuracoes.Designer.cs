namespace SELLENO.Formularios.Ferramentas.Configuracoes
{
    partial class Configuracoes
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Cria os controles declarados em Configuracoes.cs, dispõe as guias e as listas e liga os
        /// eventos aos seus tratadores.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tbPlotagem = new System.Windows.Forms.TabPage();
            this.lista1 = new Lista.ctrlLista();
            this.coluna1 = new Lista.ctrlCelulaColuna();
            this.coluna2 = new Lista.ctrlCelulaColuna();
            this.coluna3 = new Lista.ctrlCelulaColuna();
            this.coluna4 = new Lista.ctrlCelulaColuna();
            this.coluna5 = new Lista.ctrlCelulaColuna();
            this.coluna6 = new Lista.ctrlCelulaColuna();
            this.coluna7 = new Lista.ctrlCelulaColuna();
            this.coluna8 = new Lista.ctrlCelulaColuna();
            this.bLimpar = new System.Windows.Forms.Button();
            this.tbEntradas = new System.Windows.Forms.TabPage();
            this.lvListaInterfaces = new Lista.ctrlLista();
            this.coluna9 = new Lista.ctrlCelulaColuna();
            this.coluna10 = new Lista.ctrlCelulaColuna();
            this.coluna11 = new Lista.ctrlCelulaColuna();
            this.coluna12 = new Lista.ctrlCelulaColuna();
            this.coluna13 = new Lista.ctrlCelulaColuna();
            this.coluna14 = new Lista.ctrlCelulaColuna();
            this.coluna15 = new Lista.ctrlCelulaColuna();
            this.coluna16 = new Lista.ctrlCelulaColuna();
            this.coluna17 = new Lista.ctrlCelulaColuna();
            this.coluna18 = new Lista.ctrlCelulaColuna();
            this.cmsInterfaces = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cms_ICriarPlotagem = new System.Windows.Forms.ToolStripMenuItem();
            this.gbConfiguracao = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cInterface = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cModelo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cComunicacao = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cBaudrate = new System.Windows.Forms.ComboBox();
            this.bSetarManual = new System.Windows.Forms.Button();
            this.bSetarAutomatico = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lampada1 = new SELLENO.Controles.Lampada();
            this.label5 = new System.Windows.Forms.Label();
            this.lampada2 = new SELLENO.Controles.Lampada();
            this.label6 = new System.Windows.Forms.Label();
            this.lampada3 = new SELLENO.Controles.Lampada();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lampada4 = new SELLENO.Controles.Lampada();
            this.label8 = new System.Windows.Forms.Label();
            this.lampada5 = new SELLENO.Controles.Lampada();
            this.label9 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.bGerarConfiguracoes = new System.Windows.Forms.Button();
            this.tbpgGerais = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbPlacaVideo = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.nudMemoriaVideo = new System.Windows.Forms.NumericUpDown();
            this.chkAceleracaoSoftware = new System.Windows.Forms.CheckBox();
            this.chkVonFrey = new System.Windows.Forms.CheckBox();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancelar = new System.Windows.Forms.Button();
            this.bTick = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.sEstatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1.SuspendLayout();
            this.tbPlotagem.SuspendLayout();
            this.tbEntradas.SuspendLayout();
            this.cmsInterfaces.SuspendLayout();
            this.gbConfiguracao.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tbpgGerais.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMemoriaVideo)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tbPlotagem);
            this.tabControl1.Controls.Add(this.tbEntradas);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tbpgGerais);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(936, 470);
            this.tabControl1.TabIndex = 0;
            // 
            // tbPlotagem
            // 
            this.tbPlotagem.Controls.Add(this.lista1);
            this.tbPlotagem.Controls.Add(this.bLimpar);
            this.tbPlotagem.Location = new System.Drawing.Point(4, 22);
            this.tbPlotagem.Name = "tbPlotagem";
            this.tbPlotagem.Padding = new System.Windows.Forms.Padding(3);
            this.tbPlotagem.Size = new System.Drawing.Size(928, 444);
            this.tbPlotagem.TabIndex = 0;
            this.tbPlotagem.Text = "Plotagem";
            this.tbPlotagem.UseVisualStyleBackColor = true;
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
            this.lista1.Colunas.Add(this.coluna4);
            this.lista1.Colunas.Add(this.coluna5);
            this.lista1.Colunas.Add(this.coluna6);
            this.lista1.Colunas.Add(this.coluna7);
            this.lista1.Colunas.Add(this.coluna8);
            this.lista1.Location = new System.Drawing.Point(6, 6);
            this.lista1.Name = "lista1";
            this.lista1.Size = new System.Drawing.Size(916, 396);
            this.lista1.TabIndex = 0;
            this.lista1.onItemSelected += new Lista.clListaUsoGeral.d_ListaItemSelecionado(this.lista1_onItemSelected);
            // 
            // coluna1
            // 
            this.coluna1.Name = "coluna1";
            this.coluna1.Size = new System.Drawing.Size(30, 25);
            this.coluna1.Text = "";
            this.coluna1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // coluna2
            // 
            this.coluna2.Name = "coluna2";
            this.coluna2.Size = new System.Drawing.Size(100, 25);
            this.coluna2.Text = "Gráfico";
            this.coluna2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coluna3
            // 
            this.coluna3.Name = "coluna3";
            this.coluna3.Size = new System.Drawing.Size(140, 25);
            this.coluna3.Text = "Origem";
            this.coluna3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coluna4
            // 
            this.coluna4.Name = "coluna4";
            this.coluna4.Size = new System.Drawing.Size(140, 25);
            this.coluna4.Text = "Canal";
            this.coluna4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coluna5
            // 
            this.coluna5.Name = "coluna5";
            this.coluna5.Size = new System.Drawing.Size(120, 25);
            this.coluna5.Text = "Cálculo";
            this.coluna5.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coluna6
            // 
            this.coluna6.Name = "coluna6";
            this.coluna6.Size = new System.Drawing.Size(110, 25);
            this.coluna6.Text = "Taxa";
            this.coluna6.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coluna7
            // 
            this.coluna7.Name = "coluna7";
            this.coluna7.Size = new System.Drawing.Size(130, 25);
            this.coluna7.Text = "Filtro";
            this.coluna7.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coluna8
            // 
            this.coluna8.Name = "coluna8";
            this.coluna8.Size = new System.Drawing.Size(90, 25);
            this.coluna8.Text = "Unidade";
            this.coluna8.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // bLimpar
            // 
            this.bLimpar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bLimpar.Location = new System.Drawing.Point(6, 410);
            this.bLimpar.Name = "bLimpar";
            this.bLimpar.Size = new System.Drawing.Size(100, 25);
            this.bLimpar.TabIndex = 1;
            this.bLimpar.Text = "Limpar";
            this.bLimpar.UseVisualStyleBackColor = true;
            this.bLimpar.Click += new System.EventHandler(this.bLimpar_Click);
            // 
            // tbEntradas
            // 
            this.tbEntradas.Controls.Add(this.lvListaInterfaces);
            this.tbEntradas.Controls.Add(this.gbConfiguracao);
            this.tbEntradas.Controls.Add(this.groupBox2);
            this.tbEntradas.Controls.Add(this.groupBox3);
            this.tbEntradas.Location = new System.Drawing.Point(4, 22);
            this.tbEntradas.Name = "tbEntradas";
            this.tbEntradas.Padding = new System.Windows.Forms.Padding(3);
            this.tbEntradas.Size = new System.Drawing.Size(928, 444);
            this.tbEntradas.TabIndex = 1;
            this.tbEntradas.Text = "Entradas";
            this.tbEntradas.UseVisualStyleBackColor = true;
            // 
            // lvListaInterfaces
            // 
            this.lvListaInterfaces.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvListaInterfaces.BackColor = System.Drawing.Color.White;
            this.lvListaInterfaces.CheckBox = false;
            this.lvListaInterfaces.Colunas.Add(this.coluna9);
            this.lvListaInterfaces.Colunas.Add(this.coluna10);
            this.lvListaInterfaces.Colunas.Add(this.coluna11);
            this.lvListaInterfaces.Colunas.Add(this.coluna12);
            this.lvListaInterfaces.Colunas.Add(this.coluna13);
            this.lvListaInterfaces.Colunas.Add(this.coluna14);
            this.lvListaInterfaces.Colunas.Add(this.coluna15);
            this.lvListaInterfaces.Colunas.Add(this.coluna16);
            this.lvListaInterfaces.Colunas.Add(this.coluna17);
            this.lvListaInterfaces.Colunas.Add(this.coluna18);
            this.lvListaInterfaces.ContextMenuStrip = this.cmsInterfaces;
            this.lvListaInterfaces.Location = new System.Drawing.Point(6, 6);
            this.lvListaInterfaces.Name = "lvListaInterfaces";
            this.lvListaInterfaces.Size = new System.Drawing.Size(916, 256);
            this.lvListaInterfaces.TabIndex = 0;
            this.lvListaInterfaces.onItemSelected += new Lista.clListaUsoGeral.d_ListaItemSelecionado((sender, e) => this.lvListaInterfaces_ItemSelected(sender));
            this.lvListaInterfaces.onItemSelected += new Lista.clListaUsoGeral.d_ListaItemSelecionado(this.lvListaInterfaces_onItemSelected);
            this.lvListaInterfaces.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvListaInterfaces_MouseDown);
            // 
            // coluna9
            // 
            this.coluna9.Name = "coluna9";
            this.coluna9.Size = new System.Drawing.Size(50, 25);
            this.coluna9.Text = "Status";
            this.coluna9.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // coluna10
            // 
            this.coluna10.Name = "coluna10";
            this.coluna10.Size = new System.Drawing.Size(110, 25);
            this.coluna10.Text = "Interface";
            this.coluna10.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coluna11
            // 
            this.coluna11.Name = "coluna11";
            this.coluna11.Size = new System.Drawing.Size(100, 25);
            this.coluna11.Text = "Porta";
            this.coluna11.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coluna12
            // 
            this.coluna12.Name = "coluna12";
            this.coluna12.Size = new System.Drawing.Size(100, 25);
            this.coluna12.Text = "Modelo";
            this.coluna12.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coluna13
            // 
            this.coluna13.Name = "coluna13";
            this.coluna13.Size = new System.Drawing.Size(100, 25);
            this.coluna13.Text = "Comunicação";
            this.coluna13.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coluna14
            // 
            this.coluna14.Name = "coluna14";
            this.coluna14.Size = new System.Drawing.Size(55, 25);
            this.coluna14.Text = "Canais";
            this.coluna14.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // coluna15
            // 
            this.coluna15.Name = "coluna15";
            this.coluna15.Size = new System.Drawing.Size(90, 25);
            this.coluna15.Text = "Ganho";
            this.coluna15.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coluna16
            // 
            this.coluna16.Name = "coluna16";
            this.coluna16.Size = new System.Drawing.Size(70, 25);
            this.coluna16.Text = "Baudrate";
            this.coluna16.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coluna17
            // 
            this.coluna17.Name = "coluna17";
            this.coluna17.Size = new System.Drawing.Size(110, 25);
            this.coluna17.Text = "Nº série";
            this.coluna17.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coluna18
            // 
            this.coluna18.Name = "coluna18";
            this.coluna18.Size = new System.Drawing.Size(100, 25);
            this.coluna18.Text = "Configuração";
            this.coluna18.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // cmsInterfaces
            // 
            this.cmsInterfaces.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cms_ICriarPlotagem});
            this.cmsInterfaces.Name = "cmsInterfaces";
            this.cmsInterfaces.Size = new System.Drawing.Size(160, 26);
            // 
            // cms_ICriarPlotagem
            // 
            this.cms_ICriarPlotagem.Name = "cms_ICriarPlotagem";
            this.cms_ICriarPlotagem.Size = new System.Drawing.Size(159, 22);
            this.cms_ICriarPlotagem.Text = "Criar plotagem";
            this.cms_ICriarPlotagem.Click += new System.EventHandler(this.cms_ICriarPlotagem_Click);
            // 
            // gbConfiguracao
            // 
            this.gbConfiguracao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbConfiguracao.Controls.Add(this.label1);
            this.gbConfiguracao.Controls.Add(this.cInterface);
            this.gbConfiguracao.Controls.Add(this.label2);
            this.gbConfiguracao.Controls.Add(this.cModelo);
            this.gbConfiguracao.Controls.Add(this.label3);
            this.gbConfiguracao.Controls.Add(this.cComunicacao);
            this.gbConfiguracao.Controls.Add(this.label4);
            this.gbConfiguracao.Controls.Add(this.cBaudrate);
            this.gbConfiguracao.Controls.Add(this.bSetarManual);
            this.gbConfiguracao.Controls.Add(this.bSetarAutomatico);
            this.gbConfiguracao.Location = new System.Drawing.Point(6, 268);
            this.gbConfiguracao.Name = "gbConfiguracao";
            this.gbConfiguracao.Size = new System.Drawing.Size(450, 168);
            this.gbConfiguracao.TabIndex = 1;
            this.gbConfiguracao.TabStop = false;
            this.gbConfiguracao.Text = "Configuração da interface";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Interface";
            // 
            // cInterface
            // 
            this.cInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cInterface.FormattingEnabled = true;
            this.cInterface.Location = new System.Drawing.Point(100, 25);
            this.cInterface.Name = "cInterface";
            this.cInterface.Size = new System.Drawing.Size(170, 21);
            this.cInterface.TabIndex = 1;
            this.cInterface.SelectedIndexChanged += new System.EventHandler(this.cInterface_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Modelo";
            // 
            // cModelo
            // 
            this.cModelo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cModelo.FormattingEnabled = true;
            this.cModelo.Location = new System.Drawing.Point(100, 59);
            this.cModelo.Name = "cModelo";
            this.cModelo.Size = new System.Drawing.Size(170, 21);
            this.cModelo.TabIndex = 3;
            this.cModelo.SelectedIndexChanged += new System.EventHandler(this.cModelo_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Comunicação";
            // 
            // cComunicacao
            // 
            this.cComunicacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cComunicacao.FormattingEnabled = true;
            this.cComunicacao.Location = new System.Drawing.Point(100, 93);
            this.cComunicacao.Name = "cComunicacao";
            this.cComunicacao.Size = new System.Drawing.Size(170, 21);
            this.cComunicacao.TabIndex = 5;
            this.cComunicacao.SelectedIndexChanged += new System.EventHandler(this.cComunicacao_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 130);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Baudrate";
            // 
            // cBaudrate
            // 
            this.cBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBaudrate.FormattingEnabled = true;
            this.cBaudrate.Location = new System.Drawing.Point(100, 127);
            this.cBaudrate.Name = "cBaudrate";
            this.cBaudrate.Size = new System.Drawing.Size(170, 21);
            this.cBaudrate.TabIndex = 7;
            // 
            // bSetarManual
            // 
            this.bSetarManual.Location = new System.Drawing.Point(290, 23);
            this.bSetarManual.Name = "bSetarManual";
            this.bSetarManual.Size = new System.Drawing.Size(145, 25);
            this.bSetarManual.TabIndex = 8;
            this.bSetarManual.Text = "Setar manual";
            this.bSetarManual.UseVisualStyleBackColor = true;
            this.bSetarManual.EnabledChanged += new System.EventHandler(this.bSetarManual_EnabledChanged);
            this.bSetarManual.Click += new System.EventHandler(this.bSetarManual_Click);
            // 
            // bSetarAutomatico
            // 
            this.bSetarAutomatico.Enabled = false;
            this.bSetarAutomatico.Location = new System.Drawing.Point(290, 57);
            this.bSetarAutomatico.Name = "bSetarAutomatico";
            this.bSetarAutomatico.Size = new System.Drawing.Size(145, 25);
            this.bSetarAutomatico.TabIndex = 9;
            this.bSetarAutomatico.Text = "Setar automático";
            this.bSetarAutomatico.UseVisualStyleBackColor = true;
            this.bSetarAutomatico.Click += new System.EventHandler(this.bSetarAutomatico_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.lampada1);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.lampada2);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.lampada3);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new System.Drawing.Point(466, 268);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 110);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Detecção";
            // 
            // lampada1
            // 
            this.lampada1.Estatus = global::Interfaces.DadosInterface.e_EstatusInterfaces.Testando;
            this.lampada1.Location = new System.Drawing.Point(12, 24);
            this.lampada1.Name = "lampada1";
            this.lampada1.Size = new System.Drawing.Size(16, 16);
            this.lampada1.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(36, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Testando";
            // 
            // lampada2
            // 
            this.lampada2.Estatus = global::Interfaces.DadosInterface.e_EstatusInterfaces.Testado;
            this.lampada2.Location = new System.Drawing.Point(12, 52);
            this.lampada2.Name = "lampada2";
            this.lampada2.Size = new System.Drawing.Size(16, 16);
            this.lampada2.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(36, 54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Testada";
            // 
            // lampada3
            // 
            this.lampada3.Estatus = global::Interfaces.DadosInterface.e_EstatusInterfaces.OK;
            this.lampada3.Location = new System.Drawing.Point(12, 80);
            this.lampada3.Name = "lampada3";
            this.lampada3.Size = new System.Drawing.Size(16, 16);
            this.lampada3.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(36, 82);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "Conectada";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox3.Controls.Add(this.lampada4);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.lampada5);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Location = new System.Drawing.Point(676, 268);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(200, 110);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Situação";
            // 
            // lampada4
            // 
            this.lampada4.Estatus = global::Interfaces.DadosInterface.e_EstatusInterfaces.Erro;
            this.lampada4.Location = new System.Drawing.Point(12, 24);
            this.lampada4.Name = "lampada4";
            this.lampada4.Size = new System.Drawing.Size(16, 16);
            this.lampada4.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(36, 26);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Com falha";
            // 
            // lampada5
            // 
            this.lampada5.Estatus = global::Interfaces.DadosInterface.e_EstatusInterfaces.Usada;
            this.lampada5.Location = new System.Drawing.Point(12, 52);
            this.lampada5.Name = "lampada5";
            this.lampada5.Size = new System.Drawing.Size(16, 16);
            this.lampada5.TabIndex = 2;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(36, 54);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "Em uso";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(928, 444);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "Suporte";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.bGerarConfiguracoes);
            this.groupBox4.Location = new System.Drawing.Point(6, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(500, 110);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Configurações";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(10, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(480, 40);
            this.label10.TabIndex = 0;
            this.label10.Text = "Gera um arquivo compactado (.zip) com todos os arquivos de configuração, para enviar ao suporte técnico.";
            // 
            // bGerarConfiguracoes
            // 
            this.bGerarConfiguracoes.Location = new System.Drawing.Point(10, 70);
            this.bGerarConfiguracoes.Name = "bGerarConfiguracoes";
            this.bGerarConfiguracoes.Size = new System.Drawing.Size(180, 25);
            this.bGerarConfiguracoes.TabIndex = 1;
            this.bGerarConfiguracoes.Text = "Gerar configurações";
            this.bGerarConfiguracoes.UseVisualStyleBackColor = true;
            this.bGerarConfiguracoes.Click += new System.EventHandler(this.bGerarConfiguracoes_Click);
            // 
            // tbpgGerais
            // 
            this.tbpgGerais.Controls.Add(this.label11);
            this.tbpgGerais.Controls.Add(this.cmbPlacaVideo);
            this.tbpgGerais.Controls.Add(this.label12);
            this.tbpgGerais.Controls.Add(this.nudMemoriaVideo);
            this.tbpgGerais.Controls.Add(this.chkAceleracaoSoftware);
            this.tbpgGerais.Controls.Add(this.chkVonFrey);
            this.tbpgGerais.Location = new System.Drawing.Point(4, 22);
            this.tbpgGerais.Name = "tbpgGerais";
            this.tbpgGerais.Padding = new System.Windows.Forms.Padding(3);
            this.tbpgGerais.Size = new System.Drawing.Size(928, 444);
            this.tbpgGerais.TabIndex = 3;
            this.tbpgGerais.Text = "Gerais";
            this.tbpgGerais.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 18);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(79, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Placa de vídeo";
            // 
            // cmbPlacaVideo
            // 
            this.cmbPlacaVideo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPlacaVideo.FormattingEnabled = true;
            this.cmbPlacaVideo.Location = new System.Drawing.Point(170, 15);
            this.cmbPlacaVideo.Name = "cmbPlacaVideo";
            this.cmbPlacaVideo.Size = new System.Drawing.Size(300, 21);
            this.cmbPlacaVideo.TabIndex = 1;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 50);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(123, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = "Memória de vídeo (MB)";
            // 
            // nudMemoriaVideo
            // 
            this.nudMemoriaVideo.Increment = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.nudMemoriaVideo.Location = new System.Drawing.Point(170, 48);
            this.nudMemoriaVideo.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.nudMemoriaVideo.Minimum = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.nudMemoriaVideo.Name = "nudMemoriaVideo";
            this.nudMemoriaVideo.Size = new System.Drawing.Size(100, 20);
            this.nudMemoriaVideo.TabIndex = 3;
            this.nudMemoriaVideo.Value = new decimal(new int[] {
            512,
            0,
            0,
            0});
            // 
            // chkAceleracaoSoftware
            // 
            this.chkAceleracaoSoftware.AutoSize = true;
            this.chkAceleracaoSoftware.Location = new System.Drawing.Point(13, 82);
            this.chkAceleracaoSoftware.Name = "chkAceleracaoSoftware";
            this.chkAceleracaoSoftware.Size = new System.Drawing.Size(144, 17);
            this.chkAceleracaoSoftware.TabIndex = 4;
            this.chkAceleracaoSoftware.Text = "Aceleração por software";
            this.chkAceleracaoSoftware.UseVisualStyleBackColor = true;
            // 
            // chkVonFrey
            // 
            this.chkVonFrey.AutoSize = true;
            this.chkVonFrey.Location = new System.Drawing.Point(13, 108);
            this.chkVonFrey.Name = "chkVonFrey";
            this.chkVonFrey.Size = new System.Drawing.Size(104, 17);
            this.chkVonFrey.TabIndex = 5;
            this.chkVonFrey.Text = "Plotar Von Frey";
            this.chkVonFrey.UseVisualStyleBackColor = true;
            // 
            // bOK
            // 
            this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOK.Location = new System.Drawing.Point(772, 490);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(85, 25);
            this.bOK.TabIndex = 1;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancelar
            // 
            this.bCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancelar.Location = new System.Drawing.Point(863, 490);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(85, 25);
            this.bCancelar.TabIndex = 2;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            this.bCancelar.Click += new System.EventHandler(this.bCancelar_Click);
            // 
            // bTick
            // 
            this.bTick.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bTick.Location = new System.Drawing.Point(12, 490);
            this.bTick.Name = "bTick";
            this.bTick.Size = new System.Drawing.Size(75, 25);
            this.bTick.TabIndex = 3;
            this.bTick.Text = "Tick";
            this.bTick.UseVisualStyleBackColor = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sEstatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 524);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(960, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // sEstatus
            // 
            this.sEstatus.Name = "sEstatus";
            this.sEstatus.Size = new System.Drawing.Size(945, 17);
            this.sEstatus.Spring = true;
            this.sEstatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Configuracoes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(960, 546);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancelar);
            this.Controls.Add(this.bTick);
            this.Controls.Add(this.statusStrip1);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(760, 480);
            this.Name = "Configuracoes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurações";
            this.Shown += new System.EventHandler(this.Configuracoes_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Configuracoes_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Configuracoes_KeyDown);
            this.tabControl1.ResumeLayout(false);
            this.tbPlotagem.ResumeLayout(false);
            this.tbEntradas.ResumeLayout(false);
            this.cmsInterfaces.ResumeLayout(false);
            this.gbConfiguracao.ResumeLayout(false);
            this.gbConfiguracao.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.tbpgGerais.ResumeLayout(false);
            this.tbpgGerais.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMemoriaVideo)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

/*
 * Main MDI window of the application: it builds the menu bar, prepares the configuration and the
 * database, and keeps the list of connected interfaces current through a one-second timer. The
 * constructor has a fixed order: update the configuration and the database schema, create the
 * shared interface tester and hook its events, load the configured ports, then start the timer.
 * After each listing, the configured gain is sent once to every matching connected amplifier, and
 * the flag is cleared when that interface is removed. Most menu actions open a child form and
 * disable the main menus. FormulariosFilhos_FormClosed enables them again and reloads the ports
 * after an accepted configuration. Profiles are saved and loaded as compressed copies of the
 * configuration folder, and the window title shows the active profile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;

using SELLENO.Classes_Gerais;
using SELLENO.Idiomas;
using SELLENO.Classes_Config;
using Interfaces;
using DadosInterface = Interfaces.DadosInterface;
using System.IO;
using System.Security.Permissions;

namespace SELLENO.Formularios
{
    /// <summary>
    /// Formulário que controla os menus principais do sistema
    /// </summary>
    internal class Principal : Form
    {
        /// <summary>
        /// Container that owns the timer. Dispose also uses it as the gate for closing the database
        /// connection.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem mArquivo;
        private System.Windows.Forms.ToolStripMenuItem mAquisicao;
        private System.Windows.Forms.ToolStripMenuItem mFerramentas;
        private System.Windows.Forms.ToolStripMenuItem mFEventosEDrogas;
        private System.Windows.Forms.ToolStripMenuItem mFConfigurações;
        private System.Windows.Forms.ToolStripMenuItem mAjuda;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mASair;
        private System.Windows.Forms.ToolStripMenuItem mCalibracao;
        internal System.Windows.Forms.MenuStrip menuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem mExibir;
        internal System.Windows.Forms.ToolStripMenuItem meIconesGrandes;
        internal System.Windows.Forms.ToolStripMenuItem meIconesPequenos;
        internal System.Windows.Forms.ToolStripMenuItem meTexto;
        private System.Windows.Forms.ToolStripMenuItem maSobre;
        private System.Windows.Forms.ToolStripMenuItem mfLog;
        private System.Windows.Forms.ToolStripMenuItem maSistema;
        private System.Windows.Forms.ToolStripMenuItem mAAbrir;
        private System.Windows.Forms.ToolStripMenuItem mfResetarConfiguracoes;
        private System.Windows.Forms.ToolStripMenuItem maManual;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem maCarregarProfile;
        private System.Windows.Forms.ToolStripMenuItem baSalvarProfile;
        private System.Windows.Forms.ToolStripMenuItem tsmiAMemoria;

        /// <summary>
        /// Becomes true in FormClosing. The unhandled-exception handler forces the process to end
        /// only while this is true.
        /// </summary>
        private bool _Fechando;
        /// <summary>
        /// Conexão com o banco de dados
        /// </summary>
        private SELLENO.Classes_Gerais.BancoDados.Conexao _Conexao;

        /// <summary>
        /// Informa se deve criar um formulário de diagnóstico
        /// </summary>
        public bool _Diagnostico;

        /// <summary>
        /// Interface de comunicação
        /// </summary>
        private Interfaces.ClasseGeralTesteInterfaces _Interfaces;

        /// <summary>
        /// Quantidade de RAM na memorização da tela memória
        /// </summary>
        private Int64 _MemoriaMemorizada;

        /// <summary>
        /// Libera os recursos utilizados e fecha a conexão com o banco de dados
        /// </summary>
        /// <param name="disposing">Informa se os recursos gerenciados devem ser liberados</param>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, which the constructor runs first, so a
            // disposing call from a fully built form closes the connection here.
            if (disposing && (components != null))
            {
                // The connection is closed before the container is disposed, which also stops and
                // disposes the timer.
                _Conexao.FecharConexao();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cria os componentes do formulário
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Principal));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mArquivo = new System.Windows.Forms.ToolStripMenuItem();
            this.mAAbrir = new System.Windows.Forms.ToolStripMenuItem();
            this.baSalvarProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.maCarregarProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mASair = new System.Windows.Forms.ToolStripMenuItem();
            this.mExibir = new System.Windows.Forms.ToolStripMenuItem();
            this.meIconesGrandes = new System.Windows.Forms.ToolStripMenuItem();
            this.meIconesPequenos = new System.Windows.Forms.ToolStripMenuItem();
            this.meTexto = new System.Windows.Forms.ToolStripMenuItem();
            this.mAquisicao = new System.Windows.Forms.ToolStripMenuItem();
            this.mCalibracao = new System.Windows.Forms.ToolStripMenuItem();
            this.mFerramentas = new System.Windows.Forms.ToolStripMenuItem();
            this.mfResetarConfiguracoes = new System.Windows.Forms.ToolStripMenuItem();
            this.mfLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mFEventosEDrogas = new System.Windows.Forms.ToolStripMenuItem();
            this.mFConfigurações = new System.Windows.Forms.ToolStripMenuItem();
            this.mAjuda = new System.Windows.Forms.ToolStripMenuItem();
            this.maSobre = new System.Windows.Forms.ToolStripMenuItem();
            this.maSistema = new System.Windows.Forms.ToolStripMenuItem();
            this.maManual = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAMemoria = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mArquivo,
            this.mExibir,
            this.mAquisicao,
            this.mCalibracao,
            this.mFerramentas,
            this.mAjuda});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(883, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mArquivo
            // 
            this.mArquivo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mAAbrir,
            this.baSalvarProfile,
            this.maCarregarProfile,
            this.toolStripMenuItem1,
            this.mASair});
            this.mArquivo.Name = "mArquivo";
            this.mArquivo.Size = new System.Drawing.Size(61, 20);
            this.mArquivo.Text = "&Arquivo";
            // 
            // mAAbrir
            // 
            this.mAAbrir.Name = "mAAbrir";
            this.mAAbrir.Size = new System.Drawing.Size(156, 22);
            this.mAAbrir.Text = "Abrir";
            this.mAAbrir.Click += new System.EventHandler(this.mAAbrir_Click);
            // 
            // baSalvarProfile
            // 
            this.baSalvarProfile.Name = "baSalvarProfile";
            this.baSalvarProfile.Size = new System.Drawing.Size(156, 22);
            this.baSalvarProfile.Text = "Salvar Profile";
            this.baSalvarProfile.Click += new System.EventHandler(this.baSalvarProfile_Click);
            // 
            // maCarregarProfile
            // 
            this.maCarregarProfile.Name = "maCarregarProfile";
            this.maCarregarProfile.Size = new System.Drawing.Size(156, 22);
            this.maCarregarProfile.Text = "Carregar Profile";
            this.maCarregarProfile.Click += new System.EventHandler(this.maCarregarProfile_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(153, 6);
            // 
            // mASair
            // 
            this.mASair.Name = "mASair";
            this.mASair.Size = new System.Drawing.Size(156, 22);
            this.mASair.Text = "&Sair";
            this.mASair.Click += new System.EventHandler(this.mASair_Click);
            // 
            // mExibir
            // 
            this.mExibir.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.meIconesGrandes,
            this.meIconesPequenos,
            this.meTexto});
            this.mExibir.Enabled = false;
            this.mExibir.Name = "mExibir";
            this.mExibir.Size = new System.Drawing.Size(47, 20);
            this.mExibir.Text = "Exibir";
            // 
            // meIconesGrandes
            // 
            this.meIconesGrandes.Checked = true;
            this.meIconesGrandes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.meIconesGrandes.Name = "meIconesGrandes";
            this.meIconesGrandes.Size = new System.Drawing.Size(163, 22);
            this.meIconesGrandes.Text = "Icones grandes";
            // 
            // meIconesPequenos
            // 
            this.meIconesPequenos.Name = "meIconesPequenos";
            this.meIconesPequenos.Size = new System.Drawing.Size(163, 22);
            this.meIconesPequenos.Text = "Icones pequenos";
            // 
            // meTexto
            // 
            this.meTexto.Checked = true;
            this.meTexto.CheckOnClick = true;
            this.meTexto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.meTexto.Name = "meTexto";
            this.meTexto.Size = new System.Drawing.Size(163, 22);
            this.meTexto.Text = "Texto";
            // 
            // mAquisicao
            // 
            this.mAquisicao.Name = "mAquisicao";
            this.mAquisicao.Size = new System.Drawing.Size(71, 20);
            this.mAquisicao.Text = "A&quisição";
            this.mAquisicao.Click += new System.EventHandler(this.mAquisicao_Click);
            // 
            // mCalibracao
            // 
            this.mCalibracao.Name = "mCalibracao";
            this.mCalibracao.Size = new System.Drawing.Size(75, 20);
            this.mCalibracao.Text = "Calibração";
            this.mCalibracao.Click += new System.EventHandler(this.mCalibracao_Click);
            // 
            // mFerramentas
            // 
            this.mFerramentas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mfResetarConfiguracoes,
            this.mfLog,
            this.mFEventosEDrogas,
            this.mFConfigurações});
            this.mFerramentas.Name = "mFerramentas";
            this.mFerramentas.Size = new System.Drawing.Size(84, 20);
            this.mFerramentas.Text = "&Ferramentas";
            // 
            // mfResetarConfiguracoes
            // 
            this.mfResetarConfiguracoes.Name = "mfResetarConfiguracoes";
            this.mfResetarConfiguracoes.Size = new System.Drawing.Size(192, 22);
            this.mfResetarConfiguracoes.Text = "&Resetar Configurações";
            this.mfResetarConfiguracoes.Click += new System.EventHandler(this.mfResetarConfiguracoes_Click);
            // 
            // mfLog
            // 
            this.mfLog.Name = "mfLog";
            this.mfLog.Size = new System.Drawing.Size(192, 22);
            this.mfLog.Text = "Log";
            this.mfLog.Click += new System.EventHandler(this.mfLog_Click);
            // 
            // mFEventosEDrogas
            // 
            this.mFEventosEDrogas.Name = "mFEventosEDrogas";
            this.mFEventosEDrogas.Size = new System.Drawing.Size(192, 22);
            this.mFEventosEDrogas.Text = "Eventos e Drogas";
            this.mFEventosEDrogas.Click += new System.EventHandler(this.mFEventosEDrogas_Click);
            // 
            // mFConfigurações
            // 
            this.mFConfigurações.Name = "mFConfigurações";
            this.mFConfigurações.Size = new System.Drawing.Size(192, 22);
            this.mFConfigurações.Text = "&Configurações";
            this.mFConfigurações.Click += new System.EventHandler(this.mFConfigurações_Click);
            // 
            // mAjuda
            // 
            this.mAjuda.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.maSobre,
            this.maSistema,
            this.maManual,
            this.tsmiAMemoria});
            this.mAjuda.Name = "mAjuda";
            this.mAjuda.Size = new System.Drawing.Size(50, 20);
            this.mAjuda.Text = "A&juda";
            // 
            // maSobre
            // 
            this.maSobre.Name = "maSobre";
            this.maSobre.Size = new System.Drawing.Size(122, 22);
            this.maSobre.Text = "&Sobre";
            this.maSobre.Click += new System.EventHandler(this.maSobre_Click);
            // 
            // maSistema
            // 
            this.maSistema.Name = "maSistema";
            this.maSistema.Size = new System.Drawing.Size(122, 22);
            this.maSistema.Text = "S&istema";
            this.maSistema.Click += new System.EventHandler(this.maSistema_Click);
            // 
            // maManual
            // 
            this.maManual.Name = "maManual";
            this.maManual.Size = new System.Drawing.Size(122, 22);
            this.maManual.Text = "&Manual";
            this.maManual.Click += new System.EventHandler(this.maManual_Click);
            // 
            // tsmiAMemoria
            // 
            this.tsmiAMemoria.Name = "tsmiAMemoria";
            this.tsmiAMemoria.Size = new System.Drawing.Size(122, 22);
            this.tsmiAMemoria.Text = "Memória";
            this.tsmiAMemoria.Click += new System.EventHandler(this.tsmiAMemoria_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Principal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(883, 568);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Principal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SELLENO";
            this.SizeChanged += new System.EventHandler(this.Principal_SizeChanged);
            this.Shown += new System.EventHandler(this.Principal_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Principal_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Construtar da classe 
        /// </summary>
        public Principal()
        {
            // Must run first: the later steps use timer1 and append to the Text that this call
            // sets.
            InitializeComponent();

            // Configuration files are brought up to date before anything below reads them (ports,
            // profile name).
            Classes_Config.AtualizarConfig.Atualizar();
            _Fechando = false;

            // A single connection is created here and shared by every child form that takes one
            // (acquisition, log, calibration, save).
            _Conexao = new SELLENO.Classes_Gerais.BancoDados.Conexao();
            SELLENO.Classes_Gerais.BancoDados.Atualizacao _Atualizacao = new SELLENO.Classes_Gerais.BancoDados.Atualizacao(_Conexao);
            // Schema update runs once at startup, before any form can use the connection. The
            // helper object is discarded afterwards.
            _Atualizacao.Atualizar();
            _Atualizacao = null;

            _Interfaces = new Interfaces.ClasseGeralTesteInterfaces(new SELLENO.Classes_Gerais.clInterfaceSELLENO());
            // Both handlers are attached before the timer starts, so the very first listing
            // already triggers gain sending.
            _Interfaces.InterfacesAtualizadas += new ClasseGeralTesteInterfaces.UsoGeralHandler(_Interfaces_InterfacesAtualizadas);
            _Interfaces.InterfaceRemovida += new Interfaces.ColecaoInterfaces.d_InterfaceRemovida(_Interfaces_InterfaceRemovida);
            // Fills PortasConfiguradas from the saved configuration, which
            // _Interfaces_InterfacesAtualizadas needs in order to match detected interfaces.
            RecarregarPortasConfiguradas();

            // Started only after the ports are loaded. Each tick lists the interfaces again.
            timer1.Start();

            this.Text += " ("
             + Idiomas.Idiomas.RetornaMensagem("versao", typeof(Idiomas.Principal.Mensagens)) + " "
             + this.GetType().Assembly.GetName().Version.Major + "."
             + this.GetType().Assembly.GetName().Version.Minor + "."
             + this.GetType().Assembly.GetName().Version.Build
             + ")";

            // Keeps the title with the version, so AtualizarProfile can rebuild it each time
            // instead of stacking profile suffixes.
            _Titulo = this.Text;
            
            //Atualizar o título
            AtualizarProfile();
        }

        /// <summary>
        /// Método utilizado para quando uma exceção não tratada aconteceu
        /// </summary>
        /// <param name="sender">Objeto que chamou o método</param>
        /// <param name="e">Exceção não tratada</param>
        public void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object; anything that is not an Exception is ignored.
            Exception lEx = e.ExceptionObject as Exception;

            if (lEx == null) return;

            // While the window is open nothing is done here. Once closing has started, the
            // application and the process are ended outright.
            if (_Fechando)
            {
                Application.Exit();
                // Exit code 0 ends the process even if other foreground threads are still running.
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Variável que retorna as interfaces
        /// </summary>
        public Interfaces.ClasseGeralTesteInterfaces GetInterfaces
        {
            // Exposes the same tester instance that this form passes to its child forms.
            get { return _Interfaces; }
        }

        /// <summary>
        /// Método chamado quando o formulário termina de carregar
        /// </summary>
        /// <param name="sender">Objeto que chamado o método</param>
        /// <param name="e">Parar de eventos</param>
        private void Principal_Shown(object sender, EventArgs e)
        {
            // Set on first display rather than in the designer, so the window opens maximized.
            WindowState = FormWindowState.Maximized;

            // If previously recorded data is still pending, the modal save form opens before the
            // user can use the menus.
            if (SELLENO.Classes_Gerais.UsoGeral.VerificarExisteDadosGravados())
            {
                Formularios.Salvar.Salvar lSalvar = new Salvar.Salvar(_Conexao, true, null);
                lSalvar.ShowDialog();
            }
        }

        /// <summary>
        /// Método chamado quando o formulário está fechando
        /// </summary>
        /// <param name="sender">Objeto que chamado o método</param>
        /// <param name="e">Parar de eventos</param>
        private void Principal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Read by CurrentDomain_UnhandledException to decide whether to force an exit.
            _Fechando = true;
        }

        /// <summary>
        /// Método chamado quando o fomulário é redimensionado
        /// </summary>
        /// <param name="sender">Objeto que chamado o método</param>
        /// <param name="e">Parar de eventos</param>
        private void Principal_SizeChanged(object sender, EventArgs e)
        {
            // Only acquisition children are notified. They are told to show themselves unless the
            // main window is minimized, for example hidden when minimized and shown again when
            // restored.
            for (int i = 0; i < MdiChildren.Length; i++)
            {
                //A tela de aquisição 
                if (MdiChildren[i].GetType() == typeof(Aquisicao.Aquisicao))
                {
                    ((Aquisicao.Aquisicao)MdiChildren[i]).MostrarFormulario(WindowState != FormWindowState.Minimized);
                }
            }
        }

        /// <summary>
        /// Método chamado quando o usuário clica no menu mArquivo->mAAbrir
        /// </summary>
        /// <param name="sender">Objeto que executou o evento</param>
        /// <param name="e">Parar de eventos</param>
        private void mAAbrir_Click(object sender, EventArgs e)
        {
            // Opens an .aqd file in an experiment child window. Menus are not disabled and no
            // close handler is attached, so several files can be open at once.
            OpenFileDialog lAbrir = new OpenFileDialog();

            lAbrir.Filter = "SELLENO (*.aqd)|*.aqd";

            if (lAbrir.ShowDialog() == DialogResult.OK)
            {
                Formularios.Arquivo.frmExperimento lFormulario = new Arquivo.frmExperimento(lAbrir.FileName);
                lFormulario.MdiParent = this;
                lFormulario.Show();
            }
        }

        /// <summary>
        /// Método chamado quando o usuário clica no menu mArquivo->mASair
        /// </summary>
        /// <param name="sender">Objeto que executou o evento</param>
        /// <param name="e">Parar de eventos</param>
        private void mASair_Click(object sender, EventArgs e)
        {
            // Goes through the normal close path, so FormClosing sets _Fechando.
            this.Close();
        }

        /// <summary>
        /// Método chamado quando o usuário clica no menu mAquisicao
        /// </summary>
        /// <param name="sender">Objeto que executou o evento</param>
        /// <param name="e">Parar de eventos</param>
        private void mAquisicao_Click(object sender, EventArgs e)
        {
            // Menus are disabled before the choice of form is made. FormulariosFilhos_FormClosed
            // enables them again when the child closes.
            AtivarMenus(false);

            bool lExisteVonFrey = false;
            bool lPlotarVonFrey = false;
            // The default suffix is the von Frey text. It is replaced only if the interface that
            // stops the loop is a grip strength one.
            string lgrip = SELLENO.Idiomas.Configuracoes.Mensagens.vonfrey;

            // General settings are loaded only to read the PlotarVonFrey flag.
            DadosConfiguracoesGerais _DadosConfiguracoesGerais = new DadosConfiguracoesGerais();
            _DadosConfiguracoesGerais.Carregar();

            lPlotarVonFrey = _DadosConfiguracoesGerais.PlotarVonFrey;
            _DadosConfiguracoesGerais = null;

            ColecaoInterface lInterfacesConfiguradas = new ColecaoInterface();
            lInterfacesConfiguradas.Carregar(UsoGeral.RetornarPastaConfiguracoes());

            // Stops at the first von Frey or grip strength entry. With a von Frey listed before a
            // grip strength, the suffix stays von Frey.
            for (int i = 0; i < lInterfacesConfiguradas.Count; i++)
            {
                if (lInterfacesConfiguradas[i].TipoInterface == TratarInterfaces.e_TiposInterfaces.VonFrey || lInterfacesConfiguradas[i].TipoInterface == TratarInterfaces.e_TiposInterfaces.GripStrength)
                {
                    if (lInterfacesConfiguradas[i].TipoInterface == TratarInterfaces.e_TiposInterfaces.GripStrength)
                        lgrip = SELLENO.Idiomas.Configuracoes.Mensagens.gripstrength;
                    lExisteVonFrey = true;
                    break;
                }
            }
            lInterfacesConfiguradas.Clear();
            lInterfacesConfiguradas = null;

            // The simple force form is used only when such an interface exists and plotting is
            // off. Example: a von Frey interface with PlotarVonFrey true still opens the full
            // acquisition form.
            if (lExisteVonFrey == true && lPlotarVonFrey == false)
            {
                Formularios.Aquisicao.frmGripStrainght _frmGripStrainght = new Aquisicao.frmGripStrainght(_Interfaces);
                _frmGripStrainght.Text += " " + lgrip;
                _frmGripStrainght.MdiParent = this;
                _frmGripStrainght.FormClosed += new FormClosedEventHandler(FormulariosFilhos_FormClosed);
                _frmGripStrainght.Show();
            }
            else
            {
                // The full acquisition form gets the database connection, the shared interfaces
                // and the diagnostic flag from the public field _Diagnostico.
                Formularios.Aquisicao.Aquisicao lAquisicao = new Aquisicao.Aquisicao(_Conexao, _Interfaces);
                lAquisicao.FormClosed += new FormClosedEventHandler(FormulariosFilhos_FormClosed);
                lAquisicao.MdiParent = this;
                lAquisicao.Diagnostico = _Diagnostico;
                lAquisicao.Show();
            }
        }

        /// <summary>
        /// Método chamado quando o usuário clica no menu mFerramentas->mfResetarConfiguracoes
        /// </summary>
        /// <param name="sender">Objeto que executou o evento</param>
        /// <param name="e">Parar de eventos</param>
        private void mfResetarConfiguracoes_Click(object sender, EventArgs e)
        {
            // The default button is No, so pressing Enter keeps the configuration.
            if (MessageBox.Show(Idiomas.Idiomas.RetornaMensagem("resetarconfiguracoes", typeof(Idiomas.Configuracoes.Mensagens)),
                    Idiomas.Idiomas.RetornaMensagem("titulorestarconfiguracoes", typeof(Idiomas.Configuracoes.Mensagens)),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2
                ) == DialogResult.No)
                return;

            // Deletes every file at the top level of the configuration folder. Subfolders are not
            // included by GetFiles with a single argument.
            foreach (string lArq in Directory.GetFiles(UsoGeral.RetornarPastaConfiguracoes()))
            {
                File.Delete(lArq);
            }
            //Atualizar o titulo
            AtualizarProfile();

            // The title was refreshed above, so the profile shown reflects the emptied folder.
            MessageBox.Show(Idiomas.Idiomas.RetornaMensagem("configuracaoresetada", typeof(Idiomas.Configuracoes.Mensagens)),
                    Idiomas.Idiomas.RetornaMensagem("tituloconfigresetada", typeof(Idiomas.Configuracoes.Mensagens)),
                    MessageBoxButtons.OK, MessageBoxIcon.Information
                );
        }

        /// <summary>
        /// Método chamado quando o usuário clica no menu mFerramentas->mFConfigurações
        /// </summary>
        /// <param name="sender">Objeto que executou o evento</param>
        /// <param name="e">Parar de eventos</param>
        private void mFConfigurações_Click(object sender, EventArgs e)
        {
            // The configuration form gets the shared interfaces. Closing it with OK triggers
            // RecarregarPortasConfiguradas in FormulariosFilhos_FormClosed.
            Ferramentas.Configuracoes.Configuracoes lConfiguracoes = new SELLENO.Formularios.Ferramentas.Configuracoes.Configuracoes(_Interfaces);
            AtivarMenus(false);
            lConfiguracoes.FormClosed += new FormClosedEventHandler(FormulariosFilhos_FormClosed);
            lConfiguracoes.MdiParent = this;
            lConfiguracoes.Show();
        }

        /// <summary>
        /// Método chamba quando o usuário clica no menu mFerramentas->mFEventosEDrogas
        /// </summary>
        /// <param name="sender">Objeto que executou o evento</param>
        /// <param name="e">Parar de eventos</param>
        private void mFEventosEDrogas_Click(object sender, EventArgs e)
        {
            // Same pattern as the other children: disable the menus, hook the shared close
            // handler, then show the form as an MDI child.
            AtivarMenus(false);

            Formularios.Ferramentas.EventosEDrogas.EventoseDrogas lEventosDrogas = new SELLENO.Formularios.Ferramentas.EventosEDrogas.EventoseDrogas();
            lEventosDrogas.FormClosed += new FormClosedEventHandler(FormulariosFilhos_FormClosed);
            lEventosDrogas.MdiParent = this;
            lEventosDrogas.Show();
        }

        /// <summary>
        /// Método chamba quando o usuário clica no menu mFerramentas->mfLog
        /// </summary>
        /// <param name="sender">Objeto que executou o evento</param>
        /// <param name="e">Parar de eventos</param>
        private void mfLog_Click(object sender, EventArgs e)
        {
            // The log form reads through the shared database connection.
            AtivarMenus(false);
            Formularios.Ferramentas.Log.frmLog lLog = new Ferramentas.Log.frmLog(_Conexao);
            lLog.FormClosed += new FormClosedEventHandler(FormulariosFilhos_FormClosed);
            lLog.MdiParent = this;
            lLog.Show();
        }

        /// <summary>
        /// Método chamado quando o usuário clica no menu mCalibracao
        /// </summary>
        /// <param name="sender">Objeto que executou o evento</param>
        /// <param name="e">Parar de eventos</param>
        private void mCalibracao_Click(object sender, EventArgs e)
        {
            // Calibration uses both the connection and the shared interfaces. Menus are disabled
            // before the form is shown.
            Formularios.Calibracao.Calibrar lCalibrar = new Calibracao.Calibrar(_Conexao, _Interfaces);
            lCalibrar.MdiParent = this;
            AtivarMenus(false);
            lCalibrar.FormClosed += new FormClosedEventHandler(FormulariosFilhos_FormClosed);
            lCalibrar.Show();
        }

        /// <summary>
        /// Método chamado quando o usuário clica no mAjuda->Sobre
        /// </summary>
        /// <param name="sender">Objeto que chamado o método</param>
        /// <param name="e">Parar de eventos</param>
        private void maSobre_Click(object sender, EventArgs e)
        {
            // Modal, so the menus need no disabling.
            Ajuda.AboutBox lSobre = new SELLENO.Formularios.Ajuda.AboutBox();
            lSobre.ShowDialog();
        }

        /// <summary>
        /// Método chamado quando o usuário clica no mAjuda->Sistema
        /// </summary>
        /// <param name="sender">Objeto que chamado o método</param>
        /// <param name="e">Parar de eventos</param>
        private void maSistema_Click(object sender, EventArgs e)
        {
            // Modal, like the About box.
            Ajuda.Sistema lSistema = new Ajuda.Sistema();
            lSistema.ShowDialog();
        }

        /// <summary>
        /// Método chamado quando o usuário clica no mAjuda->Manual
        /// </summary>
        /// <param name="sender">Objeto que chamado o método</param>
        /// <param name="e">Parar de eventos</param>
        private void maManual_Click(object sender, EventArgs e)
        {
            // Searches the startup folder for the manual. The localized name is lowercased and
            // trimmed so the match ignores case.
            string[] lArquivos = Directory.GetFiles(UsoGeral.PastaStartUp());
            string lManual = SELLENO.Idiomas.Idiomas.RetornaMensagem("manual", typeof(SELLENO.Idiomas.Principal.Mensagens)).ToLower().Trim();

            for (int i = 0; i < lArquivos.Length; i++)
            {
                // The whole lowercased path is compared, not only the file name. The first match
                // is opened with the shell's default program.
                if (lArquivos[i].ToLower().IndexOf(lManual) > -1)
                {
                    System.Diagnostics.Process.Start(lArquivos[i]);
                    return;
                }
            }
            // Reached only when no file in the folder contains the name.
            MessageBox.Show(SELLENO.Idiomas.Idiomas.RetornaMensagem("erromanual", typeof(SELLENO.Idiomas.Principal.Mensagens)),
                SELLENO.Idiomas.Idiomas.RetornaMensagem("tituloerromanual", typeof(SELLENO.Idiomas.Principal.Mensagens)),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Evento chamado quando qualquer formulário filho do MDI está fechando
        /// </summary>
        /// <param name="sender">Form que disparou o evento</param>
        /// <param name="e">Parar de eventos</param>
        private void FormulariosFilhos_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Every form that subscribes to this handler is a Form. The as-cast identifies the
            // configuration form, and is null for any other form.
            Form lFormulario = (Form)sender;
            Formularios.Ferramentas.Configuracoes.Configuracoes lConfigFormulario = sender as Formularios.Ferramentas.Configuracoes.Configuracoes;
            // Unsubscribes so the closed form is no longer referenced by this form's handler.
            lFormulario.FormClosed -= new FormClosedEventHandler(FormulariosFilhos_FormClosed);

            if (lConfigFormulario != null)
            {
                // Ports are reloaded only when configuration was accepted with OK. A cancelled
                // configuration leaves them as they are.
                if (lConfigFormulario.DialogResult == DialogResult.OK)
                {
                    RecarregarPortasConfiguradas();
                }
            }
            // Menus come back after any tracked child closes, whatever its result.
            AtivarMenus(true);
        }

        /// <summary>
        /// Método que ativa os menus principais
        /// </summary>
        /// <param name="Ativar">Informa se o menu deve ser ativado</param>
        private void AtivarMenus(bool Ativar)
        {
            //0-Arquivo 1-Exibir 2-Aquisição 3-Calibração 4-Ferramentas 5-Ajuda
            for (int i = 0; i < menuStrip1.Items.Count; i++)
            {
                // Exibir and Ajuda are skipped: Exibir stays disabled as set in the designer, and
                // Ajuda remains usable while a child is open.
                if (menuStrip1.Items[i] != mExibir && menuStrip1.Items[i] != mAjuda)
                    menuStrip1.Items[i].Enabled = Ativar;
            }
        }

        /// <summary>
        /// Recarrega as portas que foram configuradas para os ganhos
        /// </summary>
        public void RecarregarPortasConfiguradas()
        {
            // Clearing first replaces every entry, so the GanhoSelecionado flags of the old
            // entries are discarded along with them.
            _Interfaces.PortasConfiguradas.Clear();
            ColecaoInterface _InterfacesConfiguradas = new ColecaoInterface();
            _InterfacesConfiguradas.Carregar(UsoGeral.RetornarPastaConfiguracoes());
            for (int i = 0; i < _InterfacesConfiguradas.Count; i++)
            {
                // One entry per saved interface, holding its gain, port and serial. These are the
                // keys that the update and removal handlers match on.
                ClasseGeralTesteInterfaces.clPortasConfiguradas _PortasConfiguradas = new ClasseGeralTesteInterfaces.clPortasConfiguradas();
                _PortasConfiguradas.Ganho = _InterfacesConfiguradas[i].Ganho;
                _PortasConfiguradas.Porta = _InterfacesConfiguradas[i].Porta;
                _PortasConfiguradas.Serie = _InterfacesConfiguradas[i].Serie;
                _Interfaces.PortasConfiguradas.Add(_PortasConfiguradas);
            }
            // The temporary collection is only a loader and is released after copying.
            _InterfacesConfiguradas.Clear();
            _InterfacesConfiguradas = null;
        }

        /// <summary>
        /// Método chamado pelo timer para atualizar as interfaces
        /// </summary>
        /// <param name="sender">Objeto que chamou o evento</param>
        /// <param name="e">Parar de eventos</param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopped while processing so ticks cannot pile up. A Forms timer ticks on the UI
            // thread, so Invoke here runs Processando right away on that thread.
            timer1.Stop();
            this.Invoke(new UsoGeral.DelegateGeralHandler(Processando));
            timer1.Start();
        }

        /// <summary>
        /// Atualiza a lista de interfaces
        /// </summary>
        private void Processando()
        {
            // Locks on the shared tester object, so listing cannot overlap other code that locks
            // the same instance.
            lock (_Interfaces)
            {
                _Interfaces.ListarInterfaces();
            }
        }

        /// <summary>
        /// Método que envia o tipo de ganho para os amplificadores conectados com firmware 3 ou mais
        /// </summary>
        private void _Interfaces_InterfacesAtualizadas()
        {
            // For each configured port whose gain has not been sent, find the detected interface
            // with the same serial and port.
            for (int i = 0; i < _Interfaces.PortasConfiguradas.Count; i++)
            {
                // Se o ganho ainda não foi enviado para a interface
                if (!_Interfaces.PortasConfiguradas[i].GanhoSelecionado)
                {
                    for (int y = 0; y < _Interfaces.Interfaces.Count; y++)
                    {
                        if (_Interfaces.PortasConfiguradas[i].Serie == _Interfaces.Interfaces[y].Serial && _Interfaces.PortasConfiguradas[i].Porta == _Interfaces.Interfaces[y].Porta)
                        {
                            clDadosInterfaceSELLENO _DadosInterfaceSELLENO = _Interfaces.Interfaces[y] as clDadosInterfaceSELLENO;
                            // Only amplifiers with firmware 3 or higher that are connected, have
                            // USB information and are of the SELLENO data type get the command.
                            if (_DadosInterfaceSELLENO != null && _DadosInterfaceSELLENO.InformacaoUSB != null && _DadosInterfaceSELLENO.VersaoFirmware >= 3 && _DadosInterfaceSELLENO.Interface == SELLENO.Idiomas.Configuracoes.Mensagens.amplificador && _DadosInterfaceSELLENO.Estatus == DadosInterface.e_EstatusInterfaces.Conectada)
                            {
                                USB.USBInterface lInterfaceUSB = new USB.USBInterface();

                                // If the connection fails, the interface is still disconnected,
                                // disposed and marked as sent, so it is not retried until
                                // InterfaceRemovida clears the flag.
                                if (lInterfaceUSB.Connect(_Interfaces.Interfaces[y].InformacaoUSB))
                                {
                                    // The gain flag byte is 0 by default and 1 when the configured
                                    // gain counts as a force gain for this model.
                                    byte lForcaGrama = 0;
                                    if (Comunicacao.Geral.VerificarSeGanhoForca(_Interfaces.PortasConfiguradas[i].Ganho, _Interfaces.Interfaces[y].Modelo))
                                        lForcaGrama = 1;

                                    // Reading starts before the two-byte command 'G' plus the flag
                                    // is written.
                                    lInterfaceUSB.startReadAsync();
                                    lInterfaceUSB.WriteAsync(new byte[] { (byte)'G', lForcaGrama });

                                    // Gives the asynchronous write 100 ms before the device is
                                    // disconnected.
                                    System.Threading.Thread.Sleep(100);
                                }
                                lInterfaceUSB.Disconnect();
                                lInterfaceUSB.Dispose();
                                lInterfaceUSB = null;
                                _Interfaces.PortasConfiguradas[i].GanhoSelecionado = true;
                            }
                            // Stops at the first serial and port match even when the conditions
                            // failed. In that case the flag stays false, so the check repeats on
                            // the next update.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Método que é chamado quando uma interface é removida
        /// </summary>
        /// <param name="Interface">Interface removida</param>
        void _Interfaces_InterfaceRemovida(DadosInterface Interface)
        {
            // Clears the flag of the first entry with the same port and serial, so the gain is
            // sent again when that interface reappears.
            for (int i = 0; i < _Interfaces.PortasConfiguradas.Count; i++)
            {
                if (_Interfaces.PortasConfiguradas[i].Porta == Interface.Porta && _Interfaces.PortasConfiguradas[i].Serie == Interface.Serial)
                {
                    _Interfaces.PortasConfiguradas[i].GanhoSelecionado = false;
                    return;
                }
            }
        }

        #region Profiles
        /// <summary>
        /// Variável que guarda o texto original do título do sistema
        /// </summary>
        private string _Titulo = "";

        /// <summary>
        /// Método chamado quando o ser usuário clica no menu para carregar um profile
        /// </summary>
        /// <param name="sender">Objeto que chamou a ação</param>
        /// <param name="e">Parar de eventos</param>
        private void maCarregarProfile_Click(object sender, EventArgs e)
        {
            // Loading a profile unpacks the chosen .pflaqd file over the configuration folder.
            // Nothing else happens unless unpacking succeeds.
            OpenFileDialog lAbrir = new OpenFileDialog();

            lAbrir.Filter = "SELLENO Profiles (*.pflaqd)|*.pflaqd";
            lAbrir.InitialDirectory = SELLENO.Classes_Gerais.UsoGeral.RetornarPastaProfiles();
            if (lAbrir.ShowDialog() == DialogResult.OK)
            {
                if (SELLENO.Classes_Gerais.UsoGeral.Descompactar(lAbrir.FileName, SELLENO.Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes()))
                {
                    AtualizarProfile();

                    MessageBox.Show(SELLENO.Idiomas.Idiomas.RetornaMensagem("profilecarregado", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)),
                        SELLENO.Idiomas.Idiomas.RetornaMensagem("tituloprofile", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Calibrations are removed after a profile is loaded, and the user is then
                    // warned to recalibrate.
                    ColecaoCalibracao.RemoverCalibracoes(UsoGeral.RetornarPastaConfiguracoes());

                    MessageBox.Show(SELLENO.Idiomas.Idiomas.RetornaMensagem("recalibrar", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)),
                        SELLENO.Idiomas.Idiomas.RetornaMensagem("titulorecalibrar", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Método chamado quando o ser usuário clica no menu para salvar um profile
        /// </summary>
        /// <param name="sender">Objeto que chamou a ação</param>
        /// <param name="e">Parar de eventos</param>
        private void baSalvarProfile_Click(object sender, EventArgs e)
        {
            // Saving first records the profile name and then compresses the configuration folder
            // into the chosen file.
            SaveFileDialog lSalvar = new SaveFileDialog();

            lSalvar.Filter = "SELLENO Profiles (*.pflaqd)|*.pflaqd";
            lSalvar.InitialDirectory = SELLENO.Classes_Gerais.UsoGeral.RetornarPastaProfiles();
            if (lSalvar.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    FileInfo lInfo = new FileInfo(lSalvar.FileName);
                    // The name is the file name without its extension, for example "rato.pflaqd"
                    // gives "rato". Replace removes every occurrence of the extension text.
                    SELLENO.Classes_Config.DadosProfile.Salvar(lInfo.Name.Replace(lInfo.Extension, ""));

                    // Only files matching the "xml" filter go into the archive.
                    if (SELLENO.Classes_Gerais.UsoGeral.Compactar(SELLENO.Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes(), lSalvar.FileName, new string[] { "xml" }))
                    {
                        AtualizarProfile();

                        MessageBox.Show(SELLENO.Idiomas.Idiomas.RetornaMensagem("profilesalvo", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)),
                            SELLENO.Idiomas.Idiomas.RetornaMensagem("tituloprofile", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch { }
            }
        }


        /// <summary>
        /// Método que atualiza o profile carregado no título do sitema
        /// </summary>
        public void AtualizarProfile()
        {
            // Rebuilt from _Titulo every time, so repeated calls replace the profile suffix
            // instead of adding to it.
            this.Text = _Titulo + " [" + Idiomas.Idiomas.RetornaMensagem("profile", typeof(Idiomas.Aquisicao.Mensagens)) + ": " +
                SELLENO.Classes_Config.DadosProfile.CarregarProfile() + "]";
        }
        #endregion

        #region Memória
        /// <summary>
        /// Método chamado quando o usuário clica no menu para abrir o formulário da informação da memória
        /// </summary>
        /// <param name="sender">Objeto que disparou os eventos</param>
        /// <param name="e">Parâmetro do evento</param>
        private void tsmiAMemoria_Click(object sender, EventArgs e)
        {
            // The memory form is not an MDI child and leaves the main menus enabled. Only its own
            // menu item is disabled, which keeps a single instance open.
            frmMemoria _frmMemoria = new frmMemoria();
            // The memorized value goes in when the form opens and is read back when it closes, so
            // it persists across openings.
            _frmMemoria.MemoriaMemorizada = _MemoriaMemorizada;
            _frmMemoria.FormClosed += new FormClosedEventHandler(xiMemoria_FormClosed);
            tsmiAMemoria.Enabled = false;
            _frmMemoria.Show();
        }

        /// <summary>
        /// Método chamado pelo formulário de memória para saber se o formulário foi fechado
        /// </summary>
        /// <param name="sender">Form que fechou</param>
        /// <param name="e">Não utilizado</param>
        private void xiMemoria_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Keeps the form's last memorized RAM value for the next opening, then enables the
            // menu item again.
            _MemoriaMemorizada = ((frmMemoria)sender).MemoriaMemorizada;
            sender = null;
            tsmiAMemoria.Enabled = true;
        }
        #endregion
    }
}

using System.ComponentModel;
using System.Windows.Forms;

namespace SELLENO.Formularios.Aquisicao
{
    partial class frmConfiguracaoAquisicaoAutomatica
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private TextBox txtPasta;
        private Label label1;
        private Button bSelecionar;
        private GroupBox groupBox1;
        private CheckBox chkSepararCanais;
        private TextBox txtCanal1;
        private Label label2;
        private TextBox txtCanal8;
        private Label label6;
        private TextBox txtCanal7;
        private Label label7;
        private TextBox txtCanal6;
        private Label label8;
        private TextBox txtCanal5;
        private Label label9;
        private TextBox txtCanal4;
        private Label label5;
        private TextBox txtCanal3;
        private Label label4;
        private TextBox txtCanal2;
        private Label label3;
        private GroupBox groupBox2;
        private CheckBox chkAtivar;
        private CheckBox chkIniciarNovaAquisicao;
        private Button bCancelar;
        private Button bOK;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private GroupBox groupBox3;
        private Label label10;
        private ComboBox cmbTipoHorario;
        private Label label11;
        private ComboBox cmbConfigTempo;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtPasta = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bSelecionar = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtCanal8 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtCanal7 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtCanal6 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtCanal5 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtCanal4 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCanal3 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtCanal2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCanal1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkSepararCanais = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbConfigTempo = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbTipoHorario = new System.Windows.Forms.ComboBox();
            this.chkIniciarNovaAquisicao = new System.Windows.Forms.CheckBox();
            this.chkAtivar = new System.Windows.Forms.CheckBox();
            this.bCancelar = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPasta
            // 
            this.txtPasta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPasta.Location = new System.Drawing.Point(107, 19);
            this.txtPasta.Name = "txtPasta";
            this.txtPasta.ReadOnly = true;
            this.txtPasta.Size = new System.Drawing.Size(259, 20);
            this.txtPasta.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Pasta para Salvar:";
            // 
            // bSelecionar
            // 
            this.bSelecionar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bSelecionar.Location = new System.Drawing.Point(372, 19);
            this.bSelecionar.Name = "bSelecionar";
            this.bSelecionar.Size = new System.Drawing.Size(75, 23);
            this.bSelecionar.TabIndex = 2;
            this.bSelecionar.Text = "Selecionar";
            this.bSelecionar.UseVisualStyleBackColor = true;
            this.bSelecionar.Click += new System.EventHandler(this.bSelecionar_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtCanal8);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtCanal7);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtCanal6);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtCanal5);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txtCanal4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtCanal3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtCanal2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtCanal1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(7, 68);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(440, 128);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Nomes arquivos";
            // 
            // txtCanal8
            // 
            this.txtCanal8.Location = new System.Drawing.Point(294, 97);
            this.txtCanal8.MaxLength = 10;
            this.txtCanal8.Name = "txtCanal8";
            this.txtCanal8.Size = new System.Drawing.Size(140, 20);
            this.txtCanal8.TabIndex = 15;
            this.txtCanal8.TextChanged += new System.EventHandler(this.txtCanal_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(242, 100);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "Canal 8:";
            // 
            // txtCanal7
            // 
            this.txtCanal7.Location = new System.Drawing.Point(294, 71);
            this.txtCanal7.MaxLength = 10;
            this.txtCanal7.Name = "txtCanal7";
            this.txtCanal7.Size = new System.Drawing.Size(140, 20);
            this.txtCanal7.TabIndex = 13;
            this.txtCanal7.TextChanged += new System.EventHandler(this.txtCanal_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(242, 74);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(46, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "Canal 7:";
            // 
            // txtCanal6
            // 
            this.txtCanal6.Location = new System.Drawing.Point(294, 45);
            this.txtCanal6.MaxLength = 10;
            this.txtCanal6.Name = "txtCanal6";
            this.txtCanal6.Size = new System.Drawing.Size(140, 20);
            this.txtCanal6.TabIndex = 11;
            this.txtCanal6.TextChanged += new System.EventHandler(this.txtCanal_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(242, 48);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(46, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "Canal 6:";
            // 
            // txtCanal5
            // 
            this.txtCanal5.Location = new System.Drawing.Point(294, 19);
            this.txtCanal5.MaxLength = 10;
            this.txtCanal5.Name = "txtCanal5";
            this.txtCanal5.Size = new System.Drawing.Size(140, 20);
            this.txtCanal5.TabIndex = 9;
            this.txtCanal5.TextChanged += new System.EventHandler(this.txtCanal_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(242, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "Canal 5:";
            // 
            // txtCanal4
            // 
            this.txtCanal4.Location = new System.Drawing.Point(58, 97);
            this.txtCanal4.MaxLength = 10;
            this.txtCanal4.Name = "txtCanal4";
            this.txtCanal4.Size = new System.Drawing.Size(140, 20);
            this.txtCanal4.TabIndex = 7;
            this.txtCanal4.TextChanged += new System.EventHandler(this.txtCanal_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 100);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Canal 4:";
            // 
            // txtCanal3
            // 
            this.txtCanal3.Location = new System.Drawing.Point(58, 71);
            this.txtCanal3.MaxLength = 10;
            this.txtCanal3.Name = "txtCanal3";
            this.txtCanal3.Size = new System.Drawing.Size(140, 20);
            this.txtCanal3.TabIndex = 5;
            this.txtCanal3.TextChanged += new System.EventHandler(this.txtCanal_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Canal 3:";
            // 
            // txtCanal2
            // 
            this.txtCanal2.Location = new System.Drawing.Point(58, 45);
            this.txtCanal2.MaxLength = 10;
            this.txtCanal2.Name = "txtCanal2";
            this.txtCanal2.Size = new System.Drawing.Size(140, 20);
            this.txtCanal2.TabIndex = 3;
            this.txtCanal2.TextChanged += new System.EventHandler(this.txtCanal_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Canal 2:";
            // 
            // txtCanal1
            // 
            this.txtCanal1.Location = new System.Drawing.Point(58, 19);
            this.txtCanal1.MaxLength = 10;
            this.txtCanal1.Name = "txtCanal1";
            this.txtCanal1.Size = new System.Drawing.Size(140, 20);
            this.txtCanal1.TabIndex = 1;
            this.txtCanal1.TextChanged += new System.EventHandler(this.txtCanal_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Canal 1:";
            // 
            // chkSepararCanais
            // 
            this.chkSepararCanais.AutoSize = true;
            this.chkSepararCanais.Location = new System.Drawing.Point(10, 45);
            this.chkSepararCanais.Name = "chkSepararCanais";
            this.chkSepararCanais.Size = new System.Drawing.Size(233, 17);
            this.chkSepararCanais.TabIndex = 4;
            this.chkSepararCanais.Text = "Gravar cada canal em um arquivo separado";
            this.chkSepararCanais.UseVisualStyleBackColor = true;
            this.chkSepararCanais.CheckedChanged += new System.EventHandler(this.chkSepararCanais_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.chkIniciarNovaAquisicao);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.chkSepararCanais);
            this.groupBox2.Controls.Add(this.txtPasta);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.bSelecionar);
            this.groupBox2.Enabled = false;
            this.groupBox2.Location = new System.Drawing.Point(12, 35);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(453, 284);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.cmbConfigTempo);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.cmbTipoHorario);
            this.groupBox3.Location = new System.Drawing.Point(7, 202);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(440, 76);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Configuração do horário para salvar automaticamente";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 22);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(145, 13);
            this.label11.TabIndex = 3;
            this.label11.Text = "Intervalo entre as gravações:";
            // 
            // cmbConfigTempo
            // 
            this.cmbConfigTempo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConfigTempo.FormattingEnabled = true;
            this.cmbConfigTempo.Location = new System.Drawing.Point(204, 19);
            this.cmbConfigTempo.Name = "cmbConfigTempo";
            this.cmbConfigTempo.Size = new System.Drawing.Size(121, 21);
            this.cmbConfigTempo.TabIndex = 2;
            this.cmbConfigTempo.SelectedIndexChanged += new System.EventHandler(this.cmbConfigTempo_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 49);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(192, 13);
            this.label10.TabIndex = 1;
            this.label10.Text = "Criar novo(s) arquivo(s)  na hora do dia:";
            // 
            // cmbTipoHorario
            // 
            this.cmbTipoHorario.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoHorario.FormattingEnabled = true;
            this.cmbTipoHorario.Location = new System.Drawing.Point(204, 46);
            this.cmbTipoHorario.Name = "cmbTipoHorario";
            this.cmbTipoHorario.Size = new System.Drawing.Size(121, 21);
            this.cmbTipoHorario.TabIndex = 0;
            // 
            // chkIniciarNovaAquisicao
            // 
            this.chkIniciarNovaAquisicao.AutoSize = true;
            this.chkIniciarNovaAquisicao.Location = new System.Drawing.Point(249, 45);
            this.chkIniciarNovaAquisicao.Name = "chkIniciarNovaAquisicao";
            this.chkIniciarNovaAquisicao.Size = new System.Drawing.Size(186, 17);
            this.chkIniciarNovaAquisicao.TabIndex = 7;
            this.chkIniciarNovaAquisicao.Text = "Iniciar nova aquisição após salvar";
            this.chkIniciarNovaAquisicao.UseVisualStyleBackColor = true;
            // 
            // chkAtivar
            // 
            this.chkAtivar.AutoSize = true;
            this.chkAtivar.Location = new System.Drawing.Point(12, 12);
            this.chkAtivar.Name = "chkAtivar";
            this.chkAtivar.Size = new System.Drawing.Size(140, 17);
            this.chkAtivar.TabIndex = 6;
            this.chkAtivar.Text = "Salvar automaticamente";
            this.chkAtivar.UseVisualStyleBackColor = true;
            this.chkAtivar.CheckedChanged += new System.EventHandler(this.chkAtivar_CheckedChanged);
            // 
            // bCancelar
            // 
            this.bCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancelar.Location = new System.Drawing.Point(388, 325);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(75, 23);
            this.bCancelar.TabIndex = 7;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            this.bCancelar.Click += new System.EventHandler(this.bCancelar_Click);
            // 
            // bOK
            // 
            this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bOK.Enabled = false;
            this.bOK.Location = new System.Drawing.Point(12, 325);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 7;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 351);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(475, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 8;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(460, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "gfhgfhfhgfh";
            // 
            // frmConfiguracaoAquisicaoAutomatica
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancelar;
            this.ClientSize = new System.Drawing.Size(475, 373);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancelar);
            this.Controls.Add(this.chkAtivar);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmConfiguracaoAquisicaoAutomatica";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuração da aquisição automática";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}

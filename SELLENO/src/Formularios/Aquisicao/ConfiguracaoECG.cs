/*
 * Dialog that edits an ECG configuration object's derivation, gain and operation mode through
 * three drop-down lists. The constructor fills the lists first. When it is given the object, it
 * turns each stored value into a list index: gain is divided by 8 and mode by 32. OK reverses that
 * mapping and writes the results back into the same object, so the caller sees the change without
 * copying anything. Cancel leaves the object as it was.
 */
#region Diretivas de Compilacao

#endregion

#region Using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace SELLENO.Formularios.Aquisicao
{
    /// <summary>
    /// Interface para configurar os dados do ECG
    /// </summary>
    internal class ConfiguracaoECG : Form
    {
        #region Declarações

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cDerivacao;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cGanho;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cModosOperacao;
        private System.Windows.Forms.Button bCancelar;
        private System.Windows.Forms.Button bOK;

        /// <summary>
        /// Edited in place by bOK_Click; it is null only when the parameterless constructor is used
        /// on its own.
        /// </summary>
        internal Classes_Config.DadosECG _DadosECG;

        #endregion

        #region Métodos

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cDerivacao = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cGanho = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cModosOperacao = new System.Windows.Forms.ComboBox();
            this.bCancelar = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Derivação:";
            // 
            // cDerivacao
            // 
            this.cDerivacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cDerivacao.FormattingEnabled = true;
            this.cDerivacao.Location = new System.Drawing.Point(125, 12);
            this.cDerivacao.Name = "cDerivacao";
            this.cDerivacao.Size = new System.Drawing.Size(108, 21);
            this.cDerivacao.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Ganho:";
            // 
            // cGanho
            // 
            this.cGanho.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cGanho.FormattingEnabled = true;
            this.cGanho.Location = new System.Drawing.Point(125, 39);
            this.cGanho.Name = "cGanho";
            this.cGanho.Size = new System.Drawing.Size(108, 21);
            this.cGanho.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Modos de Operação:";
            // 
            // cModosOperacao
            // 
            this.cModosOperacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cModosOperacao.FormattingEnabled = true;
            this.cModosOperacao.Location = new System.Drawing.Point(125, 66);
            this.cModosOperacao.Name = "cModosOperacao";
            this.cModosOperacao.Size = new System.Drawing.Size(108, 21);
            this.cModosOperacao.TabIndex = 1;
            // 
            // bCancelar
            // 
            this.bCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancelar.Location = new System.Drawing.Point(158, 93);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(75, 23);
            this.bCancelar.TabIndex = 2;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            this.bCancelar.Click += new System.EventHandler(this.bCancelar_Click);
            // 
            // bOK
            // 
            this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bOK.Location = new System.Drawing.Point(15, 93);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 2;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // ConfiguracaoECG
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancelar;
            this.ClientSize = new System.Drawing.Size(244, 120);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancelar);
            this.Controls.Add(this.cModosOperacao);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cGanho);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cDerivacao);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ConfiguracaoECG";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuração ECG";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Construtores

        /// <summary>
        /// Construtor padrão
        /// </summary>
        public ConfiguracaoECG()
        {
            // The combo boxes exist only after this call, so Carregar must come after it.
            InitializeComponent();
            Carregar();
            // The overload assigns the real object after this constructor returns, because this()
            // runs first.
            _DadosECG = null;
        }

        /// <summary>
        /// Construtor recebendo os valores atuais
        /// </summary>
        /// <param name="DadosECG">Dados com as informações atuais do ECG</param>
        public ConfiguracaoECG(Classes_Config.DadosECG DadosECG)
            : this()
        {
            _DadosECG = DadosECG;

            if (_DadosECG != null)
            {
                cDerivacao.SelectedIndex = _DadosECG.ValorDerivacao;
                // Integer division maps stored multiples back to indices: ValorGanho 16 gives
                // index 2 ("2"), and ValorOperacao 64 gives index 2, the third mode.
                cGanho.SelectedIndex = _DadosECG.ValorGanho / 8;
                cModosOperacao.SelectedIndex = _DadosECG.ValorOperacao / 32;
            }
        }

        #endregion

        #region Subrotinas particulares

        /// <summary>
        /// Carrega as propriedades a serem setadas
        /// </summary>
        private void Carregar()
        {
            CarregarDerivacao();
            CarregarGanho();
            CarregarModoOperacao();
        }

        /// <summary>
        /// Carrega as Derivações
        /// </summary>
        private void CarregarDerivacao()
        {
            // The position in this list is the stored ValorDerivacao, so inserting or reordering
            // items changes what saved values mean.
            cDerivacao.Items.Add("DI");
            cDerivacao.Items.Add("DII");
            cDerivacao.Items.Add("DIII");
            cDerivacao.Items.Add("aVR");
            cDerivacao.Items.Add("aVL");
            cDerivacao.Items.Add("aVF");
            cDerivacao.Items.Add("V");
            cDerivacao.Items.Add("Cal");
        }

        /// <summary>
        /// Carrega o ganho
        /// </summary>
        private void CarregarGanho()
        {
            // Index 0 is formatted with the current culture, so it may show as "0,5".
            cGanho.Items.Add((0.5f).ToString("0.0"));
            cGanho.Items.Add("1");
            cGanho.Items.Add("2");
            cGanho.Items.Add("4");
        }

        /// <summary>
        /// Carrega os modos de operação
        /// </summary>
        private void CarregarModoOperacao()
        {
            // The texts are localized, but the item index alone encodes the mode.
            cModosOperacao.Items.Add(Idiomas.Idiomas.RetornaMensagem("mododiagnostico", typeof(Idiomas.Aquisicao.Mensagens)));
            cModosOperacao.Items.Add(Idiomas.Idiomas.RetornaMensagem("modomonitor", typeof(Idiomas.Aquisicao.Mensagens)));
            cModosOperacao.Items.Add(Idiomas.Idiomas.RetornaMensagem("modooperacao", typeof(Idiomas.Aquisicao.Mensagens)));
        }

        #endregion

        #region Click's

        private void bCancelar_Click(object sender, EventArgs e)
        {
            // Cancel never touches _DadosECG.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            _DadosECG.ValorDerivacao = cDerivacao.SelectedIndex;
            // This is the inverse of the constructor: gain index 3 is stored as 24, and mode index
            // 1 as 32.
            _DadosECG.ValorGanho = cGanho.SelectedIndex * 8;
            _DadosECG.ValorOperacao = cModosOperacao.SelectedIndex * 32;

            // On a form shown with ShowDialog, setting DialogResult closes it, so no explicit
            // Close is needed here.
            DialogResult = DialogResult.OK;
        }

        #endregion

        #endregion
    }
}

/*
 * Two dialogs over the program's set of communication connections. StatusComunicacao lists each
 * connection with a status lamp, its port or demo type and its error message. Once shown, it
 * refreshes those rows every 500 ms from the same connection objects until the form closes. Its
 * static VerificarEstatus condenses all connections into one status. frmLogEquipamento lets the
 * user pick a connection, choose a text file and start or stop that connection's log recording. It
 * keeps the open file in its fields between the start and stop clicks and stops a running
 * recording when the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;

using SELLENO.Comunicacao;
using Interfaces;
using Lista;

namespace SELLENO.Formularios.Aquisicao
{
	/// <summary>
	/// Summary description for StatusComunicacao.
	/// </summary>
	internal class StatusComunicacao : System.Windows.Forms.Form
	{
		/// <summary>
		/// Connections to display. It stays null with the parameterless constructor, in which case
		/// the list is left empty.
		/// </summary>
		private SELLENO.Comunicacao.Comunicacao _Comunicacao;
		private System.Windows.Forms.Button bOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Lista.ctrlLista lista1;
		/// <summary>
		/// Ticks every 500 ms. It is started in the Shown handler and stopped in FormClosing.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private Lista.ctrlCelulaColuna coluna4;
		private Lista.ctrlCelulaColuna coluna5;
		private Lista.ctrlCelulaColuna coluna6;

		public StatusComunicacao()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Holds the connection set by reference. Rows are built from it only when the form is
		/// shown.
		/// </summary>
		public StatusComunicacao(SELLENO.Comunicacao.Comunicacao Comunicacoes) : this()
		{
			_Comunicacao = Comunicacoes;
		}

		private void StatusComunicacao_Shown(object sender, System.EventArgs e)
		{
			CarregarConexoes();
			this.timer1.Start();
		}

		/// <summary>
		/// Adds one row per connection with three cells: a lamp, the port (or the demo type when it
		/// is non-empty), and the last error message. The lamp is never shown as a control.
		/// Instead, its PintandoFundo method is handed to the first cell as a drawing callback, so
		/// the cell paints the lamp's state.
		/// </summary>
		private void CarregarConexoes()
		{
			if(_Comunicacao == null) return;

			ctrlItens li;
			SELLENO.Controles.Lampada Lam;

			foreach(SELLENO.Comunicacao.DadosComunicacao Conexao in _Comunicacao)
			{
				li = new ctrlItens();

				//Imagem
				li.SubItems.Add("");
				Lam = new SELLENO.Controles.Lampada();
				Lam.Visible = false;
				li.SubItems[0].Controle = Lam;
				li.ControleVisivel = ctrlItemBase.e_CotroleVisivel.Nunca;

				li.SubItems[0].DrawText = false;
				li.SubItems[0].DrawComplementar = new clListaUsoGeral.d_DrawComplementar(Lam.PintandoFundo);

				//Porta
				if(Conexao.TipoDemo != "")
				{
					li.SubItems.Add(Conexao.TipoDemo);
				}
				else
				{
					li.SubItems.Add(Conexao.Porta);
				}

				//Mensagem
				li.SubItems.Add(Conexao.Comunicacao.MensagemErro);

				// Sets the lamp's initial state; timer1_Tick keeps it current afterwards.
				Lam.Estatus = Conexao.Comunicacao.StatusConexao;
	
				this.lista1.Items.Add(li);
			}
		}

		private void StatusComunicacao_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			this.timer1.Stop();
		}

		/// <summary>
		/// Matches each row to a connection by the text in its second cell, first against a
		/// non-empty demo type and then against the port. It then copies that connection's status
		/// to the row's lamp and its error message to the third cell. A connection whose demo type
		/// is set but differs still gets the port comparison. Rows exist only when _Comunicacao is
		/// non-null, so with none the loop body never runs.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			for(int i=0; i<this.lista1.Items.Count; i++)
			{
				// Relies on CarregarConexoes having stored a Lampada in the first cell of every
				// row.
				SELLENO.Controles.Lampada Lam = (SELLENO.Controles.Lampada)this.lista1.Items[i].SubItems[0].Controle;

				foreach(SELLENO.Comunicacao.DadosComunicacao Conexao in _Comunicacao)
				{
					if(Conexao.TipoDemo != "" && Conexao.TipoDemo == this.lista1.Items[i].SubItems[1].Text)
					{
						Lam.Estatus = Conexao.Comunicacao.StatusConexao;
						this.lista1.Items[i].SubItems[2].Text = Conexao.Comunicacao.MensagemErro;
						break;
					}

					if(Conexao.Porta == this.lista1.Items[i].SubItems[1].Text)
					{
						Lam.Estatus = Conexao.Comunicacao.StatusConexao;
						this.lista1.Items[i].SubItems[2].Text = Conexao.Comunicacao.MensagemErro;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Returns Conectando as soon as any connection is connecting; otherwise Conectado if at
		/// least one is connected, else Desconectada. For example, [Conectado, Desconectada] gives
		/// Conectado, while [Conectado, Conectando] stops at the second entry and gives Conectando.
		/// Other states never overwrite an earlier result.
		/// </summary>
		public static DadosInterface.e_EstatusInterfaces VerificarEstatus(Comunicacao.Comunicacao Comunicacao)
		{
			DadosInterface.e_EstatusInterfaces Estatus = DadosInterface.e_EstatusInterfaces.Desconectada;

			//Checar se existe alguma conexão conectada ou conectando-se
			foreach(SELLENO.Comunicacao.DadosComunicacao Conexao in Comunicacao)
			{
				if(Conexao.Comunicacao.StatusConexao == DadosInterface.e_EstatusInterfaces.Conectado)
				{
					Estatus = DadosInterface.e_EstatusInterfaces.Conectado;
				}
				else if(Conexao.Comunicacao.StatusConexao == DadosInterface.e_EstatusInterfaces.Conectando)
				{
					Estatus = DadosInterface.e_EstatusInterfaces.Conectando;
					break;
				}
			}

			return Estatus;
		}

		/// <summary>
		/// Also reached with Esc, because bOK is the CancelButton.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Lista.ctrlCelulaColuna ctrlCelulaColuna1 = new Lista.ctrlCelulaColuna();
            Lista.ctrlCelulaColuna ctrlCelulaColuna2 = new Lista.ctrlCelulaColuna();
            Lista.ctrlCelulaColuna ctrlCelulaColuna3 = new Lista.ctrlCelulaColuna();
            this.bOK = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lista1 = new Lista.ctrlLista();
            this.SuspendLayout();
            // 
            // bOK
            // 
            this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bOK.Location = new System.Drawing.Point(485, 308);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 0;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.button1_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lista1
            // 
            this.lista1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lista1.BackColor = System.Drawing.Color.White;
            ctrlCelulaColuna1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            ctrlCelulaColuna1.ForeColor = System.Drawing.Color.Black;
            ctrlCelulaColuna1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ctrlCelulaColuna1.Text = "";
            ctrlCelulaColuna1.Width = 30;
            ctrlCelulaColuna2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            ctrlCelulaColuna2.ForeColor = System.Drawing.Color.Black;
            ctrlCelulaColuna2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ctrlCelulaColuna2.Text = "Porta";
            ctrlCelulaColuna2.Width = 100;
            ctrlCelulaColuna3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            ctrlCelulaColuna3.ForeColor = System.Drawing.Color.Black;
            ctrlCelulaColuna3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ctrlCelulaColuna3.Text = "Mensagem";
            ctrlCelulaColuna3.Width = 390;
            this.lista1.Colunas.Add(ctrlCelulaColuna1);
            this.lista1.Colunas.Add(ctrlCelulaColuna2);
            this.lista1.Colunas.Add(ctrlCelulaColuna3);
            this.lista1.Location = new System.Drawing.Point(12, 12);
            this.lista1.Name = "lista1";
            this.lista1.Size = new System.Drawing.Size(548, 290);
            this.lista1.TabIndex = 1;
            // 
            // StatusComunicacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bOK;
            this.ClientSize = new System.Drawing.Size(572, 343);
            this.Controls.Add(this.lista1);
            this.Controls.Add(this.bOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.Name = "StatusComunicacao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Status Conexões";
            this.Shown += new System.EventHandler(this.StatusComunicacao_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StatusComunicacao_FormClosing);
            this.ResumeLayout(false);

		}
		#endregion
	}

    internal class frmLogEquipamento : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ComboBox cmbInterface;
        private Label label1;
        /// <summary>
        /// Connection set. The combo box entries are added in the same order, so a combo index
        /// doubles as an index into this collection.
        /// </summary>
        private SELLENO.Comunicacao.Comunicacao _Comunicacoes;
        /// <summary>
        /// File stream for the recording in progress, opened by bGravar_Click together with _Escr.
        /// Both are null when nothing is being recorded.
        /// </summary>
        private System.IO.FileStream _Arq;
        private System.IO.StreamWriter _Escr;
        private Button bGravar;
        private Button bSair;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.cmbInterface = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bGravar = new System.Windows.Forms.Button();
            this.bSair = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmbInterface
            // 
            this.cmbInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInterface.FormattingEnabled = true;
            this.cmbInterface.Location = new System.Drawing.Point(85, 12);
            this.cmbInterface.Name = "cmbInterface";
            this.cmbInterface.Size = new System.Drawing.Size(193, 24);
            this.cmbInterface.TabIndex = 0;
            this.cmbInterface.SelectedIndexChanged += new System.EventHandler(this.cmbInterface_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Interface:";
            // 
            // bGravar
            // 
            this.bGravar.Location = new System.Drawing.Point(15, 54);
            this.bGravar.Name = "bGravar";
            this.bGravar.Size = new System.Drawing.Size(75, 23);
            this.bGravar.TabIndex = 2;
            this.bGravar.Text = "Gravar";
            this.bGravar.UseVisualStyleBackColor = true;
            this.bGravar.Click += new System.EventHandler(this.bGravar_Click);
            // 
            // bSair
            // 
            this.bSair.Location = new System.Drawing.Point(204, 54);
            this.bSair.Name = "bSair";
            this.bSair.Size = new System.Drawing.Size(75, 23);
            this.bSair.TabIndex = 3;
            this.bSair.Text = "Sair";
            this.bSair.UseVisualStyleBackColor = true;
            this.bSair.Click += new System.EventHandler(this.bSair_Click);
            // 
            // frmLogEquipamento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(291, 88);
            this.Controls.Add(this.bSair);
            this.Controls.Add(this.bGravar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbInterface);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmLogEquipamento";
            this.Text = "Log Equipamento";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLogEquipamento_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Gravar stays disabled until an interface is selected in the combo box.
        /// </summary>
        public frmLogEquipamento()
        {
            InitializeComponent();
            this.bGravar.Enabled = false;
        }

        public frmLogEquipamento(SELLENO.Comunicacao.Comunicacao Comunicacoes)
            : this()
        {
            //Gravar as informações das Comunicações
            _Comunicacoes = Comunicacoes;

            if (_Comunicacoes != null)
            {
                for (int i = 0; i < _Comunicacoes.Count; i++)
                {
                    // Each entry reads as the port, a dash and the model. Its position must match
                    // i for bGravar_Click to reach the right connection.
                    cmbInterface.Items.Add(_Comunicacoes[i].Porta + " - " + _Comunicacoes[i].Modelo);
                }
            }
            
        }

        private void bSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmbInterface_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.bGravar.Enabled = cmbInterface.SelectedIndex >= 0;
        }

        /// <summary>
        /// Acts as a start/stop toggle keyed on the button text. Start asks for a .txt file,
        /// creates or overwrites it, and hands the writer to the selected connection's GravarLog.
        /// It then relabels the button Parar and locks the combo box so the index cannot change
        /// mid-recording. Stop closes the file first, then calls PararGravacaoLog on the same
        /// connection and restores the controls.
        /// </summary>
        private void bGravar_Click(object sender, EventArgs e)
        {
            if (this.bGravar.Text == "Gravar")
            {
                System.Windows.Forms.SaveFileDialog Dlg = new System.Windows.Forms.SaveFileDialog();

                Dlg.Filter = "Arquivo texto (*.txt)|*.txt";

                if (Dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        _Arq = new System.IO.FileStream(Dlg.FileName, System.IO.FileMode.Create);
                        _Escr = new System.IO.StreamWriter(_Arq);

                        _Comunicacoes[this.cmbInterface.SelectedIndex].Comunicacao.GravarLog(_Escr);

                        this.bGravar.Text = "Parar";
                        this.cmbInterface.Enabled = false;
                    }
                    catch (Exception E)
                    {
                        // Releases whatever was opened before the failure, so the fields return to
                        // null and the button stays in start mode.
                        FecharArquivoLog();

                        System.Windows.Forms.MessageBox.Show(
                            E.ToString(),
                            "Erro",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }

                // The dialog is disposed whether or not a file was chosen.
                Dlg.Dispose();
                Dlg = null;
            }
            else
            {
                FecharArquivoLog();

                _Comunicacoes[this.cmbInterface.SelectedIndex].Comunicacao.PararGravacaoLog();

                this.bGravar.Text = "Gravar";
                this.cmbInterface.Enabled = true;
            }
        }

        /// <summary>
        /// Disposes the writer before the stream, each in its own try, so a failure in one still
        /// lets the other be released and both fields cleared.
        /// </summary>
        private void FecharArquivoLog()
        {
            try
            {
                if (_Escr != null)
                {
                    _Escr.Dispose();
                }
            }
            catch
            { }

            _Escr = null;

            try
            {
                if (_Arq != null)
                {
                    _Arq.Dispose();
                }
            }
            catch
            { }

            _Arq = null;
        }

        /// <summary>
        /// A disabled combo box means a recording is running. Clicking the button in that state
        /// takes the stop branch, closing the file and stopping the log before the form goes away.
        /// </summary>
        private void frmLogEquipamento_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.cmbInterface.Enabled)
            {
                this.bGravar.PerformClick();
            }
        }
    }
}

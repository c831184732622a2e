namespace SELLENO.Formularios.Aquisicao
{
    partial class frmSensorMovimento
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ListView lvSensores;
        private System.Windows.Forms.ColumnHeader chSensor;
        private System.Windows.Forms.ColumnHeader chEstado;
        private System.Windows.Forms.GroupBox gbConfiguracao;
        private System.Windows.Forms.Button bAtualizar;
        private System.Windows.Forms.CheckBox chkModoConfiguracao;
        private System.Windows.Forms.Label lEndereco;
        private System.Windows.Forms.NumericUpDown nudEndereco;
        private System.Windows.Forms.Button bTrocarEndereco;
        private System.Windows.Forms.Label lMensagem;
        private System.Windows.Forms.Button bFechar;
        private System.Windows.Forms.Timer tAtualizar;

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
            this.components = new System.ComponentModel.Container();
            this.lvSensores = new System.Windows.Forms.ListView();
            this.chSensor = new System.Windows.Forms.ColumnHeader();
            this.chEstado = new System.Windows.Forms.ColumnHeader();
            this.gbConfiguracao = new System.Windows.Forms.GroupBox();
            this.bAtualizar = new System.Windows.Forms.Button();
            this.chkModoConfiguracao = new System.Windows.Forms.CheckBox();
            this.lEndereco = new System.Windows.Forms.Label();
            this.nudEndereco = new System.Windows.Forms.NumericUpDown();
            this.bTrocarEndereco = new System.Windows.Forms.Button();
            this.lMensagem = new System.Windows.Forms.Label();
            this.bFechar = new System.Windows.Forms.Button();
            this.tAtualizar = new System.Windows.Forms.Timer(this.components);
            this.gbConfiguracao.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEndereco)).BeginInit();
            this.SuspendLayout();
            // 
            // lvSensores
            // 
            this.lvSensores.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSensor,
            this.chEstado});
            this.lvSensores.FullRowSelect = true;
            this.lvSensores.Location = new System.Drawing.Point(12, 12);
            this.lvSensores.Name = "lvSensores";
            this.lvSensores.Size = new System.Drawing.Size(280, 170);
            this.lvSensores.TabIndex = 0;
            this.lvSensores.UseCompatibleStateImageBehavior = false;
            this.lvSensores.View = System.Windows.Forms.View.Details;
            // 
            // chSensor
            // 
            this.chSensor.Text = "Sensor";
            this.chSensor.Width = 80;
            // 
            // chEstado
            // 
            this.chEstado.Text = "Estado";
            this.chEstado.Width = 170;
            // 
            // gbConfiguracao
            // 
            this.gbConfiguracao.Controls.Add(this.bAtualizar);
            this.gbConfiguracao.Controls.Add(this.chkModoConfiguracao);
            this.gbConfiguracao.Controls.Add(this.lEndereco);
            this.gbConfiguracao.Controls.Add(this.nudEndereco);
            this.gbConfiguracao.Controls.Add(this.bTrocarEndereco);
            this.gbConfiguracao.Location = new System.Drawing.Point(12, 190);
            this.gbConfiguracao.Name = "gbConfiguracao";
            this.gbConfiguracao.Size = new System.Drawing.Size(280, 110);
            this.gbConfiguracao.TabIndex = 1;
            this.gbConfiguracao.TabStop = false;
            this.gbConfiguracao.Text = "Configuração";
            // 
            // bAtualizar
            // 
            this.bAtualizar.Location = new System.Drawing.Point(10, 20);
            this.bAtualizar.Name = "bAtualizar";
            this.bAtualizar.Size = new System.Drawing.Size(120, 23);
            this.bAtualizar.TabIndex = 0;
            this.bAtualizar.Text = "Atualizar estado";
            this.bAtualizar.UseVisualStyleBackColor = true;
            this.bAtualizar.Click += new System.EventHandler(this.bAtualizar_Click);
            // 
            // chkModoConfiguracao
            // 
            this.chkModoConfiguracao.AutoSize = true;
            this.chkModoConfiguracao.Location = new System.Drawing.Point(12, 52);
            this.chkModoConfiguracao.Name = "chkModoConfiguracao";
            this.chkModoConfiguracao.TabIndex = 1;
            this.chkModoConfiguracao.Text = "Modo de configuração";
            this.chkModoConfiguracao.UseVisualStyleBackColor = true;
            this.chkModoConfiguracao.CheckedChanged += new System.EventHandler(this.chkModoConfiguracao_CheckedChanged);
            // 
            // lEndereco
            // 
            this.lEndereco.AutoSize = true;
            this.lEndereco.Location = new System.Drawing.Point(9, 81);
            this.lEndereco.Name = "lEndereco";
            this.lEndereco.Text = "Novo endereço:";
            // 
            // nudEndereco
            // 
            this.nudEndereco.Location = new System.Drawing.Point(100, 79);
            this.nudEndereco.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudEndereco.Name = "nudEndereco";
            this.nudEndereco.Size = new System.Drawing.Size(60, 20);
            this.nudEndereco.TabIndex = 2;
            // 
            // bTrocarEndereco
            // 
            this.bTrocarEndereco.Enabled = false;
            this.bTrocarEndereco.Location = new System.Drawing.Point(166, 77);
            this.bTrocarEndereco.Name = "bTrocarEndereco";
            this.bTrocarEndereco.Size = new System.Drawing.Size(104, 23);
            this.bTrocarEndereco.TabIndex = 3;
            this.bTrocarEndereco.Text = "Trocar endereço";
            this.bTrocarEndereco.UseVisualStyleBackColor = true;
            this.bTrocarEndereco.Click += new System.EventHandler(this.bTrocarEndereco_Click);
            // 
            // lMensagem
            // 
            this.lMensagem.Location = new System.Drawing.Point(12, 306);
            this.lMensagem.Name = "lMensagem";
            this.lMensagem.Size = new System.Drawing.Size(280, 30);
            // 
            // bFechar
            // 
            this.bFechar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bFechar.Location = new System.Drawing.Point(217, 340);
            this.bFechar.Name = "bFechar";
            this.bFechar.Size = new System.Drawing.Size(75, 23);
            this.bFechar.TabIndex = 2;
            this.bFechar.Text = "Fechar";
            this.bFechar.UseVisualStyleBackColor = true;
            this.bFechar.Click += new System.EventHandler(this.bFechar_Click);
            // 
            // tAtualizar
            // 
            this.tAtualizar.Interval = 500;
            this.tAtualizar.Tick += new System.EventHandler(this.tAtualizar_Tick);
            // 
            // frmSensorMovimento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bFechar;
            this.ClientSize = new System.Drawing.Size(304, 375);
            this.Controls.Add(this.lvSensores);
            this.Controls.Add(this.gbConfiguracao);
            this.Controls.Add(this.lMensagem);
            this.Controls.Add(this.bFechar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSensorMovimento";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sensores de Movimentação";
            this.Load += new System.EventHandler(this.frmSensorMovimento_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSensorMovimento_FormClosing);
            this.gbConfiguracao.ResumeLayout(false);
            this.gbConfiguracao.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEndereco)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

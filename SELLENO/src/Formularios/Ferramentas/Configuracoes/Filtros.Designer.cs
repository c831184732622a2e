namespace SELLENO.Formularios.Ferramentas.Configuracoes
{
    partial class Filtros
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox lbTracados;
        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.CheckBox chkPassaBaixa;
        private System.Windows.Forms.NumericUpDown nudPassaBaixa;
        private System.Windows.Forms.CheckBox chkPassaAlta;
        private System.Windows.Forms.NumericUpDown nudPassaAlta;
        private System.Windows.Forms.CheckBox chkPassaFaixa;
        private System.Windows.Forms.NumericUpDown nudPassaFaixaLow;
        private System.Windows.Forms.NumericUpDown nudPassaFaixaHigh;
        private System.Windows.Forms.CheckBox chkCortaFaixa;
        private System.Windows.Forms.NumericUpDown nudCortaFaixaLow;
        private System.Windows.Forms.NumericUpDown nudCortaFaixaHigh;
        private System.Windows.Forms.CheckBox chkMedia;
        private System.Windows.Forms.NumericUpDown nudPontosMedia;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancelar;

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
            this.lbTracados = new System.Windows.Forms.ListBox();
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.chkPassaBaixa = new System.Windows.Forms.CheckBox();
            this.nudPassaBaixa = new System.Windows.Forms.NumericUpDown();
            this.chkPassaAlta = new System.Windows.Forms.CheckBox();
            this.nudPassaAlta = new System.Windows.Forms.NumericUpDown();
            this.chkPassaFaixa = new System.Windows.Forms.CheckBox();
            this.nudPassaFaixaLow = new System.Windows.Forms.NumericUpDown();
            this.nudPassaFaixaHigh = new System.Windows.Forms.NumericUpDown();
            this.chkCortaFaixa = new System.Windows.Forms.CheckBox();
            this.nudCortaFaixaLow = new System.Windows.Forms.NumericUpDown();
            this.nudCortaFaixaHigh = new System.Windows.Forms.NumericUpDown();
            this.chkMedia = new System.Windows.Forms.CheckBox();
            this.nudPontosMedia = new System.Windows.Forms.NumericUpDown();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancelar = new System.Windows.Forms.Button();
            this.gbFiltro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPassaBaixa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPassaAlta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPassaFaixaLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPassaFaixaHigh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCortaFaixaLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCortaFaixaHigh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPontosMedia)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTracados
            // 
            this.lbTracados.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbTracados.FormattingEnabled = true;
            this.lbTracados.IntegralHeight = false;
            this.lbTracados.Location = new System.Drawing.Point(12, 12);
            this.lbTracados.Name = "lbTracados";
            this.lbTracados.Size = new System.Drawing.Size(130, 172);
            this.lbTracados.TabIndex = 0;
            this.lbTracados.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbTracados_DrawItem);
            this.lbTracados.SelectedIndexChanged += new System.EventHandler(this.lbTracados_SelectedIndexChanged);
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.chkPassaBaixa);
            this.gbFiltro.Controls.Add(this.chkPassaAlta);
            this.gbFiltro.Controls.Add(this.chkPassaFaixa);
            this.gbFiltro.Controls.Add(this.chkCortaFaixa);
            this.gbFiltro.Controls.Add(this.chkMedia);
            this.gbFiltro.Controls.Add(this.nudPassaBaixa);
            this.gbFiltro.Controls.Add(this.nudPassaAlta);
            this.gbFiltro.Controls.Add(this.nudPassaFaixaLow);
            this.gbFiltro.Controls.Add(this.nudPassaFaixaHigh);
            this.gbFiltro.Controls.Add(this.nudCortaFaixaLow);
            this.gbFiltro.Controls.Add(this.nudCortaFaixaHigh);
            this.gbFiltro.Controls.Add(this.nudPontosMedia);
            this.gbFiltro.Location = new System.Drawing.Point(152, 6);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(350, 178);
            this.gbFiltro.TabIndex = 1;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // chkPassaBaixa
            // 
            this.chkPassaBaixa.AutoSize = true;
            this.chkPassaBaixa.Location = new System.Drawing.Point(12, 22);
            this.chkPassaBaixa.Name = "chkPassaBaixa";
            this.chkPassaBaixa.Size = new System.Drawing.Size(140, 17);
            this.chkPassaBaixa.TabIndex = 0;
            this.chkPassaBaixa.Text = "Passa baixa (Hz)";
            this.chkPassaBaixa.UseVisualStyleBackColor = true;
            this.chkPassaBaixa.CheckedChanged += new System.EventHandler(this.chkFiltro_CheckedChanged);
            // 
            // nudPassaBaixa
            // 
            this.nudPassaBaixa.DecimalPlaces = 2;
            this.nudPassaBaixa.Maximum = new decimal(new int[] {
            249999,
            0,
            0,
            131072});
            this.nudPassaBaixa.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudPassaBaixa.Location = new System.Drawing.Point(170, 20);
            this.nudPassaBaixa.Name = "nudPassaBaixa";
            this.nudPassaBaixa.Size = new System.Drawing.Size(80, 20);
            this.nudPassaBaixa.TabIndex = 1;
            this.nudPassaBaixa.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkPassaAlta
            // 
            this.chkPassaAlta.AutoSize = true;
            this.chkPassaAlta.Location = new System.Drawing.Point(12, 52);
            this.chkPassaAlta.Name = "chkPassaAlta";
            this.chkPassaAlta.Size = new System.Drawing.Size(140, 17);
            this.chkPassaAlta.TabIndex = 2;
            this.chkPassaAlta.Text = "Passa alta (Hz)";
            this.chkPassaAlta.UseVisualStyleBackColor = true;
            this.chkPassaAlta.CheckedChanged += new System.EventHandler(this.chkFiltro_CheckedChanged);
            // 
            // nudPassaAlta
            // 
            this.nudPassaAlta.DecimalPlaces = 2;
            this.nudPassaAlta.Maximum = new decimal(new int[] {
            249999,
            0,
            0,
            131072});
            this.nudPassaAlta.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudPassaAlta.Location = new System.Drawing.Point(170, 50);
            this.nudPassaAlta.Name = "nudPassaAlta";
            this.nudPassaAlta.Size = new System.Drawing.Size(80, 20);
            this.nudPassaAlta.TabIndex = 3;
            this.nudPassaAlta.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkPassaFaixa
            // 
            this.chkPassaFaixa.AutoSize = true;
            this.chkPassaFaixa.Location = new System.Drawing.Point(12, 82);
            this.chkPassaFaixa.Name = "chkPassaFaixa";
            this.chkPassaFaixa.Size = new System.Drawing.Size(140, 17);
            this.chkPassaFaixa.TabIndex = 4;
            this.chkPassaFaixa.Text = "Passa faixa (Hz)";
            this.chkPassaFaixa.UseVisualStyleBackColor = true;
            this.chkPassaFaixa.CheckedChanged += new System.EventHandler(this.chkFiltro_CheckedChanged);
            // 
            // nudPassaFaixaLow
            // 
            this.nudPassaFaixaLow.DecimalPlaces = 2;
            this.nudPassaFaixaLow.Maximum = new decimal(new int[] {
            249999,
            0,
            0,
            131072});
            this.nudPassaFaixaLow.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudPassaFaixaLow.Location = new System.Drawing.Point(170, 80);
            this.nudPassaFaixaLow.Name = "nudPassaFaixaLow";
            this.nudPassaFaixaLow.Size = new System.Drawing.Size(80, 20);
            this.nudPassaFaixaLow.TabIndex = 5;
            this.nudPassaFaixaLow.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudPassaFaixaHigh
            // 
            this.nudPassaFaixaHigh.DecimalPlaces = 2;
            this.nudPassaFaixaHigh.Maximum = new decimal(new int[] {
            249999,
            0,
            0,
            131072});
            this.nudPassaFaixaHigh.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudPassaFaixaHigh.Location = new System.Drawing.Point(260, 80);
            this.nudPassaFaixaHigh.Name = "nudPassaFaixaHigh";
            this.nudPassaFaixaHigh.Size = new System.Drawing.Size(80, 20);
            this.nudPassaFaixaHigh.TabIndex = 6;
            this.nudPassaFaixaHigh.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkCortaFaixa
            // 
            this.chkCortaFaixa.AutoSize = true;
            this.chkCortaFaixa.Location = new System.Drawing.Point(12, 112);
            this.chkCortaFaixa.Name = "chkCortaFaixa";
            this.chkCortaFaixa.Size = new System.Drawing.Size(140, 17);
            this.chkCortaFaixa.TabIndex = 7;
            this.chkCortaFaixa.Text = "Corta faixa (Hz)";
            this.chkCortaFaixa.UseVisualStyleBackColor = true;
            this.chkCortaFaixa.CheckedChanged += new System.EventHandler(this.chkFiltro_CheckedChanged);
            // 
            // nudCortaFaixaLow
            // 
            this.nudCortaFaixaLow.DecimalPlaces = 2;
            this.nudCortaFaixaLow.Maximum = new decimal(new int[] {
            249999,
            0,
            0,
            131072});
            this.nudCortaFaixaLow.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudCortaFaixaLow.Location = new System.Drawing.Point(170, 110);
            this.nudCortaFaixaLow.Name = "nudCortaFaixaLow";
            this.nudCortaFaixaLow.Size = new System.Drawing.Size(80, 20);
            this.nudCortaFaixaLow.TabIndex = 8;
            this.nudCortaFaixaLow.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudCortaFaixaHigh
            // 
            this.nudCortaFaixaHigh.DecimalPlaces = 2;
            this.nudCortaFaixaHigh.Maximum = new decimal(new int[] {
            249999,
            0,
            0,
            131072});
            this.nudCortaFaixaHigh.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudCortaFaixaHigh.Location = new System.Drawing.Point(260, 110);
            this.nudCortaFaixaHigh.Name = "nudCortaFaixaHigh";
            this.nudCortaFaixaHigh.Size = new System.Drawing.Size(80, 20);
            this.nudCortaFaixaHigh.TabIndex = 9;
            this.nudCortaFaixaHigh.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkMedia
            // 
            this.chkMedia.AutoSize = true;
            this.chkMedia.Location = new System.Drawing.Point(12, 142);
            this.chkMedia.Name = "chkMedia";
            this.chkMedia.Size = new System.Drawing.Size(140, 17);
            this.chkMedia.TabIndex = 10;
            this.chkMedia.Text = "Média móvel (pontos)";
            this.chkMedia.UseVisualStyleBackColor = true;
            this.chkMedia.CheckedChanged += new System.EventHandler(this.chkFiltro_CheckedChanged);
            // 
            // nudPontosMedia
            // 
            this.nudPontosMedia.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudPontosMedia.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPontosMedia.Location = new System.Drawing.Point(170, 140);
            this.nudPontosMedia.Name = "nudPontosMedia";
            this.nudPontosMedia.Size = new System.Drawing.Size(80, 20);
            this.nudPontosMedia.TabIndex = 11;
            this.nudPontosMedia.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(316, 194);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(90, 25);
            this.bOK.TabIndex = 2;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancelar
            // 
            this.bCancelar.Location = new System.Drawing.Point(412, 194);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(90, 25);
            this.bCancelar.TabIndex = 3;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            this.bCancelar.Click += new System.EventHandler(this.bCancelar_Click);
            // 
            // Filtros
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancelar;
            this.ClientSize = new System.Drawing.Size(514, 231);
            this.Controls.Add(this.lbTracados);
            this.Controls.Add(this.gbFiltro);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Filtros";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Filtros";
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPassaBaixa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPassaAlta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPassaFaixaLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPassaFaixaHigh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCortaFaixaLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCortaFaixaHigh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPontosMedia)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

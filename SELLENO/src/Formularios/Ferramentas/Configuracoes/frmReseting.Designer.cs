namespace SELLENO.Formularios.Ferramentas.Configuracoes
{
    partial class frmReseting
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lInterface;
        private System.Windows.Forms.ListView lvCanais;
        private System.Windows.Forms.ColumnHeader chCanal;
        private System.Windows.Forms.ColumnHeader chSituacao;
        private System.Windows.Forms.Label lEstatus;
        private System.Windows.Forms.Button bFechar;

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
            this.lInterface = new System.Windows.Forms.Label();
            this.lvCanais = new System.Windows.Forms.ListView();
            this.chCanal = new System.Windows.Forms.ColumnHeader();
            this.chSituacao = new System.Windows.Forms.ColumnHeader();
            this.lEstatus = new System.Windows.Forms.Label();
            this.bFechar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lInterface
            // 
            this.lInterface.Location = new System.Drawing.Point(12, 12);
            this.lInterface.Name = "lInterface";
            this.lInterface.Size = new System.Drawing.Size(310, 30);
            this.lInterface.TabIndex = 0;
            // 
            // lvCanais
            // 
            this.lvCanais.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chCanal,
            this.chSituacao});
            this.lvCanais.FullRowSelect = true;
            this.lvCanais.Location = new System.Drawing.Point(12, 45);
            this.lvCanais.Name = "lvCanais";
            this.lvCanais.Size = new System.Drawing.Size(310, 100);
            this.lvCanais.TabIndex = 1;
            this.lvCanais.UseCompatibleStateImageBehavior = false;
            this.lvCanais.View = System.Windows.Forms.View.Details;
            // 
            // chCanal
            // 
            this.chCanal.Text = "Canal";
            this.chCanal.Width = 120;
            // 
            // chSituacao
            // 
            this.chSituacao.Text = "Situação";
            this.chSituacao.Width = 160;
            // 
            // lEstatus
            // 
            this.lEstatus.Location = new System.Drawing.Point(12, 155);
            this.lEstatus.Name = "lEstatus";
            this.lEstatus.Size = new System.Drawing.Size(210, 20);
            this.lEstatus.TabIndex = 2;
            this.lEstatus.Text = "Aguardando a interface...";
            // 
            // bFechar
            // 
            this.bFechar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bFechar.Location = new System.Drawing.Point(232, 152);
            this.bFechar.Name = "bFechar";
            this.bFechar.Size = new System.Drawing.Size(90, 25);
            this.bFechar.TabIndex = 3;
            this.bFechar.Text = "Fechar";
            this.bFechar.UseVisualStyleBackColor = true;
            // 
            // frmReseting
            // 
            this.AcceptButton = this.bFechar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bFechar;
            this.ClientSize = new System.Drawing.Size(334, 189);
            this.Controls.Add(this.lInterface);
            this.Controls.Add(this.lvCanais);
            this.Controls.Add(this.lEstatus);
            this.Controls.Add(this.bFechar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReseting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Resetando a interface";
            this.Shown += new System.EventHandler(this.frmReseting_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmReseting_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

namespace SELLENO.Formularios.Ferramentas.Log
{
    partial class frmLog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView lvLog;
        private System.Windows.Forms.ColumnHeader chData;
        private System.Windows.Forms.ColumnHeader chAcao;
        private System.Windows.Forms.ColumnHeader chDescricao;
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
            this.lvLog = new System.Windows.Forms.ListView();
            this.chData = new System.Windows.Forms.ColumnHeader();
            this.chAcao = new System.Windows.Forms.ColumnHeader();
            this.chDescricao = new System.Windows.Forms.ColumnHeader();
            this.bFechar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvLog
            // 
            this.lvLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chData,
            this.chAcao,
            this.chDescricao});
            this.lvLog.FullRowSelect = true;
            this.lvLog.GridLines = true;
            this.lvLog.Location = new System.Drawing.Point(12, 12);
            this.lvLog.MultiSelect = false;
            this.lvLog.Name = "lvLog";
            this.lvLog.Size = new System.Drawing.Size(760, 400);
            this.lvLog.TabIndex = 0;
            this.lvLog.UseCompatibleStateImageBehavior = false;
            this.lvLog.View = System.Windows.Forms.View.Details;
            // 
            // chData
            // 
            this.chData.Text = "Data";
            this.chData.Width = 140;
            // 
            // chAcao
            // 
            this.chAcao.Text = "Ação";
            this.chAcao.Width = 200;
            // 
            // chDescricao
            // 
            this.chDescricao.Text = "Descrição";
            this.chDescricao.Width = 400;
            // 
            // bFechar
            // 
            this.bFechar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bFechar.Location = new System.Drawing.Point(682, 420);
            this.bFechar.Name = "bFechar";
            this.bFechar.Size = new System.Drawing.Size(90, 25);
            this.bFechar.TabIndex = 1;
            this.bFechar.Text = "Fechar";
            this.bFechar.UseVisualStyleBackColor = true;
            this.bFechar.Click += new System.EventHandler(this.bFechar_Click);
            // 
            // frmLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 457);
            this.Controls.Add(this.lvLog);
            this.Controls.Add(this.bFechar);
            this.Name = "frmLog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Log";
            this.Shown += new System.EventHandler(this.frmLog_Shown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

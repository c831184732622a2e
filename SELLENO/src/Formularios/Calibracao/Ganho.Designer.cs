namespace SELLENO.Formularios.Calibracao
{
    partial class Ganho
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lLeitura;
        private System.Windows.Forms.Label lZero;
        private System.Windows.Forms.NumericUpDown nudReferencia;
        private System.Windows.Forms.Label lUnidade;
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lLeitura = new System.Windows.Forms.Label();
            this.lZero = new System.Windows.Forms.Label();
            this.nudReferencia = new System.Windows.Forms.NumericUpDown();
            this.lUnidade = new System.Windows.Forms.Label();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancelar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudReferencia)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Leitura atual:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Zero:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(151, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Valor de referência aplicado:";
            // 
            // lLeitura
            // 
            this.lLeitura.Location = new System.Drawing.Point(170, 15);
            this.lLeitura.Name = "lLeitura";
            this.lLeitura.Size = new System.Drawing.Size(100, 13);
            this.lLeitura.TabIndex = 3;
            this.lLeitura.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lZero
            // 
            this.lZero.Location = new System.Drawing.Point(170, 40);
            this.lZero.Name = "lZero";
            this.lZero.Size = new System.Drawing.Size(100, 13);
            this.lZero.TabIndex = 4;
            this.lZero.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // nudReferencia
            // 
            this.nudReferencia.DecimalPlaces = 3;
            this.nudReferencia.Location = new System.Drawing.Point(170, 68);
            this.nudReferencia.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudReferencia.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudReferencia.Name = "nudReferencia";
            this.nudReferencia.Size = new System.Drawing.Size(100, 20);
            this.nudReferencia.TabIndex = 5;
            this.nudReferencia.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lUnidade
            // 
            this.lUnidade.AutoSize = true;
            this.lUnidade.Location = new System.Drawing.Point(276, 70);
            this.lUnidade.Name = "lUnidade";
            this.lUnidade.Size = new System.Drawing.Size(0, 13);
            this.lUnidade.TabIndex = 6;
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(134, 105);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(90, 25);
            this.bOK.TabIndex = 7;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancelar
            // 
            this.bCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancelar.Location = new System.Drawing.Point(230, 105);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(90, 25);
            this.bCancelar.TabIndex = 8;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            // 
            // Ganho
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancelar;
            this.ClientSize = new System.Drawing.Size(332, 142);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lLeitura);
            this.Controls.Add(this.lZero);
            this.Controls.Add(this.nudReferencia);
            this.Controls.Add(this.lUnidade);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Ganho";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Calibração: ganho";
            ((System.ComponentModel.ISupportInitialize)(this.nudReferencia)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

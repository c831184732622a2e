/*
 * Dialog that collects either an event name or a drug description and hands it back through Texto.
 * The radio buttons choose the mode and enable only that mode's inputs. Text changes in those
 * inputs rerun Validar, so OK is enabled only when the active mode's required fields are filled.
 * Potency options are loaded from an embedded resource when the form is built. After the dialog
 * closes, the caller reads Texto, Droga and NovaUnidade, which holds the typed unit only when it
 * was not in the list given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace SELLENO.Formularios.Ferramentas.EventosEDrogas
{
    public class frmAdicionar : Form
    {
        private IContainer components;
        private RadioButton radioButton1;
        private TextBox tEvento;
        private RadioButton radioButton2;
        private TextBox tDroga;
        private Label label1;
        private TextBox tConcentracao;
        private Button bCancelar;
        private Button bOK;
        private ComboBox cUnidade;
        private List<string> _Unidades;
        private ComboBox cmbPotencias;
        private string _NovaUnidade;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.tEvento = new System.Windows.Forms.TextBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.tDroga = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tConcentracao = new System.Windows.Forms.TextBox();
            this.bCancelar = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.cUnidade = new System.Windows.Forms.ComboBox();
            this.cmbPotencias = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(12, 13);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(62, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Evento:";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // tEvento
            // 
            this.tEvento.Location = new System.Drawing.Point(80, 13);
            this.tEvento.Name = "tEvento";
            this.tEvento.Size = new System.Drawing.Size(451, 20);
            this.tEvento.TabIndex = 1;
            this.tEvento.TextChanged += new System.EventHandler(this.tValidar_TextChanged);
            this.tEvento.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tDroga_KeyDown);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(12, 40);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(57, 17);
            this.radioButton2.TabIndex = 2;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Droga:";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // tDroga
            // 
            this.tDroga.Location = new System.Drawing.Point(80, 39);
            this.tDroga.Name = "tDroga";
            this.tDroga.Size = new System.Drawing.Size(108, 20);
            this.tDroga.TabIndex = 3;
            this.tDroga.TextChanged += new System.EventHandler(this.tValidar_TextChanged);
            this.tDroga.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tDroga_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(194, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Concentração:";
            // 
            // tConcentracao
            // 
            this.tConcentracao.Location = new System.Drawing.Point(277, 39);
            this.tConcentracao.Name = "tConcentracao";
            this.tConcentracao.Size = new System.Drawing.Size(88, 20);
            this.tConcentracao.TabIndex = 4;
            this.tConcentracao.TextChanged += new System.EventHandler(this.tValidar_TextChanged);
            this.tConcentracao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tDroga_KeyDown);
            // 
            // bCancelar
            // 
            this.bCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancelar.Location = new System.Drawing.Point(450, 76);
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
            this.bOK.Enabled = false;
            this.bOK.Location = new System.Drawing.Point(12, 76);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 6;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // cUnidade
            // 
            this.cUnidade.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cUnidade.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cUnidade.FormattingEnabled = true;
            this.cUnidade.Location = new System.Drawing.Point(450, 39);
            this.cUnidade.Name = "cUnidade";
            this.cUnidade.Size = new System.Drawing.Size(81, 21);
            this.cUnidade.TabIndex = 5;
            this.cUnidade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tDroga_KeyDown);
            this.cUnidade.TextChanged += new System.EventHandler(this.tValidar_TextChanged);
            // 
            // cmbPotencias
            // 
            this.cmbPotencias.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbPotencias.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbPotencias.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPotencias.FormattingEnabled = true;
            this.cmbPotencias.Location = new System.Drawing.Point(371, 39);
            this.cmbPotencias.Name = "cmbPotencias";
            this.cmbPotencias.Size = new System.Drawing.Size(73, 21);
            this.cmbPotencias.TabIndex = 5;
            // 
            // frmAdicionar
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancelar;
            this.ClientSize = new System.Drawing.Size(537, 111);
            this.Controls.Add(this.cmbPotencias);
            this.Controls.Add(this.cUnidade);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancelar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tConcentracao);
            this.Controls.Add(this.tDroga);
            this.Controls.Add(this.tEvento);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmAdicionar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Adicionar Evento ou Droga";
            this.Shown += new System.EventHandler(this.frmAdicionar_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public frmAdicionar()
            : this(new List<string>())
        {
        }
        public frmAdicionar(List<string> Unidades)
        {
            InitializeComponent();
            // Setting Checked raises CheckedChanged, which enables the event field, disables the
            // drug fields and runs Validar before the form is shown.
            radioButton1.Checked = true;
            _Unidades = Unidades;
            foreach (string x in Unidades)
                cUnidade.Items.Add(x);
            CarregarPotencias();
        }
        public string Texto
        {
            get
            {
                // In drug mode the four parts are joined with hyphens, for example drug "A",
                // concentration "5", potency P and unit "mg" give "A-5-P-mg".
                return radioButton1.Checked
                    ? tEvento.Text.Trim()
                    : tDroga.Text.Trim() + "-" + tConcentracao.Text.Trim() + "-" + cmbPotencias.Text.Trim() + "-" + cUnidade.Text.Trim();
            }
        }
        public string NovaUnidade
        {
            get
            {
                return _NovaUnidade;
            }
        }
        public bool Droga
        {
            get { return radioButton2.Checked; }
            set { radioButton2.Checked = value; }
        }
        private void CarregarPotencias()
        {
            try
            {
                System.IO.Stream str =
                    GetType().Assembly.GetManifestResourceStream("SELLENO.Constantes.Potencias.resources");

                using (ResourceReader reader = new ResourceReader(str))
                {
                    int TotalPotencias = 0;
                    // The reader is enumerated once just to count entries, because it has no count
                    // of its own.
                    foreach (System.Collections.DictionaryEntry entry in reader)
                        TotalPotencias++;
                    for (int I = 1; I <= TotalPotencias; I++)
                        foreach (System.Collections.DictionaryEntry entry in reader)
                            if (entry.Key.ToString().StartsWith("_" + I.ToString()))
                            {
                                cmbPotencias.Items.Add(entry.Value.ToString());
                                break;
                            }
                }
            }
            catch (Exception)
            {
            }
            // Any exception is swallowed, so the list keeps whatever was added before the failure.
            // An item is selected only if at least one was loaded.
            if (cmbPotencias.Items.Count > 0)
                cmbPotencias.SelectedIndex = 0;
        }
        private void Validar()
        {
            if (radioButton1.Checked)
                bOK.Enabled = tEvento.Text.Trim() != "";
            else
                bOK.Enabled = tDroga.Text.Trim() != "" && tConcentracao.Text.Trim() != "" && cUnidade.Text.Trim() != "";
        }
        private void tValidar_TextChanged(object sender, EventArgs e)
        {
            Validar();
        }
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            tEvento.Enabled = radioButton1.Checked;
            tDroga.Enabled = tConcentracao.Enabled = cUnidade.Enabled = cmbPotencias.Enabled = radioButton2.Checked;
            Validar();
            // Both buttons raise CheckedChanged when the mode switches, so focus moves only for
            // the button that just became checked.
            if (sender == radioButton1 && radioButton1.Checked)
                tEvento.Focus();
            else if (sender == radioButton2 && radioButton2.Checked)
                tDroga.Focus();
        }
        private void bOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            if (radioButton2.Checked)
            {
                _NovaUnidade = cUnidade.Text;
                // The comparison is exact and case-sensitive. A unit already in the list gives an
                // empty NovaUnidade, and so does event mode.
                foreach (string x in _Unidades)
                {
                    if (x == _NovaUnidade)
                    {
                        _NovaUnidade = "";
                        break;
                    }
                }
            }
            else
                _NovaUnidade = "";
            Close();
        }
        private void bCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        private void frmAdicionar_Shown(object sender, EventArgs e)
        {
            tEvento.Focus();
        }
        private void tDroga_KeyDown(object sender, KeyEventArgs e)
        {
            // The hyphen key (KeyValue 189) is blocked in every field because Texto uses hyphens
            // as separators. The drug fields also block spaces.
            if (sender != tEvento)
                e.SuppressKeyPress = (e.KeyCode == Keys.Space) || (e.KeyValue == 189); //hífen
            else
                e.SuppressKeyPress = (e.KeyValue == 189); //hífen
        }
    }
}

/*
 * Runs the dialog that edits automatic-save settings. The constructors fill the two combo boxes
 * and load a copy of the given settings into the controls. The checkbox, folder-button and
 * name-box handlers update which boxes are enabled and then call Validar. Validar alone sets the
 * OK button and the status text, and it only checks name boxes that are enabled, so
 * AtivarDesativarTexto must run before it. bOK_Click writes the controls back into the private
 * settings object that GetConfiguracoes returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SELLENO.Formularios.Aquisicao
{
    #region Classes

    internal partial class frmConfiguracaoAquisicaoAutomatica : Form
    {
        #region Codigo do form

        public frmConfiguracaoAquisicaoAutomatica()
        {
            InitializeComponent();

            // This is the working copy that bOK_Click fills and GetConfiguracoes returns. It must
            // exist before AtivarDesativarTexto runs, because that method reads TotalDeCanais.
            _AquisicaoAutomatica = new cli_AquisicaoAutomatica();

            EscreverStatus("");

            // The separate-files box is still unchecked here, so only the first name box stays
            // enabled.
            AtivarDesativarTexto();
            Validar();

            // The order of these items is the index mapping used by bOK_Click and by the
            // overload's switch: 0 = 24 h, 1 = 12 h, 2 = 6 h.
            cmbConfigTempo.Items.Add("A cada 24 horas");
            cmbConfigTempo.Items.Add("A cada 12 horas");
            cmbConfigTempo.Items.Add("A cada 6 horas");
            // Setting index 0 raises SelectedIndexChanged, which enables the hour list.
            cmbConfigTempo.SelectedIndex = 0;

            // The item index equals the hour, so item 9 reads "09:00" and SelectedIndex can be set
            // straight from DataInicio.Hour.
            for (int iIndex = 0; iIndex < 24; iIndex++)
            {
                cmbTipoHorario.Items.Add(string.Format("{0:00}:00", iIndex));
            }

            cmbTipoHorario.SelectedIndex = 0;
        }

        /// <summary>
        /// The default constructor runs first, so the combo boxes already have their items when
        /// their indexes are set below.
        /// </summary>
        public frmConfiguracaoAquisicaoAutomatica(cli_AquisicaoAutomatica Configuracoes) : this()
        {
            if (Configuracoes != null)
            {
                // Values are copied into the form's own object, so pressing OK changes only that
                // object and never the instance passed in.
                Configuracoes.CopyTo(_AquisicaoAutomatica);

                // Raises CheckedChanged when the value differs, which enables groupBox2 and
                // revalidates.
                chkAtivar.Checked = Configuracoes.AutoSalvar;

                if (Configuracoes.CaminhoSalvar != null)
                {
                    txtPasta.Text = Configuracoes.CaminhoSalvar;
                }

                        TextBox txtNome = null;
                // List position i fills box txtCanal(i+1). Entries past the eighth find no control
                // and are skipped, and null entries leave their box empty.
                if (Configuracoes.NomesArquivos != null)
                {
                    for (int iIndex = 0; iIndex < Configuracoes.NomesArquivos.Count; iIndex++)
                    {
                        Control[] Controles = groupBox1.Controls.Find("txtCanal" + (iIndex + 1), true);

                        if (Controles.Length > 0)
                        {
                            txtNome = Controles[0] as TextBox;

                            if (txtNome != null && Configuracoes.NomesArquivos[iIndex] != null)
                            {
                                txtNome.Text = Configuracoes.NomesArquivos[iIndex].Trim();
                            }
                        }
                    }
                }

                // CheckedChanged fires only if this flips, and it then reapplies the enabled state
                // using the TotalDeCanais copied above.
                chkSepararCanais.Checked = Configuracoes.SepararCanais;
                chkIniciarNovaAquisicao.Checked = Configuracoes.IniciarNovaAquisicao;
                // Hours 0 to 23 map one-to-one onto the 24 items, e.g. hour 14 selects "14:00".
                cmbTipoHorario.SelectedIndex = Configuracoes.DataInicio.Hour;

                // Maps the stored count type back to the interval list order; any type not listed
                // falls back to 24 hours.
                switch (Configuracoes.TipoContagem)
                {
                    case Scripts.scptContadorTempo.e_TipoContagem.Seis_em_Seis:
                        cmbConfigTempo.SelectedIndex = 2; //6 horas
                        break;
                    case Scripts.scptContadorTempo.e_TipoContagem.Doze_em_Doze:
                        cmbConfigTempo.SelectedIndex = 1; //12 horas
                        break;
                    case Scripts.scptContadorTempo.e_TipoContagem.Minuto_a_Minuto:
                        cmbConfigTempo.SelectedIndex = 3; //Minuto a minuto
                        break;
                    default:
                        cmbConfigTempo.SelectedIndex = 0; //24 horas
                        break;
                }
            }

            // Validation runs again once every field is loaded, because the events above fired
            // while the form was only partly filled.
            Validar();
        }

        /// <summary>
        /// Returns the form's own object, not a copy; after Cancel it still holds the values copied
        /// in by the constructor.
        /// </summary>
        public cli_AquisicaoAutomatica GetConfiguracoes()
        {
            return _AquisicaoAutomatica;
        }

        #endregion

        #region Metodos da interface com o usuario
        /// <summary>
        /// Null becomes empty text, and Refresh repaints the strip immediately.
        /// </summary>
        private void EscreverStatus(string Texto)
        {
            if (Texto == null)
            {
                Texto = "";
            }

            toolStripStatusLabel1.Text = Texto;
            statusStrip1.Refresh();
            statusStrip1.Invalidate();
        }

        private void chkAtivar_CheckedChanged(object sender, EventArgs e)
        {
            // The settings below the checkbox can be edited only while auto-save is on.
            groupBox2.Enabled = chkAtivar.Checked;

            Validar();
        }

        private void chkSepararCanais_CheckedChanged(object sender, EventArgs e)
        {
            AtivarDesativarTexto();
            Validar();
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            TextBox txtNome = null;
            _AquisicaoAutomatica.AutoSalvar = chkAtivar.Checked;

            // The setter trims the text, and a trailing backslash is then added so file names can
            // be appended, e.g. "D:\Logs" becomes "D:\Logs\" and an empty path becomes "\".
            _AquisicaoAutomatica.CaminhoSalvar = txtPasta.Text;
            if (!_AquisicaoAutomatica.CaminhoSalvar.EndsWith("\\"))
            {
                _AquisicaoAutomatica.CaminhoSalvar += "\\";
            }

            // The list is rebuilt from all eight boxes in order, disabled ones included, giving
            // one trimmed name per box.
            _AquisicaoAutomatica.NomesArquivos.Clear();
            for (int iIndex = 0; iIndex < 8; iIndex++)
            {
                Control[] Controles = groupBox1.Controls.Find("txtCanal" + (iIndex + 1), true);
                if (Controles.Length > 0)
                {
                    txtNome = Controles[0] as TextBox;
                    if (txtNome != null)
                    {
                        _AquisicaoAutomatica.NomesArquivos.Add(txtNome.Text.Trim());
                    }
                }
            }

            _AquisicaoAutomatica.SepararCanais = chkSepararCanais.Checked;
            _AquisicaoAutomatica.IniciarNovaAquisicao = chkIniciarNovaAquisicao.Checked;

            // Keeps the stored day and replaces only the time, e.g. choosing "07:00" gives
            // 07:00:00 on that day.
            _AquisicaoAutomatica.DataInicio = new DateTime(_AquisicaoAutomatica.DataInicio.Year, 
                                                            _AquisicaoAutomatica.DataInicio.Month, 
                                                            _AquisicaoAutomatica.DataInicio.Day,
                                                            cmbTipoHorario.SelectedIndex, 0, 0);

            // Uses the same index order as the items added in the constructor.
            if (cmbConfigTempo.SelectedIndex == 0) //24 horas
            {
                _AquisicaoAutomatica.TipoContagem = Scripts.scptContadorTempo.e_TipoContagem.Horas_24;
            }
            else if (cmbConfigTempo.SelectedIndex == 1) //12 horas
            {
                _AquisicaoAutomatica.TipoContagem = Scripts.scptContadorTempo.e_TipoContagem.Doze_em_Doze;
            }
            else if (cmbConfigTempo.SelectedIndex == 2) //6 Horas
            {
                _AquisicaoAutomatica.TipoContagem = Scripts.scptContadorTempo.e_TipoContagem.Seis_em_Seis;
            }
            else if (cmbConfigTempo.SelectedIndex == 3) //Minuto a minuto
            {
                _AquisicaoAutomatica.TipoContagem = Scripts.scptContadorTempo.e_TipoContagem.Minuto_a_Minuto;
            }

            // The button's own DialogResult is Cancel and is applied before Click fires, so this
            // assignment is what makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void bSelecionar_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog FolderDialog = new FolderBrowserDialog();

            if (FolderDialog.ShowDialog() == DialogResult.OK)
            {
                // A cancelled browse keeps the previous folder; Validar runs either way.
                txtPasta.Text = FolderDialog.SelectedPath.Trim();
            }

            Validar();
        }

        private void bCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// All eight name boxes share this handler.
        /// </summary>
        private void txtCanal_TextChanged(object sender, EventArgs e)
        {
            Validar();
        }

        #endregion

        #region Metodos de apoio

        private void AtivarDesativarTexto()
        {
            bool bHabilitado = false;
            TextBox txtNome = null;

            // With separate files on, box n is enabled only when n ≤ TotalDeCanais, e.g. 3
            // channels enable boxes 1–3 and disable boxes 4–8.
            if (chkSepararCanais.Checked)
            {
                for (int iIndex = 0; iIndex < 8; iIndex++)
                {
                    bHabilitado = (iIndex < _AquisicaoAutomatica.TotalDeCanais);
                    Control[] Controles = groupBox1.Controls.Find("txtCanal" + (iIndex + 1), true);
                    if (Controles.Length > 0)
                    {
                        txtNome = Controles[0] as TextBox;
                        if (txtNome != null)
                        {
                            txtNome.Enabled = bHabilitado;
                        }
                    }
                }
            }
            else
            {
                // The loop starts at index 1, so box 1 keeps its state as the single file name and
                // boxes 2–8 are disabled.
                for (int iIndex = 1; iIndex < 8; iIndex++)
                {
                    Control[] Controles = groupBox1.Controls.Find("txtCanal" + (iIndex + 1), true);
                    if (Controles.Length > 0)
                    {
                        txtNome = Controles[0] as TextBox;
                        if (txtNome != null)
                        {
                            txtNome.Enabled = false;
                        }
                    }
                }
            }
        }

        private void Validar()
        {
            // True means no problem has been found yet. Each failed check sets it to false, and
            // its final value enables or disables OK.
            bool bExisteErro = true;
            TextBox txtNome1 = null, txtNome2 = null; ;

            EscreverStatus("");

            // With auto-save off, nothing is checked and OK stays enabled.
            if (chkAtivar.Checked)
            {
                if (txtPasta.Text.Trim() == "")
                {
                    bExisteErro = false;
                    EscreverStatus("ERRO: Selecione uma pasta de destino.");
                }
                else
                {
                    for (int iIndex = 0; iIndex < 8; iIndex++)
                    {
                        txtNome1 = GetTextBox("txtCanal" + (iIndex + 1));
                        // The blank check applies only to enabled boxes, which is why
                        // AtivarDesativarTexto has to run first.
                        if (txtNome1 != null && txtNome1.Enabled && txtNome1.Text.Trim() == "")
                        {
                            bExisteErro = false;
                            EscreverStatus("ERRO: Não pode deixar nome dos arquivos em branco.");
                            break;
                        }

                        // Compares this box with each later enabled box, trimmed and ignoring
                        // case, so "Dados" and " dados " count as the same name.
                        for (int iIndex2 = (iIndex + 1); iIndex2 < 8; iIndex2++)
                        {
                            txtNome2 = GetTextBox("txtCanal" + (iIndex2 + 1));
                            if (txtNome1 != null && txtNome2 != null && txtNome2.Enabled)
                            {
                                if (txtNome1.Text.Trim().ToLower() == txtNome2.Text.Trim().ToLower())
                                {
                                    bExisteErro = false;
                                    EscreverStatus("ERRO: Não pode exister 2 arquivos com o mesmo nome.");
                                    break;
                                }
                            }

                            if (!bExisteErro) break;
                        }
                    }
                }
            }

            bOK.Enabled = bExisteErro;
        }

        /// <summary>
        /// Searches groupBox1 and its children by control name, and returns null when nothing
        /// matches or the match is not a TextBox.
        /// </summary>
        private TextBox GetTextBox(string Name)
        {
            Control[] Controles = groupBox1.Controls.Find(Name, true);
            if (Controles.Length > 0)
            {
                return Controles[0] as TextBox;
            }
            return null;
        }
        #endregion

        private void cmbConfigTempo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The start hour only applies to the 24-hour interval. For other intervals the list is
            // disabled, but bOK_Click still saves its index into DataInicio.
            cmbTipoHorario.Enabled = (cmbConfigTempo.SelectedIndex == 0); //24 horas
        }
    }

    #endregion
}

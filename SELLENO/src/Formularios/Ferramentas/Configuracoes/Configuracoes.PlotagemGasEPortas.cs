/*
 * Sets up default plot rows and keeps the interface list in step with connected hardware. The plot
 * rows are `lista1`, with settings in `_Plotagem`; the hardware list is `lvListaInterfaces`. A
 * plot row and a hardware row are linked only by text: column 2 of a plot row holds a port name,
 * which is matched against column 2 of a hardware row. `AtualizandoInterfaces` fills hardware rows
 * and pushes newly connected ports into every plot row's interface combo. `SalvarInterfaces`
 * writes out only the interfaces some plot row points at. Changing a gain combo sends a two-byte
 * 'G' command over USB. Every method addresses columns by fixed index, so reordering columns
 * affects all of them.
 */
namespace SELLENO.Formularios.Ferramentas.Configuracoes
{
    using SELLENO.Classes_Config;
    using SELLENO.Classes_Gerais;
    using SELLENO.Controles;
    using SELLENO.Idiomas;
    using Lista;
    using Interfaces;
    using System;
    using System.Threading;
    using System.Windows.Forms;
    using USB;
    using XNAPlot;

    internal partial class Configuracoes : Form
    {
        /// <summary>
        /// Loads the default gas layout. Rows 3, 4 and 5 read HID1 channels 2, 1 and 3. Rows 0, 1
        /// and 2 are computed rows with a bracketed source instead of a port. Each plot row's name
        /// combo gets entry index row+1 (row 3 gets 4, row 0 gets 1). Each combo's Text is then
        /// copied into its subitem Text so the list shows it while the control is hidden. `lista1`
        /// needs at least six rows and `_Plotagem` at least six entries.
        /// </summary>
        private void CriarPlotagemGas()
        {
            tabControl1.SelectedIndex = 0;

            ComboBox Comb;
            Button Bt;
            // One filter description is built once and reused for all six rows: low-pass at 20,
            // with high-pass, band-pass, band-stop and averaging off. Changing these values
            // changes the default for every plot.
            DadosFiltro Flt = new DadosFiltro();
            string Texto = "";

            // ORDEM
            // NOME
            // INTERFACE
            // CANAL
            // CALCULO

            Flt.PassaAlta = false;
            Flt.PassaBaixa = true;
            Flt.ValorPA = 0;
            Flt.ValorPB = 20;
            Flt.PassaFaixa = false;
            Flt.CortaFaixa = false;
            Flt.ValorCortaFaixaHigh = 0;
            Flt.ValorCortaFaixaLow = 0;
            Flt.ValorPassaFaixaHigh = 0;
            Flt.ValorPassaFaixaLow = 0;
            Flt.Media = false;
            Flt.PontosMedia = 0;
            // `Texto` is taken once, before any row is configured, so every filter button shows
            // the same text even if `Flt` were changed later in this method.
            Texto = Flt.ToString();

            // PRESSÃO
            Comb = (ComboBox)lista1.Items[3].SubItems[1].Controle;
            Comb.SelectedIndex = 4;
            lista1.Items[3].SubItems[1].Text = Comb.Text;

            Comb = (ComboBox)lista1.Items[3].SubItems[2].Controle;
            Comb.Text = "HID1";
            lista1.Items[3].SubItems[2].Text = Comb.Text;

            // `GerarCanais` gets the interface combo plus the row's channel (subitem 3) and
            // calculation (subitem 4) combos. The channel is chosen only after this call, from
            // whatever the channel combo holds then.
            GerarCanais(Comb, (ComboBox)lista1.Items[3].SubItems[3].Controle, (ComboBox)lista1.Items[3].SubItems[4].Controle, lista1.Items[3].Index);

            // Canal 2
            Comb = (ComboBox)lista1.Items[3].SubItems[3].Controle;
            Comb.Text = Convert.ToString(2);
            lista1.Items[3].SubItems[3].Text = Comb.Text;

            // Taxa de Amostragem
            Comb = (ComboBox)lista1.Items[3].SubItems[5].Controle;
            Comb.Text = "10 Hz";
            lista1.Items[3].SubItems[5].Text = Comb.Text;


            Comb = (ComboBox)lista1.Items[3].SubItems[7].Controle;
            Comb.Text = SELLENO.Idiomas.Idiomas.RetornaMensagem("porcentagem", typeof(SELLENO.Idiomas.Unidades));
            lista1.Items[3].SubItems[7].Text = Comb.Text;

            // Subitem 7 ends up holding the ml/min unit, because that is the later of the two
            // assignments to the same combo.
            Comb = (ComboBox)lista1.Items[3].SubItems[7].Controle;
            Comb.Text = SELLENO.Idiomas.Idiomas.RetornaMensagem("mlitropormin", typeof(SELLENO.Idiomas.Unidades));
            lista1.Items[3].SubItems[7].Text = Comb.Text;
            // Unlike the other rows, this title comes from the localized "fluxo" message, not a
            // fixed string.
            _Plotagem[3].ConfigGrafico.Titulo = SELLENO.Idiomas.Idiomas.RetornaMensagem("fluxo", typeof(SELLENO.Idiomas.Configuracoes.Mensagens));
            Bt = lista1.Items[3].SubItems[6].Controle as Button;
            if (Bt != null)
            {
                Bt.Text = Texto;
                // The tooltip shows the filter text with each " - " separator turned into a line
                // break, so each part of the filter sits on its own line.
                this.toolTip1.SetToolTip(Bt, Bt.Text.Replace(" - ", "\r\n"));
                lista1.Items[3].SubItems[6].Text = Bt.Text;
            }
            Flt.CopyTo(_Plotagem[3].Filtro);
            // All six plots share `EscalaX` 150000. `EscalaY` differs per row: 25 here, 0.15 for
            // O2 and CO2, 10 for VO2 and VCO2, and 0.25 for RER.
            _Plotagem[3].ConfigGrafico.EscalaX = 150000;
            _Plotagem[3].ConfigGrafico.EscalaY = 25;
            _Plotagem[3].ConfigGrafico.FormatoEscala = XNAPlot.Scale.Linear;

            // O2
            Comb = (ComboBox)lista1.Items[4].SubItems[1].Controle;
            Comb.SelectedIndex = 5;
            lista1.Items[4].SubItems[1].Text = Comb.Text;

            Comb = (ComboBox)lista1.Items[4].SubItems[2].Controle;
            Comb.Text = "HID1";
            lista1.Items[4].SubItems[2].Text = Comb.Text;

            GerarCanais(Comb, (ComboBox)lista1.Items[4].SubItems[3].Controle, (ComboBox)lista1.Items[4].SubItems[4].Controle, lista1.Items[4].Index);
            
            // Canal 1
            Comb = (ComboBox)lista1.Items[4].SubItems[3].Controle;
            Comb.Text = Convert.ToString(1);
            lista1.Items[4].SubItems[3].Text = Comb.Text;

            // Taxa de Amostragem
            Comb = (ComboBox)lista1.Items[4].SubItems[5].Controle;
            Comb.Text = "10 Hz";
            lista1.Items[4].SubItems[5].Text = Comb.Text;

            // Faixa plot
            Comb = (ComboBox)lista1.Items[4].SubItems[7].Controle;
            Comb.Text = SELLENO.Idiomas.Idiomas.RetornaMensagem("porcentagem", typeof(SELLENO.Idiomas.Unidades));
            lista1.Items[4].SubItems[7].Text = Comb.Text;

            _Plotagem[4].ConfigGrafico.Titulo = "O2";

            Bt = lista1.Items[4].SubItems[6].Controle as Button;
            if (Bt != null)
            {
                Bt.Text = Texto;
                this.toolTip1.SetToolTip(Bt, Bt.Text.Replace(" - ", "\r\n"));
                lista1.Items[4].SubItems[6].Text = Bt.Text;
            }
            Flt.CopyTo(_Plotagem[4].Filtro);
            _Plotagem[4].ConfigGrafico.EscalaX = 150000;
            _Plotagem[4].ConfigGrafico.EscalaY = 0.15f;
            _Plotagem[4].ConfigGrafico.FormatoEscala = XNAPlot.Scale.Linear;

            // CO2
            Comb = (ComboBox)lista1.Items[5].SubItems[1].Controle;
            Comb.SelectedIndex = 6;
            lista1.Items[5].SubItems[1].Text = Comb.Text;

            Comb = (ComboBox)lista1.Items[5].SubItems[2].Controle;
            Comb.Text = "HID1";
            lista1.Items[5].SubItems[2].Text = Comb.Text;

            GerarCanais(Comb, (ComboBox)lista1.Items[5].SubItems[3].Controle, (ComboBox)lista1.Items[5].SubItems[4].Controle, lista1.Items[5].Index);

            // Canal 3
            Comb = (ComboBox)lista1.Items[5].SubItems[3].Controle;
            Comb.Text = "3";
            lista1.Items[5].SubItems[3].Text = Comb.Text;

            // Taxa de Amostragem
            Comb = (ComboBox)lista1.Items[5].SubItems[5].Controle;
            Comb.Text = "10 Hz";
            lista1.Items[5].SubItems[5].Text = Comb.Text;


            Comb = (ComboBox)lista1.Items[5].SubItems[7].Controle;
            Comb.Text = SELLENO.Idiomas.Idiomas.RetornaMensagem("porcentagem", typeof(SELLENO.Idiomas.Unidades));
            lista1.Items[5].SubItems[7].Text = Comb.Text;

            _Plotagem[5].ConfigGrafico.Titulo = "CO2";

            Bt = lista1.Items[5].SubItems[6].Controle as Button;
            if (Bt != null)
            {
                Bt.Text = Texto;
                this.toolTip1.SetToolTip(Bt, Bt.Text.Replace(" - ", "\r\n"));
                lista1.Items[5].SubItems[6].Text = Bt.Text;
            }
            Flt.CopyTo(_Plotagem[5].Filtro);
            _Plotagem[5].ConfigGrafico.EscalaX = 150000;
            _Plotagem[5].ConfigGrafico.EscalaY = 0.15f;
            _Plotagem[5].ConfigGrafico.FormatoEscala = XNAPlot.Scale.Linear;



            // VO2
            Comb = (ComboBox)lista1.Items[0].SubItems[1].Controle;
            Comb.SelectedIndex = 1;
            lista1.Items[0].SubItems[1].Text = Comb.Text;

            Comb = (ComboBox)lista1.Items[0].SubItems[2].Controle;
            // Computed rows use the bracketed localized "origem3" text as their interface. It is
            // not a port name, so `SalvarInterfaces` only pairs it with an interface whose port
            // text is exactly the same.
            Comb.Text = "[" + SELLENO.Idiomas.Idiomas.RetornaMensagem("origem3", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)) + "]";
            lista1.Items[0].SubItems[2].Text = Comb.Text;

            GerarCanais(Comb, (ComboBox)lista1.Items[0].SubItems[3].Controle, (ComboBox)lista1.Items[0].SubItems[4].Controle, lista1.Items[0].Index);
            Comb = (ComboBox)lista1.Items[0].SubItems[3].Controle;
            // The index is set to 2 and then 4, so the selection that remains is 4. The channel
            // combo filled by `GerarCanais` must hold at least five entries, or setting
            // `SelectedIndex` throws `ArgumentOutOfRangeException`.
            Comb.SelectedIndex = 2;
            Comb.SelectedIndex = 4;
            lista1.Items[0].SubItems[3].Text = Comb.Text;

            Comb = (ComboBox)lista1.Items[0].SubItems[4].Controle;
            Comb.Text = SELLENO.Idiomas.Idiomas.RetornaMensagem("calculo8", typeof(SELLENO.Idiomas.Configuracoes.Mensagens));
            lista1.Items[0].SubItems[4].Text = Comb.Text;

            // Taxa de Amostragem
            Comb = (ComboBox)lista1.Items[0].SubItems[5].Controle;
            Comb.Text = "10 Hz";
            lista1.Items[0].SubItems[5].Text = Comb.Text;

            Comb = (ComboBox)lista1.Items[0].SubItems[7].Controle;
            Comb.Text = SELLENO.Idiomas.Idiomas.RetornaMensagem("mlitropormin", typeof(SELLENO.Idiomas.Unidades));
            lista1.Items[0].SubItems[7].Text = Comb.Text;
            _Plotagem[0].ConfigGrafico.Titulo = "VO2";

            Bt = lista1.Items[0].SubItems[6].Controle as Button;
            if (Bt != null)
            {
                Bt.Text = Texto;
                this.toolTip1.SetToolTip(Bt, Bt.Text.Replace(" - ", "\r\n"));
                lista1.Items[0].SubItems[6].Text = Bt.Text;
            }
            Flt.CopyTo(_Plotagem[0].Filtro);
            _Plotagem[0].ConfigGrafico.EscalaX = 150000;
            _Plotagem[0].ConfigGrafico.EscalaY = 10;
            _Plotagem[0].ConfigGrafico.FormatoEscala = XNAPlot.Scale.Linear;

            // VCO2
            Comb = (ComboBox)lista1.Items[1].SubItems[1].Controle;
            Comb.SelectedIndex = 2;
            lista1.Items[1].SubItems[1].Text = Comb.Text;

            Comb = (ComboBox)lista1.Items[1].SubItems[2].Controle;
            Comb.Text = "[" + SELLENO.Idiomas.Idiomas.RetornaMensagem("origem3", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)) + "]";
            lista1.Items[1].SubItems[2].Text = Comb.Text;

            GerarCanais(Comb, (ComboBox)lista1.Items[1].SubItems[3].Controle, (ComboBox)lista1.Items[1].SubItems[4].Controle, lista1.Items[2].Index);
            Comb = (ComboBox)lista1.Items[1].SubItems[3].Controle;
            // Esta escolha não pode ter nenhum canal...
            Comb.SelectedIndex = 0;
            // The final selection is index 5, so this channel combo needs at least six entries
            // after `GerarCanais`.
            Comb.SelectedIndex = 5;
            lista1.Items[1].SubItems[3].Text = Comb.Text;

            Comb = (ComboBox)lista1.Items[1].SubItems[4].Controle;
            Comb.Text = SELLENO.Idiomas.Idiomas.RetornaMensagem("calculo8", typeof(SELLENO.Idiomas.Configuracoes.Mensagens));
            lista1.Items[1].SubItems[4].Text = Comb.Text;

            // Taxa de Amostragem
            Comb = (ComboBox)lista1.Items[1].SubItems[5].Controle;
            Comb.Text = "10 Hz";
            lista1.Items[1].SubItems[5].Text = Comb.Text;

            Comb = (ComboBox)lista1.Items[1].SubItems[7].Controle;
            Comb.Text = SELLENO.Idiomas.Idiomas.RetornaMensagem("mlitropormin", typeof(SELLENO.Idiomas.Unidades));
            lista1.Items[1].SubItems[7].Text = Comb.Text;
            _Plotagem[1].ConfigGrafico.Titulo = "VCO2";
            Bt = lista1.Items[1].SubItems[6].Controle as Button;
            if (Bt != null)
            {
                Bt.Text = Texto;
                this.toolTip1.SetToolTip(Bt, Bt.Text.Replace(" - ", "\r\n"));
                lista1.Items[1].SubItems[6].Text = Bt.Text;
            }
            Flt.CopyTo(_Plotagem[1].Filtro);
            _Plotagem[1].ConfigGrafico.EscalaX = 150000;
            _Plotagem[1].ConfigGrafico.EscalaY = 10;
            _Plotagem[1].ConfigGrafico.FormatoEscala = XNAPlot.Scale.Linear;

            // RER
            Comb = (ComboBox)lista1.Items[2].SubItems[1].Controle;
            Comb.SelectedIndex = 3;
            lista1.Items[2].SubItems[1].Text = Comb.Text;

            Comb = (ComboBox)lista1.Items[2].SubItems[2].Controle;
            Comb.Text = "[" + SELLENO.Idiomas.Idiomas.RetornaMensagem("origem3", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)) + "]";
            lista1.Items[2].SubItems[2].Text = Comb.Text;

            GerarCanais(Comb, (ComboBox)lista1.Items[2].SubItems[3].Controle, (ComboBox)lista1.Items[2].SubItems[4].Controle, lista1.Items[2].Index);
            Comb = (ComboBox)lista1.Items[2].SubItems[3].Controle;
            // Esta escolha não pode ter nenhum canal...
            Comb.SelectedIndex = 0;
            Comb.SelectedIndex = 5;
            lista1.Items[2].SubItems[3].Text = Comb.Text;
            // Only the RER row explicitly re-enables its channel combo after choosing the channel.
            Comb.Enabled = true;

            Comb = (ComboBox)lista1.Items[2].SubItems[4].Controle;
            // RER uses calculation entry "calculo9"; VO2 and VCO2 use "calculo8". No unit subitem
            // is set for this row.
            Comb.Text = SELLENO.Idiomas.Idiomas.RetornaMensagem("calculo9", typeof(SELLENO.Idiomas.Configuracoes.Mensagens));
            lista1.Items[2].SubItems[4].Text = Comb.Text;

            // Taxa de Amostragem
            Comb = (ComboBox)lista1.Items[2].SubItems[5].Controle;
            Comb.Text = "10 Hz";
            lista1.Items[2].SubItems[5].Text = Comb.Text;

            _Plotagem[2].ConfigGrafico.Titulo = "RER";
            Bt = lista1.Items[2].SubItems[6].Controle as Button;
            if (Bt != null)
            {
                Bt.Text = Texto;
                this.toolTip1.SetToolTip(Bt, Bt.Text.Replace(" - ", "\r\n"));
                lista1.Items[2].SubItems[6].Text = Bt.Text;
            }
            Flt.CopyTo(_Plotagem[2].Filtro);
            _Plotagem[2].ConfigGrafico.EscalaX = 150000;
            _Plotagem[2].ConfigGrafico.EscalaY = 0.25f;
            _Plotagem[2].ConfigGrafico.FormatoEscala = XNAPlot.Scale.Linear;
        }

        /// <summary>
        /// Builds and saves the interface collection. The outer loop walks each hardware row; the
        /// inner loop looks for the first plot row whose interface text equals that row's port. On
        /// a match the hardware row is copied into a `DadosInterface` and the inner loop stops.
        /// Each interface is therefore saved at most once, however many plots use it. Interfaces no
        /// plot row uses are left out. With no rows, an empty collection is still saved to
        /// `Caminho` and returned.
        /// </summary>
        private ColecaoInterface SalvarInterfaces(string Caminho)
        {
            Escrever(PegarMensagem("preparandoparasalvar"));
            int Cont1;
            int Cont2;
            ColecaoInterface Interfaces = new ColecaoInterface();
            for (Cont1 = 0; Cont1 < lvListaInterfaces.Items.Count; Cont1++)
            {
                for (Cont2 = 0; Cont2 < lista1.Items.Count; Cont2++)
                {
                    if (lista1.Items[Cont2].SubItems[2].Text == lvListaInterfaces.Items[Cont1].SubItems[2].Text)
                    {
                        Classes_Config.DadosInterface Int = new Classes_Config.DadosInterface();
                        Int.Interface = lvListaInterfaces.Items[Cont1].SubItems[1].Text;
                        Int.Porta = lvListaInterfaces.Items[Cont1].SubItems[2].Text;
                        Int.Modelo = lvListaInterfaces.Items[Cont1].SubItems[3].Text;
                        Int.Comunicacao = lvListaInterfaces.Items[Cont1].SubItems[4].Text;
                        // `Ganho` is the gain combo's selected index, or 0 when the row has no
                        // gain combo. Rows without force or hybrid support have no combo.
                        if (lvListaInterfaces.Items[Cont1].SubItems[6].Controle == null)
                        {
                            Int.Ganho = 0;
                        }
                        else
                        {
                            Int.Ganho = (byte)(lvListaInterfaces.Items[Cont1].SubItems[6].Controle as ComboBox).SelectedIndex;
                        }
                        // An empty baud column leaves `Baudrate` at its default. Non-numeric text
                        // makes `Convert.ToInt32` throw `FormatException`, which this method does
                        // not catch.
                        if (lvListaInterfaces.Items[Cont1].SubItems[7].Text != "")
                        {
                            Int.Baudrate = Convert.ToInt32(lvListaInterfaces.Items[Cont1].SubItems[7].Text);
                        }
                        Int.Manual = false;
                        // Manual mode is read back by comparing column 9 with the localized
                        // "manual" text, the same text `AtualizandoInterfaces` writes there.
                        if (PegarMensagem("manual") == lvListaInterfaces.Items[Cont1].SubItems[9].Text)
                        {
                            Int.Manual = true;
                        }
                        Int.Serie = lvListaInterfaces.Items[Cont1].SubItems[8].Text;
                        Interfaces.Add(Int);
                        break;
                    }
                }
            }
            Escrever(PegarMensagem("salvandointerfaces"));
            Interfaces.Salvar(Caminho);
            return Interfaces;
        }

        /// <summary>
        /// With a row selected, the Manual button is enabled only while that row's lamp status is
        /// `Aguardando` or `Conectada`. The Automatic button is enabled unless column 9 already
        /// reads manual. With nothing selected both are disabled. Column 0 must hold the `Lampada`
        /// that `AtualizandoInterfaces` attaches, or reading `Estatus` throws
        /// `NullReferenceException`.
        /// </summary>
        private void ValidarBotoesInterface()
        {
            if (lvListaInterfaces.SelectedItems.Count > 0)
            {
                Lampada Lmp = ((Lampada)lvListaInterfaces.SelectedItems[0].SubItems[0].Controle);
                bSetarManual.Enabled = Lmp.Estatus == global::Interfaces.DadosInterface.e_EstatusInterfaces.Aguardando || Lmp.Estatus == global::Interfaces.DadosInterface.e_EstatusInterfaces.Conectada;
                bSetarAutomatico.Enabled = !(lvListaInterfaces.SelectedItems[0].SubItems[9].Text == PegarMensagem("manual"));
            }
            else
            {
                bSetarManual.Enabled = false;
                bSetarAutomatico.Enabled = false;
            }
        }

        // Retorna o número de canais da interface
        private int QNDCanalModelo(string Valor)
        {
            int Resp = 0;
            // The model is lowercased, then "aecad", every 'f', 'p', 'u' and 'h', and "8bn" are
            // stripped, and the rest is parsed. Example: "AECAD16F" becomes "aecad16f", then
            // "16f", then "16", giving 16. "AECAD8BN" leaves an empty string; `Convert.ToInt32`
            // throws on it, so the result is 0. Any unparsable remainder also gives 0. A null
            // model throws before the try block.
            Valor = Valor.ToLower().Replace("aecad", "").Replace("f", "").Replace("p", "").Replace("u", "").Replace("h", "").Replace("8bn", "");
            // P = Produção;
            // F = Campo;
            // U = USB;
            // H = Híbrido
            try
            {
                Resp = Convert.ToInt32(Valor);
            }
            catch
            {
            }
            return Resp;
        }

        /// <summary>
        /// First finds the hardware row that owns the sender combo; that row's column 1 must be the
        /// amplificador text. Then takes the first live interface with the same port and firmware
        /// version 3 or higher. It sends 'G' followed by 1 or 0, depending on whether
        /// `VerificarSeGanhoForca` accepts the selected index for that model. The handler returns
        /// after that first interface even if the connection fails. If the row matches but no
        /// interface qualifies, it returns without sending.
        /// </summary>
        private void EventoComboGanho_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Procurar na lista a interface
            for (int Cont = 0; Cont < lvListaInterfaces.Items.Count; Cont++)
            {
                // Procurando na LvLista
                if (lvListaInterfaces.Items[Cont].SubItems[6].Controle == sender && lvListaInterfaces.Items[Cont].SubItems[1].Text == SELLENO.Idiomas.Configuracoes.Mensagens.amplificador)
                {
                    ComboBox Ctrl1 = sender as ComboBox;
                    if (Ctrl1 != null)
                    {
                        for (int Cont1 = 0; Cont1 < _ManipulacaoInterfaces.Interfaces.Count; Cont1++)
                        {
                            if (_ManipulacaoInterfaces.Interfaces[Cont1].Porta == lvListaInterfaces.Items[Cont].SubItems[2].Text && (_ManipulacaoInterfaces.Interfaces[Cont1] as clDadosInterfaceSELLENO).VersaoFirmware >= 3)
                            {
                                USBInterface Comunicacao = new USBInterface();
                                if (Comunicacao.Connect(_ManipulacaoInterfaces.Interfaces[Cont1].InformacaoUSB))
                                {
                                    byte Valor = 0;
                                    if (SELLENO.Comunicacao.Geral.VerificarSeGanhoForca((byte)Ctrl1.SelectedIndex, _ManipulacaoInterfaces.Interfaces[Cont1].Modelo))
                                    {
                                        Valor = 1;
                                    }
                                    // Reading is started before the write. The USB object is
                                    // disconnected and disposed even when `Connect` fails.
                                    Comunicacao.startReadAsync();
                                    Comunicacao.WriteAsync(new byte[] { Convert.ToByte('G'), Valor });
                                    // Blocks the calling thread for 100 ms between the
                                    // asynchronous write and `Disconnect`.
                                    Thread.Sleep(100);
                                }
                                Comunicacao.Disconnect();
                                Comunicacao.Dispose();
                                Comunicacao = null;
                                return;
                            }
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Removes every item exactly equal to `Porta`, case-sensitively, from each plot row's
        /// interface combo. `Cont2 -= 1` offsets the shift after `RemoveAt`, so an adjacent
        /// duplicate is not skipped. Example: items [A, P, P]; removing index 1 moves the second P
        /// to index 1, which is checked again.
        /// </summary>
        private void RemoverReferenciaPorta(string Porta)
        {
            int Cont1;
            int Cont2;
            for (Cont1 = 0; Cont1 < lista1.Items.Count; Cont1++)
            {
                ComboBox Comb = (ComboBox)lista1.Items[Cont1].SubItems[2].Controle;
                for (Cont2 = 0; Cont2 < Comb.Items.Count; Cont2++)
                {
                    if (Comb.Items[Cont2].ToString() == Porta)
                    {
                        Comb.Items.RemoveAt(Cont2);
                        Cont2 -= 1;
                    }
                }
            }
        }

        /// <summary>
        /// Adds `Porta` to each plot row's interface combo that lacks it. The check is
        /// case-insensitive, so "hid1" is not added where "HID1" exists. `RemoverReferenciaPorta`
        /// and `PortaAdicionada` compare case-sensitively.
        /// </summary>
        private void AdicionarReferenciaPorta(string Porta)
        {
            int Cont1;
            int Cont2;
            bool Encontrado;
            for (Cont1 = 0; Cont1 < lista1.Items.Count; Cont1++)
            {
                ComboBox Comb = (ComboBox)lista1.Items[Cont1].SubItems[2].Controle;
                Encontrado = false;
                for (Cont2 = 0; Cont2 < Comb.Items.Count; Cont2++)
                {
                    if (Comb.Items[Cont2].ToString().ToLower() == Porta.ToLower())
                    {
                        Encontrado = true;
                        break;
                    }
                }
                if (!Encontrado)
                {
                    Comb.Items.Add(Porta);
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any plot row's interface combo has an item exactly equal to
        /// `Porta`, case-sensitively. Returns false when `lista1` is empty.
        /// </summary>
        private bool PortaAdicionada(string Porta)
        {
            int Cont1;
            int Cont2;
            for (Cont1 = 0; Cont1 < lista1.Items.Count; Cont1++)
            {
                ComboBox Comb = (ComboBox)lista1.Items[Cont1].SubItems[2].Controle;
                for (Cont2 = 0; Cont2 < Comb.Items.Count; Cont2++)
                {
                    if (Comb.Items[Cont2].ToString() == Porta)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        // Retorna se a porta trabalha com Gás ou Fluxo
        private bool MedidorGas(string Porta, ref int outIndex)
        {
            // Scans hardware rows for the first one with this port whose column 1 is the localized
            // "medidorgas" text. On a match, `outIndex` is set to that row's index and true is
            // returned. Otherwise `outIndex` stays -1 and the result is false.
            string Interface = PegarMensagem("medidorgas");
            outIndex = -1;
            for (int i = 0; i < lvListaInterfaces.Items.Count; i++)
            {
                if (lvListaInterfaces.Items[i].SubItems[2].Text == Porta && lvListaInterfaces.Items[i].SubItems[1].Text == Interface)
                {
                    outIndex = i;
                    return (lvListaInterfaces.Items[i].SubItems[1].Text == Interface);
                }
            }
            return false;
        }

        /// <summary>
        /// Creates or refreshes one hardware row from a live interface. A null `Item` means a new
        /// row, padded with empty subitems until it matches the column count. A row in manual mode
        /// only has its lamp set to `Conectada`; no other column is touched. Otherwise columns 1–5
        /// and 7–9 are copied from the interface, then the lamp and gain combo are created or
        /// updated. Any exception is only logged, so a row can be left partly updated.
        /// </summary>
        private void AtualizandoInterfaces(clDadosInterfaceSELLENO Interface, ctrlItens Item)
        {
            try
            {
                bool Novo = (Item == null);
                object Controle;
                ctrlItens It = Item;
                if (Novo)
                {
                    EscreverDebug("Novo Item sendo adicionado... (frmConfigurações)");
                    It = new ctrlItens();

                    while (It.SubItems.Count != lvListaInterfaces.Colunas.Count)
                    {
                        It.SubItems.Add("");
                    }

                }
                else if (Item.SubItems[9].Text == PegarMensagem("manual"))
                {
                    // Atualizando lampada sem precisar atualizar todos os outros detalhes
                    Controle = Item.SubItems[0].Controle;
                    if (Controle != null)
                    {
                        ((Lampada)Controle).Estatus = global::Interfaces.DadosInterface.e_EstatusInterfaces.Conectada;
                        lvListaInterfaces.Invalidate();
                    }
                    return;
                }

                // se o modelo for diferente, removo os controles de ganho
                if (It.SubItems[3].Text != "" && It.SubItems[3].Text != Interface.Modelo)
                {
                    It.SubItems[6].RemoverControle(true);
                }

                It.SubItems[1].Text = Interface.Interface;
                It.SubItems[2].Text = Interface.Porta;
                It.SubItems[3].Text = Interface.Modelo;
                It.SubItems[4].Text = Interface.Comunicacao;
                It.SubItems[5].Text = Interface.Canais;
                // A baud rate of "0" is shown as an empty cell, which `SalvarInterfaces` in turn
                // skips when reading `Baudrate`.
                if (Interface.Baudrate != "0")
                {
                    It.SubItems[7].Text = Interface.Baudrate;
                }
                else
                {
                    It.SubItems[7].Text = "";
                }
                It.SubItems[8].Text = Interface.Serial;
                if (Interface.Manual)
                {
                    It.SubItems[9].Text = PegarMensagem("manual");
                }
                else
                {
                    It.SubItems[9].Text = PegarMensagem("automatica");
                }

                if (Novo)
                {
                    // A new row that is already connected offers its port to every plot row,
                    // unless it is the chvmetabolico interface. The same rule is applied below
                    // when an existing lamp's status changes to `Conectada`.
                    // `AdicionarReferenciaPorta` does nothing for a port that is already listed.
                    lvListaInterfaces.Items.Add(It);

                    // Ajusto os combo box que tem as referências para criar linhas para suporte
                    if (Interface.Estatus == global::Interfaces.DadosInterface.e_EstatusInterfaces.Conectada)
                    {
                        if (Interface.Interface != SELLENO.Idiomas.Configuracoes.Mensagens.chvmetabolico)
                        {
                            AdicionarReferenciaPorta(Interface.Porta);
                        }
                    }
                }

                // Obtendo Controle da lampada
                Controle = It.SubItems[0].Controle;
                Lampada Lmp1 = null;
                if (Controle != null)
                {
                    Lmp1 = (Lampada)Controle;
                }

                if (Lmp1 != null)
                {
                    // Verificando se estatus mudou e se ele mudou verificar se é para adiconar a porta no comobox
                    if (Lmp1.Estatus != Interface.Estatus)
                    {
                        if (Interface.Estatus == global::Interfaces.DadosInterface.e_EstatusInterfaces.Conectada)
                        {
                            if (Interface.Interface != SELLENO.Idiomas.Configuracoes.Mensagens.chvmetabolico)
                            {
                                AdicionarReferenciaPorta(Interface.Porta);
                            }
                        }
                    }

                    Lmp1.Estatus = Interface.Estatus;
                }
                else
                {
                    // Criando nova lampada
                    Lmp1 = new Lampada();
                    // The lamp is never shown as a child control. The list paints it through
                    // `PintandoFundo`, with cell text drawing turned off.
                    Lmp1.Visible = false;
                    It.ControleVisivel = ctrlItemBase.e_CotroleVisivel.Nunca;
                    It.SubItems[0].Controle = Lmp1;
                    It.SubItems[0].DrawText = false;
                    It.SubItems[0].DrawComplementar = Lmp1.PintandoFundo;

                    Lmp1.Estatus = Interface.Estatus;
                    Lmp1.Invalidate();
                    lvListaInterfaces.Invalidate();
                }

                Controle = It.SubItems[6].Controle;
                ComboBox Comb1 = null;
                if (Controle != null)
                {
                    Comb1 = (ComboBox)Controle;
                }
                // Verificando o ganho
                if (Comb1 != null)
                {
                    // An existing gain combo is set back to the text stored in column 6. This
                    // reads from `Item`, not `It`.
                    Comb1.Text = Item.SubItems[6].Text;
                }
                else
                {
                    // Rows without a gain control show their controls only while selected. This is
                    // set before deciding whether a combo is needed at all.
                    It.ControleVisivel = ctrlItemBase.e_CotroleVisivel.ItemSelecionado;
                    // Se tiver Força ou Híbrido é para criar o combobox
                    if (Interface.Forca)
                    {
                        Comb1 = new ComboBox();
                        Comb1.SelectedIndexChanged += new EventHandler(EventoComboGanho_SelectedIndexChanged);
                        Comb1.DropDownStyle = ComboBoxStyle.DropDownList;
                        Comb1.Items.Add(PegarMensagem("forca10"));
                        Comb1.Items.Add(PegarMensagem("forca50"));
                        if (It.SubItems[6].Text != "")
                        {
                            Comb1.Text = It.SubItems[6].Text;
                        }
                        else
                        {
                            Comb1.SelectedIndex = 0;
                        }

                        Comb1.Visible = false;
                        It.SubItems[6].Controle = Comb1;

                        // Importando o Ganho da fonte
                        Comb1.SelectedIndex = Interface.Ganho;
                        It.SubItems[6].Text = Comb1.Text;

                    }
                    // If an interface is both force and hybrid, this combo replaces the force
                    // combo in column 6. The force combo keeps its event handler but is no longer
                    // stored.
                    if (Interface.Hibrido)
                    {
                        Comb1 = new ComboBox();
                        Comb1.SelectedIndexChanged += new EventHandler(EventoComboGanho_SelectedIndexChanged);
                        Comb1.DropDownStyle = ComboBoxStyle.DropDownList;
                        Comb1.Items.Add(PegarMensagem("pressao"));
                        Comb1.Items.Add(PegarMensagem("forca10"));
                        if (It.SubItems[6].Text != "")
                        {
                            Comb1.Text = It.SubItems[6].Text;
                        }
                        else
                        {
                            Comb1.SelectedIndex = 0;
                        }

                        Comb1.Visible = false;
                        It.SubItems[6].Controle = Comb1;

                        // Importando o Ganho da fonte
                        Comb1.SelectedIndex = Interface.Ganho;
                        It.SubItems[6].Text = Comb1.Text;

                    }
                    // Interfaces with neither force nor hybrid support get the localized pressure
                    // text in column 6 instead of a combo.
                    if (!Interface.Hibrido && !Interface.Forca)
                    {
                        It.SubItems[6].Text = SELLENO.Idiomas.Configuracoes.Mensagens.pressao;
                    }

                    // Verificando se é um medidor de gás
                    if (It.SubItems[3].Text.ToLower().StartsWith("vonf") || It.SubItems[3].Text.ToLower().StartsWith("sensmov"))
                    {
                        It.SubItems[6].Text = "";
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The full exception text is written to the debug log between separator lines and
                // then swallowed.
                EscreverDebug("Erro ao atualizar interface...\r\n===========================\r\n" + ex.ToString() + "\r\n===========================");
            }
        }
    }
}

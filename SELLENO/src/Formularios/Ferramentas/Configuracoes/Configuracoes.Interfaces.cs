/*
 * Runs the interface part of the configuration form: it loads saved interfaces into the list view,
 * lets the user set a selected row by hand or ask for an automatic test, and checks plot sampling
 * rates against what each amplifier port allows. List rows are read and written by column
 * position: 0 holds the status lamp, 1 the type, 2 the port, 3 the model, 5 the channel count, 6 a
 * control, 8 the serial number and 9 the mode text. Rows are changed through
 * AtualizandoInterfaces, and each configured port is then registered with
 * AdicionarReferenciaPorta.
 */
namespace SELLENO.Formularios.Ferramentas.Configuracoes
{
    using SELLENO;
    using SELLENO.Classes_Config;
    using SELLENO.Classes_Gerais;
    using static SELLENO.Comunicacao.Geral;
    using SELLENO.Controles;
    using SELLENO.Idiomas.Configuracoes;
    using Lista;
    using NamedPipes.Client;
    using System;
    using System.Collections.Generic;
    using System.Management;
    using System.Text;
    using System.Windows.Forms;

    internal partial class Configuracoes : Form
    {
        /// <summary>
        /// Returns one warning line per amplifier port whose fastest plot rate is above 10000
        /// divided by the number of its channels in use, or an empty string when every port is
        /// within its limit.
        /// </summary>
        private string ValidarPlotagemTaxa()
        {
            List<cl_AgruparPlotagems> list = new List<cl_AgruparPlotagems>();
            cl_AgruparPlotagems item = null;
            int valor = 0;
            int index = 0;
            string str2 = "";
            DadosPlotagem plotagem = new DadosPlotagem();
            StringBuilder builder = new StringBuilder();
            // Each amplifier row is matched to the plot rows in lista1 that share its port; if two
            // amplifier rows share a port, those plots are counted twice, which is harmless
            // because only boolean flags are set.
            for (int i = 0; i < this.lvListaInterfaces.Items.Count; i++)
            {
                item = null;
                if (this.lvListaInterfaces.Items[i].SubItems[1].Text == Mensagens.amplificador)
                {
                    for (int j = 0; j < this.lista1.Items.Count; j++)
                    {
                        if (this.lista1.Items[j].SubItems[2].Text == this.lvListaInterfaces.Items[i].SubItems[2].Text)
                        {
                            str2 = this.lista1.Items[j].SubItems[2].Text;
                            plotagem.Taxa = this.lista1.Items[j].SubItems[5].Text;
                            // Plots with a zero interval or a non-numeric channel are skipped, so
                            // 1000 / Interval() below never divides by zero.
                            if ((plotagem.Interval() != 0.0) && UsoGeral.ENumero(this.lista1.Items[j].SubItems[3].Text, false))
                            {
                                // The channel in column 3 is one-based, and it must fall within
                                // Utilizados or the indexer throws.
                                index = int.Parse(this.lista1.Items[j].SubItems[3].Text);
                                index--;
                                item = null;
                                // A linear search keeps one group per port, so later plots on the
                                // same port add to the existing group.
                                for (int k = 0; k < list.Count; k++)
                                {
                                    if (list[k].Porta == str2)
                                    {
                                        item = list[k];
                                        break;
                                    }
                                }
                                if (item == null)
                                {

                                    item = new cl_AgruparPlotagems
                                    {
                                        Porta = str2,
                                        MaiorFrequencia =  (1000f / plotagem.Interval())
                                    };
                                    item.Utilizados[index] = true;
                                    list.Add(item);
                                }
                                else
                                {
                                    item.Utilizados[index] = true;
                                    // The group keeps only the highest rate, because the limit
                                    // check needs the worst case.
                                    if (item.MaiorFrequencia < (1000f / plotagem.Interval()))
                                    {
                                        item.MaiorFrequencia = (1000f / plotagem.Interval());
                                    }
                                }
                            }
                        }
                    }
                }
            }
            for (int i = 0; i < list.Count; i++)
            {
                valor = 0;
                // A group is only created after a channel is marked, so valor is at least 1 and
                // the division below is safe.
                for (int j = 0; j < list[i].Utilizados.Length; j++)
                {
                    if (list[i].Utilizados[j])
                    {
                        valor++;
                    }
                }
                // These three steps cut the rate to two decimals by truncation, so 2500.009
                // becomes 2500.00 and does not count as above 2500.
                list[i].MaiorFrequencia = (float)(list[i].MaiorFrequencia * 100);
                list[i].MaiorFrequencia = (float)(Math.Floor((double)list[i].MaiorFrequencia));
                list[i].MaiorFrequencia = (float)(list[i].MaiorFrequencia / 100);
                // Integer division sets the limit. For example, 3 channels give 10000 / 3 = 3333,
                // so a rate of 3333.50 is reported with 3333.
                if (list[i].MaiorFrequencia > (10000 / valor))
                {
                    valor = 10000 / valor;
                    builder.Append("Para a quantidade de canais configurados do amplificador a maior taxa de amostragem é de: ");
                    builder.AppendLine(valor.ToString("0"));
                }
            }
            return builder.ToString();
        }

        private void CarregarDadosControlesInterface()
        {
            // Each enum name is turned into its localized message, so the combo shows translated
            // text in the order that Enum.GetNames returns.
            string[] names = Enum.GetNames(typeof(e_Interfaces));
            this.cInterface.Items.Clear();
            foreach (string str in names)
            {
                this.cInterface.Items.Add(this.PegarMensagem(str));
            }
            if (this.cInterface.Items.Count > 0)
            {
                this.cInterface.SelectedIndex = 0;
            }
        }

        private void CarregarInterfaces(string Caminho)
        {
            clDadosInterfaceSELLENO tudo;
            // The status callback is attached only while Carregar runs, so its progress shows on
            // the form, and is removed afterwards.
            this._Interfaces.EscreverEstatus = new UsoGeral.DelegateTextoHandler(this.Escrever);
            this._Interfaces.Carregar(Caminho);
            this._Interfaces.EscreverEstatus = null;
            this.Escrever(this.PegarMensagem("aplicandointerfaces"));
            int index = 0;
            while (index < this._Interfaces.Count)
            {
                tudo = new clDadosInterfaceSELLENO();
                // ProcessarModelo fills the fields it derives from model and communication first,
                // and the stored values then overwrite them.
                clInterfaceSELLENO.ProcessarModelo(this._Interfaces[index].Modelo, this._Interfaces[index].Comunicacao, tudo);
                tudo.Baudrate = this._Interfaces[index].Baudrate.ToString();
                tudo.Comunicacao = this._Interfaces[index].Comunicacao;
                tudo.Manual = this._Interfaces[index].Manual;
                tudo.Ganho = this._Interfaces[index].Ganho;
                tudo.Porta = this._Interfaces[index].Porta;
                // An empty stored serial leaves whatever ProcessarModelo set.
                if (this._Interfaces[index].Serie != "")
                {
                    tudo.Serial = this._Interfaces[index].Serie;
                }
                // IndexOf == 0 means the port starts with "hid" in any case; for these ports the
                // stored interface and model replace the derived ones.
                if (this._Interfaces[index].Porta.ToLower().IndexOf("hid") == 0)
                {
                    tudo.Interface = this._Interfaces[index].Interface;
                    tudo.Modelo = this._Interfaces[index].Modelo;
                    tudo.Comunicacao = this._Interfaces[index].Comunicacao;
                }
                tudo.Estatus = Interfaces.DadosInterface.e_EstatusInterfaces.Testado;
                // Loaded interfaces are marked Testado and passed with a null row.
                this.AtualizandoInterfaces(tudo, null);
                // The port is registered for every interface except the metabolic one.
                if (tudo.Interface != Mensagens.chvmetabolico)
                {
                    this.AdicionarReferenciaPorta(tudo.Porta);
                }
                index++;
            }
        }

        /// <summary>
        /// The strings become subitems in the given order, and callers later read them by column
        /// index.
        /// </summary>
        private ctrlItens NovoItemInterface(params string[] Dados)
        {
            ctrlItens itens = new ctrlItens();
            for (int i = 0; i < Dados.Length; i++)
            {
                itens.SubItems.Add(Dados[i]);
            }
            return itens;
        }

        private bool VerificarAmplificadorEstimulador(ref ctrlItens Item)
        {
            // A type of "selleno" (any case) is shown as an amplifier, with column 5 set to the
            // model's channel count; a count of zero is shown as blank.
            if (Item.SubItems[1].Text.ToLower() == "selleno")
            {
                Item.SubItems[1].Text = this.PegarMensagem("amplificador");
                Item.SubItems[5].Text = this.QNDCanalModelo(Item.SubItems[3].Text).ToString();
                if (Item.SubItems[5].Text == "0")
                {
                    Item.SubItems[5].Text = "";
                }
            }
            // A row with blank type and blank model clears column 7 unless its status column reads
            // "testando".
            if (((Item.SubItems[1].Text.Trim() == "") && (Item.SubItems[3].Text.Trim() == "")) && (Item.SubItems[0].Text.ToLower() != "testando"))
            {
                Item.SubItems[7].Text = "";
            }
            // The result is always true; the changes are made in place on the row's subitems.
            return true;
        }

        private void bSetarManual_EnabledChanged(object sender, EventArgs e)
        {
            // The manual-setup labels and combos follow the button's enabled state, so disabling
            // the button locks them too.
            this.label1.Enabled = this.label2.Enabled = this.label3.Enabled = this.label4.Enabled = this.bSetarManual.Enabled;
            this.cInterface.Enabled = this.cModelo.Enabled = this.cComunicacao.Enabled = this.cBaudrate.Enabled = this.bSetarManual.Enabled;
        }

        private void bSetarManual_Click(object sender, EventArgs e)
        {
            // At least one row must be selected, or this indexer throws.
            ctrlItens item = this.lvListaInterfaces.SelectedItems[0];
            // Clearing column 6 and the mode text drops any earlier automatic state from the row.
            item.SubItems[6].Controle = null;
            item.SubItems[9].Text = "";
            clDadosInterfaceSELLENO tudo = new clDadosInterfaceSELLENO()
            {
                Estatus = (item.SubItems[0].Controle as Lampada).Estatus,
                Interface = this.cInterface.Text,
                Porta = item.SubItems[2].Text,
                // A linha HID guarda o número de série, pelo qual a busca acha a linha de novo
                Serial = item.SubItems[8].Text,
                Modelo = this.cModelo.Text,
                Comunicacao = this.cComunicacao.Text,
                Baudrate = Convert.ToString(this.cBaudrate.Text != "" ? int.Parse(this.cBaudrate.Text) : 0)
            };
            clInterfaceSELLENO.ProcessarModelo(tudo.Modelo, tudo.Comunicacao, tudo);
            // Manual is set after ProcessarModelo so that processing cannot overwrite it.
            tudo.Manual = true;
            // The selected row is passed, so that row is updated in place.
            this.AtualizandoInterfaces(tudo, item);
            this.AdicionarReferenciaPorta(tudo.Porta);
        }

        private void bSetarAutomatico_Click(object sender, EventArgs e)
        {
            ctrlItens item = this.lvListaInterfaces.SelectedItems[0];
            // The row is marked automatic before the pipe is tried, and it stays marked even if
            // the request fails.
            item.SubItems[9].Text = this.PegarMensagem("automatica");
            using (Client client = new Client("valrorix"))
            {
                try
                {
                    client.Connect();
                    // The request asks for the port in column 2 to be tested; connection or write
                    // errors are swallowed.
                    client.Write("testar:" + item.SubItems[2].Text);
                }
                catch
                {
                }
            }


            item.SubItems[6].Controle = null;
            // Disabling the button also disables the manual combos through
            // bSetarManual_EnabledChanged.
            this.bSetarManual.Enabled = false;
        }

        private void lvListaInterfaces_ItemSelected(object sender)
        {
            this.ValidarBotoesInterface();
        }

        private void lvListaInterfaces_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The create-plot menu item is enabled on right click only when exactly one row is
                // selected.
                this.cms_ICriarPlotagem.Enabled = this.lvListaInterfaces.SelectedItems.Count == 1;
            }
        }
    }
}

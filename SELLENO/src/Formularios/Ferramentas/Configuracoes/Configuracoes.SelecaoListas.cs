/*
 * Handles selection in the interface list and the plot list of the settings form. Selecting a plot
 * row resets every row whose second cell has empty text. LimparItem puts that row's combos back to
 * their first entry and clears the cell texts. It also restores the filter and chart settings in
 * _Plotagem at the row's index and recolours cell 0 with the default trace colour.
 */
using SELLENO.Idiomas;
using Interfaces;
using SELLENO.Comunicacao;
using SELLENO.Classes_Gerais;
using SELLENO.Classes_Config;
using System;
using System.Windows.Forms;


namespace SELLENO.Formularios.Ferramentas.Configuracoes
{
	internal partial class Configuracoes : System.Windows.Forms.Form
	{
		/// <summary>
		/// Manual setup is offered only when exactly one interface is selected and its lamp shows
		/// it waiting or connected, the same rule as ValidarBotoesInterface.
		/// </summary>
		private void lvListaInterfaces_onItemSelected(Lista.ctrlLista sender, Lista.clListaUsoGeral.clEventoListaItem e)
		{
			if (lvListaInterfaces.SelectedItems.Count == 1)
			{
				bSetarManual.Enabled = ((lvListaInterfaces.SelectedItems[0].SubItems[0].Controle as SELLENO.Controles.Lampada).Estatus == Interfaces.DadosInterface.e_EstatusInterfaces.Aguardando) || ((lvListaInterfaces.SelectedItems[0].SubItems[0].Controle as SELLENO.Controles.Lampada).Estatus == Interfaces.DadosInterface.e_EstatusInterfaces.Conectada);
			}
			else
			{
				bSetarManual.Enabled = false;
			}
		}

		/// <summary>
		/// Groups a port with four usage flags and the highest frequency found for it.
		/// </summary>
		private class cl_AgruparPlotagems
		{
			public cl_AgruparPlotagems()
			{
				Porta = "";
				Utilizados = new bool[4];
				MaiorFrequencia = 0;
			}

			public string Porta;
			public bool[] Utilizados;
			public float MaiorFrequencia;
		}

		private delegate bool PortaSendoUtilizadaHandler(string Porta);
		private void lista1_onItemSelected(Lista.ctrlLista sender, Lista.clListaUsoGeral.clEventoListaItem e)
		{
			foreach (Lista.ctrlItens i in lista1.Items)
			{
				if (i.SubItems[1].Text == "")
				{
                    int indice;
					// Calls LimparItem once for each cell of the row. Every call writes the same
					// values.
					for (indice = 0; indice < i.SubItems.Count; indice++)
					{
						LimparItem(i);
					}
				}
			}
		}

		private void LimparItem(Lista.ctrlItens Item)
		{
			// Cell 1 shows the "clique" message instead of being left empty.
			ComboBox c = (ComboBox)Item.SubItems[1].Controle;
			c.SelectedIndex = 0;
			Item.SubItems[1].Text = PegarMensagem("clique");

			c = (ComboBox)Item.SubItems[2].Controle;
			c.SelectedIndex = 0;
			Item.SubItems[2].Text = "";

			c = (ComboBox)Item.SubItems[4].Controle;
			// Setting SelectedIndex to 0 on an empty combo throws, so cell 4 is only set when it
			// has entries.
			if (c.Items.Count > 0)
			{
				c.SelectedIndex = 0;
			}
			Item.SubItems[4].Text = "";

			c = (ComboBox)Item.SubItems[2].Controle;
			c.SelectedIndex = 0;
			Item.SubItems[2].Text = "";

			// The entries of cell 3 are removed instead of being reset to the first one.
			c = (ComboBox)Item.SubItems[3].Controle;
			c.Items.Clear();
			Item.SubItems[3].Text = "";

			c = (ComboBox)Item.SubItems[5].Controle;
			c.Text = "50 Hz";
			Item.SubItems[5].Text = "";

			Button b = (Button)Item.SubItems[6].Controle;
			b.Text = "";
			// The row Index is used to read _Plotagem, so the list rows and _Plotagem must stay in
			// the same order.
			SELLENO.Classes_Config.DadosFiltro f = _Plotagem[Item.Index].Filtro;
			f.ValoresPadroes();

			Item.SubItems[6].Text = "";

			c = (ComboBox)Item.SubItems[7].Controle;
			c.SelectedIndex = 0;
			Item.SubItems[7].Text = "";

			_Plotagem[Item.Index].ConfigGrafico.ResetarDefault();

			Item.SubItems[0].Controle.BackColor = _Plotagem[Item.Index].ConfigGrafico.CorTracado;
		}


		private delegate void ProcessarInterfaceHandler();
	}
}

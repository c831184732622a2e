/*
 * Declares the delegate signatures shared by the list controls for cell, row, check, drawing and
 * selection events. It also holds the event argument that carries the affected item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lista
{
	internal static class clListaUsoGeral
	{
		#region Delegates
		public delegate void d_UsoGeral();
		public delegate void d_ListaItemSelecionado(ctrlLista sender, clEventoListaItem e);
		public delegate void d_DrawComplementar(System.Drawing.Graphics e, System.Drawing.RectangleF Area);
        public delegate void d_CelulaGeral(ctrlCelulaBase Celula);
        public delegate void d_LinhaGeral(ctrlItemBase Linha);
		public delegate void d_LinhaSelecionada(ctrlItemBase Linha, bool CTRL);
        public delegate void d_ItemChecked(ctrlItemBase sender, bool Checked);
        public delegate void d_CelulaChecked(ctrlCelulaBase sender, bool Checked);
		#endregion 

		#region EventosOrigem
		/// <summary>
		/// Passed to d_ListaItemSelecionado handlers. The item is set only in the constructor and
		/// can be read but not replaced.
		/// </summary>
		public class clEventoListaItem : System.EventArgs
		{
			public clEventoListaItem(ctrlItemBase Item)
			{
				_Item = Item;
			}

			private ctrlItemBase _Item;
			public ctrlItemBase Item
			{
				get
				{
					return _Item;
				}
			}
		}
		#endregion
	}
}

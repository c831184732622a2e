using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lista
{
	/// <summary>
	/// UserControl que desenha bordas para Panel's ou GroupBox's
	/// </summary>
	partial class ctrlBorda : UserControl
	{
		/// <summary>
		/// Starts as Top, so a new control hides the bottom edge and draws the other three until
		/// Alinhamento is changed.
		/// </summary>
		private e_Alinhamento _Alinhamento;

		/// <summary>
		/// Opções referente aos lados da UserControl
		/// </summary>
		public enum e_Alinhamento
		{
			/// <summary>
			/// Lado de cima
			/// </summary>
			Top = 0 ,
			/// <summary>
			/// Lado de baixo
			/// </summary>
			Bottom ,
			/// <summary>
			/// Lado da esquerda
			/// </summary>
			Left ,
			/// <summary>
			/// Lado da direita
			/// </summary>
			Right
		}

		private IContainer components;

		/// <summary>
		/// Construtor
		/// </summary>
		public ctrlBorda()
		{
			InitializeComponent();

			this.BackColor = Color.Transparent;
			_Alinhamento = e_Alinhamento.Top;
		}

		/// <summary>
		/// Retorna e seta as bordas que estarão visíveis.
		/// </summary>
		public e_Alinhamento Alinhamento
		{
			get
			{
				return _Alinhamento;
			}
			set
			{
				if ( _Alinhamento != value )
				{
					_Alinhamento = value;

					// Repaints only on a real change; Paint reads this value to choose which edge
					// to leave undrawn.
					this.Invalidate();
				}
			}
		}
	}
}

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lista
{
	partial class ctrlBorda
	{
		/// <summary> 
		/// Evento Paint da UserControl, seta a borda do controle.
		/// </summary>
		private void ctrlBorda_Paint( object sender, PaintEventArgs e )
		{
			Pen ObjPen = new Pen( this.ForeColor );

			if ( Alinhamento != e_Alinhamento.Bottom )
			{
				e.Graphics.DrawLine( ObjPen , 0 , 0 , this.Width , 0 );
			}
			if ( Alinhamento != e_Alinhamento.Left )
			{
				e.Graphics.DrawLine( ObjPen , this.Width - ObjPen.Width , 0 , this.Width - ObjPen.Width , this.Height );
			}
			if ( Alinhamento != e_Alinhamento.Top )
			{
				e.Graphics.DrawLine( ObjPen , 0 , this.Height - ObjPen.Width , this.Width , this.Height - ObjPen.Width );
			}
			if ( Alinhamento != e_Alinhamento.Right )
			{
				e.Graphics.DrawLine( ObjPen , 0 , 0 , 0 , this.Height );
			}
		}

		/// <summary> 
		/// Limpar os recursos que estão sendo usados.
		/// </summary>
		/// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Código gerado pelo Windows Form Designer

		/// <summary> 
		/// Método necessário para suporte ao Designer - não modifique 
		/// o conteúdo deste método com o editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ctrlBorda
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F , 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ctrlBorda";
			this.Size = new System.Drawing.Size( 163 , 129 );
			this.Paint += new System.Windows.Forms.PaintEventHandler( this.ctrlBorda_Paint );
			this.ResumeLayout( false );

		}

		#endregion

	}
}

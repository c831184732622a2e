using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lista
{
	/// <summary>
	/// Classe que contém uma lista de células e adiciona objetos/funcionalidades referente ao controle.
	/// </summary>
	class clColecaoCelulas : CollectionBase
	{
		/// <summary>
		/// Subscribers are notified after the list has changed; exceptions they throw are
		/// discarded.
		/// </summary>
		public event clListaUsoGeral.d_CelulaGeral onAdded;
		public event clListaUsoGeral.d_CelulaGeral onRemoved;

		/// <summary>
		/// Invoca o evento de adicionado.
		/// </summary>
		protected void InvokeOnAdded( ctrlCelulaBase Celula )
		{
			try
			{
				if ( onAdded != null )
				{
					onAdded( Celula );
				}
			}
			catch ( Exception e )
			{
			}
		}
		/// <summary>
		/// Invoca o evento de removido.
		/// </summary>
		protected void InvokeOnRemoved( ctrlCelulaBase Celula )
		{
			try
			{
				if ( onRemoved != null )
				{
					onRemoved( Celula );
				}
			}
			catch ( Exception e )
			{
			}
		}

		/// <summary>
		/// Retorna ou seta um valor na lista.
		/// </summary>
		/// <param name="index">Index da célula a ser retornado ou setado.</param>
		/// <returns></returns>
		public new ctrlCelulaBase this[int index]
		{
			get
			{
				return ( ctrlCelulaBase )List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		/// <summary>
		/// Adiciona um item a lista de células.
		/// </summary>
		/// <param name="Coluna">Item a ser adicionado.</param>
		/// <returns>Nova ctrlCelulaBase</returns>
		public ctrlCelulaBase Add( ctrlCelulaBase Coluna )
		{
			base.List.Add( Coluna );
			InvokeOnAdded( Coluna );

			return Coluna;
		}

		/// <summary>
		/// Adiciona um item a lista de células.
		/// </summary>
		/// <param name="Texto">Texto do item a ser adicionado.</param>
		/// <returns>Nova ctrlCelulaBase</returns>
		public ctrlCelulaBase Add( String Texto )
		{
			// A null text adds nothing and returns null instead of creating an empty cell.
			if ( Texto != null )
			{
				return Add( new ctrlCelulaBase( Texto ) );
			}
			else
			{
				return null;
			}
		}

		protected override void OnRemoveComplete( int index , object value )
		{
			base.OnRemoveComplete( index , value );

			InvokeOnRemoved( ( ctrlCelulaBase )value );
		}

		/// <summary>
		/// Remove uma célula na lista.
		/// </summary>
		/// <param name="Celula">Célula a ser removida da lista.</param>
		public void Remove( ctrlCelulaBase Celula )
		{
			// Compares references, so only the same instance is removed, and only its first
			// occurrence; an absent cell is ignored.
			for ( int Count = 0 ; Count < List.Count ; Count++ )
			{
				if ( List[Count] == Celula )
				{
					RemoveAt( Count );
					break;
				}
			}
		}
	}
}

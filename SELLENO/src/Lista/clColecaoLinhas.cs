using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lista
{
	/// <summary>
	/// Classe que contém uma lista de ControlItens e adiciona objetos/funcionalidades referente ao controle.
	/// </summary>
	class clColecaoLinhas : CollectionBase
	{
		/// <summary>
		/// When true, Add overwrites each item's Index with its position, so a caller-supplied
		/// Index is lost.
		/// </summary>
		private bool _SetarIndexAutomaticamente = true;

		public event clListaUsoGeral.d_LinhaGeral onAdded;
		public event clListaUsoGeral.d_LinhaGeral onRemoved;
		public event clListaUsoGeral.d_UsoGeral onClear;

		/// <summary>
		/// Invoca o evento de adicionado.
		/// </summary>
		protected void InvokeOnAdded( ctrlItens Celula )
		{
			// Any exception thrown by a subscriber is swallowed, so a failing handler never aborts
			// Add or removal.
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
		protected void InvokeOnRemoved( ctrlItens Celula )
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
		/// Invoca o evento de limpeza.
		/// </summary>
		protected void InvokeOnClear()
		{
			try
			{
				if ( onClear != null )
				{
					onClear();
				}
			}
			catch ( Exception e )
			{
			}
		}

		/// <summary>
		/// Retorna e seta se a coluna seta o index automaticamente (padrão: true) (true: Automaticamente = não precisa setar index ou false: Manual = precisar setar index)
		/// </summary>
		public bool SetarIndexAutomaticamente
		{
			get
			{
				return _SetarIndexAutomaticamente;
			}
			set
			{
				_SetarIndexAutomaticamente = value;
			}
		}

		/// <summary>
		/// Retorna ou seta um valor na lista.
		/// </summary>
		/// <param name="index">Index da célula a ser retornado ou setado.</param>
		/// <returns></returns>
		public new ctrlItens this[int index]
		{
			get
			{
				return ( ctrlItens )List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		/// <summary>
		/// Adiciona um item a lista de células.
		/// </summary>
		/// <param name="Item">Item a ser adicionado.</param>
		/// <returns>Nova ctrlItens</returns>
		public ctrlItens Add( ctrlItens Item )
		{
			if ( _SetarIndexAutomaticamente )
			{
				// Index is the position the item is about to take, e.g. the fourth item added gets
				// 3.
				Item.Index = base.List.Count;
			}
			base.List.Add( Item );
			InvokeOnAdded( Item );

			return Item;
		}

		/// <summary>
		/// Remove uma célula na lista.
		/// </summary>
		/// <param name="Item">Célula a ser removida da lista.</param>
		public void Remove( ctrlItens Item )
		{
			try
			{
				List.Remove( Item );
			}
			catch
			{
			}
		}

		protected override void OnRemoveComplete( int index , object value )
		{
			try
			{
				// Errors from the base hook are ignored so the reindex and the removed event still
				// run.
				base.OnRemoveComplete( index , value );
			}
			catch
			{
			}
			// Renumbers the items after a removal so Index stays equal to list position with no
			// gaps.
			ReajustarIndex();

			InvokeOnRemoved( ( ctrlItens )value );
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();

			InvokeOnClear();
		}

		/// <summary>
		/// Verifica se a coluna existe na coleção
		/// </summary>
		public bool Contains( ctrlItens Item )
		{
			return List.Contains( Item );
		}

		/// <summary>
		/// Utilizado para mudar o index das colunas após remover uma coluna da lista.
		/// </summary>
		protected void ReajustarIndex()
		{
			// Every item must derive from ctrlItemBase; any other type makes the cast yield null
			// and the assignment throw.
			for ( int i = 0 ; i < List.Count ; i++ )
			{
				( List[i] as ctrlItemBase ).Index = i;
			}
		}
	}
}

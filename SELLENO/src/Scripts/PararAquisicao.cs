using System;
using System.Collections.Generic;

using SELLENO.Comunicacao.Leitura;

namespace SELLENO.Scripts
{
	/// <summary>
	/// Classe de script para parar a aquisição
	/// </summary>
	class PararAquisicao : ScriptBase
	{
		private Classes_Salvar.Formatos.Formatos.e_Formatos _FormatoSalvar;
		/// <summary>
		/// Never null: the setter turns null into an empty string and trims the rest.
		/// </summary>
		private string _Caminho = "";
		private bool _CadaCanalUmArquivo;
		private List<string> _NomesArquivos;

		/// <summary>
		/// Construtor
		/// </summary>
		public PararAquisicao()
		{
			_TipoScript = e_TipoScript.PararAquisicao;
			_NomesArquivos = new List<string>();
		}

		/// <summary>
		/// Se cada canal será salvo em um arquivo separado
		/// </summary>
		public bool CadaCanalUmArquivo
		{
			get
			{
				return _CadaCanalUmArquivo;
			}
			set
			{
				_CadaCanalUmArquivo = value;
			}
		}

		/// <summary>
		/// Formato como deve ser salvo
		/// </summary>
		public Classes_Salvar.Formatos.Formatos.e_Formatos FormatoSalvar
		{
			get
			{
				return _FormatoSalvar;
			}
			set
			{
				_FormatoSalvar = value;
			}
		}

		/// <summary>
		/// Caminho de onde está salvo com cada nome de canal para salvar apenas o nome da pasta como dados.pkd
		/// </summary>
		public string Caminho
		{
			get
			{
				return _Caminho;
			}
			set
			{
				if ( value == null )
				{
					value = String.Empty;
				}
				// The comparison uses the untrimmed value, so a value differing only in
				// surrounding spaces still reassigns the trimmed text.
				if ( _Caminho != value )
				{
					_Caminho = value.Trim();
				}
			}
		}

		/// <summary>
		/// Retorna a lista de nomes de arquivos que serão salvos
		/// </summary>
		public List<string> NomesArquivos
		{
			get
			{
				// Returns the live list, so callers can fill it directly.
				return _NomesArquivos;
			}
		}

		/// <summary>
		/// Executa o script
		/// </summary>
		public override bool Executar( ulong Tempo )
		{
			if ( Verificar( Tempo ) )
			{
				// With no owning collection the script still reports that it ran, but the
				// acquisition is not stopped.
				if ( _ColecaoScript != null )
				{
					_ColecaoScript.ParandoAquisicao( this );
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Verifica se o script será executado ou não
		/// </summary>
		protected override bool Verificar( ulong Tempo )
		{
			// Fires at any time at or after the start time, so a late first check still stops the
			// acquisition.
			if ( Tempo >= _TempoInicial )
			{
				return true;
			}
			return false;
		}
	}
}

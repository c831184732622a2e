using SELLENO.Comunicacao.Leitura;

namespace SELLENO.Scripts
{
	/// <summary>
	/// Classe para zerar gráfico
	/// </summary>
	class scptZerarGrafico : ScriptBase
	{
		private int[] _Grafico;

		/// <summary>
		/// Construtor
		/// </summary>
		/// <param name="Graficos">Gráficos que devem ser zerados</param>
		public scptZerarGrafico( int[] Graficos )
		{
			_VidaScript = e_VidaScript.Instantanea;
			_TipoScript = e_TipoScript.ZerarGrafico;
			// The array is kept by reference, so later changes by the caller affect which charts
			// are reset.
			_Grafico = Graficos;
		}

		/// <summary>
		/// Construtor
		/// </summary>
		/// <param name="Grafico">Gráfico que deve ser zerado</param>
		public scptZerarGrafico( int Grafico ) : this (new int[] {Grafico} )
		{
		}

		/// <summary>
		/// Verifica os dados e executa o script.
		/// </summary>
		public override bool Executar( ulong Tempo )
		{
			if ( Verificar( Tempo ) )
			{
				_ColecaoScript.ZerarCanal( _Grafico );

				return true;
			}
			return false;
		}

		/// <summary>
		/// Verifica o valor
		/// </summary>
		protected override bool Verificar( ulong Tempo )
		{
			// Always true, so the charts are reset on the first call whatever the time.
			return true;
		}
	}
}

using SELLENO.Comunicacao.Leitura;

namespace SELLENO.Scripts
{
	/// <summary>
	/// Classe para trabalhar com o script de trigger/gatilho
	/// </summary>
	class scptTrigger : ScriptBase
	{
		private float _Valor;
		private Aquisicao _Aquisicao;

		private ScriptBase _ScriptASerExecutado;

		/// <summary>
		/// Construtor
		/// </summary>
		/// <param name="Valor">Valor a ser comparado</param>
		/// <param name="Aquisicao">Aquisição com o maior valor dos Script</param>
		/// <param name="ScriptASerExecutado">Script que será executado depois de atingido o gatilho</param>
		public scptTrigger( float Valor , Aquisicao Aquisicao , ScriptBase ScriptASerExecutado )
		{
			// Instantaneous life; the actual script is added only once the threshold is reached.
			_VidaScript = e_VidaScript.Instantanea;
			_TipoScript = e_TipoScript.Trigger;
			_Valor = Valor;
			_Aquisicao = Aquisicao;
			_ScriptASerExecutado = ScriptASerExecutado;
		}

		/// <summary>
		/// Verifica os dados e se for necessário adiciona na coleção e executa o script a ser executado.
		/// </summary>
		public override bool Executar( ulong Tempo )
		{
			if ( Verificar( Tempo ) )
			{
				// Assumes _ColecaoScript is set by the owning collection; the target script is
				// queued rather than run here.
				_ColecaoScript.Add( _ScriptASerExecutado );

				return true;
			}
			return false;
		}

		/// <summary>
		/// Verifica o valor
		/// </summary>
		protected override bool Verificar( ulong Tempo )
		{
			// Inclusive: a peak exactly equal to the threshold fires. Tempo is ignored.
			return _Aquisicao.MaiorValor >= _Valor;
		}
	}
}

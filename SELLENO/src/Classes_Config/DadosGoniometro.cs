using System;
using System.IO;

using SELLENO.XML;
using SELLENO.Classes_Gerais;

namespace SELLENO.Classes_Config
{
	/// <summary>
	/// Classe de configurações do goniômetro
	/// </summary>
	class DadosGoniometro
	{
		#region Variáveis
		private int _Angulo;
		private int _Velocidade1;
		private int _Velocidade2;
		private int _Velocidade3;
		private int _Velocidade4;
		private int _ForcaLimite;
		private int _VelocidadeSetada;

		/// <summary>
		/// Grafico1, Grafico2 and Porta are not saved to or loaded from XML and Copy does not carry
		/// them.
		/// </summary>
		public int Grafico1 = 0;
		public int Grafico2;

		public string Porta;
		#endregion

		#region Construtores
		/// <summary>
		/// Construtor - setado valores padrões
		/// </summary>
		public DadosGoniometro()
		{
			ValoresPadroes();
		}

		/// <summary>
		/// Construtor
		/// </summary>
		/// <param name="Angulo">Ângulo do goniômetro</param>
		/// <param name="Angulo1">Ângulo 1</param>
		/// <param name="Angulo2">Ângulo 2</param>
		/// <param name="Angulo3">Ângulo 3</param>
		/// <param name="Angulo4">Ângulo 4</param>
		/// <param name="ForcaLimite">Força-limite</param>
		/// <param name="VelocidadeSetada">Velocidade setada no goniômetro</param>
		public DadosGoniometro( int Angulo , int Angulo1 , int Angulo2 , int Angulo3 , int Angulo4 , int ForcaLimite , int VelocidadeSetada )
		{
			_Angulo = Angulo;
			_Velocidade1 = Angulo1;
			_Velocidade2 = Angulo2;
			_Velocidade3 = Angulo3;
			_Velocidade4 = Angulo4;
			_ForcaLimite = ForcaLimite;
			_VelocidadeSetada = VelocidadeSetada;
		}
		#endregion

		#region Propriedades

		/// <summary>
		/// Ângulo do goniômetro
		/// </summary>
		public int Angulo
		{
			get
			{
				return _Angulo;
			}
			set
			{
				_Angulo = value;
			}
		}

		/// <summary>
		/// Ângulo 1
		/// </summary>
		public int Velocidade1
		{
			get
			{
				return _Velocidade1;
			}
			set
			{
				_Velocidade1 = value;
			}
		}

		/// <summary>
		/// Ângulo 2
		/// </summary>
		public int Velocidade2
		{
			get
			{
				return _Velocidade2;
			}
			set
			{
				_Velocidade2 = value;
			}
		}

		/// <summary>
		/// Ângulo 3
		/// </summary>
		public int Velocidade3
		{
			get
			{
				return _Velocidade3;
			}
			set
			{
				_Velocidade3 = value;
			}
		}

		/// <summary>
		/// Ângulo 4
		/// </summary>
		public int Velocidade4
		{
			get
			{
				return _Velocidade4;
			}
			set
			{
				_Velocidade4 = value;
			}
		}

		/// <summary>
		/// Força-limite
		/// </summary>
		public int ForcaLimite
		{
			get
			{
				return _ForcaLimite;
			}
			set
			{
				_ForcaLimite = value;
			}
		}

		/// <summary>
		/// Velocidade setada no goniômetro
		/// </summary>
		public int VelocidadeSetada
		{
			get
			{
				return _VelocidadeSetada;
			}
			set
			{
				_VelocidadeSetada = value;
			}
		}

		#endregion

		#region Métodos

		/// <summary>
		/// Seta os valores padrões
		/// </summary>
		private void ValoresPadroes()
		{
			// Defaults used when no saved file exists; Carregar then writes these values to disk.
			_Angulo = 140;

			_Velocidade1 = 10;
			_Velocidade2 = 30;
			_Velocidade3 = 60;
			_Velocidade4 = 90;

			_ForcaLimite = 15;
			_VelocidadeSetada = 1;
		}

		/// <summary>
		/// Cria o XML com os dados do goniômetro
		/// </summary>
		private EscreverXMLBase CriarTabelaXML()
		{
			// Both the XML and its XSD are deleted first so the file is always rebuilt with this
			// one row and schema.
			RemoverConfiguracao( UsoGeral.RetornarPastaConfiguracoes() );
			EscreverXMLBase _Criar = new EscreverXMLBase();
			_Criar.SetPath( UsoGeral.RetornarPastaConfiguracoes() + "goniometro.xml" );
			EscreverXMLBase.Colunas ObjColunas = new EscreverXMLBase.Colunas();

			ObjColunas.Add( new EscreverXMLBase.Colunas.DadosColunas( "angulo" , typeof( int ) ) );
			ObjColunas.Add( new EscreverXMLBase.Colunas.DadosColunas( "velocidade1" , typeof( int ) ) );
			ObjColunas.Add( new EscreverXMLBase.Colunas.DadosColunas( "velocidade2" , typeof( int ) ) );
			ObjColunas.Add( new EscreverXMLBase.Colunas.DadosColunas( "velocidade3" , typeof( int ) ) );
			ObjColunas.Add( new EscreverXMLBase.Colunas.DadosColunas( "velocidade4" , typeof( int ) ) );
			ObjColunas.Add( new EscreverXMLBase.Colunas.DadosColunas( "forcalimite" , typeof( int ) ) );
			ObjColunas.Add( new EscreverXMLBase.Colunas.DadosColunas( "velocidadesetada" , typeof( int ) ) );

			_Criar.CriarTabela( "Goniometro" , 1 , ObjColunas );
			_Criar.Tabela = "Goniometro";

			// Values must follow the column order declared above.
			_Criar.Adicionar( _Angulo ,
				_Velocidade1 ,
				_Velocidade2 ,
				_Velocidade3 ,
				_Velocidade4 ,
				_ForcaLimite ,
				_VelocidadeSetada 
			);

			_Criar.Salvar();

			return _Criar;
		}

		/// <summary>
		/// Salva as informações de configuração do goniômetro.
		/// </summary>
		public void Salvar()
		{
			CriarTabelaXML();
		}

		/// <summary>
		/// Carrega (retorna) as informações de configuração do goniômetro.
		/// </summary>
		public void Carregar()
		{
			// On first run the defaults are written out and the fields keep them unchanged.
			if ( !File.Exists( UsoGeral.RetornarPastaConfiguracoes() + "goniometro.xml" ) )
			{//Caso não exista, salva os valores padrões.
				Salvar();
				return;
			}

			EscreverXMLBase _aTmp = new EscreverXMLBase();
			_aTmp.SetPath( UsoGeral.RetornarPastaConfiguracoes() + "goniometro.xml" );
			_aTmp.Tabela = "Goniometro";
			// Only the first record is read; the file holds one row.
			_aTmp.PrimeiroRegistro();

			Object _ValorRetorna;

			// Each column is checked on its own, so a file missing a column or holding a null
			// keeps the current value for that field.
			if ( _aTmp.ExisteColuna( "angulo" ) )
			{
				_ValorRetorna = _aTmp.Retornar( "angulo" );
				if ( _ValorRetorna != null )
				{
					_Angulo = Convert.ToInt32( _ValorRetorna );
				}
			}

			if ( _aTmp.ExisteColuna( "velocidade1" ) )
			{
				_ValorRetorna = _aTmp.Retornar( "velocidade1" );
				if ( _ValorRetorna != null )
				{
					_Velocidade1 = Convert.ToInt32( _ValorRetorna );
				}
			}

			if ( _aTmp.ExisteColuna( "velocidade2" ) )
			{
				_ValorRetorna = _aTmp.Retornar( "velocidade2" );
				if ( _ValorRetorna != null )
				{
					_Velocidade2 = Convert.ToInt32( _ValorRetorna );
				}
			}

			if ( _aTmp.ExisteColuna( "velocidade3" ) )
			{
				_ValorRetorna = _aTmp.Retornar( "velocidade3" );
				if ( _ValorRetorna != null )
				{
					_Velocidade3 = Convert.ToInt32( _ValorRetorna );
				}
			}

			if ( _aTmp.ExisteColuna( "velocidade4" ) )
			{
				_ValorRetorna = _aTmp.Retornar( "velocidade4" );
				if ( _ValorRetorna != null )
				{
					_Velocidade4 = Convert.ToInt32( _ValorRetorna );
				}
			}

			if ( _aTmp.ExisteColuna( "forcalimite" ) )
			{
				_ValorRetorna = _aTmp.Retornar( "forcalimite" );
				if ( _ValorRetorna != null )
				{
					_ForcaLimite = Convert.ToInt32( _ValorRetorna );
				}
			}

			if ( _aTmp.ExisteColuna( "velocidadesetada" ) )
			{
				_ValorRetorna = _aTmp.Retornar( "velocidadesetada" );
				if ( _ValorRetorna != null )
				{
					_VelocidadeSetada = Convert.ToInt32( _ValorRetorna );
				}
			}

			// Closed only on this path; an exception from a conversion above skips it.
			_aTmp.Fechar();
			_aTmp = null;
		}

		/// <summary>
		/// Retorna uma copia dessa variável
		/// </summary>
		public virtual DadosGoniometro Copy()
		{
			// Copies just the seven saved settings; the public fields are left at their defaults
			// in the copy.
			return new DadosGoniometro( _Angulo , _Velocidade1 , _Velocidade2 , _Velocidade3 , _Velocidade4 , _ForcaLimite , _VelocidadeSetada );
		}

		/// <summary>
		/// Remove as configurações de goniômetro salvas.
		/// </summary>
		/// <param name="Caminho">Caminho para a pasta de configurações</param>
		public static void RemoverConfiguracao( string Caminho )
		{
			//Apaga o XML caso exista
			if ( File.Exists( Caminho + "goniometro.xml" ) )
			{
				File.Delete( Caminho + "goniometro.xml" );
			}

			//Apaga o XSD caso exista
			if ( File.Exists( Caminho + "goniometro.xsd" ) )
			{
				File.Delete( Caminho + "goniometro.xsd" );
			}
		}
		#endregion
	}
}

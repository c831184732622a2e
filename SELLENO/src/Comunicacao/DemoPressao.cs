/*
 * Loads a sample pressure series for the demo reader. The Tipo string picks one embedded text
 * resource, which is split into lines and parsed into the _Linhas and _Valores fields that come
 * from the base class. Only the constructor does work here.
 */
using System;

using SELLENO.Comunicacao.Leitura;
using SELLENO.Idiomas.Configuracoes;
using SELLENO.Idiomas;

namespace SELLENO.Comunicacao
{
	/// <summary>
	/// Demo para leitura de pressões demostrado no relatório
	/// </summary>
	class DemoPressao : DemoBase
	{
		/// <summary>
		/// Construtor
		/// </summary>
		/// <param name="Tipo">Tipo de pressão para ler (rato, humano, bagre) - Vem do Idiomas.</param>
		public DemoPressao( string Tipo )
			: base()
		{
			System.Reflection.Assembly _ass = System.Reflection.Assembly.GetExecutingAssembly();
			System.IO.StreamReader _Texto = null;

			// Tipo is matched by exact string equality against the message text for the current
			// language. If it matches none of the three, _Texto stays null and ReadToEnd below
			// throws.
			if ( Tipo == Idiomas.Idiomas.RetornaMensagem( "pressaobagre" , typeof( Mensagens ) ) )
			{
				_Texto = new System.IO.StreamReader( _ass.GetManifestResourceStream( "SELLENO.Comunicacao.PressaoBagre.txt" ) );
			}
			else if ( Tipo == Idiomas.Idiomas.RetornaMensagem( "pressaohumano" , typeof( Mensagens ) ) )
			{
				_Texto = new System.IO.StreamReader( _ass.GetManifestResourceStream( "SELLENO.Comunicacao.PressaoHumano.txt" ) );
			}
			else if ( Tipo == Idiomas.Idiomas.RetornaMensagem( "pressaorato" , typeof( Mensagens ) ) )
			{
				_Texto = new System.IO.StreamReader( _ass.GetManifestResourceStream( "SELLENO.Comunicacao.PressaoRato.txt" ) );
			}

			// Splits only on CRLF and drops empty entries, so a trailing blank line adds no value.
			_Linhas = _Texto.ReadToEnd().Split( new String[] { "\r\n" } , StringSplitOptions.RemoveEmptyEntries );
			_Texto.Close();
			_Texto.Dispose();
			_Texto = null;

			_Valores = new double[_Linhas.Length];

			for ( int Count = 0 ; Count < _Linhas.Length ; Count++ )
			{
				_Valores[Count] = Convert.ToDouble( _Linhas[Count].Replace( "," , System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator ) );
			}
		}

		/// <summary>
		/// Dispose
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
		}
	}
}

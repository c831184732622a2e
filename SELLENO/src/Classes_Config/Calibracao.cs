/*
 * Holds per-channel calibration values and stores them as rows of a versioned "calibracao" table
 * through EscreverXMLBase. DadosCalibracao carries the voltage zero and span, gain, interface,
 * channel and gas reference and zero values. Its Salvar scales each float up to a whole-number
 * column value, and Carregar divides the values back down. ColecaoCalibracao gathers these
 * records. Saving deletes the old calibracao.xml and .xsd, recreates the table, appends one row
 * per item, then saves and closes. Loading reads every row of an existing file, checked against an
 * embedded schema, into a new record per row.
 */
using System;
using System.Collections.Generic;
using SELLENO.XML;
using System.Reflection;
using System.IO;
using SELLENO.Classes_Gerais;
using SELLENO.Idiomas;

namespace SELLENO.Classes_Config
{
	internal class DadosCalibracao
	{
		#region Constantes
		public const string NomeArquivo = "calibracao";
		/// <summary>
		/// Written into the table by CriarTabelaXML and compared with the version stored in the
		/// file by CompararVersao.
		/// </summary>
		public const int Versao = 3;
		#endregion

		#region Variaveis
		private float _ValorZeroEmVolts;
		private float _ValorEmVolts;
		private float _FatorGanho;
		private string _Interface;
		private int _Canal;
		private float _O2Referencia;
		private float _CO2Referencia;
		private float _O2Zero;
		private float _CO2Zero;
		private float _CalibracaoReferencia;
		#endregion

		#region Construcao
		/// <summary>
		/// The gas fields are not set here but start at 0 as default floats, so a new instance
		/// reports CanalCalibrado as false.
		/// </summary>
		public DadosCalibracao() { _ValorZeroEmVolts = _ValorEmVolts = _FatorGanho = _CalibracaoReferencia = 0; }
		public DadosCalibracao(float ValorZeroEmVolts, float ValorEmVolts, float FatorGanho, String Interface, int Canal, float CalibracaoReferencia)
			: this()
		{
			_ValorZeroEmVolts = ValorZeroEmVolts;
			_ValorEmVolts = ValorEmVolts;
			_FatorGanho = FatorGanho;
			_Interface = Interface;
			_Canal = Canal;
			_CalibracaoReferencia = CalibracaoReferencia;
		}
		#endregion

		#region Propriedades
		public float ValorZeroEmVolts { get { return _ValorZeroEmVolts; } set { _ValorZeroEmVolts = value; } }
		public float ValorEmVolts { get { return _ValorEmVolts; } set { _ValorEmVolts = value; } }
		public float FatorGanho { get { return _FatorGanho; } set { _FatorGanho = value; } }
		public String Interface { get { return _Interface; } set { _Interface = value; } }
		public int Canal { get { return _Canal; } set { _Canal = value; } }
		public float O2Referencia { get { return _O2Referencia; } set { _O2Referencia = value; } }
		public float CO2Referencia { get { return _CO2Referencia; } set { _CO2Referencia = value; } }
		public float O2Zero { get { return _O2Zero; } set { _O2Zero = value; } }
		public float CO2Zero { get { return _CO2Zero; } set { _CO2Zero = value; } }
		public float CalibracaoReferencia { get { return _CalibracaoReferencia; } set { _CalibracaoReferencia = value; } }
		#endregion

		#region Metodos

		/// <summary>
		/// Either complete set counts: all three voltage values nonzero, or all four gas values
		/// nonzero. For example, ValorZeroEmVolts 0.5, ValorEmVolts 2 and FatorGanho 0 fails the
		/// first test and falls through to the gas check.
		/// </summary>
		public bool CanalCalibrado()
		{
			bool Retorno = (_ValorZeroEmVolts != 0 && _ValorEmVolts != 0 && _FatorGanho != 0);

			if (!Retorno) Retorno = (_O2Referencia != 0 && _CO2Referencia != 0 && _O2Zero != 0 && _CO2Zero != 0);

			return Retorno;
		}

		#endregion

		#region XML
		/// <summary>
		/// Every numeric column is declared typeof(int), so Salvar multiplies the floats by fixed
		/// factors to keep their fractional digits in the stored value. The column order must match
		/// the argument order passed to Adicionar in Salvar.
		/// </summary>
		public static void CriarTabelaXML(ref EscreverXMLBase Arquivo, string NomeTabela)
		{
			EscreverXMLBase.Colunas Colunas = new EscreverXMLBase.Colunas();
			Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("valorzeroemvolts", typeof(int)));
			Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("valoremvolts", typeof(int)));
			Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("fatorganho", typeof(int)));
			Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("interface", typeof(string)));
			Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("canal", typeof(int)));
			Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("o2referencia", typeof(int)));
			Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("co2referencia", typeof(int)));
			Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("o2zero", typeof(int)));
			Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("co2zero", typeof(int)));
			Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("calibracaoreferencia", typeof(int)));
			Arquivo.CriarTabela(NomeTabela, Versao, Colunas);
		}

		/// <summary>
		/// Writes nothing unless the writer has a current table selected. Voltage, gain and
		/// reference values are scaled by 1,000,000, so 0.0123 V becomes 12300. Gas values are
		/// scaled by 1000, so an O2 reference of 20.9 becomes 20900.
		/// </summary>
		public void Salvar(ref EscreverXMLBase Arquivo)
		{
			if (Arquivo.Tabela != null)
				Arquivo.Adicionar(	_ValorZeroEmVolts * 1000000,
									_ValorEmVolts * 1000000,
									_FatorGanho * 1000000,
									_Interface,
									Canal,
									_O2Referencia * 1000,
									_CO2Referencia * 1000,
									_O2Zero * 1000,
									_CO2Zero * 1000,
									_CalibracaoReferencia * 1000000);
		}

		/// <summary>
		/// A missing column or a null value leaves that field unchanged, which is zero for a fresh
		/// instance. The gas and reference columns also skip empty text and ignore conversion
		/// errors. The voltage, gain and channel conversions are unguarded, so bad text there
		/// throws out of Carregar. Each division reverses Salvar: 12300 / 1,000,000 gives 0.0123.
		/// </summary>
		public void Carregar(EscreverXMLBase XML)
		{
			object ValorRetorno = null;
			if (XML.ExisteColuna("valorzeroemvolts"))
			{
				ValorRetorno = XML.Retornar("valorzeroemvolts");
				if (ValorRetorno != null)
					_ValorZeroEmVolts = Convert.ToSingle(ValorRetorno) / 1000000f;
			}
			if (XML.ExisteColuna("valoremvolts"))
			{
				ValorRetorno = XML.Retornar("valoremvolts");
				if (ValorRetorno != null)
					_ValorEmVolts = Convert.ToSingle(ValorRetorno) / 1000000f;
			}
			if (XML.ExisteColuna("fatorganho"))
			{
				ValorRetorno = XML.Retornar("fatorganho");
				if (ValorRetorno != null)
					_FatorGanho = Convert.ToSingle(ValorRetorno) / 1000000f;
			}
			if (XML.ExisteColuna("interface"))
			{
				ValorRetorno = XML.Retornar("interface");
				if (ValorRetorno != null) _Interface = ValorRetorno.ToString();
			}
			if (XML.ExisteColuna("canal"))
			{
				ValorRetorno = XML.Retornar("canal");
				if (ValorRetorno != null) _Canal = Convert.ToInt32(ValorRetorno);
			}
			if (XML.ExisteColuna("o2referencia"))
			{
				ValorRetorno = XML.Retornar("o2referencia");
				if (ValorRetorno != null && ValorRetorno.ToString() != "")
					try
					{
						_O2Referencia = Convert.ToSingle(ValorRetorno) / 1000f;
					}
					catch { }
			}
			if (XML.ExisteColuna("co2referencia"))
			{
				ValorRetorno = XML.Retornar("co2referencia");
				if (ValorRetorno != null && ValorRetorno.ToString() != "")
					try
					{
						_CO2Referencia = Convert.ToSingle(ValorRetorno) / 1000f;
					}
					catch { }
			}
			if (XML.ExisteColuna("o2zero"))
			{
				ValorRetorno = XML.Retornar("o2zero");
				if (ValorRetorno != null && ValorRetorno.ToString() != "")
					try
					{
						_O2Zero = Convert.ToSingle(ValorRetorno) / 1000f;
					}
					catch { }
			}
			if (XML.ExisteColuna("co2zero"))
			{
				ValorRetorno = XML.Retornar("co2zero");
				if (ValorRetorno != null && ValorRetorno.ToString() != "")
					try
					{
						_CO2Zero = Convert.ToSingle(ValorRetorno) / 1000f;
					}
					catch { }
			}
			if (XML.ExisteColuna("calibracaoreferencia"))
			{
				ValorRetorno = XML.Retornar("calibracaoreferencia");
				if (ValorRetorno != null && ValorRetorno.ToString() != "")
					try
					{
						_CalibracaoReferencia = Convert.ToSingle(ValorRetorno) / 1000000f;
					}
					catch { }
			}
		}
		#endregion

		public DadosCalibracao Copy()
		{
			// The voltage, gain, interface, channel and reference values are passed on, and the
			// four gas fields are copied as well.
			DadosCalibracao Copia = new DadosCalibracao(_ValorZeroEmVolts, _ValorEmVolts, _FatorGanho, _Interface, _Canal, _CalibracaoReferencia);
			Copia._O2Referencia = _O2Referencia;
			Copia._CO2Referencia = _CO2Referencia;
			Copia._O2Zero = _O2Zero;
			Copia._CO2Zero = _CO2Zero;
			return Copia;
		}

		/// <summary>
		/// Falls back to Versao when the file is absent or any step throws, such as version text
		/// that float.Parse rejects, so a missing file compares as current. The writer is closed
		/// only if it was successfully constructed.
		/// </summary>
		public static float VersaoArquivo()
		{
			float ValorRetorno = Versao;
			EscreverXMLBase XML = null;

			if (File.Exists(Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes() + "calibracao.xml"))
				try
				{
					XML = new EscreverXMLBase();
					XML.SetPath(Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes() + "calibracao.xml");
					XML.Tabela = NomeArquivo;
					ValorRetorno = float.Parse(XML.Versao);
				}
				catch { }

			if (XML != null)
			{
				XML.Fechar();
				XML = null;
			}

			return ValorRetorno;
		}

		/// <summary>
		/// Exact float equality holds because Versao is a small integer, which a float represents
		/// exactly, e.g. a parsed "3" equals 3.
		/// </summary>
		public static bool CompararVersao()
		{
			return VersaoArquivo() == Versao;
		}
	}

	/// <summary>
	/// Items live in CollectionBase's untyped List; the indexer and Add cast between it and
	/// DadosCalibracao.
	/// </summary>
	internal class ColecaoCalibracao : System.Collections.CollectionBase, ISalvarCarregarXML
	{
		#region Variaveis
		private Classes_Gerais.UsoGeral.DelegateTextoHandler _EscreverEstatus;
		#endregion

		#region Funcoes
		/// <summary>
		/// Messages are dropped when no status handler has been assigned.
		/// </summary>
		private void EscrevendoEstatus(String Texto)
		{
			if (_EscreverEstatus != null) _EscreverEstatus(Texto);
		}
		public Classes_Gerais.UsoGeral.DelegateTextoHandler EscreverEstatus
		{
			set { _EscreverEstatus = value; }
		}
		private String PegarMensagem(string Variavel)
		{
			return Idiomas.Idiomas.RetornaMensagem(Variavel, typeof(Idiomas.ClasseConfig.Mensagens));
		}
		#endregion

		#region Propriedades
		public DadosCalibracao this[int index]
		{
			get { return (DadosCalibracao)this.List[index]; }
			set { this.List[index] = value; }
		}
		#endregion

		#region Metodos
		public int Add(DadosCalibracao Calibracao)
		{
			return List.Add(Calibracao);
		}

		#region XML
		/// <summary>
		/// Caminho is joined directly to the file name, so it must end with a path separator.
		/// CriarCalibracao deletes the previous file first, so the saved file holds only the
		/// current items, in list order.
		/// </summary>
		public void Salvar(string Caminho)
		{
			EscrevendoEstatus(PegarMensagem("salvandocalibracao"));
			EscreverXMLBase XML = CriarCalibracao(Caminho);
			for (int X = 0; X < this.List.Count; X++)
				((DadosCalibracao)this.List[X]).Salvar(ref XML);
			XML.Salvar();
			XML.Fechar();
			XML = null;
		}

		/// <summary>
		/// Loaded records are appended to whatever the collection already holds; nothing is cleared
		/// first.
		/// </summary>
		public void Carregar(string Caminho)
		{
			EscrevendoEstatus(PegarMensagem("carregarcalibracao"));
			CarregarCalibracaoGrafico(Caminho);
		}

		/// <summary>
		/// The table is created before being selected as the current table, because
		/// DadosCalibracao.Salvar writes nothing without one.
		/// </summary>
		private EscreverXMLBase CriarCalibracao(String Caminho)
		{
			RemoverCalibracoes(Caminho);
			EscreverXMLBase XML = new EscreverXMLBase();
			XML.SetPath(Caminho + "calibracao.xml");
			DadosCalibracao.CriarTabelaXML(ref XML, "calibracao");
			XML.Tabela = "calibracao";
			return XML;
		}

		/// <summary>
		/// A missing file leaves the collection unchanged. The schema is set before the path, then
		/// rows are read from the first one until EOF, producing one DadosCalibracao per row.
		/// </summary>
		private void CarregarCalibracaoGrafico(String Caminho)
		{
			if (!File.Exists(Caminho + "calibracao.xml")) return;

			EscreverXMLBase XML = new EscreverXMLBase();
			XML.SetSchema(Assembly.GetExecutingAssembly().GetManifestResourceStream("SELLENO.Constantes.schCalibracao.xsd"));
			XML.SetPath(Caminho + "calibracao.xml");
			XML.Tabela = "calibracao";
			XML.PrimeiroRegistro();
			while (!XML.EOF())
			{
				DadosCalibracao Cali = new DadosCalibracao();
				Cali.Carregar(XML);
				Add(Cali);
				XML.ProximoRegistro();
			}
			XML.Fechar();
			XML = null;
		}
		#endregion

		/// <summary>
		/// Linear scan that stops at the first record with a matching channel.
		/// </summary>
		public bool ExisteCanal(int Canal)
		{
			bool Retorno = false;

			foreach (DadosCalibracao Calibracao in this.List)
				if (Calibracao.Canal == Canal)
				{
					Retorno = true;
					break;
				}

			return Retorno;
		}

		/// <summary>
		/// Deletes each of the two files only if it exists, so it can run on an empty folder.
		/// </summary>
		public static void RemoverCalibracoes(String Caminho)
		{
			if (File.Exists(Caminho + "calibracao.xml")) File.Delete(Caminho + "calibracao.xml");
			if (File.Exists(Caminho + "calibracao.xsd")) File.Delete(Caminho + "calibracao.xsd");
		}

		#endregion
	}
}

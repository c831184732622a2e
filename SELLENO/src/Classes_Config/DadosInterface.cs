/*
 * Holds the settings of one acquisition interface and moves them to and from an XML configuration
 * table through EscreverXMLBase. CriarTabelaXML defines eight typed columns, Salvar appends one
 * row with the values in that same column order, and Carregar copies a row's values back into the
 * fields, column by column. VersaoArquivo opens the saved "Interfaces.xml" in the configuration
 * folder and reads its table version, and CompararVersao checks that against the Versao constant.
 * FormatarCanalGas is a standalone helper that uses none of the instance state.
 */
using System;
using System.IO;
using SELLENO.XML;

namespace SELLENO.Classes_Config
{
    /// <summary>
    /// Settings of one acquisition interface, stored as one row of the "Interfaces" XML table.
    /// </summary>
    internal class DadosInterface
    {
        /// <summary>
        /// Used by VersaoArquivo both as the table name and as the base of the file name, so it
        /// reads "Interfaces.xml".
        /// </summary>
        public const string NomeArquivo = "Interfaces";
        /// <summary>
        /// Version written in the table; CompararVersao compares the saved file against it.
        /// </summary>
        public const int Versao = 4;

        private string _Interface;
        private string _Porta;
        private string _Modelo;
        private string _Comunicacao;
        private byte _Ganho;
        private int _Baudrate;
        private bool _Manual;

        /// <summary>
        /// Has no setter; only Carregar sets it, so it stays at its default until a row is loaded.
        /// </summary>
        private TratarInterfaces.e_TiposInterfaces _TipoInterface;

        private string _Serie;

        public DadosInterface()
        {
            // Every string starts empty here, not null. Salvar therefore writes empty text for a
            // default object, while an object built with the other constructor has a null Serie.
            _Interface = _Porta 
                       = _Modelo 
                       = _Comunicacao 
                       = _Serie = "";
            _Ganho = 0;
            _Baudrate = 0;

            _Manual = false;
        }

        /// <summary>
        /// Manual and Serie are left at their defaults here: false and null.
        /// </summary>
        public DadosInterface(string Interface, string Porta, string Modelo, string Comunicacao, byte Ganho, int Baudrate)
        {
            _Interface = Interface;
            _Porta = Porta;
            _Modelo = Modelo;
            _Comunicacao = Comunicacao;
            _Ganho = Ganho;
            _Baudrate = Baudrate;
        }

        #region Propriedades

        public string Interface
        {
            get
            {
                return _Interface;
            }
            set
            {
                _Interface = value;
            }
        }

        public string Porta
        {
            get
            {
                return _Porta;
            }
            set
            {
                _Porta = value;
            }
        }

        public string Modelo
        {
            get
            {
                return _Modelo;
            }
            set
            {
                _Modelo = value;
            }
        }

        public string Comunicacao
        {
            get
            {
                return _Comunicacao;
            }
            set
            {
                _Comunicacao = value;
            }
        }

        public byte Ganho
        {
            get
            {
                return _Ganho;
            }
            set
            {
                _Ganho = value;
            }
        }

        public int Baudrate
        {
            get
            {
                return _Baudrate;
            }
            set
            {
                _Baudrate = value;
            }
        }

        public bool Manual
        {
            get
            {
                return _Manual;
            }
            set
            {
                _Manual = value;
            }
        }

        public TratarInterfaces.e_TiposInterfaces TipoInterface
        {
            get
            {
                return _TipoInterface;
            }
        }

        public string Serie
        {
            get
            {
                return _Serie;
            }
            set
            {
                _Serie = value;
            }
        }

        #endregion

        /// <summary>
        /// The column order must match the argument order in Salvar.
        /// </summary>
        public static void CriarTabelaXML(ref EscreverXMLBase Arquivo, string NomeTabela)
        {
            EscreverXMLBase.Colunas Col = new EscreverXMLBase.Colunas();

            // The types declared here must match the field types. Ganho is stored as a Byte, and
            // Carregar turns it back with Convert.ToByte, which throws OverflowException for any
            // stored value above 255.
            Col.Add(new EscreverXMLBase.Colunas.DadosColunas("interface", typeof(string)));
            Col.Add(new EscreverXMLBase.Colunas.DadosColunas("porta", typeof(string)));
            Col.Add(new EscreverXMLBase.Colunas.DadosColunas("modelo", typeof(string)));
            Col.Add(new EscreverXMLBase.Colunas.DadosColunas("comunicacao", typeof(string)));
            Col.Add(new EscreverXMLBase.Colunas.DadosColunas("ganho", typeof(Byte)));
            Col.Add(new EscreverXMLBase.Colunas.DadosColunas("baudrate", typeof(int)));
            Col.Add(new EscreverXMLBase.Colunas.DadosColunas("manual", typeof(bool)));
            Col.Add(new EscreverXMLBase.Colunas.DadosColunas("serie", typeof(string)));

            // Versao is written as the table version, and VersaoArquivo later reads it back for
            // the comparison.
            Arquivo.CriarTabela(NomeTabela, Versao, Col);
        }

        /// <summary>
        /// Turns a gas channel number into a labelled name; any other text is returned unchanged.
        /// </summary>
        public static string FormatarCanalGas(string Canal)
        {
            // Only exact text matches: "3" becomes "3 - VO2", but " 3" or "03" matches none of the
            // tests and comes back as given.
            if (Canal == "1")
            {
                return "1 - O2";
            }
            if (Canal == "2")
            {
                return "2 - Fluxo";
            }
            if (Canal == "3")
            {
                return "3 - VO2";
            }
            if (Canal == "4")
            {
                return "4 - CO2";
            }
            if (Canal == "5")
            {
                return "5 - VCO2";
            }
            if (Canal == "6")
            {
                return "6 - RER";
            }

            return Canal;
        }

        #region Arquivo

        public void Salvar(EscreverXMLBase Arquivo)
        {
            // With no table selected, nothing is written and no error is raised, so the caller
            // must set Tabela before calling.
            if (Arquivo.Tabela != null)
            {
                // The interface is converted before it is saved, and Carregar converts it back.
                // Passed as object: a string first argument would pick the overload that takes
                // the table name.
                Arquivo.Adicionar((object)TratarInterfaces.ConverterParaVariavel(_Interface),
                          _Porta,
                          _Modelo,
                          _Comunicacao,
                          _Ganho,
                          _Baudrate,
                          _Manual,
                          _Serie );
            }
        }

        /// <summary>
        /// Missing columns or null values keep the current values, so older files with fewer
        /// columns still load.
        /// </summary>
        public void Carregar(EscreverXMLBase XML)
        {
            object Valor;

            // Each column is checked for existence before it is read, so a file written with an
            // older column set skips the missing ones and does not fail.
            if (XML.ExisteColuna("interface"))
            {
                Valor = XML.Retornar("interface");
                if (Valor != null)
                {
                    // Both fields come from the same stored text. _TipoInterface changes only
                    // here, so when the "interface" column is missing or null, TipoInterface keeps
                    // its enum default.
                    _Interface = TratarInterfaces.RetornarValor(Valor.ToString());
                    _TipoInterface = TratarInterfaces.RetornarTipoInterface( Valor.ToString() );
                }
            }

            if (XML.ExisteColuna("porta"))
            {
                Valor = XML.Retornar("porta");
                if (Valor != null)
                {
                    _Porta = Valor.ToString();
                }
            }

            if (XML.ExisteColuna("modelo"))
            {
                Valor = XML.Retornar("modelo");
                if (Valor != null)
                {
                    _Modelo = Valor.ToString();
                }
            }

            if (XML.ExisteColuna("comunicacao"))
            {
                Valor = XML.Retornar("comunicacao");
                if (Valor != null)
                {
                    _Comunicacao = Valor.ToString();
                }
            }

            if (XML.ExisteColuna("ganho"))
            {
                Valor = XML.Retornar("ganho");
                if (Valor != null)
                {
                    // Conversion errors are not caught anywhere in Carregar. A value that cannot
                    // be converted stops the load, and every field read before it keeps its new
                    // value.
                    _Ganho = Convert.ToByte(Valor);
                }
            }

            if (XML.ExisteColuna("baudrate"))
            {
                Valor = XML.Retornar("baudrate");
                if (Valor != null)
                {
                    _Baudrate = Convert.ToInt32(Valor);
                }
            }

            if (XML.ExisteColuna("manual"))
            {
                Valor = XML.Retornar("manual");
                if (Valor != null)
                {
                    // Convert.ToBoolean accepts "True" or "False" in any case, and any other text
                    // throws FormatException.
                    _Manual = Convert.ToBoolean(Valor);
                }
            }

            if (XML.ExisteColuna("serie"))
            {
                Valor = XML.Retornar("serie");
                if (Valor != null)
                {
                    _Serie = Valor.ToString();
                }
            }
        }

        /// <summary>
        /// Returns Versao when the file is missing or its version cannot be read, so an unreadable
        /// file counts as current.
        /// </summary>
        public static float VersaoArquivo()
        {
            // Starts at the current version, so a missing file reports itself as up to date.
            float Resultado = Versao;
            EscreverXMLBase Arquivo = null;

            // The folder and the file name are joined by plain string concatenation, so the
            // configuration folder path has to end with a separator.
            if (File.Exists(SELLENO.Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes() + NomeArquivo + ".xml"))
            {
                try
                {
                    Arquivo = new EscreverXMLBase();
                    Arquivo.SetPath(SELLENO.Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes() + NomeArquivo + ".xml");
                    Arquivo.Tabela = NomeArquivo;
                    // float.Parse uses the current culture. Any exception, whether from opening
                    // the file or from parsing, is swallowed and leaves Resultado at Versao.
                    Resultado = float.Parse(Arquivo.Versao);
                }
                catch
                {
                }
            }
            // Arquivo is assigned before anything in the try block can fail after construction, so
            // the file is closed even when reading the version threw. This check sits outside the
            // try, so an exception from Fechar reaches the caller.
            if (Arquivo != null)
            {
                Arquivo.Fechar();
                Arquivo = null;
            }

            return Resultado;
        }
        public static bool CompararVersao()
        {
            // Compares the float read from the file with the int constant. A file version of 4
            // gives true, 3 or 4.1 give false, and a missing or unreadable file gives true.
            return (VersaoArquivo() == Versao);
        }

        #endregion
    }
}

/*
 * Holds the settings of one plotted chart and stores them as a row in an XML table: source,
 * channel, rate, calculation, unit, which last values to display and whether to calibrate.
 * CriarTabelaXML defines that table's columns. Salvar writes the row, then hands the filter and
 * chart-appearance data to their own tables, keyed by the chart number. Carregar reads the row
 * back column by column. Interval turns the rate text into a timer period in milliseconds.
 * VersaoArquivo and CompararVersao read the saved configuration file's version and check it
 * against Versao.
 */
using System;

using System.IO;

using SELLENO.Classes_Gerais;
using SELLENO.Comunicacao;

using d2xml = SELLENO.XML;

namespace SELLENO.Classes_Config
{
    /// <summary>
    /// Classe que guarda todas as opçÔes de um gráfico
    /// </summary>
    class DadosPlotagem
    {
        /// <summary>
        /// Base name of the configuration file. VersaoArquivo joins it to the configuration folder
        /// with ".xml" and also uses it as the table name whose version is read.
        /// </summary>
        public const string NomeArquivo = "ConfiguracaoPlotagem";
        /// <summary>
        /// Table version that CriarTabelaXML writes into the schema; CompararVersao reports a match
        /// only when the file's version equals this value.
        /// </summary>
        public const int Versao = 1;

        private DadosConfigGrafico _ConfigGrafico;
        private DadosCalibracao _DadosCalibracao;

        private DadosComunicacao _DadosComunicacao;

        private Int32 _Grafico;
        private string _Origem;
        private string _Canal;

        /// <summary>
        /// Second copy of origin and channel, filled only when Carregar reads those columns. While
        /// _SalvandoDeAquisicao is set, Salvar writes these instead of _Origem/_Canal, so the row
        /// keeps the loaded values even if the properties were changed afterwards.
        /// </summary>
        private string _Origem2;
        private string _Canal2;

        private DadosFiltro _Filtro;

        private string _Taxa;
        private string _Calculo;
        private string _Unidade;
        private bool _MostrarPico;
        private bool _MostrarVale;
        private bool _MostrarAmplitude;
        private bool _MostrarFrequencia;
        private SELLENO.Comunicacao.Geral.e_TiposComunicacao _TipoComunicacao;

        /// <summary>
        /// Chooses which origin/channel pair Salvar writes; it starts false and can be changed only
        /// through the write-only SalvandoDeAquisicao property.
        /// </summary>
        private bool _SalvandoDeAquisicao;

        /// <summary>
        /// Starts as true, so a file without the "calibrar" column leaves calibration switched on
        /// after Carregar.
        /// </summary>
        private bool _Calibrar;

        public DadosPlotagem()
        {
            _ConfigGrafico = new DadosConfigGrafico();
            _Filtro = new DadosFiltro();
            _SalvandoDeAquisicao = false;

            // Set to empty text rather than null, so a save from acquisition writes empty strings
            // if Carregar never found origin or channel.
            _Origem2 = _Canal2 = "";

            _DadosCalibracao = new DadosCalibracao();

            _Calibrar = true;
        }

        #region Propriedades

        /// <summary>
        /// Informações sobre configurações gráficas
        /// </summary>
        public DadosConfigGrafico ConfigGrafico
        {
            get
            {
                return _ConfigGrafico;
            }
            set
            {
                _ConfigGrafico = value;
            }
        }

        /// <summary>
        /// Número do gráfico
        /// </summary>
        public Int32 Grafico
        {
            get
            {
                return _Grafico;
            }
            set
            {
                _Grafico = value;
            }
        }

        /// <summary>
        /// A origem do sinal
        /// </summary>
        public string Origem
        {
            get
            {
                return _Origem;
            }
            set
            {
                _Origem = value;
            }
        }

        /// <summary>
        /// O canal de aquisição
        /// </summary>
        public string Canal
        {
            get
            {
                return _Canal;
            }
            set
            {
                _Canal = value;
            }
        }

        /// <summary>
        /// Configurações do filtro
        /// </summary>
        public DadosFiltro Filtro
        {
            get
            {
                return _Filtro;
            }
            set
            {
                _Filtro = value;
            }
        }

        /// <summary>
        /// Taxa de aquisição a ser utilizado
        /// </summary>
        public string Taxa
        {
            get
            {
                return _Taxa;
            }
            set
            {
                _Taxa = value;
            }
        }

        /// <summary>
        /// E|U|A
        /// </summary>
        public string Calculo
        {
            get
            {
                return _Calculo;
            }
            set
            {
                _Calculo = value;
            }
        }

        /// <summary>
        /// V|G|F ou outras unidades
        /// </summary>
        public string Unidade
        {
            get
            {
                return _Unidade;
            }
            set
            {
                _Unidade = value;
            }
        }

        /// <summary>
        /// Mostrar o último valor pico
        /// </summary>
        public bool MostrarPico
        {
            get
            {
                return _MostrarPico;
            }
            set
            {
                _MostrarPico = value;
            }
        }

        /// <summary>
        /// Mostrar o último valor vale
        /// </summary>
        public bool MostrarVale
        {
            get
            {
                return _MostrarVale;
            }
            set
            {
                _MostrarVale = value;
            }
        }

        /// <summary>
        /// Mostrar o último valor amplitude
        /// </summary>
        public bool MostrarAmplitude
        {
            get
            {
                return _MostrarAmplitude;
            }
            set
            {
                _MostrarAmplitude = value;
            }
        }

        /// <summary>
        /// Mostrar o último valor da frequência
        /// </summary>
        public bool MostrarFrequencia
        {
            get
            {
                return _MostrarFrequencia;
            }
            set
            {
                _MostrarFrequencia = value;
            }
        }

        /// <summary>
        /// Tipo de comunicação
        /// </summary>
        public SELLENO.Comunicacao.Geral.e_TiposComunicacao TipoComunicacao
        {
            get
            {
                return _TipoComunicacao;
            }
            set
            {
                _TipoComunicacao = value;
            }
        }

        /// <summary>
        /// Indica se esta salvando a configuração de uma aquisição
        /// </summary>
        public bool SalvandoDeAquisicao
        {
            set
            {
                _SalvandoDeAquisicao = value;
            }
        }

        /// <summary>
        /// Informações da calibração do sinal
        /// </summary>
        public DadosCalibracao DadosCalibracao
        {
            get
            {
                return _DadosCalibracao;
            }
            set
            {
                _DadosCalibracao = value;
            }
        }

        internal bool Calibrar
        {
            get
            {
                return _Calibrar;
            }
            set
            {
                _Calibrar = value;
            }
        }

        /// <summary>
        /// Informações da comunicação
        /// </summary>
        public DadosComunicacao DadosComunicacao
        {
            get
            {
                return _DadosComunicacao;
            }
            set
            {
                _DadosComunicacao = value;
            }
        }
        #endregion

        /// <summary>
        /// Retorna o intervalo de aquisição para ser utilizado nos timeimer
        /// </summary>
        /// <returns>Tempo de delta t</returns>
        public float Interval()
        {
            // With no rate text there is no interval, so 0 is returned before any parsing or
            // division.
            if (_Taxa == null || _Taxa == "")
                return 0.0F;

            float fTempo = UsoGeral.RetornarSomenteNumero(_Taxa,false);
            // Guards the division below: a zero or negative rate also yields 0.
            if (fTempo <= 0.0F)
                return 0.0F;

            // Converts the rate into a period in milliseconds. A rate read as 500 gives 1 / 500 =
            // 0.002 s, times 1000 = 2 ms; a rate of 0.5 gives 2000 ms.
            fTempo = 1 / fTempo;
            fTempo *= 1000.0F;
            return fTempo;
        }

        /// <summary>
        /// Writes one chart's settings through three XML writers: the main row into Arquivo, then
        /// the filter, then the chart appearance. Each is tagged with the chart number so rows in
        /// the three tables can be matched.
        /// </summary>
        public void Salvar(ref d2xml.EscreverXMLBase Arquivo, ref d2xml.EscreverXMLBase Filtro, ref d2xml.EscreverXMLBase Grafico)
        {
            // Primeiro, atualiza a tabela de configuração gráfica
            if (Arquivo.Tabela != null)
            {                
                // This whole row write is skipped when Arquivo has no table selected, but the
                // filter and appearance saves below still run. The argument order follows the ten
                // columns created in CriarTabelaXML.
                if (! _SalvandoDeAquisicao)
                    Arquivo.Adicionar(_Grafico, _Origem, _Canal, _Taxa, _Calculo, _Unidade, _MostrarPico.ToString(), _MostrarVale.ToString(), _MostrarAmplitude, _Calibrar.ToString());
                else
                    Arquivo.Adicionar(_Grafico, _Origem2, _Canal2, _Taxa, _Calculo, _Unidade, _MostrarPico.ToString(), _MostrarVale.ToString(), _MostrarAmplitude, _Calibrar.ToString());
            }

            // Depois, atualiza a tabela com as informações do filtro
            _Filtro.Salvar(Filtro, _Grafico);

            // Por último, atualiza a tabela com as informações sobre as configurações gráficas
            _ConfigGrafico.Salvar(Grafico, _Grafico);
        }

        /// <summary>
        /// Defines the ten-column schema of the chart table under NomeTabela, stamped with Versao.
        /// The display and calibration flags are stored as strings and read back with
        /// Convert.ToBoolean in Carregar.
        /// </summary>
        public static void CriarTabelaXML(ref d2xml.EscreverXMLBase Arquivo, string NomeTabela)
        {
            d2xml.EscreverXMLBase.Colunas colunas = new d2xml.EscreverXMLBase.Colunas();

            colunas.Add(new d2xml.EscreverXMLBase.Colunas.DadosColunas("grafico", typeof(System.Int32)));
            colunas.Add(new d2xml.EscreverXMLBase.Colunas.DadosColunas("origem", typeof(System.String)));
            colunas.Add(new d2xml.EscreverXMLBase.Colunas.DadosColunas("canal", typeof(System.String)));
            colunas.Add(new d2xml.EscreverXMLBase.Colunas.DadosColunas("taxa", typeof(System.String)));
            colunas.Add(new d2xml.EscreverXMLBase.Colunas.DadosColunas("calculo", typeof(System.String)));
            colunas.Add(new d2xml.EscreverXMLBase.Colunas.DadosColunas("unidade", typeof(System.String)));
            colunas.Add(new d2xml.EscreverXMLBase.Colunas.DadosColunas("mostrarpico", typeof(System.String)));
            colunas.Add(new d2xml.EscreverXMLBase.Colunas.DadosColunas("mostrarvale", typeof(System.String)));
            colunas.Add(new d2xml.EscreverXMLBase.Colunas.DadosColunas("mostraramplitude", typeof(System.String)));
            colunas.Add(new d2xml.EscreverXMLBase.Colunas.DadosColunas("calibrar", typeof(System.String)));
            Arquivo.CriarTabela(NomeTabela, Versao, colunas);
        }

        /// <summary>
        /// Reads the current XML row into the fields. Each column is applied only if it exists and
        /// holds a non-null value, so a file missing a column keeps the constructor defaults or
        /// earlier values for it.
        /// </summary>
        public void Carregar(SELLENO.XML.EscreverXMLBase XML)
        {
            object valor;

            // Carrega o número do gráfico
            if (XML.ExisteColuna("grafico"))
            {
                // Convert.ToInt32 throws if the stored value is not valid integer text, and
                // nothing here catches it.
                valor = XML.Retornar("grafico");
                if (valor != null)
                    _Grafico = Convert.ToInt32(valor);
            }

            // Carregar a origem
            if (XML.ExisteColuna("origem"))
            {
                // Origin and channel are copied into both the live fields and the "2" fields, so
                // Salvar in acquisition mode writes back exactly what was loaded.
                valor = XML.Retornar("origem");
                if (valor != null)
                    _Origem2 = _Origem = valor.ToString();
            }

            // Carrega o canal
            if (XML.ExisteColuna("canal"))
            {
                valor = XML.Retornar("canal");
                if (valor != null)
                    _Canal2 = _Canal = valor.ToString();
            }

            // Carrega a taxa
            if (XML.ExisteColuna("taxa"))
            {
                valor = XML.Retornar("taxa");
                if (valor != null)
                    _Taxa = valor.ToString();
            }

            // Carrega a opção do cálculo
            if (XML.ExisteColuna("calculo"))
            {
                valor = XML.Retornar("calculo");
                if (valor != null)
                    _Calculo = valor.ToString();
            }

            // Carrega a opção da unidade
            if (XML.ExisteColuna("unidade"))
            {
                valor = XML.Retornar("unidade");
                if (valor != null)
                    _Unidade = valor.ToString();
            }

            // Carrega se mostra o último valor do pico
            if (XML.ExisteColuna("mostrarpico"))
            {
                // Convert.ToBoolean accepts "True"/"False" in any letter case, which matches the
                // text bool.ToString produces in Salvar; any other text throws FormatException.
                valor = XML.Retornar("mostrarpico");
                if (valor != null)
                    _MostrarPico = Convert.ToBoolean(valor);
            }

            // Carrega se mostra o último valor do vale
            if (XML.ExisteColuna("mostrarvale"))
            {
                valor = XML.Retornar("mostrarvale");
                if (valor != null)
                    _MostrarVale = Convert.ToBoolean(valor);
            }

            // Carrega se mostra o último valor da amplitude
            if (XML.ExisteColuna("mostraramplitude"))
            {
                valor = XML.Retornar("mostraramplitude");
                if (valor != null)
                    _MostrarAmplitude = Convert.ToBoolean(valor);
            }

            // Carrega se calibra o sinal
            if (XML.ExisteColuna("calibrar"))
            {
                valor = XML.Retornar("calibrar");
                if (valor != null)
                    _Calibrar = Convert.ToBoolean(valor);
            }
        }

        /// <summary>
        /// Retorna a versão do arquivo
        /// </summary>
        public static float VersaoArquivo()
        {
            // Falls back to 1 when the file does not exist, or when opening it or parsing its
            // version fails, because the catch swallows every exception. Since Versao is also 1, a
            // missing file compares as current.
            float fVersao = 1;
            SELLENO.XML.EscreverXMLBase arq = null;
            if (File.Exists(UsoGeral.RetornarPastaConfiguracoes() + NomeArquivo + ".xml"))
            {
                try
                {
                    arq = new SELLENO.XML.EscreverXMLBase();
                    arq.SetPath(UsoGeral.RetornarPastaConfiguracoes() + NomeArquivo + ".xml");
                    arq.Tabela = NomeArquivo;
                    // float.Parse reads the text using the current culture's number format; if
                    // parsing fails, the catch keeps the fallback of 1.
                    fVersao = float.Parse(arq.Versao);
                }
                catch { }
            }
            // Closes the writer whenever it was constructed, whether or not reading its version
            // succeeded.
            if (arq != null)
            {
                arq.Fechar();
                arq = null;
            }
            return fVersao;
        }

        /// <summary>
        /// Compara a versão do arquivo com a versão interna
        /// </summary>
        public static bool CompararVersao()
        {
            // The integer Versao is promoted to float for the comparison, so only a file version
            // of exactly 1 matches.
            return (VersaoArquivo() == Versao);
        }
    }
}

/*
 * Reads and edits a table of events, each with a text, a drug flag and a shortcut key, stored in
 * EventosDrogas.xml under the given folder, and creates that file on construction when it is
 * absent. The properties read and write columns of the current record, while Adicionar, Alterar
 * and Remover edit rows of the base class dataset after Posicionar has located a row by its event
 * text. Dispose closes the file through Fechar.
 */
using System;
using System.Reflection;

namespace SELLENO.XML
{
    /// <summary>
    /// Classe para ler/escrever/criar XML de eventos de drogas
    /// </summary>
    class EventosDrogas : EscreverXMLBase, IDisposable
    {
        private const string _NomeArquivo = "EventosDrogas";
        private const int c_Versao = 2;

        public EventosDrogas(string Caminho)
        {
            // The schema comes from an embedded resource; GetManifestResourceStream returns null
            // when no resource has exactly this name.
            _Schema = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SELLENO.Constantes.schEventosEDrogas.xsd");
            SetPath(Caminho + _NomeArquivo + ".xml");

            // Only a missing file triggers table creation; an existing file is used as it is.
            if (!ArquivoExiste())
              CriarEventosDrogas();
        }
        /// <summary>
        /// Texto do evento
        /// </summary>
        public string EventoDroga
        {
            get
            {
                // Getters return an empty string when the column value is null, and setters ignore
                // null so it never overwrites the stored text.
                object o = (object)Retornar("eventodroga");
                if (o != null) return o.ToString();
                return "";
            }
            set
            {
                if (value != null) Setar("eventodroga", value);
            }
        }

        /// <summary>
        /// Tecla de atalho do evento
        /// </summary>
        public string Tecla
        {
            get
            {
                object o = (object)Retornar("tecla");
                if (o != null) return o.ToString();
                return "";
            }
            set
            {
                if (value != null) Setar("tecla", value);
            }
        }

        /// <summary>
        /// Se o evento é uma droga
        /// </summary>
        public bool Droga
        {
            get
            {
                // The droga column is created as a string, so Convert.ToBoolean parses text such
                // as "True"; text it cannot parse falls through to false instead of throwing.
                object o = (object)Retornar("droga");
                if (o != null)
                    try
                    {
                        return Convert.ToBoolean(o);
                    }
                    catch
                    {
                    }

                return false;
            }
            set
            {
                Setar("droga", value);
            }
        }

        /// <summary>
        /// Cria o arquivo de eventos
        /// </summary>
        public void CriarEventosDrogas()
        {
            // This column order is the order Adicionar relies on for its row values.
            Colunas Colunas = new Colunas();
            Colunas.Add(new Colunas.DadosColunas("eventodroga", Type.GetType("System.String")));
            Colunas.Add(new Colunas.DadosColunas("droga", Type.GetType("System.String")));
            Colunas.Add(new Colunas.DadosColunas("tecla", Type.GetType("System.String")));

            CriarTabela(_NomeArquivo, c_Versao, Colunas);
        }

        /// <summary>
        /// Adiciona um eventodroga
        /// </summary>
        /// <param name="EventoDroga"></param>
        public void Adicionar(string EventoDroga, bool Droga, string Tecla)
        {
            // Values go in as eventodroga, droga, tecla; throws when no table has been selected.
            if (_Tabela != null)
                _dataSet.Tables[_Tabela].Rows.Add(new object[] { EventoDroga, Droga, Tecla });
            else throw new Exception("Nome da Tabela não definida");
        }

        /// <summary>
        /// Altera um evento
        /// </summary>
        public void Alterar(string EventoDroga, string Tecla)
        {
            // Alterar and Remover do nothing when no table is set or the text is not found;
            // Posicionar leaves _Registro on the matched row.
            if (_Tabela != null)
                if (Posicionar(EventoDroga)) _dataSet.Tables[_Tabela].Rows[_Registro]["tecla"] = Tecla;
        }

        /// <summary>
        /// Remove o evento
        /// </summary>
        public void Remover(string EventoDroga)
        {
            if (_Tabela != null)
                if (Posicionar(EventoDroga)) _dataSet.Tables[_Tabela].Rows.RemoveAt(_Registro);
        }

        /// <summary>
        /// Abre tabela
        /// </summary>
        public override void AbrirTabela()
        {
            _Tabela = "schEventosEDrogas";
        }

        /// <summary>
        /// Posiciona de acordo com valor
        /// </summary>
        /// <param name="Valor"></param>
        /// <returns></returns>
        public override bool Posicionar(string Valor)
        {
            // Linear scan from the first record with an exact, case-sensitive comparison; the
            // first match wins, so with duplicate texts only the first row is ever changed or
            // removed.
            PrimeiroRegistro();
            while (!EOF())
            {
                if (((string)_dataSet.Tables[_Tabela].Rows[_Registro]["eventodroga"]) == Valor)
                    return true;
                ProximoRegistro();
            }
            return false;
        }

        /// <summary>
        /// Lets the class be used in a using block so the file is closed through Fechar.
        /// </summary>
        public void Dispose()
        {
            Fechar();
        }
    }
}

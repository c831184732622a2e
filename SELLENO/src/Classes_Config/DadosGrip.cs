/*
 * Keeps marking settings for four paws labelled PDE, PDD, PTE and PTD, plus one free text, and
 * saves them as a typed dataset in an XML file in the configuration folder. Each paw setting is a
 * use flag and a sequence byte. Salvar writes one row per paw and one text row. Carregar reads the
 * file back and copies the values into the existing paw objects by label; when the file is absent,
 * the constructor defaults stay in place. The paw objects are created once and handed out by
 * reference, so callers change them directly before calling Salvar.
 */
using System;
using System.Reflection;
using System.IO;
using System.Xml.Schema;
using SELLENO.Classes_Gerais;
using SELLENO.XML;

namespace SELLENO.Classes_Config
{
    internal class DadosGrip : IDisposable
    {
        #region Atributos

        cli_DadosPatas _PDE;
        cli_DadosPatas _PDD;
        cli_DadosPatas _PTE;
        cli_DadosPatas _PTD;

        string _Texto;

        private const string _NomeArquivo = "Marcacao Von Frey";

        #endregion

        #region Construtor

        public DadosGrip()
        {
            // Default sequences run from 0 to 3 in the order PDE, PDD, PTE, PTD. The (byte,
            // string) constructor leaves Utilizar true and stores the label as Descricao.
            _PDE = new cli_DadosPatas(0, "PDE");
            _PDD = new cli_DadosPatas(1, "PDD");
            _PTE = new cli_DadosPatas(2, "PTE");
            _PTD = new cli_DadosPatas(3, "PTD");

            _Texto = "";
        }

        #endregion

        #region Propriedades

        public string Texto
        {
            get { return _Texto; }
            set
            {
                // Null is stored as empty and other text is trimmed, so "  abc " becomes "abc" and
                // the getter never returns null.
                if (value == null)
                    value = "";

                _Texto = value.Trim();
            }
        }

        public cli_DadosPatas PTD
        {
            get { return _PTD; }
        }

        public cli_DadosPatas PTE
        {
            get { return _PTE; }
        }

        public cli_DadosPatas PDD
        {
            get { return _PDD; }
        }

        public cli_DadosPatas PDE
        {
            get { return _PDE; }
        }

        #endregion

        #region Métodos Privados

        public void Salvar()
        {
            string Caminho = UsoGeral.RetornarPastaConfiguracoes();

            Constantes.MarcacaoVonFrey dados = new SELLENO.Constantes.MarcacaoVonFrey();

            // Rows are added in a fixed order under the labels that Carregar matches on. The new
            // dataset holds no earlier rows, so WriteXml replaces the whole file content.
            dados._MarcacaoVonFrey.AddMarcacaoVonFreyRow("PDE", _PDE.Utilizar, _PDE.Sequencia);
            dados._MarcacaoVonFrey.AddMarcacaoVonFreyRow("PDD", _PDD.Utilizar, _PDD.Sequencia);
            dados._MarcacaoVonFrey.AddMarcacaoVonFreyRow("PTE", _PTE.Utilizar, _PTE.Sequencia);
            dados._MarcacaoVonFrey.AddMarcacaoVonFreyRow("PTD", _PTD.Utilizar, _PTD.Sequencia);

            // Only one text row is written, and Carregar reads only the first one.
            dados.Texto.AddTextoRow(_Texto);

            dados.WriteXml(Caminho + DadosGrip._NomeArquivo + ".xml");

            dados.Dispose();
            dados = null;
        }

        public void Carregar()
        {
            string Caminho = UsoGeral.RetornarPastaConfiguracoes();
            cli_DadosPatas dadosGrip = null;

            // Without a saved file the method returns at once and the current values stay
            // unchanged.
            if (!File.Exists(Caminho + DadosGrip._NomeArquivo + ".xml"))
                return;

            Constantes.MarcacaoVonFrey dados = new SELLENO.Constantes.MarcacaoVonFrey();

            dados.ReadXml(Caminho + DadosGrip._NomeArquivo + ".xml");

            for (int i = 0; i < dados._MarcacaoVonFrey.Rows.Count; i++)
            {
                dadosGrip = null;

                // Labels are compared in lower case, so "PDE" and "pde" both match. Rows with any
                // other label leave dadosGrip null and are skipped. A label that appears more than
                // once in the file ends up with the values of its last row.
                if (dados._MarcacaoVonFrey[i].pata.ToLower() == "pde")
                    dadosGrip = _PDE;
                else if (dados._MarcacaoVonFrey[i].pata.ToLower() == "pdd")
                    dadosGrip = _PDD;
                else if (dados._MarcacaoVonFrey[i].pata.ToLower() == "pte")
                    dadosGrip = _PTE;
                else if (dados._MarcacaoVonFrey[i].pata.ToLower() == "ptd")
                    dadosGrip = _PTD;

                if (dadosGrip != null)
                {
                    dadosGrip.Utilizar = dados._MarcacaoVonFrey[i].utilizar;
                    dadosGrip.Sequencia = dados._MarcacaoVonFrey[i].sequencia;
                }
            }

            if (dados.Texto.Rows.Count > 0)
                this.Texto = dados.Texto[0].texto;

            dados.Dispose();
            dados = null;
        }

        /// <summary>
        /// Deletes any existing XML and XSD files first, then returns a writer aimed at the XML
        /// path, with the schema taken from an embedded resource stream.
        /// </summary>
        private EscreverXMLBase CriarDados(string Caminho)
        {
            //Remove os arquivos XML e XSD.
            Remover(Caminho);

            EscreverXMLBase xml = new EscreverXMLBase();

            //Seta o Caminho e o nome do arquivo XML.
            xml.SetPath(Caminho + DadosGrip._NomeArquivo + ".xml");
            xml.SetSchema(Assembly.GetExecutingAssembly().GetManifestResourceStream("SELLENO.Constantes.schMarcacaoVonFrey.xsd"));
            return xml;
        }

        /// <summary>
        /// Defines the columns pata, utilizar and sequencia with the same types that Salvar writes,
        /// as a table named MarcacaoVonFrey at version 1.
        /// </summary>
        private void CriarTabelaXML(ref EscreverXMLBase Arquivo, string NomeTabela)
        {
            EscreverXMLBase.Colunas colunas = new EscreverXMLBase.Colunas();
            colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("pata", typeof(System.String)));
            colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("utilizar", typeof(System.Boolean)));
            colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("sequencia", typeof(System.Byte)));

            Arquivo.CriarTabela("MarcacaoVonFrey", 1f, colunas);
        }

        private void Remover(string Caminho)
        {
            // Each file is deleted only when it exists, so calling this with nothing on disk does
            // nothing.
            if (File.Exists(Caminho + DadosGrip._NomeArquivo + ".xml"))
                File.Delete(Caminho + DadosGrip._NomeArquivo + ".xml");

            if (File.Exists(Caminho + DadosGrip._NomeArquivo + ".xsd"))
                File.Delete(Caminho + DadosGrip._NomeArquivo + ".xsd");
        }

        #endregion

        /// <summary>
        /// Drops the four paw references. Afterwards the paw properties return null, so the
        /// instance is not meant to be used again.
        /// </summary>
        public void Dispose()
        {
            _PDE = null;
            _PDD = null;
            _PTE = null;
            _PTD = null;
        }

        #region Classe

        /// <summary>
        /// Holds one paw's settings. Every constructor chains to the single-byte one, which sets
        /// Utilizar to true and Descricao to empty, and then applies its own arguments.
        /// </summary>
        public class cli_DadosPatas
        {
            #region Atributos

            byte _Sequencia;
            bool _Utilizar;

            string _Descricao;

            #endregion

            #region Construtores

            public cli_DadosPatas(byte Sequencia)
            {
                _Sequencia = Sequencia;

                _Utilizar = true;

                _Descricao = "";
            }

            public cli_DadosPatas(byte Sequencia, bool Utilizar)
                : this (Sequencia)
            {
                _Utilizar = Utilizar;
            }

            public cli_DadosPatas(byte Sequencia, string Descricao)
                : this(Sequencia)
            {
                this.Descricao = Descricao;
            }

            public cli_DadosPatas(byte Sequencia, bool Utilizar, string Descricao)
                : this(Sequencia, Utilizar)
            {
                this.Descricao = Descricao;
            }

            #endregion

            #region Propriedades

            public bool Utilizar
            {
                get { return _Utilizar; }
                set { _Utilizar = value; }
            }

            public byte Sequencia
            {
                get { return _Sequencia; }
                set { _Sequencia = value; }
            }

            public string Descricao
            {
                get { return _Descricao; }
                set
                {
                    if (value == null)
                        value = "";

                    _Descricao = value.Trim();
                }
            }

            #endregion
        }

        #endregion
    }
}

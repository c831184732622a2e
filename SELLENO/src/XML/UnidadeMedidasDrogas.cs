/*
 * Keeps drug measurement units in a one-column table in the XML file UnidadeDrogas.xml, through
 * the EscreverXMLBase machinery. The constructor points at the file under the given folder and
 * defines the table when the file does not exist yet. Adicionar appends a unit, and Posicionar
 * moves the current record to a matching one.
 */
using System;

namespace SELLENO.XML
{
    internal class UnidadeMedidasDrogas : EscreverXMLBase, IDisposable
    {
        #region Atributos

        private const string _NomeArquivo = "UnidadeDrogas";

        #endregion

        #region Construtor

        public UnidadeMedidasDrogas(string Caminho)
        {
            this.SetPath(Caminho + _NomeArquivo + ".xml");

            if (!this.ArquivoExiste())
                this.CriarEventosDrogas();
        }

        #endregion

        #region Propriedades

        public string Unidade
        {
            get { return (string)this.Retornar(TabelasChave.Unidade); }
            set { this.Setar(TabelasChave.Unidade, value); }
        }

        #endregion

        #region Métodos Públicos

        public void CriarEventosDrogas()
        {
            //Cria as colunas, ou seja, os campos da tabela.
            Colunas Colunas = new Colunas();
            Colunas.Add(new Colunas.DadosColunas(TabelasChave.Unidade, System.Type.GetType("System.String")));

            //Cria a tabela passando seu nome, a versão do XML e o colunas pré-criada.
            this.CriarTabela(_NomeArquivo, 1.0f, Colunas);
        }

        public void Adicionar(string Unidade)
        {
            // Throws when no table name has been set; AbrirTabela sets the name to the file's base
            // name.
            if (_Tabela != null)
                this._dataSet.Tables[_Tabela].Rows.Add(new object[]{Unidade});
            else
                throw new Exception("Nome da Tabela não definida");
        }

        #endregion

        #region Métodos Privados

        public override void AbrirTabela()
        {
            _Tabela = _NomeArquivo;
        }

        /// <summary>
        /// Scans linearly from the first record with an exact, case-sensitive comparison. On a
        /// match, the current record stays there and the method returns true. Otherwise the scan
        /// runs past the last record and returns false.
        /// </summary>
        public override bool Posicionar(string Valor)
        {
            this.PrimeiroRegistro();

            while (!this.EOF())
            {
                if ((string)this._dataSet.Tables[_Tabela].Rows[_Registro][TabelasChave.Unidade] == Valor)
                    return true;

                ProximoRegistro();
            }

            return false;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            this.Fechar();
        }

        #endregion

        #region Classe

        /// <summary>
        /// The column name lives in one constant that the property, the column definition and the
        /// search all share.
        /// </summary>
        private class TabelasChave
        {
            public const string Unidade = "unidade";
        }

        #endregion
    }
}

/*
 * Treats one table of a DataSet loaded from an XML file as a cursor. SetPath chooses the file and
 * creates an empty DataSet, setting Tabela loads the file and rewinds to row zero, and the
 * navigation methods move a zero-based row index and an end flag. Retornar and Setar read and
 * write columns of the current row, and Salvar writes the whole DataSet back. The version is the
 * DataSet namespace read with the schema. CriarTabela creates a new file holding an empty table.
 */
namespace SELLENO.XML {
    using System;
    using System.Collections;
    using System.Data;
    using System.IO;

    internal class EscreverXMLBase {
        protected DataSet _dataSet;
        protected string _Caminho;
        protected string _Tabela;
        protected int _Registro;
        /// <summary>
        /// Set only when ProximoRegistro is called on the last row. Rewinding, moving back or
        /// selecting a table clears it.
        /// </summary>
        private bool _EOF;
        /// <summary>
        /// Stays "0" until a load reads a namespace, and Fechar resets it to "0".
        /// </summary>
        private string _Versao;
        protected Stream _Schema;

        public EscreverXMLBase() {
            this._Registro = 0;
            this._Tabela = null;
            this._Versao = "0";
        }

        /// <summary>
        /// The constructor creates no DataSet, so this must run before Tabela, Carregar or any row
        /// access. A DataSet that already exists is disposed and replaced.
        /// </summary>
        public void SetPath(string Caminho) {
            this._Caminho = Caminho;
            this._Registro = 0;
            this._Tabela = null;
            try {
                if (this._dataSet != null) {
                    this._dataSet.Dispose();
                    this._dataSet = null;
                }
                this._dataSet = new DataSet();
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        public string Tabela {
            get {
                return this._Tabela;
            }
            // Each table selection reloads the file into the DataSet and then rewinds the cursor.
            set {
                this._Tabela = value;
                this.Carregar();
                this._Registro = 0;
                this._EOF = false;
            }
        }

        public int Registro {
            get {
                return this._Registro;
            }
            // Only negative values are clamped, to 0. An index past the last row is kept, and
            // later row access on it throws.
            set {
                this._Registro = value;
                if (value < 0) {
                    this._Registro = 0;
                }
            }
        }

        public int Count {
            get {
                if (this._Tabela != null) {
                    return this._dataSet.Tables[this._Tabela].Rows.Count;
                }
                return 0;
            }
        }

        public string Versao { get { return this._Versao; } }

        public void SetSchema(Stream Schema) {
            this._Schema = Schema;
        }

        public virtual void Carregar() {
            this.Carregar(this._Caminho);
        }

        /// <summary>
        /// The XML data is read first, then the schema, either from the stream given to SetSchema
        /// or from a sibling file whose name swaps ".xml" for ".xsd", so dados.xml pairs with
        /// dados.xsd.
        /// </summary>
        public virtual void Carregar(string Caminho) {
            this._dataSet.ReadXml(this._Caminho);
            if (this._Schema == null) {
                this._dataSet.ReadXmlSchema(this._Caminho.Replace(".xml", ".xsd"));
            }
            else {
                this._dataSet.ReadXmlSchema(this._Schema);
            }
            // The version comes from the DataSet namespace. CriarTabela stores the float version
            // through ToString, so the string follows the current culture's decimal separator.
            this._Versao = this._dataSet.Namespace;
        }

        public virtual void Salvar() {
            this.Salvar(this._Caminho);
        }

        /// <summary>
        /// Write errors reach the caller, so a failed save is not taken for a saved file.
        /// </summary>
        public virtual void Salvar(string Caminho) {
            try {
                this._dataSet.WriteXml(Caminho);
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        public virtual void PrimeiroRegistro() {
            this._Registro = 0;
            this._EOF = false;
        }

        /// <summary>
        /// On an empty table the index is left where it is.
        /// </summary>
        public virtual void UltimoRegistro() {
            if (this.Count > 0) {
                this._Registro = this.Count - 1;
            }
            this._EOF = false;
        }

        public virtual void RegistroAnterior() {
            if (this._Registro > 0) {
                this._Registro--;
            }
            this._EOF = false;
        }

        /// <summary>
        /// The index never passes the last row. With 3 rows, successive calls give 1, 2, then stay
        /// at 2 with the end flag set, so a loop that reads and then advances until EOF visits rows
        /// 0, 1 and 2.
        /// </summary>
        public virtual void ProximoRegistro() {
            if (this._Registro < (this.Count - 1)) {
                this._Registro++;
            }
            else {
                this._EOF = true;
            }
        }

        /// <summary>
        /// The base class cannot locate a value and returns false. Derived readers are expected to
        /// override it.
        /// </summary>
        public virtual bool Posicionar(string Valor) {
            return false;
        }

        /// <summary>
        /// Matches the column name case-insensitively without trimming, and returns null when no
        /// column matches.
        /// </summary>
        public Object Retornar(string Coluna) {
            try {
                for (int i = 0; i < this._dataSet.Tables[this._Tabela].Columns.Count; i++) {
                    if (this._dataSet.Tables[this._Tabela].Columns[i].ColumnName.ToLower() == Coluna.ToLower()) {
                        return this._dataSet.Tables[this._Tabela].Rows[this._Registro][i];
                    }
                }

                return null;
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        protected void Setar(string Coluna, object valor) {
            try {
                this._dataSet.Tables[this._Tabela].Rows[this._Registro][Coluna] = valor;
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        public void CriarTabela(string NomeTabela, float Versao, Colunas Colunas) {
            try {
                this.CriarTabela(this._Caminho, NomeTabela, Versao, Colunas);
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Writes a file that holds only the empty table, using the version as the table namespace.
        /// A .xsd file is written only when no schema stream is set, because Carregar reads the
        /// file schema only in that case.
        /// </summary>
        public void CriarTabela(string Caminho, string NomeTabela, float Versao, Colunas Colunas) {
            try {
                DataTable tabela = new DataTable(NomeTabela);
                tabela.Namespace = Versao.ToString();

                for (int i = 0; i < Colunas.Count; i++) {
                    tabela.Columns.Add(this.CriarColuna(Colunas[i]));
                }

                tabela.WriteXml(Caminho);
                if (this._Schema == null) {
                    tabela.WriteXmlSchema(this._Caminho.Replace(".xml", ".xsd"));
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        protected bool ArquivoExiste() {
            return File.Exists(this._Caminho);
        }

        private DataColumn CriarColuna(Colunas.DadosColunas Dados) {
            DataColumn coluna = new DataColumn(Dados.Coluna);
            coluna.DataType = Dados.Tipo;
            return coluna;
        }

        /// <summary>
        /// Both names are trimmed and lowercased, so " Nome" matches "nome".
        /// </summary>
        public bool ExisteColuna(string Coluna) {
            Coluna = Coluna.Trim().ToLower();
            for (int i = 0; i < this._dataSet.Tables[this._Tabela].Columns.Count; i++) {
                if (this._dataSet.Tables[this._Tabela].Columns[i].ColumnName.ToLower().Trim() == Coluna) {
                    return true;
                }
            }
            return false;
        }

        public virtual void AbrirTabela() {
        }

        /// <summary>
        /// After this call, any member that uses the DataSet needs SetPath again.
        /// </summary>
        public void Fechar() {
            if (this._dataSet != null) {
                this._dataSet.Dispose();
                this._dataSet = null;
            }
            this._Versao = "0";
        }

        /// <summary>
        /// Removes rows but keeps the columns. Any exception, such as one from an unselected table,
        /// is swallowed.
        /// </summary>
        public void Clear() {
            try {
                if (this._dataSet != null) {
                    this._dataSet.Tables[this._Tabela].Rows.Clear();
                }
            }
            catch {
            }
        }

        public void Adicionar(string Tabela, params object[] Valores) {
            // The values are taken in the table's column order.
            this._dataSet.Tables[Tabela].Rows.Add(Valores);
        }

        public void Adicionar(params object[] Valores) {
            this.Adicionar(this._Tabela, Valores);
        }

        public bool EOF() {
            try {
                // Also reports the end when the table is empty, or when the lookup throws, such as
                // after Fechar.
                return this._EOF | this._dataSet.Tables[this._Tabela].Rows.Count == 0;
            }
            catch {
                return true;
            }
        }

        #region Classe Colunas
        /// <summary>
        /// A typed list of column definitions that CriarTabela turns into DataColumns.
        /// </summary>
        public class Colunas : CollectionBase {

            public DadosColunas this[int index] {
                get { return (DadosColunas)this.List[index]; }
                set { this.List[index] = value; }
            }

            public void Add(DadosColunas Dados) {
                this.List.Add(Dados);
            }

            #region Classe Dados Colunas
            public class DadosColunas {
                private string _Coluna;
                private Type _Tipo;

                /// <summary>
                /// A column without an explicit type defaults to string.
                /// </summary>
                public DadosColunas(string Coluna)
                    : this(Coluna, Type.GetType("System.String")) {
                }

                public DadosColunas(string Coluna, Type Tipo) {
                    this._Coluna = Coluna;
                    this._Tipo = Tipo;
                }

                public string Coluna { get { return this._Coluna; } set { this._Coluna = value; } }
                public Type Tipo { get { return this._Tipo; } set { this._Tipo = value; } }
            }
            #endregion

        }
        #endregion

    }
}

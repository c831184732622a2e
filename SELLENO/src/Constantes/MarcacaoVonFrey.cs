/*
 * Typed DataSet with two tables: MarcacaoVonFrey, whose rows hold pata, utilizar and sequencia,
 * and Texto, whose rows hold a single texto. The constructor creates both tables once and keeps
 * them in fields that the properties return. Each table overrides NewRowFromBuilder and
 * GetRowType, so NewRow yields its typed row; the Add...Row methods cast that row, fill ItemArray
 * in column order and append it. Typed rows read their cells through the internal column
 * properties of the table they belong to.
 */
using System;
using System.Data;

namespace SELLENO.Constantes
{
    /// <summary>
    /// DataSet tipado de schMarcacaoVonFrey.xsd: a sequência das patas na marcação de von Frey
    /// (tabela MarcacaoVonFrey) e um texto livre (tabela Texto).
    /// </summary>
    internal class MarcacaoVonFrey : DataSet
    {
        private MarcacaoVonFreyDataTable _TabelaMarcacaoVonFrey;
        private TextoDataTable _TabelaTexto;

        public MarcacaoVonFrey()
        {
            // DataSet XML reading and writing use these DataSetName and TableName values as
            // element names.
            this.DataSetName = "MarcacaoVonFrey";
            _TabelaMarcacaoVonFrey = new MarcacaoVonFreyDataTable();
            base.Tables.Add(_TabelaMarcacaoVonFrey);
            _TabelaTexto = new TextoDataTable();
            base.Tables.Add(_TabelaTexto);
        }

        public MarcacaoVonFreyDataTable _MarcacaoVonFrey
        {
            get { return _TabelaMarcacaoVonFrey; }
        }

        public TextoDataTable Texto
        {
            get { return _TabelaTexto; }
        }

        public class MarcacaoVonFreyDataTable : DataTable
        {
            private DataColumn _ColunaPata;
            private DataColumn _ColunaUtilizar;
            private DataColumn _ColunaSequencia;

            public MarcacaoVonFreyDataTable()
            {
                this.TableName = "MarcacaoVonFrey";
                _ColunaPata = new DataColumn("pata", typeof(string));
                base.Columns.Add(_ColunaPata);
                _ColunaUtilizar = new DataColumn("utilizar", typeof(bool));
                base.Columns.Add(_ColunaUtilizar);
                _ColunaSequencia = new DataColumn("sequencia", typeof(byte));
                base.Columns.Add(_ColunaSequencia);
            }

            public MarcacaoVonFreyRow this[int index]
            {
                get { return (MarcacaoVonFreyRow)this.Rows[index]; }
            }

            internal DataColumn pataColumn
            {
                get { return _ColunaPata; }
            }

            internal DataColumn utilizarColumn
            {
                get { return _ColunaUtilizar; }
            }

            internal DataColumn sequenciaColumn
            {
                get { return _ColunaSequencia; }
            }

            /// <summary>
            /// ItemArray is positional and must follow the column order set in the constructor. For
            /// example, AddMarcacaoVonFreyRow("A", true, 3) stores "A" in pata, true in utilizar
            /// and 3 in sequencia. Rows.Add appends the row, so it ends up at index Rows.Count - 1.
            /// </summary>
            public MarcacaoVonFreyRow AddMarcacaoVonFreyRow(string pata, bool utilizar, byte sequencia)
            {
                MarcacaoVonFreyRow lLinha = (MarcacaoVonFreyRow)this.NewRow();
                lLinha.ItemArray = new object[] { pata, utilizar, sequencia };
                this.Rows.Add(lLinha);
                return lLinha;
            }

            /// <summary>
            /// NewRow builds its rows here; without this override the cast in AddMarcacaoVonFreyRow
            /// would throw InvalidCastException.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new MarcacaoVonFreyRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(MarcacaoVonFreyRow);
            }
        }

        public class MarcacaoVonFreyRow : DataRow
        {
            private MarcacaoVonFreyDataTable _Tabela;

            internal MarcacaoVonFreyRow(DataRowBuilder rb) : base(rb)
            {
                // The row is built by its owning table, so Table already points to it; keeping it
                // here lets the getters reach the column objects.
                _Tabela = (MarcacaoVonFreyDataTable)this.Table;
            }

            public string pata
            {
                // Each getter casts the cell directly, so a cell holding DBNull throws
                // InvalidCastException rather than returning a default.
                get { return (string)this[_Tabela.pataColumn]; }
            }

            public bool utilizar
            {
                get { return (bool)this[_Tabela.utilizarColumn]; }
            }

            /// <summary>
            /// The column type is byte, so sequence numbers range from 0 to 255.
            /// </summary>
            public byte sequencia
            {
                get { return (byte)this[_Tabela.sequenciaColumn]; }
            }
        }

        public class TextoDataTable : DataTable
        {
            private DataColumn _ColunaTexto;

            public TextoDataTable()
            {
                this.TableName = "Texto";
                _ColunaTexto = new DataColumn("texto", typeof(string));
                base.Columns.Add(_ColunaTexto);
            }

            public TextoRow this[int index]
            {
                get { return (TextoRow)this.Rows[index]; }
            }

            internal DataColumn textoColumn
            {
                get { return _ColunaTexto; }
            }

            /// <summary>
            /// Same pattern as AddMarcacaoVonFreyRow, with a single column: the row comes from
            /// NewRow, which goes through the override below.
            /// </summary>
            public TextoRow AddTextoRow(string texto)
            {
                TextoRow lLinha = (TextoRow)this.NewRow();
                lLinha.ItemArray = new object[] { texto };
                this.Rows.Add(lLinha);
                return lLinha;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TextoRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(TextoRow);
            }
        }

        public class TextoRow : DataRow
        {
            private TextoDataTable _Tabela;

            internal TextoRow(DataRowBuilder rb) : base(rb)
            {
                _Tabela = (TextoDataTable)this.Table;
            }

            public string texto
            {
                get { return (string)this[_Tabela.textoColumn]; }
            }
        }
    }
}

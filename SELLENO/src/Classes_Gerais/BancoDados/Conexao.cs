/*
 * Opens an OLE DB connection to a database file in the configuration folder, writing the embedded
 * template first when the file is absent. The connection string comes from decrypting a stored
 * byte array with a key and its reversed form, and the file path is appended to it. Once the
 * connection is open, it runs Atualizacao on this same object and deletes log rows older than six
 * months. On any failure it shows the error and leaves BCD and CMD null, which InserirLog checks
 * so that it returns without action. One command object serves every query, and its parameters are
 * cleared before each use here.
 */
using System;
using System.Windows.Forms;

using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Resources;

namespace SELLENO.Classes_Gerais.BancoDados
{
    class Conexao
    {
        private OleDbConnection _Bcd;
        private OleDbCommand _CMD;
        private OleDbDataReader _Tabela;

        /// <summary>
        /// The connection string prefix in encrypted form. The constructor decrypts it and then
        /// appends the database path.
        /// </summary>
        private byte[] _StringConexao =
            { 32, 47, 133, 215, 148, 165, 204, 40, 252, 106, 200, 106, 182, 17, 19, 79, 64, 217, 52, 47, 92, 39, 104, 2, 207, 237, 57, 77, 23, 12, 184, 54, 34, 134, 211, 28, 17, 221, 220, 236, 57, 95, 182, 17, 194, 59, 3, 198, 70, 137, 136, 39, 28, 177, 162, 142, 105, 26, 56, 237, 47, 244, 220, 227, 224, 238, 184, 238, 43, 149, 235, 136, 105, 61, 228, 123, 153, 168, 136, 242, 145, 177, 74, 148, 38, 96, 110, 246, 120, 19, 32, 239, 120, 108, 103, 63 };
        private byte[] _ChaveCripto =
            Encoding.ASCII.GetBytes("CHAVE_CRIPTOGRAFIA");
        /// <summary>
        /// The database file name, stored as bytes and turned into text with _Encoding.
        /// </summary>
        private byte[] _NomeBanco =
            { 97, 113, 99, 97, 100, 46, 109, 100, 98 };

        /// <summary>
        /// SetFileAttributes from kernel32 replaces the file's attributes with the given bitmask.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int SetFileAttributes(string Path, int Atributo);

        /// <summary>
        /// Code page 28591 (ISO-8859-1) maps each byte to exactly one char and back, so byte values
        /// above 127 survive the conversion to string.
        /// </summary>
        private Encoding _Encoding = Encoding.GetEncoding(28591);

        public Conexao()
        {
            #region Criar Banco de Dados novo
            // The database file is only created when it is absent, by writing the embedded
            // template.
            if (!File.Exists(UsoGeral.RetornarPastaConfiguracoes() + _Encoding.GetString(_NomeBanco)))
            {
                byte[] BCD = Properties.Resources.selleno;
                // FileMode.Create writes the template bytes as a new file.
                FileStream FS = new FileStream(UsoGeral.RetornarPastaConfiguracoes() + _Encoding.GetString(_NomeBanco), FileMode.Create);
                BinaryWriter BW = new BinaryWriter(FS);
                BW.Write(BCD);
                // Close errors are ignored, and the writer and stream are nulled either way.
                try
                {
                    BW.Close();
                }
                catch { }
                BW = null;

                try
                {
                    FS.Close();
                    FS.Dispose();
                }
                catch { }
                FS = null;
            }
	#endregion

            try
            {
                // Value 2 is the Win32 hidden attribute. This call runs on every construction, not
                // only when the file is created, and any error is ignored.
                SetFileAttributes(UsoGeral.RetornarPastaConfiguracoes() + _Encoding.GetString(_NomeBanco), 2);                    
            }
            catch
            {}

            string Connection = "";

            try
            {
                // The Criptografia.Descriptografar call takes the ciphertext, the key and the
                // reversed key from Inverter, all read through the same code page.
                Connection = Criptografia.Criptografia.Descriptografar(_Encoding.GetString(_StringConexao), _Encoding.GetString(_ChaveCripto), Inverter());
                Connection += UsoGeral.RetornarPastaConfiguracoes() + _Encoding.GetString(_NomeBanco);
                Connection = Connection.Replace("\0", ""); //Retira os Nulls (Os 0 aleatórios / Remove qualquer 0 aleatório)
                
                _Bcd = new OleDbConnection(Connection);

                _Bcd.Open();

                // This single command object is reused by InserirLog, by Atualizacao and by any
                // caller that uses the CMD property.
                _CMD = _Bcd.CreateCommand();

                // Every database, new or existing, runs Atualizacao, and it does so after the
                // connection opens and before the log purge.
                Atualizacao At = new Atualizacao(this);
                At.Atualizar();
                At = null;
                
                _CMD.Parameters.Clear();
                // The cutoff is six months before now. AddMonths keeps the time of day and clamps
                // the day, so day 31 falls on the last day of a shorter month.
                DateTime Data = DateTime.Now.AddMonths(-6);
                _CMD.Parameters.Add(new OleDbParameter("@data", OleDbType.Date)).Value = Data;
                // cdate converts both sides, so the comparison is made on date values and not on
                // stored text.
                _CMD.CommandText = "Delete * from log where cdate(data) < cdate(@data)";
                _CMD.ExecuteNonQuery();
                _CMD.Parameters.Clear();
            }
            catch (Exception Erro)
            {
                // After a failure the object stays usable only as a null check, because BCD and
                // CMD are null.
                MessageBox.Show(Erro.ToString(), "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                if (_Bcd != null)
                {
                    _Bcd.Dispose();
                }

                _Bcd = null;
                _CMD = null;
            }
        }
        /// <summary>
        /// Retorna o Objeto Conexão
        /// </summary>
        public OleDbConnection BCD
        {
            get
            {
                return _Bcd;
            }
        }

        public OleDbCommand CMD
        {
            get
            {
                return _CMD;
            }
        }
        /// <summary>
        /// Tabela que retorna da busca
        /// </summary>
        public OleDbDataReader Tabela
        {
            get
            {
                return _Tabela;
            }
            set
            {
                _Tabela = value;
            }
        }
        /// <summary>
        /// Inverte a chave Criptografica
        /// </summary>
        /// <returns>Retorna a Chave Invertida</returns>
        private string Inverter()
        {
            // Builds the reversed key by putting each character in front of the string built so
            // far.
            string cChaveNormal; // Normal
            cChaveNormal = cChaveNormal = _Encoding.GetString(_ChaveCripto);

            string Chave = "";

            for (int a = 0; a < cChaveNormal.Length; a++)
            {
                // With "abc" the steps give "a", then "ba", then "cba".
                Chave = cChaveNormal[a] + Chave;
            }

            return Chave;
        }
        /// <summary>
        /// Fecha Conexão da Base de Dados
        /// </summary>
        public void FecharConexao()
        {
            // All fields are nulled, so after this call InserirLog returns without doing anything.
            if (_Bcd != null)
            {
                _Bcd.Close();
            }
            _Bcd = null;
            _CMD = null;
            _Tabela = null;
        }

        /// <summary>
        /// Insere um registro de Log. Está função não gera nenhum tipo de erro caso ocorra. 
        /// Apenas falhas graves serão reportadas.
        /// </summary>
        /// <param name="Data">Data</param>
        /// <param name="Acao">Ação</param>
        /// <param name="Descricao">Descrição</param>
        public void InserirLog(DateTime Data, string Acao, string Descricao)
        {
            // This path is taken when the constructor failed or after FecharConexao.
            if (_Bcd == null || _CMD == null)
            {
                return;
            }

            if (Acao.Length > 100)
            {
                Acao = Acao.Substring(0, 20);
            }

            // A Descricao longer than 256 characters keeps only its first 256.
            if (Descricao.Length > 256)
            {
                Descricao = Descricao.Substring(0, 256);
            }

            // Clears the parameters left by earlier commands on the shared object before it adds
            // new ones.
            CMD.Parameters.Clear();            
            // OLE DB binds these parameters by position, in the order they are added, and not by
            // name.
            CMD.Parameters.Add(new OleDbParameter("@data", OleDbType.Date)).Value = Data;
            CMD.Parameters.Add(new OleDbParameter("@acao", OleDbType.Char)).Value = Acao;
            CMD.Parameters.Add(new OleDbParameter("@descricao", OleDbType.Char)).Value = Descricao;

            try
            {
                CMD.CommandText = "Insert into log (data,acao,descricao) values (@data,@acao,@descricao)";
                CMD.ExecuteNonQuery();
            }
            catch (Exception Erro)
            {
                // An insert failure is shown in a message box and is not thrown to the caller.
                MessageBox.Show(Erro.ToString());
            }
        }
    }
}

using System;
using System.Windows.Forms;
using SELLENO.Classes_Gerais.BancoDados;

namespace SELLENO.Formularios.Ferramentas.Log
{
    /// <summary>
    /// Lista os registros da tabela log do banco de dados, do mais novo para o mais antigo.
    /// </summary>
    internal partial class frmLog : Form
    {
        private Conexao _Conexao;

        /// <param name="Conexao">Conexão com o banco de dados do programa.</param>
        public frmLog(Conexao Conexao)
        {
            InitializeComponent();
            _Conexao = Conexao;
        }

        /// <summary>
        /// Lê a tabela log pela conexão recebida. Sem conexão aberta a lista fica vazia.
        /// </summary>
        private void CarregarLog()
        {
            lvLog.Items.Clear();
            if (_Conexao == null || _Conexao.BCD == null || _Conexao.CMD == null)
            {
                return;
            }

            try
            {
                _Conexao.CMD.Parameters.Clear();
                _Conexao.CMD.CommandText = "Select data, acao, descricao from log order by data desc";
                _Conexao.Tabela = _Conexao.CMD.ExecuteReader();
                while (_Conexao.Tabela.Read())
                {
                    ListViewItem lItem = new ListViewItem(Convert.ToString(_Conexao.Tabela["data"]));
                    lItem.SubItems.Add(Convert.ToString(_Conexao.Tabela["acao"]));
                    lItem.SubItems.Add(Convert.ToString(_Conexao.Tabela["descricao"]));
                    lvLog.Items.Add(lItem);
                }
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.ToString(), "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (_Conexao.Tabela != null)
                {
                    _Conexao.Tabela.Close();
                    _Conexao.Tabela = null;
                }
            }
        }

        private void frmLog_Shown(object sender, EventArgs e)
        {
            CarregarLog();
        }

        private void bFechar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

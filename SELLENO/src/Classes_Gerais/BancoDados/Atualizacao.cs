/*
 * Brings the database schema up to the newest version one step at a time. The constructor reads
 * the current number from the versao table. Atualizar then runs each upgrade step whose starting
 * number matches, each successful step adds one to the number, and the final value is written
 * back. All commands share the Conexao's single command object, so the steps run strictly in
 * sequence.
 */
using System;

namespace SELLENO.Classes_Gerais.BancoDados
{
    class Atualizacao
    {
        /// <summary>
        /// Schema version; 0 when the versao table is missing, empty or unreadable.
        /// </summary>
        int _Versao;
        Conexao _Conexao;


        public Atualizacao(Conexao Conexao)
        {
            _Conexao = Conexao;
            VerificarVersao();

        }
        public void Atualizar()
        {
            if (_Versao == 0)
            {
                Atualizar0P1();
            }

            // Sees the increment from the step above, so a version-0 database reaches 2 in one
            // call; if that step failed, this one is skipped.
            if (_Versao == 1)
            {
                Atualizar1P2();
            }


            // mantem o numero da versão sempre atualizado
            if (_Conexao != null && _Conexao.BCD != null)
            {
                // Deleting then inserting leaves a single row, which VerificarVersao reads with
                // ExecuteScalar.
                _Conexao.CMD.CommandText = "Delete * from versao";
                _Conexao.CMD.ExecuteNonQuery();


                _Conexao.CMD.CommandText = "Insert into versao (versao) values (" + _Versao.ToString() + ")";
                _Conexao.CMD.ExecuteNonQuery();
            }

        }

        private void Atualizar0P1()
        {
            try
            {
                // Dropping first lets CREATE succeed on a database that already holds the table.
                RemoverTabela("versao");
                _Conexao.CMD.CommandText = "CREATE TABLE Versao (versao INT)";
                _Conexao.CMD.ExecuteNonQuery(); 
                _Versao++;
            }
            catch
            {
            }

        }

        private void Atualizar1P2()
        {
            try
            {
                RemoverTabela("log");

                _Conexao.CMD.CommandText = "CREATE TABLE log (data DateTime,acao string(100), descricao MEMO)";
                _Conexao.CMD.ExecuteNonQuery();
                _Versao++;
            }
            catch
            {
            }

        }

        private void VerificarVersao()
        {
            _Versao=0;
            try
            {
                if (_Conexao != null && _Conexao.BCD != null)
                {
                    _Conexao.CMD.CommandText = "Select versao from versao";
                    _Versao = Convert.ToInt32(_Conexao.CMD.ExecuteScalar());
                }
            }
            catch
            {
                _Versao = 0;
            }

        }

        private void RemoverTabela(string Tabela)
        {
            if (_Conexao != null && _Conexao.BCD != null)
            {
                try
                {
                    _Conexao.CMD.Parameters.Clear();
                    _Conexao.CMD.CommandText = "DROP TABLE " +Tabela;
                    _Conexao.CMD.ExecuteNonQuery();
                }
                catch
                {
                }

            }

        }


    }
}

/*
 * Holds three integer ECG settings (derivation, gain and operation) and moves them to and from a
 * table of an EscreverXMLBase file. CriarTabelaXML defines the table's three columns. Salvar adds
 * a row only when a table is present, so the table has to exist first. Carregar reads each column
 * only if it exists and otherwise keeps the current value. Copy turns the three values into a
 * DadosCalibracao.
 */
using System;
using SELLENO.XML;

namespace SELLENO.Classes_Config
{
    internal class DadosECG
    {
        private int _ValorDerivacao;
        private int _ValorGanho;
        private int _ValorOperacao;

        public DadosECG()
        {
            _ValorDerivacao = _ValorGanho = _ValorOperacao = 0;
        }

        public DadosECG(int ValorDerivacao, int ValorGanho, int ValorOperacao)
        {
            _ValorDerivacao = ValorDerivacao;
            _ValorGanho = ValorGanho;
            _ValorOperacao = ValorOperacao;
        }

        #region Propriedades

        public int ValorDerivacao
        {
            get
            {
                return _ValorDerivacao;
            }
            set
            {
                _ValorDerivacao = value;
            }
        }

        public int ValorGanho
        {
            get
            {
                return _ValorGanho;
            }
            set
            {
                _ValorGanho = value;
            }
        }

        public int ValorOperacao
        {
            get
            {
                return _ValorOperacao;
            }
            set
            {
                _ValorOperacao = value;
            }
        }

        #endregion

        /// <summary>
        /// These column names and int types are the ones Carregar looks up by name.
        /// </summary>
        public static void CriarTabelaXML(ref EscreverXMLBase Arquivo, string NomeTabela)
        {
            EscreverXMLBase.Colunas Col = new EscreverXMLBase.Colunas();
            Col.Add(new EscreverXMLBase.Colunas.DadosColunas("valorderivacao", typeof(int)));
            Col.Add(new EscreverXMLBase.Colunas.DadosColunas("valorganho", typeof(int)));
            Col.Add(new EscreverXMLBase.Colunas.DadosColunas("valoroperacao", typeof(int)));
            Arquivo.CriarTabela(NomeTabela, 1, Col);
        }

        public void Salvar(ref EscreverXMLBase Arquivo)
        {
            // Does nothing when the file has no current table, so CriarTabelaXML has to run first.
            if (Arquivo.Tabela != null)
            {
                // The argument order must match the column order defined in CriarTabelaXML.
                Arquivo.Adicionar(_ValorDerivacao, _ValorGanho, _ValorOperacao);
            }
        }

        public void Carregar(EscreverXMLBase XML)
        {
            object Valor;

            if (XML.ExisteColuna("valorderivacao"))
            {
                Valor = XML.Retornar("valorderivacao");
                if (Valor != null)
                {
                    _ValorDerivacao = Convert.ToInt32(Valor);
                }
            }

            if (XML.ExisteColuna("valorganho"))
            {
                Valor = XML.Retornar("valorganho");
                if (Valor != null)
                {
                    _ValorGanho = Convert.ToInt32(Valor);
                }
            }

            if (XML.ExisteColuna("valoroperacao"))
            {
                Valor = XML.Retornar("valoroperacao");
                if (Valor != null)
                {
                    _ValorOperacao = Convert.ToInt32(Valor);
                }
            }
        }

        /// <summary>
        /// Returns a DadosCalibracao, not a DadosECG, with the three values cast to float in the
        /// same order and fixed trailing values "", 1 and 0.
        /// </summary>
        public DadosCalibracao Copy()
        {
            return new DadosCalibracao((float)_ValorDerivacao, (float)_ValorGanho, (float)_ValorOperacao, "", 1, 0 );
        }
    }
}

/*
 * Keeps the list of plot settings entries and saves or loads them as three XML tables side by side
 * in one folder: ConfiguracaoPlotagem, filtros and graficos. Saving deletes each table's old .xml
 * and .xsd, builds a fresh writer per table, lets every DadosPlotagem write its part into all
 * three, then saves and closes them. Loading reads the three tables in turn and matches records to
 * entries by position, so the first table read may append entries that the later tables then fill
 * in. Progress text goes through an optional status callback set beforehand.
 */
using System;
using System.Collections.Generic;
using SELLENO.Classes_Gerais;
using SELLENO.XML;
using SELLENO.Idiomas;

namespace SELLENO.Classes_Config
{
    /// <summary>
    /// Guarda/carrega config. de plotagem
    /// </summary>
    class ColecaoPlotagem : System.Collections.CollectionBase
    {
        /// <summary>
        /// Status callback; while it is null every status message is simply dropped.
        /// </summary>
        private UsoGeral.DelegateTextoHandler _EscreverEstatus;

        /// <summary>
        /// Null-safe wrapper so Carregar can report progress whether or not a callback was set.
        /// </summary>
        private void EscrevendoEstatus(string Texto)
        {
            if (_EscreverEstatus != null)
                _EscreverEstatus(Texto);
        }

        /// <summary>
        /// Seta o escrever do estatus
        /// </summary>
        public UsoGeral.DelegateTextoHandler EscreverEstatus
        {
            // Write-only; setting null turns status reporting off again.
            set
            {
                _EscreverEstatus = value;
            }
        }

        /// <summary>
        /// Indexador
        /// </summary>
        public DadosPlotagem this[int index]
        {
            get
            {
                // An index outside the list throws ArgumentOutOfRangeException from the underlying
                // CollectionBase list.
                return (DadosPlotagem)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// Adiciona config. de plotagem
        /// </summary>
        public int Add(DadosPlotagem Dados)
        {
            // List.Add returns the zero-based index of the new entry; list order is the order in
            // which Salvar asks entries to write themselves.
            return List.Add(Dados);
        }

        /// <summary>
        /// Retorna mensagem
        /// </summary>
        private string RetornarMensagem(string Mensagem)
        {
            // Resolves a message key against the ClasseConfig.Mensagens type through
            // Idiomas.RetornaMensagem.
            return SELLENO.Idiomas.Idiomas.RetornaMensagem(Mensagem, typeof(SELLENO.Idiomas.ClasseConfig.Mensagens));
        }

        /// <summary>
        /// Salva o objeto PlotagemConfiguracao
        /// </summary>
        public void Salvar(string Caminho)
        {
            // Each Criar call deletes that table's old files first, so the previous saved state is
            // gone before any entry is written. Caminho is concatenated directly with the file
            // names, so it needs a trailing path separator for the files to land inside the
            // folder.
            EscreverXMLBase PlotConfig = CriarConfiguracaoPlotagem(Caminho);
            EscreverXMLBase PlotConfigFiltros = CriarFiltros(Caminho);
            EscreverXMLBase PlotConfigGrafico = CriarConfigGrafico(Caminho);

            // Writers are passed by ref so every entry writes into the same three shared tables,
            // in list order; with an empty list nothing is written but Salvar and Fechar still run
            // on all three.
            for (int i = 0; i < List.Count; i++)
                ((DadosPlotagem)List[i]).Salvar(ref PlotConfig, ref PlotConfigFiltros, ref PlotConfigGrafico);

            // Each writer is saved and then closed in turn; an exception in one leaves the writers
            // after it unsaved and unclosed.
            PlotConfig.Salvar();
            PlotConfig.Fechar();
            PlotConfig = null;
            PlotConfigFiltros.Salvar();
            PlotConfigFiltros.Fechar();
            PlotConfigFiltros = null;
            PlotConfigGrafico.Salvar();
            PlotConfigGrafico.Fechar();
            PlotConfigGrafico = null;
        }

        /// <summary>
        /// Salva os filtros de canais
        /// </summary>
        public void SalvarFiltro(string Caminho)
        {
            // Rewrites only filtros.xml; the other two tables on disk are left untouched. Each
            // filter also receives its own entry's Grafico.
            EscreverXMLBase PlotConfigFiltros = CriarFiltros(Caminho);

            for (int i = 0; i < List.Count; i++)
                ((DadosPlotagem)List[i]).Filtro.Salvar(PlotConfigFiltros, ((DadosPlotagem)List[i]).Grafico);

            PlotConfigFiltros.Salvar();
            PlotConfigFiltros.Fechar();
            PlotConfigFiltros = null;
        }

        /// <summary>
        /// Carrega config. de plotagem
        /// </summary>
        /// <param name="Caminho"></param>
        public void Carregar(string Caminho)
        {
            // Order matters: ConfiguracaoPlotagem is read first, and entries it appends are then
            // found by position in the filter and graph passes instead of being created again.
            EscrevendoEstatus(RetornarMensagem("carregandoplogatem"));
            CarregarConfiguracaoPlotagem(Caminho);

            EscrevendoEstatus(RetornarMensagem("carregandofiltros"));
            CarregarFiltros(Caminho);

            EscrevendoEstatus(RetornarMensagem("carregandoconfiggraficos"));
            CarregarConfigGrafico(Caminho);
        }
        #region CONFIGURACAO PLOTAGEM GRAFICO
        
        private SELLENO.XML.EscreverXMLBase CriarConfigGrafico(string Caminho)
        {
            // Old .xml and .xsd are removed so the new table starts empty; the Exists checks skip
            // files that are not there.
            if (System.IO.File.Exists(Caminho + "graficos.xml"))
                System.IO.File.Delete(Caminho + "graficos.xml");

            if (System.IO.File.Exists(Caminho + "graficos.xsd"))
                System.IO.File.Delete(Caminho + "graficos.xsd");

            XML.EscreverXMLBase PlotConfigGrafico = new SELLENO.XML.EscreverXMLBase();
            PlotConfigGrafico.SetPath(Caminho + "graficos.xml");
            // DadosConfigGrafico defines the columns of the graficos table before it is selected
            // as the current table.
            DadosConfigGrafico.CriarTabelaXML(ref PlotConfigGrafico, "graficos");

            PlotConfigGrafico.Tabela = "graficos";

            return PlotConfigGrafico;
        }

        /// <summary>
        /// Returns quietly when graficos.xml is absent, leaving the graph settings of existing
        /// entries as they are.
        /// </summary>
        private void CarregarConfigGrafico(string Caminho)
        {
            //caso o arquivo n exista
            if (!System.IO.File.Exists(Caminho + "graficos.xml"))
                return;

            XML.EscreverXMLBase PlotConfigGrafico = new SELLENO.XML.EscreverXMLBase();
            PlotConfigGrafico.SetPath(Caminho + "graficos.xml");
            PlotConfigGrafico.Tabela = "graficos";

            PlotConfigGrafico.PrimeiroRegistro();
            bool AddNovo;
            DadosPlotagem Plot;
            int Contador = 0;
            while (!PlotConfigGrafico.EOF())
            {
                AddNovo = false;

                // The reader's Registro position picks the entry: below List.Count the entry at
                // that index is overwritten in place, at or past it a new DadosPlotagem is made.
                // For example, with 3 entries, position 3 creates a fourth.
                if (PlotConfigGrafico.Registro >= List.Count)
                {
                    Plot = new DadosPlotagem();
                    AddNovo = true;
                }
                else
                    Plot = (DadosPlotagem)List[PlotConfigGrafico.Registro];

                Plot.ConfigGrafico.Carregar(PlotConfigGrafico);
                // Appended only after its Carregar returns, so an exception while reading leaves
                // no half-filled entry in the list.
                if (AddNovo)
                    List.Add(Plot);


                PlotConfigGrafico.ProximoRegistro();
                Contador++;
                // At most 8 records are read; any beyond the eighth are ignored.
                if (Contador == 8)
                    break;
            }

            PlotConfigGrafico.Fechar();
            PlotConfigGrafico = null;
        }

        #endregion


        #region FILTROS
        

        private SELLENO.XML.EscreverXMLBase CriarFiltros(string Caminho)
        {
            // Same delete-and-recreate steps as CriarConfigGrafico, with DadosFiltro defining the
            // columns.
            if (System.IO.File.Exists(Caminho + "filtros.xml"))
                System.IO.File.Delete(Caminho + "filtros.xml");

            if (System.IO.File.Exists(Caminho + "filtros.xsd"))
                System.IO.File.Delete(Caminho + "filtros.xsd");

            XML.EscreverXMLBase PlotConfigFiltros = new SELLENO.XML.EscreverXMLBase();
            PlotConfigFiltros.SetPath(Caminho + "filtros.xml");
            DadosFiltro.CriarTabelaXML(ref PlotConfigFiltros, "filtros");

            PlotConfigFiltros.Tabela = "filtros";

            return PlotConfigFiltros;
        }

        private void CarregarFiltros(string Caminho)
        {
            //caso o arquivo n exista
            if (!System.IO.File.Exists(Caminho + "filtros.xml"))
                return;

            XML.EscreverXMLBase PlotConfigFiltros = new SELLENO.XML.EscreverXMLBase();
            PlotConfigFiltros.SetPath(Caminho + "filtros.xml");
            PlotConfigFiltros.Tabela = "filtros";


            PlotConfigFiltros.PrimeiroRegistro();
            bool AddNovo;
            DadosPlotagem Plot;
            int Contador = 0;
            while (!PlotConfigFiltros.EOF())
            {
                AddNovo = false;

                // Same position matching as the graph pass; Filtro.Carregar fills only the filter
                // part of the entry.
                if (PlotConfigFiltros.Registro >= List.Count)
                {
                    Plot = new DadosPlotagem();
                    AddNovo = true;
                }
                else
                    Plot = (DadosPlotagem)List[PlotConfigFiltros.Registro];

                Plot.Filtro.Carregar(PlotConfigFiltros);
                if (AddNovo)
                    List.Add(Plot);


                PlotConfigFiltros.ProximoRegistro();
                Contador++;
                if (Contador == 8)
                    break;
            }

            PlotConfigFiltros.Fechar();
            PlotConfigFiltros = null;
        }

        #endregion


        #region CONFIGURACAO PLOTAGEM

        private SELLENO.XML.EscreverXMLBase CriarConfiguracaoPlotagem(string Caminho)
        {
            // Same delete-and-recreate steps, with DadosPlotagem defining the ConfiguracaoPlotagem
            // columns.
            if (System.IO.File.Exists(Caminho + "ConfiguracaoPlotagem.xml"))
                System.IO.File.Delete(Caminho + "ConfiguracaoPlotagem.xml");

            if (System.IO.File.Exists(Caminho + "ConfiguracaoPlotagem.xsd"))
                System.IO.File.Delete(Caminho + "ConfiguracaoPlotagem.xsd");

            XML.EscreverXMLBase PlotConfig = new SELLENO.XML.EscreverXMLBase();
            PlotConfig.SetPath(Caminho + "ConfiguracaoPlotagem.xml");
            DadosPlotagem.CriarTabelaXML(ref PlotConfig, "ConfiguracaoPlotagem");

            PlotConfig.Tabela = "ConfiguracaoPlotagem";

            return PlotConfig;
        }

        private void CarregarConfiguracaoPlotagem(string Caminho)
        {
            //caso o arquivo n exista
            if (!System.IO.File.Exists(Caminho + "ConfiguracaoPlotagem.xml"))
                return;

            XML.EscreverXMLBase PlotConfig = new SELLENO.XML.EscreverXMLBase();
            PlotConfig.SetPath(Caminho + "ConfiguracaoPlotagem.xml");
            PlotConfig.Tabela = "ConfiguracaoPlotagem";


            PlotConfig.PrimeiroRegistro();
            bool AddNovo;
            DadosPlotagem Plot;
            int Contador = 0;
            while (!PlotConfig.EOF())
            {
                AddNovo = false;

                if (PlotConfig.Registro >= List.Count)
                {
                    Plot = new DadosPlotagem();
                    AddNovo = true;
                }
                else
                    Plot = (DadosPlotagem)List[PlotConfig.Registro];

                Plot.Carregar(PlotConfig);
                if (AddNovo)
                {
                    // The taxa text is replaced by the altavelocidade message only for entries
                    // created here; an entry already in the list keeps whatever Carregar set.
                    if (Plot.Taxa == "altavelocidade")
                    {
                        Plot.Taxa = SELLENO.Idiomas.Idiomas.RetornaMensagem("altavelocidade", typeof(SELLENO.Idiomas.Configuracoes.Mensagens));
                    }
                    List.Add(Plot);
                }

                PlotConfig.ProximoRegistro();
                Contador++;
                // Same 8-record cap as the other two tables, so no pass reads more entries than
                // the others.
                if (Contador == 8)
                    break;
            }

            PlotConfig.Fechar();
            PlotConfig = null;
        }

        #endregion

    }

}

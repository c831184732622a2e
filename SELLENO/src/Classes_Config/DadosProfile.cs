using System.IO;
using System.Reflection;
using SELLENO.Classes_Gerais;
using SELLENO.XML;

namespace SELLENO.Classes_Config
{
    /// <summary>
    /// Nome do profile em uso, guardado em profile.xml na pasta de configurações: vai junto no
    /// pacote do profile (que leva só os .xml) e volta quando ele é carregado. O esquema é o
    /// embutido (schProfile.xsd), então o arquivo é lido mesmo sem .xsd ao lado.
    /// </summary>
    internal static class DadosProfile
    {
        public const string NomeArquivo = "profile";
        public const int Versao = 1;

        /// <summary>
        /// Grava o nome do profile, substituindo o anterior.
        /// </summary>
        public static void Salvar(string NomeProfile)
        {
            EscreverXMLBase lArquivo = AbrirArquivo();
            EscreverXMLBase.Colunas lColunas = new EscreverXMLBase.Colunas();
            lColunas.Add(new EscreverXMLBase.Colunas.DadosColunas("nome", typeof(string)));
            lArquivo.CriarTabela(NomeArquivo, Versao, lColunas);

            lArquivo = AbrirArquivo();
            lArquivo.Tabela = NomeArquivo;
            lArquivo.Adicionar(new object[] { NomeProfile });
            lArquivo.Salvar();
            lArquivo.Fechar();
        }

        /// <summary>
        /// Nome do profile gravado, ou "" quando nenhum foi gravado.
        /// </summary>
        public static string CarregarProfile()
        {
            string lNome = "";

            if (!File.Exists(UsoGeral.RetornarPastaConfiguracoes() + NomeArquivo + ".xml"))
            {
                return lNome;
            }

            EscreverXMLBase lArquivo = AbrirArquivo();
            lArquivo.Tabela = NomeArquivo;
            if (!lArquivo.EOF() && lArquivo.ExisteColuna("nome"))
            {
                object lValor = lArquivo.Retornar("nome");
                if (lValor != null)
                {
                    lNome = lValor.ToString();
                }
            }
            lArquivo.Fechar();

            return lNome;
        }

        private static EscreverXMLBase AbrirArquivo()
        {
            EscreverXMLBase lArquivo = new EscreverXMLBase();
            lArquivo.SetPath(UsoGeral.RetornarPastaConfiguracoes() + NomeArquivo + ".xml");
            lArquivo.SetSchema(Assembly.GetExecutingAssembly().GetManifestResourceStream("SELLENO.Constantes.schProfile.xsd"));
            return lArquivo;
        }
    }
}

/*
 * Writes recorded channel data as a tab-separated text file. Iniciar creates the file and writes a
 * header: the current decimal separator, optional extra text, then one [CHANNELn] block per
 * channel with general information and markers read from temporary folders, ending with [POINTS].
 * For each data row, Inserir buffers the cells and Escrever writes them, dropping trailing empty
 * cells and clearing the buffer. In the first row written, each cell is replaced by the last line
 * of that channel's "t"-prefixed marker file when one exists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace SELLENO.Classes_Salvar
{
    internal class SalvarASCII : SalvarArquivo
    {
        #region Variaveis Locais

        /// <summary>
        /// Current row, with cells joined by tabs; emptied by each Escrever.
        /// </summary>
        private StringBuilder _Linha;
        private bool _PrimeiraLinha;
        /// <summary>
        /// One tab-separated entry per channel, built in SalvarCabecalho and used only by the first
        /// Escrever.
        /// </summary>
        private string _Intervals = "";

        #endregion

        #region Inicializa

        /// <summary>
        /// Sets only the extension and has no path; Formatos uses it just to read ComplementoNome
        /// and Extensao.
        /// </summary>
        public SalvarASCII()
        {
            _Ext = ".txt";
        }

        /// <summary>
        /// ".txt" is appended here, so Caminho is expected without an extension.
        /// </summary>
        public SalvarASCII(string Caminho): base( Caminho + ".txt" )
        {
            _Ext = ".txt";
            _PrimeiraLinha = true;
        }
        #endregion

        #region SobreEscreve
        public override void Iniciar(ColecaoArquivos Arquivos, bool Experimento, string InformacoesExtras)
        {
            // FileMode.Create replaces any existing file at the path.
            _Arquivo = new FileStream(_Caminho, FileMode.Create);
            _Escrever = new StreamWriter(_Arquivo);
            _Linha = new StringBuilder();

            SalvarCabecalho(Arquivos, Experimento, InformacoesExtras);
        }

        private void SalvarCabecalho(ColecaoArquivos Arquivos, bool Experimento, string InformacoesExtras)
        {
            // Records the current culture's separator, the same culture float.Parse in Inserir
            // uses.
            _Escrever.WriteLine("Decimal Separator: " + System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);              

            if (InformacoesExtras != null && InformacoesExtras.Trim() != "")
            { _Escrever.WriteLine(InformacoesExtras); }

            for (int i = 0; i < Arquivos.Count; i++) 
            {
                // The channel's file name is the last segment after a backslash; the same name is
                // looked up in each temporary folder.
                string[] Nomes = Arquivos[i].Caminho.Split('\\');

                string Valores = "";
                System.Text.RegularExpressions.Regex quebrar = new System.Text.RegularExpressions.Regex("\r?\n");

                string Diretorio = Classes_Gerais.UsoGeral.PastaTemporariaGravacaoInformacoesGerais(Experimento);

                Diretorio += @"\" +  Nomes[Nomes.Length - 1];
                // Without an information file, Valores stays empty and the channel block gets a
                // blank line.
                if (File.Exists(Diretorio))
                {
                    StreamReader arq = new StreamReader(Diretorio);
                    Valores = arq.ReadToEnd();
                    try
                    {
                        arq.Close();
                        arq.Dispose();
                    }
                    catch
                    {

                    }
                    arq = null;
                }

                Diretorio = Classes_Gerais.UsoGeral.PastaTemporariaGravacaoMarcacoes(Experimento);

                Diretorio += @"\" + Nomes[Nomes.Length - 1];
                StreamReader arquivo = null;
                string[] ls;

                // If the marker file cannot be opened, arquivo stays null and no markers are
                // written.
                try
                {
                    arquivo = new StreamReader( Diretorio );
                }
                catch
                {
                    ls = new string[0];
                }

                _Escrever.WriteLine();
                _Escrever.WriteLine( "[CHANNEL" + i.ToString() + "]");
                _Escrever.WriteLine(Valores);

                /*Gravando marcações*/
                if (arquivo != null) 
                {
                    ls = quebrar.Split(arquivo.ReadToEnd());
                    for (int j = 0; j < ls.Length; j++) 
                    {
                        // Lines starting with "time:", in any case, are left out of the header.
                        if (!ls[j].ToLower().StartsWith("time:"))
                        {
                            _Escrever.WriteLine(ls[j]);
                        }
                    }
                }

                /*Fechando marcações*/
                try
                {
                    // When no marker file was opened, arquivo is null and the exception from Close
                    // is absorbed by the empty catch.
                    arquivo.Close();
                    arquivo.Dispose();
                }
                catch
                {

                }
                arquivo = null;

                // Prefixes the file name with "t", so "...\ch1" becomes "...\tch1".
                Diretorio = Diretorio.Replace(Nomes[Nomes.Length - 1], "t" + Nomes[Nomes.Length - 1]);

                if (File.Exists(Diretorio))
                {
                    arquivo = new StreamReader(Diretorio);
                    string[] LinhasIntervalo = arquivo.ReadToEnd().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    arquivo.Close();
                    arquivo = null;
                    // A tab goes before every channel after the first, even without a file, so
                    // entries stay aligned by channel index: "a", nothing, "c" gives "a\t\tc".
                    if (i > 0)
                    { _Intervals += "\t"; }
                    if (LinhasIntervalo.Length > 0)
                    {
                        // Only the last non-empty line of the file is kept.
                        _Intervals += LinhasIntervalo[LinhasIntervalo.Length - 1];
                    }
                }
                else
                {
                    if (i > 0)
                    { _Intervals += "\t"; }

                    _Intervals += "";
                }
            }
            
            
            _Escrever.WriteLine("[POINTS]");
        }

        public override int Escrever()
        {
            string[] Linha = _Linha.ToString().Split(new string[] { "\t" }, StringSplitOptions.None);
            string Texto = "";
            // Walks the cells from right to left and skips empty ones until the first filled cell.
            // Later empty cells are kept, so "1\t2\t\t" becomes "1\t2" and "\t2" stays "\t2".
            for (int i = Linha.Length - 1; i >= 0; i--)
            {
                if (Linha[i].Trim() != "" || Texto != "")
                {
                    Texto = Linha[i] + Texto;
                    if (i > 0)
                    {
                        Texto = "\t" + Texto;
                    }
                }
            }
            if( _PrimeiraLinha )
            {
                if (_Intervals != "")
                {
                    string[] intervals = _Intervals.Split(new string[] { "\t" }, StringSplitOptions.None);
                    string[] ls = Texto.Split(new string[] { "\t" }, StringSplitOptions.None);
                    string ft = "";
                    // Cells whose channel has a non-empty interval are replaced: intervals
                    // "5\t\t7" and row "0.1\t0.2\t0.3" give "5\t0.2\t7".
                    for (int i = 0; i < ls.Length; i++) 
                    {
                        if (ft != "")
                        { ft += "\t"; }
                        if (i < intervals.Length && intervals[i] != "")
                        { ft += intervals[i]; }
                        else
                        { ft += ls[i]; }
                    }
                    Texto = ft;
                }
                _PrimeiraLinha = false;
            }
            _Escrever.WriteLine( Texto ); 
            // Returns the buffered length, tabs and trimmed cells included, not the length of the
            // line written.
            int Retorno = _Linha.Length;
            _Linha.Remove(0, Retorno);
            return Retorno;
        }

        public override bool Inserir(string Texto)
        {
            float converter;
            // Empty text and text starting with "interval:" pass without parsing. Other text must
            // parse as a float, or false is returned and nothing is appended.
            if (Texto.Trim() != "" && !Texto.ToLower().StartsWith("interval:"))
            {
                try
                {
                    converter = float.Parse(Texto);
                }
                catch
                {
                    return false;
                }
            }
            // A tab goes before every cell after the first, so an empty cell still takes up its
            // column.
            if (_Linha.Length > 0)
            {
                _Linha.Append("\t");
            }

            _Linha.Append(Texto);
            return true;
        }
        #endregion
    }
}

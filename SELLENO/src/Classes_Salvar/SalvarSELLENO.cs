/*
 * Writes an acquisition to one tab-separated text file with the .aqd extension. Iniciar creates
 * the file and writes a header. For each channel, the header copies that channel's info file and
 * marker file from the temporary folders into a [CHANNELn] section, then opens the [POINTS]
 * section. Callers build each row one cell at a time with Inserir and emit it with Escrever.
 * SalvarCabecalho also collects one interval entry per channel in _Intervals. Escrever uses these
 * entries once, on the first row, in place of those channels' values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO;

namespace SELLENO.Classes_Salvar
{
    class SalvarSELLENO : SalvarArquivo
    {
        private StringBuilder _Linha;//Mensagem a ser escrita no arquivo txt
        /// <summary>
        /// True only after the path constructor runs. The first Escrever call uses it to apply the
        /// interval substitution and then clears it.
        /// </summary>
        private Boolean _PrimeiraLinha;
        /// <summary>
        /// Holds one tab-separated entry per channel, in channel order. Each entry is the last line
        /// of that channel's time file, or a single space when there is none.
        /// </summary>
        private string _Intervals = "";

        /// <summary>
        /// Leaves _PrimeiraLinha at its default of false, so rows written through an instance built
        /// this way never get the interval substitution.
        /// </summary>
        public SalvarSELLENO()
        {
            _Ext = ".aqd";
        }

        /// <summary>
        /// The .aqd extension is appended before the base receives the path, so Caminho is given
        /// without it.
        /// </summary>
        public SalvarSELLENO(string Caminho)
            : base(Caminho + ".aqd")
        {
            _PrimeiraLinha = true;
            _Ext = ".aqd";
        }

        public override void Iniciar(ColecaoArquivos Arquivos, bool Experimento, string InformacoesExtras)
        {
            // FileMode.Create replaces any existing file at the path. Iniciar must run before
            // Inserir or Escrever, because it creates both _Linha and the writer.
            _Arquivo = new FileStream(_Caminho, FileMode.Create);
            _Escrever = new System.IO.StreamWriter(_Arquivo);
            _Linha = new StringBuilder();

            SalvarCabecalho(Arquivos, Experimento, InformacoesExtras);
        }

        private void SalvarCabecalho(ColecaoArquivos Arquivos, bool Experimento, string InformacoesExtras)
        {
            _Escrever.WriteLine("Version: 2.0");
            // The separator is taken from the current thread's culture, which records how the
            // numeric cells that follow were formatted.
            _Escrever.WriteLine("Decimal Separator: " + System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            if (InformacoesExtras != null && InformacoesExtras.Trim() != "")
            {
                _Escrever.WriteLine(InformacoesExtras);
            }

            if (_TipoComunicacao != "")
            {
                _Escrever.WriteLine("Type: " + _TipoComunicacao);
            }

            for (int i = 0; i < Arquivos.Count; i++)
            {
                string dir = Arquivos[i].Caminho;
                // Only the last path segment, the file name, is used to find the matching files in
                // the temporary folders.
                string[] dirs = dir.Split(new string[] { "\\" }, StringSplitOptions.None);

                string conteudo = "";


                string dir2 = SELLENO.Classes_Gerais.UsoGeral.PastaTemporariaGravacaoInformacoesGerais(Experimento);
                dir2 = dir2 + @"\" + dirs[dirs.Length - 1];

                // A missing info file leaves conteudo empty, so the section is written with a
                // blank body.
                if (System.IO.File.Exists(dir2))
                {
                    StreamReader arq = new StreamReader(dir2);
                    conteudo = arq.ReadToEnd();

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

                //Le o arquivo de marcações
                string dir3 = SELLENO.Classes_Gerais.UsoGeral.PastaTemporariaGravacaoMarcacoes(Experimento);

                dir3 = dir3 + @"\" + dirs[dirs.Length - 1];

                StreamReader arqMarcacao = null;
                // A missing or unreadable marker file leaves arqMarcacao null, and the section
                // then gets no marker text.
                try
                {
                    arqMarcacao = new StreamReader(dir3);
                }
                catch
                {
                }

                _Escrever.WriteLine();
                _Escrever.WriteLine("[CHANNEL" + i.ToString() + "]");
                _Escrever.WriteLine(conteudo);

                if (arqMarcacao != null)
                {
                    _Escrever.WriteLine(arqMarcacao.ReadToEnd());
                }

                try
                {
                    arqMarcacao.Close();
                    arqMarcacao.Dispose();
                }
                catch
                {
                }
                arqMarcacao = null;

                // The time file has the same name prefixed with 't'. Replace swaps every
                // occurrence of the file name in the path.
                dir2 = dir2.Replace(dirs[dirs.Length - 1], "t" + dirs[dirs.Length - 1]);
                if (System.IO.File.Exists(dir2))
                {
                    StreamReader arqTempo = new StreamReader(dir2);
                    string linhas = arqTempo.ReadToEnd();
                    arqTempo.Close();
                    arqTempo.Dispose();
                    string[] linhas2 = linhas.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    // Entries are tab-joined so that the nth entry lines up with the nth cell of a
                    // row. Only the last non-empty line of the time file is kept.
                    if (_Intervals != "")
                    {
                        _Intervals += "\t";
                    }

                    if (linhas2.Length > 0)
                    {
                        _Intervals += linhas2[linhas2.Length - 1];
                    }
                    else
                    {
                        _Intervals += " ";
                    }
                }
                else
                {
                    // A single space keeps this channel's slot in _Intervals. Escrever treats a
                    // blank entry as keeping the measured value.
                    if (_Intervals != "")
                    {
                        _Intervals += "\t";
                    }
                    _Intervals += " ";
                }
            }

            _Escrever.WriteLine("[POINTS]");
        }

        public override int Escrever()
        {
            string linha = _Linha.ToString();

            // Cells are trimmed and trailing empty cells are dropped, while empty cells between
            // values are kept. For example, the cells '1', '', '2', '', '' are walked right to
            // left: the last two are skipped, and the result is 1, an empty cell, then 2.
            string[] textos = linha.Split(new string[] { "\t" }, StringSplitOptions.None);
            string texto = "";

            for (int i = (textos.Length - 1); i >= 0; i--)
            {
                if (textos[i].Trim() != "" || texto != "")
                {
                    texto = textos[i].Trim() + texto;
                    if (i > 0)
                    {
                        texto = "\t" + texto;
                    }
                }
            }

            if (_PrimeiraLinha)
            {
                // On the first data row, each cell whose channel has a non-blank interval entry is
                // replaced by that entry's text. For example, with entries 'Interval: 0.500ms' and
                // ' ' and the row 3.1 and 4.2, the row becomes the interval text followed by 4.2.
                if (_Intervals != "")
                {
                    string[] iter = _Intervals.Split(new string[] { "\t" }, StringSplitOptions.None);

                    string[] valores = texto.Split(new string[] { "\t" }, StringSplitOptions.None);
                    string linha2 = "";

                    for (int i = 0; i < valores.Length; i++)
                    {
                        if (linha2 != "")
                        {
                            linha2 += "\t";
                        }

                        if (iter[i].Trim() != "")
                        {
                            linha2 += iter[i];
                        }
                        else
                        {
                            linha2 += valores[i];
                        }
                    }
                    texto = linha2;
                }
                _PrimeiraLinha = false;
            }

            _Escrever.WriteLine(texto);

            // Returns the length of the raw buffered row, with tabs and untrimmed spaces included,
            // not the length of the text written. It then empties the buffer for the next row.
            int tam = _Linha.Length;
            _Linha.Remove(0, tam);
            return tam;
        }

        public override bool Inserir(string Texto)
        {
            // A tab goes before every cell except the first, so an empty Texto still occupies a
            // cell. Always returns true.
            if (_Linha.Length > 0)
            {
                _Linha.Append("\t");
            }

            _Linha.Append(Texto);

            return true;
        }
    }
}

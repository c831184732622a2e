/*
 * Writes acquired samples to a tab-separated text file, with a running time column before each
 * channel that has a sampling interval. Iniciar creates the file and writes a header from
 * per-channel information and marker files in temporary folders. Callers then feed one row's
 * values through Inserir and flush it with Escrever, which resets the row state. The first row
 * containing interval cells is written as a column header line instead of data. From then on, each
 * channel's time advances by its interval on every row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;
using SELLENO.Classes_Config;
using SELLENO.Classes_Salvar;
using SELLENO.Classes_Gerais;

namespace SELLENO.Classes_Salvar
{
    class SalvarASCIITempo : SalvarArquivo
    {
        /// <summary>
        /// Per-channel clock: _Tempo is the time printed on the next row (-1 while unknown) and
        /// _Interval is the step added after each printed row.
        /// </summary>
        private struct s_Tempos
        {
            public double _Tempo;
            public double _Interval;
            public string _Titulo;
        }

        private StringBuilder _Linha;
        /// <summary>
        /// Indexed by row column; an empty array means no interval row has been seen yet, so
        /// Inserir ignores "time:" texts until Escrever sizes it.
        /// </summary>
        private s_Tempos[] _Tempos;
        private byte _Posicao;

        public SalvarASCIITempo() { _Ext = ".txt"; _ComplementoNome = " Time"; }

        /// <summary>
        /// The file name is the given path plus " Time.txt", so "run1" gives "run1 Time.txt".
        /// </summary>
        public SalvarASCIITempo(string Caminho)
            : base(Caminho + " Time.txt")
        {
            _ComplementoNome = " Time";
            _Ext = ".txt";
            _Tempos = new s_Tempos[0];
        } 


        public override void Iniciar(ColecaoArquivos Arquivos, bool Experimento, string InformacoesExtras)
        {
            // FileMode.Create overwrites an earlier file; the row buffer, position and clocks are
            // reset so a reused instance starts clean.
            _Arquivo = new FileStream(_Caminho, FileMode.Create);
            _Escrever = new StreamWriter(_Arquivo);
            _Linha = new StringBuilder();
            _Posicao = 0;
            _Tempos = new s_Tempos[0];
            SalvarCabecalho(Arquivos, Experimento, InformacoesExtras);
        }

        private void SalvarCabecalho(ColecaoArquivos Arquivos, bool Experimento, string InformacoesExtras)
        {
            // Times are later formatted with the current culture, so the header records which
            // decimal separator it uses.
            _Escrever.WriteLine("Decimal Separator: " + Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            if (InformacoesExtras != null && InformacoesExtras.Trim() != "")
            {
                _Escrever.WriteLine(InformacoesExtras);
            }
            string Caminho;
            for (int i = 0; i < Arquivos.Count; i++)
            {
                Caminho = Arquivos[i].Caminho;
                string[] Arr;
                // Only the name after the last backslash is kept, and the same name is looked up
                // in the temporary general-information and marker folders.
                Arr = Caminho.Split(new string[] { "\\" }, StringSplitOptions.None);


                string Informacoes;
                string IAux;
                string Caminho2;
                Informacoes = "";
                IAux = "";
                Caminho2 = Classes_Gerais.UsoGeral.PastaTemporariaGravacaoInformacoesGerais(Experimento);
                Caminho2 += "\\" + Arr[Arr.Length - 1];
                if (File.Exists(Caminho2))
                {
                    StreamReader ler;
                    ler = new StreamReader(Caminho2);

                    while (!ler.EndOfStream)
                    {
                        IAux = ler.ReadLine();
                        // A "title:" line starts a new column title and a following "unit:" line
                        // appends to the latest one, so "Title: Pressure" then "Unit: mmHg" gives
                        // "Pressure (mmHg)".
                        if (IAux.ToLower().StartsWith("title:"))
                            _Titulo.Add(IAux.Substring(6, IAux.Length - 6).Trim());
                        else if (IAux.ToLower().StartsWith("unit:"))
                            _Titulo[_Titulo.Count - 1] = _Titulo[_Titulo.Count - 1] + " (" + IAux.Substring(5, IAux.Length - 5).Trim() + ")";

                        Informacoes += IAux + "\r\n";
                    }
                    try
                    {
                        ler.Close();
                        ler.Dispose();
                    }
                    catch
                    { }
                    ler = null;
                }


                //Marcacoes
                string Caminho3;
                StreamReader ler2;

                Caminho3 = Classes_Gerais.UsoGeral.PastaTemporariaGravacaoMarcacoes(Experimento);
                Caminho3 += "\\" + Arr[Arr.Length - 1];
                ler2 = null;

                // A marker file that cannot be opened is ignored, and the channel section is
                // written without markers.
                try
                {
                    ler2 = new StreamReader(Caminho3);
                }
                catch
                {
                }
              
                _Escrever.WriteLine();
                _Escrever.WriteLine("[CHANNEL" + i.ToString() + "]");
                _Escrever.WriteLine(Informacoes);

                if (ler2 != null )
                {
                    _Escrever.WriteLine(ler2.ReadToEnd());
                }

                try
                {
                    ler2.Close();
                    ler2.Dispose();
                }
                catch
                {
                }

                ler2 = null;
            }
            _Escrever.WriteLine("[POINTS]");
        }

        public override int Escrever()
        {
            string AuxL = _Linha.ToString();
            string[] Str = AuxL.Split(new string[] { "\t" }, StringSplitOptions.None);
            string AuxT = "";
            bool Iniciou = false;
            // Cells are walked from last to first so empty trailing cells can be dropped: while
            // nothing has been kept, an empty cell is skipped, and "5\t\t" becomes "5".
            for (int i = Str.Length - 1; i >= 0; i--)
            {
                if (Str[i].Trim() != "" || AuxT != "")
                {
                    if (Str[i].ToLower().IndexOf("interval") != -1)
                    {
                        // The first interval cell sizes the clocks to this row's column count with
                        // every time unknown, and marks the row to be replaced by the header.
                        if (_Tempos.Length == 0)
                        {
                            _Tempos = new s_Tempos[Str.Length];
                            for (int j = 0; j < _Tempos.Length; j++)
                            {
                                _Tempos[j]._Tempo = -1;
                            }
                            Iniciou = true;
                        }
                        _Tempos[i]._Interval = double.Parse(Str[i].ToLower().Replace("interval:", "").Replace("ms", "").Trim());
                    }
                    else if (Str[i].ToLower().IndexOf("time:") != -1)
                    {
                        // The stored time is printed on this row and advanced by one interval
                        // right after; with time 100 and interval 10 the row prints 100.000 and
                        // leaves 110.
                        _Tempos[i]._Tempo = double.Parse(Str[i].ToLower().Replace("time:", "").Replace("ms", "").Trim());
                        Str[i] = "";
                    }
                    AuxT = Str[i] + AuxT;
                    // With column 0 at time 0 and interval 2.5 and column 1 unknown, cells "5\t7"
                    // give "0.000\t5\t7", and column 0 moves to 2.5.
                    if (_Tempos[i]._Tempo != -1)
                    {
                        AuxT = _Tempos[i]._Tempo.ToString("0.000") + "\t" + AuxT;
                        _Tempos[i]._Tempo += _Tempos[i]._Interval;
                    }
                    if (i > 0)
                        AuxT = "\t" + AuxT;
                }
            }

            if (Iniciou)
            {
                AuxT = "";
                string AuxT2 = "";
                // Each column gets "Time{i}" followed by its title, or "Values{i}" when there are
                // fewer titles than columns, e.g. "Time0\tPressure (mmHg)\tTime1\tValues1".
                for (int i = 0; i < _Tempos.Length; i++)
                {
                    if (i > 0)
                        AuxT += "\t";
                    AuxT2 = "Time" + i.ToString() + "\tValues" + i.ToString();
                    if (i < _Titulo.Count)
                        AuxT2 = "Time" + i.ToString() + "\t" + _Titulo[i];
                    AuxT += AuxT2;
                }
            }
            _Escrever.WriteLine(AuxT);


            // Returns the buffered row's character count, then clears the row and position so the
            // next row starts at column 0.
            int Qtd;
            Qtd = _Linha.Length;
            _Linha.Remove(0, Qtd);

            _Posicao = 0;

            return Qtd;
        }

        public override bool Inserir(string Texto)
        {
            // A "time:" text is not a value: it sets the clock of the column the next value will
            // fill, and returns false to show nothing was appended.
            if (Texto.ToLower().StartsWith("time:"))
            {
                if (_Posicao < _Tempos.Length)
                {
                    _Tempos[_Posicao]._Tempo = Convert.ToDouble(Texto.ToLower().Replace("time:", "").Replace("ms", "").Trim());
                }
                return false;
            }
            _Posicao++;

            if (_Linha.Length > 0)
                _Linha.Append("\t");

            _Linha.Append(Texto);
            return true;
        }

    }
}

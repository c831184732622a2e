/*
 * Reads a tab-separated text recording that has a version line, a header of channels and marks,
 * and a [points] table whose columns are channels. It either loads the recording into a Canais
 * list or splits it into temporary files per channel. Processar checks the first line and runs
 * ProcessarSELLENO20, which parses the header, scans the table for each channel's interval and
 * time layout, then rewinds to read the values. Each value goes through the optional callback set
 * by SetAdicionarPonto, and Terminado is raised with the result. Salvar rereads the same file with
 * the Canais from that load and writes info, marks and resampled points for each channel into the
 * folders given by UsoGeral, reporting progress through the constructor's callback.
 * PrepararAquivoParaSalvar writes one channel held in memory into those same three folders under
 * the next free number.
 */
using System;
using System.Runtime.CompilerServices;

namespace SELLENO.Classes_Gerais.AbrirArquivos
{

    /// <summary>
    /// The status and progress callbacks are fixed at construction; the point filter is set
    /// separately and is read during each load.
    /// </summary>
    internal class SELLENO
    {

        internal delegate void DadosHandler(Canais Dados);
        /// <summary>
        /// Backing delegate for Terminado; add and remove are synchronized on the instance, so
        /// concurrent subscriptions combine into it one at a time.
        /// </summary>
        private DadosHandler _Terminado;
        public event DadosHandler Terminado
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _Terminado = (DadosHandler)System.Delegate.Combine(_Terminado, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _Terminado = (DadosHandler)System.Delegate.Remove(_Terminado, value);
            }
        }

        internal delegate void EscreverEstatusHandler(string Texto);

        internal delegate void AtualizarProgressaoHandler(float Procentagem);

        /// <summary>
        /// Holds a reader only while Processar peeks at the first line and while Salvar reads the
        /// file; both set it back to null when done.
        /// </summary>
        private System.IO.StreamReader _Ler;
        private EscreverEstatusHandler _EscreverEstatus;
        private AtualizarProgressaoHandler _AtualizarProgressao;

        /// <summary>
        /// Point filter: receives a point's time in ms, its value, the 1-based channel number, the
        /// channel interval in ms and the recording start. Returning true lets the point be stored
        /// in the channel's Pontos when integrity mode is off.
        /// </summary>
        internal delegate bool d_AdicionarPonto(float Tempo, float Valor, int Canal, float Interval, DateTime DataInicial);
        private d_AdicionarPonto _AdicionarPonto;

        /// <summary>
        /// Scan state for one column of the points table; the array of these is indexed like Lista.
        /// </summary>
        private struct s_Posicoes
        {
            /// <summary>
            /// Counts Time cells that came after exactly one value since the previous Time cell;
            /// two or more mark the channel as Calculado.
            /// </summary>
            public int TotalTimeConsecutivo;
            /// <summary>
            /// Values seen since the last Time cell in this column.
            /// </summary>
            public int TotalPontosTime;
            /// <summary>
            /// Set once two values appear between Time cells, which freezes TotalTimeConsecutivo.
            /// </summary>
            public bool Terminado;
            public int TotalPontos;
            /// <summary>
            /// Running time in ms for the next value: set from each Time cell and advanced by the
            /// interval after each value.
            /// </summary>
            public float Tempo;
        }

        /// <summary>
        /// Raises Terminado with the loaded channels; exceptions thrown by subscribers are
        /// swallowed, so the load still returns normally.
        /// </summary>
        private void InvokeTerminado(Canais Dados)
        {
            try
            {
                if (_Terminado != null)
                {
                    _Terminado.Invoke(Dados);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Either callback may be null, because the private wrappers check before invoking.
        /// </summary>
        public SELLENO(EscreverEstatusHandler EscreverEstatus, AtualizarProgressaoHandler AtualizarProgressao)
            : base()
        {
            _EscreverEstatus = EscreverEstatus;
            _AtualizarProgressao = AtualizarProgressao;
        }

        /// <summary>
        /// Only a file whose first line starts with "version", in any case, is loaded. For any
        /// other first line, or an empty file, nothing more is read and Terminado is not raised.
        /// With Integridade true, the callbacks run but no points are stored.
        /// </summary>
        public void Processar(string Caminho, bool Integridade)
        {
            string Primeira = "";
            _Ler = new System.IO.StreamReader(Caminho);
            Primeira = _Ler.ReadLine();
            _Ler.Close();
            _Ler.Dispose();
            _Ler = null;
            if (Primeira != null && Primeira.ToLower().IndexOf("version") == 0)
            {
                ProcessarSELLENO20(Caminho, Integridade, true);
            }
        }

        /// <summary>
        /// Loads the file in three passes. The first reads the header up to [points]. The second
        /// continues through the table to count the time layout and read each column's interval. If
        /// Pontos is set, the third rewinds and reads the values; with Pontos false, the second
        /// pass stops after seven rows and no values are read.
        /// </summary>
        private void ProcessarSELLENO20(string Caminho, bool Integridade, bool Pontos)
        {
            System.IO.StreamReader Ler = new System.IO.StreamReader(Caminho);
            string Linha = "";
            DadosMarcacao MarcacaoAtual = null;
            Canais Lista = new Canais();
            DadosCanais DadosCanalAtual = null;
            // Recording start taken from the [datetime] line; it stays default(DateTime) if that
            // line is missing or cannot be parsed.
            DateTime Data = default(DateTime);
            int[] VetorAuxData = new int[6] { 0, 0, 0, 0, 0, 0 };
            // Separator declared by the file; it stays empty until a decimal separator line is
            // read, and while empty TrocarSeparador leaves numbers unchanged.
            string SeparadorDecimal = "";
            string SeparadorDecimalSistema = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            bool FlagPontos = false;

            System.IO.FileInfo Arquivo = new System.IO.FileInfo(Caminho);

            float Procentagem = 100f / Arquivo.Length;
            Arquivo = null;

            string[] PartesDataHora;

            Escrever("Processando marcações");
            // Header pass: each line is matched case-insensitively by its leading keyword, and the
            // reader ends positioned just after the [points] line.
            while (!Ler.EndOfStream && !FlagPontos)
            {
                Linha = Ler.ReadLine();
                if (Linha.ToLower().IndexOf("decimal separator") == 0)
                {
                    // Skips the 17-character key and the one character after it, so the trimmed
                    // remainder is the separator.
                    SeparadorDecimal = Linha.Substring(18, Linha.Length - 18).Trim();
                    Lista.SeparadorDecimal = SeparadorDecimal;
                }
                else if (Linha.ToLower().StartsWith("[datetime]"))
                {
                    // Expects the date and the time as two tab-separated fields after the tag; the
                    // date is split on / as day, month, year and the time on : as hour, minute,
                    // second.
                    PartesDataHora = Linha.ToLower().Replace("[datetime]", "").Trim().Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                    if (PartesDataHora.Length == 2)
                    {
                        string[] PartesData = PartesDataHora[0].Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                        if (PartesData.Length == 3)
                        {
                            // Any non-numeric or out-of-range part makes the line be ignored,
                            // which leaves Data at its previous value.
                            try
                            {
                                VetorAuxData[0] = int.Parse(PartesData[0]);
                                VetorAuxData[1] = int.Parse(PartesData[1]);
                                VetorAuxData[2] = int.Parse(PartesData[2]);

                                string[] PartesHora = PartesDataHora[1].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                if (PartesHora.Length == 3)
                                {
                                    VetorAuxData[3] = int.Parse(PartesHora[0]);
                                    VetorAuxData[4] = int.Parse(PartesHora[1]);
                                    VetorAuxData[5] = int.Parse(PartesHora[2]);
                                    Data = new DateTime(VetorAuxData[2], VetorAuxData[1], VetorAuxData[0], VetorAuxData[3], VetorAuxData[4], VetorAuxData[5]);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                }
                else if (Linha.ToLower().IndexOf("[channel") == 0)
                {
                    // A new channel header closes the previous channel: its pending mark is added,
                    // then the channel joins Lista. Each channel takes the Data current at this
                    // point, so only channels after the [datetime] line get its value.
                    if (Linha.ToLower().IndexOf("channel") == 1)
                    {
                        if (MarcacaoAtual != null)
                        {
                            DadosCanalAtual.Marcacoes.Add(MarcacaoAtual);
                        }

                        if (DadosCanalAtual != null)
                        {
                            Lista.Add(DadosCanalAtual);
                        }

                        DadosCanalAtual = new DadosCanais();
                        DadosCanalAtual.DataEHoraInicio = Data;
                        MarcacaoAtual = null;
                    }

                }
                else if (Linha.ToLower().IndexOf("time") == 0)
                {
                    // Each time line opens a new mark after storing the previous one. A channel
                    // must already be open, because DadosCanalAtual is used directly.
                    if (MarcacaoAtual != null)
                    {
                        DadosCanalAtual.Marcacoes.Add(MarcacaoAtual);
                    }

                    MarcacaoAtual = new DadosMarcacao();
                    // "time" lines in the header are marks, not point times. The value is parsed
                    // with the current culture, after swapping the file's decimal separator.
                    MarcacaoAtual.Tempo = double.Parse(TrocarSeparador(Linha.Substring(5, Linha.Length - 5).Trim(), SeparadorDecimal, SeparadorDecimalSistema));
                    // Marks are numbered from 1 within their channel, so the third time line of a
                    // channel gets Numero 3.
                    MarcacaoAtual.Numero = DadosCanalAtual.Marcacoes.Count + 1;
                }
                else if (Linha.ToLower().IndexOf("title") == 0)
                {
                    if (DadosCanalAtual != null)
                    {
                        // Title, unit and description lines use the same rule: skip the key plus
                        // one character, then trim.
                        DadosCanalAtual.Titulo = Linha.Substring(6, Linha.Length - 6).Trim();
                    }
                }
                else if (Linha.ToLower().IndexOf("unit") == 0)
                {
                    if (DadosCanalAtual != null)
                    {
                        DadosCanalAtual.Unidade = Linha.Substring(5, Linha.Length - 5).Trim();
                    }
                }
                else if (Linha.ToLower().IndexOf("description") == 0)
                {
                    // A description belongs to the mark opened by the latest time line; if there
                    // is no such mark, the description is dropped.
                    if (MarcacaoAtual != null)
                    {
                        MarcacaoAtual.Letra = Linha.Substring(12, Linha.Length - 12).Trim();
                    }
                }
                else if (Linha.ToLower().IndexOf("[points]") == 0)
                {
                    // Reaching [points] stores the pending mark and channel and ends the header
                    // pass.
                    FlagPontos = true;
                    if (MarcacaoAtual != null && DadosCanalAtual != null)
                    {
                        DadosCanalAtual.Marcacoes.Add(MarcacaoAtual);
                    }

                    MarcacaoAtual = null;
                    if (DadosCanalAtual != null)
                    {
                        Lista.Add(DadosCanalAtual);
                    }

                    DadosCanalAtual = null;
                }
                else
                {
                    // Any other non-blank line inside a channel is kept as it is, followed by
                    // CRLF, in OutrasInformacoes.
                    if (Linha.Trim() != "" && DadosCanalAtual!=null)
                    {
                        DadosCanalAtual.OutrasInformacoes += Linha + "\r\n";
                    }
                }
            }

            FlagPontos = false;

            s_Posicoes[] PosicoesAuxiliar = new s_Posicoes[0];

            PosicoesAuxiliar = new s_Posicoes[Lista.Count];

            int Linhas = 0;
            // Second pass: starts at the first row after [points]. FlagPontos was cleared and
            // nothing here sets it, so the loop runs to the end of the file unless Pontos is
            // false.
            while (!Ler.EndOfStream && !FlagPontos)
            {
                Linha = Ler.ReadLine();
     
                string[] Celulas = Linha.Split(new string[] { "\t" }, StringSplitOptions.None);
                for (int I = 0; I < Celulas.Length; I++)
                {
                    // Trace for one column reading Time, value, Time, value, Time: the second and
                    // third Time cells each find TotalPontosTime at 1, so TotalTimeConsecutivo
                    // reaches 2 and the channel becomes Calculado. A column reading Time, value,
                    // value is instead frozen as Terminado with a count of 0.
                    if (Celulas[I].ToLower().IndexOf("time") > -1)
                    {
                        if (!PosicoesAuxiliar[I].Terminado)
                        {
                            if (PosicoesAuxiliar[I].TotalPontosTime == 1)
                            {
                                PosicoesAuxiliar[I].TotalTimeConsecutivo++;
                            }
                            PosicoesAuxiliar[I].TotalPontosTime = 0;
                        }
                    }
                    else if (Celulas[I].ToLower().IndexOf("interval") > -1)
                    {
                        // Only the first table row sets Taxa, which holds the interval in ms until
                        // the final loop turns it into a rate. For example, "Interval: 0,5 ms"
                        // with a comma file separator and a period system separator parses as 0.5.
                        if (Linhas==0)
                        {
                            if (SeparadorDecimal != SeparadorDecimalSistema)
                            {
                                Lista[I].Taxa = float.Parse(Celulas[I].ToLower().Replace("ms", "").Replace("interval:", "").Trim().Replace(SeparadorDecimal, SeparadorDecimalSistema));
                            }
                            else
                            {
                                Lista[I].Taxa = float.Parse(Celulas[I].ToLower().Replace("ms", "").Replace("interval:", "").Trim());
                            }
                        }
                    }
                    else
                    {
                        if (Celulas[I].ToLower() != "")
                        {
                            PosicoesAuxiliar[I].TotalPontosTime++;
                            if (PosicoesAuxiliar[I].TotalPontosTime == 2)
                            {
                                PosicoesAuxiliar[I].Terminado = true;
                            }
                            PosicoesAuxiliar[I].TotalPontos++;
                        }
                    }

                }
                Linhas++;
                // With Pontos false, seven rows are taken as enough to classify the columns.
                if (Linhas >= 7 && !Pontos)
                {
                    break;
                }
            }

            // Third pass: the stream is rewound and lines are skipped until one whose lowercase
            // form is exactly [points].
            if (Pontos)
            {
                Ler.BaseStream.Position = 0;
                while (!Ler.EndOfStream)
                {
                    Linha = Ler.ReadLine();
                    if (Linha.ToLower() == "[points]")
                    {
                        FlagPontos = true;
                    }
                    else if (FlagPontos)
                    {
                        string[] Celulas = Linha.Split(new string[] { "\t" }, StringSplitOptions.None);
                        for (int I = 0; I < Celulas.Length; I++)
                        {
                            if (Celulas[I].ToLower().IndexOf("time") > -1)
                            {
                                // A Time cell resets that column's clock to its value in ms, after
                                // the label and unit are removed and the separator is converted.
                                Linha = TrocarSeparador(Celulas[I].ToLower().Replace("time:", "").Replace("ms", "").Trim(), SeparadorDecimal, SeparadorDecimalSistema);
                                if (UsoGeral.ENumero(Linha, true))
                                {
                                    PosicoesAuxiliar[I].Tempo = float.Parse(Linha);
                                }
                            }
                            else if (Celulas[I] != "")
                            {
                                // Empty cells and interval cells are skipped, so they neither add
                                // a point nor advance the clock.
                                if (Celulas[I].ToLower().IndexOf("interval") == -1)
                                {
                                    Linha = TrocarSeparador(Celulas[I].ToLower().Trim(), SeparadorDecimal, SeparadorDecimalSistema);
                                    if (UsoGeral.ENumero(Linha, true))
                                    {
                                        if (_AdicionarPonto != null)
                                        {
                                            // The callback gets the channel as I + 1. Points are
                                            // stored as flat pairs, time then value, so Pontos
                                            // holds t0, v0, t1, v1 and so on. With Integridade
                                            // set, nothing is stored whatever the callback
                                            // returns.
                                            if (_AdicionarPonto.Invoke(PosicoesAuxiliar[I].Tempo, float.Parse(Linha), I + 1, Lista[I].Taxa, Data))
                                            {
                                                if (!Integridade)
                                                {
                                                    Lista[I].Pontos.Add(PosicoesAuxiliar[I].Tempo);
                                                    Lista[I].Pontos.Add(float.Parse(Linha));
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (!Integridade)
                                            {
                                                Lista[I].Pontos.Add(PosicoesAuxiliar[I].Tempo);
                                                Lista[I].Pontos.Add(float.Parse(Linha));
                                            }
                                        }
                                        // Every numeric value, stored or rejected, advances the
                                        // clock by the interval: with Time: 10 ms and a 2 ms
                                        // interval, the values get 10, 12 and 14.
                                        PosicoesAuxiliar[I].Tempo+=Lista[I].Taxa;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            for (int I = 0; I < PosicoesAuxiliar.Length; I++)
            {
                // Calculado is true when at least two Time cells each came after a single value.
                // The interval in ms becomes a rate in Hz, so 2 ms gives 1 / 2 * 1000 = 500;
                // Salvar and PrepararAquivoParaSalvar expect Taxa in this unit.
                Lista[I].Calculado = PosicoesAuxiliar[I].TotalTimeConsecutivo >= 2;
                Lista[I].Taxa = 1f / Lista[I].Taxa;
                Lista[I].Taxa *= 1000f;
            }

            GC.Collect();
            // Clears the status text, and the reader is released, before subscribers receive the
            // list.
            Escrever();

            if (Ler != null)
            {
                Ler.Dispose();
                Ler.Close();
            }

            Ler = null;

            InvokeTerminado(Lista);
        }

        /// <summary>
        /// Returns Texto with the file separator replaced by the system one, so 1,25 becomes 1.25
        /// when the file uses a comma and the system a period. An empty or matching file separator
        /// returns the text unchanged.
        /// </summary>
        private static string TrocarSeparador(string Texto, string SeparadorArquivo, string SeparadorSistema)
        {
            if (!string.IsNullOrEmpty(SeparadorArquivo) && SeparadorArquivo != SeparadorSistema)
            {
                return Texto.Replace(SeparadorArquivo, SeparadorSistema);
            }
            return Texto;
        }

        /// <summary>
        /// Sends an empty status text to clear the status.
        /// </summary>
        private void Escrever()
        {
            Escrever("");
        }

        /// <summary>
        /// Exceptions thrown by the status callback are swallowed.
        /// </summary>
        private void Escrever(string Texto)
        {
            try
            {
                if (_EscreverEstatus != null)
                {
                    _EscreverEstatus.Invoke(Texto);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Takes effect on the next load; with null, every numeric value is stored when Integridade
        /// is off.
        /// </summary>
        public void SetAdicionarPonto(d_AdicionarPonto MetodoExterno)
        {
            _AdicionarPonto = MetodoExterno;
        }

        public void CarregarCanal(int Canal, string Caminho)
        {
            System.IO.StreamReader Ler = null;

            if (Ler != null)
            {
                Ler.Dispose();
            }

            Ler = null;
        }

        /// <summary>
        /// Forwards the percentage of the file read so far to the progress callback and swallows
        /// its exceptions.
        /// </summary>
        private void AtualizarProgressao(float Valor)
        {
            try
            {
                if (_AtualizarProgressao != null)
                {
                    _AtualizarProgressao.Invoke(Valor);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resampling state for one channel in Salvar.
        /// </summary>
        private struct s_Auxiliar
        {
            /// <summary>
            /// Input samples per kept sample, equal to Taxa / NovaTaxa; going from 1000 Hz to 250
            /// Hz gives 4.
            /// </summary>
            public float Constante;
            /// <summary>
            /// Countdown that lets a value through while it is below 1.
            /// </summary>
            public float Corrente;
        }

        /// <summary>
        /// Section Salvar is reading: it moves from Informacoes to Marcacoes to Pontos for each
        /// channel and never leaves Pontos once reached.
        /// </summary>
        private enum e_Salvando : int
        {
            Informacoes,
            Marcacoes,
            Pontos
        }

        /// <summary>
        /// Frequencias should come from loading this same file, because its rates in Hz, Calculado
        /// flags and order are matched to the file's channel headers and table columns.
        /// LimparArquivos true calls UsoGeral.LimparArquivosTemporarios and rewrites the equipment
        /// file; false appends equipment lines to it.
        /// </summary>
        public void Salvar(string Caminho, Canais Frequencias, bool LimparArquivos)
        {
            _Ler = new System.IO.StreamReader(Caminho);
            System.IO.StreamWriter Escritor = null;
            int Canal = -1;
            e_Salvando Processando = e_Salvando.Informacoes;
            System.IO.StreamWriter[] GravadorFrequencia = new System.IO.StreamWriter[Frequencias.Count];

            System.IO.StreamWriter JsonEquipamento=null;

            s_Auxiliar[] Auxiliar = new s_Auxiliar[Frequencias.Count];
            float Procentagem;
            float AtualProcentagem = 0f;
            float ProcentagemEmBytes = 0f;
            float MinimoParaEscrever;
            bool LinhaVazia = false;
            byte FlagInformacao = 0;
            string SeparadorSistema = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            if (LimparArquivos)
            {
                UsoGeral.LimparArquivosTemporarios(false);
                JsonEquipamento = new System.IO.StreamWriter(UsoGeral.ArquivoDadosDoEquipamento(false));
            }
            else
            {
                JsonEquipamento = new System.IO.StreamWriter(UsoGeral.ArquivoDadosDoEquipamento(false), true);
            }

            for (int I = 0; I < Frequencias.Count; I++)
            {
                // Points files are numbered by column index from 0 and are opened without append,
                // so any existing file with that name is overwritten.
                GravadorFrequencia[I] = new System.IO.StreamWriter(UsoGeral.PastaTemporariaGravacaoCanais(false) + "\\channel" + I.ToString() + ".txt");
                // (1000 / NovaTaxa) / (1000 / Taxa) reduces to Taxa / NovaTaxa.
                Auxiliar[I].Constante = (1000f / Frequencias[I].NovaTaxa) / (1000f / Frequencias[I].Taxa);
            }

            System.IO.FileInfo Arquivo = new System.IO.FileInfo(Caminho);

            Procentagem = 100f / Arquivo.Length;

            float StreamLength = Arquivo.Length;
            // Progress is reported about once per 1% of the file: for a 10000-byte file, after
            // every 100 characters read, with AtualProcentagem * (100 / 10000) as the value.
            MinimoParaEscrever = Arquivo.Length / 100f;
            ProcentagemEmBytes = MinimoParaEscrever;
            Arquivo = null;

            string Linha;
            string[] CanaisPontos;
            string Interval;

            while (!_Ler.EndOfStream)
            {
                Linha = _Ler.ReadLine();

                if (Processando != e_Salvando.Pontos)
                {
                    // Each channel header starts that channel's info file, numbered from 0 in
                    // header order, and ends the capture of equipment lines.
                    if (Linha.ToLower().StartsWith("[channel"))
                    {
                        FlagInformacao = 2;
                        if (Escritor != null)
                        {
                            Escritor.Flush();
                            Escritor.Close();
                            Escritor.Dispose();
                            Escritor = null;
                        }
                        Canal++;
                        Escritor = new System.IO.StreamWriter(UsoGeral.PastaTemporariaGravacaoInformacoesGerais(false) + @"\channel" + Canal.ToString() + ".txt");

                        Processando = e_Salvando.Informacoes;

                        LinhaVazia = false;
                    }
                    else if (Linha.ToLower().IndexOf("time") == 0)
                    {
                        if (Processando == e_Salvando.Informacoes)
                        {
                            if (Escritor != null)
                            {
                                Escritor.Flush();
                                Escritor.Close();
                                Escritor.Dispose();
                                Escritor = null;
                            }
                            Escritor = new System.IO.StreamWriter(UsoGeral.PastaTemporariaGravacaoMarcacoes(false) + "\\channel" + Canal.ToString() + ".txt");
                            Processando = e_Salvando.Marcacoes;
                        }
                        if (Escritor != null)
                        {
                            Escritor.WriteLine(Linha);
                        }

                        LinhaVazia = false;
                    }
                    else if (Linha.ToLower().IndexOf("points") == 1)
                    {
                        if (Processando == e_Salvando.Informacoes)
                        {
                            if (Escritor != null)
                            {
                                Escritor.Flush();
                                Escritor.Close();
                                Escritor.Dispose();
                                Escritor = null;
                            }
                            Escritor = new System.IO.StreamWriter(UsoGeral.PastaTemporariaGravacaoMarcacoes(false) + "\\channel" + Canal.ToString() + ".txt");
                            Processando = e_Salvando.Marcacoes;
                        }

                        Processando = e_Salvando.Pontos;
                    }
                    else if ((Linha.ToLower().StartsWith("versão do software:") && FlagInformacao == 0) || (FlagInformacao == 1 && Linha.ToLower().Trim() != ""))
                    {
                        FlagInformacao = 1;
                        JsonEquipamento.WriteLine(Linha);
                        if (Linha.ToLower().StartsWith("[datetime]"))
                        {
                            FlagInformacao = 2;
                        }
                    }
                    else
                    {
                        // Other lines go to the current info or marks file, with runs of blank
                        // lines collapsed to one. Before the first channel header there is no open
                        // file, so these lines are dropped.
                        if (Linha != "" || !LinhaVazia)
                        {
                            if (Escritor != null)
                            {
                                Escritor.WriteLine(Linha);
                            }
                            if (Linha == "")
                            {
                                LinhaVazia = true;
                            }
                            else
                            {
                                LinhaVazia = false;
                            }
                        }
                    }

                }
                else
                {
                    CanaisPontos = Linha.Split(new string[] { "\t" }, StringSplitOptions.None);
                    for (int I = 0; I < GravadorFrequencia.Length; I++)
                    {
                        if (I < CanaisPontos.Length && CanaisPontos[I] !="")
                        {
                            // Channels with explicit times, or whose rate is unchanged, are copied
                            // cell by cell.
                            if (Frequencias[I].Calculado || Frequencias[I].NovaTaxa == Frequencias[I].Taxa)
                            {
                                GravadorFrequencia[I].WriteLine(CanaisPontos[I]);
                            }
                            else
                            {
                                if (CanaisPontos[I].ToLower().IndexOf("interval") > -1)
                                {
                                    // The interval is rewritten for the new rate as 1000 /
                                    // NovaTaxa ms, with three decimals and the file's separator;
                                    // for example, 250 Hz gives 4.000.
                                    float Valor = (1000f / Frequencias[I].NovaTaxa);
                                    Interval = Valor.ToString("##0.000");
                                    if (SeparadorSistema != Frequencias.SeparadorDecimal)
                                    {
                                        Interval = Interval.Replace(SeparadorSistema, Frequencias.SeparadorDecimal);
                                    }
                                    GravadorFrequencia[I].WriteLine("Interval: " + Interval + " ms");
                                }
                                else if (CanaisPontos[I].ToLower().IndexOf("time") > -1)
                                {
                                    GravadorFrequencia[I].WriteLine(CanaisPontos[I]);
                                    // Set to 1 so that the decrement below leaves 0 and the first
                                    // value after every Time cell is written.
                                    Auxiliar[I].Corrente = 1;
                                }
                                else
                                {
                                    // Trace with Constante 4: Corrente 0 writes, rises to 4 and
                                    // drops to 3. The next three values bring it to 2, 1 and 0
                                    // without writing, and the fifth writes again, so one value in
                                    // four is kept. When Constante is below 1, Corrente stays
                                    // below 1 and every value is kept.
                                    if (Auxiliar[I].Corrente < 1)
                                    {
                                        GravadorFrequencia[I].WriteLine(CanaisPontos[I]);
                                        Auxiliar[I].Corrente += Auxiliar[I].Constante;
                                    }
                                }
                                // Applies to interval, time and value cells alike, but not to
                                // empty cells.
                                Auxiliar[I].Corrente -= 1;
                            }
                        }
                    }
                }

                // Counts two extra characters per line for the line break.
                AtualProcentagem += (Linha.Length + 2);

                if (AtualProcentagem >= ProcentagemEmBytes)
                {
                    AtualizarProgressao(AtualProcentagem * Procentagem);
                    ProcentagemEmBytes += MinimoParaEscrever;
                }
            }

            // After the last line, every points writer and the open info or marks file are flushed
            // and closed, and the reader and equipment writer are released.
            for (int I = 0; I < GravadorFrequencia.Length; I++)
            {
                if (GravadorFrequencia[I] != null)
                {
                    GravadorFrequencia[I].Flush();
                    GravadorFrequencia[I].Close();
                    GravadorFrequencia[I].Dispose();
                    GravadorFrequencia[I] = null;
                }
            }

            if (Escritor != null)
            {
                Escritor.Flush();
                Escritor.Close();
                Escritor.Dispose();
                Escritor = null;
            }

            if (_Ler != null)
            {
                _Ler.Dispose();
                _Ler = null;
            }

            if (JsonEquipamento != null)
            {
                JsonEquipamento.Flush();
                JsonEquipamento.Dispose();
                JsonEquipamento = null;
            }
        }

        /// <summary>
        /// Returns false for a null channel or on any write error, including an empty Pontos, and
        /// true once all three files are written. Pontos is read as time-value pairs in the layout
        /// built by ProcessarSELLENO20.
        /// </summary>
        public static bool PrepararAquivoParaSalvar(DadosCanais Dados, bool Limpar)
        {
            System.IO.StreamWriter Gravador = null;
            int Auxiliar = 0;

            if (Dados == null)
            {
                return false;
            }

            if (Limpar)
            {
                UsoGeral.LimparArquivosTemporarios(false);
            }
            else
            {
                // Without Limpar, the new number is one past the highest number
                // UsoGeral.RetornarSomenteNumero finds among the paths of the existing points
                // files, so channel0 and channel3 give 4; an empty folder gives 0.
                string[] Arquivos = System.IO.Directory.GetFiles(UsoGeral.PastaTemporariaGravacaoCanais(false));
                for (int I = 0; I < Arquivos.Length; I++)
                {
                    int NumeroAux = (int)UsoGeral.RetornarSomenteNumero(Arquivos[I], true);
                    if (NumeroAux > Auxiliar)
                    {
                        Auxiliar = NumeroAux;
                    }
                }
                if (Arquivos.Length > 0)
                {
                    Auxiliar++;
                }
            }

            try
            {
                // The same number names the info, marks and points files, matching the layout
                // Salvar produces.
                Gravador = new System.IO.StreamWriter(UsoGeral.PastaTemporariaGravacaoInformacoesGerais(false) + "\\channel" + Auxiliar.ToString() + ".txt");
                Gravador.WriteLine("Title: " + Dados.Titulo);
                Gravador.WriteLine("Unit: " + Dados.Unidade);
                Gravador.WriteLine(Dados.OutrasInformacoes);
                Gravador.Dispose();
                Gravador = null;

                Gravador = new System.IO.StreamWriter(UsoGeral.PastaTemporariaGravacaoMarcacoes(false) + "\\channel" + Auxiliar.ToString() + ".txt");

                for (int I = 0; I < Dados.Marcacoes.Count; I++)
                {
                    if (I > 0)
                    {
                        Gravador.WriteLine();
                    }
                    Gravador.WriteLine("Time: " + Dados.Marcacoes[I].Tempo);
                    Gravador.WriteLine("Description: " + Dados.Marcacoes[I].Letra);
                }
                Gravador.Dispose();
                Gravador = null;

                Gravador = new System.IO.StreamWriter(UsoGeral.PastaTemporariaGravacaoCanais(false) + "\\channel" + Auxiliar.ToString() + ".txt");
                // Taxa is in Hz here, so 500 Hz is written back as a 2 ms interval.
                Gravador.WriteLine("Interval: " + (1f / Dados.Taxa * 1000f).ToString() + " ms");
               
                // Only the first time is written; the later times follow from the interval, and
                // each odd index of Pontos holds a value.
                Gravador.WriteLine("Time: " + Dados.Pontos[0].ToString("0.000")+" ms");
                
                for (int I = 1; I < Dados.Pontos.Count; I += 2)
                {
                    Gravador.WriteLine(Dados.Pontos[I].ToString("0.000"));
                }

                Gravador.Dispose();
                Gravador = null;
            }
            catch
            {
                // The writer that was open at the failure is disposed; files already written are
                // left in place.
                if (Gravador != null)
                {
                    Gravador.Dispose();
                }
                Gravador = null;
                return false;
            }

            return true;
        }
    }
}

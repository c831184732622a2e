using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using SELLENO.Classes_Config;
using SELLENO.Classes_Gerais;

namespace SELLENO.Classes_Salvar
{
    internal abstract class SalvarArquivo
    {
        #region Atributos
        /// <summary>
        /// Caminho do arquivo a ser salvo, este dado será automaticamente preenchido pela class SalvarDados 
        /// </summary>
        protected string _Caminho;

        /// <summary>
        /// Variável para ser possível fechar para liberar o arquivo
        /// </summary>
        protected System.IO.FileStream _Arquivo;

        /// <summary>
        /// Variável para ser possível fechar para liberar o arquivo
        /// </summary>
        protected System.IO.StreamWriter _Escrever;

        /// <summary>        
        /// Extenção usada pelo arquivo
        /// </summary>
        protected string _Ext;

        /// <summary>
        /// Titulo das colunas dos dados
        /// </summary>
        protected List<string> _Titulo;

        /// <summary>
        /// Complemento do nome usado pelo arquivo, ex .Gas gera o nome nomedoarquivoGas. Default vazio ""
        /// Se atribuido, também pode ser usado para gerenciar o arquivo arquivo
        /// </summary>
        protected string _ComplementoNome = "";

        /// <summary>
        /// Informa qual o tipo de comunicação que esta atualmente sendo trabalhado. O padrão é vazio.
        /// </summary>
        protected string _TipoComunicacao = "";
        #endregion

        #region Constructor
        internal SalvarArquivo()
        {
            _Ext = "";
        }

        internal SalvarArquivo(string caminho)
        {
            _Caminho=caminho;
            _Ext = "";
            _Titulo = new List<string>();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Extenção usada pelo arquivo
        /// </summary>
        public string Extensao
        {
            get
            {
                return _Ext;
            }
        }

        /// <summary>
        /// Retorna o complemento de nome usado pelo arquivo. Ex .gas gera o nome NomedoArquivogas
        /// </summary>
        public string ComplementoNome
        {
            get
            {
                return _ComplementoNome;
            }
        }

        /// <summary>
        /// Caminho completo que será usado pelo arquivo para salvar
        /// </summary>
        public string CaminhoCompleto
        {
            get
            {
                return _Caminho;
            }
        }

        /// <summary>
        /// Informa qual o tipo de comunicação que esta atualmente sendo trabalhado. O padrão é vazio.
        /// </summary>
        public string TipoComunicacao
        {
            get
            {
                return _TipoComunicacao;
            }
            set
            {
                if (value == null)
                    value = "";

                _TipoComunicacao = value.Trim();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Iniciar a escrita no arquivo, jogando para dentro as informações necessárias
        /// </summary>
        /// <param name="Arquivos"></param>
        /// <param name="Experimento"></param>
        /// <param name="InformacoesExtras">Informações extras que foram gravadas durante o experimento via atalhos</param>
        public abstract void Iniciar(ColecaoArquivos Arquivos, bool Experimento, string InformacoesExtras);

        /// <summary>
        /// Escrever no arquivo as informações pendentes
        /// </summary>
        /// <returns>Bytes escrito</returns>
        public abstract int Escrever();

        /// <summary>
        /// Inserir uma informação
        /// </summary>
        /// <param name="Texto"></param>
        /// <returns></returns>
        public abstract bool Inserir(string Texto);

        /// <summary>
        /// The writer is flushed and closed before the stream beneath it. Each step ignores errors
        /// so that the second still runs, and the fields are nulled so a repeated call does
        /// nothing.
        /// </summary>
        public virtual void Finalizar()
        {
            try
            {
                if (_Escrever != null)
                {
                    _Escrever.Flush();
                    _Escrever.Close();
                    _Escrever.Dispose();
                    _Escrever = null;
                }
            }
            catch { }

            try
            {
                if (_Arquivo != null)
                {
                    _Arquivo.Close();
                    _Arquivo.Dispose();
                    _Arquivo = null;
                }
            }
            catch { }
        }
        #endregion
    }

    internal class SalvarGases : SalvarArquivo
    {
        #region Atributos e classes
        /// <summary>
        /// Armazena o tempo atual.
        /// </summary>
        float _Tempo = 0;

        /// <summary>
        /// Armazena o intervelo de tempo.
        /// </summary>
        float _Interval = -1;

        /// <summary>
        /// Guarda o tempo anterior salvo
        /// </summary>
        float _TempoA = 0;

        /// <summary>
        /// Index do arquivo
        /// </summary>
        int _IndexArquivo = 0;

        /// <summary>
        /// Todas as sequencias
        /// </summary>
        List<cl_SequenciaDados> _Sequencias;

        /// <summary>
        /// Todas as marcaçõs também
        /// </summary>
        List<cl_Marcacoes> _Marcacoes;

        /// <summary>
        /// Informa que o arquivo só possui O2
        /// </summary>
        bool _SomenteO2 = false;

        cl_SequenciaDados _O2 = null;

        cl_SequenciaDados _CO2 = null;

        cl_SequenciaDados _Fluxo = null;

        cl_SequenciaDados _VO2 = null;

        cl_SequenciaDados _VCO2 = null;

        cl_SequenciaDados _RER = null;

        /// <summary>
        /// Estagio atual
        /// </summary>
        string _Estagio = "";

        /// <summary>
        /// Velocidade atual
        /// </summary>
        string _Velocidade = "";

        /// <summary>
        /// Inclinação atual
        /// </summary>
        string _Inclinacao = "";

        /// <summary>
        /// Massa do animal
        /// </summary>
        string _MassaAnimal = "";

        /// <summary>
        /// Armazena o tempo em segundos
        /// </summary>
        float _TempoS = -1;

        float _IntervalSegundos = 0;

        /// <summary>
        /// Index da marcação atual
        /// </summary>
        int _IndexMarcacao = -1;

        bool _RecalcularValores = true;

        bool _PrimeiraEscrita = false;

        private enum e_Dados
        {
            /// <summary>
            /// VO2
            /// </summary>
            VO2,

            /// <summary>
            /// VCO2
            /// </summary>
            VCO2,

            /// <summary>
            /// RER
            /// </summary>
            RER,

            /// <summary>
            /// Fluxo
            /// </summary>
            Fluxo,

            /// <summary>
            /// O2
            /// </summary>
            O2,

            /// <summary>
            /// CO2
            /// </summary>
            CO2,

            /// <summary>
            /// Não definido ainda
            /// </summary>
            Nao_Definido
        }

        /// <summary>
        /// Sequencia de dados
        /// </summary>
        private class cl_SequenciaDados
        {
            /// <summary>
            /// Tipo de dados armazenado nessa estrutura
            /// </summary>
            public e_Dados TipoDados = e_Dados.Nao_Definido;

            /// <summary>
            /// Valor lido
            /// </summary>
            public string Valor = "";

            /// <summary>
            /// Unidade desse dado
            /// </summary>
            public string Unidade = "";

            /// <summary>
            /// Gráfico usado pelo dado
            /// </summary>
            public int Grafico = 0;

            /// <summary>
            /// Canal usado pelo dado
            /// </summary>
            public int Canal = 0;

            /// <summary>
            /// Calculo molecular, caso exista
            /// </summary>
            public string Calculo = "";

            /// <summary>
            /// Título usado pelo dado
            /// </summary>
            public string Titulo;

            public cl_SequenciaDados()
            {
                TipoDados = e_Dados.Nao_Definido;
                Unidade = "";
                Calculo = "";
                Valor = "";
            }
        }

        private class cl_Marcacoes
        {
            public cl_Marcacoes()
            {
                Marcacao = "";
                Time = 0; ;
                Velocidade = "";
                Inclinacao = "";

                TempoSegundos = "";
            }

            public string Marcacao;
            public long Time;
            public string Velocidade;
            public string Inclinacao;
            public string TempoSegundos;
        }
        #endregion

        #region Constructor
        public SalvarGases()
        {
            _Ext = ".txt";
            _ComplementoNome = " Gas";
        }

        public SalvarGases(string Caminho)
            : base(Caminho + " Gas.txt")
        {
            _Ext = ".txt";
            _ComplementoNome = " Gas";
        }
        #endregion

        #region Methods
        public override void Iniciar(ColecaoArquivos Arquivos, bool Experimento, string InformacoesExtras)
        {
            string Texto;
            string[] tvCada;
            StreamReader SR;
            bool Achou;

            int tipo = 1; //Porta serial

            // The state of any previous recording is cleared so that a reused instance starts from
            // the first marking and writes its first row right away.
            _IndexMarcacao = -1;

            _O2 = null;
            _CO2 = null;
            _VO2 = null;
            _VCO2 = null;
            _RER = null;
            _Fluxo = null;
            _TempoS = -1;

            _Velocidade = _Inclinacao = _Estagio = "";
            _MassaAnimal = "";

            _PrimeiraEscrita = true;

            #region Limpar variaveis
            if (_Sequencias != null)
            {
                _Sequencias.Clear();
                _Sequencias = null;
            }

            if (_Marcacoes != null)
            {
                _Marcacoes.Clear();
                _Marcacoes = null;
            }

            _Marcacoes = new List<cl_Marcacoes>();
            _Sequencias = new List<cl_SequenciaDados>();

            // FileMode.Create truncates any existing file at this path. The writer is open from
            // here on, so an exception later in Iniciar leaves it open until Finalizar.
            _Arquivo = new System.IO.FileStream(_Caminho, System.IO.FileMode.Create);
            _Escrever = new StreamWriter(_Arquivo);

            #endregion


            /* Verificar configurações de plotagem, para saber qual informação é o O2, o CO2 e o Fluxo. A opção de busca aqui é
             * pelos nomes, quando o formato do CO2 e do O2 forem iguais, pois pode ser divido de percentual ou Torr. */
            ColecaoPlotagem ColCommPlot = new ColecaoPlotagem();
            ColCommPlot.Carregar(UsoGeral.RetornarPastaConfiguracoes());

            ColecaoInterface ColComm = new ColecaoInterface();
            ColComm.Carregar(UsoGeral.RetornarPastaConfiguracoes());

            // Only the first plot entry is examined, because of the unconditional break below. It
            // sets the communication type from the first interface whose port matches its origin.
            for (int cont = 0; cont < ColCommPlot.Count; cont++)
            {
                for (int contCom = 0; contCom < ColComm.Count; contCom++)
                {
                    if (ColCommPlot[cont].Origem.ToLower() == ColComm[contCom].Porta.ToLower())
                    {
                        tipo = (int)UsoGeral.RetornarSomenteNumero(ColComm[contCom].Comunicacao, false);
                        _RecalcularValores = tipo < 5;
                        break;
                    }
                }
                break;
            }
            ColComm = null;

            //Preencher as informações
            for (int cont = 0; cont < ColCommPlot.Count; cont++)
            {
                if (ColCommPlot[cont].Canal == "")
                    break;

                cl_SequenciaDados A = new cl_SequenciaDados();
                _Sequencias.Add(A);

                A.Unidade = ColCommPlot[cont].Unidade;
                A.Grafico = ColCommPlot[cont].Grafico;
                // A channel that is not numeric throws FormatException. The first entry with an
                // empty channel ends the list.
                A.Canal = int.Parse(ColCommPlot[cont].Canal);
                A.Calculo = ColCommPlot[cont].Calculo;

                if (ColCommPlot[cont].Canal == "1")
                {
                    A.TipoDados = e_Dados.O2;
                    _O2 = A;
                }
                else if (ColCommPlot[cont].Canal == "2")
                {
                    A.TipoDados = e_Dados.Fluxo;
                    _Fluxo = A;
                }
                else if (ColCommPlot[cont].Canal == "3")
                {
                    // When the communication type is 5 or more, channel 3 carries VO2 instead of
                    // CO2.
                    if (_RecalcularValores)
                    {
                        A.TipoDados = e_Dados.CO2;
                        _CO2 = A;
                    }
                    else
                    {
                        A.TipoDados = e_Dados.VO2;
                        _VO2 = A;
                    }
                }
                else if (ColCommPlot[cont].Canal == "4")
                {
                    A.TipoDados = e_Dados.CO2;
                    _CO2 = A;
                }
                else if (ColCommPlot[cont].Canal == "5")
                {
                    A.TipoDados = e_Dados.VCO2;
                    _VCO2 = A;
                }
                else if (ColCommPlot[cont].Canal == "6")
                {
                    A.TipoDados = e_Dados.RER;
                    _RER = A;
                }
            }

            //Definir o que cada informação é...
            for (int cont = 0; cont < _Sequencias.Count; cont++)
            {
                // Channels not fixed above are identified by their calculation: Canal minus 100
                // names the graph of the source series. calculo8 on CO2 gives VCO2, calculo9 gives
                // RER, and calculo8 on O2 gives VO2.
                if (_Sequencias[cont].TipoDados == e_Dados.Nao_Definido)
                {
                    for (int cont2 = 0; cont2 < _Sequencias.Count; cont2++)
                    {
                        if ((_Sequencias[cont].Canal - 100) == _Sequencias[cont2].Grafico)
                        {
                            if (_Sequencias[cont2].TipoDados == e_Dados.CO2)
                            {
                                if (_Sequencias[cont].Calculo == "calculo8")
                                {
                                    _Sequencias[cont].TipoDados = e_Dados.VCO2;
                                    _VCO2 = _Sequencias[cont];
                                }
                                else if (_Sequencias[cont].Calculo == "calculo9")
                                {
                                    _Sequencias[cont].TipoDados = e_Dados.RER;
                                    _RER = _Sequencias[cont];
                                }
                            }
                            else if (_Sequencias[cont2].TipoDados == e_Dados.O2)
                            {
                                if (_Sequencias[cont].Calculo == "calculo8")
                                {
                                    _Sequencias[cont].TipoDados = e_Dados.VO2;
                                    _VO2 = _Sequencias[cont];
                                }
                            }
                        }
                    }
                }
            }

            ColCommPlot.Clear();
            ColCommPlot = null;

            //Ler os arquivos
            string Pasta = UsoGeral.PastaTemporariaGravacaoMarcacoes(Experimento);
            Pasta += "\\channel0.txt";

            if (File.Exists(Pasta))
            {
                SR = new StreamReader(Pasta);
                cl_Marcacoes Marcacao = null;
                while (!SR.EndOfStream)
                {
                    Texto = SR.ReadLine().ToLower();

                    // Each "time:" line starts a new marking. A description before any time line
                    // is ignored.
                    if (Texto.StartsWith("time:"))
                    {
                        Marcacao = new cl_Marcacoes();

                        Texto = Texto.Replace("time:", "").Replace("ms", "").Trim();

                        // A time that is not numeric leaves the marking at 0 ms, so it takes
                        // effect at the start of the recording.
                        if (UsoGeral.ENumero(Texto, false))
                            Marcacao.Time = long.Parse(Texto);

                        _Marcacoes.Add(Marcacao);
                    }
                    else if (Texto.StartsWith("description:") && Marcacao != null)
                    {
                        Texto = Texto.Replace("description:", "").Trim();

                        // This expects "velocidade <v> - inclinação <i>" after lowercasing. When
                        // fewer or more than two parts are present, both values stay empty, and
                        // each value is kept only if numeric.
                        if (Texto.IndexOf("velocidade") == 0 && Texto.IndexOf("inclinação") > 0)
                        {
                            Texto = Texto.Replace("velocidade", "").Replace("inclinação", "");
                            string[] Tv = Texto.Split(new string[] { " - " }, StringSplitOptions.RemoveEmptyEntries);

                            if (Tv.Length == 2)
                            {
                                if (UsoGeral.ENumero(Tv[0], true))
                                    Marcacao.Velocidade = Tv[0].Trim();

                                if (UsoGeral.ENumero(Tv[1], true))
                                    Marcacao.Inclinacao = Tv[1].Trim();
                            }
                        }
                        else if (Texto.IndexOf("filtro") > -1)
                        {
                            Marcacao.Marcacao = "FILTRO";
                        }
                    }
                }

                SR.Dispose();
                SR = null;
            }



            // Only the first "mass:" line across the general-information files is used. File order
            // is whatever Directory.GetFiles returns.
            tvCada = System.IO.Directory.GetFiles(UsoGeral.PastaTemporariaGravacaoInformacoesGerais(Experimento), "*.txt");
            Achou = false;

            for (int cont = 0; cont < tvCada.Length; cont++)
            {
                SR = new StreamReader(tvCada[cont]);

                while (!SR.EndOfStream)
                {
                    Texto = SR.ReadLine();
                    if (Texto.ToLower().StartsWith("mass:"))
                    {
                        _MassaAnimal = Texto.ToLower().Replace("mass:", "").Trim();
                        Achou = true;
                        break;
                    }
                }

                SR.Dispose();
                SR = null;

                if (Achou)
                    break;
            }

            PrepararMarcacoes();

            CriarCabecalho(InformacoesExtras);

            //Resetar o index do arquivo
            _IndexArquivo = 0;
        }

        /// <summary>
        /// Ajustar as marcações, em nomes certinho e de acordo com a velocidade
        /// </summary>
        private void PrepararMarcacoes()
        {
            int Cont = 1;
            float Velocidade = 0;
            float VelocidadeA = 0;
            long Tempoi = 0;
            bool IniciouBasal = false;
            long TempoAnt = 0;

            for (int cont = 0; cont < _Marcacoes.Count; cont++)
            {
                // Markings already named (FILTRO) keep their label and do not change the speed
                // tracking.
                if (_Marcacoes[cont].Marcacao == "")
                {
                    // A speed that is not numeric leaves the previous value in place, so the
                    // marking is compared as if the speed had not changed and gets no label.
                    if (UsoGeral.ENumero(_Marcacoes[cont].Velocidade, true))
                        Velocidade = float.Parse(_Marcacoes[cont].Velocidade.Trim());

                    // Only zero-speed markings before the first stage count as BASAL. The first
                    // one is kept and later ones are removed, so the index steps back to avoid
                    // skipping an entry.
                    if (Velocidade == 0 && Cont == 1)
                    {
                        if (!IniciouBasal)
                        {
                            _Marcacoes[cont].Marcacao = "BASAL";
                            _Marcacoes[cont].TempoSegundos = "0";
                            TempoAnt = _Marcacoes[cont].Time;
                        }
                        else
                        {
                            _Marcacoes.RemoveAt(cont);
                            cont--;
                            continue;
                        }

                        IniciouBasal = true;
                    }
                    else if (Velocidade > VelocidadeA)
                    {
                        _Marcacoes[cont].Marcacao = Cont.ToString();
                        // The stage time is the whole number of seconds, rounded up, since the
                        // BASAL marking. For example, 61,200 ms minus 1,000 ms is 60.2 s, which
                        // gives 61.
                        Tempoi = (long)Math.Ceiling((double)((_Marcacoes[cont].Time - TempoAnt) / 1000f));
                        _Marcacoes[cont].TempoSegundos = Tempoi.ToString();
                        Cont++;
                    }
                    else if (Velocidade < VelocidadeA)
                    {
                        _Marcacoes[cont].Marcacao = "Recuperação";
                        Tempoi = (long)Math.Ceiling((double)((_Marcacoes[cont].Time - TempoAnt) / 1000f));
                        _Marcacoes[cont].TempoSegundos = Tempoi.ToString();
                    }

                    // The previous speed is updated only for unnamed markings, including those
                    // whose speed did not change.
                    VelocidadeA = Velocidade;
                }
            }
        }

        /// <summary>
        /// Criar o cabeçalho do arquivo
        /// </summary>
        /// <param name="InformacoesExtras"></param>
        private void CriarCabecalho(string InformacoesExtras)
        {
            StringBuilder Texto = new StringBuilder();

            // Extra information goes above the mass line as is, and only when it is not blank.
            if (InformacoesExtras != null && InformacoesExtras.Trim() != "")
            {
                _Escrever.WriteLine(InformacoesExtras);
            }

            //Gravar a massa
            _Escrever.Write("Massa:\t");
            _Escrever.Write(_MassaAnimal);
            _Escrever.WriteLine();
            _Escrever.WriteLine();

            //Escrever as marcações
            _Escrever.WriteLine("time\tTempo\tEstágio\tVelocidade\tInclinação");
            _Escrever.WriteLine("ms\ts\t\tm/min\tº");

            for (int cont = 0; cont < _Marcacoes.Count; cont++)
            {
                _Escrever.Write(_Marcacoes[cont].Time.ToString());
                _Escrever.Write("\t");
                _Escrever.Write(_Marcacoes[cont].TempoSegundos);
                _Escrever.Write("\t");
                _Escrever.Write(_Marcacoes[cont].Marcacao);
                _Escrever.Write("\t");
                _Escrever.Write(_Marcacoes[cont].Velocidade);
                _Escrever.Write("\t");
                _Escrever.WriteLine(_Marcacoes[cont].Inclinacao);
            }

            //Pular linha
            _Escrever.WriteLine();
            _Escrever.WriteLine();


            //Escrever o titulo
            if (_VCO2 != null && _CO2 != null)
                Texto.Append("Time").Append("\tTempo").Append("\tEstágio").Append("\tVelocidade").Append("\tInclinação").Append("\tO2").Append("\tVO2").Append("\tCO2").Append("\tVCO2").Append("\tFluxo").Append("\tRER");
            else
                Texto.Append("Time").Append("\tTempo").Append("\tEstágio").Append("\tVelocidade").Append("\tInclinação").Append("\tO2").Append("\tVO2").Append("\tFluxo");


            _Escrever.WriteLine(Texto.ToString());

            // Escrever as unidades
            Texto = new StringBuilder();
            Texto.Append("ms\t");
            Texto.Append("s\t");
            Texto.Append("\t");
            Texto.Append("m/min\t");
            Texto.Append("º\t");
            // O2, VO2 and Fluxo must have been found in the configuration, or this throws
            // NullReferenceException. RER must also exist when CO2 and VCO2 do.
            Texto.Append(_O2.Unidade).Append("\t").Append(_VO2.Unidade).Append("\t");

            if (_CO2 != null && _VCO2 != null)
            {
                Texto.Append(_CO2.Unidade).Append("\t").Append(_VCO2.Unidade).Append("\t");
                Texto.Append(_Fluxo.Unidade).Append("\t").Append(_RER.Unidade);
            }
            else
            {
                Texto.Append(_Fluxo.Unidade);
            }

            _Escrever.WriteLine(Texto.ToString());
        }

        public override int Escrever()
        {
            StringBuilder Texto = new StringBuilder();

            // This locks the instance so that Escrever does not interleave with other code that
            // locks the same object. Inserir takes no lock.
            lock (this)
            {
                string Tem = "";

                #region Verificar estagio/velocidade/inclinação
                // At most one marking is consumed per call, even if several have already passed. A
                // burst of markings therefore catches up one row at a time, and the stage columns
                // lag until it does.
                if (_IndexMarcacao + 1 < _Marcacoes.Count && _Marcacoes[_IndexMarcacao + 1].Time <= _Tempo)
                {
                    _IndexMarcacao++;
                    _Estagio = _Marcacoes[_IndexMarcacao].Marcacao;
                    _Velocidade = _Marcacoes[_IndexMarcacao].Velocidade;
                    _Inclinacao = _Marcacoes[_IndexMarcacao].Inclinacao;

                    //Definir a contagem do tempo em segundos, caso seja necessario
                    if (_TempoS < 0 && _Marcacoes[_IndexMarcacao].TempoSegundos != "")
                    {
                        _TempoS = 0;
                    }
                }
                #endregion

                if (_TempoS >= 0)
                    Tem = _TempoS.ToString();

                Texto.Append(_Tempo.ToString("0.000"));
                Texto.Append("\t");
                Texto.Append(Tem);
                Texto.Append("\t");
                Texto.Append(_Estagio);
                Texto.Append("\t");
                Texto.Append(_Velocidade);
                Texto.Append("\t");
                Texto.Append(_Inclinacao);
                Texto.Append("\t");
                Texto.Append(_O2.Valor);
                Texto.Append("\t");
                Texto.Append(_VO2.Valor);
                Texto.Append("\t");

                // The CO2 and VCO2 columns are added when CO2 is configured, but the header adds
                // them only when both CO2 and VCO2 exist. _VCO2 must therefore be set whenever
                // _CO2 is, or the row throws or misaligns with the header.
                if (_CO2 != null)
                {
                    Texto.Append(_CO2.Valor);
                    Texto.Append("\t");
                    Texto.Append(_VCO2.Valor);
                    Texto.Append("\t");
                }

                Texto.Append(_Fluxo.Valor);

                if (_RER != null)
                {
                    Texto.Append("\t");
                    Texto.Append(_RER.Valor);
                }

                #region Salvar no final, baseado no tempo

                // A row reaches the file only when the clock has advanced at least 1000 ms since
                // the last written row, or on the first call after Iniciar. With an interval that
                // does not add up to 1000 exactly (for example 300 ms: 0, 300, 600, 900, 1200),
                // the first time at or past 1000 ms is written. Rows built in between are
                // discarded, and their values are still cleared below.
                if (_Tempo - _TempoA >= 1000 || _PrimeiraEscrita)
                {
                    _Escrever.WriteLine(Texto.ToString());
                    _TempoA = _Tempo;
                    _PrimeiraEscrita = false;

                    if (_TempoS >= 0)
                        _TempoS++;
                }
                #endregion

                int cont;
                #region Resetar variaveis
                for (cont = 0; cont < _Sequencias.Count; cont++)
                {
                    _Sequencias[cont].Valor = "";
                }
                // The clock advances by one interval per call whether or not a row was written.
                // With _Interval still -1, the clock runs backwards.
                _Tempo += _Interval;
                _IndexArquivo = 0;
                #endregion

            }

            return Texto.Length;
        }

        public override bool Inserir(string Texto)
        {
            //String de configurações finais do arquivo
            if (Texto.ToLower().StartsWith("interval:"))
            {
                // Only the first "interval:" line after construction is used. _Interval is never
                // reset to -1, including by Iniciar, so a second recording on the same instance
                // keeps the first interval.
                if (_Interval == -1)
                {
                    _Interval = float.Parse(Texto.ToLower().Replace("interval:", "").Replace("ms", "").Trim());
                    _IntervalSegundos = _Interval / 1000;

                    // The seconds counter starts one interval below zero so that it stays
                    // negative, and the Tempo column stays blank, until a marking with
                    // TempoSegundos sets it to 0. For example, a 1000 ms interval gives -1.
                    _TempoS = _IntervalSegundos * -1;
                }

                return false;
            }

            //Configuração de tempo
            if (Texto.ToLower().StartsWith("time:"))
            {
                // "time:" sets the clock directly, overriding the value that Escrever keeps
                // advancing by _Interval. Text that is not a number throws FormatException.
                _Tempo = float.Parse(Texto.ToLower().Replace("time:", "").Replace("ms", "").Trim());
                return false;
            }

            // Values are taken in arrival order and matched by position to _Sequencias, which
            // follows the order of the plot configuration. More values per cycle than configured
            // channels throws ArgumentOutOfRangeException. Escrever resets the position to 0.
            _Sequencias[_IndexArquivo].Valor = Texto;
            _IndexArquivo++;

            return true;
        }

        public static bool PodeSalvarFormato()
        {
            ColecaoInterface ColComm = new ColecaoInterface();
            ColComm.Carregar(UsoGeral.RetornarPastaConfiguracoes());

            bool Analisador = ColComm.Count > 0;

            for (int cont = 0; cont < ColComm.Count; cont++)
            {
                // This returns true only when at least one interface exists and every configured
                // model is one of the three listed.
                Analisador &= ColComm[cont].Modelo.ToLower() == "gas03o2" ||
                              ColComm[cont].Modelo.ToLower() == "gas02o2" ||
                              ColComm[cont].Modelo.ToLower() == "gas06o2";
            }

            return Analisador;
        }
        #endregion
    }
}

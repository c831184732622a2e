/*
 * Holds one chart's filter settings: low-pass, high-pass, band-pass and band-stop, each with an
 * on/off flag and cutoff values shown in Hz, plus a moving average with a point count. Values
 * travel to and from an XML table through CriarTabelaXML, Salvar and Carregar. Cutoffs are stored
 * as whole hundredths in integer columns and divided back by 100 on load. Clone and CopyTo copy
 * all settings, and Comparar tests them for equality. VersaoArquivo and CompararVersao check the
 * version of the settings file on disk against Versao.
 */
using System;
using SELLENO.XML;
using SELLENO.Classes_Gerais;

namespace SELLENO.Classes_Config
{
    class DadosFiltro
    {
        /// <summary>
        /// File name without extension; VersaoArquivo builds the path as the configuration folder
        /// plus this name plus ".xml", and also uses it as the table name.
        /// </summary>
        public const string NomeArquivo = "filtros";
        /// <summary>
        /// Table version passed to CriarTabela and compared with the file's version by
        /// CompararVersao.
        /// </summary>
        public const int Versao = 2;

        private bool _PassaBaixa = false;
        private bool _PassaAlta = false;
        /// <summary>
        /// The cutoff values are kept even while their flag is off, so turning a filter back on
        /// restores the last value.
        /// </summary>
        private float _ValorPB;
        private float _ValorPA;
        private bool _PassaFaixa = false;
        private bool _CortaFaixa = false;
        private float _ValorPFHigh;
        private float _ValorPFLow;
        private float _ValorCFHigh;
        private float _ValorCFLow;
        private bool _Media = false;
        private int _PontosMedia = 0;

        public DadosFiltro()
        {
            ValoresPadroes();
        }
        /// <summary>
        /// This overload does not set the average settings, so Media stays false and PontosMedia
        /// stays 0 from the field initializers, not the 5 that ValoresPadroes gives.
        /// </summary>
        public DadosFiltro(bool PassaBaixa, float ValorPB, bool PassaAlta, float ValorPA, bool PassaFaixa,
            float ValorPFHigh, float ValorPFLow, bool CortaFaixa, float ValorCFHigh, float ValorCFLow)
        {
            _PassaBaixa = PassaBaixa;
            _ValorPB = ValorPB;
            _PassaAlta = PassaAlta;
            _ValorPA = ValorPA;
            _PassaFaixa = PassaFaixa;
            _ValorPFHigh = ValorPFHigh;
            _ValorPFLow = ValorPFLow;
            _CortaFaixa = CortaFaixa;
            _ValorCFHigh = ValorCFHigh;
            _ValorCFLow = ValorCFLow;
        }

        public bool PassaBaixa { get { return _PassaBaixa; } set { _PassaBaixa = value; } }
        public bool PassaAlta { get { return _PassaAlta; } set { _PassaAlta = value; } }
        public float ValorPB { get { return _ValorPB; } set { _ValorPB = value; } }
        public float ValorPA { get { return _ValorPA; } set { _ValorPA = value; } }
        public bool PassaFaixa { get { return _PassaFaixa; } set { _PassaFaixa = value; } }
        public bool CortaFaixa { get { return _CortaFaixa; } set { _CortaFaixa = value; } }
        public float ValorPassaFaixaHigh { get { return _ValorPFHigh; } set { _ValorPFHigh = value; } }
        public float ValorPassaFaixaLow { get { return _ValorPFLow; } set { _ValorPFLow = value; } }
        public float ValorCortaFaixaHigh { get { return _ValorCFHigh; } set { _ValorCFHigh = value; } }
        public float ValorCortaFaixaLow { get { return _ValorCFLow; } set { _ValorCFLow = value; } }
        public bool AtivarFiltro
        {
            // True when any of the five filters is on; TemFiltroSelecionado returns the same
            // expression.
            get { return (_PassaAlta || _PassaBaixa || _PassaFaixa || _CortaFaixa || _Media); }
        }
        public bool Media
        {
            get
            {
                return _Media;
            }
            set
            {
                _Media = value;
            }
        }
        public int PontosMedia
        {
            get
            {
                return _PontosMedia;
            }
            set
            {
                _PontosMedia = value;
            }
        }

        /// <summary>
        /// Turns every filter off and resets the values, for example low-pass 40, high-pass 20, and
        /// band limits 70 high and 50 low.
        /// </summary>
        public void ValoresPadroes()
        {
            _PassaBaixa = _PassaAlta = _PassaFaixa = _CortaFaixa = _Media = false;
            _ValorPB = 40f;
            _ValorPA = 20f;
            _ValorPFHigh = _ValorCFHigh = 70f;
            _ValorPFLow = _ValorCFLow = 50f;
            _PontosMedia = 5;
        }

        /// <summary>
        /// Builds a summary of only the enabled filters, joined by " - ", with two decimals in the
        /// current culture. With low-pass 40 and average 5 on, the result is "PB:40.00Hz - MD:5"
        /// ("40,00" under a comma-decimal culture). With nothing on, it is "".
        /// </summary>
        public override string ToString()
        {
            string Retorno = "";

            if (_PassaBaixa) Retorno += "PB:" + _ValorPB.ToString("#,##0.00") + "Hz";
            if (_PassaAlta)
            {
                if (Retorno != "") Retorno += " - ";
                Retorno += "PA:" + _ValorPA.ToString("#,##0.00") + "Hz";
            }
            if (_PassaFaixa)
            {
                if (Retorno != "") Retorno += " - ";
                Retorno += "PF:" + _ValorPFHigh.ToString("#,##0.00") + "Hz - " + _ValorPFLow.ToString("#,##0.00") + "Hz";
            }
            if (_CortaFaixa)
            {
                if (Retorno != "") Retorno += " - ";
                Retorno += "CF:" + _ValorCFHigh.ToString("#,##0.00") + "Hz - " + _ValorCFLow.ToString("#,##0.00") + "Hz";
            }
            if (_Media)
            {
                if (Retorno != "") Retorno += " - ";
                Retorno += "MD:" + _PontosMedia.ToString();
            }


            return Retorno;
        }

        /// <summary>
        /// Declares the columns in the same order that Salvar passes its values. Cutoff columns are
        /// integers because Salvar scales the float values by 100.
        /// </summary>
        public static void CriarTabelaXML(ref EscreverXMLBase Arquivo, string NomeTabela)
        {
            EscreverXMLBase.Colunas Colunas = new EscreverXMLBase.Colunas();
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("grafico", typeof(int)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("pb", typeof(bool)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("valorpb", typeof(int)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("pa", typeof(bool)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("valorpa", typeof(int)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("pf", typeof(bool)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("valorpfh", typeof(int)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("valorpfl", typeof(int)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("cf", typeof(bool)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("valorcfh", typeof(int)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("valorcfl", typeof(int)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("media", typeof(bool)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("pontosmedia", typeof(int)));
            Arquivo.CriarTabela(NomeTabela, DadosFiltro.Versao, Colunas);
        }

        /// <summary>
        /// Nothing is written when no table is selected in Arquivo. Each cutoff is multiplied by
        /// 100, so 40.5 Hz is passed as 4050. The chart number goes in the first column.
        /// </summary>
        public void Salvar(SELLENO.XML.EscreverXMLBase Arquivo, int Grafico)
        {
            if (Arquivo.Tabela != null)
                Arquivo.Adicionar(Grafico,_PassaBaixa,_ValorPB * 100, _PassaAlta,
                    _ValorPA * 100, _PassaFaixa, _ValorPFHigh * 100, _ValorPFLow * 100,
                    _CortaFaixa, _ValorCFHigh * 100, _ValorCFLow * 100, _Media, _PontosMedia);
        }

        /// <summary>
        /// Reads only the columns that exist and hold a value, so a field whose column is missing
        /// or null keeps its current value. The grafico column is not read here.
        /// </summary>
        public void Carregar(SELLENO.XML.EscreverXMLBase XML) 
        {
            object Valor;
            if (XML.ExisteColuna("pb"))
            {
                Valor = XML.Retornar("pb");
                if (Valor != null)
                    _PassaBaixa = Convert.ToBoolean(Valor);
            }

            // Stored hundredths are divided by 100 on load, so 4050 becomes 40.5.
            if (XML.ExisteColuna("valorpb"))
            {
                Valor = XML.Retornar("valorpb");
                if (Valor != null)
                    _ValorPB = Convert.ToSingle(Valor) / 100;
            }

            if (XML.ExisteColuna("pa"))
            {
                Valor = XML.Retornar("pa");
                if (Valor != null)
                    _PassaAlta = Convert.ToBoolean(Valor);
            }

            if (XML.ExisteColuna("valorpa"))
            {
                Valor = XML.Retornar("valorpa");
                if (Valor != null)
                    _ValorPA = Convert.ToSingle(Valor) / 100;
            }

            if (XML.ExisteColuna("pf"))
            {
                Valor = XML.Retornar("pf");
                if (Valor != null)
                    _PassaFaixa = Convert.ToBoolean(Valor);
            }

            if (XML.ExisteColuna("valorpfh"))
            {
                Valor = XML.Retornar("valorpfh");
                if (Valor != null)
                    _ValorPFHigh = Convert.ToSingle(Valor) / 100;
            }

            if (XML.ExisteColuna("valorpfl"))
            {
                Valor = XML.Retornar("valorpfl");
                if (Valor != null)
                    _ValorPFLow = Convert.ToSingle(Valor) / 100;
            }

            if (XML.ExisteColuna("cf"))
            {
                Valor = XML.Retornar("cf");
                if (Valor != null)
                    _CortaFaixa = Convert.ToBoolean(Valor);
            }

            if (XML.ExisteColuna("valorcfh"))
            {
                Valor = XML.Retornar("valorcfh");
                if (Valor != null)
                    _ValorCFHigh = Convert.ToSingle(Valor) / 100;
            }

            if (XML.ExisteColuna("valorcfl"))
            {
                Valor = XML.Retornar("valorcfl");
                if (Valor != null)
                    _ValorCFLow = Convert.ToSingle(Valor) / 100;
            }

            if (XML.ExisteColuna("media"))
            {
                Valor = XML.Retornar("media");
                if (Valor != null)
                    _Media = Convert.ToBoolean(Valor);
            }

            // The point count is stored as is, without the hundredths scaling.
            if (XML.ExisteColuna("pontosmedia"))
            {
                Valor = XML.Retornar("pontosmedia");
                if (Valor != null)
                    _PontosMedia = Convert.ToInt32(Valor);
            }


        }

        /// <summary>
        /// Starts from the defaults of the parameterless constructor, then CopyTo overwrites every
        /// setting.
        /// </summary>
        public virtual DadosFiltro Clone()
        {
            DadosFiltro Retornar = new DadosFiltro();
            CopyTo(Retornar);
            return Retornar;
        }

        /// <summary>
        /// Copies all twelve settings through the destination's properties, so Destino must be
        /// non-null.
        /// </summary>
        public virtual void CopyTo(DadosFiltro Destino)
        {
            Destino.PassaBaixa = _PassaBaixa;
            Destino.ValorPB = _ValorPB;
            Destino.PassaAlta = _PassaAlta;
            Destino.ValorPA = _ValorPA;
            Destino.PassaFaixa = _PassaFaixa;
            Destino.ValorPassaFaixaHigh = _ValorPFHigh;
            Destino.ValorPassaFaixaLow = _ValorPFLow;
            Destino.CortaFaixa = _CortaFaixa;
            Destino.ValorCortaFaixaHigh = _ValorCFHigh;
            Destino.ValorCortaFaixaLow = _ValorCFLow;
            Destino.Media = _Media;
            Destino.PontosMedia = _PontosMedia;

        }

        /// <summary>
        /// Both arguments must be non-null. Floats are compared exactly, so 40.0 and 40.001 count
        /// as different settings.
        /// </summary>
        public static bool Comparar(DadosFiltro Filtro1, DadosFiltro Filtro2)
        {
            bool Retorno = true;
            Retorno &= Filtro1.CortaFaixa == Filtro2.CortaFaixa;
            Retorno &= Filtro1.PassaAlta == Filtro2.PassaAlta;
            Retorno &= Filtro1.PassaBaixa == Filtro2.PassaBaixa;
            Retorno &= Filtro1.PassaFaixa == Filtro2.PassaFaixa;
            Retorno &= Filtro1.ValorCortaFaixaHigh == Filtro2.ValorCortaFaixaHigh;
            Retorno &= Filtro1.ValorCortaFaixaLow == Filtro2.ValorCortaFaixaLow;
            Retorno &= Filtro1.ValorPA == Filtro2.ValorPA;
            Retorno &= Filtro1.ValorPassaFaixaHigh == Filtro2.ValorPassaFaixaHigh;
            Retorno &= Filtro1.ValorPassaFaixaLow == Filtro2.ValorPassaFaixaLow;
            Retorno &= Filtro1.ValorPB == Filtro2.ValorPB;
            Retorno &= Filtro1.Media == Filtro2.Media;
            Retorno &= Filtro1.PontosMedia == Filtro2.PontosMedia;

            return Retorno;
        }

        /// <summary>
        /// Same test as AtivarFiltro.
        /// </summary>
        public bool TemFiltroSelecionado()
        {
            return _CortaFaixa || _PassaAlta || _PassaBaixa || _PassaFaixa || _Media;
        }

        /// <summary>
        /// Returns Versao when the file does not exist or cannot be read, so a missing or
        /// unreadable file counts as current.
        /// </summary>
        public static float VersaoArquivo()
        {
            float Valor = Versao;
            if (System.IO.File.Exists(UsoGeral.RetornarPastaConfiguracoes() + NomeArquivo + ".xml"))
            {
                SELLENO.XML.EscreverXMLBase arquivo = null;

                try
                {
                    arquivo = new SELLENO.XML.EscreverXMLBase();

                    arquivo.SetPath(UsoGeral.RetornarPastaConfiguracoes() + NomeArquivo + ".xml");
                    arquivo.Tabela = NomeArquivo;
                    // float.Parse uses the current culture, and a failed parse drops to the catch
                    // while Valor keeps Versao.
                    Valor = float.Parse(arquivo.Versao);

                }
                catch { }

                // The file is closed whenever the reader was created, including after a failure
                // inside the try.
                if (arquivo != null)
                {
                    arquivo.Fechar();
                    arquivo = null;
                }


            }
            return Valor;
        }

        /// <summary>
        /// True when the file's version is 2, and also when there is no file at all.
        /// </summary>
        public static bool CompararVersao()
        {
            return (VersaoArquivo() == DadosFiltro.Versao);
        }
    }
}

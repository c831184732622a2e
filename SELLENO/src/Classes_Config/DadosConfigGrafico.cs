/*
 * Holds the display settings for one chart and moves them between three places: a CurveControl
 * through SetToGraphic, an XML table through CriarTabelaXML, Salvar and Carregar, and callers that
 * pick one of the thirteen colours by an e_Propriedades value through SetarPropriedades and
 * GetPropriedade. A new instance starts from ResetarDefault, and Carregar then overwrites only the
 * settings whose columns exist and hold a value, so older files keep the defaults for anything
 * they lack. Colours are stored as tab-separated ARGB text, and the zoom and frequency numbers as
 * their value times 100. VersaoArquivo and CompararVersao compare the version stored in the saved
 * file with Versao.
 */
namespace SELLENO.Classes_Config
{
    using System;
    using System.IO;
    using System.Drawing;
    using System.Windows.Forms;
    
    using SELLENO;
    using SELLENO.Classes_Gerais;
    using SELLENO.XML;

    using XNAPlot;

    /// <summary>
    /// A plain mutable holder: each setting has a private field and a get/set property, and no
    /// property checks ranges, so any value the caller passes is stored as given.
    /// </summary>
    class DadosConfigGrafico
    {
        /// <summary>
        /// Base name of the settings file; VersaoArquivo puts the configuration folder from
        /// UsoGeral in front of it and .xml after it.
        /// </summary>
        public const String NomeArquivo = "graficos";
        /// <summary>
        /// Written as the table version by CriarTabelaXML and compared with the version read from
        /// disk in CompararVersao.
        /// </summary>
        public const int Versao = 3; //2.3.0.0

        Color Cor1 = Color.WhiteSmoke;
        Color Cor2 = Color.LightGray;

        /// <summary>
        /// Backing fields for the colour settings; each is reachable through its own property and
        /// also through an e_Propriedades value in SetarPropriedades and GetPropriedade.
        /// </summary>
        Color _CorTracado;
        Color _CorGrid;
        Color _CorBorda;
        Color _CorEscalas;
        Color _CorFundo;
        Color _CorLinhaZero;
        Color _CorValor;
        Color _CorUnidadeTempo;
        Color _CorUnidadeValor;
        Color _CorTitulo;
        Color _CorGravando;
        Color _CorMarcacao;
        Color _CorMarcacaoSistema;

        /// <summary>
        /// Zoom factors handed to CurveControl.ZoomGrid as Single; Salvar multiplies them by 100
        /// and Carregar divides by 100, so the default 0.5 for Y is written as 50 and read back as
        /// 50 / 100 = 0.5.
        /// </summary>
        Double _EscalaY;
        Double _EscalaX;
        DrawType _Tracado;
        Scale _FormatoEscala;
        DrawScheme _ModoPlotagem;
        /// <summary>
        /// These three text settings get their values only here, from Carregar or through their
        /// setters, because ResetarDefault never touches them; they are saved and loaded as plain
        /// text.
        /// </summary>
        String _ValorMedio = "pressao";
        String _ReferenciaFrequencia = "calculo3";
        String _TipoFrequencia = "bpm";
        /// <summary>
        /// Frequency limits, saved times 100 like the zoom factors: the defaults 4 and 0.2f become
        /// 400 and roughly 20, the second not exact because of single precision.
        /// </summary>
        Single _FrequenciaMaxima;
        Single _FrequenciaMinima;
        /// <summary>
        /// Chart title passed to CurveControl.SetTitle; it is the empty string after
        /// ResetarDefault.
        /// </summary>
        String _Titulo;

        /// <summary>
        /// Every field except the three text settings gets its value from ResetarDefault; those
        /// three keep their field initializers.
        /// </summary>
        public DadosConfigGrafico()
        {
            ResetarDefault();
        } // DadosConfigGrafico

        #region Gets e Sets

        public Color CorTracado
        {
            get { return _CorTracado; }
            set { _CorTracado = value; }
        }

        public Color CorGrid
        {
            get { return _CorGrid; }
            set { _CorGrid = value; }
        }

        public Color CorBorda
        {
            get { return _CorBorda; }
            set { _CorBorda = value; }
        }

        public Color CorEscalas
        {
            get { return _CorEscalas; }
            set { _CorEscalas = value; }
        }

        public Color CorFundo
        {
            get { return _CorFundo; }
            set { _CorFundo = value; }
        }

        public Color CorLinhaZero
        {
            get { return _CorLinhaZero; }
            set { _CorLinhaZero = value; }
        }

        public Color CorValor
        {
            get { return _CorValor; }
            set { _CorValor = value; }
        }

        public Color CorUnidadeTempo
        {
            get { return _CorUnidadeTempo; }
            set { _CorUnidadeTempo = value; }
        }

        public Color CorUnidadeValor
        {
            get { return _CorUnidadeValor; }
            set { _CorUnidadeValor = value; }
        }

        public Color CorTitulo
        {
            get { return _CorTitulo; }
            set { _CorTitulo = value; }
        }

        // Tratar somente no Ini
        public Double EscalaX
        {
            get { return _EscalaX; }
            set { _EscalaX = value; }
        }

        // Tratar somente no Ini
        public Double EscalaY
        {
            get { return _EscalaY; }
            set { _EscalaY = value; }
        }

        // Tratar somente no Ini
        public DrawType Tracado
        {
            get { return _Tracado; }
            set { _Tracado = value; }
        }

        public Scale FormatoEscala
        {
            get { return _FormatoEscala; }
            set { _FormatoEscala = value; }
        }

        public Color CorGravando
        {
            get { return _CorGravando; }
            set { _CorGravando = value; }
        }

        public Color CorMarcacao
        {
            get { return _CorMarcacao; }
            set { _CorMarcacao = value; }
        }

        public Color CorMarcacaoSistema
        {
            get { return _CorMarcacaoSistema; }
            set { _CorMarcacaoSistema = value; }
        }

        // Tratar somente no Ini
        public DrawScheme ModoPlotagem
        {
            get { return _ModoPlotagem; }
            set { _ModoPlotagem = value; }
        }

        // Tratar somente no Ini
        public Single FrequenciaMaxima
        {
            get { return _FrequenciaMaxima; }
            set { _FrequenciaMaxima = value; }
        }

        // Tratar somente no Ini
        public Single FrequenciaMinima
        {
            get { return _FrequenciaMinima; }
            set { _FrequenciaMinima = value; }
        }

        // Tratar somente no Ini
        public String ValorMedio
        {
            get { return _ValorMedio; }
            set { _ValorMedio = value; }
        }

        // Tratar somente no Ini
        public String ReferenciaFrequencia
        {
            get { return _ReferenciaFrequencia; }
            set { _ReferenciaFrequencia = value; }
        }

        // Tratar somente no Ini
        public String TipoFrequencia
        {
            get { return _TipoFrequencia; }
            set { _TipoFrequencia = value; }
        }

        // Tratar somente no Ini
        public String Titulo
        {
            get { return _Titulo; }
            set
            {
                // Null becomes the empty string, so a title set through this property is never
                // null when it reaches Salvar or SetToGraphic.
                if (value == null) _Titulo = "";
                else _Titulo = value;
            }
        }

        /// <summary>
        /// Turns a label with spaces into an enum member name, e.g. "Linha Zero" becomes
        /// "Linha_Zero" and parses to e_Propriedades.Linha_Zero; Enum.Parse is case-sensitive and
        /// throws ArgumentException for a name with no matching member.
        /// </summary>
        public e_Propriedades ParsePropriedades(String Propriedade)
        {
            return (e_Propriedades)Enum.Parse(typeof(e_Propriedades), Propriedade.Replace(" ", "_"));
        } // ParsePropriedades

        /// <summary>
        /// Draws a colour sample of _CorTracado with a black border inside Area. For Area (0, 0,
        /// 40, 20) with the default one-pixel pen, the origin moves to (1, 1), the 4-pixel inset
        /// puts the box at (5, 5), and its size is 40 − 8 − 1 = 31 by 20 − 8 − 1 = 11.
        /// </summary>
        public void PintarBotão(Graphics e, RectangleF Area)
        {
            // RectangleF is a struct passed by value, so these shifts change only the local copy,
            // never the caller's rectangle.
            Area.X += 1;
            Area.Y += 1;
            int Dist = 4;
            // The pen width is subtracted from the size so the border drawn with this pen lines up
            // with the filled box; the fill and the border use the same rectangle.
            Pen _Pen = new Pen(Color.Black);

            // Pintando o fundo do item
            e.FillRectangle(new SolidBrush(_CorTracado), Area.X + Dist, Area.Y + Dist, Area.Width - 2 * Dist - _Pen.Width, Area.Height - 2 * Dist - _Pen.Width);

            // Desenhando a borda menor do item
            e.DrawRectangle(_Pen, Area.X + Dist, Area.Y + Dist, Area.Width - 2 * Dist - _Pen.Width, Area.Height - 2 * Dist - _Pen.Width);

        } // PintarBotão

        #endregion

        #region Configuracoes

        // Alterando todos os valores para o Default.
        public void ResetarDefault()
        {
            // Can be called at any time to bring the settings back to their defaults, for example
            // after a Carregar; ValorMedio, ReferenciaFrequencia and TipoFrequencia are not reset
            // and keep whatever they hold.
            _CorTracado = Color.Black;
            _CorGrid = Color.FromArgb(210, 249, 255);
            _CorBorda = Color.White;
            _CorEscalas = Color.Black;
            _CorFundo = Color.White;
            _CorLinhaZero = Color.Red;
            _CorValor = Color.Red;
            _CorUnidadeTempo = Color.Red;
            _CorUnidadeValor = Color.Red;
            _CorTitulo = Color.Red;

            // Saved by Salvar as 1000 × 100 = 100000.
            _EscalaX = 1000;
            _EscalaY = 0.5;
            _Tracado = DrawType.Lines;
            _FormatoEscala = Scale.MinutosSegundos;
            _CorGravando = Color.Blue;
            _CorMarcacao = Color.Red;
            _CorMarcacaoSistema = Color.FromArgb(255, 0, 128, 255);
            _ModoPlotagem = DrawScheme.Digital;
            _FrequenciaMaxima = 4;
            _FrequenciaMinima = 0.2f;
            _Titulo = "";
        } // ResetarDefault

        // Definindo o aspecto de um grafico.
        public void SetToGraphic(CurveControl Grafico)
        {
            // Only the RGB channels of _CorFundo are used; the alpha is always passed as 255, so a
            // stored transparency has no effect on the background.
            Grafico.SetBackGroundColor<Int32>(_CorFundo.R, _CorFundo.G, _CorFundo.B, 255);
            Grafico.SetGridColor(_CorGrid);
            Grafico.SetBaseLineColor(_CorGrid);
            Grafico.SetScalePanelColor(_CorBorda);
            Grafico.SetScaleNumberColor(_CorEscalas);
            Grafico.SetZeroLineColor(_CorLinhaZero);
            Grafico.SetMeasureUnitColor(_CorValor);
            Grafico.SetTimeUnitColor(_CorUnidadeTempo);
            Grafico.SetMeasureUnitColor(_CorUnidadeValor);
            Grafico.SetTitleColor(_CorTitulo);

            // The zoom factors are applied while the scale is Mili, and the stored time format is
            // set only after ZoomGrid, so moving ZoomGrid below the second SetScale would apply
            // the zoom under a different scale.
            Grafico.SetScale(Scale.Mili);
            Grafico.ZoomGrid((Single)_EscalaX, (Single)_EscalaY);
            Grafico.SetScale(_FormatoEscala);
            // Drawing type, scheme and title come last and are copied straight from the fields.
            Grafico.DrawType = _Tracado;
            Grafico.DrawScheme = _ModoPlotagem;
            Grafico.SetTitle(_Titulo);
        }

        // Definindo uma propriedade
        public void SetarPropriedades(e_Propriedades Propriedade, Color Cor)
        {
            // Only the thirteen colour fields can be set here; a value outside the enum matches no
            // case and leaves every field unchanged.
            switch (Propriedade)
            {
                case e_Propriedades.Traçado:
                    _CorTracado = Cor;
                    break;
                case e_Propriedades.Grid:
                    _CorGrid = Cor;
                    break;
                case e_Propriedades.Borda:
                    _CorBorda = Cor;
                    break;
                case e_Propriedades.Escalas:
                    _CorEscalas = Cor;
                    break;
                case e_Propriedades.Fundo:
                    _CorFundo = Cor;
                    break;
                case e_Propriedades.Linha_Zero:
                    _CorLinhaZero = Cor;
                    break;
                case e_Propriedades.Valor:
                    _CorValor = Cor;
                    break;
                case e_Propriedades.Unidade_Tempo:
                    _CorUnidadeTempo = Cor;
                    break;
                case e_Propriedades.Unidade_Valor:
                    _CorUnidadeValor = Cor;
                    break;
                case e_Propriedades.Titulo:
                    _CorTitulo = Cor;
                    break;
                case e_Propriedades.Gravando:
                    _CorGravando = Cor;
                    break;
                case e_Propriedades.Marcação:
                    _CorMarcacao = Cor;
                    break;
                case e_Propriedades.Marcação_Sistema:
                    _CorMarcacaoSistema = Cor;
                    break;
            } // switch
        } // SetarPropriedade

        // Retornando a cor da propriedade escolhida.
        public Color GetPropriedade(e_Propriedades Propriedade)
        {
            // Uses the same enum-to-field mapping as SetarPropriedades, so a colour set there is
            // read back here; a value outside the enum returns Color.DarkOrange instead of
            // throwing.
            switch (Propriedade)
            {
                case e_Propriedades.Traçado:
                    return _CorTracado;
                case e_Propriedades.Grid:
                    return _CorGrid;
                case e_Propriedades.Borda:
                    return _CorBorda;
                case e_Propriedades.Escalas:
                    return _CorEscalas;
                case e_Propriedades.Fundo:
                    return _CorFundo;
                case e_Propriedades.Linha_Zero:
                    return _CorLinhaZero;
                case e_Propriedades.Valor:
                    return _CorValor;
                case e_Propriedades.Unidade_Tempo:
                    return _CorUnidadeTempo;
                case e_Propriedades.Unidade_Valor:
                    return _CorUnidadeValor;
                case e_Propriedades.Titulo:
                    return _CorTitulo;
                case e_Propriedades.Gravando:
                    return _CorGravando;
                case e_Propriedades.Marcação:
                    return _CorMarcacao;
                case e_Propriedades.Marcação_Sistema:
                    return _CorMarcacaoSistema;
                default:
                    return Color.DarkOrange;
            } // switch
        } // GetPropriedade

        // Clonando uma configuração.
        public DadosConfigGrafico Clone()
        {
            // The new instance first runs ResetarDefault, then every setting field is overwritten
            // below. Color is a struct, the enums are value types and strings are immutable, so
            // later changes to one object never show in the other.
            DadosConfigGrafico Config = new DadosConfigGrafico();

            Config.CorTracado = _CorTracado;
            Config.CorGrid = _CorGrid;
            Config.CorBorda = _CorBorda;
            Config.CorEscalas = _CorEscalas;
            Config.CorFundo = _CorFundo;
            Config.CorLinhaZero = _CorLinhaZero;
            Config.CorValor = _CorValor;
            Config.CorUnidadeTempo = _CorUnidadeTempo;
            Config.CorUnidadeValor = _CorUnidadeValor;
            Config.CorTitulo = _CorTitulo;
            Config.EscalaX = _EscalaX;
            Config.EscalaY = _EscalaY;
            Config.FormatoEscala = _FormatoEscala;
            Config.Tracado = _Tracado;
            Config.CorGravando = _CorGravando;
            Config.CorMarcacao = _CorMarcacao;
            Config.CorMarcacaoSistema = _CorMarcacaoSistema;
            Config.ModoPlotagem = _ModoPlotagem;
            Config.FrequenciaMaxima = _FrequenciaMaxima;
            Config.FrequenciaMinima = _FrequenciaMinima;
            Config.ValorMedio = _ValorMedio;
            Config.ReferenciaFrequencia = _ReferenciaFrequencia;
            Config.TipoFrequencia = _TipoFrequencia;
            // Goes through the Titulo setter, so a null title becomes the empty string in the
            // copy.
            Config.Titulo = _Titulo;

            return Config;
        } // Clone
        #endregion

        #region Metodos INI

        // Cria a Tabela XML.
        public static void CriarTabelaXML(ref EscreverXMLBase Arquivo, String NomeTabela)
        {
            // Declares the table schema. The columns are in the same order as the values Salvar
            // passes to Adicionar, so a new setting needs a column here and a value at the
            // matching position there. The first column, grafico, holds the chart number given to
            // Salvar.
            EscreverXMLBase.Colunas Colunas = new EscreverXMLBase.Colunas();

            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("grafico", typeof(Int32)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("cortracado", typeof(String)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("corgrid", typeof(String)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("corborda", typeof(String)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("corescalas", typeof(String)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("corfundo", typeof(String)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("corlinhazero", typeof(String)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("corvalor", typeof(String)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("corunidadetempo", typeof(String)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("corunidadevalor", typeof(String)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("cortitulo", typeof(String)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("escalax", typeof(Int32)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("escalay", typeof(Int32)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("formatotempo", typeof(String)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("tracado", typeof(String)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("corgravando", typeof(String)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("cormarcacao", typeof(String)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("cormarcacaosistema", typeof(String)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("modoplotagem", typeof(String)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("frequenciamaxima", typeof(Int32)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("frequenciaminima", typeof(Int32)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("valormedio", typeof(String)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("referenciafrequencia", typeof(String)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("tipofrequencia", typeof(String)));
            Colunas.Add(new EscreverXMLBase.Colunas.DadosColunas("titulo", typeof(String)));

            // Versao is recorded as the table version; VersaoArquivo later reads it back to decide
            // whether the file matches this class.
            Arquivo.CriarTabela(NomeTabela, Versao, Colunas);            
        }

        // Salvando as configurações do gráfico.
        public void Salvar(EscreverXMLBase Arquivo, Int32 Grafico)
        {
            // When no table has been set on Arquivo the method does nothing at all, so no error
            // reports an unsaved chart.
            if (Arquivo.Tabela != null)
            {
                // Colours go through CorToString, enums through the UsoGeral name helpers, and the
                // zoom and frequency values are multiplied by 100, e.g. EscalaY 0.5 is written as
                // 50 and FrequenciaMaxima 4 as 400.
                Arquivo.Adicionar(Grafico,
                                  CorToString(_CorTracado),
                                  CorToString(_CorGrid),
                                  CorToString(_CorBorda),
                                  CorToString(_CorEscalas),
                                  CorToString(_CorFundo),
                                  CorToString(_CorLinhaZero),
                                  CorToString(_CorValor),
                                  CorToString(_CorUnidadeTempo),
                                  CorToString(_CorUnidadeValor),
                                  CorToString(_CorTitulo),
                                  _EscalaX * 100,
                                  _EscalaY * 100,
                                  UsoGeral.RetornarNomeFormato(_FormatoEscala),
                                  UsoGeral.RetornarNomeTracado(_Tracado),
                                  CorToString(_CorGravando),
                                  CorToString(_CorMarcacao),
                                  CorToString(_CorMarcacaoSistema),
                                  UsoGeral.RetornarNomeVariavelModoPlotagem(_ModoPlotagem),
                                  _FrequenciaMaxima * 100,
                                  _FrequenciaMinima * 100,
                                  _ValorMedio,
                                  _ReferenciaFrequencia,
                                  _TipoFrequencia,
                                  _Titulo
                                  );
            }
        } // Salvar

        /// <summary>
        /// Reads the settings from the row the XML object currently points to. Each setting is
        /// changed only when its column exists and the value is not null; otherwise the field keeps
        /// its current value, so a file with fewer columns still loads. The grafico column is not
        /// read here.
        /// </summary>
        public void Carregar(EscreverXMLBase XML)
        {
            // Reused for every column; each block assigns it again before testing it, so a value
            // left from an earlier column is never used.
            Object Leitura = null;

            if (XML.ExisteColuna("cortracado"))
            {
                Leitura = XML.Retornar("cortracado");
                if (Leitura != null)
                {
                    _CorTracado = StringToCor(Leitura.ToString());
                }
            }

            if (XML.ExisteColuna("corgrid"))
            {
                Leitura = XML.Retornar("corgrid");
                if (Leitura != null)
                {
                    _CorGrid = StringToCor(Leitura.ToString());
                }
            }

            if (XML.ExisteColuna("corborda"))
            {
                Leitura = XML.Retornar("corborda");
                if (Leitura != null)
                {
                    _CorBorda = StringToCor(Leitura.ToString());
                }
            }

            if (XML.ExisteColuna("corescalas"))
            {
                Leitura = XML.Retornar("corescalas");
                if (Leitura != null)
                {
                    _CorEscalas = StringToCor(Leitura.ToString());
                }
            }

            if (XML.ExisteColuna("corfundo"))
            {
                Leitura = XML.Retornar("corfundo");
                if (Leitura != null)
                {
                    _CorFundo = StringToCor(Leitura.ToString());
                }
            }

            if (XML.ExisteColuna("corlinhazero"))
            {
                Leitura = XML.Retornar("corlinhazero");
                if (Leitura != null)
                {
                    _CorLinhaZero = StringToCor(Leitura.ToString());
                }
            }

            if (XML.ExisteColuna("corvalor"))
            {
                Leitura = XML.Retornar("corvalor");
                if (Leitura != null)
                {
                    _CorValor = StringToCor(Leitura.ToString());
                }
            }

            if (XML.ExisteColuna("corunidadetempo"))
            {
                Leitura = XML.Retornar("corunidadetempo");
                if (Leitura != null)
                {
                    _CorUnidadeTempo = StringToCor(Leitura.ToString());
                }
            }

            if (XML.ExisteColuna("corunidadevalor"))
            {
                Leitura = XML.Retornar("corunidadevalor");
                if (Leitura != null)
                {
                    _CorUnidadeValor = StringToCor(Leitura.ToString());
                }
            }

            if (XML.ExisteColuna("cortitulo"))
            {
                Leitura = XML.Retornar("cortitulo");
                if (Leitura != null)
                {
                    _CorTitulo = StringToCor(Leitura.ToString());
                }
            }

            if (XML.ExisteColuna("escalax"))
            {
                Leitura = XML.Retornar("escalax");
                if (Leitura != null)
                {
                    // Undoes the ×100 applied by Salvar: a stored 100000 gives 100000 / 100.0 =
                    // 1000.
                    _EscalaX = Convert.ToDouble(Leitura) / 100.0;
                }
            }

            if (XML.ExisteColuna("escalay"))
            {
                Leitura = XML.Retornar("escalay");
                if (Leitura != null)
                {
                    _EscalaY = Convert.ToDouble(Leitura) / 100.0;
                }
            }

            if (XML.ExisteColuna("formatotempo"))
            {
                Leitura = XML.Retornar("formatotempo");
                if (Leitura != null)
                {
                    // Reads back the text name that Salvar writes through
                    // UsoGeral.RetornarNomeFormato; the text is converted back to the enum by
                    // UsoGeral.
                    _FormatoEscala = UsoGeral.RetornarFormato(Leitura.ToString());
                }
            }

            if (XML.ExisteColuna("tracado"))
            {
                Leitura = XML.Retornar("tracado");
                if (Leitura != null)
                {
                    _Tracado = UsoGeral.RetornarTracado(Leitura.ToString());
                }
            }

            if (XML.ExisteColuna("corgravando"))
            {
                Leitura = XML.Retornar("corgravando");
                if (Leitura != null)
                {
                    _CorGravando = StringToCor(Leitura.ToString());
                }
            }

            if (XML.ExisteColuna("cormarcacao"))
            {
                Leitura = XML.Retornar("cormarcacao");
                if (Leitura != null)
                {
                    _CorMarcacao = StringToCor(Leitura.ToString());
                }
            }

            if (XML.ExisteColuna("cormarcacaosistema"))
            {
                Leitura = XML.Retornar("cormarcacaosistema");
                if (Leitura != null)
                {
                    _CorMarcacaoSistema = StringToCor(Leitura.ToString());
                }
            }

            if (XML.ExisteColuna("modoplotagem"))
            {
                Leitura = XML.Retornar("modoplotagem");
                if (Leitura != null)
                {
                    _ModoPlotagem = UsoGeral.RetornarModoPlotagemVariavel(Leitura.ToString());
                }
            }

            if (XML.ExisteColuna("frequenciamaxima"))
            {
                Leitura = XML.Retornar("frequenciamaxima");
                if (Leitura != null)
                {
                    // Divides by 100 like the zoom factors: a stored 400 gives 4 and a stored 20
                    // gives 0.2.
                    _FrequenciaMaxima = Convert.ToSingle(Leitura) / 100f;
                }
            }

            if (XML.ExisteColuna("frequenciaminima"))
            {
                Leitura = XML.Retornar("frequenciaminima");
                if (Leitura != null)
                {
                    _FrequenciaMinima = Convert.ToSingle(Leitura) / 100f;
                }
            }

            if (XML.ExisteColuna("valormedio"))
            {
                Leitura = XML.Retornar("valormedio");
                if (Leitura != null)
                {
                    // The three text settings and the title are taken verbatim, with no
                    // conversion.
                    _ValorMedio = Leitura.ToString();
                }
            }

            if (XML.ExisteColuna("referenciafrequencia"))
            {
                Leitura = XML.Retornar("referenciafrequencia");
                if (Leitura != null)
                {
                    _ReferenciaFrequencia = Leitura.ToString();
                }
            }

            if (XML.ExisteColuna("tipofrequencia"))
            {
                Leitura = XML.Retornar("tipofrequencia");
                if (Leitura != null)
                {
                    _TipoFrequencia = Leitura.ToString();
                }
            }

            if (XML.ExisteColuna("titulo"))
            {
                Leitura = XML.Retornar("titulo");
                if (Leitura != null)
                {
                    _Titulo = Leitura.ToString();
                }
            }
        } // Carregar

        // Pega a Cor e transforma ela em uma String.
        private String CorToString(Color Cor)
        {
            // Writes alpha, red, green and blue as decimal numbers separated by tabs, e.g.
            // Color.Red becomes "255\t255\t0\t0"; StringToCor expects this exact order.
            String Retorno = "" + Cor.A;

            Retorno += "\t" + Cor.R;
            Retorno += "\t" + Cor.G;
            Retorno += "\t" + Cor.B;

            return Retorno;
        }

        // Recebe uma string e a transforma em uma Cor.
        private Color StringToCor(String Cor)
        {
            // Splits on tabs and drops empty pieces, so a doubled tab still yields four parts:
            // "255\t\t0\t128\t255" becomes 255, 0, 128, 255.
            String[] Cores = Cor.Split(new String[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);

            // Any other number of parts, including an empty string, falls through to Color.Black.
            // With four parts, Convert.ToInt32 throws FormatException for non-numeric text, and
            // Color.FromArgb throws ArgumentException for a part outside 0–255.
            if (Cores.Length == 4)
            {
                Int32 A = Convert.ToInt32(Cores[0]);
                Int32 R = Convert.ToInt32(Cores[1]);
                Int32 G = Convert.ToInt32(Cores[2]);
                Int32 B = Convert.ToInt32(Cores[3]);

                return Color.FromArgb(A, R, G, B);
            }

            return Color.Black;
        } // StringToCor

        // Verifica a versão do arquivo ini
        public static Single VersaoArquivo()
        {
            // Starts from Versao, so a missing file, or any exception while opening it or parsing
            // its version, reports the current version.
            Single Retorno = Versao;

            EscreverXMLBase Arquivo = null;
            if (File.Exists(UsoGeral.RetornarPastaConfiguracoes() + NomeArquivo + ".xml"))
            {
                try
                {
                    Arquivo = new EscreverXMLBase();
                    Arquivo.SetPath(UsoGeral.RetornarPastaConfiguracoes() + NomeArquivo + ".xml");
                    Arquivo.Tabela = NomeArquivo;

                    // Single.Parse uses the current culture, so a version written with another
                    // decimal separator fails here and falls back to Versao.
                    Retorno = Single.Parse(Arquivo.Versao);
                }
                catch { }
            }

            // Runs even when the parse failed, so a file that was opened is always closed; it is
            // skipped only when the EscreverXMLBase constructor itself threw.
            if (Arquivo != null)
            {
                Arquivo.Fechar();
                Arquivo = null;
            }

            return Retorno;
        } // VersaoArquivo

        // Comparando se as versões do arquivo são iguais a do software.
        public static Boolean CompararVersao()
        {
            // Also true when graficos.xml is missing or unreadable, because VersaoArquivo then
            // returns Versao itself.
            return VersaoArquivo() == Versao;
        }

        #endregion

        #region Enums

        /// <summary>
        /// Member names are the property labels with spaces replaced by underscores, as
        /// ParsePropriedades expects; renaming a member changes which label parses. Each member
        /// maps to one colour field in SetarPropriedades and GetPropriedade.
        /// </summary>
        public enum e_Propriedades { Traçado, Grid, Borda, Escalas, Fundo, Linha_Zero, Valor, Unidade_Tempo, Unidade_Valor, Titulo, Gravando, Marcação, Marcação_Sistema };

        #endregion
    };
}

// Substituto dos elementos dos mostradores Dundas Gauge (Dundas.Gauges.WinControl): valores de
// entrada, mostrador circular, mostrador linear, indicador numérico, rótulos e as partes que os
// designers configuram (moldura, posição, tamanho, coleções). As propriedades que só os
// designers definem apenas guardam o valor. Posições e tamanhos são em porcentagem do pai.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Dundas.Gauges.WinControl
{
    /// <summary>
    /// Elemento com nome dentro de um GaugeContainer
    /// </summary>
    public class ElementoGauge
    {
        private string _Name = "";

        /// <summary>
        /// Dono: o GaugeContainer ou o elemento em cuja coleção este está
        /// </summary>
        internal object _Dono;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        internal GaugeContainer Recipiente()
        {
            object lDono = _Dono;
            while (lDono is ElementoGauge)
            {
                lDono = ((ElementoGauge)lDono)._Dono;
            }
            return lDono as GaugeContainer;
        }

        /// <summary>
        /// Pede ao GaugeContainer um novo desenho (de qualquer thread)
        /// </summary>
        internal void Redesenhar()
        {
            GaugeContainer lRecipiente = Recipiente();
            if (lRecipiente != null)
            {
                lRecipiente.Redesenhar();
            }
        }
    }

    /// <summary>
    /// Lista de elementos, acessados pela posição ou pelo nome
    /// </summary>
    public class ColecaoGauge<T> : IEnumerable<T> where T : ElementoGauge
    {
        private readonly List<T> _Itens = new List<T>();
        private readonly object _Dono;

        internal ColecaoGauge(object Dono)
        {
            _Dono = Dono;
        }

        public void Add(T Item)
        {
            Item._Dono = _Dono;
            _Itens.Add(Item);
        }

        public T this[int Indice]
        {
            get { return _Itens[Indice]; }
        }

        public T this[string Nome]
        {
            get
            {
                foreach (T lItem in _Itens)
                {
                    if (lItem.Name == Nome)
                    {
                        return lItem;
                    }
                }
                throw new ArgumentException("Elemento '" + Nome + "' inexistente.");
            }
        }

        internal T Procurar(string Nome)
        {
            foreach (T lItem in _Itens)
            {
                if (lItem.Name == Nome)
                {
                    return lItem;
                }
            }
            return null;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _Itens.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _Itens.GetEnumerator();
        }
    }

    /// <summary>
    /// Posição em porcentagem do pai
    /// </summary>
    public class PosicaoGauge
    {
        public float X { get; set; }

        public float Y { get; set; }
    }

    /// <summary>
    /// Tamanho em porcentagem do pai
    /// </summary>
    public class TamanhoGauge
    {
        public float Width { get; set; } = 100f;

        public float Height { get; set; } = 100f;

        /// <summary>
        /// Retângulo em pixels dentro do retângulo do pai
        /// </summary>
        internal static RectangleF Retangulo(RectangleF Pai, PosicaoGauge Posicao, TamanhoGauge Tamanho)
        {
            return new RectangleF(Pai.X + Pai.Width * Posicao.X / 100f, Pai.Y + Pai.Height * Posicao.Y / 100f, Pai.Width * Tamanho.Width / 100f, Pai.Height * Tamanho.Height / 100f);
        }
    }

    /// <summary>
    /// Moldura de fundo do recipiente ou de um mostrador
    /// </summary>
    public class MolduraGauge
    {
        public Color BackColor { get; set; } = Color.Gainsboro;

        public Color BackGradientEndColor { get; set; } = Color.Empty;

        public GradientType BackGradientType { get; set; }

        public Color BorderColor { get; set; } = Color.Black;

        public int BorderWidth { get; set; }

        public Color FrameColor { get; set; } = Color.Gray;

        public Color FrameGradientEndColor { get; set; } = Color.Empty;

        public BackFrameShape FrameShape { get; set; }

        public BackFrameStyle FrameStyle { get; set; } = BackFrameStyle.Simple;

        public float FrameWidth { get; set; }

        /// <summary>
        /// Pinta o fundo (com degradê quando há cor final) e a borda; nada com FrameStyle None
        /// </summary>
        internal void Desenhar(Graphics g, RectangleF Area)
        {
            if (FrameStyle == BackFrameStyle.None || Area.Width < 1f || Area.Height < 1f)
            {
                return;
            }
            using (System.Drawing.Drawing2D.GraphicsPath lForma = Forma(Area))
            {
                if (BackGradientType != GradientType.None && !BackGradientEndColor.IsEmpty)
                {
                    using (System.Drawing.Drawing2D.LinearGradientBrush lDegrade = new System.Drawing.Drawing2D.LinearGradientBrush(Area, BackColor, BackGradientEndColor, 90f))
                    {
                        if (BackGradientType == GradientType.HorizontalCenter)
                        {
                            // Cor final na linha horizontal do meio, a inicial em cima e embaixo
                            lDegrade.SetBlendTriangularShape(0.5f);
                        }
                        g.FillPath(lDegrade, lForma);
                    }
                }
                else
                {
                    using (SolidBrush lFundo = new SolidBrush(BackColor))
                    {
                        g.FillPath(lFundo, lForma);
                    }
                }
                if (FrameStyle != BackFrameStyle.Simple || FrameWidth > 0f)
                {
                    using (Pen lMoldura = new Pen(FrameColor, Math.Max(2f, FrameWidth)))
                    {
                        g.DrawPath(lMoldura, lForma);
                    }
                }
                if (BorderWidth > 0)
                {
                    using (Pen lBorda = new Pen(BorderColor, BorderWidth))
                    {
                        g.DrawPath(lBorda, lForma);
                    }
                }
            }
        }

        /// <summary>
        /// Retângulo, ou meio círculo sobre uma faixa reta para CustomSemiCircularN1
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath Forma(RectangleF Area)
        {
            System.Drawing.Drawing2D.GraphicsPath lForma = new System.Drawing.Drawing2D.GraphicsPath();
            RectangleF lInterno = new RectangleF(Area.X + 1f, Area.Y + 1f, Area.Width - 2f, Area.Height - 2f);
            if (FrameShape == BackFrameShape.CustomSemiCircularN1)
            {
                float lRaio = Math.Min(lInterno.Width / 2f, lInterno.Height * 0.8f);
                float lCentroX = lInterno.X + lInterno.Width / 2f;
                float lCentroY = lInterno.Y + lRaio;
                lForma.AddArc(lCentroX - lRaio, lCentroY - lRaio, 2f * lRaio, 2f * lRaio, 180f, 180f);
                lForma.AddLine(lCentroX + lRaio, lCentroY, lCentroX + lRaio, lInterno.Bottom);
                lForma.AddLine(lCentroX + lRaio, lInterno.Bottom, lCentroX - lRaio, lInterno.Bottom);
                lForma.CloseFigure();
            }
            else
            {
                lForma.AddRectangle(lInterno);
            }
            return lForma;
        }
    }

    /// <summary>
    /// Fonte dos números de uma escala
    /// </summary>
    public class EstiloRotulo
    {
        public Font Font { get; set; }

        public FontUnit FontUnit { get; set; }
    }

    /// <summary>
    /// Valor de entrada; ponteiros e indicadores cujo ValueSource é o seu nome mostram o valor
    /// </summary>
    public class InputValue : ElementoGauge
    {
        private double _Value;

        /// <summary>
        /// Pode ser definido de qualquer thread
        /// </summary>
        public double Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                GaugeContainer lRecipiente = Recipiente();
                if (lRecipiente != null)
                {
                    lRecipiente.ValorAlterado(Name, value);
                }
            }
        }

        public void SetValue(double Valor)
        {
            Value = Valor;
        }
    }

    /// <summary>
    /// Indicador de dígitos
    /// </summary>
    public class NumericIndicator : ElementoGauge
    {
        private double _Value;
        private string _FormatString = "";

        public Color BackColor { get; set; } = Color.Empty;

        public Color BackGradientEndColor { get; set; } = Color.Empty;

        public GradientType BackGradientType { get; set; }

        public Color BorderColor { get; set; } = Color.Black;

        public int BorderWidth { get; set; }

        public Color DecimalColor { get; set; } = Color.Black;

        public Color DigitColor { get; set; } = Color.Black;

        public Color LedDimColor { get; set; } = Color.Empty;

        public int Decimals { get; set; } = 2;

        public int Digits { get; set; } = 6;

        public NumericIndicatorStyle IndicatorStyle { get; set; }

        public NumericIndicatorStyle Style { get; set; }

        public PosicaoGauge Location { get; } = new PosicaoGauge();

        public TamanhoGauge Size { get; } = new TamanhoGauge();

        /// <summary>
        /// "" para o recipiente, ou "LinearGauges.Nome" / "CircularGauges.Nome"
        /// </summary>
        public string Parent { get; set; } = "";

        public string ValueSource { get; set; } = "";

        public bool ShowDecimalPoint { get; set; } = true;

        public bool ShowLeadingZeros { get; set; }

        /// <summary>
        /// Formato .NET do valor; vazio usa Decimals
        /// </summary>
        public string FormatString
        {
            get { return _FormatString; }
            set
            {
                _FormatString = value ?? "";
                Redesenhar();
            }
        }

        /// <summary>
        /// Valor mostrado; pode ser definido de qualquer thread
        /// </summary>
        public double Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                Redesenhar();
            }
        }

        /// <summary>
        /// The digits are drawn as plain bold monospace text in DigitColor. Style, IndicatorStyle,
        /// DecimalColor, LedDimColor and the back gradient are ignored, unlike Dundas, which draws
        /// segment or mechanical digits in those colors.
        /// </summary>
        internal void Desenhar(Graphics g, RectangleF Pai)
        {
            RectangleF lArea = TamanhoGauge.Retangulo(Pai, Location, Size);
            if (lArea.Width < 1f || lArea.Height < 1f)
            {
                return;
            }
            if (!BackColor.IsEmpty)
            {
                using (SolidBrush lFundo = new SolidBrush(BackColor))
                {
                    g.FillRectangle(lFundo, lArea);
                }
            }
            if (BorderWidth > 0)
            {
                using (Pen lBorda = new Pen(BorderColor, BorderWidth))
                {
                    g.DrawRectangle(lBorda, lArea.X, lArea.Y, lArea.Width, lArea.Height);
                }
            }
            string lTexto = Texto();
            float lTamanhoFonte = Math.Max(1f, lArea.Height * 0.75f);
            using (Font lMedida = new Font(FontFamily.GenericMonospace, lTamanhoFonte, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                SizeF lTamanho = g.MeasureString(new string('0', Math.Max(Digits, lTexto.Length)), lMedida);
                if (lTamanho.Width > lArea.Width)
                {
                    lTamanhoFonte = Math.Max(1f, lTamanhoFonte * lArea.Width / lTamanho.Width);
                }
            }
            using (Font lFonte = new Font(FontFamily.GenericMonospace, lTamanhoFonte, FontStyle.Bold, GraphicsUnit.Pixel))
            using (SolidBrush lDigitos = new SolidBrush(DigitColor))
            using (StringFormat lFormato = new StringFormat())
            {
                lFormato.Alignment = StringAlignment.Far;
                lFormato.LineAlignment = StringAlignment.Center;
                g.DrawString(lTexto, lFonte, lDigitos, lArea, lFormato);
            }
        }

        /// <summary>
        /// Value com FormatString, ou com Decimals casas (zeros à esquerda até Digits dígitos
        /// quando ShowLeadingZeros)
        /// </summary>
        private string Texto()
        {
            if (_FormatString != "")
            {
                return _Value.ToString(_FormatString);
            }
            int lDecimais = ShowDecimalPoint ? Decimals : 0;
            string lTexto = _Value.ToString("F" + lDecimais);
            if (ShowLeadingZeros)
            {
                string lFormato = new string('0', Math.Max(1, Digits - lDecimais)) + (lDecimais > 0 ? "." + new string('0', lDecimais) : "");
                lTexto = _Value.ToString(lFormato);
            }
            return lTexto;
        }
    }

    /// <summary>
    /// Mostrador circular: escala em arco, faixas coloridas e ponteiro
    /// </summary>
    public class CircularGauge : ElementoGauge
    {
        public CircularGauge()
        {
            Pointers = new ColecaoGauge<CircularPointer>(this);
            Ranges = new ColecaoGauge<CircularRange>(this);
            Scales = new ColecaoGauge<CircularScale>(this);
        }

        public MolduraGauge BackFrame { get; } = new MolduraGauge();

        public PosicaoGauge Location { get; } = new PosicaoGauge();

        /// <summary>
        /// Centro do arco, em porcentagem do mostrador
        /// </summary>
        public PosicaoGauge PivotPoint { get; } = new PosicaoGauge { X = 50f, Y = 50f };

        public TamanhoGauge Size { get; } = new TamanhoGauge();

        public ColecaoGauge<CircularPointer> Pointers { get; private set; }

        public ColecaoGauge<CircularRange> Ranges { get; private set; }

        public ColecaoGauge<CircularScale> Scales { get; private set; }

        /// <summary>
        /// Ângulos como nos designers: 0 embaixo, crescendo no sentido horário
        /// </summary>
        internal void Desenhar(Graphics g, RectangleF Area, GaugeContainer Recipiente, Font Fonte)
        {
            BackFrame.Desenhar(g, Area);
            PointF lCentro = new PointF(Area.X + Area.Width * PivotPoint.X / 100f, Area.Y + Area.Height * PivotPoint.Y / 100f);
            foreach (CircularScale lEscala in Scales)
            {
                float lRaio = Math.Min(Area.Width, Area.Height) * lEscala.Radius / 100f;
                if (lRaio < 2f || lEscala.Maximum <= lEscala.Minimum)
                {
                    continue;
                }
                foreach (CircularRange lFaixa in Ranges)
                {
                    float lLargura = Math.Max(1f, lRaio * lFaixa.EndWidth / 100f);
                    float lInicio = lEscala.Angulo(Math.Min(lFaixa.StartValue, lFaixa.EndValue));
                    float lFim = lEscala.Angulo(Math.Max(lFaixa.StartValue, lFaixa.EndValue));
                    if (lFim > lInicio)
                    {
                        float lRaioFaixa = lRaio - lLargura / 2f;
                        using (Pen lCaneta = new Pen(lFaixa.FillColor, lLargura))
                        {
                            g.DrawArc(lCaneta, lCentro.X - lRaioFaixa, lCentro.Y - lRaioFaixa, 2f * lRaioFaixa, 2f * lRaioFaixa, lInicio, lFim - lInicio);
                        }
                    }
                }
                lEscala.Desenhar(g, lCentro, lRaio, Fonte);
                foreach (CircularPointer lPonteiro in Pointers)
                {
                    InputValue lValor = Recipiente.Values.Procurar(lPonteiro.ValueSource);
                    lPonteiro.Desenhar(g, lCentro, lRaio, lEscala.Angulo(lValor == null ? lEscala.Minimum : lValor.Value));
                }
                // Only the first scale that passes the radius and range check is drawn, and all
                // ranges and pointers are placed on it; Dundas draws every scale of the gauge.
                break;
            }
        }
    }

    public class CircularPointer : ElementoGauge
    {
        private Color _CapFillGradientEndColor = Color.Gray;

        /// <summary>
        /// Cor do centro do ponteiro; pode ser definida de qualquer thread
        /// </summary>
        public Color CapFillGradientEndColor
        {
            get { return _CapFillGradientEndColor; }
            set
            {
                _CapFillGradientEndColor = value;
                Redesenhar();
            }
        }

        public string ValueSource { get; set; } = "";

        public float Width { get; set; } = 5f;

        internal void Desenhar(Graphics g, PointF Centro, float Raio, float Angulo)
        {
            double lRadianos = Angulo * Math.PI / 180.0;
            PointF lPonta = new PointF(Centro.X + (float)(Math.Cos(lRadianos) * Raio * 0.9), Centro.Y + (float)(Math.Sin(lRadianos) * Raio * 0.9));
            using (Pen lAgulha = new Pen(Color.DimGray, Math.Max(1f, Raio * Width / 100f)))
            {
                lAgulha.EndCap = System.Drawing.Drawing2D.LineCap.Triangle;
                g.DrawLine(lAgulha, Centro, lPonta);
            }
            float lRaioCentro = Math.Max(4f, Raio * 0.12f);
            using (SolidBrush lCentro = new SolidBrush(_CapFillGradientEndColor))
            {
                g.FillEllipse(lCentro, Centro.X - lRaioCentro, Centro.Y - lRaioCentro, 2f * lRaioCentro, 2f * lRaioCentro);
            }
            g.DrawEllipse(Pens.Black, Centro.X - lRaioCentro, Centro.Y - lRaioCentro, 2f * lRaioCentro, 2f * lRaioCentro);
        }
    }

    /// <summary>
    /// Faixa colorida do arco entre StartValue e EndValue (em qualquer ordem)
    /// </summary>
    public class CircularRange : ElementoGauge
    {
        private double _StartValue;
        private double _EndValue;
        private Color _FillColor = Color.Lime;

        public double StartValue
        {
            get { return _StartValue; }
            set
            {
                _StartValue = value;
                Redesenhar();
            }
        }

        public double EndValue
        {
            get { return _EndValue; }
            set
            {
                _EndValue = value;
                Redesenhar();
            }
        }

        /// <summary>
        /// Largura da faixa em porcentagem do raio
        /// </summary>
        public float EndWidth { get; set; } = 10f;

        public Color FillColor
        {
            get { return _FillColor; }
            set
            {
                _FillColor = value;
                Redesenhar();
            }
        }

        public Color FillGradientEndColor { get; set; } = Color.Empty;
    }

    /// <summary>
    /// Escala em arco: de Minimum a Maximum ao longo de SweepAngle graus a partir de StartAngle,
    /// com um número a cada Interval
    /// </summary>
    public class CircularScale : ElementoGauge
    {
        private double _Minimum;
        private double _Maximum = 100;
        private double _Interval = 10;

        public double Minimum
        {
            get { return _Minimum; }
            set
            {
                _Minimum = value;
                Redesenhar();
            }
        }

        public double Maximum
        {
            get { return _Maximum; }
            set
            {
                _Maximum = value;
                Redesenhar();
            }
        }

        public double Interval
        {
            get { return _Interval; }
            set
            {
                _Interval = value;
                Redesenhar();
            }
        }

        public EstiloRotulo LabelStyle { get; } = new EstiloRotulo();

        /// <summary>
        /// Raio em porcentagem do menor lado do mostrador
        /// </summary>
        public float Radius { get; set; } = 40f;

        public float StartAngle { get; set; } = 20f;

        public float SweepAngle { get; set; } = 320f;

        /// <summary>
        /// Ângulo de desenho (GDI+: 0 à direita, sentido horário) do valor, preso à escala
        /// </summary>
        internal float Angulo(double Valor)
        {
            double lValor = Math.Max(_Minimum, Math.Min(_Maximum, Valor));
            return 90f + StartAngle + (float)((lValor - _Minimum) / (_Maximum - _Minimum)) * SweepAngle;
        }

        internal void Desenhar(Graphics g, PointF Centro, float Raio, Font Fonte)
        {
            g.DrawArc(Pens.Black, Centro.X - Raio, Centro.Y - Raio, 2f * Raio, 2f * Raio, Angulo(_Minimum), SweepAngle);
            if (_Interval <= 0)
            {
                return;
            }
            Font lFonte = LabelStyle.Font ?? Fonte;
            int lQuantidade = (int)Math.Floor((_Maximum - _Minimum) / _Interval + 1e-9);
            for (int i = 0; i <= lQuantidade && i <= 1000; i++)
            {
                double lValor = _Minimum + i * _Interval;
                double lRadianos = Angulo(lValor) * Math.PI / 180.0;
                float lCos = (float)Math.Cos(lRadianos);
                float lSen = (float)Math.Sin(lRadianos);
                g.DrawLine(Pens.Black, Centro.X + lCos * Raio, Centro.Y + lSen * Raio, Centro.X + lCos * (Raio - 8f), Centro.Y + lSen * (Raio - 8f));
                string lTexto = lValor.ToString("0.##");
                SizeF lTamanho = g.MeasureString(lTexto, lFonte);
                float lRaioTexto = Raio + 4f + Math.Max(lTamanho.Width, lTamanho.Height) / 2f;
                g.DrawString(lTexto, lFonte, Brushes.Black, Centro.X + lCos * lRaioTexto - lTamanho.Width / 2f, Centro.Y + lSen * lRaioTexto - lTamanho.Height / 2f);
            }
        }
    }

    /// <summary>
    /// Mostrador linear vertical: escala, barra do valor e marcadores
    /// </summary>
    public class LinearGauge : ElementoGauge
    {
        public LinearGauge()
        {
            Pointers = new ColecaoGauge<LinearPointer>(this);
            Scales = new ColecaoGauge<LinearScale>(this);
        }

        public MolduraGauge BackFrame { get; } = new MolduraGauge();

        public PosicaoGauge Location { get; } = new PosicaoGauge();

        public TamanhoGauge Size { get; } = new TamanhoGauge();

        public GaugeOrientation Orientation { get; set; }

        public ColecaoGauge<LinearPointer> Pointers { get; private set; }

        public ColecaoGauge<LinearScale> Scales { get; private set; }

        /// <summary>
        /// Orientation is stored but never read, so the gauge is always laid out vertically, with
        /// Minimum at the bottom; Dundas instead lays a linear gauge out horizontally when
        /// Orientation is Horizontal.
        /// </summary>
        internal void Desenhar(Graphics g, RectangleF Area, GaugeContainer Recipiente, Font Fonte)
        {
            BackFrame.Desenhar(g, Area);
            foreach (LinearScale lEscala in Scales)
            {
                if (lEscala.Maximum <= lEscala.Minimum)
                {
                    continue;
                }
                float lX = Area.X + Area.Width * lEscala.Position / 100f;
                float lBaixo = Area.Bottom - Area.Height * lEscala.StartMargin / 100f;
                float lAlto = Area.Y + Area.Height * lEscala.EndMargin / 100f;
                foreach (LinearPointer lPonteiro in Pointers)
                {
                    InputValue lValor = Recipiente.Values.Procurar(lPonteiro.ValueSource);
                    double lNumero = lValor == null ? lEscala.Minimum : lValor.Value;
                    lPonteiro.Desenhar(g, Area, lX, lBaixo, lEscala.Posicao(lNumero, lBaixo, lAlto), lAlto);
                }
                lEscala.Desenhar(g, lX, lBaixo, lAlto, Fonte);
                // The loop stops after the first scale whose Maximum is above Minimum, and every
                // pointer is placed on that scale; Dundas draws every scale of the gauge.
                break;
            }
        }
    }

    /// <summary>
    /// Ponteiro linear: barra (termômetro) do mínimo até o valor, ou marcador triangular do lado
    /// de fora da escala quando MarkerStyle é definido
    /// </summary>
    public class LinearPointer : ElementoGauge
    {
        private MarkerStyle? _MarkerStyle;

        public Color FillGradientEndColor { get; set; } = Color.Red;

        public Color ThermometerBackColor { get; set; } = Color.Empty;

        public Color ThermometerBackGradientEndColor { get; set; } = Color.Empty;

        /// <summary>
        /// Comprimento do marcador em porcentagem da largura do mostrador
        /// </summary>
        public float MarkerLength { get; set; } = 20f;

        /// <summary>
        /// Largura da barra (porcentagem da largura) ou altura do marcador (porcentagem da altura)
        /// </summary>
        public float Width { get; set; } = 15f;

        public MarkerStyle MarkerStyle
        {
            get { return _MarkerStyle ?? MarkerStyle.Triangle; }
            set { _MarkerStyle = value; }
        }

        public Placement Placement { get; set; }

        public string ValueSource { get; set; } = "";

        internal void Desenhar(Graphics g, RectangleF Area, float X, float Baixo, float Y, float Alto)
        {
            using (SolidBrush lPreenchimento = new SolidBrush(FillGradientEndColor))
            {
                if (_MarkerStyle == null)
                {
                    float lLargura = Area.Width * Width / 100f;
                    Color lTubo = ThermometerBackColor.IsEmpty ? Color.WhiteSmoke : ThermometerBackColor;
                    using (SolidBrush lFundo = new SolidBrush(lTubo))
                    {
                        g.FillRectangle(lFundo, X - lLargura - 2f, Alto, lLargura, Baixo - Alto);
                    }
                    g.FillRectangle(lPreenchimento, X - lLargura - 2f, Y, lLargura, Baixo - Y);
                    g.DrawRectangle(Pens.Gray, X - lLargura - 2f, Alto, lLargura, Baixo - Alto);
                }
                else
                {
                    float lComprimento = Area.Width * MarkerLength / 200f;
                    float lMeiaAltura = Area.Height * Width / 200f;
                    PointF[] lTriangulo = new PointF[]
                    {
                        new PointF(X + 1f, Y),
                        new PointF(X + 1f + lComprimento, Y - lMeiaAltura),
                        new PointF(X + 1f + lComprimento, Y + lMeiaAltura)
                    };
                    g.FillPolygon(lPreenchimento, lTriangulo);
                    g.DrawPolygon(Pens.Black, lTriangulo);
                }
            }
        }
    }

    /// <summary>
    /// Escala linear de Minimum (embaixo) a Maximum (em cima); margens e posição em porcentagem
    /// </summary>
    public class LinearScale : ElementoGauge
    {
        private double _Minimum;
        private double _Maximum = 100;

        public double Maximum
        {
            get { return _Maximum; }
            set
            {
                _Maximum = value;
                Redesenhar();
            }
        }

        public double Minimum
        {
            get { return _Minimum; }
            set
            {
                _Minimum = value;
                Redesenhar();
            }
        }

        public float EndMargin { get; set; } = 8f;

        public float StartMargin { get; set; } = 8f;

        /// <summary>
        /// Posição da linha da escala em porcentagem da largura
        /// </summary>
        public float Position { get; set; } = 50f;

        /// <summary>
        /// Altura em pixels do valor, preso à escala
        /// </summary>
        internal float Posicao(double Valor, float Baixo, float Alto)
        {
            double lValor = Math.Max(_Minimum, Math.Min(_Maximum, Valor));
            return Baixo - (float)((lValor - _Minimum) / (_Maximum - _Minimum)) * (Baixo - Alto);
        }

        /// <summary>
        /// Linha com cinco intervalos numerados à esquerda
        /// </summary>
        internal void Desenhar(Graphics g, float X, float Baixo, float Alto, Font Fonte)
        {
            g.DrawLine(Pens.Black, X, Baixo, X, Alto);
            for (int i = 0; i <= 5; i++)
            {
                double lValor = _Minimum + (_Maximum - _Minimum) * i / 5.0;
                float lY = Posicao(lValor, Baixo, Alto);
                g.DrawLine(Pens.Black, X - 4f, lY, X + 4f, lY);
                string lTexto = lValor.ToString("0.##");
                SizeF lTamanho = g.MeasureString(lTexto, Fonte);
                g.DrawString(lTexto, Fonte, Brushes.Black, X + 6f, lY - lTamanho.Height / 2f);
            }
        }
    }

    /// <summary>
    /// Texto fixo
    /// </summary>
    public class GaugeLabel : ElementoGauge
    {
        public Color BackColor { get; set; } = Color.Empty;

        public Color BackGradientEndColor { get; set; } = Color.Empty;

        public PosicaoGauge Location { get; } = new PosicaoGauge();

        public TamanhoGauge Size { get; } = new TamanhoGauge();

        /// <summary>
        /// "" para o recipiente, ou "LinearGauges.Nome" / "CircularGauges.Nome"
        /// </summary>
        public string Parent { get; set; } = "";

        public string Text { get; set; } = "";

        internal void Desenhar(Graphics g, RectangleF Pai, Font Fonte)
        {
            RectangleF lArea = TamanhoGauge.Retangulo(Pai, Location, Size);
            if (!BackColor.IsEmpty)
            {
                using (SolidBrush lFundo = new SolidBrush(BackColor))
                {
                    g.FillRectangle(lFundo, lArea);
                }
            }
            using (StringFormat lFormato = new StringFormat())
            {
                lFormato.LineAlignment = StringAlignment.Center;
                g.DrawString(Text, Fonte, Brushes.Black, lArea, lFormato);
            }
        }
    }
}

// Substituto do controle Dundas.Gauges.WinControl.GaugeContainer (Dundas Gauge para Windows
// Forms): guarda os mostradores, indicadores, rótulos e valores de entrada que os designers
// montam e desenha o valor atual de forma simples com GDI+. Os valores podem ser definidos de
// qualquer thread: o desenho passa sempre pela thread da interface.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XNAPlot;

namespace Dundas.Gauges.WinControl
{
    public class GaugeContainer : Control, ISupportInitialize
    {
        private readonly Redesenho _Redesenho;

        public GaugeContainer()
        {
            _Redesenho = new Redesenho(this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            NumericIndicators = new ColecaoGauge<NumericIndicator>(this);
            Values = new ColecaoGauge<InputValue>(this);
            CircularGauges = new ColecaoGauge<CircularGauge>(this);
            LinearGauges = new ColecaoGauge<LinearGauge>(this);
            Labels = new ColecaoGauge<GaugeLabel>(this);
        }

        public MolduraGauge BackFrame { get; } = new MolduraGauge();

        public bool InternalBackgroundPaint { get; set; }

        public bool AutoLayout { get; set; }

        public ColecaoGauge<NumericIndicator> NumericIndicators { get; private set; }

        public ColecaoGauge<InputValue> Values { get; private set; }

        public ColecaoGauge<CircularGauge> CircularGauges { get; private set; }

        public ColecaoGauge<LinearGauge> LinearGauges { get; private set; }

        public ColecaoGauge<GaugeLabel> Labels { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        /// <summary>
        /// Um valor de entrada mudou: os indicadores ligados a ele passam a mostrá-lo
        /// </summary>
        internal void ValorAlterado(string Nome, double Valor)
        {
            foreach (NumericIndicator lIndicador in NumericIndicators)
            {
                if (lIndicador.ValueSource == Nome)
                {
                    lIndicador.Value = Valor;
                }
            }
            Redesenhar();
        }

        /// <summary>
        /// Pede um novo desenho; de outra thread, passa pela thread da interface
        /// </summary>
        internal void Redesenhar()
        {
            _Redesenho.Pedir();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            RectangleF lArea = ClientRectangle;
            BackFrame.Desenhar(g, lArea);
            foreach (CircularGauge lMostrador in CircularGauges)
            {
                lMostrador.Desenhar(g, TamanhoGauge.Retangulo(lArea, lMostrador.Location, lMostrador.Size), this, Font);
            }
            foreach (LinearGauge lMostrador in LinearGauges)
            {
                lMostrador.Desenhar(g, TamanhoGauge.Retangulo(lArea, lMostrador.Location, lMostrador.Size), this, Font);
            }
            foreach (GaugeLabel lRotulo in Labels)
            {
                lRotulo.Desenhar(g, AreaPai(lRotulo.Parent, lArea), Font);
            }
            foreach (NumericIndicator lIndicador in NumericIndicators)
            {
                lIndicador.Desenhar(g, AreaPai(lIndicador.Parent, lArea));
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// Retângulo do mostrador nomeado em Pai ("LinearGauges.Nome" ou "CircularGauges.Nome");
        /// sem pai, o do recipiente
        /// </summary>
        private RectangleF AreaPai(string Pai, RectangleF Area)
        {
            if (Pai != null && Pai.StartsWith("LinearGauges."))
            {
                LinearGauge lMostrador = LinearGauges.Procurar(Pai.Substring("LinearGauges.".Length));
                if (lMostrador != null)
                {
                    return TamanhoGauge.Retangulo(Area, lMostrador.Location, lMostrador.Size);
                }
            }
            if (Pai != null && Pai.StartsWith("CircularGauges."))
            {
                CircularGauge lMostrador = CircularGauges.Procurar(Pai.Substring("CircularGauges.".Length));
                if (lMostrador != null)
                {
                    return TamanhoGauge.Retangulo(Area, lMostrador.Location, lMostrador.Size);
                }
            }
            return Area;
        }
    }
}

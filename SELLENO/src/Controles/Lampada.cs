using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Interfaces;

namespace SELLENO.Controles
{
    /// <summary>
    /// Round status lamp: fills a circle with a diagonal gradient whose pair of colours depends on
    /// Estatus, one light and one dark colour per state.
    /// </summary>
    public class Lampada : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Starts as NaoTestada in the constructor, which paints with the "testando" colours.
        /// </summary>
        private Interfaces.DadosInterface.e_EstatusInterfaces _Estatus;

        private System.Drawing.Color _CorTestandoE = Color.Goldenrod;
        private System.Drawing.Color _CorTestandoClara = Color.Yellow;
        private System.Drawing.Color _CorErroE = Color.DarkRed;
        private System.Drawing.Color _CorErroClara = Color.Red;
        private System.Drawing.Color _CorTestadoE = Color.Navy;
        private System.Drawing.Color _CorTestadoClara = Color.Blue;
        private System.Drawing.Color _CorOKE = Color.DarkGreen;
        private System.Drawing.Color _CorOKClara = Color.LimeGreen;
        private System.Drawing.Color _CorUsadoE = Color.DarkSlateBlue;
        private System.Drawing.Color _CorUsadoClara = Color.MediumPurple;

        public Lampada()
        {
            InitializeComponent();
            _Estatus = DadosInterface.e_EstatusInterfaces.NaoTestada;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "Lampada";
            this.Size = new System.Drawing.Size(290, 269);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Lampada_Paint);
            this.ResumeLayout(false);
        }

        [Browsable(true)]
        public DadosInterface.e_EstatusInterfaces Estatus
        {
            get
            {
                return _Estatus;
            }
            set
            {
                // Repaints only on a real change, so setting the same status repeatedly costs
                // nothing.
                if (_Estatus != value)
                {
                    _Estatus = value;
                    this.Invalidate();
                    // The parent is invalidated too, so a container that draws the lamp through
                    // PintandoFundo also refreshes.
                    if (this.Parent != null) 
                    { this.Parent.Invalidate(); }
                }
            }
        }

        #region Cores

        #region Estados
        
        /// <summary>
        /// Cor na posição mais abaixo e mais a direita do gradiente no estado testando
        /// </summary>
        [Browsable(true)]
        public Color CorTestandoEscura
        {
            get
            {
                return _CorTestandoE;
            }
            set
            {
                _CorTestandoE = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Cor na posição mais acima e mais a esquerda do gradiente no estado testando
        /// </summary>
        public Color CorTestandoClara
        {
            get
            {
                return _CorTestandoClara;
            }
            set
            {
                _CorTestandoClara = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Cor na posição mais abaixo e mais a direita do gradiente no estado testada
        /// </summary>
        [Browsable(true)]
        public Color CorTestadoEscura
        {
            get
            {
                return _CorTestadoE;
            }
            set
            {
                _CorTestadoE = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Cor na posição mais acima e mais a esquerda do gradiente no estado testada
        /// </summary>
        public Color CorTestadoClara
        {
            get
            {
                return _CorTestadoClara;
            }
            set
            {
                _CorTestadoClara = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Cor na posição mais abaixo e mais a direita do gradiente no estado erro
        /// </summary>
        [Browsable(true)]
        public Color CorErroEscura
        {
            get
            {
                return _CorErroE;
            }
            set
            {
                _CorErroE = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Cor na posição mais acima e mais a esquerda do gradiente no estado erro
        /// </summary>
        public Color CorErroClara
        {
            get
            {
                return _CorErroClara;
            }
            set
            {
                _CorErroClara = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Cor na posição mais abaixo e mais a direita do gradiente no estado OK
        /// </summary>
        [Browsable(true)]
        public Color CorOKEscura
        {
            get
            {
                return _CorOKE;
            }
            set
            {
                _CorOKE = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Cor na posição mais acima e mais a esquerda do gradiente no estado OK
        /// </summary>
        public Color CorOKClara
        {
            get
            {
                return _CorOKClara;
            }
            set
            {
                _CorOKClara = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Cor na posição mais abaixo e mais a direita do gradiente no estado usada
        /// </summary>
        [Browsable(true)]
        public Color CorUsadaEscura
        {
            get
            {
                return _CorUsadoE;
            }
            set
            {
                _CorUsadoE = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Cor na posição mais acima e mais a esquerda do gradiente no estado usada
        /// </summary>
        public Color CorUsadaClara
        {
            get
            {
                return _CorUsadoClara;
            }
            set
            {
                _CorUsadoClara = value;
                this.Invalidate();
            }
        }

        #endregion

        #endregion

        #region Pinta

        /// <summary>
        /// Always paints over the whole client area; PintandoFundo fits the circle inside it.
        /// </summary>
        private void Lampada_Paint(object sender, PaintEventArgs e)
        {
            this.PintandoFundo(e.Graphics, new RectangleF(0.0F, 0.0F, (float)this.Width, (float)this.Height));
        }

        /// <summary>
        /// Public so other code can draw the lamp onto any Graphics; the circle's diameter is
        /// always Area.Height.
        /// </summary>
        public void PintandoFundo(Graphics e, RectangleF Area)
        {
            int x = 0;
            // Centres the circle horizontally, e.g. Area 290x269 gives x = 145 - 134.5 = 10 after
            // truncation. When the area is taller than wide, x is negative and the circle is
            // clipped on both sides.
            if (Area.Width != Area.Height)
            {
                x = (int)((Area.Width / 2.0F) - (Area.Height / 2.0F));
            }
            // The left edge ignores Area.Left, so only the top offset of the area is honoured.
            Rectangle retangulo = new Rectangle(x, (int)Area.Top, (int)Area.Height, (int)Area.Height);
            LinearGradientBrush Fundo;
            switch (_Estatus)
            {
                case DadosInterface.e_EstatusInterfaces.Erro:
                    Fundo = new LinearGradientBrush(retangulo, _CorErroClara, _CorErroE, LinearGradientMode.ForwardDiagonal);
                    break;
                case DadosInterface.e_EstatusInterfaces.Testado:
                    Fundo = new LinearGradientBrush(retangulo, _CorTestadoClara, _CorTestadoE, LinearGradientMode.ForwardDiagonal);
                    break;
                case DadosInterface.e_EstatusInterfaces.OK:
                    Fundo = new LinearGradientBrush(retangulo, _CorOKClara, _CorOKE, LinearGradientMode.ForwardDiagonal);
                    break;
                case DadosInterface.e_EstatusInterfaces.Usada:
                    Fundo = new LinearGradientBrush(retangulo, _CorUsadoClara, _CorUsadoE, LinearGradientMode.ForwardDiagonal);
                    break;
                // NaoTestada and any value not listed both use the "testando" colours.
                case DadosInterface.e_EstatusInterfaces.NaoTestada:
                default:
                    Fundo = new LinearGradientBrush(retangulo, _CorTestandoClara, _CorTestandoE, LinearGradientMode.ForwardDiagonal);
                    break;
            }
            e.SmoothingMode = SmoothingMode.HighQuality;
            e.CompositingQuality = CompositingQuality.HighQuality;
            e.FillEllipse(Fundo, retangulo);

            // The brush wraps a GDI+ object, so it is released after every paint rather than left
            // to the finalizer.
            Fundo.Dispose(); Fundo = null;
        }
        #endregion
    }
}

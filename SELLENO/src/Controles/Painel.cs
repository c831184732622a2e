/*
 * Lays out child controls as horizontal bands stacked top to bottom, separated by dividers held in
 * a Divisoes collection, and lets the user drag a divider with the left mouse button. Child
 * control i fills the space between the nearest visible divider above it (an index below i) and
 * the nearest visible divider at index i or later, so controls and dividers are paired by their
 * positions in their lists. A drag takes three steps: MouseMove with no button pressed finds a
 * divider and sets the split cursor, MouseDown starts a hatched preview, and MouseUp hands the
 * final top to the collection. AtivarDesativar hides or shows a band together with the dividers
 * around it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SELLENO.Controles
{
    [System.ComponentModel.Designer(typeof(PainelDesigner))]
    internal class Painel : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The divider collection is disposed and cleared together with components, and only when
        /// disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                _Divisoes.Dispose();
                _Divisoes = null;
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Painel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "Painel";
            this.Size = new System.Drawing.Size(580, 424);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Painel_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Painel_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Painel_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Painel_MouseUp);
            this.SizeChanged += new System.EventHandler(this.Painel_SizeChanged);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Set only by PintarBorda; when true, Paint draws a dashed light-gray outline one pen
        /// width inside the right and bottom edges.
        /// </summary>
        private bool _PintarBorda;
        private Divisoes _Divisoes;
        /// <summary>
        /// Preview of the divider being dragged: MouseMove copies the hovered divider's Top and
        /// Largura here and then moves its Top during the drag; Top starts at -1.
        /// </summary>
        private Divisoes.Divisao _DivisaoTemp;
        /// <summary>
        /// True from a left MouseDown over a divider until the left MouseUp; it controls the
        /// preview painting, the drag movement and the cursor reset in Control_MouseMove.
        /// </summary>
        private bool _PintarDivisaoTemp;
        /// <summary>
        /// Index of the divider last found under the pointer with no button pressed; the drag moves
        /// and then commits that divider.
        /// </summary>
        private int _IndexDivisao;
        /// <summary>
        /// Minimum passed to Divisoes.PodeReposicionar and Divisoes.Reposicionar whenever a divider
        /// is moved.
        /// </summary>
        private int _LarguraMinima;

        #region "Construtores"
        public Painel()
        {
            InitializeComponent();
            this.BackColor = Color.Transparent;

            _PintarBorda = false;

            _DivisaoTemp = new Divisoes.Divisao();
            _DivisaoTemp.Top = -1;
            _PintarDivisaoTemp = false;

            _Divisoes = new Divisoes();
            // Adding a divider only repaints; a resize also re-lays the child controls, because
            // divider positions decide their bounds.
            _Divisoes.DivisaoAdd += new Divisoes.DivisaoHandler(_Divisoes_DivisaoAdd);
            _Divisoes.DivisaoResized += new Divisoes.DivisaoHandler(_Divisoes_DivisaoResized);

            _LarguraMinima = 20;
        }

        private void _Divisoes_DivisaoAdd()
        {
            this.Invalidate();
        }

        private void _Divisoes_DivisaoResized()
        {
            ReposicionarControles();
            this.Invalidate();
        }

        public Divisoes Divisoes
        {
            set
            {
                // A null assignment is replaced with an empty collection, so the paint, mouse and
                // layout code can use Count and the indexer without null checks.
                _Divisoes = value;
                if (_Divisoes == null)
                {
                    _Divisoes = new Divisoes();
                }
            }
            get
            {
                return _Divisoes;
            }
        }
        #endregion
        #region "Métodos"
        /// <summary>
        /// Nothing here resets the flag, so once called the outline stays for the life of the
        /// control.
        /// </summary>
        [System.ComponentModel.DesignOnly(true)]
        public void PintarBorda()
        {
            _PintarBorda = true;
        }

        private void Painel_Paint(object sender, PaintEventArgs e)
        {
            if (_PintarBorda)
            {
                System.Drawing.Pen p=new System.Drawing.Pen(System.Drawing.Color.LightGray);                
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                // Lines stop at Width and Height minus the pen width, so the right and bottom
                // strokes fall inside the client area.
                e.Graphics.DrawLine(p, 0,0, this.Width - p.Width, 0);
                e.Graphics.DrawLine(p, this.Width - p.Width, 0, this.Width - p.Width, this.Height - p.Width);
                e.Graphics.DrawLine(p, this.Width-p.Width, this.Height - p.Width, 0, this.Height - p.Width);
                e.Graphics.DrawLine(p, 0, this.Height - p.Width, 0, 0);
            }

            // Visible dividers are filled across the full width at their Top, with height Largura,
            // in the colour named GradientActiveCaption; hidden ones are not drawn.
            for (int i = 0; i < _Divisoes.Count; i++)
            {
                if (_Divisoes[i].Visible)
                {
                    //Pintar a divisão
                    System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.LightGray);
                    e.Graphics.FillRectangle(new System.Drawing.SolidBrush(Color.FromName("GradientActiveCaption")), 0, _Divisoes[i].Top, this.Width - p.Width, _Divisoes[i].Largura);

                }
            }

            // Drawn last so the hatched preview covers the real divider while the drag is under
            // way.
            if (_PintarDivisaoTemp)
            {
                System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.LightGray);
                System.Drawing.Drawing2D.HatchBrush lgb;

                lgb = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DiagonalCross, System.Drawing.Color.Gray);
                e.Graphics.FillRectangle(lgb, 0, _DivisaoTemp.Top, this.Width - p.Width, _DivisaoTemp.Largura);
            }
        }

        private void Painel_SizeChanged(object sender, System.EventArgs e)
        {
            if (_Divisoes != null)
            {
                // The collection gets the new height before layout runs, and the bottom band,
                // whose height runs to this.Height, follows the resize.
                _Divisoes.AlturaControle = this.Height;
                ReposicionarControles();
            }
        }
        #endregion
        #region "divisor"

        private void Painel_MouseMove(object sender, MouseEventArgs e)
        {
            int i;
            // With no left button this is a hover test: the first visible divider whose band
            // Top..Top+Largura contains the pointer's Y is copied into the preview and gets the
            // split cursor; if none contains it the cursor ends as Default, and with no dividers
            // the cursor is left unchanged.
            if (e.Button != MouseButtons.Left)
            {
                for (i = 0; i < _Divisoes.Count; i++)
                {
                    if (e.Y >= _Divisoes[i].Top && e.Y <= (_Divisoes[i].Top + _Divisoes[i].Largura) && _Divisoes[i].Visible)
                    {
                        _DivisaoTemp.Top = _Divisoes[i].Top;
                        _DivisaoTemp.Largura = _Divisoes[i].Largura;
                        _IndexDivisao = i;
                        this.Cursor = Cursors.HSplit;
                        return;
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                    }
                }
                return;
            }

            // During a drag the proposed top is just e.Y, because the Top terms cancel;
            // PodeReposicionar returns the top the preview actually uses, and the real divider
            // does not move until MouseUp.
            if (e.Button == MouseButtons.Left && _PintarDivisaoTemp)
            {
                _DivisaoTemp.Top = _Divisoes.PodeReposicionar(_IndexDivisao, _DivisaoTemp.Top + (e.Y - _DivisaoTemp.Top), _LarguraMinima);
                this.Invalidate();
            }
        }

        private void Painel_MouseDown(object sender, MouseEventArgs e)
        {
            // The cursor also serves as hit-test state: it is HSplit only when the last MouseMove
            // with no button found a divider, so a press anywhere else starts no drag.
            if (e.Button == MouseButtons.Left && this.Cursor == Cursors.HSplit)
            {
                _PintarDivisaoTemp = true;
            }
        }

        private void Painel_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (_PintarDivisaoTemp)
                {
                    _PintarDivisaoTemp = false;
                    // Commits the preview position; repainting and relayout follow through the
                    // DivisaoResized handler when the collection raises that event.
                    _Divisoes.Reposicionar(_IndexDivisao, _DivisaoTemp.Top, _LarguraMinima);
                }

            }
        }
        #endregion
        #region "controles"
        /// <summary>
        /// Every added control triggers a full relayout, and its nested children get the MouseMove
        /// hook so the split cursor is cleared when the pointer moves off a divider onto them.
        /// </summary>
        protected override void OnControlAdded(System.Windows.Forms.ControlEventArgs e)
        {
            ReposicionarControles();
            CriarRemoverHandlerMouseMove(true, e.Control);
            base.OnControlAdded(e);
        }

        /// <summary>
        /// Walks the children of Controle at every depth, but not Controle itself, and adds or
        /// removes Control_MouseMove as Criar chooses.
        /// </summary>
        private void CriarRemoverHandlerMouseMove(bool Criar, Control Controle)
        {
            int i;

            for (i = 0; i < Controle.Controls.Count; i++)
            {
                if (Criar)
                {
                    Controle.Controls[i].MouseMove += new System.Windows.Forms.MouseEventHandler(Control_MouseMove);
                }
                else
                {
                    Controle.Controls[i].MouseMove -= new System.Windows.Forms.MouseEventHandler(Control_MouseMove);
                }
                if (Controle.Controls[i].Controls.Count > 0)
                {
                    CriarRemoverHandlerMouseMove(Criar, Controle.Controls[i]);
                }
            }
        }

        protected override void OnControlRemoved(System.Windows.Forms.ControlEventArgs e)
        {
            CriarRemoverHandlerMouseMove(false, e.Control);
            base.OnControlRemoved(e);
        }

        /// <summary>
        /// Child controls cover the panel, so without this the HSplit cursor would stay after the
        /// pointer leaves a divider over a child; during a drag the cursor is kept.
        /// </summary>
        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_PintarDivisaoTemp)
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
        #region "Ativando/Desativando Controles"
        /// <summary>
        /// index refers both to a child control and to the divider just below it.
        /// </summary>
        internal void AtivarDesativar(bool Ativar, int index)
        {
            if (Ativar)
            {
                Ativando(index);
            }
            else
            {
                Desativando(index);
            }
        }

        /// <summary>
        /// Shows the control at index and its divider, then hides that divider again if no later
        /// control is visible, so the last visible band has no divider under it; finally the
        /// nearest visible control above gets its divider shown, which separates it from the band
        /// just revealed.
        /// </summary>
        private void Ativando(int index)
        {
            bool achou;

            if (index < _Divisoes.Count)
            {
                _Divisoes[index].Visible = true;
            }

            if (index <= this.Controls.Count && this.Controls.Count > 0)
            {
                this.Controls[index].Visible = true;
            }

            achou = false;
            //verificar se existe algum controle visivel deste divisor pra baixo
            for (int i = index + 1; i < this.Controls.Count; i++)
            {
                if (this.Controls[i].Visible)
                {
                    achou = true;
                    break;
                }
            }

            //se não ele esconde o divisor
            if (!achou)
            {
                if (index < _Divisoes.Count)
                {
                    _Divisoes[index].Visible = false;
                }
            }

            //mostrar o proximo divisor
            for (int i = index - 1; i >= 0; i--)
            {
                if (this.Controls[i].Visible)
                {
                    if (i < _Divisoes.Count)
                    {
                        _Divisoes[i].Visible = true;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Hides the control at index and its divider; for index 0 nothing more is done. Otherwise,
        /// when no control from index onward is visible, the divider above (index - 1) is hidden
        /// too, so no divider is left below the last visible band.
        /// </summary>
        private void Desativando(int index)
        {
            bool achou = false;

            if (index < _Divisoes.Count)
            {
                _Divisoes[index].Visible = false;
            }

            if (index <= this.Controls.Count && this.Controls.Count > 0)
            {
                this.Controls[index].Visible = false;
            }

            if (index == 0)
            {
                return;
            }

            //desativar os divisores 
            achou = false;
            for (int i = index; i < this.Controls.Count; i++)
            {
                if (this.Controls[i].Visible)
                {
                    achou = true;
                    break;
                }
            }

            if (!achou)
            {
                if (_Divisoes.Count > index - 1)
                {
                    _Divisoes[index - 1].Visible = false;
                }
            }

            //procurar o primeiro visivel pra cima
            achou = false;
            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (this.Controls[i].Visible)
                {
                    //procurar por algum visivel por cima dele
                    for (int j = i + 1; j < this.Controls.Count; j++)
                    {
                        if (this.Controls[j].Visible)
                        {
                            achou = true;
                            break;
                        }
                    }
                    if (!achou)
                    {
                        //esconde o divisor
                        if (i < _Divisoes.Count)
                        {
                            _Divisoes[i].Visible = false;
                            break;
                        }
                    }
                }
            }
        }
        #endregion
        #region "Redimensionar controles"
        /// <summary>
        /// Reposiciona os controles com as configurações dos divisores
        /// </summary>
        public void ReposicionarControles()
        {
            // With no dividers, the first control is shown filling the panel and all the others
            // are hidden. With dividers, each control spans the full width from RetornarTopDeste
            // to RetornarTopoProximoPainel: for example, Height 400 and dividers at Top 100 and
            // 250 with Largura 5 give controls at 0..100, 105..250 and 255..400, and hiding the
            // second divider stretches both the second and third controls to 105..400.
            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (_Divisoes.Count == 0)
                {
                    if (i == 0)
                    {
                        this.Controls[0].Top = 0;
                        this.Controls[0].Left = 0;
                        this.Controls[0].Width = this.Width;
                        this.Controls[0].Height = this.Height;
                        this.Controls[0].Visible = true;
                    }
                    else
                    {
                        this.Controls[i].Visible = false;
                    }
                }
                else
                {
                    int topoProximoControle = RetornarTopoProximoPainel(i);
                    int topoAtual = RetornarTopDeste(i);

                    this.Controls[i].Top = topoAtual;
                    this.Controls[i].Left = 0;
                    this.Controls[i].Width = this.Width;
                    this.Controls[i].Height = topoProximoControle - topoAtual;
                }
            }
        }

        /// <summary>
        /// Returns the Top of the first visible divider at index or later, which is where the
        /// control at index ends; if there is none, returns the panel height.
        /// </summary>
        private int RetornarTopoProximoPainel(int index)
        {
            for (int i = index; i < _Divisoes.Count; i++)
            {
                if (_Divisoes[i].Visible)
                {
                    return (int)_Divisoes[i].Top;
                }
            }
            return this.Height;
        }

        /// <summary>
        /// Returns the bottom edge (Top + Largura) of the nearest visible divider before index,
        /// which is where the control at index starts; if there is none, returns 0.
        /// </summary>
        private int RetornarTopDeste(int index)
        {
            for (int i = index - 1; i >= 0; i--)
            {
                if (_Divisoes[i].Visible)
                {
                    return (int)(_Divisoes[i].Top + _Divisoes[i].Largura);
                }
            }
            return 0;
        }
        #endregion
    }
}

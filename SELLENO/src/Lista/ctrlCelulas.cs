using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

namespace Lista
{
    /// <summary>
    /// Classe base da celula das listas. Deve ser usada somente pela célula da list.
    /// Qualquer controle adicionado, não será levado em conta.
    /// </summary>
    internal class ctrlCelulaBase : System.Windows.Forms.UserControl
    {
        #region Designer

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox checkBox1;

        private void InitializeComponent()
        {
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(3, 22);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(15, 14);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // ctrlCelulaBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBox1);
            this.Name = "ctrlCelulaBase";
            this.Size = new System.Drawing.Size(144, 67);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctrlCelula_Paint);
            this.Resize += new System.EventHandler(this.ctrlCelulaBase_Resize);
            this.SizeChanged += new System.EventHandler(this.ctrlCelulaBase_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Eventos/Delegates

        /// <summary>
        /// Informa que um control foi adicionada à celula.
        /// Obs: Enviado sempre que o Control é definido na property Controle 
        /// </summary>
        public event clListaUsoGeral.d_CelulaGeral ControleAdicionado;

        /// <summary>
        /// Informa que o checkbox foi marcado ou desmarcado
        /// </summary>
        public event clListaUsoGeral.d_CelulaChecked CelulaChecked;

        /// <summary>
        /// Informa que um control foi adicionada à celula.
        /// Obs: Enviado sempre que o Control é definido na property Controle 
        /// </summary>
        protected void InvokeControleAdicionado()
        {
            try
            {
                // Handler exceptions are swallowed so that a failing subscriber cannot break
                // setting the control.
                if (ControleAdicionado != null)
                    ControleAdicionado(this);
            }
            catch { }
        }

        /// <summary>
        /// Informa que o checkbox foi marcado ou desmarcado
        /// </summary>
        protected void InvokeCelulaChecked()
        {
            // Exceptions from handlers are swallowed so that checking the box always completes.
            try
            {
                if (CelulaChecked != null)
                    CelulaChecked(this, checkBox1.Checked);
            }
            catch { }
        }
        #endregion

        #region Propertys

        /// <summary>
        /// Cria uma nova instância da classe ctrlCelulaBase
        /// </summary>
        public ctrlCelulaBase()
        {
            InitializeComponent();

            this.BackColor = Color.Transparent;
            _TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            _Text = "";
            _DrawText = true;
            _DrawComplementar = null;
            _TextoPadrao = "";

            checkBox1.Visible = false;
        }

        /// <summary>
        /// Cria uma nova instância da classe ctrlCelulaBase com o texto especificado
        /// </summary>
        /// <param name="Text"></param>
        public ctrlCelulaBase(string Text)
            : this()
        {
            if (Text != null)
                this._Text = Text;
        }

        /// <summary>
        /// Texto
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Browsable(true)]
        public override string Text
        {
            get
            {
                // The default text is reported as empty, so callers cannot tell it apart from ""
                // through Text.
                if (_Text != _TextoPadrao)
                    return _Text;
                else
                    return "";
            }
            set
            {
                if (value == null)
                    value = "";

                if (_Text != value)
                {
                    _Text = value;
                    // Setting "" stores the default text instead, which keeps Empty true and gives
                    // the cell something to draw.
                    if (value == "")
                        _Text = _TextoPadrao;

                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Texto
        /// </summary>
        string _Text;

        /// <summary>
        /// Informa se o texto deve ser desenhado
        /// </summary>
        public bool DrawText
        {
            get
            {
                return _DrawText;
            }
            set
            {
                if (_DrawText != value)
                {
                    _DrawText = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Aliamento do texto na célula
        /// </summary>
        System.Drawing.ContentAlignment _TextAlignment;

        /// <summary>
        /// Aliamento do texto na célula
        /// </summary>
        public System.Drawing.ContentAlignment TextAlignment
        {
            get
            {
                return _TextAlignment;
            }
            set
            {
                if (_TextAlignment != value)
                {
                    _TextAlignment = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Controle que esta na célula
        /// </summary>
        System.Windows.Forms.Control _Controle;

        /// <summary>
        /// Controle que esta na célula
        /// </summary>
        public System.Windows.Forms.Control Controle
        {
            get
            {
                return _Controle;
            }
            set
            {
                // Any previous control is taken out of the cell before the new one is stored. It
                // is not disposed; use RemoverControle(true) for that.
                if (Controle != null)
                    this.Controls.Remove(_Controle);

                _Controle = value;
                if (value != null)
                {
                    // The added control is hidden and stretched to the cell size. The cell keeps
                    // painting its own text.
                    value.Visible = false;
                    this.Controls.Add(value);
                    AjustarControles();

                    InvokeControleAdicionado();
                }
            }
        }

        /// <summary>
        /// Informa se é para desenhar ao redor do controle um botão de celula da lista
        /// </summary>
        bool _ControlButton;

        /// <summary>
        /// Informa se é para desenhar um texto de complemento da célula
        /// </summary>
        bool _DrawText;

        /// <summary>
        /// Método que será chamado para a pintura de controles
        /// </summary>
        clListaUsoGeral.d_DrawComplementar _DrawComplementar;

        /// <summary>
        /// Método que será chamado para a pintura de controles
        /// </summary>
        public clListaUsoGeral.d_DrawComplementar DrawComplementar
        {
            get
            {
                return _DrawComplementar;
            }
            set
            {
                _DrawComplementar = value;
            }
        }

        /// <summary>
        /// Texto padrão, quando informado a causa do Empty retornar true
        /// </summary>
        string _TextoPadrao;

        /// <summary>
        /// Texto padrão, quando informado a causa do Empty retornar true
        /// </summary>
        public string TextoPadrao
        {
            get
            {
                return _TextoPadrao;
            }
            set
            {
                if (value != null)
                {
                    _TextoPadrao = value;

                    // The new default is applied only when the current text is truly "", and not
                    // when it equals the old default.
                    if (_Text == "")
                        _Text = value;
                }
            }
        }

        /// <summary>
        /// Retorna se o texto atual é igual ao texto padrão
        /// </summary>
        public bool Empty
        {
            get
            {
                return _Text == _TextoPadrao;
            }
        }

        /// <summary>
        /// Retorna se deve usar o CheckBox ou não.
        /// </summary>
        public bool CheckBox
        {
            get
            {
                return checkBox1.Visible;
            }
            set
            {
                // Turning the checkbox on repositions it straight away. Turning it off just hides
                // it.
                if (value && !checkBox1.Visible)
                {
                    checkBox1.Visible = true;
                    AjustarControles();
                }
                else if (!value && checkBox1.Visible)
                {
                    checkBox1.Visible = false;
                }
            }
        }

        /// <summary>
        /// Retorna se esta checado.
        /// </summary>
        public bool Checked
        {
            get
            {
                return checkBox1.Checked;
            }
            set
            {
                checkBox1.Checked = value;
            }
        }

        #endregion

        #region Methods
        protected virtual void ctrlCelula_Paint(object sender, PaintEventArgs e)
        {
            if (_DrawComplementar != null)
            {
                // The extra drawing runs first, so the cell text is painted over it.
                _DrawComplementar(e.Graphics, new RectangleF(0, 0,this.Width,this.Height));
            }

            if (_DrawText)
                DrawingText(e.Graphics);
        }

        /// <summary>
        /// Imprime um texto próprio da celula
        /// </summary>
        /// <param name="e"></param>
        void DrawingText(System.Drawing.Graphics e)
        {
            float x,y;
            // The text is measured with TextRenderer but drawn with Graphics.DrawString, so the
            // centred positions can be off by a few pixels.
            Size tam = System.Windows.Forms.TextRenderer.MeasureText(_Text, this.Font);

            switch (_TextAlignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    x = 2; break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    // This uses integer division. For example, width 144 and text width 51 give 72
                    // - 25 = 47.
                    x = this.Width / 2 - tam.Width / 2; break;
                default:
                    // Every right-aligned value, and any other unmatched one, falls here, 2 px
                    // from the right edge.
                    x = this.Width - tam.Width - 2; break;
            }

            switch (_TextAlignment)
            {
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    y = this.Height - tam.Height - 2;
                    break;

                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    y = this.Height / 2 - tam.Height / 2;
                    break;

                default:
                    // Top alignments fall here, 2 px from the top.
                    y = 2;
                    break;
            }

            e.DrawString(_Text, this.Font, new SolidBrush(this.ForeColor), x, y);
        }

        /// <summary>
        /// Remove o controle da celula
        /// </summary>
        /// <param name="Dispose">Informa se é para destruir o controle da célula</param>
        public void RemoverControle(bool Dispose)
        {
            if (_Controle != null)
            {
                this.Controls.Remove(_Controle);
                if (Dispose)
                    _Controle.Dispose();

                _Controle = null;
            }
        }

        /// <summary>
        /// Ajusta o controle para ficar da forma de acordo com o UserControl atual
        /// </summary>
        private void AjustarControles()
        {
            if (_Controle != null)
            {
                _Controle.Width = this.Width;
                _Controle.Height = this.Height;

                // The control was just given the cell height, so this test is false and Top is
                // always 0.
                if (this.Height > _Controle.Height)
                    _Controle.Top = this.Height / 2 - _Controle.Height / 2;
                else
                    _Controle.Top = 0;
            }

            if (checkBox1.Visible)
            {
                checkBox1.Left = 0;
                // The checkbox is centred vertically at the left edge, over any control in the
                // cell.
                checkBox1.Top = this.Height / 2 - checkBox1.Height / 2;
            }
        }
        #endregion

        private void ctrlCelulaBase_Resize(object sender, EventArgs e)
        {
            AjustarControles();
        }

        private void ctrlCelulaBase_SizeChanged(object sender, EventArgs e)
        {
            AjustarControles();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            InvokeCelulaChecked();
        }
    }

    /// <summary>
    /// Classe que desenha a celula de uma coluna da lista
    /// </summary>
    internal class ctrlCelulaColuna : ctrlCelulaBase
    {
        #region Designer
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ctrlCelula
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctrlCelula";
            this.Size = new System.Drawing.Size(144, 67);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctrlCelula_Paint);
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Propertys

        /// <summary>
        /// Cria uma nova instância da classe ctrlCelulaColuna
        /// </summary>
        public ctrlCelulaColuna()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods
        protected override void ctrlCelula_Paint(object sender, PaintEventArgs e)
        {
            // The base drawing happens first, so the separator lines end up on top of the text.
            base.ctrlCelula_Paint(sender, e);
            DrawLines(e.Graphics);
        }

        /// <summary>
        /// Desenha linhas ao redor da celula
        /// </summary>
        /// <param name="e"></param>
        void DrawLines(System.Drawing.Graphics e)
        {
            Pen p = new Pen(Brushes.White);
            // This draws a white line with a border-colour line just left of it, forming a
            // separator 3 px in from the right edge, with a gap of 3 px at the top and 5 px at the
            // bottom.
            e.DrawLine(p, this.Width - 2, 3, this.Width - 2, this.Height - 5);

            p = new Pen(new SolidBrush(Color.FromName("ActiveBorder")));
            e.DrawLine(p, this.Width - 3, 3, this.Width - 3, this.Height - 5);
        }
        #endregion
    }
}

/*
 * A list row made of cell controls laid out side by side. Cells live in the _Celulas collection,
 * and its add and remove events drive the setup. An added cell becomes a child control, the row is
 * relaid and its total width recalculated, and the cell's resize, mouse, control-added and checked
 * events are wired back into the row; removal undoes the wiring. The row paints itself with
 * highlight colors while selected and otherwise takes its parent's colors. The row's check state
 * is mirrored on the first cell only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lista
{
    internal class ctrlItens : ctrlItemBase
    {
        /// <summary>
        /// Cells of this row. Subscribing in the constructor means every later Add or Remove goes
        /// through _Colunas_onAdded or _Colunas_onRemoved.
        /// </summary>
        protected clColecaoCelulas _Celulas = new clColecaoCelulas();
        /// <summary>
        /// Highlight background used by the Paint handler while the row is selected, taken from the
        /// system color named MenuHighlight.
        /// </summary>
        protected Color _BackColorSelectedItem = Color.FromName("MenuHighlight");
        protected Color _ForeColorSelectedItem = Color.White;
        private System.ComponentModel.IContainer components;

        #region ***   Construtores   ***
        public ctrlItens()
        {
            InitializeComponent();

            this._Celulas.onAdded += new Lista.clListaUsoGeral.d_CelulaGeral(_Colunas_onAdded);
            this._Celulas.onRemoved += new Lista.clListaUsoGeral.d_CelulaGeral(_Colunas_onRemoved);
        }

        /// <summary>
        /// Starts the row with one text cell; a null Text yields a row with no cells.
        /// </summary>
        public ctrlItens(string Text)
            : this()
        {
            if (Text != null)
            {
                Lista.ctrlCelulaBase Col = new Lista.ctrlCelulaBase(Text);
                this._Celulas.Add(Col);
            }
        }
        #endregion

        #region ***   Propriedades   ***

        /// <summary>
        /// Returns the field itself, so callers adding subitems, as StatusComunicacao does, go
        /// through the same wiring as any other add.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [EditorAttribute(typeof(clListaColumnEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public clColecaoCelulas SubItems
        {
            get
            {
                return this._Celulas;
            }
        }

        //Não mudar para  virtual, este controle tem outra checkbox
        public override bool Checked
        {
            get
            {
                return base.Checked;
            }
            set
            {
                base.Checked = value;

                // Pushes the value to the first cell only when the stored item flag and that cell
                // disagree, so the cell is not written when they already match. With no cells,
                // only the base state changes.
                if (this._Celulas.Count > 0 && this._ItemChecked != this._Celulas[0].Checked)
                {
                    this._Celulas[0].Checked = value;
                }
            }
        }
        #endregion

        #region ***   Eventos   ***

        /// <summary>
        /// Colors are assigned on every paint before the base paint runs. A row without a parent
        /// keeps its current colors when not selected.
        /// </summary>
        protected override void ctrlColunas_Paint(object sender, PaintEventArgs e)
        {
            if (this.Selected)
            {
                this.BackColor = this._BackColorSelectedItem;
                this.ForeColor = this._ForeColorSelectedItem;
            }
            else
            {
                if (this.Parent != null)
                {
                    this.BackColor = this.Parent.BackColor;
                    this.ForeColor = this.Parent.ForeColor;
                }
            }

            base.ctrlColunas_Paint(sender, e);
        }

        /// <summary>
        /// Arranging the controls on the item.
        /// </summary>
        public override void ReposicionarColunas()
        {
            ReposicionandoColunas(this._Celulas);
        }

        protected override void clListaColumnEditor_ItemAdd(ref object sender)
        {
            this._Colunas_onAdded((Lista.ctrlCelulaBase)sender);
        }

        /// <summary>
        /// Showing/hiding items control
        /// </summary>
        protected override void MostrarEsconderControles()
        {
            MostrandoEscondendoControles(this._Celulas);
        }

        /// <summary>
        /// Order matters: the cell must be a child control before ReposicionarColunas places it and
        /// before the total width is recalculated. The cell also takes on the row's checkbox
        /// setting.
        /// </summary>
        private void _Colunas_onAdded(Lista.ctrlCelulaBase Celula)
        {
            //Adding item to the collection
            this.Controls.Add(Celula);

            ReposicionarColunas();

            RecalculandoComprimentoTotal(this._Celulas);

            Celula.CheckBox = this._CheckBox;

            Celula.Resize += new System.EventHandler(this.Celula_Resize);
            Celula.SizeChanged += new System.EventHandler(this.Celula_SizeChanged);
            Celula.MouseDown +=new MouseEventHandler(Celula_MouseDown);
            Celula.ControleAdicionado += new clListaUsoGeral.d_CelulaGeral(Celula_ControleAdicionado);
            Celula.CelulaChecked += new clListaUsoGeral.d_CelulaChecked(Celula_CelulaChecked);
        }

        /// <summary>
        /// Unsubscribes with new delegate instances, which still removes the handlers because
        /// delegate equality compares target and method.
        /// </summary>
        private void _Colunas_onRemoved(Lista.ctrlCelulaBase Celula)
        {
            //Removendo item from the collection
            this.Controls.Remove(Celula);

            Celula.Resize -= new System.EventHandler(this.Celula_Resize);
            Celula.SizeChanged -= new System.EventHandler(this.Celula_SizeChanged);
            Celula.MouseDown -= new MouseEventHandler(Celula_MouseDown);
            Celula.ControleAdicionado -= new clListaUsoGeral.d_CelulaGeral(Celula_ControleAdicionado);
            Celula.CelulaChecked -= new clListaUsoGeral.d_CelulaChecked(Celula_CelulaChecked);

            ReposicionarColunas();
        }

        private void Celula_Resize(object sender, System.EventArgs e)
        {
            ReposicionarColunas();

            RecalculandoComprimentoTotal(this._Celulas);
        }

        void Celula_SizeChanged(object sender, EventArgs e)
        {
            ReposicionarColunas();

            RecalculandoComprimentoTotal(this._Celulas);
        }

        /// <summary>
        /// Fire the mouse down event when click in the colun object
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Paraneters</param>
        private void Celula_MouseDown(object sender, MouseEventArgs e)
        {
            // Cell-relative mouse coordinates are shifted by the cell's position so the row raises
            // MouseDown in its own coordinates. For example, a click at (5, 3) in a cell at Left
            // 130, Top 0 arrives as (135, 3).
            Lista.ctrlCelulaBase Celula = (Lista.ctrlCelulaBase)sender;

            MouseEventArgs NovoE = new MouseEventArgs(e.Button, e.Clicks, e.X + Celula.Left, e.Y + Celula.Top, e.Delta);

            this.OnMouseDown(NovoE);

            // Moves focus into the cell's embedded control when it and the cell are visible and
            // enabled. An exact ComboBox also opens its list, but a subclass does not, because the
            // type is compared exactly.
            if (Celula.Controle != null &&
                Celula.Controle.Visible &&
                Celula.Enabled &&
                Celula.Controle.Enabled)
            {
                Celula.Controle.Focus();

                if (Celula.Controle.GetType() == typeof(ComboBox))
                {
                    ((ComboBox)(Celula.Controle)).DroppedDown = true;
                }
            }
        }

        private void Celula_ControleAdicionado(Lista.ctrlCelulaBase Celula)
        {
            MostrarEsconderControles();
        }

        /// <summary>
        /// When some control on the item is checked or unchecked fire the back event
        /// </summary>
        /// <param name="e">Control that fire the event</param>
        /// <param name="Checked">True when is checked of false when is unchecked</param>
        private void Celula_CelulaChecked(ctrlCelulaBase e, bool Checked)
        {
            // Records the new state from the cell, then raises the row's checked notification even
            // when the state did not change.
            if (Checked != this._ItemChecked)
            {
                this._ItemChecked = Checked;
            }

            InvokeItemChecked();
        }
        #endregion

        #region ***   Métodos   ***

        /// <summary>
        /// Showing/hiding the first control check mark.
        /// </summary>
        /// <param name="Mostrar">True show the first control check mark otherwise false</param>
        public override void MostrarOcultarCheckBox(bool Mostrar)
        {
            // Only the first cell ever shows a checkbox, and it is written only when its current
            // setting differs.
            base.MostrarOcultarCheckBox(Mostrar);

            if (this._Celulas.Count > 0)
            {
                if (this._Celulas[0].CheckBox != Mostrar)
                {
                    this._Celulas[0].CheckBox = Mostrar;
                }
            }
        }
        #endregion

        #region Component Designer generated code
        //---------------------------------------------------------------------------------
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ctrlColunas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctrlColunas";
            this.Size = new System.Drawing.Size(692, 20);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctrlColunas_Paint);
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}

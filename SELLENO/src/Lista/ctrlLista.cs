/*
 * Draws a list of row controls under a header control, framed by four border controls whose sizes
 * come from Margin, with its own horizontal and vertical scroll bars. Rows put into Items get
 * their event handlers attached, become child controls and are stacked under the header.
 * SelectedItems and CheckedItems are kept in step with each row's Selected and Checked flags
 * through collection events, and those handlers raise onItemSelected and onItemChecked. Scrolling
 * moves controls instead of drawing: the horizontal bar shifts the header's Left, which is copied
 * to the rows, and the vertical bar changes _YLinha, the Y from which rows are restacked. Each
 * resize recomputes borders, header length, row positions and scroll bars in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lista
{
    class ctrlLista : UserControl
    {
        #region Variáveis

        private System.ComponentModel.IContainer components;
        internal ctrlItensCabecalho ctrlItensCabecalho1;
        private ctrlBorda ctrlBordaTop;
        private ctrlBorda ctrlBordaLeft;
        private ctrlBorda ctrlBordaBotton;
        private ctrlBorda ctrlBordaRight;
        private VScrollBar vScrollBar1;
        private HScrollBar hScrollBar1;
        
        /// <summary>
        /// Height given to every row when it enters Items; the row's height is added to
        /// _TotalHeightItens after it is set, so the running total matches the rows.
        /// </summary>
        private int _LarguraLinha = 24;
        private Color _BorderColor;
        private clColecaoLinhas _Linhas;
        private clColecaoLinhas _SelectedLinhas;
        private clColecaoLinhas _CheckedLinhas;
        /// <summary>
        /// Text that Paint draws in red at half the control's height.
        /// </summary>
        private string xiMessagem = "";
        /// <summary>
        /// Y of the first row when ReposicionarLinhas stacks the rows. It starts at the header's
        /// bottom edge and drops as the vertical bar scrolls down.
        /// </summary>
        private int _YLinha;
        /// <summary>
        /// Room left for rows and header after margins, header height and any scroll bars;
        /// CalcularAreaLivre fills it in.
        /// </summary>
        private SizeF _AreaLivre;
        /// <summary>
        /// Running sum of row heights, kept on add and remove and reset on clear; it is compared
        /// with _AreaLivre.Height to decide on the vertical bar.
        /// </summary>
        private float _TotalHeightItens;
        private bool _CheckBox;

        #endregion

        #region Métodos Construtores

        public ctrlLista()
        {
            // Runs first because every line below reads the header and border controls that it
            // creates.
            InitializeComponent();

            _Linhas = new clColecaoLinhas();
            _SelectedLinhas = new clColecaoLinhas();
            _CheckedLinhas = new clColecaoLinhas();

            _Linhas.onAdded += new clListaUsoGeral.d_LinhaGeral(_Linhas_onAdded);
            _Linhas.onRemoved += new clListaUsoGeral.d_LinhaGeral(_Linhas_onRemoved);
            _Linhas.onClear += new clListaUsoGeral.d_UsoGeral(_Linhas_onClear);

            _SelectedLinhas.SetarIndexAutomaticamente = false;
            _SelectedLinhas.onAdded += new clListaUsoGeral.d_LinhaGeral(_SelectedLinhas_onAdded);
            _SelectedLinhas.onRemoved += new clListaUsoGeral.d_LinhaGeral(_SelectedLinhas_onRemoved);
            _SelectedLinhas.onClear += new clListaUsoGeral.d_UsoGeral(_SelectedLinhas_onClear);

            _CheckedLinhas.SetarIndexAutomaticamente = false;
            _CheckedLinhas.onAdded += new clListaUsoGeral.d_LinhaGeral(_CheckedLinhas_onAdded);
            _CheckedLinhas.onRemoved += new clListaUsoGeral.d_LinhaGeral(_CheckedLinhas_onRemoved);
            _CheckedLinhas.onClear += new clListaUsoGeral.d_UsoGeral(_CheckedLinhas_onClear);

            _BorderColor = Color.CadetBlue;

            // These are static events, so they hold a reference to this control until Dispose
            // removes the handlers.
            clListaColumnEditor.MyPropertyValueChanged += new clListaColumnEditor.MyPropertyValueChangedEventHandler(Invalidate);
            clListaColumnEditor.ItemAdd += new clListaColumnEditor.ItemAddedHandler(MyCollectionEditor_ItemAdd);

            // With the designer's layout this is 3 + 25 = 28, just under the header.
            _YLinha = ctrlItensCabecalho1.Top + ctrlItensCabecalho1.Height;

            ctrlBordaTop.GotFocus += new EventHandler(ctrlBorda_GotFocus);
            ctrlBordaLeft.GotFocus += new EventHandler(ctrlBorda_GotFocus);
            ctrlBordaBotton.GotFocus += new EventHandler(ctrlBorda_GotFocus);
            ctrlBordaRight.GotFocus += new EventHandler(ctrlBorda_GotFocus);

            ReposicionarBordas();
            ReposicionarScrollBars();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing the control's own events releases every subscriber at once.
                onItemSelected = null;
                onItemChecked = null;
                // A new delegate with the same target and method equals the one added in the
                // constructor, so this removes it.
                clListaColumnEditor.MyPropertyValueChanged -= new clListaColumnEditor.MyPropertyValueChangedEventHandler(Invalidate);
                clListaColumnEditor.ItemAdd -= new clListaColumnEditor.ItemAddedHandler(MyCollectionEditor_ItemAdd);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.ctrlBordaRight = new Lista.ctrlBorda();
            this.ctrlBordaLeft = new Lista.ctrlBorda();
            this.ctrlBordaBotton = new Lista.ctrlBorda();
            this.ctrlBordaTop = new Lista.ctrlBorda();
            this.ctrlItensCabecalho1 = new Lista.ctrlItensCabecalho();
            this.SuspendLayout();
            //
            // vScrollBar1
            //
            this.vScrollBar1.Location = new System.Drawing.Point(482, 31);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 284);
            this.vScrollBar1.TabIndex = 2;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            //
            // hScrollBar1
            //
            this.hScrollBar1.LargeChange = 50;
            this.hScrollBar1.Location = new System.Drawing.Point(26, 298);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(456, 17);
            this.hScrollBar1.TabIndex = 1;
            this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
            //
            // ctrlBordaRight
            //
            this.ctrlBordaRight.Alinhamento = Lista.ctrlBorda.e_Alinhamento.Right;
            this.ctrlBordaRight.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.ctrlBordaRight.Location = new System.Drawing.Point(502, 0);
            this.ctrlBordaRight.Name = "ctrlBordaRight";
            this.ctrlBordaRight.Size = new System.Drawing.Size(23, 332);
            this.ctrlBordaRight.TabIndex = 1;
            //
            // ctrlBordaLeft
            //
            this.ctrlBordaLeft.Alinhamento = Lista.ctrlBorda.e_Alinhamento.Left;
            this.ctrlBordaLeft.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.ctrlBordaLeft.Location = new System.Drawing.Point(0, 0);
            this.ctrlBordaLeft.Name = "ctrlBordaLeft";
            this.ctrlBordaLeft.Size = new System.Drawing.Size(23, 332);
            this.ctrlBordaLeft.TabIndex = 1;
            //
            // ctrlBordaBotton
            //
            this.ctrlBordaBotton.Alinhamento = Lista.ctrlBorda.e_Alinhamento.Bottom;
            this.ctrlBordaBotton.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.ctrlBordaBotton.Location = new System.Drawing.Point(0, 318);
            this.ctrlBordaBotton.Name = "ctrlBordaBotton";
            this.ctrlBordaBotton.Size = new System.Drawing.Size(525, 14);
            this.ctrlBordaBotton.TabIndex = 1;
            //
            // ctrlBordaTop
            //
            this.ctrlBordaTop.Alinhamento = Lista.ctrlBorda.e_Alinhamento.Top;
            this.ctrlBordaTop.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.ctrlBordaTop.Location = new System.Drawing.Point(0, 0);
            this.ctrlBordaTop.Name = "ctrlBordaTop";
            this.ctrlBordaTop.Size = new System.Drawing.Size(525, 14);
            this.ctrlBordaTop.TabIndex = 1;
            //
            // ctrlItensCabecalho1
            //
            this.ctrlItensCabecalho1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlItensCabecalho1.BackColor = System.Drawing.SystemColors.Control;
            this.ctrlItensCabecalho1.ControleVisivel = Lista.ctrlItemBase.e_CotroleVisivel.ItemSelecionado;
            this.ctrlItensCabecalho1.Location = new System.Drawing.Point(3, 3);
            this.ctrlItensCabecalho1.Name = "ctrlItensCabecalho1";
            this.ctrlItensCabecalho1.Selected = false;
            this.ctrlItensCabecalho1.Size = new System.Drawing.Size(519, 25);
            this.ctrlItensCabecalho1.TabIndex = 0;
            this.ctrlItensCabecalho1.LocationChanged += new System.EventHandler(this.ctrlItensCabecalho1_LocationChanged);
            this.ctrlItensCabecalho1.ColunasAlteradas += new clListaUsoGeral.d_UsoGeral(this.ctrlItensCabecalho1_ColunasAlteradas);
            this.ctrlItensCabecalho1.SizeChanged += new System.EventHandler(this.ctrlItensCabecalho1_SizeChanged);
            //
            // ctrlLista
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.hScrollBar1);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.ctrlBordaRight);
            this.Controls.Add(this.ctrlBordaLeft);
            this.Controls.Add(this.ctrlBordaBotton);
            this.Controls.Add(this.ctrlBordaTop);
            this.Controls.Add(this.ctrlItensCabecalho1);
            this.Name = "ctrlLista";
            this.Size = new System.Drawing.Size(525, 332);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctrlLista_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctrlLista_MouseDown);
            this.Resize += new System.EventHandler(this.ctrlLista_Resize);
            this.SizeChanged += new System.EventHandler(this.ctrlLista_SizeChanged);
            this.ResumeLayout(false);

        }

        #endregion

        #region Implementação dos Eventos

        public event clListaUsoGeral.d_ListaItemSelecionado onItemChecked;
        public event clListaUsoGeral.d_ListaItemSelecionado onItemSelected;

        /// <summary>
        /// Any exception thrown by a subscriber is caught and dropped, so it does not reach the
        /// collection change that raised the event.
        /// </summary>
        private void InvokeOnItemChecked(ctrlItemBase Item)
        {
            try
            {
                if (onItemChecked != null)
                    onItemChecked(this, new clListaUsoGeral.clEventoListaItem(Item));
            }
            catch { }
        }

        private void InvokeOnItemSelected(ctrlItemBase Item)
        {
            try
            {
                if (onItemSelected != null)
                    onItemSelected(this, new clListaUsoGeral.clEventoListaItem(Item));
            }
            catch { }
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// ReposicionarBordas copies BackColor onto all four borders, so a new colour is re-applied
        /// to them. Setting the same colour again does nothing.
        /// </summary>
        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                if (BackColor != value)
                {
                    base.BackColor = value;
                    ReposicionarBordas();
                }
            }
        }

        /// <summary>
        /// Content serialization makes the designer write the header's column entries, not a new
        /// collection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public clColecaoCelulasColuna Colunas
        {
            get { return ctrlItensCabecalho1.Colunas; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public clColecaoLinhas Items
        {
            get { return _Linhas; }
        }

        public clColecaoLinhas SelectedItems
        {
            get { return _SelectedLinhas; }
        }

        public clColecaoLinhas CheckedItems
        {
            get { return _CheckedLinhas; }
        }

        /// <summary>
        /// Gives the bar's width whether or not the bar is shown.
        /// </summary>
        public float LarguraVerticalScroll
        {
            get { return vScrollBar1.Width; }
        }

        /// <summary>
        /// Applies the setting to rows already in Items; _Linhas_onAdded applies it to rows added
        /// later.
        /// </summary>
        public bool CheckBox
        {
            get { return _CheckBox; }
            set
            {
                if (value != _CheckBox)
                {
                    _CheckBox = value;
                    foreach (ctrlItemBase Linha in _Linhas)
                        Linha.MostrarOcultarCheckBox(value);
                }
            }
        }

        #endregion

        #region Eventos

        private void ctrlLista_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawString(xiMessagem, Font,new SolidBrush(Color.Red), 0, Height / 2);
        }

        /// <summary>
        /// Fires only for clicks on the list's own surface, not on a row. Clearing the selection
        /// deselects every row through _SelectedLinhas_onClear.
        /// </summary>
        private void ctrlLista_MouseDown(object sender, MouseEventArgs e)
        {
            _SelectedLinhas.Clear();
        }

        /// <summary>
        /// Borders go first because ReposicionarScrollBars reads ctrlBordaBotton.Top and
        /// ctrlBordaRight.Left. The header length is recomputed before the scroll bars because
        /// CalcularAreaLivre compares it with the free width.
        /// </summary>
        private void ctrlLista_Resize(object sender, EventArgs e)
        {
            Invalidate();
            ReposicionarBordas();
            ctrlItensCabecalho1.RecalcularComprimentoTotal();
            ReposicionarLinhas();
            ReposicionarScrollBars();
        }

        private void ctrlLista_SizeChanged(object sender, EventArgs e)
        {
            Invalidate();
            ReposicionarBordas();
            ctrlItensCabecalho1.RecalcularComprimentoTotal();
            ReposicionarLinhas();
            ReposicionarScrollBars();
        }

        private void MyCollectionEditor_ItemAdd(ref object sender)
        {
            Invalidate();
        }

        /// <summary>
        /// The casts here and in the removal handler require every row to be a ctrlItens; any other
        /// ctrlItemBase throws InvalidCastException.
        /// </summary>
        private void _Linhas_onAdded(ctrlItemBase Linha)
        {
            Linha.Height = _LarguraLinha;
            Linha.ItemSelected += new clListaUsoGeral.d_LinhaSelecionada(Linha_ItemSelected);
            Linha.MouseDown += new MouseEventHandler(Linha_MouseDown);
            Linha.ItemChecked += new clListaUsoGeral.d_ItemChecked(Linha_ItemChecked);
            Linha.MostrarOcultarCheckBox(_CheckBox);
            Controls.Add(Linha);
            // PosicionarNovaLinha takes the row at Count - 2 as the one above, so it relies on the
            // new row already being last in _Linhas.
            PosicionarNovaLinha((ctrlItens)Linha);
            
            _TotalHeightItens += Linha.Height;
            ReposicionarScrollBars();
        }

        /// <summary>
        /// Restacking from _YLinha closes the gap the row leaves. Taking it out of SelectedItems
        /// and CheckedItems clears its flags and raises the events through their removal handlers.
        /// </summary>
        private void _Linhas_onRemoved(ctrlItemBase Linha)
        {
            _TotalHeightItens -= Linha.Height;
            ReposicionarLinhas();
            
            _SelectedLinhas.Remove((ctrlItens)Linha);
            _CheckedLinhas.Remove((ctrlItens)Linha);
            Controls.Remove(Linha);
        }

        private void _Linhas_onClear()
        {
            // Walks Controls, not _Linhas. i-- is needed because RemoverItemLinha removes the
            // control at i and the next one moves into that slot. Only controls whose runtime type
            // is exactly ctrlItens are removed, so the header and borders stay.
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i].GetType() == typeof(ctrlItens))
                {
                    RemoverItemLinha((ctrlItens)Controls[i]);
                    i--;
                }
            }

            _TotalHeightItens = 0;
            _YLinha = Margin.Top + ctrlItensCabecalho1.Height;
            // Puts the scroll position back at the top so the next rows start under the header.
            vScrollBar1.Value = 0;
            ReposicionarScrollBars();
        }

        /// <summary>
        /// Adding a row from code marks it selected. When the add came from Linha_ItemSelected the
        /// row is already selected and the flag is not written again. onItemSelected is raised in
        /// both cases.
        /// </summary>
        private void _SelectedLinhas_onAdded(ctrlItemBase Linha)
        {
            if(!Linha.Selected)
                Linha.Selected = true;
            InvokeOnItemSelected(Linha);
        }

        private void _SelectedLinhas_onRemoved(ctrlItemBase Linha)
        {
            if (Linha.Selected)
                Linha.Selected = false;
            InvokeOnItemSelected(Linha);
        }

        /// <summary>
        /// Deselects every row in Items and then raises onItemSelected once with a null item, not
        /// once per row.
        /// </summary>
        private void _SelectedLinhas_onClear()
        {
            foreach (ctrlItens I in _Linhas)
                I.Selected = false;

            InvokeOnItemSelected(null);
        }

        /// <summary>
        /// Raises onItemChecked only when code added a row that was not checked yet. When the row
        /// reported the check itself, Linha_ItemChecked raises the event, so that path reports it
        /// once.
        /// </summary>
        private void _CheckedLinhas_onAdded(ctrlItemBase Linha)
        {
            if (!Linha.Checked)
            {
                Linha.Checked = true;
                InvokeOnItemChecked(Linha);
            }
        }

        private void _CheckedLinhas_onRemoved(ctrlItemBase Linha)
        {
            if (Linha.Checked)
            {
                Linha.Checked = false;
                InvokeOnItemChecked(Linha);
            }
        }

        /// <summary>
        /// No onItemChecked event is raised for a clear.
        /// </summary>
        private void _CheckedLinhas_onClear()
        {
            foreach (ctrlItens I in _Linhas)
                I.Checked = false;
        }

        /// <summary>
        /// Makes SelectedItems agree with the row's flag: it adds the row when it is selected and
        /// missing, and removes it when it is deselected and present. Other cases change nothing,
        /// so a row never appears twice.
        /// </summary>
        private void Linha_ItemSelected(ctrlItemBase Linha, bool CTRL)
        {
            bool xiContem = _SelectedLinhas.Contains((ctrlItens)Linha);

            if (Linha.Selected && xiContem == false)
            {
                _SelectedLinhas.Add((ctrlItens)Linha);
            }
            else if (!Linha.Selected)
                if (xiContem)
                    _SelectedLinhas.Remove((ctrlItens)Linha);
        }

        /// <summary>
        /// A left click without Ctrl drops every other row from SelectedItems and then selects the
        /// clicked one; with Ctrl it toggles the clicked row. Other buttons are ignored. Example:
        /// with [A,B,C] selected and B clicked, i=0 removes A to give [B,C], i returns to 0 and
        /// keeps B, then i=1 removes C, leaving [B].
        /// </summary>
        private void Linha_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if((ModifierKeys & Keys.Control) != Keys.Control )
                {
                    for (int i = 0; i < _SelectedLinhas.Count; i++)
                        if ((object)_SelectedLinhas[i] != sender)
                        {
                            _SelectedLinhas.RemoveAt(i);
                            i--;
                        }
                    

                    (sender as ctrlItemBase).Selected = true;
                }
                else
                    (sender as ctrlItemBase).Selected = !(sender as ctrlItemBase).Selected ;
            }            
        }

        /// <summary>
        /// Same reconciliation as for selection, but onItemChecked is raised here after each real
        /// add or remove.
        /// </summary>
        private void Linha_ItemChecked(ctrlItemBase e, bool Checked)
        {
            bool xiContem = _CheckedLinhas.Contains((ctrlItens)e);

            if (e.Checked && xiContem == false)
            {
                _CheckedLinhas.Add((ctrlItens)e);
                InvokeOnItemChecked(e);
            }
            else if (!e.Checked)
                if (xiContem)
                {
                    _CheckedLinhas.Remove((ctrlItens)e);
                    InvokeOnItemChecked(e);
                }
        }

        /// <summary>
        /// Clears the row's flags, detaches the three handlers added in _Linhas_onAdded and takes
        /// it out of Controls, with any exception from Remove dropped. It does not touch the Items,
        /// SelectedItems or CheckedItems collections. It returns true for any non-null row.
        /// </summary>
        private bool RemoverItemLinha(ctrlItemBase Linha)
        {
            if (Linha != null)
            {
                Linha.Selected = false;
                Linha.Checked = false;
                Linha.ItemSelected -= new clListaUsoGeral.d_LinhaSelecionada(Linha_ItemSelected);
                Linha.MouseDown -= new MouseEventHandler(Linha_MouseDown);
                Linha.ItemChecked -= new clListaUsoGeral.d_ItemChecked(Linha_ItemChecked);
                try
                {
                    Controls.Remove(Linha);
                }
                catch { }
                return true;
            }
            return false;
        }

        /// <summary>
        /// A column change can alter cell widths and the header's total length, so cells are
        /// resized and the scroll bars recomputed.
        /// </summary>
        private void ctrlItensCabecalho1_ColunasAlteradas()
        {
            ReposicionarCelulasLinhas();
            ReposicionarScrollBars();
        }
        
        private void ctrlItensCabecalho1_LocationChanged(object sender, EventArgs e)
        {
            // The check covers any call made before the constructor has created _Linhas.
            // Horizontal scrolling moves the header's Left, and copying it keeps each visible
            // row's cells under their columns.
            if (_Linhas != null)
            {
                foreach (ctrlItemBase Linha in _Linhas)
                    if(Linha.Visible)
                        Linha.Left = ctrlItensCabecalho1.Left;                
            }
        }

        private void ctrlItensCabecalho1_SizeChanged(object sender, EventArgs e)
        {
            if (_Linhas != null)
            {
                foreach (ctrlItemBase Linha in _Linhas)
                    if (Linha.Visible)
                        Linha.Width = ctrlItensCabecalho1.Width;
            }
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Each border's thickness is the matching Margin side. It is filled with the control's
        /// BackColor and drawn with _BorderColor. Bottom and right set their size before their
        /// position, because the position is computed from it; for example, Height 332 and
        /// Margin.Bottom 3 put the bottom border's Top at 329.
        /// </summary>
        private void ReposicionarBordas()
        {
            ctrlBordaTop.BackColor = ctrlBordaLeft.BackColor = ctrlBordaBotton.BackColor = ctrlBordaRight.BackColor = BackColor;
            ctrlBordaTop.ForeColor = ctrlBordaLeft.ForeColor = ctrlBordaBotton.ForeColor = ctrlBordaRight.ForeColor = _BorderColor;

            ctrlBordaTop.Top = ctrlBordaTop.Left = 0;
            ctrlBordaTop.Width = Width;
            ctrlBordaTop.Height = Margin.Top;

            ctrlBordaLeft.Top = ctrlBordaLeft.Left = 0;
            ctrlBordaLeft.Width = Margin.Left;
            ctrlBordaLeft.Height = Height;

            ctrlBordaBotton.Left = 0;
            ctrlBordaBotton.Width = Width;
            ctrlBordaBotton.Height = Margin.Bottom;
            ctrlBordaBotton.Top = Height - ctrlBordaBotton.Height;

            ctrlBordaRight.Top = 0;
            ctrlBordaRight.Width = Margin.Right;
            ctrlBordaRight.Height = Height;
            ctrlBordaRight.Left = Width - ctrlBordaRight.Width;

            ctrlBordaTop.Invalidate();
            ctrlBordaLeft.Invalidate();
            ctrlBordaBotton.Invalidate();
            ctrlBordaRight.Invalidate();
        }

        private void PosicionarNovaLinha(ctrlItens Linha)
        {
            if (Linha != null)
            {
                // Anchoring left and right makes the row stretch with the list when it is resized.
                Linha.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                Linha.Left = ctrlItensCabecalho1.Left;
                Linha.Width = ctrlItensCabecalho1.Width;

                // Placing the row under the previous one, not at _YLinha, carries the current
                // scroll offset. Example: a previous row with Top 52 and Height 24 puts the new
                // one at 76.
                if (_Linhas.Count > 1)
                    Linha.Top = _Linhas[_Linhas.Count - 2].Top + _Linhas[_Linhas.Count - 2].Height;
                else 
                    Linha.Top = ctrlItensCabecalho1.Top + ctrlItensCabecalho1.Height;

                ReposicionarCelulasLinha(Linha.SubItems);
            }
        }

        private void ReposicionarCelulasLinhas()
        {
            if (_Linhas != null)
            {
                foreach (ctrlItens Linha in _Linhas)
                    ReposicionarCelulasLinha(Linha.SubItems);

            }
        }

        /// <summary>
        /// Cell i takes the width and alignment of column i, and cells beyond the column count are
        /// hidden. With 5 cells and 3 columns, cells 3 and 4 are hidden.
        /// </summary>
        private void ReposicionarCelulasLinha(clColecaoCelulas Celulas)
        {
            if (Celulas != null)
            {
                for (int i = 0; i < Celulas.Count; i++)
                {
                    if (i < ctrlItensCabecalho1.Colunas.Count)
                    {
                        Celulas[i].Visible = true;
                        Celulas[i].Width = ctrlItensCabecalho1.Colunas[i].Width;
                        Celulas[i].TextAlignment = ctrlItensCabecalho1.Colunas[i].TextAlignment;
                    }
                    else
                        Celulas[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// Stacks the rows one after another from _YLinha. With _YLinha 28 and heights of 24, the
        /// tops are 28, 52 and 76.
        /// </summary>
        private void ReposicionarLinhas()
        {
            if (_Linhas != null)
            {
                int YAtual = _YLinha;

                for (int i = 0; i < _Linhas.Count; i++)
                {
                    _Linhas[i].Top = YAtual;
                    YAtual += _Linhas[i].Height;
                    _Linhas[i].Width = ctrlItensCabecalho1.Width;
                }
            }
        }

        /// <summary>
        /// Loops because each bar can make the other necessary: the horizontal bar takes height,
        /// which can make the rows overflow, and the vertical bar takes width, which can make the
        /// header overflow. Each bar is counted at most once, so the loop ends. Example: width 500
        /// and header length 490 with overflowing rows gives a vertical bar, width 483, then a
        /// horizontal bar on the next pass.
        /// </summary>
        private void CalcularAreaLivre()
        {
            float xiHeight = 0;
            float xiWidth = 0;
            bool xiUsouVScroll = false;
            bool xiUsouHScroll = false;
            bool xiProcess = false;

            xiWidth = Width - Margin.Left - Margin.Right;
            xiHeight = Height - Margin.Top - Margin.Bottom - ctrlItensCabecalho1.Height;
            do
            {
                xiProcess = false;
                if ((ctrlItensCabecalho1.ComprimentoTotal > xiWidth) && !xiUsouHScroll)
                {
                    xiUsouHScroll = true;
                    xiHeight -= hScrollBar1.Height;
                    xiProcess = true;
                }

                if ((_TotalHeightItens > xiHeight) && !xiUsouVScroll)
                {
                    xiUsouVScroll = true;
                    xiWidth -= vScrollBar1.Width;
                    xiProcess = true;
                }
            } while (xiProcess);

            _AreaLivre.Width = xiWidth;
            _AreaLivre.Height = xiHeight;

        }

        private void ReposicionarScrollBars()
        {
            float xiYAnterior = (float)vScrollBar1.Width;
            SizeF xiAreaLivreAnterior = _AreaLivre;

            CalcularAreaLivre();

            hScrollBar1.Top = ctrlBordaBotton.Top - hScrollBar1.Height;
            hScrollBar1.Left = ctrlBordaLeft.Width;
            hScrollBar1.Width = Width - Margin.Left - Margin.Right;

            vScrollBar1.Top = ctrlItensCabecalho1.Top + ctrlItensCabecalho1.Height;
            vScrollBar1.Left = ctrlBordaRight.Left - vScrollBar1.Width;
            vScrollBar1.Height = Height - vScrollBar1.Top - ctrlBordaBotton.Height;

            hScrollBar1.Visible = ctrlItensCabecalho1.ComprimentoTotal > _AreaLivre.Width;
            vScrollBar1.Visible = _TotalHeightItens > _AreaLivre.Height;

            if (vScrollBar1.Visible)
            {
                hScrollBar1.Width -= vScrollBar1.Width;
                xiYAnterior = 0; //scroll ja foi contabilizado no novo _AreaLivre.Width
            }

            // LargeChange is half of Maximum. AjustarScroll* scales the bar's value by
            // Maximum/(Maximum-LargeChange) so that the bar's highest reachable value gives the
            // full overflow.
            if (hScrollBar1.Visible)
            {
                hScrollBar1.Maximum = (int)(ctrlItensCabecalho1.ComprimentoTotal + xiYAnterior - _AreaLivre.Width);
                hScrollBar1.LargeChange = hScrollBar1.Maximum / 2;
                hScrollBar1.SmallChange = hScrollBar1.Maximum / 10;
            }

            if (vScrollBar1.Visible)
            {
                vScrollBar1.Maximum = (int)(_TotalHeightItens - _AreaLivre.Height);
                vScrollBar1.LargeChange = vScrollBar1.Maximum / 2;
                vScrollBar1.SmallChange = vScrollBar1.Maximum / 10;
            }
            
            float xiPorcento;
            // When the free height grew, this works out the bar value at which the rows move down
            // by the gained height. It inverts AjustarScrollVertical. Example: header bottom 28,
            // _YLinha -72 and a gain of 40 give a pixel offset of 28 - (-72 + 40) = 60, which is
            // then scaled to a bar value. A negative result means the rows already fit, and
            // nothing is changed.
            if(_AreaLivre.Height > xiAreaLivreAnterior.Height)
            {
                xiPorcento = _YLinha + _AreaLivre.Height - xiAreaLivreAnterior.Height;
                xiPorcento *= -1;
                xiPorcento += Margin.Top + ctrlItensCabecalho1.Height;
                xiPorcento *= (vScrollBar1.Maximum - vScrollBar1.LargeChange);
                xiPorcento /= (vScrollBar1.Maximum);
                if (xiPorcento >= 0)
                {
                    vScrollBar1.Value = (int)xiPorcento;
                    AjustarScrollVertical((int)xiPorcento);
                }
            }
        }

        /// <summary>
        /// Focus landing on any border is handed back to the list control itself.
        /// </summary>
        private void ctrlBorda_GotFocus(object sender, EventArgs e)
        {
            Focus();
        }

        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            AjustarScrollHorizontal(e.NewValue);
        }

        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            AjustarScrollVertical(e.NewValue);
        }

        /// <summary>
        /// Integer arithmetic. Example: Maximum 100, LargeChange 50 and value 50 give 50*100/50 =
        /// 100 pixels, so the header and, through its LocationChanged handler, the rows move 100 px
        /// left.
        /// </summary>
        private void AjustarScrollHorizontal(int NovoValor)
        {
            float xiLocalizacao = NovoValor * hScrollBar1.Maximum / (hScrollBar1.Maximum - hScrollBar1.LargeChange);
            ctrlItensCabecalho1.Left = (int)(-xiLocalizacao);
        }
        
        /// <summary>
        /// Works out _YLinha as the header's bottom edge minus the scaled offset. Rows are
        /// restacked only when that value changes.
        /// </summary>
        private void AjustarScrollVertical(int NovoValor)
        {
            float xiLocalizacao = NovoValor * vScrollBar1.Maximum / (vScrollBar1.Maximum - vScrollBar1.LargeChange);
            xiLocalizacao -= Margin.Top + ctrlItensCabecalho1.Height;
            if (_YLinha != (int)(-xiLocalizacao))
            {
                _YLinha = (int)(-xiLocalizacao);
                ReposicionarLinhas();
            }
        }

        #endregion
    }
}

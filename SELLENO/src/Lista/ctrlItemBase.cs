/*
 * Builds the shared base for one row of the list: it keeps selection, check state and row index,
 * raises ItemSelected and ItemChecked, and lays out and sizes the cell controls that subclasses
 * hand to it. Subclasses override the empty virtual hooks and call the protected helpers with
 * their own cell collection. Changing Selected or ControleVisivel runs MostrarEsconderControles,
 * and resizing the row runs ReposicionarColunas. Every instance subscribes to the static
 * clListaColumnEditor events in its constructor and must be disposed to drop that subscription.
 */
namespace Lista
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;


  internal class ctrlItemBase : UserControl
  {
    #region Enumerações

    public enum e_CotroleVisivel { Sempre = 0, ItemSelecionado = 1, Nunca = 2}

    #endregion

    #region Eventos
    private clListaUsoGeral.d_LinhaSelecionada _ItemSelected;
    public event clListaUsoGeral.d_LinhaSelecionada ItemSelected
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add { _ItemSelected += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove { _ItemSelected -= value; }
    }
    /// <summary>
    /// The CTRL flag is passed through to handlers unchanged. If a handler throws, the exception is
    /// discarded and the handlers after it in the chain are not called.
    /// </summary>
    protected void InvokeItemSelected(bool CTRL)
    {
      try
      {
        if (_ItemSelected != null)
          _ItemSelected(this, CTRL);
      }
      catch { }
    }
    clListaUsoGeral.d_ItemChecked _ItemCheckedHandler;
    public event clListaUsoGeral.d_ItemChecked ItemChecked
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add { _ItemCheckedHandler += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove { _ItemCheckedHandler -= value; }
    }
    /// <summary>
    /// Handlers receive the current _ItemChecked value, so callers set the field before invoking.
    /// </summary>
    protected void InvokeItemChecked()
    {
      try
      {
        if (_ItemCheckedHandler != null)
          _ItemCheckedHandler(this, _ItemChecked);
      }
      catch { }
    }
    #endregion

    #region Atributos
    private bool _Selected;
    private e_CotroleVisivel _ControleVisivel;
    private float _ComprimentoTotal;
    private int _Index;
    protected bool _ItemChecked;
    protected bool _CheckBox;
    #endregion

    private System.ComponentModel.IContainer components;
    private string _Log = "";

    public ctrlItemBase()
    {
      InitializeComponent();

      // These are static events, so every row built subscribes to them. Dispose unsubscribes.
      clListaColumnEditor.MyPropertyValueChanged += new clListaColumnEditor.MyPropertyValueChangedEventHandler(clListaColumnEditor_MyPropertyValueChanged);
      clListaColumnEditor.ItemAdd += new clListaColumnEditor.ItemAddedHandler(clListaColumnEditor_ItemAdd);

      _Selected  = false;
      _ControleVisivel = e_CotroleVisivel.ItemSelecionado;
    }

    #region Propriedades
    /// <summary>
    /// Setting a different value raises ItemSelected with CTRL = true, refreshes editor visibility
    /// and repaints. Assigning the same value does nothing.
    /// </summary>
    public bool Selected
    {
      get { return _Selected; }
      set
      {
        if (_Selected != value)
        {
          _Selected = value;
          InvokeItemSelected(true);
          MostrarEsconderControles();
          this.Invalidate();
        }
      }
    }
    public e_CotroleVisivel ControleVisivel
    {
      get { return _ControleVisivel; }
      set
      {
        if (_ControleVisivel != value)
        {
          _ControleVisivel = value;
          MostrarEsconderControles();
        }
      }
    }
    public float ComprimentoTotal
    {
      get { return _ComprimentoTotal; }
    }
    /// <summary>
    /// The setter stores a new value only while the current index is not negative and the value
    /// differs.
    /// </summary>
    public int Index
    {
      get { return _Index; }
      set
      {
        if (_Index >= 0 && _Index != value)
        {
          _Index = value;
        }
      }
    }
    public virtual bool Checked
    {
      get { return _ItemChecked; }
      set
      {
        if (value != _ItemChecked)
        {
          _ItemChecked = value;
          InvokeItemChecked();
        }
      }
    }

    #endregion

    #region Managed Code

    /// <summary>
    /// Unlike the Selected setter, these skip the change check and the visibility refresh, and they
    /// forward the caller's CTRL flag.
    /// </summary>
    protected void SelectLine(bool CTRL)
    {
      _Selected = true;
      InvokeItemSelected(CTRL);
      this.Invalidate();
    }

    protected void DeselectLine(bool CTRL)
    {
      _Selected = false;
      InvokeItemSelected(CTRL);
      this.Invalidate();
    }

    /// <summary>
    /// Empty hooks for subclasses to override; the base row does nothing for them.
    /// </summary>
    protected virtual void clListaColumnEditor_MyPropertyValueChanged()
    { }

    protected virtual void clListaColumnEditor_ItemAdd(ref object sender)
    { }

    public virtual void ReposicionarColunas()
    { }

    protected virtual void MostrarEsconderControles()
    { }

    protected virtual void AjustarComprimento()
    { }

    protected virtual void ctrlColunas_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      if (this.DesignMode)
        e.Graphics.DrawRectangle(Pens.Black, 0, 0, this.Width - 1, this.Height - 1);

      // Draws the _Log text in orange at the row's top-left corner on every paint.
      e.Graphics.DrawString(_Log, this.Font, new SolidBrush(Color.Orange), 0, 0);
    }

    /// <summary>
    /// Places the cells left to right in collection order. Only cells that are also child controls
    /// of this row get moved. For example, widths 50 and 80 give Left values 0 and 50, and X ends
    /// at 130.
    /// </summary>
    protected void ReposicionandoColunas(clColecaoCelulas Celulas)
    {
      int X = 0;

      if (Celulas != null)
        for (int i = 0; i < Celulas.Count; i++)
          for (int k = 0; k < this.Controls.Count; k++)
          {
            if (Celulas[i] == this.Controls[k])
            {
              Posicionando((ctrlCelulaBase)this.Controls[k], ref X);
              break;
            }
          }
    }
    private void Posicionando(ctrlCelulaBase Coluna, ref int X)
    {
      Coluna.Left = X;
      Coluna.Top = 0;
      Coluna.Height = this.Height;
      X = Coluna.Left + Coluna.Width;
      Coluna.Invalidate();
    }

    /// <summary>
    /// Works out visibility from the mode: Sempre shows the editor, ItemSelecionado shows it only
    /// while Selected, and Nunca always hides it.
    /// </summary>
    protected void MostrandoEscondendoControles(clColecaoCelulas Celulas)
    {
      if (Celulas != null)
        foreach (ctrlCelulaBase C in Celulas)
          if (C.Controle != null)
          {
            C.Controle.Visible = ((int)_ControleVisivel == (int)e_CotroleVisivel.Sempre || Selected == true) && !(_ControleVisivel == e_CotroleVisivel.Nunca);
            // When an editor is hidden, its text is copied into the cell so the cell can show the
            // value. The check matches only these exact types, so subclasses of them are skipped.
            if (C.Controle.Visible == false)
              if (C.Controle.GetType() == typeof(TextBox) || C.Controle.GetType() == typeof(ComboBox) || C.Controle.GetType() == typeof(Button) || C.Controle.GetType() == typeof(NumericUpDown))
                C.Text = C.Controle.Text;
          }
    }

    public virtual void RecalcularComprimentoTotal()
    { }

    /// <summary>
    /// Without cells, the width is the parent's inner width, or 10 with no parent. With cells, the
    /// width is the sum of the cell widths, raised to the parent's inner width if smaller. For
    /// example, a parent 300 wide with margins 3 and 3 gives 294, and cells of 100 and 120 give
    /// 220, so 294 is used. Under a ctrlLista with a scroll width of 17, the row becomes 311 wide
    /// and ComprimentoTotal becomes 277.
    /// </summary>
    protected void RecalculandoComprimentoTotal(clColecaoCelulas Celulas)
    {
      float TamanhoComprimento = 10;
      float TamanhoComprimentoParent = 10;
      if (this.Parent != null)
        TamanhoComprimentoParent = this.Parent.Width - this.Parent.Margin.Left - this.Parent.Margin.Right;

      TamanhoComprimento = TamanhoComprimentoParent;

      if (Celulas.Count > 0)
      {
        TamanhoComprimento = 0;
        foreach (ctrlCelulaBase Celula in Celulas)
          TamanhoComprimento += Celula.Width;

        if (this.Parent != null && TamanhoComprimento < TamanhoComprimentoParent)
          TamanhoComprimento = TamanhoComprimentoParent;
      }

      _ComprimentoTotal = (int)TamanhoComprimento;

      if (Parent != null && Parent.GetType() == typeof(ctrlLista))
      {
        TamanhoComprimento += ((Parent as ctrlLista).LarguraVerticalScroll);
        _ComprimentoTotal -= (Parent as ctrlLista).LarguraVerticalScroll;
      }

      this.Width = (int)TamanhoComprimento;
    }
    #endregion

    private void ctrlItemBase_Resize(object sender, EventArgs e)
    {
      ReposicionarColunas();
    }

    public virtual void MostrarOcultarCheckBox(bool Mostrar)
    {
      _CheckBox = Mostrar;
    }

    /// <summary>
    /// Removes the static editor subscriptions so the editor no longer keeps a reference to this
    /// row.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        clListaColumnEditor.MyPropertyValueChanged -= new clListaColumnEditor.MyPropertyValueChangedEventHandler(clListaColumnEditor_MyPropertyValueChanged);
        clListaColumnEditor.ItemAdd -= new clListaColumnEditor.ItemAddedHandler(clListaColumnEditor_ItemAdd);
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // ctrlItemBase
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "ctrlItemBase";
      this.Size = new System.Drawing.Size(692, 20);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctrlColunas_Paint);
      this.Resize += new System.EventHandler(this.ctrlItemBase_Resize);
      this.ResumeLayout(false);

    }
    #endregion
  }
}

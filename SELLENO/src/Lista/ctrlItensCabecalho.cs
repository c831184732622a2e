/*
 * Builds the header row of the list, holding the column cells that come from the Colunas
 * collection. Adding or removing a column adds or removes its control, re-lays the row and raises
 * ColunasAlteradas. Each added cell is watched for size changes, which recalculate the total width
 * and reposition the columns. Painting adds a gradient band along the bottom edge.
 */
namespace Lista
{
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using System.Drawing;
  using System.Drawing.Design;
  using System.ComponentModel;


  internal class ctrlItensCabecalho : ctrlItemBase
  {
    #region Eventos
    private clListaUsoGeral.d_UsoGeral _ColunasAlteradas;
    public event clListaUsoGeral.d_UsoGeral ColunasAlteradas
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add { _ColunasAlteradas += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove { _ColunasAlteradas -= value; }
    }
    /// <summary>
    /// Raised after each repositioning. A handler exception is discarded and stops the handlers
    /// after it.
    /// </summary>
    private void InvokeColunasAlteradas()
    {
      try
      {
        if (_ColunasAlteradas != null)
          _ColunasAlteradas();
      }
      catch { }
    }
    #endregion

    protected clColecaoCelulasColuna _Colunas = new clColecaoCelulasColuna();

    private System.ComponentModel.IContainer components;

    public ctrlItensCabecalho()
    {
      InitializeComponent();

      _Colunas.onAdded += new clListaUsoGeral.d_CelulaGeral(_Colunas_onAdded);
      _Colunas.onRemoved += new clListaUsoGeral.d_CelulaGeral(_Colunas_onRemoved);
    }

    #region Propriedades

    /// <summary>
    /// The designer edits the columns through clListaColumnEditor and serializes the collection's
    /// contents rather than the reference.
    /// </summary>
    [Editor(typeof(clListaColumnEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public clColecaoCelulasColuna Colunas
    {
      get { return _Colunas; }
    }
    #endregion

    #region Managed Code
    protected override void ctrlColunas_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      base.ctrlColunas_Paint(sender, e);
      DrawBorda(e.Graphics);
    }

    /// <summary>
    /// Fills a 4-pixel band that starts 5 pixels above the bottom. Its vertical gradient runs from
    /// transparent white to the system ActiveBorder colour. The zero-size guard is there because
    /// LinearGradientBrush rejects an empty rectangle.
    /// </summary>
    private void DrawBorda(Graphics e)
    {
      
      if (this.Width == 0 || this.Height == 0)
        return;
      System.Drawing.Drawing2D.LinearGradientBrush br = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, this.Height - 5, this.Width, 4), Color.FromArgb(0, Color.White), Color.FromName("ActiveBorder"), System.Drawing.Drawing2D.LinearGradientMode.Vertical);
      e.FillRectangle(br, new Rectangle(0, this.Height - 5, this.Width, 4));
    }

    public override void ReposicionarColunas()
    {
      ReposicionandoColunas(_Colunas);
      InvokeColunasAlteradas();
    }

    /// <summary>
    /// ItemAdd is a static event, so every live header receives it and adds the sent cell to its
    /// own controls.
    /// </summary>
    protected override void clListaColumnEditor_ItemAdd(ref object sender)
    {
      _Colunas_onAdded((ctrlCelulaBase)sender);
    }

    public override void RecalcularComprimentoTotal()
    {
      RecalculandoComprimentoTotal(_Colunas);
    }

    /// <summary>
    /// The cell must be a child control before ReposicionarColunas will move it, so it is added
    /// first.
    /// </summary>
    private void _Colunas_onAdded(ctrlCelulaBase Celula)
    {
      this.Controls.Add(Celula);

      RecalculandoComprimentoTotal(_Colunas);
      ReposicionarColunas();

      Celula.Resize += new EventHandler(Celula_Resize);
      Celula.SizeChanged += new EventHandler(Celula_SizeChanged);
    }

    /// <summary>
    /// The size handlers are detached here so a removed cell no longer triggers layout of this
    /// header.
    /// </summary>
    private void _Colunas_onRemoved(ctrlCelulaBase Celula)
    {
      this.Controls.Remove(Celula);

      Celula.Resize -= new EventHandler(Celula_Resize);
      Celula.SizeChanged -= new EventHandler(Celula_SizeChanged);

      ReposicionarColunas();

    }

    /// <summary>
    /// A single size change can reach both this handler and Celula_SizeChanged. Each one
    /// recalculates the width and then repositions the columns.
    /// </summary>
    void Celula_Resize(object sender, EventArgs e)
    {
      RecalculandoComprimentoTotal(_Colunas);
      ReposicionarColunas();
    }

    void Celula_SizeChanged(object sender, EventArgs e)
    {
      RecalculandoComprimentoTotal(_Colunas);
      ReposicionarColunas();
    }
    #endregion

    #region Windows Form Designer generated code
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
    #endregion
  }
}

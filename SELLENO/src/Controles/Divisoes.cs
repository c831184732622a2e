/*
 * Keeps an ordered list of divider bars over a control of a given height, each with a thickness
 * (Largura), a top position and a visibility flag. Adding a bar, or changing the Visible of an
 * added bar, re-runs Dividir, which spaces the visible bars evenly and raises DivisaoResized.
 * Reposicionar moves one bar to a requested top and pushes the others so each keeps a minimum gap.
 * PodeReposicionar only computes a clamped top and changes nothing. AlturaControle must be set
 * before these calculations, since all of them use it as the available height.
 */
using System;    
using System.Collections;
using System.Windows.Forms;

namespace SELLENO.Controles
{
    internal class Divisoes : CollectionBase, IDisposable
    {

#region "Variáveis e Eventos"

        public delegate void DivisaoHandler();

        /// <summary>
        /// A single bar: the parameterless constructor gives thickness 5, top 0 and visible, while
        /// the two-argument one sets only thickness and top, leaving Visible at its default false.
        /// </summary>
        public class Divisao
        {

#region "Variáveis e Eventos"

            public delegate void VisibleChangedHandler();
            public event VisibleChangedHandler VisibleChanged;

#endregion

#region "Propriedades"
            private float _Largura;
            public float Largura
            {
                get { return _Largura; }
                set { _Largura = value; }
            }

            private float _Top;
            public float Top
            {
                get { return _Top; }
                set { _Top = value; }
            }

            private bool _Visible;
            public bool Visible
            {
                get { return _Visible; }
                // Raises VisibleChanged on every assignment, even when the value is unchanged, so
                // the owning collection re-spaces its bars each time.
                set { _Visible = value; this.InvokeVisibleChanged(); }
            }
#endregion

#region "Métodos"

            private void InvokeVisibleChanged() {
                if (this.VisibleChanged != null) {
                    this.VisibleChanged();
                }
            }

#endregion

#region "Construtores"

            public Divisao()
            {
                this._Largura = 5;
                this._Top = 0;
                this._Visible = true;
            }

            public Divisao(float Largura, float Top)
            {
                this._Largura = Largura;
                this._Top = Top;
            }

#endregion
        }

        public event DivisaoHandler DivisaoAdd;
        public event DivisaoHandler DivisaoResized;

#endregion

#region "Métodos"

        private void InvokeDivisaoAdd()
        {
            if (this.DivisaoAdd != null)
            {
                this.DivisaoAdd();
            }
        }

        private void InvokeDivisaoResized()
        {
            if (this.DivisaoResized != null)
            {
                this.DivisaoResized();
            }
        }

#endregion

#region "Propriedades"

        /// <summary>
        /// Height used as the space to divide; it can only be written, and is 0 until set.
        /// </summary>
        private int _AlturaControle;
        public int AlturaControle
        {
            set
            {
                this._AlturaControle = value;
            }
        }

#endregion

#region "CollectionBase"

        public Divisao this[int index]
        {
            get { return (Divisao)List[index]; }
            set { List[index] = value; }
        }

        public void Add(Divisao divisao)
        {
            List.Add(divisao);
            // Subscribing here makes later changes to this bar's Visible re-run Dividir; the bar
            // is added to the list first so the Dividir below already counts it.
            divisao.VisibleChanged += new Divisao.VisibleChangedHandler(divisao_VisibleChanged);
            this.Dividir();
            this.InvokeDivisaoAdd();
        }

        private void divisao_VisibleChanged()
        {
            this.Dividir();
        }

        /// <summary>
        /// Places visible bars evenly: with height 300 and two visible bars of thickness 5, Dist is
        /// 300/3 = 100, so the bars are centred at 100 and 200, giving tops 97.5 and 197.5. Hidden
        /// bars keep their tops, and with none visible nothing moves but DivisaoResized is still
        /// raised.
        /// </summary>
        public void Dividir()
        {
            var NumVisibles = 0f;
            var i = 0;
            for (i = 0; i <= (List.Count - 1); i++)
            {
                if (((Divisao)List[i]).Visible)
                {
                    NumVisibles++;
                }
            }
            var Dist = (float)this._AlturaControle / (NumVisibles + 1);

            var Top = Dist;
            for (i = 0; i <= (List.Count - 1); i++)
            {
                if (((Divisao)List[i]).Visible)
                {
                    ((Divisao)List[i]).Top = Top - ((Divisao)List[i]).Largura / 2;
                    Top += Dist;
                }
            }
            this.InvokeDivisaoResized();
        }

        public void Reposicionar(int index, float top, float LarguraMinima)
        {
            float dist = 0;

            dist = ((Divisao)List[index]).Top - top;
            // The moved bar shifts by the full difference and each later bar by one step less:
            // with 4 bars, index 1, old top 100 and new top 70, dist is 30 and moveAmt 10, so bars
            // 1, 2 and 3 move up by 30, 20 and 10.
            var moveAmt = dist / (List.Count - index);

            for (int i = index; i <= (List.Count - 1); i++)
            {
                if (i != index)
                {
                    dist -= moveAmt;
                }
                ((Divisao)List[i]).Top -= dist;
                if (i != index)
                {
                    // Keeps at least LarguraMinima between the end of the previous bar (its top
                    // plus thickness) and this bar's top, pushing this bar down when needed.
                    if (((Divisao)List[i]).Top - (((Divisao)List[i - 1]).Top + ((Divisao)List[i - 1]).Largura) < LarguraMinima)
                    {
                        ((Divisao)List[i]).Top = ((Divisao)List[i - 1]).Top + ((Divisao)List[i - 1]).Largura + LarguraMinima;
                    }
                }
            }
            // Backward pass from the bottom: each visible bar from the end back to index is capped
            // so that its thickness plus LarguraMinima fits above the next visible bar, or above
            // the control height for the last one.
            dist = this._AlturaControle;

            for (int i = (List.Count - 1); i >= index; i--)
            {
                if (((Divisao)List[i]).Visible)
                {
                    dist -= LarguraMinima + ((Divisao)List[i]).Largura;
                    if (((Divisao)List[i]).Top > dist)
                    {
                        ((Divisao)List[i]).Top = dist;
                    }
                    dist = ((Divisao)List[i]).Top;
                }
            }

            // If the bar ended below the requested top, the bars from the start up to index are
            // pushed down. Each then begins at least LarguraMinima after the previous bar's end,
            // and the first at least LarguraMinima from zero.
            if (top < ((Divisao)List[index]).Top)
            {
                dist = LarguraMinima;
                for (int i = 0; i <= index; i++)
                {
                    if (((Divisao)List[i]).Top < dist)
                    {
                        ((Divisao)List[i]).Top = dist;
                    }
                    dist += LarguraMinima + ((Divisao)List[i]).Largura;
                }
            }
            this.InvokeDivisaoResized();
        }

        /// <summary>
        /// Returns Top clamped to the range a bar at index2 could take. The low end is
        /// LarguraMinima for the first visible bar, otherwise the previous visible bar's end plus
        /// LarguraMinima. The high end leaves room below for the following visible bars and their
        /// gaps.
        /// </summary>
        public float PodeReposicionar(int index2, float Top, int LarguraMinima)
        {
            var _PodeReposicionar = Top;
            var FirstVisible = -1;
            var LastVisible = -1;
            for (int i = 0; i <= (List.Count - 1); i++)
            {
                if (FirstVisible == -1 && ((Divisao)List[i]).Visible)
                {
                    FirstVisible = i;
                }
                if (((Divisao)List[i]).Visible)
                {
                    LastVisible = i;
                    // LastVisible ends as one past the index of the last visible bar, and stays -1
                    // if no bar is visible.
                    LastVisible += 1;
                }
            }
            if (FirstVisible == index2)
            {
                if (Top < LarguraMinima)
                {
                    _PodeReposicionar = LarguraMinima;
                }
            }
            else
            {
                var IndexPosterior = 0;
                // Finds the nearest visible bar before index2; if there is none, IndexPosterior
                // stays 0.
                for (int i = index2 - 1; i >= 0; i--)
                {
                    if (((Divisao)List[i]).Visible)
                    {
                        IndexPosterior = i;
                        break;
                    }
                }
                if (index2 > FirstVisible && _PodeReposicionar < ((Divisao)List[IndexPosterior]).Top + ((Divisao)List[IndexPosterior]).Largura + LarguraMinima)
                    _PodeReposicionar = ((Divisao)List[IndexPosterior]).Top + ((Divisao)List[IndexPosterior]).Largura + LarguraMinima;
            }
            if (index2 == LastVisible)
            {
                if (Top > this._AlturaControle - LarguraMinima - ((Divisao)List[index2]).Largura)
                {
                    _PodeReposicionar = this._AlturaControle - LarguraMinima - ((Divisao)List[index2]).Largura;
                }
            }
            else
            {
                var TamanhoRestante = 0f;
                for (int i = index2; i <= LastVisible - 1; i++)
                {
                    if (((Divisao)List[i]).Visible)
                    {
                        TamanhoRestante += ((Divisao)List[i]).Largura;
                    }
                }
                // index2 is raised once for each hidden bar after it, so the LarguraMinima
                // multiplier below does not count hidden bars in that range.
                for (int i = LastVisible - 1; i >= index2 + 1; i--)
                {
                    if (!((Divisao)List[i]).Visible)
                    {
                        index2 += 1;
                    }
                }
                TamanhoRestante += (LastVisible - index2) * LarguraMinima;
                if (Top > this._AlturaControle - TamanhoRestante)
                {
                    _PodeReposicionar = this._AlturaControle - TamanhoRestante;
                }
            }
            return _PodeReposicionar;
        }

#endregion

#region "Destruidores"
        /// <summary>
        /// Removes all bars and drops every subscriber of DivisaoAdd and DivisaoResized.
        /// </summary>
        public void Dispose()
        {
            this.Clear();
            this.DivisaoAdd = null;
            this.DivisaoResized = null;
        }

#endregion

    }
}

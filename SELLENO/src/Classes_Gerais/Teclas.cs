/*
 * Holds one key combination: three modifier flags (Alt, Control, Shift) and a Keys value, all
 * fixed by the constructor and exposed only through read-only properties.
 */
using System.Windows.Forms;

namespace SELLENO.Classes_Gerais
{
    public class Teclas
    {
        private bool _Alt;
        private bool _Control;
        private bool _Shift;
        private Keys _Tecla;

        /// <summary>
        /// Nothing can change the instance after construction, so a different combination needs a
        /// new Teclas.
        /// </summary>
        public Teclas(bool Alt, bool Control, bool Shift, Keys Tecla)
        {
            _Alt = Alt;
            _Control = Control;
            _Shift = Shift;
            _Tecla = Tecla;
        }

        public bool Alt
        {
            get
            {
                return _Alt;
            }
        }

        public bool Control
        {
            get
            {
                return _Control;
            }
        }

        public bool Shift
        {
            get
            {
                return _Shift;
            }
        }

        public Keys Tecla
        {
            get
            {
                return _Tecla;
            }
        }
    }
}

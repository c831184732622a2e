/*
 * A script that asks the script collection to start recording for a set of chart indexes. An
 * automatic script fires once Tempo reaches its start time; a manual one fires on the next
 * Executar after its key combination is pressed.
 */
using System.Windows.Forms;
using SELLENO.Classes_Gerais;

namespace SELLENO.Scripts
{
    internal class IniciarGravacao : ScriptBase
    {
        private int[] _Graficos;
        private Teclas _Tecla;
        private bool _Gravar;

        /// <summary>
        /// Chains with a one-element array holding -1.
        /// </summary>
        public IniciarGravacao() : this(new [] {-1})
        {
            
        }

        public IniciarGravacao(int[] Graficos)
        {
            _TipoScript = e_TipoScript.IniciarGravacao;
            _Graficos = Graficos;
            _Tecla = null;
            _Gravar = false;
        }

        /// <summary>
        /// Chaining to this() sets the script type and clears _Gravar before the fields below
        /// overwrite the graphs; _Manual true turns off the time trigger.
        /// </summary>
        public IniciarGravacao(int[] Graficos, Teclas Tecla, e_VidaScript Vida) : this()
        {
            _Manual = true;
            _VidaScript = Vida;
            _Tecla = Tecla;
            _Graficos = Graficos;
        }

        public override bool Executar(ulong Tempo)
        {
            // _Gravar is cleared after firing, so each key press starts recording only once.
            if (Verificar(Tempo) || _Gravar)
            {
                if (_ColecaoScript != null)
                {
                    _ColecaoScript.IniciandoGravacao(_Graficos);
                }

                _Gravar = false;

                return true;
            }
            else
            {
                return false;
            }
        }

        protected override bool Verificar(ulong Tempo)
        {
            return (Tempo >= _TempoInicial) && (_Manual == false);
        }

        public override void TeclaPressionada(KeyEventArgs Teclas, ulong Tempo)
        {
            // Every modifier must match exactly as well as the key, so Ctrl+Shift+X does not match
            // a Ctrl+X combination.
            if ((_Tecla != null) && ((Teclas.Alt == _Tecla.Alt) && (Teclas.Control == _Tecla.Control) && (Teclas.Shift == _Tecla.Shift) && (Teclas.KeyCode == _Tecla.Tecla)))
            {
                _Gravar = true;
            }
        }
    }
}

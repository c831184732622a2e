/*
 * Stops recording on a set of charts. A timed script fires when it reaches its start time, and a
 * manual one fires on a matching key combination. TeclaPressionada only sets a pending flag, and
 * the next Executar call passes the chart list to the script collection.
 */
using SELLENO.Controles.Cronometro;
using SELLENO.Classes_Gerais;

using System.Windows.Forms;

namespace SELLENO.Scripts
{
    class PararGravacao : ScriptBase
    {
        private int[] _Graficos;
        private Teclas _Tecla;
        private bool _Pausar;


        /// <summary>
        /// The default chart list is a single -1, the value that CondicoesScripts.CanalGravando
        /// reads as any chart.
        /// </summary>
        public PararGravacao():
            this(new int[]{-1})
        {}

        public PararGravacao(int [] Graficos)
        {
            _TipoScript = e_TipoScript.PararGravacao;
            _Graficos = Graficos;

            _Tecla = null;
            _Pausar = false;
        }
        /// <summary>
        /// This constructor chains to the default one first, so the type is set and _Pausar is
        /// false. It then replaces the chart list and marks the script as manual, and manual
        /// scripts never fire by time.
        /// </summary>
        public PararGravacao(int[] Graficos, Teclas Tecla, e_VidaScript Vida):this()
        {
            _Manual = true;
            _VidaScript = Vida;
            _Tecla = Tecla;
            _Graficos = Graficos;
        }

        public override bool Executar(ulong Tempo)
        {
            if (Verificar(Tempo) || _Pausar)
            {
                if (_ColecaoScript != null)
                {
                    _ColecaoScript.ParandoGravacao(_Graficos);
                }
                // The flag is cleared so that one key press stops recording once.
                _Pausar = false;

                return true;
            }
            return false;
        }

        protected override bool Verificar(ulong Tempo)
        {
            if (Tempo >= _TempoInicial && !_Manual)
            {
                return true;
            }

            return false;
        }

        public override void TeclaPressionada(KeyEventArgs Teclas, ulong Tempo)
        {
            // The three modifiers and the key must all match exactly, so Ctrl+Shift+F2 does not
            // trigger a Ctrl+F2 binding.
            if (_Tecla != null && Teclas.Alt == _Tecla.Alt &&
                Teclas.Control == _Tecla.Control &&
                Teclas.Shift == _Tecla.Shift &&
                Teclas.KeyCode == _Tecla.Tecla)
                {
                    _Pausar = true;                    
                }
        }
    }
}

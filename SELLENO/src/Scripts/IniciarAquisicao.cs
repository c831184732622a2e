/*
 * Fires once the timer reaches the script's start time. From that point Executar returns true and
 * tells any attached script collection that acquisition is starting. Before that time it does
 * nothing and returns false.
 */
using SELLENO.Controles.Cronometro;

namespace SELLENO.Scripts
{
    class IniciarAquisicao:ScriptBase
    {
        public IniciarAquisicao()
        {
            _TipoScript = e_TipoScript.IniciarAquisicao;
        }

        public override bool Executar(ulong Tempo)
        {
            if (Verificar(Tempo))
            {
                if (_ColecaoScript != null)
                {
                    _ColecaoScript.IniciandoAquisicao();
                }
                return true;
            }
            return false;
        }

        protected override bool Verificar(ulong Tempo)
        {
            if (Tempo >= _TempoInicial)
            {
                return true;
            }

            return false;
        }
    }
}

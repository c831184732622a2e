/*
 * Two scripts that hand one chart's value to the script collection: scptFatorCanal passes a factor
 * and scptAditivoCanal passes an additive. Both Verificar methods always return true, so every
 * Executar call applies the value and returns true. The scripts differ only in lifetime, one being
 * Instantanea and the other Infinita.
 */
using SELLENO.Controles.Cronometro;

namespace SELLENO.Scripts
{
    class scptFatorCanal : ScriptBase
    {
        private int _Grafico;
        private float _Fator;

        public scptFatorCanal(int Grafico, float Fator)
        {
            _VidaScript = e_VidaScript.Instantanea;
            _TipoScript = e_TipoScript.FatorCanal;
            _Grafico = Grafico;
            _Fator = Fator;
        }

        public override bool Executar(ulong Tempo)
        {
            if (Verificar (Tempo))
            {
                // No time condition applies, so the factor is applied on the first Executar call.
                _ColecaoScript.FatorCanal(_Grafico,_Fator);
                return true;
            }
            return false;
        }

        protected override bool Verificar(ulong Tempo)
        {
            return true;
        }
    }

    class scptAditivoCanal : ScriptBase
    {
        private int _Grafico;
        private float _Aditivo;

        private bool _Executado;

        public scptAditivoCanal(int Grafico, float Aditivo)
        {
            _VidaScript = e_VidaScript.Infinita;
            _TipoScript = e_TipoScript.AditivoCanal;
            _Grafico = Grafico;
            _Aditivo = Aditivo;
            _Executado = false;
        }

        public override bool Executar(ulong Tempo)
        {
            if (Verificar (Tempo))
            {
                // Because the script is Infinita and Verificar always succeeds, each Executar call
                // applies the additive again.
                _ColecaoScript.AditivoCanal(_Grafico, _Aditivo);
                _Executado = true;
                return true;
            }
            return false;
        }

        protected override bool Verificar(ulong Tempo)
        {
            // The Tempo argument is ignored here.
            return true;
        }
    }
}

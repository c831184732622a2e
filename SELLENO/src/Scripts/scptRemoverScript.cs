/*
 * A one-shot script that removes a target script from _ColecaoScript once it is triggered, and
 * disposes that target when it is itself disposed.
 */
using System;
using System.Collections.Generic;

namespace SELLENO.Scripts
{
    class scptRemoverScript : ScriptBase
    {
        private ScriptBase _Script;
        private bool _Remover;

        public scptRemoverScript(ScriptBase Script)
        {
            _VidaScript = ScriptBase.e_VidaScript.Instantanea;            
            _Script = Script;
            _Remover = false;
        }

        public void Executar()
        {
            _Remover = true;
        }

        public override bool Executar(UInt64 Tempo)
        {
            if (Verificar(Tempo) == true)
            {
                if (_Script != null) _ColecaoScript.Remove(_Script);
                return true;
            }
            else
                return false;
        }

        protected override bool Verificar(UInt64 Tempo)
        {
            // Fires after Executar() has been called, or on the first check when the script is not
            // manual.
            return (_Remover == true || _Manual == false);
        }

        public override void Dispose()
        {
            base.Dispose();
            
            if (_Script != null) _Script.Dispose();

            _Script = null;
        }
    }
}

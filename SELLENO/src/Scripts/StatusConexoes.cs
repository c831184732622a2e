/*
 * Defines a script of type StatusConexao whose check always passes, so each Executar call opens
 * the connection status on its collection, when one is set, and returns true.
 */
using SELLENO.Classes_Gerais;

namespace SELLENO.Scripts
{
    class StatusConexoes : ScriptBase
    {
        public StatusConexoes()
        {
            _TipoScript = e_TipoScript.StatusConexao;
        }

        public override bool Executar(ulong Tempo)
        {
            if (Verificar(Tempo))
            {
                if (_ColecaoScript != null)
                {
                    _ColecaoScript.AbrindoStatusConexoes();
                }
                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// Always passes, so Executar never returns false.
        /// </summary>
        protected override bool Verificar(ulong Tempo)
        {
            return true;
        }
    }
}

/*
 * An endless-life script that asks the script collection to check HID connections at a fixed count
 * of Executar calls, ignoring the Tempo value.
 */
namespace SELLENO.Scripts
{
    internal class VerficarConexoesHID : ScriptBase
    {
        private long _Tempo = 0;

        public VerficarConexoesHID()
        {
            _TipoScript = e_TipoScript.VerificarStatusConexoesHID;
            _VidaScript = e_VidaScript.Infinita;
            _Tempo = 0;
        }

        public override bool Executar(ulong Tempo)
        {
            if (Verificar(Tempo) == true)
            {
                if (_ColecaoScript != null)
                {
                    _ColecaoScript.VerificarConexoesHID();
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The counter starts at 0 and fires on the 1000th call; resetting to -1 makes each later
        /// firing come after 1001 calls (-1, then 0 up to 1000).
        /// </summary>
        protected override bool Verificar(ulong Tempo)
        {
            _Tempo++;

            if (_Tempo == 1000)
            {
                _Tempo = -1;
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}

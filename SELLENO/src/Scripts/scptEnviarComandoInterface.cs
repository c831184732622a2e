/*
 * Sends a fixed byte command to the interface on a given port, through the script collection, each
 * time Executar passes its check.
 */
using System;

namespace SELLENO.Scripts
{
    class scptEnviarComandoInterface : ScriptBase, iIniciarParar
    {
        private String _Porta;
        public Byte[] _Comando;

        /// <summary>
        /// Ele permite enviar o mesmo comando em quanto o Iniciado for True.
        /// </summary>
        private bool _Iniciado;

        public scptEnviarComandoInterface(String Porta, Byte[] Comando)
        {
            _VidaScript = e_VidaScript.Instantanea;
            _TipoScript = e_TipoScript.EnviarComandoInterface;
            _Porta = Porta;
            _Comando = Comando;
            _Iniciado = false;
        }

        /// <summary>
        /// For an instant script, Verificar always passes, so the command is sent and Parar then
        /// clears _Iniciado. Without a collection, nothing is sent but the method still returns
        /// true.
        /// </summary>
        public override bool Executar(ulong Tempo)
        {
            if (Verificar(Tempo))
            {
                if (_ColecaoScript != null)
                {
                    _ColecaoScript.EnviarComandoInterface(_Porta, _Comando);
                }
                Parar();

                return true;
            }
            return false;
        }

        protected override bool Verificar(ulong Tempo)
        {
            return _VidaScript == e_VidaScript.Instantanea || _Iniciado;
        }


        #region iIniciarParar Members

        /// <summary>
        /// Marks the script as started and sends the command immediately, with a time of 0.
        /// </summary>
        public void Iniciar()
        {
            _Iniciado = true;
            Executar(0);
        }

        public void Parar()
        {
            _Iniciado = false;
        }

        #endregion
    }
}

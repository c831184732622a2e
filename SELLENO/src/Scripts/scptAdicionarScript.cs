using SELLENO.Classes_Gerais;

namespace SELLENO.Scripts
{
    /// <summary>
    /// Script para adicionar outro script dentro de um formulário
    /// </summary>
    class scptAdicionarScript : ScriptBase
    {
        /// <summary>
        /// Objeto Script a ser adicionado
        /// </summary>
        private ScriptBase _Script;
        /// <summary>
        /// Se já foi adicionado o script
        /// </summary>
        private bool _Adicionado;

        /// <summary>
        /// Construtor do script que adiciona outro script para o formulário
        /// </summary>
        /// <param name="Script">Script a ser adicionado</param>
        public scptAdicionarScript(ScriptBase Script)
        {
            _VidaScript = e_VidaScript.Instantanea;
            _Script = Script;
            _Adicionado = false;
        }

        /// <summary>
        /// Executa a parte do script
        /// </summary>
        /// <param name="Tempo">Tempo corrente, em milissegundos</param>
        /// <returns>Condição do teste lógico</returns>
        public override bool Executar(ulong Tempo)
        {
            //Enquanto não executar o evento Adicionado não sai do script
            return _Adicionado;
        }

        /// <summary>
        /// Verifica se esta parte do script está válida.
        /// </summary>
        /// <param name="Tempo">Tempo corrente, em milissegundos</param>
        /// <returns>Condição do teste lógico</returns>
        protected override bool Verificar(ulong Tempo)
        {
            return true;
        }

        /// <summary>
        /// Adiciona o script
        /// </summary>
        public void Adicionar()
        {
            if (_Script != null)
            {
                _ColecaoScript.Add(_Script);
            }
            // Only an instant-life script counts as done; for any other life Executar keeps
            // returning false after the add.
            _Adicionado = (_VidaScript == e_VidaScript.Instantanea);
            InvokeExecutado();
        }

        public override void Dispose()
        {
            base.Dispose();
            _Script = null;
        }
    }
}

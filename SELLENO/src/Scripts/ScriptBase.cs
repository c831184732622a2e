/*
 * Defines the abstract base for scripts that run against a ulong time value: each subclass
 * implements Executar and Verificar, and can notify listeners through the AbriuFechouConfiguracao
 * event and through the ScriptExecutado callback list filled by AdicionarExecutado. Both
 * notifications are raised by wrappers that swallow handler exceptions. Start time, type,
 * lifetime, owning collection and key-press state sit in protected fields that subclasses read and
 * update, and the base supplies empty virtual hooks for key presses and configuration.
 */
namespace SELLENO.Scripts
{
    using System;
    using System.Windows.Forms;
    
    using SELLENO.Classes_Gerais;

    abstract class ScriptBase
    {
        public enum e_TipoScript { IniciarAquisicao, PararAquisicao, IniciarGravacao, PararGravacao, Marcacao, Timer, Som, StatusConexao, EnviarComandoInterface, Trigger, FatorCanal, VerificarStatusConexoesHID, AditivoCanal, ZerarGrafico, NovoTimer, AlterarPropriedadeInterface, AlterarPropriedadeGrafico, ExecutarMetodo, ContadorTempo };
        public enum e_VidaScript { Instantanea, Infinita };

        public delegate void AbriuFechouConfiguracaoHandler(object sender, Boolean Abriu);
        public delegate void AcaoHandler();// Relacionado ao que fazer depois de Executar.

        public event AbriuFechouConfiguracaoHandler AbriuFechouConfiguracao;
        /// <summary>
        /// Any exception from a subscriber is swallowed, so raising the event never fails the
        /// caller; with several subscribers, one that throws keeps the ones after it from running.
        /// </summary>
        protected void InvokeAbriuFechouConfiguracao(object sender, Boolean Abriu)
        {
            try
            {
                // calling delegate
                if (AbriuFechouConfiguracao != null)
                {
                    AbriuFechouConfiguracao(sender, Abriu);
                }
            }
            catch { }
        } // InvokeAbriuFechouConfiguracao

        protected const int c_TempoMensagem = 5000; // Em Milissegundos

        protected ulong _TempoInicial;
        protected e_TipoScript _TipoScript;
        protected e_VidaScript _VidaScript;
        protected ColecaoScripts _ColecaoScript;
        protected Boolean _Manual;
        protected ulong _TempoPressionadaTecla;
        protected Boolean _AguardarNumeroCanal;
        protected Int32 _TempoMensagemDecorrido;
        protected Boolean _MostrandoMensagem;

        public abstract Boolean Executar(ulong Tempo);
        protected abstract Boolean Verificar(ulong Tempo);

        protected AcaoHandler ScriptExecutado; // Caso use? algum método de chamada.

        /// <summary>
        /// A new script is instantaneous, not manual, of type IniciarAquisicao and at time zero
        /// until the creator sets otherwise.
        /// </summary>
        public ScriptBase()
        {
            _TempoInicial = 0;
            _TipoScript = e_TipoScript.IniciarAquisicao;
            _VidaScript = e_VidaScript.Instantanea;
            _Manual = false;
            _TempoPressionadaTecla = 0;
            _AguardarNumeroCanal = false;
            _TempoMensagemDecorrido = 0;
            _MostrandoMensagem = false;
        } // ScriptBase

        // Adiciona? a ScriptExecutado
        public void AdicionarExecutado(AcaoHandler Metodo)
        {
            // Delegates combine, so each call adds one more callback; adding the same method twice
            // makes it run twice per InvokeExecutado.
            ScriptExecutado += Metodo;
        }

        // Envia? uma mensagem para a ScriptExecutado.
        protected void InvokeExecutado()
        {
            // Same exception handling as InvokeAbriuFechouConfiguracao: a throwing callback is
            // silenced and stops the callbacks after it.
            try
            {
                // calling delegate
                if (ScriptExecutado != null)
                {
                    ScriptExecutado();
                }
            }
            catch { } 
        } // InvokeExecutado

        #region Gets e Sets

        public ulong TempoInicial
        {
            get { return _TempoInicial; }
            set { _TempoInicial = value; }
        }

        public e_TipoScript TipoScript
        {
            get { return _TipoScript; }
            set { _TipoScript = value; }
        }

        public e_VidaScript VidaScript
        {
            get { return _VidaScript; }
            set { _VidaScript = value; }
        }

        /// <summary>
        /// Write-only: subclasses read the owning collection from _ColecaoScript.
        /// </summary>
        public ColecaoScripts ColecaoScripts
        {
            set { _ColecaoScript = value; }
        }

        public Boolean Manual
        {
            get { return _Manual; }
            set { _Manual = value; }
        }

        #endregion

        // Alguns Scripts recebem comandos diretamente, como marcadores e botões, para aumentar a vivacidade do executor.
        public virtual void TeclaPressionada(KeyEventArgs Teclas, ulong Tempo)
        {

        }

        // Disposing.
        public virtual void Dispose()
        {
            // Once the callback list is cleared, later InvokeExecutado calls do nothing until
            // AdicionarExecutado adds a callback again.
            ScriptExecutado = null;
        }

        // Edição.
        public virtual void Configuracao()
        {
            
        } // Configuracao

        // Utilizado para mudar apenas propriedades de um Script.
        public virtual void Configuracao(params Object[] Parametro)
        {
            
        } // Configuracao

    }; // ScriptBase
}

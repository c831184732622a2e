/*
 * Holds the active ScriptBase scripts together with a set of host callbacks they use to act on the
 * application. The host registers each callback through its Set method. Scripts stored through Add
 * get a reference back to the collection and call the matching public method, which forwards to
 * the callback when one is set. Verificar is the driving loop: it hands each script the current
 * time and drops Instantanea scripts once they report completion. Dispose disposes every script
 * and clears all callbacks.
 */
using System;
using System.Collections.Generic;
using SELLENO.Formularios;
using SELLENO.Formularios.Aquisicao;
using SELLENO.Formularios.Cronometro;
using System.Windows.Forms;

namespace SELLENO.Scripts
{
    class ColecaoScripts : System.Collections.CollectionBase, IDisposable
    {
        public delegate void GeralHandler();
        public delegate void MarcacaoHandler(int[] Array, SELLENO.Marcacoes.Marcacao Marcacao);
        public delegate void ArrayIntegerHandler(int[] Array);
        public delegate void SomHandler(SELLENO.Controles.Cronometro.DadosCronometro.e_Som Som, bool Iniciar);
        public delegate void MostrarMensagemHandler(string Texto);
        public delegate void EnviarComandoInterfaceHandler(string Porta, byte[] Comando);
        public delegate void FatorCanalHander(int Grafico, float Valor);
        public delegate void AlterarPropriedadeInterfaceHandler(string Porta, string Propriedade, object Valor);
        public delegate void AlterarPropriedadeGraficoHandler(int Grafico, string Propriedade, object Valor);

        /// <summary>
        /// Callback that passes the script raising it.
        /// </summary>
        public delegate void d_GeralHandler<T>(T sender);

        /// <summary>
        /// Each callback holds one delegate assigned by its Set method. A new Set replaces the
        /// previous handler rather than adding to it, and null makes the matching invoke method do
        /// nothing.
        /// </summary>
        private GeralHandler _IniciarAquisicao;
        private d_GeralHandler<PararAquisicao> _PararAquisicao;
        private ArrayIntegerHandler _IniciarGravacao;
        private ArrayIntegerHandler _PararGravacao;
        private MarcacaoHandler _Marcacao;
        private SomHandler _Som;
        private MostrarMensagemHandler _MostrarMensagem;
        private GeralHandler _AbrirStatusConexoes;
        private EnviarComandoInterfaceHandler _EnviarComandoInterface;
        private FatorCanalHander _FatorCanal;
        private GeralHandler _VerificarConexoesHID;
        private FatorCanalHander _AditivoCanal;
        private ArrayIntegerHandler _ZerarCanal;
        private AlterarPropriedadeInterfaceHandler _AlterarPropriedadeInterface;
        private AlterarPropriedadeGraficoHandler _AlterarPropriedadeGrafico;
        private d_GeralHandler<scptContadorTempo> _ContadorTempo;
        private d_GeralHandler<scptTimer> _Timer;


        private CondicoesScripts _CondicaoScripts;
        private SELLENO.Formularios.Aquisicao.Aquisicao _FormularioPrincipal;

        public ColecaoScripts()
        {
            _CondicaoScripts = new CondicoesScripts();
        }

        /// <summary>
        /// These acquisition and recording notifications, and InvokeContadorTempo and InvokeTimer,
        /// let handler exceptions reach the caller. The other invoke methods catch and discard
        /// them.
        /// </summary>
        public void IniciandoAquisicao()
        {
            if (_IniciarAquisicao != null)
                _IniciarAquisicao();
        }

        public void ParandoAquisicao(PararAquisicao sender)
        {
            if (_PararAquisicao != null)
                _PararAquisicao(sender);
        }

        public void IniciandoGravacao(int[] Array)
        {
            if (_IniciarGravacao != null)
                _IniciarGravacao(Array);
        }

        public void ParandoGravacao(int[] Array)
        {
            if (_PararGravacao != null)
                _PararGravacao(Array);
        }

        public void Marcando(int[] Array, SELLENO.Marcacoes.Marcacao Marcacao)
        {
            // Handler exceptions are discarded so a failing host action does not stop the script
            // that called it.
            try
            {
                if (_Marcacao != null)
                    _Marcacao(Array, Marcacao);
            }
            catch
            {
            }
        }

        public void Som(SELLENO.Controles.Cronometro.DadosCronometro.e_Som Som, bool Iniciar)
        {
            try
            {
                if (_Som != null)
                    _Som(Som, Iniciar);
            }
            catch
            {
            }
        }

        public void MostrarMensagem(string Texto)
        {
            try
            {
                if (_MostrarMensagem != null)
                    _MostrarMensagem(Texto);
            }
            catch
            {
            }
        }

        public void AbrindoStatusConexoes()
        {
            try
            {
                if (_AbrirStatusConexoes != null)
                    _AbrirStatusConexoes();
            }
            catch
            {
            }
        }

        public void EnviarComandoInterface(string Porta, byte[] Comando)
        {
            try
            {
                if (_EnviarComandoInterface != null)
                    _EnviarComandoInterface(Porta, Comando);
            }
            catch
            {
            }
        }

        public void FatorCanal(int Grafico, float Fator)
        {
            try
            {
                if (_FatorCanal != null)
                    _FatorCanal(Grafico, Fator);
            }
            catch
            {
            }
        }

        public void AditivoCanal(int Grafico, float Aditivo)
        {
            try
            {
                if (_AditivoCanal != null)
                    _AditivoCanal(Grafico, Aditivo);
            }
            catch
            {
            }
        }

        public void VerificarConexoesHID()
        {
            try
            {
                if (_VerificarConexoesHID != null)
                    _VerificarConexoesHID();
            }
            catch
            {
            }
        }

        public void ZerarCanal(int[] Canais)
        {
            try
            {
                if (_ZerarCanal != null)
                    _ZerarCanal(Canais);
            }
            catch
            {
            }
        }

        public void AlterarPropriedadeInterface(string Porta, string Propriedade, object Valor)
        {
            try
            {
                if (_AlterarPropriedadeInterface != null)
                    _AlterarPropriedadeInterface(Porta, Propriedade, Valor);
            }
            catch
            {
            }
        }

        public void AlterarPropriedadeGrafico(int Grafico, string Propriedade, object Valor)
        {
            try
            {
                if (_AlterarPropriedadeGrafico != null)
                    _AlterarPropriedadeGrafico(Grafico, Propriedade, Valor);
            }
            catch
            {
            }
        }

        public void InvokeContadorTempo(scptContadorTempo sender)
        {
            if (_ContadorTempo != null)
                _ContadorTempo(sender);
        }

        public void InvokeTimer(scptTimer sender)
        {
            if (_Timer != null)
                _Timer(sender);
        }

        /// <summary>
        /// Typed read access; scripts are stored through Add so that their back reference is set.
        /// </summary>
        public ScriptBase this[int index]
        {
            get
            {
                return ((ScriptBase)List[index]);
            }
        }

        /// <summary>
        /// Created by the constructor; it can be replaced as a whole.
        /// </summary>
        public CondicoesScripts CondicaoScripts
        {
            get
            {
                return _CondicaoScripts;
            }
            set
            {
                _CondicaoScripts = value;
            }
        }

        /// <summary>
        /// Acessa o Formulário principal da colecao de scripta
        /// </summary>
        internal SELLENO.Formularios.Aquisicao.Aquisicao FormularioPrincipal
        {
            get { return _FormularioPrincipal; }
            set { _FormularioPrincipal = value; }
        }

        /// <summary>
        /// Sets the script's back reference before storing it, so the script can reach the
        /// callbacks and add follow-up scripts to this collection. It returns the index given by
        /// the underlying list.
        /// </summary>
        public int Add(ScriptBase Script)
        {
            Script.ColecaoScripts = this;
            return List.Add(Script);
        }

        public void SetIniciarAquisicao(GeralHandler value)
        {
            _IniciarAquisicao = value;
        }

        public void SetPararAquisicao(d_GeralHandler<PararAquisicao> value)
        {
            _PararAquisicao = value;
        }

        public void SetIniciarGravacao(ArrayIntegerHandler value)
        {
            _IniciarGravacao = value;
        }

        public void SetPararGravacao(ArrayIntegerHandler value)
        {
            _PararGravacao = value;
        }

        public void SetMarcacao(MarcacaoHandler Marcacao)
        {
            _Marcacao = Marcacao;
        }

        public void SetSom(SomHandler Som)
        {
            _Som = Som;
        }

        public void SetMostrarMensagem(MostrarMensagemHandler MostrarMensagem)
        {
            _MostrarMensagem = MostrarMensagem;
        }

        public void SetAbrirStatusConexoes(GeralHandler StatusConexoes)
        {
            _AbrirStatusConexoes = StatusConexoes;
        }

        public void SetEnviarComandoInterface(EnviarComandoInterfaceHandler EnviarComando)
        {
            _EnviarComandoInterface = EnviarComando;
        }

        public void SetFatorCanal(FatorCanalHander Handler)
        {
            _FatorCanal = Handler;
        }

        public void SetVerificarConexoesHID(GeralHandler Metodo)
        {
            _VerificarConexoesHID = Metodo;
        }

        public void SetAditivoCanal(FatorCanalHander Handler)
        {
            _AditivoCanal = Handler;
        }

        public void SetZerarCanais(ArrayIntegerHandler Metodo)
        {
            _ZerarCanal = Metodo;
        }

        public void SetAlterarPropriedadeInterface(AlterarPropriedadeInterfaceHandler Metodo)
        {
            _AlterarPropriedadeInterface = Metodo;
        }

        public void SetAlterarPropriedadeGrafico(AlterarPropriedadeGraficoHandler Metodo)
        {
            _AlterarPropriedadeGrafico = Metodo;
        }

        public void SetContadorTempo(d_GeralHandler<scptContadorTempo> ContadorTempo)
        {
            _ContadorTempo = ContadorTempo;
        }

        public void SetTimer(d_GeralHandler<scptTimer> Timer)
        {
            _Timer = Timer;
        }

        /// <summary>
        /// Returns the chart collection of the main form, or null until FormularioPrincipal is
        /// assigned.
        /// </summary>
        public SELLENO.Comunicacao.Leitura.Colecao ColecaoLeitura()
        {
            if (_FormularioPrincipal != null)
                return _FormularioPrincipal.Graficos;

            return null;
        }
        /// <summary>
        /// Matches by reference, removes only the first occurrence, and does nothing when the
        /// script is absent.
        /// </summary>
        public void Remove(ScriptBase Script)
        {
            for (int I = 0; I < List.Count; I++)
            {
                if (List[I] == (object)Script)
                {
                    RemoveAt(I);
                    return;
                }
            }
        }

        /// <summary>
        /// Runs each script once for the given time. Count is read on every pass, so scripts added
        /// during Executar, such as the Som a Cronometro queues, run in the same call.
        /// </summary>
        public void Verificar(ulong Tempo)
        {
            for (int I = 0; I < List.Count; I++)
            {
                ScriptBase S = (ScriptBase)List[I];
                // A script that reports completion is removed only when its lifetime is
                // Instantanea; other scripts stay and run again on the next call.
                if (S.Executar(Tempo))
                    if (S.VidaScript == ScriptBase.e_VidaScript.Instantanea)
                    {
                        List.RemoveAt(I);
                        I--;
                    }
            }
        }

        /// <summary>
        /// Scripts are disposed before the list is cleared. Every callback is then dropped, so
        /// later invoke calls do nothing.
        /// </summary>
        public void Dispose()
        {
            foreach (ScriptBase S in List)
            {
                S.Dispose();
            }

            List.Clear();

            _IniciarAquisicao = null;
            _PararAquisicao = null;
            _IniciarGravacao = null;
            _PararGravacao = null;
            _Marcacao = null;
            _Som = null;
            _MostrarMensagem = null;
            _AbrirStatusConexoes = null;
            _EnviarComandoInterface = null;
            _FatorCanal = null;
            _VerificarConexoesHID = null;
            _AditivoCanal = null;
            _ZerarCanal = null;
            _AlterarPropriedadeInterface = null;
            _AlterarPropriedadeGrafico = null;
            _ContadorTempo = null;
            _Timer = null;
        }
    }
}

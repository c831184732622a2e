/*
 * Counting timer run as a script. Each call while running adds one to a counter, and Tick fires
 * every 1000 counts. When the counter equals a nonzero TempoFinal, a Som script is queued in the
 * owning collection, Finalizou fires, and the timer waits. Its lifetime is Infinita, so the
 * collection keeps calling it after the end. Configuracao opens a Cronometro form bound to this
 * timer and its collection, and the form's sound setting is saved when it closes.
 */
using System.Runtime.CompilerServices;

namespace SELLENO.Scripts
{
    class Cronometro : ScriptBase
    {
        public delegate void TickHandler(ulong Tempo);
        public delegate void FinalizouHandler();

        private TickHandler _Tick;
        private FinalizouHandler _Finalizou;
               
        /// <summary>
        /// _Rodando enables counting. _Aguardando is set at the end and blocks counting until
        /// Iniciar or Parar clears it.
        /// </summary>
        private bool _Rodando;
        private bool _Aguardando;
        private ulong _TempoFinal;
        /// <summary>
        /// Raw count of Verificar calls made while running; the public values and Tick divide it by
        /// 1000.
        /// </summary>
        private ulong _TempoDecorrido;
        private SELLENO.Formularios.Cronometro.Cronometro _Cronometro;
        private SELLENO.Controles.Cronometro.DadosCronometro _DadosCronometro;

        public event TickHandler Tick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _Tick += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _Tick -= value;
            }
        }

        public event FinalizouHandler Finalizou
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _Finalizou += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _Finalizou -= value;
            }
        }

        /// <summary>
        /// Passes whole thousands of counts. Subscriber exceptions are discarded so the counting
        /// loop keeps going.
        /// </summary>
        private void InvokeTick()
        {
            try
            {
                if (_Tick != null)
                    _Tick(_TempoDecorrido / 1000);
            }
            catch
            {
            }
        }

        private void InvokeFinalizou()
        {
            try
            {
                if (_Finalizou != null)
                    _Finalizou();
            }
            catch
            {
            }
        }

        public Cronometro()
        {
            _Rodando = false;
            _TempoFinal = 0;
            _TempoDecorrido = 0;
            _VidaScript = e_VidaScript.Infinita;
            _TipoScript = e_TipoScript.Timer;
            _Manual = true;
            _Aguardando = false;
        }

        /// <summary>
        /// Zero keeps the default 0, which means no end: the count only raises Tick.
        /// </summary>
        public Cronometro(ulong TempoFinal)
            : this()
        {
            if (TempoFinal > 0)
                _TempoFinal = TempoFinal;
        }

        public bool Rodando
        {
            get
            {
                return _Rodando;
            }
        }

        public ulong TempoFinal
        {
            get
            {
                return _TempoFinal;
            }
            set
            {
                _TempoFinal = value;
            }
        }

        public bool Aguardando
        {
            get
            {
                return _Aguardando;
            }
        }

        public ulong TempoDecorrido
        {
            get
            {
                return _TempoDecorrido / 1000;
            }
        }

        /// <summary>
        /// Clears the waiting state but keeps the count. After an end, call Resetar first: the
        /// count has already passed TempoFinal and would never equal it again.
        /// </summary>
        public void Iniciar()
        {
            _Rodando = true;
            _Aguardando = false;
        }

        public void Parar()
        {
            _Rodando = false;
            _Aguardando = false;
        }

        public void Resetar()
        {
            _TempoDecorrido = 0;
        }

        /// <summary>
        /// Locks the instance, the same lock the synchronized event accessors take. In the waiting
        /// state it still calls Verificar, which returns false. True is returned only on the call
        /// that reaches the end, and that call also stops running.
        /// </summary>
        public override bool Executar(ulong Tempo)
        {
            lock (this)
            {
                if (!_Rodando && !_Aguardando)
                    return false;
                else if (Verificar(Tempo))
                {
                    _Rodando = false;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The Tempo argument is not used; each call adds one. Example with TempoFinal 5000: calls
        /// 1000, 2000 and so on raise Tick with 1, 2 and so on. Call 5000 raises Tick with 5,
        /// queues a Som and raises Finalizou.
        /// </summary>
        protected override bool Verificar(ulong Tempo)
        {
            if (!_Rodando || _Aguardando)
            {
                return false;
            }

            _TempoDecorrido++;
            if (_TempoDecorrido % 1000 == 0)
            {
                InvokeTick();
            }


            if (_TempoDecorrido == _TempoFinal && _TempoFinal != 0)
            {
                // The open form's sound setting comes first. Failing that, the one saved from the
                // last form is used, and with neither, no sound is queued.
                if (_Cronometro != null)
                {
                    _ColecaoScript.Add(new Som(_Cronometro.DadosCronometro.Som, true));
                }
                else if (_DadosCronometro != null)
                {
                    _ColecaoScript.Add(new Som(_DadosCronometro.Som, true));
                }

                
                _Aguardando = true;
                InvokeFinalizou();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stops counting and drops subscribers before closing the form; errors while closing are
        /// ignored.
        /// </summary>
        public override void Dispose()
        {
            _Rodando = false;

            _Tick = null;
            _Finalizou = null;

            try
            {
                if (_Cronometro != null)
                    _Cronometro.Close();
            }
            catch
            {
            }

            base.Dispose();
        }

        #region Método Herdados

        public override void Configuracao()
        {

        }

        /// <summary>
        /// Only the first argument is used, appended to the form title. With no arguments, or with
        /// a form already open, nothing happens. The form gets the main form's key handler when one
        /// is set, and the sound defaults to Caixa.
        /// </summary>
        public override void Configuracao(params object[] Parametro)
        {
            if (Parametro.Length == 0)
                return;

            if (_Cronometro == null)
            {
                _Cronometro = new Formularios.Cronometro.Cronometro(this, _ColecaoScript);
                _Cronometro.FormClosed += new System.Windows.Forms.FormClosedEventHandler(_Cronometro_FormClosed);
                _Cronometro.Text += Parametro[0].ToString();
                if (_ColecaoScript.FormularioPrincipal != null)
                    _Cronometro.KeyDown += new System.Windows.Forms.KeyEventHandler(_ColecaoScript.FormularioPrincipal.Aquisicao_KeyDown);
                _Cronometro.Show();

                InvokeAbriuFechouConfiguracao(_Cronometro, true);

                _DadosCronometro = _Cronometro.DadosCronometro;
                _DadosCronometro.Som = SELLENO.Controles.Cronometro.DadosCronometro.e_Som.Caixa;
            }
        }

        /// <summary>
        /// Saves the form's data so the sound setting outlives the form. It then removes the
        /// handlers added when the form opened and clears the field, so the next Configuracao opens
        /// a new form.
        /// </summary>
        private void _Cronometro_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            InvokeAbriuFechouConfiguracao(_Cronometro, false);

            try
            {
                _DadosCronometro = _Cronometro.DadosCronometro;

                _Cronometro.FormClosed -= new System.Windows.Forms.FormClosedEventHandler(_Cronometro_FormClosed);
                if (_ColecaoScript.FormularioPrincipal != null)
                    _Cronometro.KeyDown -= new System.Windows.Forms.KeyEventHandler(_ColecaoScript.FormularioPrincipal.Aquisicao_KeyDown);
            }
            catch
            {
            }

            try
            {
                _Cronometro = null;
            }
            catch
            {
            }
        }
        #endregion
    }
}

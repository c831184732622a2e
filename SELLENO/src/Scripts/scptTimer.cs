namespace SELLENO.Scripts
{
    /// <summary>
    /// Script do timer, ele é criado e fica sempre rodando
    /// </summary>
    class scptTimer : ScriptBase, iIniciarParar
    {
        //qto tempo ir
        private ulong _TempoTotalFinal;
        private ulong _TempoCorrente;
        private ulong _TempoTotal;
        //estatus do timer parado/executando
        private e_Estatus _Estatus;

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="TempoTotal"></param>
        public scptTimer(ulong TempoTotal)
        {
            _Estatus = e_Estatus.Parado;
            _VidaScript = ScriptBase.e_VidaScript.Instantanea;
            _TipoScript = e_TipoScript.NovoTimer;
            _TempoTotalFinal = TempoTotal;
            // Both counters start at zero; the timer stays stopped until Iniciar is called.
            _TempoCorrente = _TempoTotal = (ulong) (long) 0;
        }

        /// <summary>
        /// tempo final
        /// </summary>
        public ulong TempoTotal
        {
            get
            {
                return _TempoTotalFinal;
            }
            set
            {
                // Changing the target also restarts the count from zero.
                _TempoTotalFinal = value;
                Resetar();
            }
        }

        /// <summary>
        /// Retorna o estatus do timer
        /// </summary>
        public e_Estatus Estatus
        {
            get
            {
                return _Estatus;
            }
        }

        public override bool Executar(ulong Tempo)
        {
            // Fires once: on reaching the target it stops itself, so it runs again only after
            // Iniciar.
            if ((_Estatus == e_Estatus.Executando) && Verificar(Tempo))
            {
                _Estatus = e_Estatus.Parado;
                InvokeExecutado();
                _ColecaoScript.InvokeTimer(this);

                return true;
            }

            return false;
        }

        
        /// <summary>
        /// Reseta os segundos
        /// </summary>
        public void Resetar()
        {
            _TempoCorrente = 0;
            _TempoTotal = 0;
        }

        /// <summary>
        /// Enumeraodor do estatus do timer
        /// </summary>
        public enum e_Estatus
        {
            Parado, Executando
        }

        /// <summary>
        /// Enumerador dos tipos de timers q existem
        /// </summary>
        public enum e_TiposTimer
        {
            /// <summary>
            /// Timer q roda uma vez e para depois de checar
            /// </summary>
            Incremental
        }

        protected override bool Verificar(ulong Tempo)
        {
            // Each call adds one tick; 1001 ticks make one unit of _TempoTotal, so a target of 3
            // needs 3003 calls.
            _TempoCorrente++;
            if (_TempoCorrente >= 1001ul)
            {
                _TempoCorrente = 0;
                _TempoTotal++;
            }

            // A target of zero is reached on the first call after Iniciar.
            return _TempoTotal >= _TempoTotalFinal ? true : false;
        }

        public void Iniciar()
        {
            _Estatus = e_Estatus.Executando;
        }

        /// <summary>
        /// Stopping keeps the counts; only Resetar or setting TempoTotal clears them.
        /// </summary>
        public void Parar()
        {
            _Estatus = e_Estatus.Parado;
        }
    }
}

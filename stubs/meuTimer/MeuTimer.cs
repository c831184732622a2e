// Substituto do temporizador meuTimer.MeuTimer usado pelas telas de aquisição: um componente que
// dispara Ticked a cada Interval milissegundos (até 1 ms) numa thread de fundo. Os disparos são
// marcados num Stopwatch a partir de Iniciar; um disparo atrasado é compensado logo em seguida,
// de modo que n disparos correspondem a n intervalos. Com ContarTempo, Tempo é o tempo contado
// desde Iniciar, em ms: Interval somado a cada disparo.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;

namespace meuTimer
{
    /// <summary>
    /// Temporizador periódico de alta resolução
    /// </summary>
    public class MeuTimer : Component
    {
        public delegate void TickHandler(object sender, EventoTicked e);

        /// <summary>
        /// Dados de um disparo
        /// </summary>
        public class EventoTicked : EventArgs
        {
            private ulong _Tempo;

            internal EventoTicked(ulong Tempo)
            {
                _Tempo = Tempo;
            }

            /// <summary>
            /// Tempo contado até este disparo, em ms (zero sem ContarTempo)
            /// </summary>
            public ulong Tempo
            {
                get { return _Tempo; }
            }
        }

        /// <summary>
        /// Disparado na thread do temporizador
        /// </summary>
        public event TickHandler Ticked;

        private int _Interval = 100;
        private bool _ContarTempo;
        private long _Tempo;
        private bool _Executando;

        /// <summary>
        /// Muda a cada Iniciar e Parar: a thread de uma partida anterior vê que não é mais a atual
        /// e termina, sem que Parar precise esperar por ela
        /// </summary>
        private volatile int _Geracao;

        private object _Trava = new object();

        public MeuTimer(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Conta o tempo em Tempo e no evento
        /// </summary>
        public bool ContarTempo
        {
            get { return _ContarTempo; }
            set { _ContarTempo = value; }
        }

        /// <summary>
        /// Intervalo entre os disparos, em ms
        /// </summary>
        public int Interval
        {
            get { return _Interval; }
            set { _Interval = value; }
        }

        /// <summary>
        /// Tempo contado desde Iniciar, em ms; fica com o último valor depois de Parar
        /// </summary>
        public ulong Tempo
        {
            get { return (ulong)Interlocked.Read(ref _Tempo); }
        }

        /// <summary>
        /// Começa a disparar a partir de agora, com o tempo zerado; não faz nada se já está
        /// disparando
        /// </summary>
        public void Iniciar()
        {
            lock (_Trava)
            {
                if (_Executando)
                {
                    return;
                }
                _Executando = true;
                _Geracao++;
                Interlocked.Exchange(ref _Tempo, 0);
                Thread lThread = new Thread(Executar);
                lThread.IsBackground = true;
                lThread.Name = "MeuTimer";
                lThread.Start(_Geracao);
            }
        }

        /// <summary>
        /// Para de disparar; pode ser chamado de dentro de Ticked e não espera o disparo em curso
        /// </summary>
        public void Parar()
        {
            lock (_Trava)
            {
                _Executando = false;
                _Geracao++;
            }
        }

        protected override void Dispose(bool disposing)
        {
            Parar();
            base.Dispose(disposing);
        }

        private void Executar(object Geracao)
        {
            int lGeracao = (int)Geracao;
            Stopwatch lRelogio = Stopwatch.StartNew();
            int lIntervalo = _Interval;
            double lProximo = lIntervalo;
            while (_Geracao == lGeracao)
            {
                double lRestante = lProximo - lRelogio.Elapsed.TotalMilliseconds;
                if (lRestante > 0)
                {
                    // Dorme até perto do disparo; o último trecho vai em esperas de 1 ms, e o
                    // atraso que sobra é descontado do intervalo seguinte
                    Thread.Sleep(lRestante >= 3 ? (int)lRestante - 1 : 1);
                    continue;
                }
                ulong lTempo = 0;
                if (_ContarTempo)
                {
                    lTempo = (ulong)Interlocked.Add(ref _Tempo, lIntervalo);
                }
                lIntervalo = _Interval;
                lProximo += lIntervalo;
                TickHandler lTratador = Ticked;
                if (lTratador != null)
                {
                    lTratador(this, new EventoTicked(lTempo));
                }
            }
        }
    }
}

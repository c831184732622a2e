// Substituto do temporizador meuTimer.MeuTimer usado pelas telas de aquisição: um componente que
// dispara Ticked a cada Interval milissegundos (até 1 ms) numa thread de fundo. Os disparos são
// marcados num Stopwatch a partir de Iniciar; um disparo atrasado é compensado logo em seguida,
// de modo que n disparos correspondem a n intervalos. Com ContarTempo, Tempo é o tempo contado
// desde Iniciar, em ms: Interval somado a cada disparo. Parar só volta quando nenhum disparo está
// em curso e nenhum outro vai começar, como os donos esperam ao limpar o que os disparos usam.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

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
        /// e termina sem disparar de novo
        /// </summary>
        private volatile int _Geracao;

        /// <summary>
        /// Disparos em curso
        /// </summary>
        private int _Disparos;

        /// <summary>
        /// Verdadeiro na thread do temporizador e no que ela chama na janela por Invoke, que leva
        /// consigo o contexto de execução: é o que corre dentro de um disparo
        /// </summary>
        private readonly AsyncLocal<bool> _DentroDoDisparo = new AsyncLocal<bool>();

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
        /// Para de disparar e espera o fim do disparo em curso; chamado de dentro de um disparo
        /// (em Ticked ou num Invoke feito por ele), não espera por ele mesmo. Enquanto espera na
        /// thread de uma janela aberta, atende as mensagens dela, pois o disparo pode estar num
        /// Invoke para essa thread
        /// </summary>
        public void Parar()
        {
            lock (_Trava)
            {
                _Executando = false;
                _Geracao++;
            }
            bool lAtender = ThreadDeJanela();
            while (true)
            {
                lock (_Trava)
                {
                    if ((_Disparos == 0) || _DentroDoDisparo.Value)
                    {
                        return;
                    }
                    if (!lAtender)
                    {
                        Monitor.Wait(_Trava);
                        continue;
                    }
                }
                Application.DoEvents();
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Diz se a thread atual é a de alguma janela aberta
        /// </summary>
        private static bool ThreadDeJanela()
        {
            FormCollection lJanelas = Application.OpenForms;
            for (int i = lJanelas.Count - 1; i >= 0; i--)
            {
                Form lJanela = lJanelas[i];
                if ((lJanela != null) && lJanela.IsHandleCreated && !lJanela.InvokeRequired)
                {
                    return true;
                }
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            Parar();
            base.Dispose(disposing);
        }

        private void Executar(object Geracao)
        {
            int lGeracao = (int)Geracao;
            _DentroDoDisparo.Value = true;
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
                lock (_Trava)
                {
                    if (_Geracao != lGeracao)
                    {
                        break;
                    }
                    _Disparos++;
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
                lock (_Trava)
                {
                    _Disparos--;
                    Monitor.PulseAll(_Trava);
                }
            }
        }
    }
}

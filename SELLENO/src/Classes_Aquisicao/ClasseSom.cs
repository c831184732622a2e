/*
 * Plays repeating alarm sounds, either a system beep or an embedded WAV clip, each on its own
 * background thread, with a request counter per sound kind. Tocar raises the counter, and only the
 * first request starts a loop thread. Parar lowers it and clears the loop flag when it reaches
 * zero, so the thread ends after its current pause. PararTudo clears both flags and counters at
 * once, and Dispose calls it before it releases the player.
 */
using System;

using System.Media;
using System.Runtime.InteropServices;
using System.Threading;
using System.Reflection;

using System.Resources;

namespace SELLENO.Classes_Aquisicao
{
    class ClasseSom
    {
        /// <summary>
        /// Beep from kernel32 takes a frequency in hertz and a duration in milliseconds, and it
        /// blocks for that duration.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern Boolean Beep(UInt32 frequency, UInt32 duration);

        private bool _TocarBeep;
        private bool _TocarSom;
        private int _TotalBeep;
        private int _TotalSom;
        private SoundPlayer _Som;

        public ClasseSom()
        {
            Assembly CurrAssembly = Assembly.GetExecutingAssembly();
            // The WAV clip comes from a manifest resource of this assembly, so it needs no file on
            // disk.
            _Som = new SoundPlayer(CurrAssembly.GetManifestResourceStream("SELLENO.ready.wav"));
            _TotalBeep = 0;
            _TotalSom = 0;
        }

        public void Tocar(SELLENO.Controles.Cronometro.DadosCronometro.e_Som e)
        {
            if (e == SELLENO.Controles.Cronometro.DadosCronometro.e_Som.Beep)
            {
                _TotalBeep++;
                // Only the step from 0 to 1 starts a thread, and later calls only count. So two
                // Tocar(Beep) calls followed by one Parar(Beep) leave _TotalBeep at 1, and the
                // beep goes on.
                if (_TotalBeep == 1)
                {
                    _TocarBeep = true;
                    Thread oThread = new Thread(new ThreadStart(this.TocarBeep));
                    oThread.Start();
                }
            }
            else if (e == SELLENO.Controles.Cronometro.DadosCronometro.e_Som.Caixa)
            {
                _TotalSom++;
                if (_TotalSom == 1)
                {
                    _TocarSom = true;
                    Thread oThread = new Thread(new ThreadStart(this.TocarSom));
                    oThread.Start();
                }
            }
        }

        public void Parar(SELLENO.Controles.Cronometro.DadosCronometro.e_Som Som)
        {
            switch (Som)
            {
                case Controles.Cronometro.DadosCronometro.e_Som.Beep:
                    // The guard keeps the counter from going below zero when Parar has no matching
                    // Tocar.
                    if (_TotalBeep > 0) 
                    {
                        _TotalBeep --;
                        _TocarBeep = _TotalBeep > 0;
                    }
                    break;
                case Controles.Cronometro.DadosCronometro.e_Som.Caixa:
                    if (_TotalSom > 0)
                    {
                        _TotalSom--;
                        _TocarSom = _TotalSom > 0;
                    }
                    break;
            }
        }

        private void TocarBeep()
        {
            // The flag is checked once per cycle, so the beep stops up to about 1.3 seconds after
            // the flag is cleared (300 ms beep plus 1000 ms sleep).
            while (_TocarBeep)
            {
                Beep(500, 300);
                Thread.Sleep(1000);
            }
        }
        private void TocarSom()
        {
            while (_TocarSom)
            {
                // SoundPlayer.Play returns at once and plays on its own thread, so the clip
                // restarts every 2 seconds while the flag stays set.
                _Som.Play();
                Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// Zeroing the counters means the next Tocar counts as a first request again and starts a
        /// new loop thread.
        /// </summary>
        internal void PararTudo()
        {
            _TocarSom = false;
            _TocarBeep = false;
            _TotalBeep = 0;
            _TotalSom = 0;
        }

        public void Dispose()
        {
            PararTudo();
            _Som.Dispose();
            _Som = null;
        }
    }
}

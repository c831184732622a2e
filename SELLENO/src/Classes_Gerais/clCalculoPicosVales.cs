/*
 * Turns a stream of time/value samples into peaks, valleys, means, frequencies, amplitudes,
 * derivatives and integrals, and delivers them through events. Calcular runs each sample through a
 * moving average and compares the raw value with it. Crossings above and below the average open
 * and close the tracking of a maximum or a minimum in the two cl_Dados records. Times are in
 * milliseconds, and each event carries a flat array of time/value pairs. SetFrequencias should run
 * first to size the average and set the frequency limit, and derivative and integral pairs wait
 * for FinalizarDerivada or FinalizarIntegral.
 */
using System;
using System.Collections.Generic;

namespace SELLENO.Classes_Gerais
{
    class clCalculoPicosVales : IDisposable
    {

        /// <summary>
        /// Tracking state for one kind of extreme: the best candidate so far (value and time),
        /// whether the signal is above the average, a first-sample flag, and snapshots of the
        /// running sums that only valleys read.
        /// </summary>
        private class cl_Dados
        {
            public float TempoUltimoValor;
            public float UltimoValor;
            public bool Acima;
            public bool Primeiro;
            public int TotalPontos;
            public float ValorTotal;

            public cl_Dados()
            {
                Reiniciar();
            }

            /// <summary>
            /// Leaves TotalPontos and ValorTotal unchanged. CalculandoVales overwrites them on the
            /// first sample, because Primeiro is true, before it reads them again.
            /// </summary>
            public void Reiniciar()
            {
                TempoUltimoValor = 0;
                UltimoValor = 0;
                Acima = false;
                Primeiro = true;
            }

        }

        /// <summary>
        /// Each array is laid out as pairs: time, value, time, value, and so on.
        /// </summary>
        public delegate void d_ValoresEncontrados(float[] Valores);
        public event d_ValoresEncontrados onPicos;
        public event d_ValoresEncontrados onVales;
        public event d_ValoresEncontrados onPressaoMedia;
        public event d_ValoresEncontrados onFrequenciaPico;
        public event d_ValoresEncontrados onFrequenciaVale;
        public event d_ValoresEncontrados onAmplitude;
        public event d_ValoresEncontrados onDerivada;
        public event d_ValoresEncontrados onIntegral;

        cl_Dados _Picos;
        cl_Dados _Vales;
        /// <summary>
        /// Moving average that raw values are compared against. SetFrequencias sets its window.
        /// </summary>
        FiltroMedia _FiltroMedia;
        /// <summary>
        /// Count and sum of the samples seen by CalculandoVales. They are reduced by the valley
        /// snapshot each time a mean is emitted.
        /// </summary>
        int _TotalPontosMedia;
        float _ValorTotalMedia;

        bool _CalcularPicos;
        bool _CalcularVales;
        bool _CalcularMedias;
        bool _CalcularFreqPicos;
        bool _CalcularFreqVales;
        bool _FrequenciaEmbpm;
        bool _CalcularAmplitude;

        bool _CalcularDerivada = false;
        bool _CalcularIntegral = false;

        /// <summary>
        /// Index 0 holds the time and index 1 the value of the last confirmed extreme. A time of 0
        /// is treated as "none yet".
        /// </summary>
        float[] _UltimoPico;
        float[] _UltimoVale;

        /// <summary>
        /// Previous sample, used as the start point for the derivative and integral. Both begin at
        /// 0, so the first sample is measured from time 0 and value 0.
        /// </summary>
        float _UltimoValor = 0;
        float _UltimoTempo = 0;

        /// <summary>
        /// Work lists that are filled during one sample and emptied as soon as their event fires.
        /// Only the derivative and integral lists keep growing across samples.
        /// </summary>
        List<float> _ValoresPicos;
        List<float> _ValoresVales;
        List<float> _ValoresMedias;
        List<float> _ValoresFreqPicos;
        List<float> _ValoresFreqVales;
        List<float> _ValoresAmplitudes;
        List<float> _ValoresDerivada;
        List<float> _ValoresIntegral;

        float _TaxaAquisicao;
        /// <summary>
        /// Highest accepted frequency in hertz. An extreme is confirmed only when at least
        /// 1/_MaiorFrequencia seconds have passed since its candidate was found.
        /// </summary>
        float _MaiorFrequencia;
        /// <summary>
        /// Set while SetFrequencias runs. Calcular drops any sample that arrives while it is true.
        /// </summary>
        bool _AlterandoValores;

        public clCalculoPicosVales()
        {
            _Picos = new cl_Dados();
            _Vales = new cl_Dados();

            _FiltroMedia = new FiltroMedia();
            _FiltroMedia.TipoMedia = FiltroMedia.e_TiposMedias.Janela2;

            _UltimoPico = new float[2];
            _UltimoVale = new float[2];

            _ValoresPicos = new List<float>();
            _ValoresVales = new List<float>();
            _ValoresMedias = new List<float>();
            _ValoresFreqPicos = new List<float>();
            _ValoresFreqVales = new List<float>();
            _ValoresAmplitudes = new List<float>();
            _ValoresDerivada = new List<float>();
            _ValoresIntegral = new List<float>();

            _CalcularPicos = false;
            _CalcularVales = false;
            _CalcularMedias = false;
            _CalcularFreqPicos = false;
            _CalcularFreqVales = false;
            _CalcularAmplitude = false;

            _CalcularDerivada = false;
            _CalcularIntegral = false;

            _FrequenciaEmbpm = false;

            _AlterandoValores = false;
        }

        #region Metodos Privados
        /// <summary>
        /// Each Invoke wrapper fires its event only when handlers exist and swallows any exception
        /// a handler throws, so a failing subscriber does not stop the calculation.
        /// </summary>
        private void InvokeOnPicos(float[] Valores)
        {
            try
            {
                if (onPicos != null)
                {
                    onPicos(Valores);
                }
            }
            catch { }
        }

        private void InvokeOnVales(float[] Valores)
        {
            try
            {
                if (onVales != null)
                {
                    onVales(Valores);
                }
            }
            catch { }
        }

        private void InvokeOnPressaoMedia(float[] Valores)
        {
            try
            {
                if (onPressaoMedia != null)
                {
                    onPressaoMedia(Valores);
                }
            }
            catch { }
        }

        private void InvokeOnFrequenciaPico(float[] Valores)
        {
            try
            {
                if (onFrequenciaPico != null)
                {
                    onFrequenciaPico(Valores);
                }
            }
            catch { }
        }

        private void InvokeOnFrequenciaVale(float[] Valores)
        {
            try
            {
                if (onFrequenciaVale != null)
                {
                    onFrequenciaVale(Valores);
                }
            }
            catch { }
        }

        private void InvokeOnAmplitude(float[] Valores)
        {
            try
            {
                if (onAmplitude != null)
                {
                    onAmplitude(Valores);
                }
            }
            catch { }
        }

        private void InvokeOnDerivada(float[] Valores)
        {
            try
            {
                if (onDerivada != null)
                {
                    onDerivada(Valores);
                }
            }
            catch { }
        }

        private void InvokeOnIntegral(float[] Valores)
        {
            try
            {
                if (onIntegral != null)
                {
                    onIntegral(Valores);
                }
            }
            catch { }
        }

        #endregion

        #region "Proprieadades"

        /// <summary>
        /// Retorna ou define se é para o sistema calcular os picos
        /// </summary>
        public bool CalcularPicos
        {
            get { return _CalcularPicos; }
            set { _CalcularPicos = value; }
        }

        /// <summary>
        /// Retorna ou define se é para o sistema calcular os vales
        /// </summary>
        public bool CalcularVales
        {
            get { return _CalcularVales; }
            set { _CalcularVales = value; }
        }

        /// <summary>
        /// Retorna ou define se é para o sistema calcular as médias de pressão
        /// </summary>
        public bool CalcularPressaoMedia
        {
            get { return _CalcularMedias; }
            set { _CalcularMedias = value; }
        }

        /// <summary>
        /// Retorna ou define se é para o sistema calcular a frequencia dos picos
        /// </summary>
        public bool CalcularFreqPicos
        {
            get { return _CalcularFreqPicos; }
            set { _CalcularFreqPicos = value; }
        }

        /// <summary>
        /// Retorna ou define se é para o sistema calcular a frequencia dos vales
        /// </summary>
        public bool CalcularFreqVales
        {
            get { return _CalcularFreqVales; }
            set { _CalcularFreqVales = value; }
        }

        /// <summary>
        /// Retorna ou define se é para o sistema calcular a amplitude
        /// </summary>
        public bool CalcularAmplitude
        {
            get { return _CalcularAmplitude; }
            set { _CalcularAmplitude = value; }
        }

        /// <summary>
        /// Retorna ou define se é para o sistema calcular a Derivada
        /// </summary>
        public bool CalcularDerivada
        {
            get { return _CalcularDerivada; }
            set { _CalcularDerivada = value; }
        }

        /// <summary>
        /// Retorna ou define se é para o sistema calcular Integral
        /// </summary>
        public bool CalcularIntegral
        {
            get { return _CalcularIntegral; }
            set { _CalcularIntegral = value; }
        }

        /// <summary>
        /// Retorna ou define se a frequencia deve ser em batimentos por minuto
        /// </summary>
        public bool FrequenciaEmBPM
        {
            get { return _FrequenciaEmbpm; }
            set { _FrequenciaEmbpm = value; }
        }

        /// <summary>
        /// Retorna o valor do ultimo pico encontrado
        /// </summary>
        public float ValorUltimoPico
        {
            get { return _UltimoPico[1]; }
        }

        /// <summary>
        /// Retorna o valor do ultimo vale encontrado
        /// </summary>
        public float ValorUltimoVale
        {
            get { return _UltimoVale[1]; }
        }

        /// <summary>
        /// Retorna a taxa de aquisicao
        /// </summary>
        public float TaxaAquisicao
        {
            get { return _TaxaAquisicao; }
        }

        #endregion

        /// <summary>
        /// Reinicia os calculos
        /// </summary>
        public void Reiniciar()
        {
            // Clears all tracking state and pending results. The Calcular flags and
            // _MaiorFrequencia are kept.
            _Picos.Reiniciar();
            _Vales.Reiniciar();

            _FiltroMedia.ReiniciarMedia();
            _TotalPontosMedia = 0;
            _ValorTotalMedia = 0;

            _UltimoPico[0] = 0;
            _UltimoPico[1] = 0;
            _UltimoVale[0] = 0;
            _UltimoVale[1] = 0;

            _UltimoValor = 0;
            _UltimoTempo = 0;

            _ValoresPicos.Clear();
            _ValoresVales.Clear();
            _ValoresMedias.Clear();
            _ValoresFreqPicos.Clear();
            _ValoresFreqVales.Clear();
            _ValoresAmplitudes.Clear();
            _ValoresDerivada.Clear();
            _ValoresIntegral.Clear();
        }

        /// <summary>
        /// Define os limites das frequencias
        /// </summary>
        /// <param name="TaxaAquisicao">Informar a TaxaDeAquisicao</param>
        public void SetFrequencias(float MenorFrequencia, float MaiorFrequencia,
                                   float TaxaAquisicao)
        {
            _AlterandoValores = true;
            _TaxaAquisicao = TaxaAquisicao;

            // Window length covering one period of the lowest frequency, rounded up. For example,
            // a rate of 100 with a lowest frequency of 0.05 gives 2000 points.
            int Pontos = (int)Math.Ceiling((TaxaAquisicao / MenorFrequencia));
            
            _FiltroMedia.SetPontos(Pontos);
            _MaiorFrequencia = MaiorFrequencia;

            _AlterandoValores = false;
        }

        /// <summary>
        /// Sends every derivative pair collected since the last call, then empties the list. Does
        /// nothing when the derivative is off or nothing is pending.
        /// </summary>
        public void FinalizarDerivada()
        {
            if (_CalcularDerivada &&
                _ValoresDerivada.Count > 0)
            {
                InvokeOnDerivada(_ValoresDerivada.ToArray());
                _ValoresDerivada.Clear();
            }
        }

        /// <summary>
        /// Same as FinalizarDerivada, but for the integral pairs.
        /// </summary>
        public void FinalizarIntegral()
        {
            if (_CalcularIntegral &&
                _ValoresIntegral.Count > 0)
            {
                InvokeOnIntegral(_ValoresIntegral.ToArray());
                _ValoresIntegral.Clear();
            }
        }

        /// <summary>
        /// Efetua os calculos de acordo com as frequencias informadas no método 
        /// Set Frequencias
        /// </summary>
        public void Calcular(float Tempo, float Valor)
        {
            // Locks on the instance so samples from different threads are handled one at a time.
            // SetFrequencias does not take this lock and relies on _AlterandoValores instead.
            lock (this)
            {
                if (!_AlterandoValores)
                {

                    // The average is updated on every sample, even when no output is enabled, so
                    // it stays current.
                    float Medio = _FiltroMedia.Calcular(Valor);

                    //Obs. O THRESHOLD ELE É SEMPRE O VALOR MENOR. EXEMPLO:
                    //A Frequencia Minima é 0.05Hz, isso é, a "cada 20 seg uma variação pode ser grande ou pequena"
                    //caso isso ocorra temos um pico, e o seu vale é o Threshold, que é um pouco menor que o valor atual,
                    //ela será a variação máxima em um ciclo

                    if (_CalcularVales || _CalcularFreqVales || _CalcularMedias || _CalcularAmplitude)
                    {
                        // Valleys are also needed for means, which are summed from valley to
                        // valley, and for amplitude, which subtracts the last valley. They run
                        // before peaks, so a peak confirmed on this sample sees the valley state
                        // already updated.
                        CalculandoVales(Tempo, Valor, Medio);
                    }

                    if (_CalcularPicos || _CalcularFreqPicos || _CalcularMedias || _CalcularAmplitude)
                    {
                        // Peaks are also needed for means, which are emitted only after a peak
                        // time exists, and for amplitude.
                        CalculandoPicos(Tempo, Valor, Medio);
                    }


                    if (_CalcularDerivada)
                    {
                        _ValoresDerivada.Add(Tempo);

                        if (Tempo > _UltimoTempo)
                        {
                            // Slope per second, because the millisecond interval is divided by
                            // 1000. Going from 10 to 12 over 20 ms gives 2 / 0.02 = 100. A time
                            // that does not increase gives 0.
                            _ValoresDerivada.Add((Valor - _UltimoValor) / ((Tempo - _UltimoTempo) / 1000));
                        }
                        else
                        {
                            _ValoresDerivada.Add(0);
                        }
                    }

                    if (_CalcularIntegral)
                    {
                        _ValoresIntegral.Add(Tempo);
                        if (Tempo > _UltimoTempo)
                        {
                            // Rectangle area of the previous value over the interval, with the
                            // interval kept in milliseconds. A previous value of 5 and a 10 ms
                            // step give 50. Each pair is the area of one step, not a running
                            // total.
                            _ValoresIntegral.Add(_UltimoValor * (Tempo - _UltimoTempo));
                        }
                        else
                        {
                            _ValoresIntegral.Add(0);
                        }
                    }

                    // Stored after both calculations so that each of them uses the preceding
                    // sample.
                    _UltimoValor = Valor;
                    _UltimoTempo = Tempo;
                }
            }
        }

        /// <summary>
        /// A peak opens when the raw value reaches the average. It follows the maximum while the
        /// value stays above, and it is confirmed when the value drops below the average.
        /// </summary>
        private void CalculandoPicos(float Tempo, float Valor, float ValorFiltrado)
        {
            //Calculando os Picos

            float Freq = (Tempo - _Picos.TempoUltimoValor) / 1000;
            // Frequency implied by the time since the current candidate. Equal times divide by
            // zero and give infinity, which fails the limit check.
            Freq = 1 / Freq;

            // With a 2 Hz limit, the drop is accepted only once 500 ms or more have passed since
            // the maximum. Otherwise the peak stays open and keeps tracking.
            bool FreqOk = (Freq <= _MaiorFrequencia);

            if (Valor >= ValorFiltrado &&
                !_Picos.Acima)
            {
                if (_Picos.Primeiro)  //Ignora o primeiro pico, pq é so um ajuste da frequencia
                {
                    _Picos.Primeiro = false;
                }
                else
                {
                    _Picos.Acima = true;
                    _Picos.UltimoValor = Valor;
                    _Picos.TempoUltimoValor = Tempo;
                }
            }
            else if (Valor < ValorFiltrado &&
                     _Picos.Acima)
            {
                if (FreqOk)
                {
                    _Picos.Acima = false;
                    _ValoresPicos.Add(_Picos.TempoUltimoValor);
                    _ValoresPicos.Add(_Picos.UltimoValor);

                    if (_CalcularFreqPicos)
                    {
                        _ValoresFreqPicos.Add(_Picos.TempoUltimoValor);
                        // Interval from the previous confirmed peak. The first peak is measured
                        // from time 0. Peaks at 1000 and 1800 ms give 800 ms, which is 1.25 Hz or
                        // 75 bpm. An interval of 0 or less gives 0.
                        float Valor3 = (_Picos.TempoUltimoValor - _UltimoPico[0]);

                        if (Valor3 > 0)
                        {
                            if (!_FrequenciaEmbpm)
                            {
                                _ValoresFreqPicos.Add(1000 / Valor3); //1000... pq 1000mseg = 1seg
                            }
                            else
                            {
                                _ValoresFreqPicos.Add(60000 / Valor3);
                            }
                        }
                        else
                        {
                            _ValoresFreqPicos.Add(0);

                        }
                    }

                    // Amplitude is emitted only after a valley has been confirmed, as the peak
                    // value minus the last valley value.
                    if (_UltimoVale[0] != 0 &&
                        _CalcularAmplitude)
                    {
                        _ValoresAmplitudes.Add(_Picos.TempoUltimoValor);
                        _ValoresAmplitudes.Add(_Picos.UltimoValor - _UltimoVale[1]);
                    }

                    _UltimoPico[0] = _Picos.TempoUltimoValor;
                    _UltimoPico[1] = _Picos.UltimoValor;
                }
            }

            // Runs after the crossing check, so the maximum keeps moving with each higher sample
            // until the peak closes.
            if (_Picos.Acima &&
                Valor > _Picos.UltimoValor)
            {
                _Picos.UltimoValor = Valor;
                _Picos.TempoUltimoValor = Tempo;
            }

            // Each list holds at most one pair here, because it is cleared right after its event.
            if (_ValoresPicos.Count > 0)
            {
                InvokeOnPicos(_ValoresPicos.ToArray());
                _ValoresPicos.Clear();
            }

            if (_ValoresFreqPicos.Count > 0)
            {
                InvokeOnFrequenciaPico(_ValoresFreqPicos.ToArray());
                _ValoresFreqPicos.Clear();
            }

            if (_ValoresAmplitudes.Count > 0)
            {
                InvokeOnAmplitude(_ValoresAmplitudes.ToArray());
                _ValoresAmplitudes.Clear();
            }
        }

        /// <summary>
        /// Valley detection mirrors peak detection in the opposite direction and also keeps the
        /// running sums used for the mean between valleys.
        /// </summary>
        private void CalculandoVales(float Tempo, float Valor, float ValorFiltrado)
        {
            //Calculando os Vales

            float Freq = (Tempo - _Vales.TempoUltimoValor) / 1000;
            Freq = 1 / Freq;
            bool FreqOk = (Freq <= _MaiorFrequencia);

            // Every sample enters the sums, whether or not a valley is in progress.
            _TotalPontosMedia++;
            _ValorTotalMedia += Valor;

            // At the downward crossing the candidate restarts at this sample, and the sums are
            // snapshotted at that point.
            if (Valor <= ValorFiltrado &&
                _Vales.Acima)
            {
                _Vales.Acima = false;
                _Vales.UltimoValor = Valor;
                _Vales.TempoUltimoValor = Tempo;
                _Vales.TotalPontos = _TotalPontosMedia;
                _Vales.ValorTotal = _ValorTotalMedia;

            }
            else if (Valor > ValorFiltrado &&
                     !_Vales.Acima)
            {
                // A valley is confirmed on the upward crossing, and the frequency limit is
                // measured from the candidate's time.
                if (FreqOk)
                {
                    _Vales.Acima = true;

                    _ValoresVales.Add(_Vales.TempoUltimoValor);
                    _ValoresVales.Add(_Vales.UltimoValor);

                    // Mean of all samples summed up to the valley minimum, tagged with the last
                    // peak time. For example, a snapshot of 50 samples summing 5000 gives 100.
                    // Subtracting the snapshot leaves only the samples after this minimum for the
                    // next mean. Before any peak exists nothing is subtracted, so the sums keep
                    // growing from the start.
                    if (_UltimoPico[0] != 0 &&
                        _CalcularMedias)
                    {
                        _ValoresMedias.Add(_UltimoPico[0]);
                        _ValoresMedias.Add(_Vales.ValorTotal / _Vales.TotalPontos);

                        _TotalPontosMedia -= _Vales.TotalPontos;
                        _ValorTotalMedia -= _Vales.ValorTotal;
                    }

                    if (_CalcularFreqVales)      //Frequencia de cada vale
                    {
                        _ValoresFreqVales.Add(_Vales.TempoUltimoValor);

                        // Same interval rule as for peaks. Valleys at 2000 and 3000 ms give 1 Hz
                        // or 60 bpm. The first valley is measured from time 0.
                        float Valor3 = _Vales.TempoUltimoValor - _UltimoVale[0];

                        if (Valor3 > 0)
                        {
                            if (!_FrequenciaEmbpm)
                            {
                                _ValoresFreqVales.Add(1000 / (_Vales.TempoUltimoValor - _UltimoVale[0])); //1000... pq 1000mseg = 1seg
                            }
                            else
                            {
                                _ValoresFreqVales.Add(60000 / (_Vales.TempoUltimoValor - _UltimoVale[0]));
                            }
                        }
                        else
                        {
                            _ValoresFreqVales.Add(0);
                        }
                    }

                    _UltimoVale[0] = _Vales.TempoUltimoValor;
                    _UltimoVale[1] = _Vales.UltimoValor;
                }
            }

            // While below the average, follows the minimum and snapshots the sums at it. Primeiro
            // makes the very first sample the starting candidate instead of comparing it with the
            // initial 0.
            if (!_Vales.Acima)
            {
                if (Valor < _Vales.UltimoValor || _Vales.Primeiro)
                {
                    _Vales.UltimoValor = Valor;
                    _Vales.TempoUltimoValor = Tempo;
                    _Vales.Primeiro = false;
                    _Vales.TotalPontos = _TotalPontosMedia;
                    _Vales.ValorTotal = _ValorTotalMedia;
                }
            }

            if (_ValoresVales.Count > 0)
            {
                InvokeOnVales(_ValoresVales.ToArray());
                _ValoresVales.Clear();
            }

            if (_ValoresMedias.Count > 0)
            {
                InvokeOnPressaoMedia(_ValoresMedias.ToArray());
                _ValoresMedias.Clear();
            }

            if (_ValoresFreqVales.Count > 0)
            {
                InvokeOnFrequenciaVale(_ValoresFreqVales.ToArray());
                _ValoresFreqVales.Clear();
            }
        }

        /// <summary>
        /// Drops the lists, the tracking records and all event handlers. A later Calcular or
        /// Reiniciar would hit these null fields, so the instance must not be used after Dispose.
        /// </summary>
        public void Dispose()
        {
            _Picos = null;
            _Vales = null;
            _ValoresMedias = null;
            _ValoresFreqPicos = null;
            _ValoresFreqVales = null;
            _ValoresPicos = null;
            _ValoresVales = null;
            _ValoresAmplitudes = null;
            _ValoresDerivada = null;
            _ValoresIntegral = null;

            onPicos = null;
            onVales = null;
            onPressaoMedia = null;
            onFrequenciaPico = null;
            onFrequenciaVale = null;
            onAmplitude = null;
            onDerivada = null;
            onIntegral = null;
        }
    }
}

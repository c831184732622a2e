/*
 * Analyses a sampled signal in batches. Each Calcular call appends the batch to a pair of
 * overlapping sample buffers and cuts out the newest window, at most half a buffer. It removes the
 * window's least-squares straight line and scans it for peaks and valleys around a mid-range
 * threshold. Peaks and valleys, their amplitude, a weighted mean and smoothed rates are written as
 * (time, value) pairs into fixed unmanaged rings, read through the pointer fields and the index
 * and completion accessors. An optional derivative and a running trapezoidal integral of the
 * newest raw samples are published as arrays. SetIntervalFrequenciaMinima must run before
 * Calcular, and both share a lock on the instance with pause and resume.
 */
using System;
using SELLENO.Classes_Gerais;
using SELLENO.Classes_Gerais.Gerenciamento_Memoria;

namespace SELLENO.Classes_Gerais
{
    /// <summary>
    /// Owns eight ProtectedBuffer blocks: two sample buffers and six result rings. Dispose releases
    /// them.
    /// </summary>
    class Calculos : IDisposable
    {
        #region VARIAVEIS E ESTRUTURAS
        /// <summary>
        /// Each result ring uses this many doubles, that is 15 (time, value) pairs. Write indices
        /// step by 2 and wrap to 0 on reaching it, which sets the matching completion flag.
        /// </summary>
        internal const int c_TotalMemoria = 30;
        /// <summary>
        /// Samples held per sample buffer, set only by SetIntervalFrequenciaMinima. The analysed
        /// window settles at half of it, and _Defasagem is a quarter of it.
        /// </summary>
        private int _TamanhoBuffer;
        private ProtectedBuffer _MBuffer1, _MBuffer2;
        /// <summary>
        /// Raw views of the two sample blocks above. They stay null until
        /// SetIntervalFrequenciaMinima allocates the blocks, so Calcular needs that call first.
        /// </summary>
        unsafe private double* _Buffer1, _Buffer2;
        /// <summary>
        /// True while buffer 1 is the active buffer whose window is analysed. The other buffer
        /// receives the overlapping second half and becomes active when the active one fills.
        /// </summary>
        private bool _EstaBuffer1;
        /// <summary>
        /// Start and exclusive end of the analysed window in buffer 1. The end is also the next
        /// write index.
        /// </summary>
        private int _PosicaoInicial1, _PosicaoFinal1;
        private int _PosicaoInicial2, _PosicaoFinal2;
        /// <summary>
        /// Time stamp of the first sample written into each buffer, used to turn window indices
        /// back into times.
        /// </summary>
        private int _TempoInicialBuffer1, _TempoInicialBuffer2;
        private float _Interval;
        /// <summary>
        /// _FrequenciaMinima sets the buffer length. After the 0.9 scaling, _FrequenciaMaxima is
        /// the minimum time since the previous peak or valley before a new candidate may open.
        /// </summary>
        private float _FrequenciaMaxima, _FrequenciaMinima;

        #region Valores para calculos
        /// <summary>
        /// _PontoMedio is the detection threshold. Detrend rewrites it on every Calcular call as
        /// the midpoint between the highest and lowest detrended sample.
        /// </summary>
        private double _PontoMedio, _PontoMedioSuperior, _PontoMedioInferior;
        /// <summary>
        /// True until the first peak candidate opens, letting it open without the minimum-spacing
        /// check.
        /// </summary>
        private bool _AdicionandoPrimeiroPico = true;
        private bool _AdicionandoPrimeiroVale = true;
        /// <summary>
        /// Owners of the six result rings, allocated once in the constructor and released in
        /// Dispose.
        /// </summary>
        private ProtectedBuffer _MPicos, _MVales, _MPressaoMedia,
        _MAmplitude, _MFrequenciaPico, _MFrequenciaVale;
        /// <summary>
        /// Ring of (time, raw value) pairs of recorded peaks. _IndexProximoPico is the even index
        /// of the next pair to write.
        /// </summary>
        unsafe internal double* _Picos;
        private int _IndexProximoPico;
        unsafe internal double* _Vales;
        private int _IndexProximoVale;
        /// <summary>
        /// Ring of (peak time, (2 × latest valley + peak) / 3) pairs. It is filled only when
        /// CalcularPressaoMedia is set and at least one valley exists.
        /// </summary>
        unsafe internal double* _PressaoMedia;
        private int _IndexFinalPressaoMedia;
        /// <summary>
        /// Ring of (peak time, peak minus latest valley) pairs, filled under the same rule as
        /// _PressaoMedia.
        /// </summary>
        unsafe internal double* _Amplitude;
        private int _IndexFinalAmplitude;
        /// <summary>
        /// Ring of (peak time, smoothed peak rate) pairs. The valley ring below mirrors it for
        /// valleys.
        /// </summary>
        unsafe internal double* _FrequenciaPico;
        private int _IndexFinalFrequenciaPico;
        unsafe internal double* _FrequenciaVale;
        private int _IndexFinalFrequenciaVale;
        /// <summary>
        /// Each flag turns true once its ring has wrapped. Together with the matching index, it
        /// tells a reader whether only the pairs below the index hold data or the whole ring does.
        /// </summary>
        private bool _PicoCompleto, _ValeCompleto, _AmplitudeCompleta, _FrequenciaPicoCompleta, _FrequenciaValeCompleta, _PressaoMediaCompleta;
        /// <summary>
        /// Last time and raw value fed to the derivative and the integral. They carry over between
        /// calls, so each batch continues from the previous one.
        /// </summary>
        private float _UltimoTempoDerivada;
        private float _UltimoValorDerivada;
        private float _UltimoTempoIntegral;
        /// <summary>
        /// _Defasagem is a quarter of _TamanhoBuffer. Calculando skips windows shorter than it and
        /// compares it with half the window to set _Completou.
        /// </summary>
        private float _UltimoValorIntegral, _Defasagem;
        /// <summary>
        /// Running trapezoidal sum published through Integral, cleared by Resetar and Zerar.
        /// </summary>
        private float _TotalIntegral;
        /// <summary>
        /// State of the open peak candidate: its highest detrended value, the raw value and time of
        /// that maximum, and the time of the last recorded peak used for the spacing check and the
        /// rate.
        /// </summary>
        private double _MaiorPontoPico, _MaiorPontoRealPico, _TempoMaiorPontoPico, _TempoPicoAnterior;
        private double _NumeradorDivisao = 10; //Para _PontoMedioInferior e _PontoMedioSuperior do pico
        /// <summary>
        /// True while the scan is above the threshold inside a peak candidate.
        /// </summary>
        private bool _PontoAnteriorAcimaPontoMedioPico;
        /// <summary>
        /// Time where peak scanning resumes. It is set when a candidate opens, a peak is recorded
        /// or a candidate is dropped, and samples earlier than it are skipped on later calls.
        /// </summary>
        private double _TempoAnteriorParadoPico;
        /// <summary>
        /// True while a peak candidate is open and its maximum is being tracked.
        /// </summary>
        private bool _VerificarPico;
        /// <summary>
        /// Valley counterparts of the peak state above, tracking the lowest value below the
        /// threshold.
        /// </summary>
        private double _MenorPontoVale, _MenorPontoRealVale, _TempoMenorPontoVale, _TempoValeAnterior;
        private bool _PontoAnteriorAbaixoPontoMedioVale;
        private double _TempoAnteriorParadoVale;
        private bool _VerificarVale;
        /// <summary>
        /// Switches choosing which outputs are computed; all start false. When an EmHz flag is
        /// false, the matching rate is multiplied by 60.
        /// </summary>
        internal bool CalcularPicos, CalcularVales, CalcularPressaoMedia, CalcularAmplitude, CalcularFrequenciaPico, CalcularFrequenciaVale, FrequenciaPicoEmHz, FrequenciaValeEmHz, CalcularDerivada, CalcularIntegral;
        /// <summary>
        /// Interleaved [time, value, time, value, ...] for the newest batch, replaced on each call.
        /// Resetar sets both to empty arrays.
        /// </summary>
        internal float[] Derivada;
        internal float[] Integral;
        #region Frequencia Pico
        /// <summary>
        /// Five-slot circular buffer and running sum used to smooth the peak rate. The position is
        /// the slot to overwrite next.
        /// </summary>
        private float[] _ArrayMediaFrequenciaPico;
        private float _MediaFrequenciaPico;
        private int _PosicaoMediaFrequenciaPico;
        #endregion //Frequencia Pico
        #region Frequencia vale
        /// <summary>
        /// Same five-slot smoothing state for the valley rate.
        /// </summary>
        private float[] _ArrayMediaFrequenciaVale;
        private float _MediaFrequenciaVale;
        private int _PosicaoMediaFrequenciaVale;
        #endregion //FRequencia Vale
        /// <summary>
        /// Set by Calculando once the window reaches its steady length of half a buffer, and
        /// cleared by Resetar.
        /// </summary>
        private bool _Completou;
        /// <summary>
        /// When true, Calcular discards incoming batches before buffering them. Resetar does not
        /// clear it.
        /// </summary>
        private bool _PausarCalculo;
        /// <summary>
        /// 1000 divided by the configured frequencies, computed before the 0.9 scaling.
        /// </summary>
        private float _FrequenciaMinimaReal, _FrequenciaMaximaReal;
        #endregion //Valores para calculos
        #endregion //VARIAVEIS E ESTRUTURAS

        /// <summary>
        /// Allocates the six result rings and takes their pointers. The sample buffers stay
        /// unallocated, so SetIntervalFrequenciaMinima is needed before Calcular. Resetar runs last
        /// with _Interval still 0.
        /// </summary>
        unsafe internal Calculos()
        {
            //Valores default
            _FrequenciaMaxima = 100;
            // These defaults are not scaled by 0.9, unlike values given to
            // SetIntervalFrequenciaMinima, and the two Real values stay 0.
            _FrequenciaMinima = 100;

            _MPicos = new ProtectedBuffer(c_TotalMemoria * 10);
            _MVales = new ProtectedBuffer(c_TotalMemoria * 10);
            _MPressaoMedia = new ProtectedBuffer(c_TotalMemoria * 10);
            _MAmplitude = new ProtectedBuffer(c_TotalMemoria * 10);
            _MFrequenciaPico = new ProtectedBuffer(c_TotalMemoria * 10);
            _MFrequenciaVale = new ProtectedBuffer(c_TotalMemoria * 10);

            _Picos = (double*)_MPicos.GetMemory();
            _Vales = (double*)_MVales.GetMemory();
            _PressaoMedia = (double*)_MPressaoMedia.GetMemory();
            _Amplitude = (double*)_MAmplitude.GetMemory();
            _FrequenciaPico = (double*)_MFrequenciaPico.GetMemory();
            _FrequenciaVale = (double*)_MFrequenciaVale.GetMemory();
            
            CalcularPicos = CalcularVales = CalcularPressaoMedia = false;
            CalcularAmplitude = CalcularFrequenciaPico = CalcularFrequenciaVale = false;
            CalcularDerivada = false;
            CalcularIntegral = false;
            FrequenciaPicoEmHz = FrequenciaValeEmHz = false;
            Resetar();
        }

        #region Metodos

        #region GET e SET
        public float Interval
        {
            get { return _Interval; }
            set { _Interval = value; }
        }
        public float FrequenciaMinimaReal { get { return _FrequenciaMinimaReal; } }
        public float FrequenciaMaximaReal { get { return _FrequenciaMaximaReal; } }
        /// <summary>
        /// Define frequencia máxima
        /// </summary>
        public float FrequenciaMaxima { get { return _FrequenciaMaxima; } set { _FrequenciaMaxima = value; } }
        /// <summary>
        /// Define frequencia minima
        /// </summary>
        public float FrequenciaMinima { get { return _FrequenciaMinima; } set { _FrequenciaMinima = value; } }
        #endregion //GET e SET
        /// <summary>
        /// Redefine valores de inicio do calculo
        /// </summary>
        public void Resetar()
        {
            // Keeps the current interval, so this only rewinds the state.
            Resetar(_Interval);
        }
        /// <summary>
        /// Redefine valores de inicio do calculo
        /// </summary>
        /// <param name="Interval">Intervalo do PONTO INICIAL de um ponto ao ponto FINAL do próximo pico</param>
        public void Resetar(float Interval)
        {
            // Rewinds buffering, detector state, ring indices and completion flags. Ring contents
            // are not cleared, only overwritten from index 0 as new results arrive. The Calcular
            // switches, the pause flag and the frequency settings are left as they are.
            _EstaBuffer1 = true;
            _PosicaoInicial1 = _PosicaoFinal1 = _PosicaoInicial2 = _PosicaoFinal2 = 0;
            _TempoInicialBuffer1 = _TempoInicialBuffer2 = 0;
            _Interval = Interval;

            _PontoMedio = _PontoMedioInferior = _PontoMedioSuperior = 0;

            _IndexProximoPico = 0;
            _IndexProximoVale = 0;
            _IndexFinalPressaoMedia = 0;
            _IndexFinalAmplitude = 0;
            _IndexFinalFrequenciaPico = 0;
            _IndexFinalFrequenciaVale = 0;

            _PicoCompleto = false;
            _ValeCompleto = false;
            _AmplitudeCompleta = false;
            _UltimoTempoDerivada = _UltimoValorDerivada = 0;
            _UltimoTempoIntegral = _UltimoValorIntegral = 0;
            // Readers see empty arrays until the next Calcular call with the matching switch on.
            Derivada = new float[0];
            Integral = new float[0];
            _TotalIntegral = 0;
            #region FrequenciaPico
            // The slots start at zero, so the smoothed rate starts low: a first rate of 120 is
            // averaged with four zeros and gives 24.
            _ArrayMediaFrequenciaPico = new float[5];
            _MediaFrequenciaPico = 0;
            _PosicaoMediaFrequenciaPico = 0;
            #endregion //FrequenciaPico
            #region FrequenciaVale
            _ArrayMediaFrequenciaVale = new float[5];
            _MediaFrequenciaVale = 0;
            _PosicaoMediaFrequenciaVale = 0;
            #endregion //FrequenciaVale
            _FrequenciaPicoCompleta = false;
            _FrequenciaValeCompleta = false;
            _PressaoMediaCompleta = false;
            _Completou = false;

            _MaiorPontoPico = 0;
            _MaiorPontoRealPico = 0;
            _TempoMaiorPontoPico = 0;
            _TempoPicoAnterior = 0;
            _AdicionandoPrimeiroPico = true;
            _PontoAnteriorAcimaPontoMedioPico = false;
            _TempoAnteriorParadoPico = 0;
            _VerificarPico = false;

            _MenorPontoVale = 0;
            _MenorPontoRealVale = 0;
            _TempoMenorPontoVale = 0;
            _TempoValeAnterior = 0;
            _AdicionandoPrimeiroVale = true;
            _PontoAnteriorAbaixoPontoMedioVale = false;
            _TempoAnteriorParadoVale = 0;
            _VerificarVale = false;
        }

        /// <summary>
        /// Returns the index of the next pair to write. If the completion flag is false, the valid
        /// pairs lie below it. If it is true, the whole ring is valid and the oldest pair sits at
        /// this index.
        /// </summary>
        internal int GetIndexPico() { return _IndexProximoPico; }
        internal bool GetPicoCompletouBuffer() { return _PicoCompleto; }
        internal int GetIndexVale() { return _IndexProximoVale; }
        internal bool GetValeCompletouBuffer() { return _ValeCompleto; }
        internal int GetIndexPressaoMedia() { return _IndexFinalPressaoMedia; }
        internal bool GetPressaoMediaCompletou() { return _PressaoMediaCompleta; }
        internal int GetIndexFrequenciaPico() { return _IndexFinalFrequenciaPico; }
        internal bool GetFrequenciaPicoCompletou() { return _FrequenciaPicoCompleta; }
        internal int GetIndexAmplitude() { return _IndexFinalAmplitude; }
        internal bool GetAmplitudeCompletouBuffer() { return _AmplitudeCompleta; }
        internal int GetIndexFrequenciaVale() { return _IndexFinalFrequenciaVale; }
        internal bool GetFrequenciaValeCompletou() { return _FrequenciaValeCompleta; }

        unsafe public void SetIntervalFrequenciaMinima(float Interval, float FrequenciaMaxima, float FrequenciaMinima)
        {
            // Locks the instance so reallocation cannot overlap a running Calcular, which takes
            // the same lock.
            lock (this)
            {
                try
                {
                    // A zero or negative interval leaves every setting and buffer untouched.
                    if (Interval <= 0) return;
                    _Interval = Interval;
                    _FrequenciaMaxima = FrequenciaMaxima;
                    _FrequenciaMinima = FrequenciaMinima;

                    // 1 / (F / 1000) equals 1000 / F, so F = 100 gives 10.
                    _FrequenciaMaximaReal = 1 / (FrequenciaMaxima / 1000);
                    _FrequenciaMinimaReal = 1 / (FrequenciaMinima / 1000);
                    
                    // Convert.ToInt32 rounds to the nearest whole number. FrequenciaMinima 100 and
                    // Interval 5 give 100 / 5 × 8 = 160 samples, so the window settles at 80 and
                    // _Defasagem at 40.
                    _TamanhoBuffer = Convert.ToInt32(FrequenciaMinima / Interval * 8);
                    // The integer division happens before the value is stored as a float, so 162
                    // gives 40.
                    _Defasagem = _TamanhoBuffer / 4;
                    // The old sample buffers are released before new ones of the new size replace
                    // them. Buffered samples are lost, and Resetar below restarts filling.
                    if (_MBuffer1 != null)
                    {
                        _MBuffer1.Dispose(); _MBuffer1 = null;
                    }
                    if (_MBuffer2 != null)
                    {
                        _MBuffer2.Dispose(); _MBuffer2 = null;
                    }
                    _MBuffer1 = new ProtectedBuffer(_TamanhoBuffer * 10);
                    _MBuffer2 = new ProtectedBuffer(_TamanhoBuffer * 10);
                    _Buffer1 = (double*)_MBuffer1.GetMemory();
                    _Buffer2 = (double*)_MBuffer2.GetMemory();
                    // The scaling runs after the Real values are computed and is stored back, so
                    // the property returns 90 after setting 100. It starts from the argument on
                    // each call and does not compound.
                    _FrequenciaMaxima *= (float)0.9;
                    Resetar();
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Restarts only the integral from zero. _UltimoTempoIntegral is kept, so the next sample
        /// still counts as later and adds to the new total. The derivative and the detectors are
        /// untouched.
        /// </summary>
        public void Zerar()
        {
            Integral = new float[0];
            _TotalIntegral = 0;
            _UltimoValorIntegral = 0;
        }

        /// <summary>
        /// Both calls take the instance lock, so a pause takes effect between batches, never in the
        /// middle of one.
        /// </summary>
        public void PausarCalculo() { lock (this) { _PausarCalculo = true; } }
        public void ContinuarCalculo() { lock (this) { _PausarCalculo = false; } }

        /// <summary>
        /// Metodo commandado por thread.
        /// </summary>
        /// <param name="Pontos"></param>
        /// <param name="Tamanho"></param>
        /// <param name="Tempo"></param>
        unsafe public void Calcular(double[] Pontos, int Tamanho, int Tempo)
        {
            // Handles one batch of Tamanho points: the first is stamped Tempo and each next one an
            // interval later. It buffers the points, cuts the current window and detrends it, then
            // updates the derivative, integral and peak/valley results. Any exception is caught
            // and discarded, so a failing batch returns silently.
            lock (this)
            {
                double[] TrechoRaw = null;
                double[] Sinal = new double[0];
                try
                {
                    // A paused instance discards the batch, and its points are never buffered.
                    if (_PausarCalculo) return;

                    int TotalUltimoTrecho = 0;
                    // Set when the active buffer reaches _TamanhoBuffer. Later points of the same
                    // batch then go only to the other buffer.
                    bool SalvarImagem = false;
                    
                    int TempoAtual = Tempo;
                    // Example with _TamanhoBuffer 160 and batches of 20: buffer 1 takes points 0
                    // to 159. From its index 80 on, each point is also copied into buffer 2
                    // starting at 0, so when buffer 1 fills, buffer 2 already holds the newest 80
                    // points.
                    for (int i = 0; i < Tamanho; i++)
                    {
                        #region Gerenciando Buffer
                        if (_EstaBuffer1)
                        {
                            // Only the first write into an empty buffer records its start time.
                            if (_PosicaoFinal1 == 0)//Buffer esta vazio.
                            {
                                _TempoInicialBuffer1 = TempoAtual;
                            }
                            if (!SalvarImagem)
                                _Buffer1[_PosicaoFinal1] = Pontos[i];
                            // Once the active buffer is half full, each point is mirrored into the
                            // other buffer, giving a 50% overlap.
                            if (_PosicaoFinal1 >= _TamanhoBuffer / 2)
                            {
                                if (_PosicaoFinal2 == 0)
                                {
                                    _TempoInicialBuffer2 = TempoAtual;
                                }
                                _Buffer2[_PosicaoFinal2] = Pontos[i];
                                _PosicaoFinal2++;
                            }
                            _PosicaoFinal1++;
                            if (_PosicaoFinal1 == _TamanhoBuffer)
                            {
                                SalvarImagem = true;
                            }
                        }
                        else
                        {
                            if (!SalvarImagem)
                                _Buffer2[_PosicaoFinal2] = Pontos[i];
                            if (_PosicaoFinal2 >= _TamanhoBuffer / 2)
                            {
                                if (_PosicaoFinal1 == 0)
                                {
                                    _TempoInicialBuffer1 = TempoAtual;
                                }
                                _Buffer1[_PosicaoFinal1] = Pontos[i];
                                _PosicaoFinal1++;
                            }
                            _PosicaoFinal2++;
                            if (_PosicaoFinal2 == _TamanhoBuffer)
                            {
                                SalvarImagem = true;
                            }
                        }
                        #endregion //Gerenciando Buffer
                        // The cast truncates, so an interval of 2.5 advances the stamp by 2 per
                        // point.
                        TempoAtual += (int)_Interval;
                    }

                    // Once the buffer is past half full, the window start moves forward by the
                    // batch size, keeping the window at the newest half buffer. In the 160/20
                    // example, the fifth batch ends at 100 and the window becomes 20 to 100.
                    if (_EstaBuffer1 && _PosicaoFinal1 > _TamanhoBuffer / 2)
                        _PosicaoInicial1 += Tamanho;
                    else if (!_EstaBuffer1 && _PosicaoFinal2 > _TamanhoBuffer / 2)
                        _PosicaoInicial2 += Tamanho;

                    // When a buffer fills, the roles swap. The filled buffer is rewound to 0 for
                    // reuse, and the other, already holding the newest half, becomes active with
                    // its window starting at 0.
                    if (SalvarImagem)
                    {
                        #region Troca de Buffer
                        if (_EstaBuffer1)
                        {
                            _PosicaoInicial1 = _PosicaoFinal1 = 0;
                            _EstaBuffer1 = false;
                        }
                        else
                        {
                            _PosicaoInicial2 = _PosicaoFinal2 = 0;
                            _EstaBuffer1 = true;
                        }
                        #endregion //Troca de Buffer
                        SalvarImagem = false;
                    }
                    TotalUltimoTrecho = 0;
                    // Copies the window out of unmanaged memory so detrending and the detectors
                    // work on a managed array.
                    if (_EstaBuffer1)
                    {
                        TrechoRaw = new double[_PosicaoFinal1 - _PosicaoInicial1];
                        for (int i = _PosicaoInicial1; i < _PosicaoFinal1; i++)
                        {
                            TrechoRaw[TotalUltimoTrecho] = _Buffer1[i];
                            TotalUltimoTrecho++;
                        }
                    }
                    else
                    {
                        TrechoRaw = new double[_PosicaoFinal2 - _PosicaoInicial2];
                        for (int i = _PosicaoInicial2; i < _PosicaoFinal2; i++)
                        {
                            TrechoRaw[TotalUltimoTrecho] = _Buffer2[i];
                            TotalUltimoTrecho++;
                        }
                    }
                    Sinal = new double[TrechoRaw.Length];
                    // Detrend returns a new array, replacing the one allocated above, and rewrites
                    // _PontoMedio from this window.
                    Sinal = Detrend(TrechoRaw, ref _PontoMedio);
                    try
                    {
                        // The window's first sample time is the buffer's start time plus its start
                        // index times the interval. Tamanho is passed so the derivative and
                        // integral handle only the newest points.
                        if (_EstaBuffer1)
                        {
                            if (CalcularDerivada)
                                CalculandoDerivada(Sinal, TrechoRaw, _TempoInicialBuffer1 + (_PosicaoInicial1 * _Interval), Tamanho);
                            if (CalcularIntegral)
                                CalculandoIntegral(Sinal, TrechoRaw, _TempoInicialBuffer1 + (_PosicaoInicial1 * _Interval), Tamanho);
                            Calculando(Sinal, TrechoRaw, _TempoInicialBuffer1 + (_PosicaoInicial1 * _Interval), Tamanho);
                        }
                        else
                        {
                            if (CalcularDerivada)
                                CalculandoDerivada(Sinal, TrechoRaw, _TempoInicialBuffer2 + (_PosicaoInicial2 * _Interval), Tamanho);
                            if (CalcularIntegral)
                                CalculandoIntegral(Sinal, TrechoRaw, _TempoInicialBuffer2 + (_PosicaoInicial2 * _Interval), Tamanho);
                            Calculando(Sinal, TrechoRaw, _TempoInicialBuffer2 + (_PosicaoInicial2 * _Interval), Tamanho);
                        }
                    }
                    catch
                    { }
                }
                catch (Exception)
                {
                }
                finally
                {
                    TrechoRaw = null;
                    Sinal = null;
                }
            }
        }

        /// <summary>
        /// Prepara variavies e decide qual calculo fazer primeiro.
        /// </summary>
        /// <param name="Sinal"></param>
        /// <param name="SinalSemDetrend"></param>
        /// <param name="TempoInicial"></param>
        /// <param name="TotalUltimoTrecho"></param>
        unsafe private void Calculando(double[] Sinal, double[] SinalSemDetrend, float TempoInicial, int TotalUltimoTrecho)
        {
            // Feeds the first half of the detrended window through the peak and valley detectors,
            // and the newer half is reached on later calls as the window slides. Windows shorter
            // than _Defasagem, a quarter buffer, are skipped.
            if (Sinal.Length < _Defasagem) return;//Segurança para quando interrompe a revisão pelo fim do arquivo (Minúsculo instante de espera... dar continue)
            bool Testar;
            bool Testar2;
            int Posicao;
            Testar = Testar2 = false;
            // Testar means the peak detector is needed; Testar2 means the valley detector is
            // needed. Amplitude and the weighted mean turn on both, since each peak is paired with
            // the latest valley.
            Testar = CalcularPicos || CalcularFrequenciaPico || CalcularAmplitude || CalcularPressaoMedia;
            Testar2 = CalcularVales || CalcularFrequenciaVale || CalcularAmplitude || CalcularPressaoMedia;
            // Scanning starts where the needed detector that stopped earlier left off, so neither
            // misses samples. Each detector still skips samples before its own stop time. A stop
            // time of 1200, a window start of 1000 and an interval of 5 give Posicao 40.
            if (_TempoAnteriorParadoPico < _TempoAnteriorParadoVale || !Testar2)
            {
                if (Testar)
                {
                    Posicao = (int)((_TempoAnteriorParadoPico - TempoInicial) / _Interval);
                }
                else
                {
                    Posicao = (int)((_TempoAnteriorParadoVale - TempoInicial) / _Interval);
                }
            }
            else
            {
                Posicao = (int)((_TempoAnteriorParadoVale - TempoInicial) / _Interval);
            }
            // A stop time before the window start, such as 0 after Resetar, starts the scan at the
            // window's first sample.
            if (Posicao < 0) Posicao = 0;
            double Faixa, Tempo;
            int FinalVerificacao;
            Faixa = 0;
            FinalVerificacao = Sinal.Length / 2;
            Tempo = TempoInicial + (Posicao * _Interval);
            for (int i = Posicao; i < FinalVerificacao; i++)
            {
                // Each detector gets the detrended value for comparison, the raw value for
                // storing, and the threshold.
                Faixa = Sinal[i];
                if (Testar)//Calcular Picos/FrequenciaPico
                    CalculandoPicos(Tempo, Faixa, SinalSemDetrend[i], _PontoMedio);
                if (Testar2)//Calcular Vales/FrequenciaVales
                    CalculandoVales(Tempo, Faixa, SinalSemDetrend[i], _PontoMedio);
                Tempo += _Interval;
            }
            // In steady state the window is half a buffer, so half the window equals _Defasagem: a
            // 160-sample buffer gives an 80-sample window, and 40 equals 40.
            if (!_Completou && _Defasagem == (Sinal.Length / 2))
                _Completou = true;
        }

        /// <summary>
        /// Calculos de Picos, FrequenciaPico, PressaoMedia e Amplitude
        /// </summary>
        /// <param name="Tempo"></param>
        /// <param name="ValorPonto"></param>
        /// <param name="Faixa"></param>
        unsafe private void CalculandoPicos(double Tempo, double ValorPonto, double ValorPontoReal, double Faixa)
        {
            // Peak detector fed one sample at a time in time order. A candidate opens when the
            // detrended value is above the threshold, either for the first time ever or at least
            // _FrequenciaMaxima after the previous peak. It then tracks higher samples, and when
            // the value drops below the threshold it records the maximum's time and raw value and
            // derives amplitude, mean and rate. At the resume time, the crossing flags are
            // re-synced to the sample's side.
            if (Tempo == _TempoAnteriorParadoPico)
            {
                if (_PontoAnteriorAcimaPontoMedioPico && ValorPonto < Faixa)
                {
                    _PontoAnteriorAcimaPontoMedioPico = false;
                    _VerificarPico = false;
                }
                else if (!_PontoAnteriorAcimaPontoMedioPico && ValorPonto > Faixa)
                {
                    _PontoAnteriorAcimaPontoMedioPico = true;
                    _VerificarPico = true;
                }
            }
            else if (Tempo < _TempoAnteriorParadoPico)
                return;
            
            // Time since the last recorded peak, the spacing test for opening a new candidate.
            double Diferenca = 0;
            Diferenca = Tempo - _TempoPicoAnterior;
            if (ValorPonto > Faixa)
            {
                if (!_VerificarPico) //Primeiro a verificar ou diferença entre o ponto anterior pico e o atual é maior que o permitido
                {
                    // A crossing sooner than _FrequenciaMaxima after the previous peak opens
                    // nothing. Later samples above the threshold keep retrying until the spacing
                    // is met.
                    if (_AdicionandoPrimeiroPico || Diferenca >= _FrequenciaMaxima)
                    {
                        _TempoAnteriorParadoPico = Tempo;
                        _PontoAnteriorAcimaPontoMedioPico = true;
                        _AdicionandoPrimeiroPico = false;
                        // Only the detrended value is taken here; a later, higher sample sets the
                        // time and raw value. If none comes, _TempoMaiorPontoPico still equals
                        // _TempoPicoAnterior, and the drop below the threshold discards the
                        // candidate through the last branch.
                        _MaiorPontoPico = ValorPonto;
                        _VerificarPico = true;
                        return;
                    }
                }
                else if (_VerificarPico && ValorPonto > _MaiorPontoPico)
                {
                    _MaiorPontoPico = ValorPonto;
                    _MaiorPontoRealPico = ValorPontoReal;
                    _TempoMaiorPontoPico = Tempo;
                    return;
                }
            }
            else if (ValorPonto < Faixa)
            {
                // A peak is recorded only if the open candidate found a new maximum since the last
                // recorded peak.
                if (_PontoAnteriorAcimaPontoMedioPico && _VerificarPico && _TempoPicoAnterior != _TempoMaiorPontoPico)
                {
                    _PontoAnteriorAcimaPontoMedioPico = false;
                    _VerificarPico = false;
                    // Stored as the pair (time of the maximum, raw value at it).
                    _Picos[_IndexProximoPico] = _TempoMaiorPontoPico;
                    _Picos[(_IndexProximoPico) + 1] = _MaiorPontoRealPico;

                    #region Amplitude e Pressão média
                    if (CalcularAmplitude || CalcularPressaoMedia)
                    {
                        double Amplitude = 0;
                        double Media = 0;
                        // Needs at least one valley: either the valley index has moved or the
                        // valley ring has wrapped.
                        if (_IndexProximoVale != 0 || _ValeCompleto)
                        {
                            // With the valley index back at 0 after wrapping, the newest valley
                            // value sits in the ring's last slot, index 29.
                            if (_IndexProximoVale == 0)
                            {
                                if (CalcularAmplitude)
                                {
                                    Amplitude = _Picos[(_IndexProximoPico) + 1] - (_Vales[c_TotalMemoria - 1]);
                                }
                                if (CalcularPressaoMedia)
                                {
                                    // The mean weighs the valley twice: valley 80 and peak 120
                                    // give (160 + 120) / 3 ≈ 93.3, while the amplitude is 120 − 80
                                    // = 40.
                                    Media = (((_Vales[c_TotalMemoria - 1]) * 2) + _Picos[(_IndexProximoPico) + 1]) / 3;
                                }
                            }
                            else
                            {
                                if (CalcularAmplitude)
                                {
                                    Amplitude = _Picos[(_IndexProximoPico) + 1] - _Vales[_IndexProximoVale - 1];
                                }
                                if (CalcularPressaoMedia)
                                {
                                    Media = ((_Vales[_IndexProximoVale - 1] * 2) + _Picos[(_IndexProximoPico) + 1]) / 3;
                                }
                            }
                            if (CalcularAmplitude)
                            {
                                _Amplitude[_IndexFinalAmplitude] = _Picos[_IndexProximoPico];
                                _Amplitude[_IndexFinalAmplitude + 1] = Amplitude;
                                _IndexFinalAmplitude += 2;
                                if (_IndexFinalAmplitude >= c_TotalMemoria)
                                {
                                    _AmplitudeCompleta = true;
                                    _IndexFinalAmplitude = 0;
                                }
                            }
                            if (CalcularPressaoMedia)
                            {
                                _PressaoMedia[_IndexFinalPressaoMedia] = _Picos[_IndexProximoPico];
                                _PressaoMedia[_IndexFinalPressaoMedia + 1] = Media;
                                _IndexFinalPressaoMedia += 2;
                                if (_IndexFinalPressaoMedia >= c_TotalMemoria)
                                {
                                    _IndexFinalPressaoMedia = 0;
                                    _PressaoMediaCompleta = true;
                                }
                            }
                        }
                    }
                    #endregion //Amplitude e Pressão média

                    #region FrequenciaPico
                    if (CalcularFrequenciaPico)
                    {
                        // A rate needs a previous peak, so the first peak after Resetar yields
                        // none.
                        if (_PicoCompleto || _IndexProximoPico != 0)
                        {
                            // 1000 divided by the spacing: peaks 500 apart give 2 per second, or
                            // 120 once multiplied by 60.
                            double FrequenciaPicoTemp = ((1000 / (_TempoMaiorPontoPico - _TempoPicoAnterior)));
                            if (!FrequenciaPicoEmHz)
                                FrequenciaPicoTemp *= 60;
                            // Running-sum update: subtract the slot being overwritten, store and
                            // add the new rate, then divide by all five slots, filled or not.
                            _MediaFrequenciaPico -= _ArrayMediaFrequenciaPico[_PosicaoMediaFrequenciaPico];
                            _ArrayMediaFrequenciaPico[_PosicaoMediaFrequenciaPico] = (float)FrequenciaPicoTemp;
                            _MediaFrequenciaPico += (float)FrequenciaPicoTemp;
                            FrequenciaPicoTemp = _MediaFrequenciaPico / _ArrayMediaFrequenciaPico.Length;
                            _PosicaoMediaFrequenciaPico++;
                            if (_PosicaoMediaFrequenciaPico == _ArrayMediaFrequenciaPico.Length)
                            {
                                _PosicaoMediaFrequenciaPico = 0;
                            }
                            // Paired with the current peak's time, still at the not-yet-advanced
                            // index of _Picos.
                            _FrequenciaPico[_IndexFinalFrequenciaPico] = _Picos[(_IndexProximoPico)];
                            _FrequenciaPico[_IndexFinalFrequenciaPico + 1] = FrequenciaPicoTemp;
                            _IndexFinalFrequenciaPico += 2;

                            if (_IndexFinalFrequenciaPico >= c_TotalMemoria)
                            {
                                _IndexFinalFrequenciaPico = 0;
                                _FrequenciaPicoCompleta = true;
                            }
                        }
                    }
                    #endregion //FrequenciaPico
                    // This peak becomes the reference for spacing and rate, and scanning on later
                    // calls resumes here.
                    _TempoPicoAnterior = _TempoMaiorPontoPico;
                    _TempoAnteriorParadoPico = Tempo;
                    _IndexProximoPico += 2;
                    // On wrap, writing restarts at pair 0, and the completion flag stays true
                    // until Resetar.
                    if (_IndexProximoPico >= c_TotalMemoria)
                    {
                        _IndexProximoPico = 0;
                        _PicoCompleto = true;
                        return;
                    }
                }
                else if (_TempoPicoAnterior == _TempoMaiorPontoPico)
                {
                    _PontoAnteriorAcimaPontoMedioPico = false;
                    _VerificarPico = false;
                    _TempoAnteriorParadoPico = Tempo;
                }
            }
        }

        /// <summary>
        /// Calculos de Vales e FrequenciaVale
        /// </summary>
        /// <param name="Tempo"></param>
        /// <param name="ValorPonto"></param>
        /// <param name="Faixa"></param>
        unsafe private void CalculandoVales(double Tempo, double ValorPonto, double ValorPontoReal, double Faixa)
        {
            // Mirror of CalculandoPicos for valleys: candidates open below the threshold, track
            // the lowest detrended sample, and are recorded as (time, raw value) when the value
            // goes back above it. Only the valley rate is computed here. Amplitude and the
            // weighted mean are built on the peak side from the latest valley stored here.
            if (Tempo == _TempoAnteriorParadoVale)
            {
                if (_PontoAnteriorAbaixoPontoMedioVale && ValorPonto > Faixa)
                {
                    _PontoAnteriorAbaixoPontoMedioVale = false;
                    _VerificarVale = false;
                }
                else if (!_PontoAnteriorAbaixoPontoMedioVale && ValorPonto < Faixa)
                {
                    _PontoAnteriorAbaixoPontoMedioVale = true;
                    _VerificarVale = true;
                }
            }
            else if (Tempo < _TempoAnteriorParadoVale)
                return;
            double Diferenca = 0;
            Diferenca = Tempo - _TempoValeAnterior;
            if (ValorPonto < Faixa)//abaixo da faixa
            {
                if (!_VerificarVale) //Primeiro a verificar ou diferença entre o ponto anterior pico e o atual é maior que o permitido
                {
                    if (_AdicionandoPrimeiroVale || Diferenca >= _FrequenciaMaxima)
                    {
                        _TempoAnteriorParadoVale = Tempo;
                        _PontoAnteriorAbaixoPontoMedioVale = true;
                        _AdicionandoPrimeiroVale = false;
                        _MenorPontoVale = ValorPonto;
                        _VerificarVale = true;
                        return;
                    }
                }
                else if (_VerificarVale && ValorPonto < _MenorPontoVale)
                {
                    _MenorPontoVale = ValorPonto;
                    _MenorPontoRealVale = ValorPontoReal;
                    _TempoMenorPontoVale = Tempo;
                    return;
                }
            }
            else if (ValorPonto > Faixa)//acima da faixa
            {
                if (_PontoAnteriorAbaixoPontoMedioVale && _VerificarVale && _TempoValeAnterior != _TempoMenorPontoVale)
                {
                    _PontoAnteriorAbaixoPontoMedioVale = false;
                    _VerificarVale = false;
                    _Vales[_IndexProximoVale] = _TempoMenorPontoVale;
                    _Vales[(_IndexProximoVale) + 1] = _MenorPontoRealVale;

                    #region FrequenciaVale
                    if (CalcularFrequenciaVale)
                    {
                        if (_ValeCompleto || _IndexProximoVale != 0)
                        {
                            // Same rate and five-slot smoothing as for peaks, taken from the
                            // valley spacing.
                            double FrequenciaValeTemp = ((1000 / (_TempoMenorPontoVale - _TempoValeAnterior)));
                            if (!FrequenciaValeEmHz)
                                FrequenciaValeTemp *= 60;
                            _MediaFrequenciaVale -= _ArrayMediaFrequenciaVale[_PosicaoMediaFrequenciaVale];
                            _ArrayMediaFrequenciaVale[_PosicaoMediaFrequenciaVale] = (float)FrequenciaValeTemp;
                            _MediaFrequenciaVale += (float)FrequenciaValeTemp;
                            FrequenciaValeTemp = _MediaFrequenciaVale / _ArrayMediaFrequenciaVale.Length;
                            _PosicaoMediaFrequenciaVale++;
                            if (_PosicaoMediaFrequenciaVale == _ArrayMediaFrequenciaVale.Length)
                            {
                                _PosicaoMediaFrequenciaVale = 0;
                            }
                            _FrequenciaVale[_IndexFinalFrequenciaVale] = _Vales[(_IndexProximoVale)];
                            _FrequenciaVale[_IndexFinalFrequenciaVale + 1] = FrequenciaValeTemp;
                            _IndexFinalFrequenciaVale += 2;

                            if (_IndexFinalFrequenciaVale >= c_TotalMemoria)
                            {
                                _IndexFinalFrequenciaVale = 0;
                                _FrequenciaValeCompleta = true;
                            }
                        }
                    }
                    #endregion //FrequenciaVale

                    // This valley becomes the reference for spacing and rate, and valley scanning
                    // resumes here.
                    _TempoValeAnterior = _TempoMenorPontoVale;
                    _TempoAnteriorParadoVale = Tempo;
                    _IndexProximoVale += 2;
                    if (_IndexProximoVale >= c_TotalMemoria)
                    {
                        _IndexProximoVale = 0;
                        _ValeCompleto = true;
                        return;
                    }
                }
                else if (_TempoValeAnterior == _TempoMenorPontoVale)
                {
                    _PontoAnteriorAbaixoPontoMedioVale = false;
                    _VerificarVale = false;
                    _TempoAnteriorParadoVale = Tempo;
                }
            }
        }

        /// <summary>
        /// Derivative of the raw signal over the newest TotalUltimoTrecho samples only (the batch
        /// size), so each raw sample is used once. Each step gives (value − previous value) / Δt ×
        /// 1000: 10 then 12 at interval 5 gives 400. After Resetar the previous sample is (0, 0),
        /// so the first value is raw / time × 1000.
        /// </summary>
        unsafe private void CalculandoDerivada(double[] Sinal, double[] SinalSemDetrend, float TempoInicial, int TotalUltimoTrecho)
        {
            // Index of the first new sample: an 80-sample window with 20-point batches gives 60.
            int Inicio = Sinal.Length - TotalUltimoTrecho; //Referencia para não repetir valores
            int VPosicao = 0; //Indica a posição do valor no VETOR
            float[] _Derivada = new float[0];
            for (int i = Inicio; i < Sinal.Length; i++)
            {
                float FTempoAtual = 0;
                if (i == Inicio)
                {
                    _Derivada = new float[TotalUltimoTrecho * 2];
                    // Only the first sample's time comes from the window. The rest add the
                    // interval to the last time.
                    FTempoAtual = (_Interval * i) + TempoInicial;
                }
                else
                {
                    FTempoAtual = _UltimoTempoDerivada + _Interval;
                }
                _Derivada[VPosicao] = FTempoAtual;

                // A step that does not advance time gives 0 instead of dividing.
                if (FTempoAtual - _UltimoTempoDerivada > 0)
                {
                    _Derivada[VPosicao + 1] = (float)(((SinalSemDetrend[i] - _UltimoValorDerivada)) / (((FTempoAtual) - (_UltimoTempoDerivada))) * 1000);
                }
                else
                {
                    _Derivada[VPosicao + 1] = 0;
                }
                _UltimoValorDerivada = (float)SinalSemDetrend[i];
                _UltimoTempoDerivada = FTempoAtual;
                VPosicao += 2;
            }
            // Replaced, not appended: Derivada holds only this batch, as twice the batch size in
            // floats.
            Derivada = _Derivada;
        }

        /// <summary>
        /// Running trapezoidal integral of the raw signal over the newest samples, with the same
        /// time handling as CalculandoDerivada. Each step adds (value + previous value) × interval
        /// / 1000 / 2: 8 then 10 at interval 5 adds 0.045. The total carries across calls; Zerar
        /// and Resetar restart it.
        /// </summary>
        unsafe private void CalculandoIntegral(double[] Sinal, double[] SinalSemDetrend, float TempoInicial, int TotalUltimoTrecho)
        {
            int Inicio = Sinal.Length - TotalUltimoTrecho; //Referencia para não repetir valores
            int VPosicao = 0; //Indica a posição do valor no VETOR
            float[] _Integral = new float[0];
            for (int i = Inicio; i < Sinal.Length; i++)
            {
                float FTempoAtual = 0;
                if (i == Inicio)
                {
                    _Integral = new float[TotalUltimoTrecho * 2];
                    FTempoAtual = (_Interval * i) + TempoInicial;
                }
                else
                {
                    FTempoAtual = _UltimoTempoIntegral + _Interval;
                }
                _Integral[VPosicao] = FTempoAtual;
                // A step that does not advance time adds nothing and publishes 0.
                if (FTempoAtual - _UltimoTempoIntegral > 0)
                {
                    _TotalIntegral += (float)((SinalSemDetrend[i] + _UltimoValorIntegral) * (_Interval / 1000) / 2);
                    _Integral[VPosicao + 1] = _TotalIntegral;
                }
                else
                {
                    _Integral[VPosicao + 1] = 0;
                }
                _UltimoValorIntegral = (float)SinalSemDetrend[i];
                _UltimoTempoIntegral = FTempoAtual;
                VPosicao += 2;
            }
            Integral = _Integral;
        }


        /// <summary>
        /// Fits a least-squares line Y = A + B·X, with X = i × interval, solved by Cramer's rule,
        /// and returns the residuals. It also writes into Media the midpoint between the highest
        /// and lowest residual, used as the detectors' threshold. Null or empty input returns an
        /// empty array and leaves Media unchanged.
        /// </summary>
        private double[] Detrend(double[] Y, ref double Media)
        {
            //Caso o vetor Y seja nulo, retornar um vetor vazio
            if (Y == null || Y.Length == 0)
                return new double[0];

            //Calcula Sum(X)
            double Soma_X = 0;

            //Calcula Sum(X²)
            double Soma_X_2 = 0;

            //Calcula Sum(Y)
            double Soma_Y = 0;

            //Calcula Sum(X*Y)
            double Soma_XY = 0;

            double[] X = new double[Y.Length];

            for (int i = 0; i < Y.Length; i++)
            {
                // X uses window-relative times starting at 0, so A is the fitted value at the
                // window's first sample.
                X[i] = _Interval * i;
            }

            //Soma dos Valores Sum(X)
            for (int j = 0; j < X.Length; j++)
            {
                Soma_X += X[j];

                Soma_X_2 += Math.Pow(X[j], 2);

                Soma_Y += Y[j];

                Soma_XY += X[j] * Y[j];
            }

            #region CALCULA COEFICIENTE ANGULAR (A)
            //Equação que calcula o coeficiente angular da equação da reta
            //Deltha
            double[,] _Matriz = new double[2, 2];
            // Denominator n·ΣX² − (ΣX)².
            _Matriz[0, 0] = X.Length;
            _Matriz[0, 1] = Soma_X;
            _Matriz[1, 0] = Soma_X;
            _Matriz[1, 1] = Soma_X_2;
            double _Denominador = CalcularDeterminante(_Matriz);

            //Deltha A
            double[,] _MatrizDeltaA = new double[2, 2];
            // ΣY·ΣX² − ΣXY·ΣX; divided by the denominator, it gives the intercept A.
            _MatrizDeltaA[0, 0] = Soma_Y;
            _MatrizDeltaA[0, 1] = Soma_XY;
            _MatrizDeltaA[1, 0] = Soma_X;
            _MatrizDeltaA[1, 1] = Soma_X_2;
            double _NumeradorA = CalcularDeterminante(_MatrizDeltaA);

            //Deltha B
            double[,] _MatrizDeltaB = new double[2, 2];
            // n·ΣXY − ΣX·ΣY, giving the slope B. Y = 1, 3, 5 at X = 0, 1, 2 gives denominator 3·5
            // − 9 = 6, A = (9·5 − 13·3) / 6 = 1 and B = (3·13 − 3·9) / 6 = 2, so every residual is
            // 0.
            _MatrizDeltaB[0, 0] = X.Length;
            _MatrizDeltaB[0, 1] = Soma_X;
            _MatrizDeltaB[1, 0] = Soma_Y;
            _MatrizDeltaB[1, 1] = Soma_XY;
            double _NumeradorB = CalcularDeterminante(_MatrizDeltaB);



            double A = _NumeradorA / _Denominador;
            double B = _NumeradorB / _Denominador;

            double[] Yr = new double[Y.Length];
            double _PontoSuperior = 0;
            double _PontoInferior = 0;

            for (int k = 0; k < Yr.Length; k++)
            {
                // Residual after removing the line. The loop also tracks the highest and lowest
                // residual.
                Yr[k] = Y[k] - (A + (B * X[k]));
                if (k == 0 || _PontoSuperior < Yr[k])
                    _PontoSuperior = Yr[k];
                if (k == 0 || _PontoInferior > Yr[k])
                    _PontoInferior = Yr[k];
            }
            // Both extremes become magnitudes, so sup − (sup + inf) / 2 is the midpoint of the
            // range when the maximum is non-negative and the minimum non-positive: max 3 and min
            // −1 give 3 − 2 = 1.
            if (_PontoInferior < 0)
                _PontoInferior *= -1;
            if (_PontoSuperior < 0)
                _PontoSuperior *= -1;
            Media = _PontoSuperior - ((_PontoSuperior + _PontoInferior) / 2);
            return Yr;
            #endregion CALCULA COEFICIENTE ANGULAR (A)
        }

        /// <summary>
        /// Calcula determinante
        /// </summary>
        /// <param name="Matriz"></param>
        /// <returns></returns>
        private double CalcularDeterminante(double[,] Matriz)
        {
            // Returns ad − bc for the 2×2 matrices Detrend builds. Any array whose element count
            // is not 4 gives 0.
            if (Matriz.Length == 4)
            {
                return ((Matriz[0, 0] * Matriz[1, 1]) - (Matriz[0, 1] * Matriz[1, 0]));
            }
            else
                return 0;
        }

        #region IDisposable Members
        /// <summary>
        /// Releases both sample buffers, if allocated, and the six result rings. It then clears the
        /// pointers into them, together with the smoothing arrays and Derivada.
        /// </summary>
        unsafe public void Dispose()
        {
            //Dispose para memória alocada e referencias
            if (_MBuffer1 != null)
            {
                _MBuffer1.Dispose();
                _MBuffer1 = null;
            }
            if (_MBuffer2 != null)
            {
                _MBuffer2.Dispose();
                _MBuffer2 = null;
            }
            _Buffer1 = null;
            _Buffer2 = null;
            _MPicos.Dispose();
            _MPicos = null;
            _MVales.Dispose();
            _MVales = null;
            _MPressaoMedia.Dispose();
            _MPressaoMedia = null;
            _MAmplitude.Dispose();
            _MAmplitude = null;
            _MFrequenciaPico.Dispose();
            _MFrequenciaPico = null;
            _MFrequenciaVale.Dispose();
            _MFrequenciaVale = null;
            _Picos = null;
            _Vales = null;
            _PressaoMedia = null;
            _Amplitude = null;
            _FrequenciaPico = null;
            _FrequenciaVale = null;
            _ArrayMediaFrequenciaPico = null;
            _ArrayMediaFrequenciaVale = null;
            Derivada = null;
        }
        #endregion //IDisposable Members
        #endregion //Metodos
    }
}

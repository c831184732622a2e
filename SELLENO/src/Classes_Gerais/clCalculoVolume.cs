/*
 * Turns buffered percentage samples into per-sample volumes, using either a measured flow signal
 * or a fixed flow, optionally divided by a mass. Callers push interleaved time/value arrays with
 * the two Adicionar methods and then call Calcular. Calcular pairs the two queues from the front,
 * consumes what it uses and leaves unmatched samples queued for a later call. Results come back as
 * one flat array of alternating time and volume.
 */
using System;
using System.Collections.Generic;

namespace SELLENO.Classes_Gerais
{
    class clCalculoVolume : IDisposable
    {
        public const float c_FracaoO2 = 0.2093f;
        public const float c_FracaoCO2 = 0.0004f;

        private List<float[]> _Porcentagem;
        private List<float[]> _Fluxo;

        public float FracaoO2 = clCalculoVolume.c_FracaoO2;
        public float FracaoCO2 = clCalculoVolume.c_FracaoCO2;
        public float Massa;
        public float FluxoFixo;
        public bool CanalFluxo;
        public bool CanalCO2;

        public clCalculoVolume()
        {
            _Porcentagem = new List<float[]>();
            _Fluxo = new List<float[]>();
        }

        /// <summary>
        /// Adiciona buffer a ser calculado - porcentagem
        /// </summary>
        public void AdicionarPorcentagem(float[] Sinal)
        {
            lock (_Porcentagem)
            {
                // Input is read as [time, value] pairs; e.g. {0, 20.9, 10, 16} queues two samples.
                // An odd length throws after the complete pairs have been queued.
                for (int cont = 0; cont < Sinal.Length; cont += 2)
                {
                    _Porcentagem.Add(new float[] { Sinal[cont], Sinal[cont + 1] });
                }
            }
        }

        /// <summary>
        /// Adiciona buffer a ser calculado - fluxo
        /// </summary>
        public void AdicionarFluxo(float[] Sinal)
        {
            lock (_Fluxo)
            {
                for (int cont = 0; cont < Sinal.Length; cont +=2)
                {
                    _Fluxo.Add(new float[] { Sinal[cont], Sinal[cont +1] });
                }
            }
        }

        /// <summary>
        /// Reseta os buffers para calculo
        /// </summary>
        public void Resetar()
        {
            _Porcentagem.Clear();
            _Fluxo.Clear();
        }

        /// <summary>
        /// Calcular os valores
        /// </summary>
        public Double[] Calcular()
        {
            lock (this)
            {
                List<Double> Retorno = new List<Double>();
                float Volume = 0;

                // Aligns the two queue heads first: while their times differ by 10 or more, the
                // earlier head is dropped. E.g. a percentage head at 100 and a flow head at 85
                // drops the flow sample. After this step, samples are matched by position only.
                while (_Porcentagem.Count > 0 && _Fluxo.Count > 0 && (_Porcentagem[0][0] <= _Fluxo[0][0] - 10 || _Porcentagem[0][0] >= _Fluxo[0][0] + 10))
                {
                    if (_Porcentagem[0][0] > _Fluxo[0][0])
                    {
                        _Fluxo.RemoveAt(0);
                    }
                    else
                    {
                        _Porcentagem.RemoveAt(0);
                    }
                }

                if (CanalCO2)
                {
                    // calculo CO2
                    while (_Porcentagem.Count > 0 && _Fluxo.Count > 0)
                    {
                        Retorno.Add(_Porcentagem[0][0]);
                        // E.g. 4 percent with flow 2 gives (0.04 - 0.0004) * 2 = 0.0792; a Massa
                        // of 0 means no division.
                        Volume = ((_Porcentagem[0][1] / 100) - FracaoCO2) * _Fluxo[0][1];

                        if (Massa != 0)
                        {
                            Volume /= Massa;
                        }

                        Retorno.Add(Volume);

                        _Porcentagem.RemoveAt(0);
                        _Fluxo.RemoveAt(0);
                    }
                }
                else if (CanalFluxo)
                {
                    // calculo O2
                    while (_Porcentagem.Count > 0)
                    {
                        // Stops at the first percentage sample that has no matching flow sample,
                        // keeping it queued for the next call.
                        if (_Fluxo.Count > 0)
                        {
                            Retorno.Add(_Porcentagem[0][0]);
                            // E.g. 16 percent with flow 2 gives (0.2093 - 0.16) * 2 = 0.0986 with
                            // the default fraction.
                            Volume = ((FracaoO2 - (_Porcentagem[0][1] / 100)) * _Fluxo[0][1]);

                            if (Massa != 0)
                            {
                                Volume /= Massa;
                            }

                            Retorno.Add(Volume);

                            _Porcentagem.RemoveAt(0);
                            _Fluxo.RemoveAt(0);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // calculo O2
                    while (_Porcentagem.Count > 0)
                    {
                        Retorno.Add(_Porcentagem[0][0]);
                        // Without a flow channel, every queued percentage sample is consumed
                        // against FluxoFixo, and the flow queue is left untouched.
                        Volume = ((FracaoO2 - (_Porcentagem[0][1] / 100)) * FluxoFixo);

                        if (Massa != 0)
                        {
                            Volume /= Massa;
                        }

                        Retorno.Add(Volume);

                        _Porcentagem.RemoveAt(0);
                    }
                }

                return Retorno.ToArray();
            }
        }

        /// <summary>
        /// Puts FracaoO2 back to its constant and sets FracaoCO2 to zero.
        /// </summary>
        public void RestaurarValoresDefault()
        {
            FracaoO2 = clCalculoVolume.c_FracaoO2;
            FracaoCO2 = 0;
        }

        #region IDisposable Members

        /// <summary>
        /// Empties both queues and then drops them, so any Adicionar or Calcular call after this
        /// throws.
        /// </summary>
        public void Dispose()
        {
            Resetar();
            _Porcentagem = null;
            _Fluxo = null;
        }

        #endregion
    }
}

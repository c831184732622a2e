/*
 * Device reader that smooths every channel except the first through a per-channel ten-sample
 * tracker, while channel 1 is converted directly from its two raw bytes. Iniciar must run before
 * samples arrive, because it creates or resets the tracker for each enabled channel. The base
 * class then calls CalcularCanalHIDAMP01 for each sample. Each smoothed channel reports the
 * tracker's last ten-sample result rather than the raw value.
 */
using System;
using USB.USBSharp;

namespace SELLENO.Comunicacao
{
    sealed class HIDGoniometro:HID, IDisposable
    {
        private clMedia[] _Medias;

        public HIDGoniometro(DadosComunicacao Comunicacao)
            : base(Comunicacao)
        {
            _Medias = new clMedia[8];
            // Switches sampling off for every entry of the base _Amostragem array.
            for (int cont = 0; cont < _Amostragem.Length; cont++)
            {
                _Amostragem[cont].Amostrar = false;
            }
        }

        public override void Iniciar()
        {
            bool deuCerto = false;

            base.Iniciar();

            try
            {
                // Trackers exist only for enabled channels, indexed from 0, so channel n uses
                // _Medias[n - 1]; a failure here stops the device through Parar.
                for (int cont = 0; cont < _Canais.Length; cont++)
                {
                    if (_Canais[cont])
                    {
                        if (_Medias[cont] == null)
                        {
                            _Medias[cont] = new clMedia();
                        }
                        else
                        {
                            _Medias[cont].Resetar();
                        }
                    }
                }

                deuCerto = true;
            }
            catch
            {
            }
            finally
            {
                if (!deuCerto)
                {
                    Parar();
                }
            }
        }

        protected override float CalcularCanalHIDAMP01(int buffer, int MaisSign, int MenosSign)
        {
            float temp = 0;

            if (buffer != 1)
            {
                temp = base.CalcularCanalHIDAMP01(buffer, MaisSign, MenosSign);

                // The new value is filed as above, below or equal to the last result. What is
                // returned is the tracker's previous result, so the output changes only once every
                // ten samples.
                clMedia Media = _Medias[buffer - 1];
                if (temp > Media.ValorAnterior)
                {
                    temp = Media.AdicionarValor(temp, clMedia.e_QualBuffer.Maior);
                }
                else if (temp < Media.ValorAnterior)
                {
                    temp = Media.AdicionarValor(temp, clMedia.e_QualBuffer.Menor);
                }
                else
                {
                    temp = Media.AdicionarValor(temp, clMedia.e_QualBuffer.Medio);
                }
            }
            else
            {
                // flexao
                temp = ((MaisSign * 256) + MenosSign);
                // E.g. bytes 3 and 255 give 3 * 256 + 255 = 1023, scaled to 1023 / 1023 * 300 =
                // 300.
                temp /= 1023;
                temp *= 300;
            }

            return temp;
        }

        public override void Dispose()
        {
            base.Dispose();
            _Medias = null;
        }

        /// <summary>
        /// Ten-sample vote: each value goes into one of three running sums. On the tenth value, the
        /// bucket with the largest sum supplies the new ValorAnterior as its mean, and all buckets
        /// then restart.
        /// </summary>
        private class clMedia
        {
            public clValores _Maior;
            public clValores _Medio;
            public clValores _Menor;
            private int _TotalAdicionado;

            public float ValorAnterior;

            public clMedia()
            {
                _Maior = new clValores();
                _Medio = new clValores();
                _Menor = new clValores();
                _TotalAdicionado = 0;
            }

            public int TotalAdicionado
            {
                get { return _TotalAdicionado; }
            }

            public float AdicionarValor(float Valor, e_QualBuffer Buffer)
            {
                float TempAnterior = ValorAnterior;

                clValores Qual = null;
                switch (Buffer)
                {
                    case e_QualBuffer.Maior:
                        Qual = _Maior;
                        break;
                    case e_QualBuffer.Medio:
                        Qual = _Medio;
                        break;
                    case e_QualBuffer.Menor:
                        Qual = _Menor;
                        break;
                }

                Qual.ValorTotal += Valor;
                Qual.Total++;

                _TotalAdicionado++;
                // Menor wins only when its sum is strictly above both others, Medio wins when its
                // sum is above Maior, and otherwise Maior wins. E.g. six values summing 60 in
                // Maior, four summing 36 in Medio and an empty Menor give 60 / 6 = 10. An empty
                // bucket divides by 1.
                if (_TotalAdicionado == 10)
                {
                    if (_Menor.ValorTotal > _Medio.ValorTotal && _Menor.ValorTotal > _Maior.ValorTotal)
                    {
                        ValorAnterior = _Menor.ValorTotal / (_Menor.Total > 0 ? _Menor.Total : 1);
                    }
                    else if (_Medio.ValorTotal > _Maior.ValorTotal)
                    {
                        ValorAnterior = _Medio.ValorTotal / (_Medio.Total > 0 ? _Medio.Total : 1);
                    }
                    else
                    {
                        ValorAnterior = _Maior.ValorTotal / (_Maior.Total > 0 ? _Maior.Total : 1);
                    }

                    Resetar();
                }

                // Returns the result held before this call, so the mean formed on the tenth value
                // is seen only from the next call.
                return TempAnterior;
            }

            public void Resetar()
            {
                _TotalAdicionado = 0;
                _Maior.Resetar();
                _Medio.Resetar();
                _Menor.Resetar();
            }

            public enum e_QualBuffer
            {
                Maior,
                Menor,
                Medio
            }
        }

        private class clValores
        {
            public float ValorTotal;
            public int Total;

            public clValores()
            {
                Resetar();
            }

            public void Resetar()
            {
                ValorTotal = 0;
                Total = 0;
            }
        }
    }
}

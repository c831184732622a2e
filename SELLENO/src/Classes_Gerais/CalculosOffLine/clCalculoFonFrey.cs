/*
 * Extracts force peaks, grouped by paw marking, from a recorded analog signal. Iniciar starts at
 * the first marking whose letter ends in PDE, PDD, PTE or PTD and walks the interleaved time/value
 * samples of a DadosCanais. It cuts the signal into segments that end where a marking with a
 * different letter begins, and finds the maximum of each excursion that rises to Forca and falls
 * back below it. AdicionarNovoValor files each maximum under its marking, keeping only the larger
 * of two peaks closer together than Tempo. Valores is cleared and rebuilt on every Iniciar call.
 */
using System;
using System.Collections.Generic;
using SELLENO.Classes_Gerais.AbrirArquivos;
using SELLENO.Marcacoes;


namespace SELLENO.Classes_Gerais.CalculosOffLine
{
    class clCalculoFonFrey
    {
        /// <summary>
        /// Peaks of one marking letter. ValorPico and TempoPico are parallel lists: index n holds
        /// the value and time of the same peak. AdicionarNovoValor always adds to or removes from
        /// both together, so they stay the same length.
        /// </summary>
        public class cl_DadosMedida
        {
            public string Marcacao
            {
                get { return _Marcacao; }
                set { _Marcacao = value; }
            }
            private string _Marcacao = "";

            public List<float> ValorPico
            {
                get { return _ValorPico; }
            }

            public List<float> TempoPico
            {
                get { return _TempoPico; }
            }
  
            private List<float> _ValorPico = new List<float>();
            private List<float> _TempoPico = new List<float>();
        }

        public clCalculoFonFrey()
        {
            _Valores = new List<cl_DadosMedida>();
        }

        /// <summary>
        /// Merge window: a peak less than this after the previous peak of the same marking is
        /// merged with it, keeping the larger one. The default is 500, in the time units of the
        /// sample list.
        /// </summary>
        public float Tempo
        {
            get { return _Tempo; }
            set { _Tempo = value; }
        }

        /// <summary>
        /// Threshold that splits the signal into excursions: a peak is the maximum between a rise
        /// to at least this value and the next fall below it. The default is 5.
        /// </summary>
        public float Forca
        {
            get { return _Forca; }
            set { _Forca = value; }
        }

        public List<cl_DadosMedida> Valores
        {
            get { return _Valores; }
        }

        /// <summary>
        /// Finds the marking ignoring case on the trimmed text, creating it if absent; the first
        /// spelling seen is the one stored.
        /// </summary>
        private void AdicionarNovoValor(string Marcacao, float Valor, float Tempo)
        {
            cl_DadosMedida Dado = null;
            string Marca = Marcacao.Trim();
            Marcacao = Marcacao.ToUpper().Trim();

            //localiza a marcação ou cria caso novo
            for (int I = 0; I < _Valores.Count; I++)
            {
                if (_Valores[I].Marcacao.ToUpper() == Marca.ToUpper())
                {
                    Dado = _Valores[I];
                    break;
                }
            }

            if (Dado == null)
            {
                Dado = new cl_DadosMedida();
                Dado.Marcacao = Marca;

                _Valores.Add(Dado);
            }

            //verifica se é uma leitura anterior + nova, nesse caso ver a maior
            if (Dado.TempoPico.Count > 0)
            {
                // Example with Tempo 500 and a last peak of 8 at t=1000: a new 12 at t=1300
                // replaces it because 300 < 500, while a new 6 or 8 at t=1300 is dropped. Any
                // value at t=1600 is appended.
                if (Tempo - Dado.TempoPico[Dado.TempoPico.Count - 1] < _Tempo)
                {
                    if (Dado.ValorPico[Dado.ValorPico.Count - 1] < Valor)
                    {
                        Dado.ValorPico.RemoveAt(Dado.ValorPico.Count - 1);
                        Dado.TempoPico.RemoveAt(Dado.TempoPico.Count - 1);
                    }
                    else
                    {
                        return;
                    }
                }
            }

            Dado.ValorPico.Add(Valor);
            Dado.TempoPico.Add(Tempo);
        }

        /// <summary>
        /// True when the letter, ignoring case, ends in one of the four paw suffixes; only these
        /// markings get peaks recorded.
        /// </summary>
        private bool MarcacaoPata(string Marcacao)
        {
            Marcacao = Marcacao.ToUpper();

            return Marcacao.EndsWith("PDE") || Marcacao.EndsWith("PDD") || Marcacao.EndsWith("PTE") || Marcacao.EndsWith("PTD");
        }

        public void Iniciar(DadosCanais Dados)
        {
            float Valor = 0, TempoValor = 0, TempoUltimaMarcacao = 0;
            int I = 0, IMarcacao = -1;
            bool Subiu = true;

            // Earlier results are discarded, so each call recomputes from the given data alone.
            _Valores.Clear();

            _Dados = Dados;
            IMarcacao = 0;

            //acha a primeira marcação de pata
            for (; IMarcacao < _Dados.Marcacoes.Count; IMarcacao++)
            {
                if (MarcacaoPata(_Dados.Marcacoes[IMarcacao].Letra))
                    break;
            }

            //se não achou marcação de pata, sai
            if (IMarcacao >= _Dados.Marcacoes.Count)
                return;

            //acha a posição na lista de leitura a partir da marcacao
            for (I = 0; I < _Dados.Pontos.Count; I += 2)
            {
                if (_Dados.Pontos[I] >= _Dados.Marcacoes[IMarcacao].Tempo)
                    break;
            }
            I++;

            //pega o tempo da próxima marcação
            TempoUltimaMarcacao = UltimoTempo(IMarcacao);

            //olha dados da leitura analógica achando os picos
            for (int I2 = I; I2 < _Dados.Pontos.Count; I2 += 2)
            {
                float Tempo = _Dados.Pontos[I2];
                
                //se ja viu todos do gráfico, busca nova marcação
                if (_Dados.Pontos[I2 - 1] >= TempoUltimaMarcacao)
                {
                    I = I2; //volta ao começo da leitura
                    IMarcacao = IndexProximaMarcacao(IMarcacao);

                    //verifica se ainda tem marcação
                    if (IMarcacao == -1)
                        return;
                    
                    TempoUltimaMarcacao = UltimoTempo(IMarcacao);
                }

                //verifica se tem que descobrir o pico
                if (Subiu)
                {
                    //desceu abaixo da força
                    if (_Dados.Pontos[I2] < _Forca)
                    {
                        //se não foi a primeira leitura
                        if (I2 != I && MarcacaoPata(_Dados.Marcacoes[IMarcacao].Letra))
                        {
                            // A fall below Forca closes the excursion. Its maximum is stored only
                            // for paw markings, and never on a segment's first sample, where Valor
                            // still holds data from before the segment.
                            AdicionarNovoValor(_Dados.Marcacoes[IMarcacao].Letra, Valor, TempoValor);
                        }

                        Subiu = false;
                    }

                    //verifica se aumentou
                    if (_Dados.Pontos[I2] > Valor || I2 == I)
                    {
                        // While rising, the first sample of a segment always starts a new maximum,
                        // so a peak never carries over from the previous segment.
                        TempoValor = _Dados.Pontos[I2 - 1];
                        Valor = _Dados.Pontos[I2];
                    }
                }
                else
                {
                    //subiu acima da força
                    if (_Dados.Pontos[I2] >= _Forca)
                    {
                        Valor = _Dados.Pontos[I2];
                        TempoValor = _Dados.Pontos[I2- 1];
                        Subiu = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the index of the first marking from the current one whose letter differs
        /// ignoring case. It returns -1 when all the rest share that letter, which ends Iniciar.
        /// </summary>
        private int IndexProximaMarcacao(int IndexMarcacaoCorrente)
        {
            string Marcacao = _Dados.Marcacoes[IndexMarcacaoCorrente].Letra.ToUpper();

            //realiza a busca a partir da marcacao passada, assim agregando algumas leituras
            for (int I = IndexMarcacaoCorrente; I < _Dados.Marcacoes.Count; I++)
            {
                if (_Dados.Marcacoes[I].Letra.ToUpper() != Marcacao)
                {
                    return I;
                }
            }

            return -1;
        }

        /// <summary>
        /// End time of the segment that starts at IndexMarcacao: the time of the next marking with
        /// a different letter. Failing that, it is the time of the last sample (Pontos[Count - 2]
        /// in the interleaved layout), or 0 when there are two entries or fewer.
        /// </summary>
        private float UltimoTempo(int IndexMarcacao)
        {
            string Marcacao = _Dados.Marcacoes[IndexMarcacao].Letra.ToUpper();

            //realiza a busca a partir da marcacao passada, assim agregando algumas leituras
            for (int I = IndexMarcacao; I < _Dados.Marcacoes.Count; I++)
            {
                if (_Dados.Marcacoes[I].Letra.ToUpper() != Marcacao)
                {
                    return (float)_Dados.Marcacoes[I].Tempo;
                }
            }

            //procura último tempo do gráfico
            if (_Dados.Pontos.Count > 2)
            {
                return _Dados.Pontos[_Dados.Pontos.Count - 2];
            }

            return 0;
        }

        private float _Forca = 5, _Tempo = 500;
        
        private DadosCanais _Dados;
        private List<cl_DadosMedida> _Valores;        
    }
}

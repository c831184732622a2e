// Substituto dos filtros Butterworth da biblioteca de análise da National Instruments
// (NationalInstruments.Analysis.Dsp.Filters) usados pelo programa: passa-baixa, passa-alta e
// passa-faixa e corta-faixa IIR de verdade. Cada filtro é projetado pela transformação bilinear do protótipo
// analógico de Butterworth (frequências pré-distorcidas) e aplicado como seções de segunda ordem
// em cascata, que guardam o estado entre as chamadas de FilterData. Frequências em Hz.
using System;
using System.Collections.Generic;
using System.Numerics;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// O que os quatro filtros têm em comum: a cascata que filtra, a frequência de amostragem e a
    /// filtragem dos dados
    /// </summary>
    public abstract class FiltroButterworth : IDisposable
    {
        private protected CascataButterworth _Cascata;

        public double SamplingFrequency
        {
            get { return _Cascata.FrequenciaAmostragem; }
            set { _Cascata.FrequenciaAmostragem = value; }
        }

        public double[] FilterData(double[] Dados)
        {
            return _Cascata.Filtrar(Dados);
        }

        /// <summary>
        /// O filtro não guarda recurso externo: nada a liberar
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Filtro Butterworth passa-baixa
    /// </summary>
    public class ButterworthLowpassFilter : FiltroButterworth
    {
        public ButterworthLowpassFilter(int Ordem, double FrequenciaAmostragem, double FrequenciaCorte)
        {
            _Cascata = new CascataButterworth(CascataButterworth.e_Tipo.PassaBaixa, Ordem, FrequenciaAmostragem, FrequenciaCorte, 0);
        }

        /// <summary>
        /// Refaz o projeto com os novos parâmetros e zera o estado
        /// </summary>
        public void Reset(int Ordem, double FrequenciaAmostragem, double FrequenciaCorte)
        {
            _Cascata.Reset(Ordem, FrequenciaAmostragem, FrequenciaCorte, 0);
        }
    }

    /// <summary>
    /// Filtro Butterworth passa-alta
    /// </summary>
    public class ButterworthHighpassFilter : FiltroButterworth
    {
        public ButterworthHighpassFilter(int Ordem, double FrequenciaAmostragem, double FrequenciaCorte)
        {
            _Cascata = new CascataButterworth(CascataButterworth.e_Tipo.PassaAlta, Ordem, FrequenciaAmostragem, FrequenciaCorte, 0);
        }

        /// <summary>
        /// Refaz o projeto com os novos parâmetros e zera o estado
        /// </summary>
        public void Reset(int Ordem, double FrequenciaAmostragem, double FrequenciaCorte)
        {
            _Cascata.Reset(Ordem, FrequenciaAmostragem, FrequenciaCorte, 0);
        }
    }

    /// <summary>
    /// Filtro Butterworth passa-faixa; a ordem é a do protótipo, o filtro digital tem o dobro
    /// </summary>
    public class ButterworthBandpassFilter : FiltroButterworth
    {
        public ButterworthBandpassFilter(int Ordem, double FrequenciaAmostragem, double CorteInferior, double CorteSuperior)
        {
            _Cascata = new CascataButterworth(CascataButterworth.e_Tipo.PassaFaixa, Ordem, FrequenciaAmostragem, CorteInferior, CorteSuperior);
        }

        /// <summary>
        /// Refaz o projeto com os novos parâmetros e zera o estado
        /// </summary>
        public void Reset(int Ordem, double FrequenciaAmostragem, double CorteInferior, double CorteSuperior)
        {
            _Cascata.Reset(Ordem, FrequenciaAmostragem, CorteInferior, CorteSuperior);
        }
    }

    /// <summary>
    /// Filtro Butterworth corta-faixa; a ordem é a do protótipo, o filtro digital tem o dobro
    /// </summary>
    public class ButterworthBandstopFilter : FiltroButterworth
    {
        public ButterworthBandstopFilter(int Ordem, double FrequenciaAmostragem, double CorteInferior, double CorteSuperior)
        {
            _Cascata = new CascataButterworth(CascataButterworth.e_Tipo.CortaFaixa, Ordem, FrequenciaAmostragem, CorteInferior, CorteSuperior);
        }

        /// <summary>
        /// Refaz o projeto com os novos parâmetros e zera o estado
        /// </summary>
        public void Reset(int Ordem, double FrequenciaAmostragem, double CorteInferior, double CorteSuperior)
        {
            _Cascata.Reset(Ordem, FrequenciaAmostragem, CorteInferior, CorteSuperior);
        }
    }

    /// <summary>
    /// Projeto e aplicação de um filtro Butterworth digital em seções de segunda ordem
    /// (forma direta II transposta), comum aos quatro filtros
    /// </summary>
    internal class CascataButterworth
    {
        public enum e_Tipo
        {
            PassaBaixa,
            PassaAlta,
            PassaFaixa,
            CortaFaixa
        }

        private e_Tipo _Tipo;
        private int _Ordem;
        private double _FrequenciaAmostragem;
        private double _CorteInferior;
        private double _CorteSuperior;

        /// <summary>
        /// A frequência de amostragem mudou e os coeficientes ainda não foram refeitos
        /// </summary>
        private bool _Projetar;

        /// <summary>
        /// Coeficientes de cada seção: b0, b1, b2, a1, a2 (a0 = 1)
        /// </summary>
        private double[][] _Secoes;

        /// <summary>
        /// Estado de cada seção: as duas entradas e as duas saídas anteriores, que não dependem dos
        /// coeficientes, para que uma nova frequência de amostragem não desvie o nível do sinal
        /// </summary>
        private double[][] _Estado;

        public CascataButterworth(e_Tipo Tipo, int Ordem, double FrequenciaAmostragem, double CorteInferior, double CorteSuperior)
        {
            _Tipo = Tipo;
            Reset(Ordem, FrequenciaAmostragem, CorteInferior, CorteSuperior);
        }

        public void Reset(int Ordem, double FrequenciaAmostragem, double CorteInferior, double CorteSuperior)
        {
            _Ordem = Ordem;
            _FrequenciaAmostragem = FrequenciaAmostragem;
            _CorteInferior = CorteInferior;
            _CorteSuperior = CorteSuperior;
            _Projetar = true;
            Projetar();
            _Estado = new double[_Secoes.Length][];
            for (int i = 0; i < _Estado.Length; i++)
            {
                _Estado[i] = new double[4];
            }
        }

        /// <summary>
        /// Uma nova frequência refaz os coeficientes na próxima filtragem e mantém o estado, para
        /// que a filtragem siga contínua de um bloco ao outro
        /// </summary>
        public double FrequenciaAmostragem
        {
            get { return _FrequenciaAmostragem; }
            set
            {
                if (value != _FrequenciaAmostragem)
                {
                    _FrequenciaAmostragem = value;
                    _Projetar = true;
                }
            }
        }

        /// <summary>
        /// Filtra os dados continuando do estado deixado pela chamada anterior; devolve um novo
        /// vetor do mesmo tamanho
        /// </summary>
        public double[] Filtrar(double[] Dados)
        {
            double[] lSaida = new double[Dados.Length];
            if (Dados.Length == 0)
            {
                return lSaida;
            }
            if (_Projetar)
            {
                Projetar();
            }
            for (int n = 0; n < Dados.Length; n++)
            {
                double lValor = Dados[n];
                for (int s = 0; s < _Secoes.Length; s++)
                {
                    double[] lC = _Secoes[s];
                    double[] lE = _Estado[s];
                    double lY = lC[0] * lValor + lC[1] * lE[0] + lC[2] * lE[1] - lC[3] * lE[2] - lC[4] * lE[3];
                    lE[1] = lE[0];
                    lE[0] = lValor;
                    lE[3] = lE[2];
                    lE[2] = lY;
                    lValor = lY;
                }
                lSaida[n] = lValor;
            }
            return lSaida;
        }

        /// <summary>
        /// Calcula os coeficientes das seções a partir dos polos do protótipo analógico
        /// </summary>
        private void Projetar()
        {
            double lNyquist = _FrequenciaAmostragem / 2;
            if (_Ordem < 1)
            {
                throw new ArgumentOutOfRangeException("Ordem", _Ordem, "A ordem do filtro deve ser maior que zero.");
            }
            if (!(_CorteInferior > 0 && _CorteInferior < lNyquist))
            {
                throw new ArgumentOutOfRangeException("FrequenciaCorte", _CorteInferior, "A frequência de corte deve ficar entre zero e a metade da frequência de amostragem (" + lNyquist + " Hz).");
            }
            if ((_Tipo == e_Tipo.PassaFaixa || _Tipo == e_Tipo.CortaFaixa) && !(_CorteSuperior > _CorteInferior && _CorteSuperior < lNyquist))
            {
                throw new ArgumentOutOfRangeException("CorteSuperior", _CorteSuperior, "O corte superior deve ficar entre o corte inferior e a metade da frequência de amostragem (" + lNyquist + " Hz).");
            }

            // Frequências pré-distorcidas para a transformação bilinear s = (1 - z^-1) / (1 + z^-1)
            double lW1 = Math.Tan(Math.PI * _CorteInferior / _FrequenciaAmostragem);
            double lW2 = Math.Tan(Math.PI * _CorteSuperior / _FrequenciaAmostragem);

            List<Complex> lPolos = new List<Complex>();
            for (int k = 0; k < _Ordem; k++)
            {
                // Polos do protótipo de corte unitário no semiplano esquerdo; o do meio (ordem
                // ímpar) é exatamente -1
                Complex lP = (2 * k + 1 == _Ordem) ? new Complex(-1, 0) : Complex.FromPolarCoordinates(1, Math.PI * (2 * k + _Ordem + 1) / (2.0 * _Ordem));
                switch (_Tipo)
                {
                    case e_Tipo.PassaBaixa:
                        lPolos.Add(lP * lW1);
                        break;
                    case e_Tipo.PassaAlta:
                        lPolos.Add(lW1 / lP);
                        break;
                    case e_Tipo.PassaFaixa:
                        // s -> (s² + W0²) / (s B): cada polo vira as raízes de s² - p B s + W0² = 0
                        double lB = lW2 - lW1;
                        Complex lRaiz = Complex.Sqrt(lP * lP * lB * lB - 4 * lW1 * lW2);
                        lPolos.Add((lP * lB + lRaiz) / 2);
                        lPolos.Add((lP * lB - lRaiz) / 2);
                        break;
                    case e_Tipo.CortaFaixa:
                        // s -> s B / (s² + W0²): cada polo vira as raízes de s² - (B / p) s + W0² = 0
                        double lBc = lW2 - lW1;
                        Complex lRaizC = Complex.Sqrt(lBc * lBc / (lP * lP) - 4 * lW1 * lW2);
                        lPolos.Add((lBc / lP + lRaizC) / 2);
                        lPolos.Add((lBc / lP - lRaizC) / 2);
                        break;
                }
            }

            // Polos digitais: pares conjugados (pega-se o de parte imaginária positiva) e reais
            List<Complex> lComplexos = new List<Complex>();
            List<double> lReais = new List<double>();
            foreach (Complex lS in lPolos)
            {
                Complex lZ = (1 + lS) / (1 - lS);
                if (Math.Abs(lZ.Imaginary) <= 1e-12)
                {
                    lReais.Add(lZ.Real);
                }
                else if (lZ.Imaginary > 0)
                {
                    lComplexos.Add(lZ);
                }
            }

            // Ponto onde o ganho é 1: contínua, Nyquist ou o centro da faixa
            Complex lReferencia;
            switch (_Tipo)
            {
                case e_Tipo.PassaBaixa:
                    lReferencia = Complex.One;
                    break;
                case e_Tipo.PassaAlta:
                    lReferencia = -Complex.One;
                    break;
                case e_Tipo.CortaFaixa:
                    lReferencia = Complex.One;
                    break;
                default:
                    lReferencia = Complex.FromPolarCoordinates(1, 2 * Math.Atan(Math.Sqrt(lW1 * lW2)));
                    break;
            }

            List<double[]> lSecoes = new List<double[]>();
            foreach (Complex lZ in lComplexos)
            {
                lSecoes.Add(Secao(-2 * lZ.Real, lZ.Real * lZ.Real + lZ.Imaginary * lZ.Imaginary, 2, lReferencia));
            }
            for (int i = 0; i < lReais.Count; i += 2)
            {
                if (i + 1 < lReais.Count)
                {
                    lSecoes.Add(Secao(-(lReais[i] + lReais[i + 1]), lReais[i] * lReais[i + 1], 2, lReferencia));
                }
                else
                {
                    lSecoes.Add(Secao(-lReais[i], 0, 1, lReferencia));
                }
            }

            _Secoes = lSecoes.ToArray();
            _Projetar = false;
        }

        /// <summary>
        /// Monta uma seção com o denominador dado e os zeros do tipo de filtro (em z = -1 no
        /// passa-baixa, z = 1 no passa-alta, um em cada no passa-faixa, o par em e^(±jW0) no
        /// corta-faixa), com ganho 1 na referência
        /// </summary>
        private double[] Secao(double A1, double A2, int Ordem, Complex Referencia)
        {
            double[] lB;
            switch (_Tipo)
            {
                case e_Tipo.PassaBaixa:
                    lB = Ordem == 2 ? new double[] { 1, 2, 1 } : new double[] { 1, 1, 0 };
                    break;
                case e_Tipo.PassaAlta:
                    lB = Ordem == 2 ? new double[] { 1, -2, 1 } : new double[] { 1, -1, 0 };
                    break;
                case e_Tipo.CortaFaixa:
                    // Zeros do centro da faixa: s = ±jW0 vira z = (1 + jW0) / (1 - jW0)
                    double lW0Quadrado = Math.Tan(Math.PI * _CorteInferior / _FrequenciaAmostragem) * Math.Tan(Math.PI * _CorteSuperior / _FrequenciaAmostragem);
                    lB = new double[] { 1, -2 * (1 - lW0Quadrado) / (1 + lW0Quadrado), 1 };
                    break;
                default:
                    lB = new double[] { 1, 0, -1 };
                    break;
            }
            Complex lZ1 = 1 / Referencia;
            Complex lZ2 = lZ1 * lZ1;
            double lGanho = Complex.Abs((lB[0] + lB[1] * lZ1 + lB[2] * lZ2) / (1 + A1 * lZ1 + A2 * lZ2));
            return new double[] { lB[0] / lGanho, lB[1] / lGanho, lB[2] / lGanho, A1, A2 };
        }
    }
}

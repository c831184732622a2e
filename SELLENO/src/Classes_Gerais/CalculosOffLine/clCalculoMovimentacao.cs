/*
 * Computes a movement measure for one channel across a list of recorded files, grouping the
 * results by calendar day. Calcular drives two passes through AbrirArquivos.SELLENO, and the point
 * callback AdicionandoPonto acts according to _Passos. The first pass only counts the channel's
 * points per file for progress reporting. The second pass despikes each value, low-pass filters it
 * and stores the absolute change from the previous filtered value, setting changes within
 * ±ValorCorte to zero. Timestamps are rebuilt from the start time plus the sample interval, and
 * cli_Data files each value under its day.
 */
using System;
using System.Collections.Generic;
using SELLENO.Classes_Gerais.AbrirArquivos;
using SELLENO.Classes_Config;
using NationalInstruments.Analysis.Dsp.Filters;
using System.Windows.Forms;

namespace SELLENO.Classes_Gerais.CalculosOffLine
{
	internal class clCalculoMovimentacao : IDisposable
	{
		public const float _FrequenciaDeCorte = 0.1f;
		private cli_Data _Dados;
		private List<string> _Arquivos;
		private List<ulong> _Total;
		private AbrirArquivos.SELLENO _Abrir;

		private DateTime _DataHoraCorrente = new DateTime();
		private e_Passos _Passos;
		private int _IndexArquivo;
		private UInt64 _TotalPontosGeral;
		private UInt64 _TotalPontosGeralContado;
		private UInt64 _Total_1porcento;
		private UInt64 _TotalParcial;
		private UInt64 _TotalParcialContado;
		private double _ValorCorte;
		private double _ValorAnterior;
		private int _Canal;
		private Boolean _PrimeiraInclusao = true;
		/// <summary>
		/// Four-sample sliding window used by RemoverPontosDispersos; _TotalDispsersao counts how
		/// far it has been filled.
		/// </summary>
		private float[] _ValorDispersao = new float[4];
		private byte _TotalDispsersao;
		private float _LastTime;

		private ButterworthLowpassFilter _FiltroPassaBaixa;

		/// <summary>
		/// The file list is copied, so later changes to the caller's list do not affect the
		/// calculation. ValorCorte is the dead band applied to changes between filtered values, and
		/// Canal selects which points AdicionandoPonto accepts.
		/// </summary>
		public clCalculoMovimentacao(List<string> Arquivos, double ValorCorte, int Canal)
		{
			_Dados = new cli_Data();
			_Arquivos = new List<string>();
			if (Arquivos != null)
			{
				for (int Contador = 0; Contador < Arquivos.Count; Contador++)
					_Arquivos.Add(Arquivos[Contador]);
			}
			_Total = new List<ulong>();
			_Abrir = new AbrirArquivos.SELLENO(null, null);
			_Abrir.SetAdicionarPonto(new AbrirArquivos.SELLENO.d_AdicionarPonto(AdicionandoPonto));
			_Abrir.Terminado += new AbrirArquivos.SELLENO.DadosHandler(_Abrir_Terminado);
			_ValorCorte = ValorCorte;
			_Canal = Canal;
		}

		public delegate void d_onProgress(string TextoGeral, int ProgressaoGeral, string TextoEspecifico, int ProgressaoEspecifica);
		private event d_onProgress ab;
		/// <summary>
		/// Subscription changes lock on the instance so that concurrent add and remove calls do not
		/// lose handlers.
		/// </summary>
		public event d_onProgress onProgress
		{
			add
			{
				lock (this)
					ab += value;
			}
			remove
			{
				lock (this)
					ab -= value;
			}
		}
		/// <summary>
		/// Exceptions thrown by subscribers are swallowed so that a failing handler cannot abort a
		/// pass.
		/// </summary>
		private void InvokeOnProgress(string TextoGeral, int ProgressaoGeral, string TextoEspecifico, int ProgressaoEspecifica)
		{
			try
			{
				if (ab != null) ab(TextoGeral, ProgressaoGeral, TextoEspecifico, ProgressaoEspecifica);
			}
			catch { }
		}

		private enum e_Passos
		{
			Parado,
			CalculandoPorcentagem,
			Calculando
		}

		#region Propriedades
		public bool Calculando { get { return !(_Passos == e_Passos.Parado); } }
		public cli_Data DadosCalculados { get { return _Dados; } }
		#endregion

		/// <summary>
		/// Returns at once while a pass is in progress. The first loop records each file's point
		/// count in _Total, in file order. The second loop resets the per-file state (despike
		/// window, filter, clock, previous value, progress counter) before each file, so nothing
		/// carries over between files. _TotalDispsersao restarts at 1 because slot 0 is refilled
		/// from slot 1.
		/// </summary>
		public void Calcular()
		{
			if (Calculando) return;

			InvokeOnProgress("Aguarde, calculando porcentagens", 0, "", 0);
			_Passos = e_Passos.CalculandoPorcentagem;
			_IndexArquivo = 0;
			_TotalPontosGeral = 0;
			_TotalPontosGeralContado = 0;

			//Contar as porcentagens para mostrar a barra de progressao
			_IndexArquivo = 0;
			while (_IndexArquivo < _Arquivos.Count)
			{
				_TotalParcial = 0;
				_Abrir.Processar(_Arquivos[_IndexArquivo], true);
				_Total.Add(_TotalParcial);
				_IndexArquivo++;
			}
			_Passos = e_Passos.Calculando;

			_IndexArquivo = 0;
			while (_IndexArquivo < _Arquivos.Count)
			{
				_TotalDispsersao = 1;
				if (_FiltroPassaBaixa != null) { _FiltroPassaBaixa.Dispose(); _FiltroPassaBaixa = null; }
				_DataHoraCorrente = new DateTime();
				_TotalParcial = _Total[_IndexArquivo];
				_TotalParcialContado = 0;
				_Total_1porcento = 0;
				_ValorAnterior = 0;
				_PrimeiraInclusao = true;
				_Abrir.Processar(_Arquivos[_IndexArquivo], true);
				_IndexArquivo++;
			}
			_IndexArquivo = 0;
		}

		/// <summary>
		/// Percentages are computed in float and truncated; 250 of 1000 points gives 25.
		/// </summary>
		private void AtualizarProgressao()
		{
			UInt64 PorcentagemGeral = (UInt64)((100F / _TotalPontosGeral) * _TotalPontosGeralContado);
			UInt64 PorcentagemEspecifica = (UInt64)((100F / _Total[_IndexArquivo]) * _TotalParcialContado);
			InvokeOnProgress("Calculando...", Convert.ToInt32(PorcentagemGeral), "Arquivo " + (_IndexArquivo + 1).ToString() + " de " + _Arquivos.Count, Convert.ToInt32(PorcentagemEspecifica));
		}

		private void _Abrir_Terminado(Canais Dados)
		{
		}

		/// <summary>
		/// Points from other channels are ignored, and the return value is false on every path. The
		/// filter is built on the first point of each file because its sample rate comes from
		/// Interval in milliseconds: 100 ms gives 10 Hz, with order 3 and a 0.1 Hz cutoff.
		/// </summary>
		private bool AdicionandoPonto(float Tempo, float Valor, int Canal, float Interval, DateTime DataHoraInicial)
		{
			if (Canal != _Canal) return false;

			if (_Passos == e_Passos.CalculandoPorcentagem)
			{
				_TotalPontosGeral++;
				_TotalParcial++;
			}
			else if (_Passos == e_Passos.Calculando)
			{
				if (_FiltroPassaBaixa == null) _FiltroPassaBaixa = new ButterworthLowpassFilter(3, 1f / (Interval / 1000f), 0.1f);
				float ValorCorrigido;
				// The second value that enters the window returns false and is skipped here
				// without advancing the clock.
				if (!RemoverPontosDispersos(Valor, out ValorCorrigido)) return false;
				double ValorAtual = _FiltroPassaBaixa.FilterData(new double[] { ValorCorrigido })[0];
				double DiferencaDaMedia = ValorAtual - _ValorAnterior;
				// Dead band example: with ValorCorte 0.5, a change of -0.3 becomes 0, while -0.8
				// becomes 0.8 after the sign flip below.
				if (DiferencaDaMedia >= -_ValorCorte && DiferencaDaMedia <= _ValorCorte) DiferencaDaMedia = 0;
				if (DiferencaDaMedia < 0) DiferencaDaMedia = DiferencaDaMedia * -1;
				// The first accepted point only sets the clock to start plus Tempo and stores no
				// movement. Each later point advances the clock by Interval and stores one value.
				if (_PrimeiraInclusao)
				{
					_PrimeiraInclusao = false;
					_DataHoraCorrente = DataHoraInicial.AddMilliseconds(Tempo);
				}
				else
				{
					_DataHoraCorrente = _DataHoraCorrente.AddMilliseconds(Interval);
					_Dados.AddMovimento(_DataHoraCorrente, Convert.ToSingle(DiferencaDaMedia));
				}
				_ValorAnterior = ValorAtual;
				_Total_1porcento++;
				_TotalParcialContado++;
				_TotalPontosGeralContado++;
				// Integer division sets the reporting step: 250 points gives 250/100 = 2, so
				// progress is reported every 2 points, and files under 100 points report on every
				// point.
				if (_TotalParcial / 100 <= _Total_1porcento)
				{
					AtualizarProgressao();
					_Total_1porcento = 0;
				}
			}

			return false;
		}

		/// <summary>
		/// Checks the middle sample [2] against its neighbours [1] and [3], so the returned value
		/// lags the input by one sample. If [2] is zero it becomes [1]. A spike of 80 or more
		/// against [1], and against [3] or at ten times [1], is replaced by the mean of [1] and
		/// [3], or of [1] and [0] when [3] is close to the spike. For example, window 10, 10, 100,
		/// 12 gives (10+12)/2 = 11.
		/// </summary>
		private bool RemoverPontosDispersos(float ValorAtual, out float ValorCorrigido)
		{
			float DiferencaEntreValores1_2 = 80f;
			float DiferencaEntreValores2_1 = 3f;
			// Filling phase: the first call stores into slot 1 and passes the value through, and
			// the second stores into slot 2 and reports false. The third call fills slot 3 and
			// goes on to the checks below.
			if (_TotalDispsersao < 4)
			{
				_ValorDispersao[_TotalDispsersao++] = ValorAtual;
				_ValorDispersao[0] = _ValorDispersao[1];

				if (_TotalDispsersao == 2)
				{
					ValorCorrigido = ValorAtual;
					return true;
				}
				else if (_TotalDispsersao < 4)
				{
					ValorCorrigido = ValorAtual;
					return false;
				}
			}
			else
			{
				_ValorDispersao[0] = _ValorDispersao[1];
				_ValorDispersao[1] = _ValorDispersao[2];
				_ValorDispersao[2] = _ValorDispersao[3];
				_ValorDispersao[3] = ValorAtual;
			}

			float ValorPossivelCorrigido = _ValorDispersao[2];
			if (_ValorDispersao[2] == 0)
				ValorPossivelCorrigido = _ValorDispersao[1];
			else
				if (Math.Abs(_ValorDispersao[2] - _ValorDispersao[1]) >= DiferencaEntreValores1_2 &&
					(Math.Abs(_ValorDispersao[2] - _ValorDispersao[3]) >= DiferencaEntreValores1_2 ||
					_ValorDispersao[2] / _ValorDispersao[1] >= 10))
				{
					float ValorTeoricoNormal = _ValorDispersao[3];
					if (Math.Abs(_ValorDispersao[2] - _ValorDispersao[3]) < DiferencaEntreValores1_2) ValorTeoricoNormal = _ValorDispersao[0];
					ValorPossivelCorrigido = (_ValorDispersao[1] + ValorTeoricoNormal) / 2;
				}
				else
					if (Math.Abs(_ValorDispersao[2] - _ValorDispersao[1]) >= DiferencaEntreValores2_1 &&
						Math.Abs(_ValorDispersao[2] - _ValorDispersao[3]) >= DiferencaEntreValores2_1)
					{
						if (_ValorDispersao[3] != 0)
						{
							if (_ValorDispersao[1] >= _ValorDispersao[3] &&
								Math.Abs(_ValorDispersao[1] - _ValorDispersao[3]) >= 1)
							{
								ValorPossivelCorrigido = (_ValorDispersao[1] + _ValorDispersao[3]) / 2;
							}
							else if (_ValorDispersao[3] - _ValorDispersao[1] <= 1)

							{
								ValorPossivelCorrigido = (_ValorDispersao[1] + _ValorDispersao[3]) / 2;
							}

						}
						else
							ValorPossivelCorrigido = _ValorDispersao[1];
					}
			ValorCorrigido = ValorPossivelCorrigido;
			return true;
		}

		#region Dispose
		/// <summary>
		/// Drops all progress subscribers, the file list and the computed results.
		/// </summary>
		public void Dispose()
		{
			ab = null;
			_Arquivos.Clear();
			_Dados.Dispose();
		}
		#endregion

		/// <summary>
		/// Keeps one clDadosMovimentacao per calendar date.
		/// </summary>
		public class cli_Data : IDisposable
		{
			private List<clDadosMovimentacao> _Movimentacao;

			public cli_Data()
			{
				_Movimentacao = new List<clDadosMovimentacao>();
			}

			/// <summary>
			/// Linear search on year, month and day, so each date appears at most once; a new day
			/// is created from the first timestamp that falls on it.
			/// </summary>
			public void AddMovimento(DateTime DataHora, float Valor)
			{
				clDadosMovimentacao DadosDoDia = null;
				for (int Contador = 0; Contador < _Movimentacao.Count; Contador++)
					if (_Movimentacao[Contador].Data.Day == DataHora.Day &&
						_Movimentacao[Contador].Data.Month == DataHora.Month &&
						_Movimentacao[Contador].Data.Year == DataHora.Year)
					{
						DadosDoDia = _Movimentacao[Contador];
						break;
					}

				if (DadosDoDia == null)
				{
					DadosDoDia = new clDadosMovimentacao(DataHora);
					_Movimentacao.Add(DadosDoDia);
				}

				DadosDoDia.AddValue(DataHora, Valor);
			}

			public void Clear() { _Movimentacao.Clear(); }
			public int Count()
			{
				return _Movimentacao.Count;
			}

			/// <summary>
			/// Insertion sort into ascending order, with each date truncated to midnight.
			/// </summary>
			public DateTime[] GetDates()
			{
				List<DateTime> Datas = new List<DateTime>();
				int I;
				for (int Contador = 0; Contador <= _Movimentacao.Count - 1; Contador++)
				{
					I = 0;
					for (; I < Datas.Count; I++)
					{
						if (Datas[I] > _Movimentacao[Contador].Data)
						{
							break;
						}
					}
					if (I == Datas.Count)
						Datas.Add(new DateTime(_Movimentacao[Contador].Data.Year, _Movimentacao[Contador].Data.Month, _Movimentacao[Contador].Data.Day));
					else
					{
						Datas.Insert(I, new DateTime(_Movimentacao[Contador].Data.Year, _Movimentacao[Contador].Data.Month, _Movimentacao[Contador].Data.Day));
					}
				}
				return Datas.ToArray();
			}

			/// <summary>
			/// Returns 24 slots filled by hour index from the matching day; with no match, every
			/// slot keeps its default s_Valor.
			/// </summary>
			public clDadosMovimentacao.s_Valor[] GetValues(DateTime Data)
			{
				clDadosMovimentacao.s_Valor[] ValoresRetorno = new clDadosMovimentacao.s_Valor[24];

				for (int Contador = 0; Contador < _Movimentacao.Count; Contador++)
					if (_Movimentacao[Contador].Data.Year == Data.Year &&
						_Movimentacao[Contador].Data.Month == Data.Month &&
						_Movimentacao[Contador].Data.Day == Data.Day)
					{
						for (int ContadorHora = 0; ContadorHora < 24; ContadorHora++)
							ValoresRetorno[ContadorHora] = _Movimentacao[Contador].GetValor(ContadorHora);
					}

				return ValoresRetorno;
			}

			/// <summary>
			/// Clears the destination, then re-adds only slots marked Adicionado using their stored
			/// timestamps. A null destination is returned unchanged.
			/// </summary>
			public cli_Data CopyTo(cli_Data Destino)
			{
				clDadosMovimentacao.s_Valor Valor;
				if (Destino != null)
				{
					Destino.Clear();
					for (int ContadorMovimentacao = 0; ContadorMovimentacao < _Movimentacao.Count; ContadorMovimentacao++)
					{
						for (int ContadorPontos = 0; ContadorPontos < 24; ContadorPontos++)
						{
							Valor = _Movimentacao[ContadorMovimentacao].GetValor(ContadorPontos);
							if (Valor.Adicionado)
								Destino.AddMovimento(Valor.DataHora, Valor.Valor);
						}
					}
				}
				return Destino;
			}

			public void Dispose()
			{
				_Movimentacao.Clear();
			}
		}
	}
}

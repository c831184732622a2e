/*
 * Averages the values one graph delivers between Iniciar and Parar. Iniciar clears old values and
 * subscribes to the ValoresMedia event of the first reading entry plotted on that graph. Parar
 * unsubscribes, averages what was collected and raises MediaEfetuada. Executar and Verificar
 * ignore time, so only Iniciar and Parar drive this script.
 */
using System.Collections.Generic;
using SELLENO.Classes_Gerais;
using SELLENO.Comunicacao;
using SELLENO.Comunicacao.Leitura;

namespace SELLENO.Scripts
{
    internal class scptMediaValorGrafico : ScriptBase, iIniciarParar
    {
        public delegate void MediaHandler(scptMediaValorGrafico sender, float Valor);
        public event MediaHandler MediaEfetuada;

        public delegate void InserirValorHandler(float Valor);

        private List<float> _Valores;

        private int _Grafico;

        public scptMediaValorGrafico(int Grafico)
            : base()
        {
            _VidaScript = e_VidaScript.Infinita;
            _Valores = new List<float>();
            _Grafico = Grafico;
        }

        private void InvokeMediaEfetuada(float Valor)
        {
            // Exceptions thrown by subscribers are swallowed, so Parar completes even when a
            // handler fails.
            try
            {
                if (MediaEfetuada != null)
                {
                    MediaEfetuada(this, Valor);
                }
            }
            catch { }
        }

        private void Adicionando(float Valor)
        {
            _Valores.Add(Valor);
        }

        public override bool Executar(ulong Tempo)
        {
            return true;
        }

        protected override bool Verificar(ulong Tempo)
        {
            return false;
        }

        public void Iniciar()
        {
            Colecao Colecao;

            _Valores.Clear();
            Colecao = this._ColecaoScript.ColecaoLeitura();
            if (Colecao != null)
            {
                for (int i = 0; i < Colecao.Count; i++)
                {
                    // Only the first matching entry is subscribed, and Parar finds it the same way
                    // to unsubscribe.
                    if (Colecao[i].DadosPlotagem.Grafico == _Grafico)
                    {
                        ((Aquisicao)Colecao[i]).ValoresMedia += new InserirValorHandler(Adicionando);
                        break;
                    }
                }
            }
        }

        public void Parar()
        {
            Colecao Colecao;
            double Media;

            Colecao = _ColecaoScript.ColecaoLeitura();
            if (Colecao != null)
            {
                for (int i = 0; i < Colecao.Count; i++)
                {
                    if (Colecao[i].DadosPlotagem.Grafico == _Grafico)
                    {
                        ((Aquisicao)Colecao[i]).ValoresMedia -= Adicionando;
                        break;
                    }
                }
            }
            // Arithmetic mean in double; with no values the event still fires with 0. Example: 2,
            // 4 and 9 give 15 / 3 = 5.
            Media = 0;
            if (_Valores.Count > 0)
            {
                for (int i = 0; i < _Valores.Count; i++)
                {
                    Media += _Valores[i];
                }
                Media /= _Valores.Count;
            }
            InvokeMediaEfetuada((float)Media);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Clearing the event drops every subscriber, so nothing is notified after disposal.
            MediaEfetuada = null;
        }
    }
}

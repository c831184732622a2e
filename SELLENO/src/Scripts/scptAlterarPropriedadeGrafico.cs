/*
 * Script that asks its script collection to change one property of one graph to a stored value. It
 * is instantaneous and its check always passes, so the change happens on the first Executar call.
 */
using SELLENO.Classes_Gerais;
using SELLENO.Comunicacao;
using SELLENO.Comunicacao.Leitura;

namespace SELLENO.Scripts
{
    internal class scptAlterarPropriedadeGrafico : ScriptBase
    {
        private int _Grafico;
        private string _Propriedade;
        private object _Valor;

        public scptAlterarPropriedadeGrafico(int Grafico, string Propriedade, object Valor)
            : base()
        {
            this._VidaScript = e_VidaScript.Instantanea;
            this._TipoScript = e_TipoScript.AlterarPropriedadeGrafico;
            this._Grafico = Grafico;
            this._Propriedade = Propriedade;
            this._Valor = Valor;
        }

        public override bool Executar(ulong Tempo)
        {
            if (Verificar(Tempo))
            {
                // Without a collection nothing is changed, yet Executar still returns true.
                if (this._ColecaoScript != null)
                {
                    this._ColecaoScript.AlterarPropriedadeGrafico(this._Grafico, this._Propriedade, this._Valor);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        protected override bool Verificar(ulong Tempo)
        {
            return true;
        }
    }
}

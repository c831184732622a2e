/*
 * Script that calls a stored delegate with the arguments given at construction once the run time
 * reaches the script's start time. The arguments are copied into a list, so later changes to the
 * caller's array do not reach the call, and the delegate's result of type T is discarded.
 */
using System.Collections.Generic;
using SELLENO.Classes_Gerais;
using SELLENO.Comunicacao;
using SELLENO.Comunicacao.Leitura;

namespace SELLENO.Scripts
{
    internal class scptExecutarMetodo<T> : ScriptBase
    {
        public delegate T d_MetodoExecutar(params object[] Parametros);

        private d_MetodoExecutar _MetodoExecutar;

        private List<object> _Parametros;

        public scptExecutarMetodo(d_MetodoExecutar Metodo, params object[] Parametros)
            : base()
        {
            this.TipoScript = e_TipoScript.ExecutarMetodo;
            this._MetodoExecutar = Metodo;
            this._Parametros = new List<object>();
            for (int i = 0; i < Parametros.Length; i++)
            {
                this._Parametros.Add(Parametros[i]);
            }
            this.VidaScript = e_VidaScript.Instantanea;
            this.Manual = false;
        }

        public override bool Executar(ulong Tempo)
        {
            if (Verificar(Tempo))
            {
                try
                {
                    if (this._MetodoExecutar != null)
                    {
                        // Exceptions from the delegate are swallowed, and Executar reports true
                        // whether the call succeeded, failed or no delegate was set.
                        this._MetodoExecutar(_Parametros.ToArray());
                    }
                }
                catch { }

                return true;
            }
            else
            {
                return false;
            }
        }

        protected override bool Verificar(ulong Tempo)
        {
            // Returns false until Tempo reaches _TempoInicial, and in that case Executar runs
            // nothing and returns false.
            return Tempo >= this._TempoInicial;
        }
    }
}

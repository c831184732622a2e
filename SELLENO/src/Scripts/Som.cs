/*
 * Defines a script that, when executed, asks its owning script collection to start or stop a given
 * sound. Verificar always returns true, so Executar always returns true.
 */
namespace SELLENO.Scripts {
    using System;

    using SELLENO.Controles.Cronometro;

    internal class Som : ScriptBase {
        private bool _Iniciar;
        private DadosCronometro.e_Som _Som;

        public Som(DadosCronometro.e_Som Som, bool Iniciar) {
            // Marks the script as instantaneous, acting once on execution.
            this._VidaScript = e_VidaScript.Instantanea;
            this._TipoScript = e_TipoScript.Som;
            this._Som = Som;
            this._Iniciar = Iniciar;
        }

        public override bool Executar(UInt64 Tempo) {
            if (this.Verificar(Tempo)) {
                // Without an owning collection no sound call is made, yet Executar still reports
                // success.
                if (this._ColecaoScript != null) {
                    this._ColecaoScript.Som(this._Som,this._Iniciar);
                }
                return true;
            }

            return false;
        }

        protected override bool Verificar(UInt64 Tempo) {
            return true;
        }
    }
}

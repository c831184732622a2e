/*
 * Reading for a calibration control. When a Calibrar control is attached, it reads and filters the
 * channel and shows the first filtered value, or 0 when there is none, as the pointer value.
 */
namespace SELLENO.Comunicacao.Leitura
{
    class Calibracao : Base
    {
        private Controles.Calibracao.Calibrar _Controle = null;

        public Calibracao(DadosComunicacao.LerValoresCanalHandler LerValores, int Canal)
            : base(LerValores, Canal)
        { 
        }

        public Controles.Calibracao.Calibrar Controle
        {
            get { return _Controle; }
            set { _Controle = value; }
        }

        protected override void AdicionarFiltro()
        {
            base.AdicionarFiltro();
            // Filtering is enabled whenever a filter other than Nenhum is selected.
            _Filtrar = _Filtro != e_Filtro.Nenhum;
        }

        public override void Ler()
        {
            // Without an attached control, nothing is read.
            if (_Controle != null)
            {
                Lendo();

                Filtrar(ref Valores);

                float Valor = 0;

                if (Valores.Length > 0)
                    Valor = (float)Valores[0];

                _Controle.ValorPonteiro = Valor;
            }
        }
    }
}

using System;

namespace SELLENO.Scripts
{
    /// <summary>
    /// Contador da aquisição automática: enquanto iniciado, dispara quando o relógio passa pelo
    /// próximo horário da contagem escolhida (a cada 24 h, 12 h, 6 h ou minuto), contado a partir
    /// da hora de referência.
    /// </summary>
    class scptContadorTempo : ScriptBase
    {
        /// <summary>
        /// Intervalos da contagem, na ordem da lista da configuração da aquisição automática
        /// </summary>
        public enum e_TipoContagem
        {
            Horas_24,
            Doze_em_Doze,
            Seis_em_Seis,
            Minuto_a_Minuto
        }

        private e_TipoContagem _TipoContagem;
        private int _HoraReferencia;
        private int _MinutoReferencia;
        private bool _Contando;
        private DateTime _ProximoHorario;

        /// <summary>
        /// Construtor: contagem de 24 h a partir de 00:00, parado
        /// </summary>
        public scptContadorTempo()
        {
            _TipoScript = e_TipoScript.ContadorTempo;
            _VidaScript = e_VidaScript.Infinita;
            _TipoContagem = e_TipoContagem.Horas_24;
            _Contando = false;
            Reset();
        }

        public e_TipoContagem TipoContagem
        {
            get
            {
                return _TipoContagem;
            }
            set
            {
                _TipoContagem = value;
                Reset();
            }
        }

        /// <summary>
        /// Hora do dia a partir da qual os horários da contagem são contados
        /// </summary>
        public void SetHoraReferencia(int hora, int minuto)
        {
            _HoraReferencia = hora;
            _MinutoReferencia = minuto;
            Reset();
        }

        /// <summary>
        /// Recomeça a contagem a partir de agora: o próximo disparo é o próximo horário da contagem.
        /// </summary>
        public void Reset()
        {
            _ProximoHorario = ProximoHorario(DateTime.Now);
        }

        public void Start()
        {
            _Contando = true;
        }

        public void Stop()
        {
            _Contando = false;
        }

        public override bool Executar(ulong Tempo)
        {
            if (_Contando && Verificar(Tempo))
            {
                Reset();
                InvokeExecutado();
                _ColecaoScript.InvokeContadorTempo(this);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Verdadeiro quando o relógio chegou ao horário da contagem; Tempo (da aquisição) não conta.
        /// </summary>
        protected override bool Verificar(ulong Tempo)
        {
            return DateTime.Now >= _ProximoHorario;
        }

        /// <summary>
        /// Primeiro horário da contagem depois de Agora. Os intervalos dividem o dia, então os
        /// horários se repetem todo dia a partir da hora de referência.
        /// </summary>
        private DateTime ProximoHorario(DateTime Agora)
        {
            TimeSpan lIntervalo;
            switch (_TipoContagem)
            {
                case e_TipoContagem.Doze_em_Doze:
                    lIntervalo = TimeSpan.FromHours(12);
                    break;
                case e_TipoContagem.Seis_em_Seis:
                    lIntervalo = TimeSpan.FromHours(6);
                    break;
                case e_TipoContagem.Minuto_a_Minuto:
                    lIntervalo = TimeSpan.FromMinutes(1);
                    break;
                default:
                    lIntervalo = TimeSpan.FromHours(24);
                    break;
            }

            DateTime lReferencia = Agora.Date.AddHours(_HoraReferencia).AddMinutes(_MinutoReferencia);
            if (lReferencia > Agora)
            {
                lReferencia = lReferencia.AddDays(-1);
            }

            long lIntervalos = (Agora - lReferencia).Ticks / lIntervalo.Ticks + 1;
            return lReferencia.AddTicks(lIntervalos * lIntervalo.Ticks);
        }
    }
}

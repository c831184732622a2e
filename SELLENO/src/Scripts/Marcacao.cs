using System.Windows.Forms;
using SELLENO.Classes_Gerais;

namespace SELLENO.Scripts
{
    /// <summary>
    /// Classe de Script para inicar gravacao
    /// </summary>
    class Marcacao : ScriptBase
    {
        //gráficos em que salvo a marcação
        private int[] _Graficos;
        //tecla que inicia o script
        private Teclas _Tecla;
        //marcação, caso ela não seja nula, antes de escrever na tabela,
        private SELLENO.Marcacoes.Marcacao _Marcacao;
        //teclas de atalho
        private SELLENO.Formularios.Marcacao.Marcacao.Teclas _TeclasAtalho;
        //flag para salvar marcação
        private bool _Marcar;
        //flag para saber se a marcacao é pre definida
        private bool _MarcacaoPreDefinida;
        //flag que diz se é pra este script usar o tempo corrente, ou o tempo inicial
        public bool UsarTempoCorrente;
        //flag que indica se é pra testar se está gravando
        private bool _VerificarGravando;

        /// <summary>
        /// The default channel list holds -1, which the other constructors replace with their own
        /// list.
        /// </summary>
        public Marcacao() : this(new int[]{-1})
        {
            this.UsarTempoCorrente = false;
        }

        public Marcacao(int[] Graficos)
        {
            _TipoScript = e_TipoScript.IniciarGravacao;
            _Graficos = Graficos;
            _Tecla = null;
            _Marcar = false;
            _Marcacao = null;
            _TeclasAtalho = UsoGeral.CarregarDrogas();
            _MarcacaoPreDefinida = false;
            _VerificarGravando = true;
        }

        /// <summary>
        /// Chaining to the default constructor loads the shortcut list and sets the base flags
        /// before the fields below override them.
        /// </summary>
        public Marcacao(int[] Graficos, SELLENO.Marcacoes.Marcacao Marcacao, e_VidaScript VidaScript)
            : this()
        {
            _Graficos = Graficos;
            _Marcacao = Marcacao;
            _VidaScript = VidaScript;
            _MarcacaoPreDefinida = true;
        }

        public Marcacao(int[] Graficos, SELLENO.Marcacoes.Marcacao Marcacao, Teclas Tecla, e_VidaScript Vida)
            : this()
        {
            _Manual = true;
            _VidaScript = Vida;
            _Tecla = Tecla;
            _Graficos = Graficos;
            _Marcacao = Marcacao;
            // With no preset mark, pressing the hotkey opens the mark dialog each time.
            _MarcacaoPreDefinida = _Marcacao == null ? false : true;
        }

        public Marcacao(int[] Graficos, SELLENO.Marcacoes.Marcacao Marcacao, Teclas Tecla, e_VidaScript Vida, bool AguardarNumeroCanal)
            : this(Graficos, Marcacao, Tecla, Vida)
        {
            _AguardarNumeroCanal = AguardarNumeroCanal;
        }

        /// <summary>
        /// Seta/Retorna flag que indica se é pra testar se está gravando
        /// </summary>
        public bool VerificarGravando
        {
            get
            {
                return _VerificarGravando;
            }
            set
            {
                _VerificarGravando = value;
            }
        }

        /// <summary>
        /// Seta a marcação a ser salva, neste script
        /// </summary>
        public SELLENO.Marcacoes.Marcacao Marca
        {
            set
            {
                _Marcacao = value;
            }
        }

        //override do metodo base
        /// <summary>
        /// Executa
        /// </summary>
        /// <param name="Tempo"></param>
        /// <returns></returns>
        public override bool Executar(ulong Tempo)
        {
            if (Verificar(Tempo) || _Marcar)
            {
                // When current time is used, the mark's time becomes the run time instead of the
                // time the key was pressed.
                if (UsarTempoCorrente) _Marcacao.Tempo = (float)Tempo;
                
                if (_ColecaoScript != null)
                    _ColecaoScript.Marcando(_Graficos, _Marcacao);

                _Marcar = false;
                // A mark chosen through the dialog is cleared after writing, so the next key press
                // asks again; a preset mark is reused.
                if (!_MarcacaoPreDefinida) _Marcacao = null;

                return true;
            }

            return false;
        }


        //override do metodo base
        /// <summary>
        /// Verifica
        /// </summary>
        /// <param name="Tempo"></param>
        /// <returns></returns>
        protected override bool Verificar(ulong Tempo)
        {
            //se está mostrando a mensagem de aguardando canal
            if (_MostrandoMensagem)
            {
                // Counts calls, not real time: the channel prompt is cleared after c_TempoMensagem
                // runs of Verificar.
                _TempoMensagemDecorrido++;

                //se o tempo chegou no fim
                if (_TempoMensagemDecorrido == c_TempoMensagem)
                {
                    _MostrandoMensagem = false;
                    _TempoMensagemDecorrido = 0;
                    _ColecaoScript.MostrarMensagem("");
                }
            }

            // Manual scripts never fire on time; they fire only through _Marcar, set by a key
            // press.
            if ((Tempo >= _TempoInicial) && !_Manual) return true;
            

            return false;
        }

        public override void TeclaPressionada(System.Windows.Forms.KeyEventArgs Teclas, ulong Tempo)
        {
            // tratamento para a tecla de atalho para nova marcação
            if ((_Tecla != null) && (Teclas.Alt == _Tecla.Alt) && (Teclas.Control == _Tecla.Control) && (Teclas.Shift == _Tecla.Shift) && (Teclas.KeyCode == _Tecla.Tecla))
            {
                if (!_AguardarNumeroCanal)
                {
                    // When checking is on, the key is ignored unless a channel in _Graficos is
                    // recording.
                    if (!_ColecaoScript.CondicaoScripts.CanalGravando(_Graficos) && _VerificarGravando) return;
                    // Adds a random offset below 99 time units to the press time; this value
                    // becomes the mark time for marks chosen in the dialog.
                    _TempoPressionadaTecla = Tempo + (ulong)(99d * UsoGeral.NumeroAleatorio());

                    //se a marcação é nula, significa q deve abir a tela de escolher marcação com sua tecla de atalho
                    if (_Marcacao == null)
                        if (!AbriarTelaMarcacao(Tempo)) return;

                    _Marcar = true;
                }
                else
                {
                    if (!_MostrandoMensagem)
                    {
                        // In channel-wait mode a "Wash" mark is prepared now; its channel is
                        // filled in when a channel key arrives.
                        _Marcacao = new SELLENO.Marcacoes.Marcacao((float)Tempo, "Wash", -1);
                        _Marcacao.Sistema = false;
                        _MostrandoMensagem = true;
                        _TempoMensagemDecorrido = 0;
                        _ColecaoScript.MostrarMensagem(SELLENO.Idiomas.Idiomas.RetornaMensagem("pressionenumerocanal", typeof(SELLENO.Idiomas.Scripts.Mensagens)));
                    }
                    
                }
            }
            //verificando as teclas de numero dos canais, se o pressionamento for de numero de canal, este script deve ser executado
            else if ((Teclas.KeyCode == Keys.D1) || (Teclas.KeyCode == Keys.D2) || (Teclas.KeyCode == Keys.D3) ||
                (Teclas.KeyCode == Keys.D4) || (Teclas.KeyCode == Keys.D5) || (Teclas.KeyCode == Keys.D6) ||
                (Teclas.KeyCode == Keys.D7) || (Teclas.KeyCode == Keys.D8) || (Teclas.KeyCode == Keys.T))
            {
                // Number keys count only while this script is waiting for a channel and the prompt
                // is still shown.
                if (!_MostrandoMensagem || !_AguardarNumeroCanal) return;
                
                _Graficos = new int[]{UsoGeral.RetornarNumeroCanalDaTecla(Teclas.KeyCode)};

                if (!_ColecaoScript.CondicaoScripts.CanalGravando(_Graficos)) return;

                // The single chosen channel is copied onto the mark so the mark records it.
                _Marcacao.Canal = _Graficos[_Graficos.Length - 1];

                _Marcar = true;

                _MostrandoMensagem = false;
                _TempoMensagemDecorrido = 0;
                _ColecaoScript.MostrarMensagem("");
            }
            
        }

       
        /// <summary>
        /// Abri tela de escolher marcaçao e a tecla de atalho
        /// </summary>
        /// <param name="Tempo"></param>
        /// <returns></returns>
        public bool AbriarTelaMarcacao(ulong Tempo)
        {
            bool Marcar = false;
            SELLENO.Formularios.Marcacao.Marcacao Marcacao = new SELLENO.Formularios.Marcacao.Marcacao(_TeclasAtalho, Tempo);

            if (Marcacao.ShowDialog() == DialogResult.OK)
            {
                //procurando na lista de teclas de atalho, para saber se é uma droga ou se é outra marca
                bool AddDroga = false;
                string Texto = Marcacao.Texto;
                // A text matching a shortcut entry is stored as that entry's TextoReal and flagged
                // as a drug; any other text is stored as typed.
                for (int i = 0; i < _TeclasAtalho.Count; i++)
                {
                    if (Marcacao.Texto == _TeclasAtalho[i].EventoDroga)
                    {
                        AddDroga = true;
                        Texto = _TeclasAtalho[i].TextoReal;
                        break;
                    }
                }

                _Marcacao = new SELLENO.Marcacoes.Marcacao((float)_TempoPressionadaTecla, Texto, -1);
                _Marcacao.Droga = AddDroga;

                this.UsarTempoCorrente = Marcacao.UsarTempoCorrente;

                Marcar = true;
            }

            // The dialog is disposed whether it was confirmed or cancelled.
            Marcacao.Dispose();
            Marcacao = null;

            return Marcar;
        }
    }
}

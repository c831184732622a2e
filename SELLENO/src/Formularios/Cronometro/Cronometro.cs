/*
 * A tool window that connects a ControleCronometro to a SELLENO.Scripts.Cronometro timer: starting
 * and stopping in the control drive the timer, and the timer's Tick drives the display. Values
 * crossing between them are multiplied or divided by 1000, since the control's time is scaled down
 * by 1000 against the timer's TempoFinal. If the timer is already waiting or running when the form
 * is built, the display is synced to it and the start button is disabled.
 */
using System;
using System.Windows.Forms;

namespace SELLENO.Formularios.Cronometro
{
    /// <summary>
    /// Always-on-top tool window that shows and drives an SELLENO.Scripts.Cronometro; that instance
    /// may already be running when this form opens.
    /// </summary>
    internal class Cronometro : Form
    {
        /// <summary>
        /// Classe de scripts que será disparado o som quando o cronometro estourar o tempo
        /// </summary>
        private SELLENO.Scripts.ColecaoScripts _ColecaoScripts;
        /// <summary>
        /// Classe de cronmetro que irá controlar o cronometro
        /// </summary>
        private SELLENO.Scripts.Cronometro _Cronometro;

        /// <summary>
        /// Exposes the control's settings, including the Som used when the timer is stopped.
        /// </summary>
        public SELLENO.Controles.Cronometro.DadosCronometro DadosCronometro
        {
            get { return controleCronometro1.DadosCronometro; }
        }
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="Cronometro">Classe de cronmetro que irá controlar o cronometro</param>
        /// <param name="ColecaoScripts">Classe de scripts que será disparado o som quando o cronometro estourar o tempo</param>
        public Cronometro(SELLENO.Scripts.Cronometro Cronometro, SELLENO.Scripts.ColecaoScripts ColecaoScripts)
        {
            InitializeComponent();
            _Cronometro = Cronometro;
            _ColecaoScripts = ColecaoScripts;
            if (_Cronometro != null)
            {
                // Subscribed only when a timer is supplied; with null, starting or stopping in the
                // control does nothing.
                _Cronometro.Finalizou += new SELLENO.Scripts.Cronometro.FinalizouHandler(_Cronometro_Finalizou);
                _Cronometro.Tick += new SELLENO.Scripts.Cronometro.TickHandler(_Cronometro_Tick);
                if (_Cronometro.Aguardando || _Cronometro.Rodando)
                {
                    // Example: a timer whose TempoFinal is 90000 shows 90, then is offset by the
                    // time already elapsed.
                    controleCronometro1.SetarValorTempoTotal(_Cronometro.TempoFinal / 1000);
                    controleCronometro1.AjustaDefasagemTempo(_Cronometro.TempoDecorrido);
                    controleCronometro1.AtivarBotaoInciar = false;
                }
            }
        }

        private delegate void AtualizarCronometroHandler(ulong Tempo);
        /// <summary>
        /// Control.Invoke runs the update on the form's thread and waits for it, so Tick may be
        /// raised from any thread. Exceptions, such as those after the form is disposed, are
        /// swallowed.
        /// </summary>
        private void InvokeAtualizarCronometro(ulong Tempo)
        {
            try
            {
                AtualizarCronometroHandler Call = new AtualizarCronometroHandler(AtualizandoCronometro);
                Object[] o = new Object[1];
                o[0] = Tempo;
                this.Invoke(Call, o);
            }
            catch
            {
            }
        }
        private void AtualizandoCronometro(ulong Tempo)
        {
            try
            {
                controleCronometro1.Atualizar(Tempo);
            }
            catch
            {

            }

        }
        private void _Cronometro_Tick(ulong Tempo)
        {
            InvokeAtualizarCronometro(Tempo);
        }
        /// <summary>
        /// Cronmetro finalizou
        /// </summary>
        private void _Cronometro_Finalizou()
        {
        }
        /// <summary>
        /// Iniciou o cronometro
        /// </summary>
        private void controleCronometro1_onIniciou(ulong Tempo)
        {
            try
            {
                if (_Cronometro != null)
                {
                    // The control's value is scaled by 1000 for the timer; for example, 30 becomes
                    // 30000.
                    _Cronometro.TempoFinal = Tempo * 1000;
                    _Cronometro.Iniciar();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Parou o cronometro antes de acabar o tempo
        /// </summary>
        private void controleCronometro1_onCronometroParou()
        {
            try
            {
                if (_Cronometro != null)
                {
                    // The timer is stopped and reset before a Som script, using the sound chosen
                    // in DadosCronometro, is added to the shared collection.
                    _Cronometro.Parar();
                    _Cronometro.Resetar();
                    _ColecaoScripts.Add(new SELLENO.Scripts.Som(controleCronometro1.DadosCronometro.Som, false));
                }

            }
            catch
            {

            }
        }
        /// <summary>
        /// Liberar cache
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private SELLENO.Controles.Cronometro.ControleCronometro controleCronometro1;

        /// <summary>
        /// Desenhar o formulário
        /// </summary>
        private void InitializeComponent()
        {
            SELLENO.Controles.Cronometro.DadosCronometro dadosCronometro1 = new SELLENO.Controles.Cronometro.DadosCronometro();
            this.controleCronometro1 = new SELLENO.Controles.Cronometro.ControleCronometro();
            this.SuspendLayout();
            // 
            // controleCronometro1
            // 
            dadosCronometro1.Crescente = true;
            dadosCronometro1.Som = SELLENO.Controles.Cronometro.DadosCronometro.e_Som.SemSom;
            this.controleCronometro1.DadosCronometro = dadosCronometro1;
            this.controleCronometro1.Location = new System.Drawing.Point(12, 12);
            this.controleCronometro1.Name = "controleCronometro1";
            this.controleCronometro1.Size = new System.Drawing.Size(154, 80);
            this.controleCronometro1.TabIndex = 0;
            this.controleCronometro1.Tempo = 0;
            this.controleCronometro1.onIniciou += new SELLENO.Controles.Cronometro.ControleCronometro.IniciouHandler(this.controleCronometro1_onIniciou);
            this.controleCronometro1.onCronometroParou += new SELLENO.Controles.Cronometro.ControleCronometro.CronometroParouHandler(this.controleCronometro1_onCronometroParou);
            // 
            // Cronometro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(178, 106);
            this.Controls.Add(this.controleCronometro1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "Cronometro";
            this.ShowIcon = false;
            this.Text = "Cronômetro";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}

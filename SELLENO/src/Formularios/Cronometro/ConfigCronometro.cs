using System;
using System.Windows.Forms;
using SELLENO.Controles.Cronometro;

namespace SELLENO.Formularios.Cronometro
{
    /// <summary>
    /// Opções do cronômetro: contagem crescente ou decrescente e o som do alarme.
    /// </summary>
    internal partial class ConfigCronometro : Form
    {
        private DadosCronometro _DadosCronometro;

        /// <param name="Crescente">Contagem atual: crescente ou decrescente.</param>
        /// <param name="Som">Som atual do alarme.</param>
        public ConfigCronometro(bool Crescente, DadosCronometro.e_Som Som)
        {
            InitializeComponent();
            _DadosCronometro = new DadosCronometro(Crescente, Som);

            rbCrescente.Checked = Crescente;
            rbDecrescente.Checked = !Crescente;
            rbBeep.Checked = Som == DadosCronometro.e_Som.Beep;
            rbCaixa.Checked = Som == DadosCronometro.e_Som.Caixa;
            rbSemSom.Checked = Som == DadosCronometro.e_Som.SemSom;
        }

        /// <summary>
        /// Opções escolhidas; sem OK ficam as recebidas na abertura.
        /// </summary>
        public DadosCronometro DadosCronometro
        {
            get { return _DadosCronometro; }
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            _DadosCronometro.Crescente = rbCrescente.Checked;
            if (rbBeep.Checked)
            {
                _DadosCronometro.Som = DadosCronometro.e_Som.Beep;
            }
            else if (rbCaixa.Checked)
            {
                _DadosCronometro.Som = DadosCronometro.e_Som.Caixa;
            }
            else
            {
                _DadosCronometro.Som = DadosCronometro.e_Som.SemSom;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}

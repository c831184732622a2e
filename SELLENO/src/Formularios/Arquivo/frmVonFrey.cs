using System.Windows.Forms;

namespace SELLENO.Formularios.Arquivo
{
    /// <summary>
    /// Formulário que pede a força mínima e o tempo usados para achar os picos de Von Frey
    /// </summary>
    internal partial class frmVonFrey : Form
    {
        public frmVonFrey()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Força a partir da qual o sinal conta como pico
        /// </summary>
        public float Forca
        {
            get { return (float)this.nudForca.Value; }
            set { this.nudForca.Value = (decimal)value; }
        }

        /// <summary>
        /// Tempo, em ms, dentro do qual dois picos da mesma marcação contam como uma leitura
        /// </summary>
        public float Tempo
        {
            get { return (float)this.nudTempo.Value; }
            set { this.nudTempo.Value = (decimal)value; }
        }
    }
}

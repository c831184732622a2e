using System;
using System.Windows.Forms;

namespace SELLENO.Formularios.Calibracao
{
    /// <summary>
    /// Segundo passo da calibração de um canal: com o zero já tomado, mostra a leitura atual e
    /// pede o valor de referência (peso ou pressão) aplicado ao sensor; o fator de ganho é esse
    /// valor dividido pela diferença entre a leitura e o zero.
    /// </summary>
    internal partial class Ganho : Form
    {
        /// <summary>
        /// Recebe cada nova leitura do canal e a leitura tomada como zero, ambas em volts.
        /// </summary>
        public delegate void AtualizarValorHandler(float ValorPonteiro, float ValorZero);

        private delegate void EscreverLeituraHandler();

        private readonly object _Trava = new object();
        private float _Valor;
        private float _ValorZero;
        private float _FatorGanho;
        private float _PesoUtilizado;

        /// <param name="Unidade">Unidade do valor de referência, mostrada ao lado do campo.</param>
        public Ganho(string Unidade)
        {
            InitializeComponent();
            lUnidade.Text = Unidade;
        }

        /// <summary>
        /// Unidades do valor de referência por volt.
        /// </summary>
        public float FatorGanho
        {
            get { return _FatorGanho; }
        }

        /// <summary>
        /// Valor de referência aplicado ao sensor.
        /// </summary>
        public float PesoUtilizado
        {
            get { return _PesoUtilizado; }
        }

        /// <summary>
        /// Guarda a leitura e o zero. Pode ser chamada pela linha de leitura; a tela é escrita na
        /// linha da interface.
        /// </summary>
        public void AtualizarValor(float Valor, float ValorZero)
        {
            lock (_Trava)
            {
                _Valor = Valor;
                _ValorZero = ValorZero;
            }
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new EscreverLeituraHandler(EscreverLeitura));
                }
                else
                {
                    EscreverLeitura();
                }
            }
            catch
            {
                // A tela pode já estar fechada quando chega a última leitura.
            }
        }

        private void EscreverLeitura()
        {
            lock (_Trava)
            {
                lLeitura.Text = _Valor.ToString("0.0000") + " V";
                lZero.Text = _ValorZero.ToString("0.0000") + " V";
            }
        }

        /// <summary>
        /// Calcula o fator de ganho com a última leitura. Uma leitura igual ao zero não dá fator,
        /// e a tela continua aberta.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            float lDiferenca;
            lock (_Trava)
            {
                lDiferenca = _Valor - _ValorZero;
            }
            if (lDiferenca == 0)
            {
                MessageBox.Show("A leitura ainda é igual ao zero. Aplique a referência ao sensor e tente de novo.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            _PesoUtilizado = (float)nudReferencia.Value;
            _FatorGanho = _PesoUtilizado / lDiferenca;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}

using System;
using System.Windows.Forms;

namespace SELLENO.Formularios.Ferramentas.Configuracoes
{
    /// <summary>
    /// Janela de depuração da detecção de interfaces: recebe, linha a linha, o texto de debug da
    /// biblioteca de interfaces e lista as interfaces conhecidas.
    /// </summary>
    internal partial class frmDebugConfiguracoes : Form
    {
        private delegate void EscreverHandler(string Texto);

        private global::Interfaces.Interfaces.TextoHandler _EscreverDebug;
        private global::Interfaces.ClasseGeralTesteInterfaces _ClasseGeralInterfaces;

        public frmDebugConfiguracoes()
        {
            InitializeComponent();
            _EscreverDebug = new global::Interfaces.Interfaces.TextoHandler(Escrever);
        }

        /// <summary>
        /// Acrescenta uma linha ao texto de debug; pode ser chamado de qualquer linha de execução.
        /// </summary>
        public global::Interfaces.Interfaces.TextoHandler EscreverDebug
        {
            get { return _EscreverDebug; }
        }

        /// <summary>
        /// Classe que detecta as interfaces, usada para listar as interfaces conhecidas.
        /// </summary>
        public global::Interfaces.ClasseGeralTesteInterfaces ClasseGeralInterfaces
        {
            set { _ClasseGeralInterfaces = value; }
        }

        private void Escrever(string Texto)
        {
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new EscreverHandler(Escrever), Texto);
                    return;
                }
                tDebug.AppendText(DateTime.Now.ToString("HH:mm:ss.fff") + "  " + Texto + "\r\n");
            }
            catch
            {
                // O texto que chega depois de a janela fechar é descartado.
            }
        }

        /// <summary>
        /// Escreve no debug porta, tipo, modelo, número de série e estado de cada interface.
        /// </summary>
        private void bInterfaces_Click(object sender, EventArgs e)
        {
            if (_ClasseGeralInterfaces == null)
            {
                return;
            }
            // A lista é a mesma que a classe trava enquanto a atualiza.
            lock (_ClasseGeralInterfaces.Interfaces)
            {
                Escrever("Interfaces: " + _ClasseGeralInterfaces.Interfaces.Count);
                foreach (global::Interfaces.DadosInterface lInterface in _ClasseGeralInterfaces.Interfaces)
                {
                    Escrever(lInterface.Porta + "\t" + lInterface.Interface + "\t" + lInterface.Modelo + "\t" + lInterface.Serial + "\t" + lInterface.Estatus);
                }
            }
        }

        private void bLimpar_Click(object sender, EventArgs e)
        {
            tDebug.Clear();
        }
    }
}

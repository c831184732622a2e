using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace SELLENO.Formularios
{
    /// <summary>
    /// Mostra a memória (RAM) usada pelo programa e permite memorizar um valor de referência, que
    /// a tela principal guarda e devolve na próxima abertura.
    /// </summary>
    internal partial class frmMemoria : Form
    {
        /// <summary>
        /// Memória em uso, em bytes, no momento da memorização; 0 quando nada foi memorizado.
        /// </summary>
        private Int64 _MemoriaMemorizada;

        public frmMemoria()
        {
            InitializeComponent();
            Atualizar();
        }

        /// <summary>
        /// Quantidade de RAM, em bytes, memorizada na tela de memória.
        /// </summary>
        public Int64 MemoriaMemorizada
        {
            get
            {
                return _MemoriaMemorizada;
            }
            set
            {
                _MemoriaMemorizada = value;
                Atualizar();
            }
        }

        /// <summary>
        /// Memória física (working set) usada agora pelo processo, em bytes.
        /// </summary>
        private static Int64 MemoriaEmUso()
        {
            using (Process lProcesso = Process.GetCurrentProcess())
            {
                return lProcesso.WorkingSet64;
            }
        }

        /// <summary>
        /// Escreve um valor em bytes como quilobytes, por exemplo 2048000 como "2.000 KB".
        /// </summary>
        private static string Formatar(Int64 Bytes)
        {
            return (Bytes / 1024).ToString("#,##0") + " KB";
        }

        /// <summary>
        /// Atualiza a memória em uso, a memorizada e a diferença entre as duas.
        /// </summary>
        private void Atualizar()
        {
            Int64 lEmUso = MemoriaEmUso();
            lMemoriaEmUso.Text = Formatar(lEmUso);
            if (_MemoriaMemorizada > 0)
            {
                lMemoriaMemorizada.Text = Formatar(_MemoriaMemorizada);
                lDiferenca.Text = (lEmUso >= _MemoriaMemorizada ? "+" : "-") + Formatar(Math.Abs(lEmUso - _MemoriaMemorizada));
            }
            else
            {
                lMemoriaMemorizada.Text = "-";
                lDiferenca.Text = "-";
            }
        }

        private void tAtualizar_Tick(object sender, EventArgs e)
        {
            Atualizar();
        }

        /// <summary>
        /// Memoriza a memória em uso agora.
        /// </summary>
        private void bMemorizar_Click(object sender, EventArgs e)
        {
            MemoriaMemorizada = MemoriaEmUso();
        }

        private void bFechar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

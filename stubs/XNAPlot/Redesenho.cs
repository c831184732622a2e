// Parte comum dos substitutos de controles (XNAPlot e, como arquivo ligado, Dundas): pede um novo
// desenho de um controle a partir de qualquer thread, com um só pedido pendente por vez.
using System;
using System.Windows.Forms;

namespace XNAPlot
{
    internal sealed class Redesenho
    {
        private readonly Control _Controle;
        private readonly object _Trava = new object();
        private bool _Pendente;

        public Redesenho(Control pControle)
        {
            _Controle = pControle;
        }

        /// <summary>
        /// Pede um novo desenho; de outra thread, passa pela thread da interface
        /// </summary>
        public void Pedir()
        {
            if (_Controle.IsDisposed)
            {
                return;
            }
            if (!_Controle.InvokeRequired)
            {
                _Controle.Invalidate();
                return;
            }
            lock (_Trava)
            {
                if (_Pendente)
                {
                    return;
                }
                _Pendente = true;
            }
            try
            {
                _Controle.BeginInvoke(new MethodInvoker(Executar));
            }
            catch (InvalidOperationException)
            {
                // Sem janela ou já descartado: não há o que desenhar
                lock (_Trava)
                {
                    _Pendente = false;
                }
            }
        }

        private void Executar()
        {
            lock (_Trava)
            {
                _Pendente = false;
            }
            _Controle.Invalidate();
        }
    }
}

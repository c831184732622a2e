// Substituto da biblioteca HID (USB.USBInterface): lista os dispositivos ligados que passam nos
// filtros, abre um pelo caminho, lê os relatórios de entrada numa thread própria e envia
// relatórios de saída. Os dispositivos ficam em DispositivosHID.
using System;
using System.Collections.Generic;
using System.Threading;

namespace USB
{
    public class USBInterface : IDisposable
    {
        /// <summary>
        /// Filtro de dispositivos: VID e PID em hexadecimal, fabricante e produto como texto
        /// </summary>
        public struct s_Filtro
        {
            public string VID;
            public string PID;
            public string Fabricante;
            public string Produto;
        }

        public event USBSharp.DataGeralHandler DataReceived;

        private List<s_Filtro> _Filtros = new List<s_Filtro>();
        private bool _AplicarFiltro = true;
        private DispositivoHID _Dispositivo;
        private Queue<byte[]> _Recebidos = new Queue<byte[]>();
        private Thread _Leitura;
        private bool _Lendo;

        public List<s_Filtro> Filtros
        {
            get { return _Filtros; }
        }

        public bool AplicarFiltro
        {
            set { _AplicarFiltro = value; }
        }

        public bool Conectado
        {
            get { return _Dispositivo != null; }
        }

        public System.Text.Encoding Encoding
        {
            get { return System.Text.Encoding.GetEncoding(1252); }
        }

        /// <summary>
        /// Lista os dispositivos ligados agora que passam nos filtros. Os da lista Ocupados, já
        /// tratados pelo chamador, continuam listados.
        /// </summary>
        public List<InterfaceInformation> getDeviceList(List<InterfaceInformation> Ocupados)
        {
            List<InterfaceInformation> lLista = new List<InterfaceInformation>();
            foreach (DispositivoHID lDispositivo in DispositivosHID.Ligados())
                if (!_AplicarFiltro || PassaFiltro(lDispositivo.Informacao))
                    lLista.Add(lDispositivo.Informacao.Clone());
            return lLista;
        }

        private bool PassaFiltro(InterfaceInformation Informacao)
        {
            foreach (s_Filtro lFiltro in _Filtros)
                if (string.Equals(lFiltro.VID, Informacao.VID, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(lFiltro.PID, Informacao.PID, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(lFiltro.Fabricante, Informacao.Fabricante, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(lFiltro.Produto, Informacao.Produto, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        /// <summary>
        /// Abre o dispositivo do caminho dado; falso se ele não está ligado
        /// </summary>
        public bool Connect(InterfaceInformation Informacao)
        {
            Disconnect();
            foreach (DispositivoHID lDispositivo in DispositivosHID.Ligados())
                if (lDispositivo.Informacao.Path == Informacao.Path)
                {
                    _Dispositivo = lDispositivo;
                    _Dispositivo.Abrir(this);
                    return true;
                }
            return false;
        }

        /// <summary>
        /// Inicia a thread que entrega cada relatório recebido pelo evento DataReceived
        /// </summary>
        public void startReadAsync()
        {
            if (_Dispositivo == null || _Lendo)
                return;
            _Lendo = true;
            _Leitura = new Thread(Ler);
            _Leitura.IsBackground = true;
            _Leitura.Start(_Dispositivo.Informacao.Path);
        }

        public void WriteAsync(byte[] Dados)
        {
            DispositivoHID lDispositivo = _Dispositivo;
            if (lDispositivo == null)
                throw new InvalidOperationException("Dispositivo não conectado");
            lDispositivo.Receber(Dados);
        }

        /// <summary>
        /// Recebe um relatório de entrada do dispositivo
        /// </summary>
        internal void Entregar(byte[] Relatorio)
        {
            lock (_Recebidos)
            {
                _Recebidos.Enqueue(Relatorio);
                Monitor.Pulse(_Recebidos);
            }
        }

        /// <summary>
        /// O caminho vem de startReadAsync, pois a conexão pode fechar antes de a thread começar
        /// </summary>
        private void Ler(object Caminho)
        {
            string lCaminho = (string)Caminho;
            while (_Lendo)
            {
                byte[] lRelatorio;
                lock (_Recebidos)
                {
                    while (_Lendo && _Recebidos.Count == 0)
                        Monitor.Wait(_Recebidos);
                    if (!_Lendo)
                        break;
                    lRelatorio = _Recebidos.Dequeue();
                }
                USBSharp.DataGeralHandler lTratador = DataReceived;
                if (lTratador != null)
                {
                    try
                    {
                        lTratador(this, new USBSharp.DataRecievedEventArgs(lCaminho, lRelatorio));
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Fecha o dispositivo e para a leitura; não deve ser chamado de dentro de DataReceived
        /// </summary>
        public void Disconnect()
        {
            if (_Dispositivo != null)
                _Dispositivo.Fechar(this);
            _Dispositivo = null;
            lock (_Recebidos)
            {
                _Lendo = false;
                _Recebidos.Clear();
                Monitor.PulseAll(_Recebidos);
            }
            if (_Leitura != null && _Leitura != Thread.CurrentThread)
                _Leitura.Join(1000);
            _Leitura = null;
        }

        public void Dispose()
        {
            Disconnect();
            DataReceived = null;
        }
    }
}

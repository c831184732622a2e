/*
 * Keeps a local list of interface entries in step with the list held by the Interfaces
 * manipulator, and relays its removal events. The constructor subscribes to the manipulator's
 * events and loads USB filters into a HID connection. ListarInterfaces asks a named-pipe server
 * for a listing, passes it to Processar, scans USB through ProcessarUSB and then calls
 * IniciarProcessamento. The manipulator's PortasTestadas event triggers a merge into
 * _InterfacesTestadas followed by InterfacesAtualizadas. The Usando flag lives only in the local
 * entries: it survives every merge and decides whether onPodeTestarUSB allows a USB test.
 */
using System;
using System.Collections.Generic;
using USB;
namespace Interfaces
{
    public class ClasseGeralTesteInterfaces : IDisposable
    {
        /// <summary>
        /// Holds clones of the manipulator's entries, matched by USB path or by port. The merge
        /// updates these entries in place, so references held by callers stay valid until the entry
        /// is removed.
        /// </summary>
        protected List<DadosInterface> _InterfacesTestadas;
        /// <summary>
        /// Created with the manipulator's filters in IniciarHID and passed to ProcessarUSB on every
        /// listing. It is disconnected and disposed in Dispose.
        /// </summary>
        private USBInterface _ConexaoHID;
        private Interfaces _ManipulacaoInterfaces;
        /// <summary>
        /// _Acao starts as Executando in the constructor and becomes Encerrando in Dispose. Once it
        /// is Encerrando, ListarInterfaces does nothing.
        /// </summary>
        enum e_Acao
        {
            Encerrando = 0,
            Executando = 1,
        };
        /// <summary>
        /// This class never adds to the list. Callers fill it through PortasConfiguradas,
        /// VerificarPortaExiste reads it, and Dispose empties it.
        /// </summary>
        protected List<clPortasConfiguradas> _PortasConfiguradas;
        public event ColecaoInterfaces.d_RemovendoInterface RemovendoInterface;
        public event ColecaoInterfaces.d_InterfaceRemovida InterfaceRemovida;
        public event UsoGeralHandler InterfacesAtualizadas;
        public delegate void UsoGeralHandler();
        /// <summary>
        /// The delegate is copied to a local first, so an unsubscribe between the null check and
        /// the call cannot leave a null to invoke. Remover is passed by ref, so a change made by a
        /// handler reaches the collection that raised AntesDeRemoverInterface. Handler exceptions
        /// are swallowed.
        /// </summary>
        private void InvokeRemovendoInterface(DadosInterface Interface, ref bool Remover)
        {
            try
            {
                ColecaoInterfaces.d_RemovendoInterface Aux = RemovendoInterface;
                if (Aux != null)
                {
                    Aux(Interface, ref Remover);
                }
            }
            catch { }
        }
        /// <summary>
        /// Relays ListaInterfaces.InterfaceRemovida, using the same local-copy pattern and
        /// swallowing exceptions.
        /// </summary>
        private void InvokeInterfaceRemovida(DadosInterface Interface)
        {
            try
            {
                ColecaoInterfaces.d_InterfaceRemovida Aux = InterfaceRemovida;
                if (Aux != null)
                {
                    Aux(Interface);
                }
            }
            catch { }
        }
        /// <summary>
        /// Raised once at the end of each merge in _ManipulacaoInterfaces_PortasTestadas.
        /// </summary>
        private void InvokeInterfacesAtualizadas()
        {
            try
            {
                UsoGeralHandler Aux = InterfacesAtualizadas;
                if (Aux != null)
                {
                    Aux();
                }
            }
            catch { }
        }
        private e_Acao _Acao;
        protected List<DadosInterface> _InterfacesUsadas = new List<DadosInterface>();
        /// <summary>
        /// The event subscriptions are made only when a manipulator is given. IniciarHID runs last
        /// and needs the manipulator to build the HID connection.
        /// </summary>
        public ClasseGeralTesteInterfaces(Interfaces ManipulacaoInterfaces)
        {
            _InterfacesTestadas = new List<DadosInterface>();
            _Acao = e_Acao.Executando;
            _ManipulacaoInterfaces = ManipulacaoInterfaces;
            if (_ManipulacaoInterfaces != null)
            {
                _ManipulacaoInterfaces.PortasTestadas += new Interfaces.PortasTestadasHandler(_ManipulacaoInterfaces_PortasTestadas);
                _ManipulacaoInterfaces.ListaInterfaces.AntesDeRemoverInterface += new ColecaoInterfaces.d_RemovendoInterface(InvokeRemovendoInterface);
                _ManipulacaoInterfaces.ListaInterfaces.InterfaceRemovida += new ColecaoInterfaces.d_InterfaceRemovida(InvokeInterfaceRemovida);
                _ManipulacaoInterfaces.PortaExiste += new Interfaces.PortaExisteHandler(VerificarPortaExiste);
                _ManipulacaoInterfaces.onPodeTestarUSB += new Interfaces.d_PodeTestarHID(_ManipulacaoInterfaces_onPodeTestarUSB);
            }
            _PortasConfiguradas = new List<clPortasConfiguradas>();
            IniciarHID();
        }
        /// <summary>
        /// Returns the live list rather than a copy, so callers see the additions and removals made
        /// by each merge.
        /// </summary>
        public List<DadosInterface> Interfaces
        {
            get
            {
                return _InterfacesTestadas;
            }
        }
        public List<clPortasConfiguradas> PortasConfiguradas
        {
            get
            {
                return _PortasConfiguradas;
            }
        }
        public Interfaces ManipuladorInterfaces
        {
            get
            {
                return _ManipulacaoInterfaces;
            }
        }
        #region ClassesInternas
        /// <summary>
        /// A configured port and serial pair. An empty Serie counts as "no serial" in
        /// VerificarPortaExiste.
        /// </summary>
        public class clPortasConfiguradas : IDisposable
        {
            public string Porta;
            public string Serie;
            public bool GanhoSelecionado;
            public byte Ganho;
            public clPortasConfiguradas()
            {
                Porta = "";
                Serie = "";
                GanhoSelecionado = false;
                Ganho = 0;
            }
            public clPortasConfiguradas(string Porta, string Serie)
                : this()
            {
                this.Porta = Porta;
                this.Serie = Serie;
            }
            /// <summary>
            /// Only clears the strings; GanhoSelecionado and Ganho are left as they are.
            /// </summary>
            public void Dispose()
            {
                Porta = null;
                Serie = null;
            }
        }
        
        Interfaces.TextoHandler _DebugHandler;
        private void EscreverDebug(string Texto)
        {
            try
            {
                if (_DebugHandler != null)
                {
                    _DebugHandler(Texto);
                }
            }
            catch { }
        }
        #endregion
        /// <summary>
        /// Copies each filter returned by RetornarFiltros into the HID connection. An exception is
        /// swallowed, which can leave the connection with only part of the filters.
        /// </summary>
        private void IniciarHID()
        {
            try
            {
                if (_ManipulacaoInterfaces != null)
                {
                    _ConexaoHID = new USBInterface();
                    USB.USBInterface.s_Filtro[] Aux = _ManipulacaoInterfaces.RetornarFiltros();
                    for (int i = 0; i < Aux.Length; i++)
                    {
                        _ConexaoHID.Filtros.Add(Aux[i]);
                    }
                    Aux = null;
                }
            }
            catch { }
        }
        /// <summary>
        /// Compares the port against every configured pair. If the port matches but the serial
        /// differs, JaExiste becomes true and the method returns at once. If the serial matches and
        /// is not empty, JaExiste becomes false and Porta is replaced by the configured port, and
        /// the loop goes on, so a later pair can still change the result. For example, with
        /// configured pairs ("COM3","A") and ("COM4","B"), a call with ("COM5","B") ends with Porta
        /// "COM4" and JaExiste false. A call with ("COM3","B") returns true at the first pair. When
        /// nothing matches, both ref values are left as the caller set them.
        /// </summary>
        public void VerificarPortaExiste(ref string Porta, string Serial, ref bool JaExiste)
        {
            for (int i = 0; i < _PortasConfiguradas.Count; i++)
            {
                if (Porta == _PortasConfiguradas[i].Porta && Serial != _PortasConfiguradas[i].Serie)
                {
                    JaExiste = true;
                    return;
                }
                else if (Serial == _PortasConfiguradas[i].Serie && _PortasConfiguradas[i].Serie != "")
                {
                    JaExiste = false;
                    Porta = _PortasConfiguradas[i].Porta;
                }
            }
        }
        /// <summary>
        /// Needs both port and serial to match the same entry. A port that matches with a different
        /// serial gives false.
        /// </summary>
        public bool VerificarExistePortasTestadas(string Porta, string Serial)
        {
            for (int i = 0; i < _InterfacesTestadas.Count; i++)
            {
                if (_InterfacesTestadas[i].Porta == Porta && _InterfacesTestadas[i].Serial == Serial)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Leaves at once while shutting down or while the manipulator's Processando flag is set.
        /// The flag is raised before the work and lowered after it, so an overlapping call skips
        /// instead of running a second listing.
        /// </summary>
        public void ListarInterfaces()
        {
            if (_Acao == e_Acao.Executando)
            {
                lock (this)
                {
                    try
                    {

                        if (_ManipulacaoInterfaces.Processando == false)
                        {
                            _ManipulacaoInterfaces.Processando = true;
                            try
                            {

                                // Sends "listar" and hands the reply to Processar. The pipe step
                                // and the USB step each have their own try, so a failed pipe does
                                // not skip ProcessarUSB, and IniciarProcessamento runs either way.
                                NamedPipes.Client.Client Conexao = new NamedPipes.Client.Client("avsprojetos");
                                Conexao.Connect();
                                Conexao.Write("listar");
                                _ManipulacaoInterfaces.Processar(Conexao.Read());
                                Conexao.Close();
                                Conexao.Dispose();
                                Conexao = null;
                            }
                            catch { }
                            try
                            {
                                _ManipulacaoInterfaces.ProcessarUSB(_ConexaoHID);
                            }
                            catch { }
                            _ManipulacaoInterfaces.IniciarProcessamento();
                            _ManipulacaoInterfaces.Processando = false;
                        }
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// Merges in two passes under a lock on the manipulator. The first pass updates or adds
        /// local entries from ListaInterfaces. The second pass removes local entries that no longer
        /// have a counterpart. Two entries match when both have USB info with the same Path, or
        /// when their ports are equal.
        /// </summary>
        private void _ManipulacaoInterfaces_PortasTestadas()
        {
            bool EhVelha = false;
            lock (_ManipulacaoInterfaces)
            {
                try
                {


                    {
                        for (int i = 0; i < _ManipulacaoInterfaces.ListaInterfaces.Count; i++)
                        {
                            EhVelha = false;
                            foreach (DadosInterface INewInterfaces in _InterfacesTestadas)
                            {
                                if((INewInterfaces.InformacaoUSB!=null&&_ManipulacaoInterfaces.ListaInterfaces[i].InformacaoUSB!=null&&INewInterfaces.InformacaoUSB.Path==_ManipulacaoInterfaces.ListaInterfaces[i].InformacaoUSB.Path)||INewInterfaces.Porta == _ManipulacaoInterfaces.ListaInterfaces[i].Porta)
                                {
                                    EhVelha = true;
                                    // AntesDeCopiar receives the source and the target before
                                    // CopyTo runs.
                                    _ManipulacaoInterfaces.AntesDeCopiar(_ManipulacaoInterfaces.ListaInterfaces[i], INewInterfaces);
                                    // Usando is saved and restored around CopyTo, so the value set
                                    // through UsarInterface is kept whatever the copied entry
                                    // carries.
                                    bool Usando = INewInterfaces.Usando;
                                    _ManipulacaoInterfaces.ListaInterfaces[i].CopyTo(INewInterfaces);
                                    INewInterfaces.Usando = Usando;
                                    break;
                                }
                            }
                            if (EhVelha == false)
                            {
                                EscreverDebug("Interface adicionada a lista de Interfaces Testadas (Classe Geral Teste Interface).");
                                // An entry with no counterpart is added as a Clone, so the local
                                // list never shares objects with ListaInterfaces.
                                _InterfacesTestadas.Add(_ManipulacaoInterfaces.ListaInterfaces[i].Clone());
                            }
                        }
                        for (int j = 0; j < _InterfacesTestadas.Count; j++)
                        {
                            EhVelha = false;
                            foreach (DadosInterface INewInterfaces in _ManipulacaoInterfaces.ListaInterfaces)
                            {
                                if ((INewInterfaces.InformacaoUSB != null && _InterfacesTestadas[j].InformacaoUSB != null && INewInterfaces.InformacaoUSB.Path == _InterfacesTestadas[j].InformacaoUSB.Path) || INewInterfaces.Porta == _InterfacesTestadas[j].Porta)
                                {
                                    EhVelha = true;
                                    break;
                                }
                            }
                            if (EhVelha == false)
                            {
                                EscreverDebug("Interface removida da lista de interfaces testadas (Classe Geral Teste Interface).");
                                // After RemoveAt the next element moves into slot j, and j-- makes
                                // the loop check it. For example, with [A,B,C] and B gone, j=1
                                // removes B, j drops to 0, and the increment returns it to 1,
                                // where C now sits.
                                DadosInterface INewInterfaces = _InterfacesTestadas[j];
                                _InterfacesTestadas.RemoveAt(j);
                                INewInterfaces.Dispose();
                                INewInterfaces = null;
                                j--;
                            }
                        }
                    }
                    // Called after both passes and still inside the lock, so handlers see the
                    // finished list.
                    InvokeInterfacesAtualizadas();
                                }
                catch { }
            }
        }
        /// <summary>
        /// Resets every manipulator entry on this port that has USB info: serial cleared, status
        /// set to Testando, USB info dropped. Entries on the port without USB info are left alone.
        /// </summary>
        public void PedirConfiguracao(string Porta)
        {
            for (int i = 0; i < _ManipulacaoInterfaces.ListaInterfaces.Count; i++)
            {
                if (_ManipulacaoInterfaces.ListaInterfaces[i].Porta == Porta && _ManipulacaoInterfaces.ListaInterfaces[i].InformacaoUSB != null)
                {
                    _ManipulacaoInterfaces.ListaInterfaces[i].Serial = "";
                    _ManipulacaoInterfaces.ListaInterfaces[i].Estatus = DadosInterface.e_EstatusInterfaces.Testando;
                    _ManipulacaoInterfaces.ListaInterfaces[i].InformacaoUSB = null;
                }
            }
        }
        /// <summary>
        /// Matches by port only, so an entry found by USB path with a different port is not
        /// counted.
        /// </summary>
        public bool ExisteInterface(string Porta)
        {
            for (int i = 0; i < _InterfacesTestadas.Count; i++)
            {
                    if (Porta == _InterfacesTestadas[i].Porta)
                    {
                        return true;
                    }
            }
            return false;
        }
        /// <summary>
        /// Returns the first entry with this port itself, not a copy, or null when there is none.
        /// </summary>
        public DadosInterface RetornarDadosInterface(string Porta)
        {
            for (int i = 0; i < _InterfacesTestadas.Count; i++)
            {
                    if (Porta == _InterfacesTestadas[i].Porta)
                    {
                        return _InterfacesTestadas[i];
                    }
            }
            return null;
        }
        /// <summary>
        /// Uses the first local entry with the same USB path: podeTestar becomes false if that
        /// entry is in use and true otherwise. When no entry matches, podeTestar keeps the caller's
        /// value. Entries without USB info are skipped.
        /// </summary>
        void _ManipulacaoInterfaces_onPodeTestarUSB(InterfaceInformation informacaoUSB, ref bool podeTestar)
        {
            for (int i = 0; i < _InterfacesTestadas.Count; i++)
            {
                if (_InterfacesTestadas[i].InformacaoUSB != null && _InterfacesTestadas[i].InformacaoUSB.Path == informacaoUSB.Path)
                {
                    podeTestar = !_InterfacesTestadas[i].Usando;
                    break;      
                }
            }
        }
        /// <summary>
        /// The same handler goes to the manipulator and to this class's EscreverDebug.
        /// </summary>
        public void SetDebug(Interfaces.TextoHandler Handler)
        {
            if (_ManipulacaoInterfaces != null)
            {
                _ManipulacaoInterfaces.SetEscreverDebug(Handler);
            }
            _DebugHandler = Handler;
        }
        /// <summary>
        /// When both entries have USB info, only the paths are compared and the port is ignored.
        /// Otherwise the ports are compared. Only the first match is updated.
        /// </summary>
        public void UsarInterface(DadosInterface Interface,bool usar)
        {
            if (Interface != null)
            {
                lock (_InterfacesTestadas)
                {
                    for (int i = 0; i < _InterfacesTestadas.Count; i++)
                    {
                        if (_InterfacesTestadas[i].InformacaoUSB != null && Interface.InformacaoUSB != null)
                        {
                            if (_InterfacesTestadas[i].InformacaoUSB.Path == Interface.InformacaoUSB.Path)
                            {
                                _InterfacesTestadas[i].Usando = usar;
                                break;
                            }
                        }
                        else if (_InterfacesTestadas[i].Porta == Interface.Porta)
                        {
                            _InterfacesTestadas[i].Usando = usar;
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Disposes the manipulator first, then sets Encerrando so later ListarInterfaces calls
        /// return. It then disposes the entries, removing them from the front until each list is
        /// empty, and finally disconnects the HID connection before disposing it.
        /// </summary>
        public void Dispose()
        {
            if (_ManipulacaoInterfaces != null)
            {
                _ManipulacaoInterfaces.Dispose();
                _ManipulacaoInterfaces = null;
            }
            _Acao = e_Acao.Encerrando;
            lock (_InterfacesTestadas)
            {
                DadosInterface Aux;
                while (_InterfacesTestadas.Count > 0)
                {
                    Aux = _InterfacesTestadas[0];
                    _InterfacesTestadas.RemoveAt(0);
                    Aux.Dispose();
                    Aux = null;
                }
            }
            lock (_PortasConfiguradas)
            {
                clPortasConfiguradas Aux;
                while (_PortasConfiguradas.Count > 0)
                {
                    Aux = _PortasConfiguradas[0];
                    _PortasConfiguradas.RemoveAt(0);
                    if (Aux != null)
                    {
                        Aux.Dispose();
                    }
                    Aux = null;
                }
            }
            _PortasConfiguradas = null;
            if (_ConexaoHID != null)
            {
                _ConexaoHID.Disconnect();
                _ConexaoHID.Dispose();
                _ConexaoHID = null;
            }
        }
    }
}

/*
 * Keeps a collection of communication interfaces in step with what is attached to the machine.
 * Serial ports arrive as a tab-separated text list, while USB HID devices are enumerated and then
 * queried over connections of their own. A caller hands over the serial text with Processar and
 * the USB enumeration with ProcessarUSB, then runs IniciarProcessamento. That pass holds the
 * object's monitor while it marks the entries it sees, moves each USB entry one step through an
 * information request and then a serial request, and removes the rest. Replies arrive on USB read
 * callbacks that lock the same object, update the entry with the matching device path, and flag
 * their connection so the next pass disposes it. Subclasses supply the entry type, the reply
 * parsing and the interface naming, and events let the host veto devices and reject proposed HID
 * names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

namespace Interfaces
{
    /// <summary>
    /// Abstract base that owns the interface list, the latest USB enumeration and the open USB
    /// connections. USB entries move through their InformacaoUSB.Estatus values (PedirInformacoes,
    /// AguardandoZ, PedirSerial, AguardandoSerial, Nenhum) one step per processing pass or reply
    /// callback.
    /// </summary>
    public abstract class Interfaces : IDisposable
    {
        #region Eventos
        private delegate void d_Informacoes(DadosInterface Dados);
        public delegate void TextoHandler(string Texto);
        public delegate void AdicionandoPortaHandler(string Porta, ref string Configuracao, ref bool Manual);
        public delegate void PortasTestadasHandler();
        public delegate void ConfiguracaoRecebidaHandler(byte[] Configuracao, DadosInterface Interface);
        /// <summary>
        /// Raised by CriarIdentificacao for each free HIDn candidate. A handler may rewrite the
        /// name through Porta, or set JaExiste to true to reject it, which makes the search try the
        /// next number.
        /// </summary>
        public delegate void PortaExisteHandler(ref string Porta, string Serial, ref bool JaExiste);
        /// <summary>
        /// Lets the host veto an idle, known USB device before each enumeration; setting podeTestar
        /// to false puts the device on the list passed to getDeviceList in ProcessarUSB.
        /// </summary>
        public delegate void d_PodeTestarHID(USB.InterfaceInformation informacaoUSB, ref Boolean podeTestar);

        public event PortasTestadasHandler PortasTestadas;
        public event ConfiguracaoRecebidaHandler ConfiguracaoRecebida;
        public event PortaExisteHandler PortaExiste;
        public event d_PodeTestarHID onPodeTestarUSB;

        /// <summary>
        /// Each Invoke helper checks for subscribers and swallows anything a handler throws, so a
        /// failing subscriber does not interrupt a processing pass or a USB callback.
        /// </summary>
        protected void InvokePortasTestadas()
        {
            try
            {
                if (PortasTestadas != null)
                    PortasTestadas();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Protected so derived classes can raise ConfiguracaoRecebida with a configuration byte
        /// array and the entry it belongs to.
        /// </summary>
        protected void InvokeConfiguracaoRecebida(byte[] Configuracao, DadosInterface Interface)
        {
            try
            {
                if (ConfiguracaoRecebida != null)
                    ConfiguracaoRecebida(Configuracao, Interface);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Both ref values pass straight through to the handler and back, so a renamed port and a
        /// veto both reach CriarIdentificacao.
        /// </summary>
        private void InvokePortaExiste(ref string Porta, string Serial, ref bool JaExiste)
        {
            try
            {
                if (PortaExiste != null)
                    PortaExiste(ref Porta, Serial, ref JaExiste);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called from ProcessarUSB only for entries that are idle and accepted by
        /// VerificarInterface; podeTestar comes in as true, so no subscriber means the device is
        /// kept.
        /// </summary>
        protected void InvokePodeTestarHID(USB.InterfaceInformation informacaoUSB, ref bool podeTestar)
        {
            try
            {
                if (onPodeTestarUSB != null)
                    onPodeTestarUSB(informacaoUSB, ref podeTestar);
            }
            catch
            {
            }
        }
        #endregion

        #region Variáveis de escopo Global

        /// <summary>
        /// Diz se as interfaces estão sendo processadas
        /// </summary>
        protected bool _Processando;

        /// <summary>
        /// Lista de interfaces
        /// </summary>
        protected ColecaoInterfaces _Interfaces;

        /// <summary>
        /// Lista de exceções
        /// </summary>
        protected string[] _Excecoes;

        /// <summary>
        /// Interfaces existentes
        /// </summary>
        protected string _InterfacesSeriais;

        /// <summary>
        /// Interfaces USB
        /// </summary>
        protected List<USB.InterfaceInformation> _InterfacesUSB;

        /// <summary>
        /// Método para escrever debug
        /// </summary>
        protected TextoHandler _EscreverDebug;

        /// <summary>
        /// Se setado como maior que 0 este byte é enviado para a interface e a mesma inicia um processo de 
        /// leitura de debug
        /// </summary>
        protected byte _ByteIniciarRotinaUSB;

        /// <summary>
        /// Evento que executa processos externos
        /// </summary>
        protected ColecaoInterfaces.d_ProcessarExternamente _ProcessarExternamente;

        /// <summary>
        /// Lista contendo as conexões USB que serão finalizadas posteriormentes
        /// </summary>
        protected List<clConexoes> _Conexoes = new List<clConexoes>();

        /// <summary>
        /// Controla se a detecção USB verá as colisões com as threads das porta sériais
        /// </summary>
        protected bool _DeteccaoComThread;
        /// <summary>
        /// Se setado como maior que 0 este byte é enviado para a interface e a mesma finaliza um processo de 
        /// leitura de debug, caso relamente necessite que este processto seja finalizado, recomenda que as comunicate
        /// com o time de firmware para que eles desenvolvam uma forma mais eficiente de gerar estas finalizações.
        /// </summary>
        protected byte _ByteFinalizarRotinaUSB = 80;

        /// <summary>
        /// Copied into USBInterface.AplicarFiltro just before each enumeration in ProcessarUSB.
        /// </summary>
        protected bool _AtivarFiltros;

        #endregion

        #region Construtores
        /// <summary>
        /// Excecoes is kept as given. An empty array makes the serial pass accept every listed
        /// port, while a non-empty one restricts it to lines whose second column matches. A start
        /// byte of 0 means nothing is sent before the finish byte and 'Z'.
        /// </summary>
        public Interfaces(string[] Excecoes)
        {
            _Processando = false;
            _Interfaces = new ColecaoInterfaces();
            _Excecoes = Excecoes;
            _EscreverDebug = null;
            _ByteIniciarRotinaUSB = 0;
            _InterfacesUSB = new List<USB.InterfaceInformation>();
            _DeteccaoComThread = true;
            _AtivarFiltros = true;
        }
        #endregion

        /// <summary>
        /// This class only clears the flag, in the constructor and at the end of
        /// ProcessandoInterfaces; setting it to true is done by callers through this setter.
        /// </summary>
        public  bool Processando
        {
            get { return _Processando; }
            set {_Processando = value; }
        }

        /// <summary>
        /// Retorna a lista de interfaces existentes
        /// </summary>
        public ColecaoInterfaces ListaInterfaces
        {
            get { return _Interfaces; }
        }

        public bool DeteccaoComThread
        {
            get { return _DeteccaoComThread; }
            set { _DeteccaoComThread = value; }
        }

        public bool AtivarFiltros
        {
            get { return _AtivarFiltros; }
            set { _AtivarFiltros = value; }
        }

        /// <summary>
        /// Stores the serial port list for the next pass; null becomes empty, so ProcessandoSerial
        /// then adds nothing. The expected layout is one port per CRLF-separated line, with
        /// tab-separated columns whose second column is compared with the exceptions.
        /// </summary>
        public void Processar(string Interfaces)
        {
            if (Interfaces == null)
                Interfaces = "";
            _InterfacesSeriais = Interfaces;
        }

        /// <summary>
        /// Must run before IniciarProcessamento for the USB pass to see current devices, because
        /// ProcessandoUSB only reads the list stored here.
        /// </summary>
        public void ProcessarUSB(USB.USBInterface _Conexao)
        {
            //adiciona todos as informações que já não foram devidamente configuradas em uma lista
            List<USB.InterfaceInformation> Retirar = new List<USB.InterfaceInformation>();
            // Entries go on Retirar when they are mid-exchange (Estatus not Nenhum), rejected by
            // VerificarInterface, or vetoed through onPodeTestarUSB. Entries without
            // InformacaoUSB, such as serial ports, are not considered.
            List<USB.InterfaceInformation> Novas = new List<USB.InterfaceInformation>();
            for (int i = 0; i < _Interfaces.Count; i++)
            {
                if (_Interfaces[i].InformacaoUSB != null)
                {
                    bool podeTestar = true;
                    if (_Interfaces[i].InformacaoUSB.Estatus != USB.InterfaceInformation.e_Estatus.Nenhum)
                        Retirar.Add(_Interfaces[i].InformacaoUSB);
                    else if (!VerificarInterface(_Interfaces[i]))
                        Retirar.Add(_Interfaces[i].InformacaoUSB);
                    else
                    {
                        InvokePodeTestarHID(_Interfaces[i].InformacaoUSB, ref podeTestar);
                        if (!podeTestar)
                            Retirar.Add(_Interfaces[i].InformacaoUSB);
                    }
                }
            }
            _Conexao.AplicarFiltro = _AtivarFiltros;
            // The filter flag is set before getDeviceList, which receives Retirar and returns the
            // new device list.
            Novas = _Conexao.getDeviceList(Retirar);

            //Atualiza a lista de devices sem perder as configurações atuais feitas
            _InterfacesUSB.Clear();
            // The previous snapshot is replaced wholesale by clones of the returned list;
            // ProcessandoUSB clones again when it attaches a device to an entry.
            for (int i = 0; i < Novas.Count; i++)
                _InterfacesUSB.Add(Novas[i].Clone());

            //destrói as listas
            Retirar.Clear();
            Retirar = null;
            Novas.Clear();
            Novas = null;
        }

        /// <summary>
        /// Processa as interfaces existentes
        /// </summary>
        public void IniciarProcessamento()
        {
            ProcessandoInterfaces();
        }

        /// <summary>
        /// Processa as interfaces
        /// </summary>
        private void ProcessandoInterfaces()
        {
            Interfaces i;
            // This monitor on this is the same one the USB reply callbacks lock, so a reply
            // arriving mid-pass waits until the pass has finished changing _Interfaces.
            System.Threading.Monitor.Enter(i = this);
            try
            {
                // The order matters: the serial and USB passes set Existe on the entries they see,
                // and RemoverInexistentes runs last on the result of both. Any exception skips the
                // remaining steps silently, but the event and the flag reset below still run.
                try
                {
                    //inicia a atualização de interfaces
                    _Interfaces.IniciaAtualizacao();

                    //processando serial
                    ProcessandoSerial();

                    //processa USB
                    ProcessandoUSB();

                    //Remove todos os inexistentes
                    _Interfaces.RemoverInexistentes(_EscreverDebug);

                }
                catch
                {
                }
                //chama o evento informando que terminou o processo
                InvokePortasTestadas();
                //marca como terminado o processamento
                _Processando = false;
            }
            finally
            {
                System.Threading.Monitor.Exit(i);
            }
        }

        /// <summary>
        /// Parses the stored list line by line. A line without a tab column throws on Sub[1] and is
        /// skipped by the catch, so one bad line does not stop the others.
        /// </summary>
        private void ProcessandoSerial()
        {
            string[] Lista = null;
            string[] Sub = null;
            string[] Sub2 = null;
            if (_InterfacesSeriais != null)
            {
                Lista = _InterfacesSeriais.ToString().Split(new string[1] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < Lista.Length; i++)
                {
                    try
                    {
                        string enumerador = Lista[i];
                        if (enumerador.Trim() != "")
                        {
                            Sub = Lista[i].Split(new string[] { "\t" }, StringSplitOptions.None);
                            Sub2 = Sub[1].ToLower().Split(new string[1] { "_" }, StringSplitOptions.None);
                            if (Sub2.Length == 0)
                                Sub2 = new string[1];
                            // For example, with the exception "usbser", the line
                            // "COM3\tUSBSER_000" gives Sub[1] "USBSER_000" and Sub2[0] "usbser".
                            // That matches the prefix test, so the line is added; a second column
                            // of "ftdibus" matches nothing and the line is dropped.
                            if (_Excecoes.Length > 0)
                            {
                                for (int j = 0; j < _Excecoes.Length; j++)
                                {
                                    if (_Excecoes[j].ToLower() == Sub[1].Trim().ToLower() || Sub2[0] == _Excecoes[j].ToLower())
                                    {
                                        // With an exception list, entries are added without
                                        // _ProcessarExternamente; the overload taking it is used
                                        // only when the list is empty.
                                        _Interfaces.Add(Lista[i], NovaInterface());
                                        break;
                                    }
                                }
                            }
                            else
                                _Interfaces.Add(Lista[i], NovaInterface(), _ProcessarExternamente);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            Lista = null;
            Sub = null;
            Sub2 = null;
        }

        /// <summary>
        /// Runs one step of the USB state machine for each enumerated device and adds unknown ones.
        /// It does no reading itself; it only opens connections whose replies come back through the
        /// two callbacks.
        /// </summary>
        private void ProcessandoUSB()
        {
            bool Achou = false;
            DadosInterface Item = null;

            //primeiro remove todas as conexões finalizadas
            lock (_Conexoes)
            {
                // Connections flagged by the callbacks or by the watchdog are removed and disposed
                // here on the processing thread; i-- re-checks the element that shifted into the
                // removed slot.
                for (int i = 0; i < _Conexoes.Count; i++)
                {
                    if (_Conexoes[i]._Terminado)
                    {
                        clConexoes con = _Conexoes[i];
                        EscreverDebug("Removendo thread da interface: " + con.Path);
                        _Conexoes.RemoveAt(i);
                        con.Dispose();
                        con = null;
                        i--;
                    }
                }
            }

            //processa a lista USB existente
            if (_InterfacesUSB != null)
            {
                foreach (USB.InterfaceInformation inf in _InterfacesUSB)
                {
                    Achou = false;
                    Item = null;

                    //vejo se a interface já e conhecida
                    for(int i = 0; i < _Interfaces.Count; i++)
                    {
                        //Primeiro verifica se a porta existe e se o path é o mesmo para ver se é a mesma interface
                        if ((_Interfaces[i].InformacaoUSB != null && inf.Path == _Interfaces[i].InformacaoUSB.Path) || _Interfaces[i].Porta == inf.Path)
                        {
                            //Marca como encontrada na interface
                            _Interfaces[i].Existe = true;

                            //vejo se precisa pedir o serial
                            if (_Interfaces[i].InformacaoUSB.Estatus == USB.InterfaceInformation.e_Estatus.PedirSerial)
                            {
                                //coloca como pedindo a informação
                                EscreverDebug("Requisitando serial para :" + _Interfaces[i].InformacaoUSB.Path);
                                // PedirSerial is set by xiCon_OnInformacoesRecebidas. This branch
                                // opens a fresh connection, registers it even before Connect is
                                // tried, and writes the single byte 'S'. If Connect fails, the
                                // status stays PedirSerial and the next pass tries again.
                                USB.USBInterface Conect = new USB.USBInterface();

                                //Guarda a conexão que aguarda o serial da interface
                                _Conexoes.Add(new clConexoes(inf.Path, Conect));

                                //conecta na interface
                                if (Conect.Connect(_Interfaces[i].InformacaoUSB))
                                {
                                    //muda o estatus
                                    _Interfaces[i].InformacaoUSB.Estatus = USB.InterfaceInformation.e_Estatus.AguardandoSerial;
                                    // Subscribing before startReadAsync and the write means the
                                    // reply to 'S' already has a handler when it arrives.
                                    Conect.DataReceived += xiConexao_onSerieReceived;

                                    //começa a ler os dados da interface
                                    Conect.startReadAsync();
                                    Conect.WriteAsync(new byte[1] { (byte)'S' });
                                }
                            }
                            //vejo se precisa requisitar informações
                            else if (_Interfaces[i].InformacaoUSB.Estatus == USB.InterfaceInformation.e_Estatus.PedirInformacoes)
                            {
                                RecuperandoInformacaoUSB(_Interfaces[i]);
                            }
                            else //está ok, basta marcar como encontrada
                            {
                                // An entry in Erro is passed to the not-found path below through
                                // Item, without setting Achou. It is then reset to Testando and
                                // PedirInformacoes and queried again on the next pass.
                                if (_Interfaces[i].Estatus == DadosInterface.e_EstatusInterfaces.Erro)
                                {
                                    try
                                    {
                                        if (_Interfaces[i].InformacaoUSB != null)
                                            EscreverDebug("Interface: " + _Interfaces[i].InformacaoUSB.Path + " possui estatus de erro");
                                    }
                                    catch
                                    {
                                    }
                                    Item = _Interfaces[i];
                                    break;
                                }
                                else if (_Interfaces[i].Estatus != DadosInterface.e_EstatusInterfaces.OK && _Interfaces[i].InformacaoUSB != null)
                                {
                                    // Counts passes in which a non-OK entry with no request step
                                    // pending has still not completed. Counts of 1, 2 and 3 pass
                                    // quietly; on the fourth such pass the count exceeds 3.
                                    _Interfaces[i].InformacaoUSB.WatchDog += 1;

                                    if (_Interfaces[i].InformacaoUSB != null)
                                        EscreverDebug("Interface: " + _Interfaces[i].InformacaoUSB.Path + " watchdog: " + _Interfaces[i].InformacaoUSB.WatchDog);
                                    if (_Interfaces[i].InformacaoUSB.WatchDog > 3)
                                    {
                                        EscreverDebug("Estouro de watchdog para " + _Interfaces[i].InformacaoUSB.Path);

                                        // On overflow, the matching connection is flagged and the
                                        // entry goes back to PedirInformacoes. The next pass first
                                        // disposes the old connection in the purge loop, then sees
                                        // PedirInformacoes, reconnects and sends 'Z' again.
                                        for (int j = 0; j < _Conexoes.Count; j++)
                                        {
                                            if (_Conexoes[j].Path == _Interfaces[i].InformacaoUSB.Path)
                                            {
                                                
                                                _Conexoes[j]._Terminado = true;
                                                break;
                                            }
                                        }

                                        _Interfaces[i].InformacaoUSB.WatchDog = 0;

                                        _Interfaces[i].InformacaoUSB.Estatus = USB.InterfaceInformation.e_Estatus.PedirInformacoes;
                                    }
                                }
                            }
                            // Achou stops the device from being added again below, and break means
                            // only the first matching entry is handled.
                            Achou = true;
                            break;
                        }
                        else
                            if (_Interfaces[i].Serial != "" && _Interfaces[i].InformacaoUSB != null && inf.Path == _Interfaces[i].InformacaoUSB.Path)
                            {
                                //vejo se é a mesma da que já existe
                                Item = _Interfaces[i];
                                break;
                            }
                    }

                    //caso não achou então adiciona a mesma
                    if (!Achou)
                    {
                        // Reached for unknown devices (Item null) and for entries in Erro (Item
                        // set). Either way the entry gets a fresh clone of the enumeration data
                        // and a watchdog of 0.
                        DadosInterface Inter = null;
                        if (Item == null)
                            Inter = NovaInterface();
                        else
                            Inter = Item;
                        // The product name is lowercased with its spaces removed before
                        // RetornarInterface maps it; for example, "USB Device" becomes
                        // "usbdevice".
                        string st = inf.Produto.ToLower().Replace(" ", "");
                        Inter.InformacaoUSB = inf.Clone();
                        Inter.Existe = true;
                        Inter.InformacaoUSB.WatchDog = 0;

                        //verifica se criará informações ou apenas colocará USB 0x000 
                        if (Item == null)
                        {
                            // A device with an empty product name stays Usada but still gets
                            // PedirInformacoes. Porta starts as the device path, which
                            // CriarIdentificacao may later replace with an HIDn name.
                            Inter.Comunicacao = "HID";
                            Inter.Estatus = DadosInterface.e_EstatusInterfaces.Usada;
                            if (inf.Produto != "")
                            {
                                Inter.Interface = st;
                                Inter.Interface = RetornarInterface(st);
                                Inter.Estatus = DadosInterface.e_EstatusInterfaces.Testando;
                            }

                            Inter.Porta = inf.Path;
                            try
                            {
                                EscreverDebug("Nova interface encontrada: " + Inter.Porta);
                            }
                            catch
                            { }
                            _Interfaces.Add(Inter);
                        }
                        else
                            Inter.Estatus = DadosInterface.e_EstatusInterfaces.Testando;

                        Inter.Existe = true;
                        // No request is sent in this pass; the next ProcessandoUSB sees
                        // PedirInformacoes and calls RecuperandoInformacaoUSB.
                        Inter.InformacaoUSB.Estatus = USB.InterfaceInformation.e_Estatus.PedirInformacoes;
                    }
                }
            }
            Item = null;
        }

        /// <summary>
        /// Opens a connection and writes 'Z', preceded by the optional start and finish bytes; the
        /// reply is handled in xiCon_OnInformacoesRecebidas.
        /// </summary>
        private void RecuperandoInformacaoUSB(DadosInterface Informacoes)
        {
            //técnica simples de obter debug ou configuração da interface, só mandar um 'Z' para a interface e a mesma responde com o serial e configuração
            USB.USBInterface conect = new USB.USBInterface();
            clConexoes Con = null;
            try
            {
                EscreverDebug("Requisitando informações da: " + Informacoes.Porta);
            }
            catch { }

            try
            {
                EscreverDebug("Conectando na: " + Informacoes.Porta);
            }
            catch { }

            //conecta na inteface
            if (conect.Connect(Informacoes.InformacaoUSB))
            {
              // AguardandoZ is set before reading starts. ProcessarUSB then keeps the device on
              // Retirar, and ProcessandoUSB treats it as waiting, counting watchdog passes until
              // the reply comes.
              Informacoes.InformacaoUSB.Estatus = USB.InterfaceInformation.e_Estatus.AguardandoZ;
                conect.DataReceived += xiCon_OnInformacoesRecebidas;

                //Inicia a leitura para obter as informações

                try
                {
                    conect.startReadAsync();
                }
                catch (Exception e)
                {

                    EscreverDebug("Erro ao iniciar o start Read Async:\r\n\r\n========================\r\n" + e.ToString() + "\r\n==============================");
                }

                EscreverDebug("Iniciando requisição informações para [Z]: " + Informacoes.Porta);

                // Registered only after Connect has succeeded; the watchdog finds the connection
                // by path, and the reply callback finds it by connection object.
                Con = new clConexoes(Informacoes.InformacaoUSB.Path, conect);
                lock (_Conexoes)
                    _Conexoes.Add(Con);

                try
                {
                    //certifica que o debug está terminado
                    if (_ByteIniciarRotinaUSB > 0)
                    {
                        // Each optional byte is followed by a one-second sleep with message
                        // pumping, so the calling thread blocks for about two seconds when both
                        // bytes are non-zero; the finish byte's field initializer is non-zero.
                        conect.WriteAsync(new byte[1] { _ByteIniciarRotinaUSB });
                        Application.DoEvents();
                        Thread.Sleep(1000);
                    }

                    if (_ByteFinalizarRotinaUSB > 0)
                    {
                        conect.WriteAsync(new byte[1] { _ByteFinalizarRotinaUSB });
                        Application.DoEvents();
                        Thread.Sleep(1000);
                    }

                    //Envia o 'z' para ver o resultado
                    conect.WriteAsync(new byte[1] { (byte)'Z' });
                }
                catch
                {
                    // A failed write removes the registration and disposes the connection. The
                    // entry stays AguardandoZ, so the watchdog eventually sends it back to
                    // PedirInformacoes.
                    _Conexoes.Remove(Con);
                    Con.Dispose();
                    conect.Dispose();
                }
            }
            else
            {
                try
                {
                    EscreverDebug("Não foi possível conectar na: " + Informacoes.Porta);
                }
                catch { }
                // On a failed Connect the status stays PedirInformacoes, so the next pass retries.
                conect.Dispose();

            }
            Con = null;
            conect = null;
        }

        /// <summary>
        /// Handles the reply to 'Z'; it detaches itself first, so later reports on this connection
        /// are not handled by this method.
        /// </summary>
        void xiCon_OnInformacoesRecebidas(object sender, USB.USBSharp.DataRecievedEventArgs args)
        {
            try
            {
                (sender as USB.USBInterface).DataReceived -= xiCon_OnInformacoesRecebidas;
            }
            catch {

            }
            //Indica se o serial será requisitado
            bool Requisitando = false;

            //obtem a palavra recebida
            System.Text.Encoding data = System.Text.Encoding.GetEncoding(1252);
            string Palavra = null;
            USB.USBInterface con = null;

            try
            {
                // Decodes with code page 1252, which maps each byte to one character. A
                // 65-character report loses its first character, leaving 64, and NULs become
                // spaces in the text given to ProcessarInterface.
                Palavra = data.GetString(args.data);
                if (Palavra.Length == 65)
                    Palavra = Palavra.Substring(1, Palavra.Length - 1);

                Palavra = Palavra.Replace("\0", " ");
                try
                {
                    EscreverDebug("Informações recebidas, total de bytes: " + Palavra.Length + " da interface: " + args.Path);
                    EscreverDebug("Palavra recebida: " + Palavra);
                }
                catch
                {
                }

                //verifica qual a interface que ganha esta informação
                con = (USB.USBInterface)sender;
                if (con != null)
                {
                    bool Processado = true;
                    // Locks the same monitor as ProcessandoInterfaces. The entry is found by
                    // device path, and its watchdog is reset because a reply arrived.
                    lock (this)
                    for (int i = 0; i < _Interfaces.Count; i++)
                    {
                        if (_Interfaces[i].InformacaoUSB != null && _Interfaces[i].InformacaoUSB.Path == args.Path)
                        {
                            _Interfaces[i].InformacaoUSB.WatchDog = 0;
                            // ProcessarInterface decides the outcome. False leaves the entry's
                            // statuses as they were. True with Processado still at its starting
                            // value of true moves the entry to PedirSerial for the next pass. True
                            // with Processado set to false completes the entry here with an HID
                            // name, OK and Nenhum.
                            if (ProcessarInterface(args.data, Palavra, _Interfaces[i], ref Processado))
                            {
                                if (Processado)
                                {
                                    //verificando, tudo certo, vamos ver se deve continuar pedindo serial agora
                                    _Interfaces[i].InformacaoUSB.Estatus = USB.InterfaceInformation.e_Estatus.PedirSerial;
                                    Requisitando = true;
                                    break;
                                }
                            }
                            else
                                break;

                            //indica que a primeira etapada foi finalizado
                            for (int j = 0; j < _Conexoes.Count; j++)
                                if (_Conexoes[j].Conexao == con)
                                    _Conexoes[j]._Terminado = true;//Infelizmente esta conexão não pode ser deletada aqui,pois ela está neste método

                            //.. obtem a identificação
                            CriarIdentificacao(_Interfaces[i]);

                            //indica que a interface é considerada boa e válida
                            _Interfaces[i].Estatus = DadosInterface.e_EstatusInterfaces.OK;

                            //processa o serial caso necessário
                            _Interfaces[i].InformacaoUSB.Estatus = USB.InterfaceInformation.e_Estatus.Nenhum;
                            break;
                        }
                    }
                }

            }
            catch (Exception e)
            {
                EscreverDebug("======================================================");
                EscreverDebug("Erro: \r\n\r\n");
                EscreverDebug(e.ToString());
                EscreverDebug("======================================================");
            }

            if (Requisitando)
                try
                {
                    EscreverDebug("Serial sera requisitado para : " + args.Path);
                }
                catch { }
            else
                try
                {
                    EscreverDebug("Serial NÃO sera requisitado para : " + args.Path);
                }
                catch { }

            //remove a conexão
            lock (_Conexoes)
            {
                // Runs whatever the outcome, including after an exception, so every connection
                // that reached this handler is disposed by the next purge in ProcessandoUSB.
                if (con != null)
                    for (int j = 0; j < _Conexoes.Count; j++)
                        if (_Conexoes[j].Conexao == con)
                            _Conexoes[j]._Terminado = true;//Deixa a conexão para ser deletada com o flag de terminado
            }
            
            con = null;

            //destrói variáveis criadas
            data = null;
            Palavra = null;
        }

        /// <summary>
        /// Handles the reply to 'S'. It detaches itself, flags its connection for the next purge,
        /// and updates the entry while holding the object's monitor.
        /// </summary>
        void xiConexao_onSerieReceived(object sender, USB.USBSharp.DataRecievedEventArgs args)
        {
            try
            {
                (sender as USB.USBInterface).DataReceived -= xiConexao_onSerieReceived;
            }
            catch { }

            //obtem a palavra recebida
            System.Text.Encoding data = System.Text.Encoding.GetEncoding(1252);

            try
            {
                EscreverDebug("Serial recebido de: " + args.Path + " total de bytes: " + args.data.Length);
            }
            catch { }
            USB.USBInterface con = null;
            string Serial = "";
            int i = -1;
            int Conf = 0;
            try
            {
                //obtem o serial da interface
                con = (USB.USBInterface)sender;

                lock (this)
                if (con != null)
                {
                    //indica que a thread terminou
                    for (int j = 0; j < _Conexoes.Count; j++)
                        if (_Conexoes[j].Conexao == con)
                            _Conexoes[j]._Terminado = true;//Deixa a conexão para ser deletada com o flag de terminado
                    {
                        // The serial is the decimal text of bytes 1 through 14, joined with no
                        // separator; bytes 1, 23 and twelve zeros give "123" followed by twelve
                        // "0". A report shorter than 15 bytes throws here, and the catch leaves
                        // the entry as it was.
                        for (int j = 1; j < 15; j++)
                            Serial += "" + args.data[j];

                        //verifica se já não existe nenhuma com este serial
                        for (int j = 0; j < _Interfaces.Count; j++)
                            if (_Interfaces[j].Serial == Serial && _Interfaces[j].InformacaoUSB == null)
                            {
                                i = j;
                                break;
                            }

                        for (int j = 0; j < _Interfaces.Count; j++)
                            if (_Interfaces[j].InformacaoUSB != null && _Interfaces[j].InformacaoUSB.Path == args.Path)
                            {
                                // When such an entry exists, the device's data moves onto it: the
                                // entry matched by path is marked Existe false, and the entry
                                // matched by serial becomes the live one, keeping its own Porta.
                                Conf = j;
                                //caso exista, então copia a nova interface por cima da que ja estava na lista e exclui esta
                                if (i != -1)
                                {
                                    //exclui a antiga
                                    _Interfaces[Conf].Existe = false;

                                    //copia a nova interface
                                    _Interfaces[i].InformacaoUSB = _Interfaces[j].InformacaoUSB.Clone();

                                    Conf = i;
                                    _Interfaces[Conf].Existe = true;
                                }

                                _Interfaces[Conf].InformacaoUSB.WatchDog = 0;
                                _Interfaces[Conf].Serial = Serial;
                                // Entries whose Porta already starts with "hid", in any case, keep
                                // their name; others, such as one still holding the device path,
                                // get the next free HIDn.
                                if (_Interfaces[Conf].Porta.ToLower().IndexOf("hid") != 0)
                                    CriarIdentificacao(_Interfaces[Conf]);

                                _Interfaces[Conf].Estatus = DadosInterface.e_EstatusInterfaces.OK;
                                _Interfaces[Conf].InformacaoUSB.Estatus = USB.InterfaceInformation.e_Estatus.Nenhum;

                                break;
                            }
                    }
                }
            }
            catch
            {
            }
            con = null;
            Serial = null;
        }

        /// <summary>
        /// Keeps only ASCII digits, appended after a leading "0" so that text without digits parses
        /// as 0; "COM12" gives "012", which is 12. A digit run beyond the int range makes int.Parse
        /// throw.
        /// </summary>
        protected static int RetornarSomenteNumero(string Texto)
        {
            string Retorno = "0";
            string Caracter = "";
            for (int i = 0; i < Texto.Length; i++)
            {
                Caracter = Texto.Substring(i, 1);
                if (Caracter == "0" || Caracter == "1" || Caracter == "2" || Caracter == "3" || Caracter == "4" || Caracter == "5" || Caracter == "6" || Caracter == "7" || Caracter == "8" || Caracter == "9")
                    Retorno += Caracter;
            }
            return int.Parse(Retorno);
        }

        public void SetEscreverDebug(TextoHandler Metodo)
        {
            try
            {
                _EscreverDebug = Metodo;
            }
            catch
            {
            }
        }

        /// <summary>
        /// All debug output goes through here, and handler exceptions are swallowed, so a failing
        /// logger does not affect processing.
        /// </summary>
        protected void EscreverDebug(string Texto)
        {
            try
            {
                if (_EscreverDebug != null)
                    _EscreverDebug(Texto);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Assigns the lowest free name among HID1, HID2 and so on. A candidate is skipped if any
        /// entry's Porta equals it, including this entry's own, or if a PortaExiste handler sets
        /// Jaexiste; with HID1 and HID2 in use, the entry becomes HID3. A handler's rewrite of the
        /// candidate is what gets stored, and the loop only ends on an accepted name.
        /// </summary>
        protected void CriarIdentificacao(DadosInterface Interface)
        {
            try
            {
                EscreverDebug("Criando Identificacao para : " + Interface.InformacaoUSB.Path);
            }
            catch { }
            int Enumerador = 1;
            bool Existe = false;
            string Identificador = "";
            while (true)
            {
                Existe = false;
                Identificador = "HID" + Enumerador;
                for (int i = 0; i < _Interfaces.Count; i++)
                    if (_Interfaces[i].Porta == Identificador)
                    {
                        Existe = true;
                        break;
                    }
                if (!Existe)
                {
                    bool Jaexiste = false;
                    InvokePortaExiste(ref Identificador, Interface.Serial, ref Jaexiste);
                    if (!Jaexiste)
                    {
                        Interface.Porta = Identificador;
                        break;
                    }
                }
                Enumerador++;
            }
        }
        #region Métodos abstratos
        /// <summary>
        /// Factory for every entry created here, from serial lines and from new USB devices;
        /// override it to return a derived DadosInterface.
        /// </summary>
        protected virtual DadosInterface NovaInterface()
        {
                return new DadosInterface();
        }

        /// <summary>
        /// Verifica se esta configuração pode ser adicionada ao sistema
        /// </summary>
        /// <param name="Dados">Informações da interface</param>
        /// <returns></returns>
        protected virtual bool VerificarInterface(DadosInterface Dados)
        {
            //pode ser sobreposto
            return true;
        }

        /// <summary>
        /// Processa a interface recebida atualizando o serial
        /// </summary>
        /// <param name="Configuracao">Dados recebidos da interface</param>
        /// <param name="Texto">Texto recebido</param>
        /// <param name="Interface">Classe contendo as informações utilizadas do teste e interface</param>
        /// <param name="PedirSerial">Diz se deverá pedir serial</param>
        /// <returns></returns>
        protected abstract bool ProcessarInterface(byte[] Configuracao, string Texto, DadosInterface Interface, ref bool PedirSerial);

        public virtual void AntesDeCopiar(DadosInterface DadosOrigem, DadosInterface DadosDestino)
        {
            //Implementar em classes derivdadas!!
        }

        public abstract USB.USBInterface.s_Filtro[] RetornarFiltros();

        /// <summary>
        /// Converte a Variavel em Interface
        /// </summary>
        /// <param name="Variavel"></param>
        /// <returns></returns>
        protected abstract string RetornarInterface(string Variavel);
        #endregion

        #region Destroi as classes
        /// <summary>
        /// Disposes every entry, every USB snapshot item and every open connection by repeatedly
        /// taking index 0, then drops events and references. Afterwards the lists are null, so
        /// ListaInterfaces returns null and the object must not be processed again; a second
        /// Dispose finds the lists null and skips them.
        /// </summary>
        public void Dispose()
        {
            onPodeTestarUSB = null;
            //Tudo certo tem que ser destruido na ordem inversa da criação
            //Das classes de baixo para cima
            DadosInterface Info = null;
            USB.InterfaceInformation infU = null;
            clConexoes Con = null;
            if (_Interfaces != null)
            {
                while (_Interfaces.Count > 0)
                {
                    Info = _Interfaces[0];
                    _Interfaces.RemoveAt(0);
                    Info.Dispose();
                    Info = null;
                }
            }
            if (_InterfacesUSB != null)
            {
                while (_InterfacesUSB.Count > 0)
                {
                    infU = _InterfacesUSB[0];
                    _InterfacesUSB.RemoveAt(0);
                    infU.Dispose();
                    infU = null;
                }
            }

            if (_Conexoes != null)
            {
                while (_Conexoes.Count > 0)
                {
                    Con = _Conexoes[0];
                    _Conexoes.RemoveAt(0);
                    Con.Dispose();
                    Con = null;
                }
            }

            //Zera os eventos
            PortasTestadas = null;
            ConfiguracaoRecebida = null;
            PortaExiste = null;


            _Excecoes = null;
            _Interfaces = null;
            _InterfacesUSB = null;
            _EscreverDebug = null;
            _Conexoes = null;
            _ProcessarExternamente = null;
        }
        #endregion

        #region Classe interna
        /// <summary>
        /// Pairs a device path with the connection opened for it. _Terminado is the hand-off flag:
        /// the callbacks and the watchdog set it, and ProcessandoUSB removes and disposes flagged
        /// entries.
        /// </summary>
        protected class clConexoes : IDisposable
        {
            public string Path = "";
            public USB.USBInterface Conexao;
            public bool _Terminado;

            public clConexoes()
            {
                this.Path = "";
                this.Conexao = null;
                _Terminado = false;
            }

            public clConexoes(string Path, USB.USBInterface Conexao)
                : this()
            {
                this.Path = Path;
                this.Conexao = Conexao;
            }

            /// <summary>
            /// Disposing the wrapper disposes the wrapped connection as well.
            /// </summary>
            public void Dispose()
            {
                Path = null;
                if (Conexao != null)
                    Conexao.Dispose();
                Conexao = null;
            }
        }
        #endregion
    }
}

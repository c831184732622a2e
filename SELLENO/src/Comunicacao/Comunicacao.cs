/*
 * Builds, owns and drives a list of DadosComunicacao entries: one per configured interface, plus
 * up to four demo sources. Carregar reads the plotting, interface and calibration settings from
 * the configuration folder and matches plot channels and calibration records to each interface by
 * port name. It then sizes each entry's buffers from the channels in use and starts one thread per
 * entry, which runs Criando to build a driver suited to the entry's communication type. When the
 * last needed driver exists, CarregamentoCompleto is raised. After loading, Iniciar, Ler and Parar
 * act on every entry that has a driver, and the lookup methods return per-port delegates or data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SELLENO.Comunicacao
{
    /// <summary>
    /// Stores its items in CollectionBase.List and casts each item back to DadosComunicacao, so an
    /// item of any other type added through List makes later reads throw InvalidCastException.
    /// Removing, clearing or disposing the collection also disposes the affected entries.
    /// </summary>
    class Comunicacao : System.Collections.CollectionBase, IDisposable
    {
        /// <summary>
        /// Set only by the constructor. When true, Carregar drops interfaces whose plot channels
        /// are not flagged Calibrar and adds no demo sources, and Criando copies the flag into
        /// every driver it creates.
        /// </summary>
        private bool _Calibracao;
        /// <summary>
        /// May stay null, because EscrevendoEstatus checks for null before calling it.
        /// </summary>
        private SELLENO.Classes_Gerais.UsoGeral.DelegateTextoHandler _EscreverEstatus;

        public delegate void CarregamentoCompletoHandler(string Porta);
        /// <summary>
        /// The add and remove accessors below are Synchronized, so they lock this instance. Criando
        /// also holds that lock with Monitor.Enter(this), so a subscription waits while a driver is
        /// being created.
        /// </summary>
        event CarregamentoCompletoHandler _CarregamentoCompleto;
        public event CarregamentoCompletoHandler CarregamentoCompleto
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _CarregamentoCompleto += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _CarregamentoCompleto -= value;
            }
        }

        /// <summary>
        /// Runs on the worker thread that created the last driver, not on the thread that called
        /// Carregar. Any exception thrown by a handler is swallowed here.
        /// </summary>
        private void InvokeCarregamento(string Porta)
        {
            try
            {
                if (_CarregamentoCompleto != null)
                {
                    _CarregamentoCompleto(Porta);
                }
            }
            catch { }
        }
        /// <summary>
        /// Raises CarregamentoCompleto only when every entry other than NI has its driver. The Porta passed is that of
        /// the thread that happened to finish last in the check.
        /// </summary>
        private void InvokeVerificarTerminou(string Porta)
        {
            for (int i = 0; i < this.List.Count; i++)
            {
                // NI entries never get a driver in Criando, so they are skipped here. For example,
                // entries {NI without a driver, Pic16 with a driver, DemoECG with a driver} pass,
                // while any other entry whose driver is still null ends the check with no event.
                if (((DadosComunicacao)this.List[i]).Comunicacao == null && ((DadosComunicacao)this.List[i]).TipoComunicacao != Geral.e_TiposComunicacao.NI) return;
            }

            this.InvokeCarregamento(Porta);
        }

        public Comunicacao(bool Calibracao)
        {
            _Calibracao = Calibracao;
        }

        /// <summary>
        /// Has no bounds check of its own, so List raises ArgumentOutOfRangeException for a bad
        /// index.
        /// </summary>
        public DadosComunicacao this[int index]
        {
            get
            {
                return (DadosComunicacao)this.List[index];
            }
            set
            {
                this.List[index] = value;
            }
        }
        /// <summary>
        /// Write-only. Carregar passes EscrevendoEstatus to the three configuration loaders, so
        /// this must be set before Carregar for their status text to show.
        /// </summary>
        public SELLENO.Classes_Gerais.UsoGeral.DelegateTextoHandler EscreverEstatus
        {
            set
            {
                _EscreverEstatus = value;
            }
        }
        public bool Calibracao
        {
            get
            {
                return _Calibracao;
            }
        }
        private void EscrevendoEstatus(string Texto)
        {
            if (_EscreverEstatus != null)
            {
                _EscreverEstatus(Texto);
            }
        }
        /// <summary>
        /// Looks up localized text by key in the Comunicacao message resources. Only the error box
        /// in Carregar uses it.
        /// </summary>
        private string PegarMensagem(string Campo)
        {
            return SELLENO.Idiomas.Idiomas.RetornaMensagem(Campo, typeof(SELLENO.Idiomas.Comunicacao.Mensagens));
        }
        /// <summary>
        /// Must run before Iniciar, Ler or the lookup methods. It never empties the list first, so
        /// a second call appends another set of entries. It returns as soon as the creation threads
        /// have started, so drivers may still be null at that point. Wait for CarregamentoCompleto
        /// before relying on them.
        /// </summary>
        public void Carregar()
        {
            // Holds the numeric channel of the current plot entry, taken from Canal. It is reset
            // to 0 for each plot entry and stays 0 when Canal cannot be converted.
            int i = 0;
            // Plot entries are linked to an interface when their Origem equals the interface's
            // Porta, ignoring case.
            SELLENO.Classes_Config.ColecaoPlotagem PlotagemInterface = new SELLENO.Classes_Config.ColecaoPlotagem();
            PlotagemInterface.EscreverEstatus = new SELLENO.Classes_Gerais.UsoGeral.DelegateTextoHandler(EscrevendoEstatus);
            PlotagemInterface.Carregar(SELLENO.Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes());
            SELLENO.Classes_Config.ColecaoInterface Interfaces = new SELLENO.Classes_Config.ColecaoInterface();
            Interfaces.EscreverEstatus = new SELLENO.Classes_Gerais.UsoGeral.DelegateTextoHandler(EscrevendoEstatus);
            Interfaces.Carregar(SELLENO.Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes());
            SELLENO.Classes_Config.ColecaoCalibracao Calibracao = new SELLENO.Classes_Config.ColecaoCalibracao();
            Calibracao.EscreverEstatus = new SELLENO.Classes_Gerais.UsoGeral.DelegateTextoHandler(EscrevendoEstatus);
            Calibracao.Carregar(SELLENO.Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes());
            // Each configured interface becomes one candidate entry that copies the interface's
            // port, baud rate, gain, parsed type, model, interface type and serial.
            for (int k = 0; k < Interfaces.Count; k++)
            {
                DadosComunicacao NovaComunicacao = new DadosComunicacao();
                NovaComunicacao.Porta = Interfaces[k].Porta;
                NovaComunicacao.BaudRate = Interfaces[k].Baudrate;
                NovaComunicacao.Ganho = Interfaces[k].Ganho;
                NovaComunicacao.TipoComunicacao = Geral.ParseTipoComunicacao(Interfaces[k].Comunicacao);
                NovaComunicacao.Modelo = Interfaces[k].Modelo;
                NovaComunicacao.TipoInterface = Interfaces[k].TipoInterface;
                NovaComunicacao.Serie = Interfaces[k].Serie;
                for (int j = 0; j < PlotagemInterface.Count; j++)
                {
                    i = 0;
                    if (PlotagemInterface[j].Origem.ToLower() == NovaComunicacao.Porta.ToLower())
                    {
                        try
                        {
                            i = System.Convert.ToInt32(PlotagemInterface[j].Canal);
                        }
                        catch { }

                        // In calibration mode, a plot channel for this port that is not flagged
                        // Calibrar discards the whole interface. NovaComunicacao is set to null and the loop
                        // ends, so the interface is not added at all.
                        if (_Calibracao == false || (_Calibracao == true && PlotagemInterface[j].Calibrar))
                        {
                            PlotagemInterface[j].DadosComunicacao = NovaComunicacao;
                            // A numeric channel below 100 stores that plot entry's Interval() at
                            // Taxas[channel-1]. For example, Canal "3" writes Taxas[2].
                            if (SELLENO.Classes_Gerais.UsoGeral.ENumero(PlotagemInterface[j].Canal, false) && int.Parse(PlotagemInterface[j].Canal) < 100)
                            {
                                NovaComunicacao.Taxas[int.Parse(PlotagemInterface[j].Canal) - 1] = PlotagemInterface[j].Interval();
                            }
                            // For non-ECG entries, QNDCanais keeps the highest channel number
                            // seen, so channels "1", "4" and "2" give 4. DadosPlotagem ends up
                            // pointing at the last matching plot entry. A non-numeric Canal throws
                            // inside the try, which skips both assignments.
                            if (NovaComunicacao.TipoComunicacao != Geral.e_TiposComunicacao.ECG)
                            {
                                try
                                {
                                    if (NovaComunicacao.QNDCanais < System.Convert.ToInt32(PlotagemInterface[j].Canal))
                                    {
                                        NovaComunicacao.QNDCanais = System.Convert.ToInt32(PlotagemInterface[j].Canal);
                                    }
                                    NovaComunicacao.DadosPlotagem = PlotagemInterface[j];
                                }
                                catch { }

                                if (j < Calibracao.Count)
                                {
                                    // Takes the first calibration record with the same port and
                                    // channel i and copies its reference, volts and zero-volts
                                    // values into slot i-1.
                                    for (int b = 0; b < Calibracao.Count; b++)
                                    {
                                        if (Calibracao[b].Interface == NovaComunicacao.Porta && Calibracao[b].Canal == i)
                                        {
                                            NovaComunicacao._CalibracaoReferencia[i - 1] = Calibracao[b].CalibracaoReferencia;
                                            NovaComunicacao._ValorEmVolts[i - 1] = Calibracao[b].ValorEmVolts;
                                            NovaComunicacao._ValorZeroEmVolts[i - 1] = Calibracao[b].ValorZeroEmVolts;
                                            NovaComunicacao._CalibracaoReferencia[i - 1] = Calibracao[b].CalibracaoReferencia;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // ECG entries always get exactly two channels, both marked used,
                                // whatever the plot entry's Canal says.
                                NovaComunicacao.DadosPlotagem = PlotagemInterface[j];
                                NovaComunicacao.QNDCanais = 2;
                                NovaComunicacao.CanaisUtilizados[0] = true;
                                NovaComunicacao.CanaisUtilizados[1] = true;
                            }
                            if (k < Calibracao.Count)
                            {
                                // Attaches a copy of the first calibration record whose port and
                                // channel text match. Canal is compared as text with the record's
                                // integer ToString(), so "03" does not match channel 3.
                                for (int m = 0; m < Calibracao.Count; m++)
                                {
                                    if (NovaComunicacao.Porta == Calibracao[m].Interface)
                                    {
                                        if (NovaComunicacao.DadosPlotagem.Canal == Calibracao[m].Canal.ToString())
                                        {
                                            NovaComunicacao.DadosPlotagem.DadosCalibracao = Calibracao[m].Copy();
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            NovaComunicacao = null;
                            break;
                        }
                    }
                }
                // A null entry here is an interface that calibration mode discarded.
                if (NovaComunicacao != null)
                {
                    this.List.Add(NovaComunicacao);
                }
            }
            if (!_Calibracao)
            {
                // Each of the four passes adds at most one entry: the first plot entry with that
                // Origem name creates a single-channel demo entry. Its Porta is the Origem text
                // and its TipoDemo is the Canal text. That buffer is sized to 1 here, before the
                // sizing pass below.
                foreach (SELLENO.Classes_Config.DadosPlotagem d in PlotagemInterface)
                {
                    if (d.Origem != null && d.Origem.ToLower().Trim() == "origem1")
                    {
                        DadosComunicacao Dados = new DadosComunicacao();
                        Dados.TipoComunicacao = Geral.e_TiposComunicacao.DemoECG;
                        Dados.Porta = d.Origem;
                        Dados.TipoDemo = d.Canal;
                        Dados.QNDCanais = 1;
                        Dados.CanaisUtilizados[0] = true;
                        Dados.IniciarBufferGeral(1);
                        this.List.Add(Dados);
                        break;
                    }
                }
                foreach (SELLENO.Classes_Config.DadosPlotagem d in PlotagemInterface)
                {
                    if (d.Origem != null && d.Origem.ToLower().Trim() == "origem2")
                    {
                        DadosComunicacao Dados = new DadosComunicacao();
                        Dados.TipoComunicacao = Geral.e_TiposComunicacao.DemoPressao;
                        Dados.Porta = d.Origem;
                        Dados.TipoDemo = d.Canal;
                        Dados.QNDCanais = 1;
                        Dados.CanaisUtilizados[0] = true;
                        Dados.IniciarBufferGeral(1);
                        this.List.Add(Dados);
                        break;
                    }
                }
                foreach (SELLENO.Classes_Config.DadosPlotagem d in PlotagemInterface)
                {
                    if (d.Origem != null && d.Origem.ToLower().Trim() == "origem4")
                    {
                        DadosComunicacao Dados = new DadosComunicacao();
                        Dados.TipoComunicacao = Geral.e_TiposComunicacao.DemoForca;
                        Dados.Porta = d.Origem;
                        Dados.TipoDemo = d.Canal;
                        Dados.QNDCanais = 1;
                        Dados.CanaisUtilizados[0] = true;
                        Dados.IniciarBufferGeral(1);
                        this.List.Add(Dados);
                        break;
                    }
                }
                foreach (SELLENO.Classes_Config.DadosPlotagem d in PlotagemInterface)
                {
                    if (d.Origem != null && d.Origem.ToLower().Trim() == "origem5")
                    {
                        DadosComunicacao Dados = new DadosComunicacao();
                        Dados.TipoComunicacao = Geral.e_TiposComunicacao.DemoEspirometria;
                        Dados.Porta = d.Origem;
                        Dados.TipoDemo = d.Canal;
                        Dados.QNDCanais = 1;
                        Dados.CanaisUtilizados[0] = true;
                        Dados.IniciarBufferGeral(1);
                        this.List.Add(Dados);
                        break;
                    }
                }
            }
            // The sizing pass. For non-ECG entries, each plot entry on the same port marks its
            // channel as used and adds one to Qnd. Demo origins are skipped, so a demo entry ends
            // with Qnd 0 and keeps the one-channel buffer set above.
            for (int k = 0; k < this.List.Count; k++)
            {
                // Qnd counts matching plot entries, not the highest channel. Channels 1 and 4 give
                // Qnd 2, while QNDCanais is 4.
                int Qnd = 0;
                DadosComunicacao Dados = ((DadosComunicacao)this.List[k]);
                if (Dados.TipoComunicacao != Geral.e_TiposComunicacao.ECG)
                {
                    for (int j = 0; j < PlotagemInterface.Count; j++)
                    {
                        try
                        {
                            if (PlotagemInterface[j].Origem.ToLower().Trim() == Dados.Porta.ToLower().Trim())
                            {
                                if (PlotagemInterface[j].Origem.ToLower() == "origem1" || PlotagemInterface[j].Origem.ToLower() == "origem2" || PlotagemInterface[j].Origem.ToLower() == "origem4" || PlotagemInterface[j].Origem.ToLower() == "origem5")
                                {

                                }
                                else
                                {
                                    // A non-numeric Canal, or a channel outside the
                                    // CanaisUtilizados array, throws here and is handled by the
                                    // catch below.
                                    Dados.CanaisUtilizados[System.Convert.ToInt32(PlotagemInterface[j].Canal) - 1] = true;
                                    Qnd++;
                                }
                            }
                        }
                        catch
                        {
                            // Any failure during sizing shows a localized error and clears the
                            // list, which disposes entries through OnClear. It then returns before
                            // any thread starts, so no driver is created and CarregamentoCompleto
                            // is never raised.
                            MessageBox.Show(this.PegarMensagem("erroconfiguracao") + "\r\n\n" + this.PegarMensagem("possivelerro") + "\n" + this.PegarMensagem("canalinexistente"), this.PegarMensagem("tituloerro"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.List.Clear();
                            PlotagemInterface = null;
                            Interfaces = null;
                            Calibracao = null;
                            return;
                        }
                    }
                }
                else
                {
                    Qnd = Dados.QNDCanais;
                }
                if (Qnd > 0)
                {
                    Dados.IniciarBufferGeral(Qnd);
                }
            }

            // One MTA thread per entry runs Criando with that entry. Criando holds the lock on
            // this instance, so drivers are still built one at a time. These threads are
            // foreground threads, because IsBackground is left at its default.
            foreach (DadosComunicacao d in this.List)
            {
                System.Threading.Thread Thread1 = new System.Threading.Thread(Criando);
                Thread1.SetApartmentState(System.Threading.ApartmentState.MTA);
                Thread1.Start(d);
            }
            Interfaces.Clear();
            Calibracao.Clear();
            PlotagemInterface.Clear();
            // An empty string clears whatever status the configuration loaders last wrote.
            this.EscrevendoEstatus("");
        }
        /// <summary>
        /// Runs on a worker thread started by Carregar and chooses the driver class from
        /// TipoComunicacao. It holds the instance lock for the whole choice, which serializes
        /// creation across the threads. A type with no branch here leaves Comunicacao null, just
        /// like NI, and a null driver on any non-NI entry keeps InvokeVerificarTerminou from
        /// raising the event.
        /// </summary>
        private void Criando(object Dados)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                DadosComunicacao _Dados = (DadosComunicacao)Dados;

                if (_Dados.TipoComunicacao == Geral.e_TiposComunicacao.Pic10 ||
                    _Dados.TipoComunicacao == Geral.e_TiposComunicacao.Pic10Mais ||
                    _Dados.TipoComunicacao == Geral.e_TiposComunicacao.Pic16 ||
                    _Dados.TipoComunicacao == Geral.e_TiposComunicacao.ECG ||
                    _Dados.TipoComunicacao == Geral.e_TiposComunicacao.PIC10USB ||
                    _Dados.TipoComunicacao == Geral.e_TiposComunicacao.Pic10ABS ||
                    _Dados.TipoComunicacao == Geral.e_TiposComunicacao.Pic10TUR)
                {
                    // These serial types share the same driver class, which is built from the
                    // whole entry.
                    _Dados.Comunicacao = new SerialRS232(_Dados);
                    _Dados.Comunicacao.Calibracao = _Calibracao;
                }
                else if (_Dados.TipoComunicacao == Geral.e_TiposComunicacao.DemoECG)
                {
                    // Demo drivers receive only the TipoDemo text, taken from the plot entry's
                    // Canal.
                    _Dados.Comunicacao = new DemoECG(_Dados.TipoDemo);
                    _Dados.Comunicacao.Calibracao = _Calibracao;
                }
                else if (_Dados.TipoComunicacao == Geral.e_TiposComunicacao.DemoPressao)
                {
                    _Dados.Comunicacao = new DemoPressao(_Dados.TipoDemo);
                    _Dados.Comunicacao.Calibracao = _Calibracao;
                }
                else if (_Dados.TipoComunicacao == Geral.e_TiposComunicacao.DemoForca)
                {
                    _Dados.Comunicacao = new DemoForca(_Dados.TipoDemo);
                    _Dados.Comunicacao.Calibracao = _Calibracao;
                }
                else if (_Dados.TipoComunicacao == Geral.e_TiposComunicacao.DemoEspirometria)
                {
                    _Dados.Comunicacao = new DemoEspirometro(_Dados.TipoDemo);
                    _Dados.Comunicacao.Calibracao = _Calibracao;
                }
                else if (_Dados.TipoComunicacao == Geral.e_TiposComunicacao.hidamp01 ||
                        _Dados.TipoComunicacao == Geral.e_TiposComunicacao.HIDAMP8B ||
                        _Dados.TipoComunicacao == Geral.e_TiposComunicacao.hidamp02 ||
                        _Dados.TipoComunicacao == Geral.e_TiposComunicacao.hidamp03)
                {
                    DadosComunicacao _Thread;
                    // HID amplifier types also lock the entry itself while the driver is built.
                    // TipoInterface chooses between the general HID driver and the goniometer
                    // variant.
                    System.Threading.Monitor.Enter(_Thread = _Dados);
                    try
                    {
                        if (_Dados.TipoInterface != SELLENO.Classes_Config.TratarInterfaces.e_TiposInterfaces.Goniometro)
                        {
                            _Dados.Comunicacao = new HID(_Dados);
                        }
                        else
                        {
                            _Dados.Comunicacao = new HIDGoniometro(_Dados);
                        }
                        _Dados.Comunicacao.Calibracao = _Calibracao;
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(_Thread);
                    }
                }
                else if (_Dados.TipoComunicacao == Geral.e_TiposComunicacao.hidgas01 ||
                        _Dados.TipoComunicacao == Geral.e_TiposComunicacao.hidgas02 ||
                        _Dados.TipoComunicacao == Geral.e_TiposComunicacao.hidgas03 ||
                        _Dados.TipoComunicacao == Geral.e_TiposComunicacao.hidgas04 ||
                        _Dados.TipoComunicacao == Geral.e_TiposComunicacao.hidgas05)
                {
                    _Dados.Comunicacao = new HIDMedidorGas(_Dados);
                    _Dados.Comunicacao.Calibracao = _Calibracao;
                }
                else if (_Dados.TipoComunicacao == Geral.e_TiposComunicacao.NI)
                {
                }
                else if (_Dados.TipoComunicacao == Geral.e_TiposComunicacao.hidvon01)
                {
                    _Dados.Comunicacao = new HIDVonFrey(_Dados);
                    _Dados.Comunicacao.Calibracao = _Calibracao;
                }
                else if (_Dados.TipoComunicacao == Geral.e_TiposComunicacao.hidsens01)
                {
                    _Dados.Comunicacao = new HIDSensorMovimentacao(_Dados);
                    _Dados.Comunicacao.Calibracao = _Calibracao;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }

            // Runs after the lock is released. Each finishing thread checks the whole list, so
            // CarregamentoCompleto can fire more than once, or not at all if a driver was not created.
            this.InvokeVerificarTerminou(((DadosComunicacao)Dados).Porta);
        }
        /// <summary>
        /// Entries without a driver are skipped. When an Interfaces object is given, each HID
        /// driver first receives the interface settings looked up by port. The type test accepts
        /// HID and its direct subclasses only, so a class two levels below HID gets no settings.
        /// The as cast passes null if the lookup returns another type.
        /// </summary>
        public void Iniciar(Interfaces.ClasseGeralTesteInterfaces Interfaces)
        {
            for (int i = 0; i < this.List.Count; i++)
            {
                DadosComunicacao Dados = ((DadosComunicacao)this.List[i]);

                if (Dados.Comunicacao != null)
                {
                    if (Interfaces != null)
                    {
                        if (Dados.Comunicacao.GetType() == typeof(HID) || Dados.Comunicacao.GetType().BaseType == typeof(HID))
                        {
                            ((HID)Dados.Comunicacao).SetConfiguracao(Interfaces.RetornarDadosInterface(Dados.Porta) as SELLENO.Classes_Gerais.clDadosInterfaceSELLENO);
                        }
                    }
                    Dados.Comunicacao.Iniciar();
                }
            }
        }
        /// <summary>
        /// Stops each created driver in list order. Entries without a driver are skipped.
        /// </summary>
        public void Parar()
        {
            for (int i = 0; i < this.List.Count; i++)
            {
                DadosComunicacao Dados = (DadosComunicacao)this.List[i];
                if (Dados.Comunicacao != null)
                {
                    Dados.Comunicacao.Parar();
                }
            }
        }
        /// <summary>
        /// Copies each used channel into its buffer and stores the sample count. An entry whose
        /// driver is null, for example an NI entry, is skipped, as in Iniciar and Parar.
        /// </summary>
        public unsafe void Ler()
        {
            for (int i = 0; i < List.Count; i++)
            {
                DadosComunicacao Dados = (DadosComunicacao)List[i];
                if (Dados.Comunicacao == null) continue;
                // Channels are numbered from 1 for ReadBufferTo and stored at index k-1 in
                // CanaisUtilizados and Buffers. Tamanho receives the count that ReadBufferTo
                // returns.
                for (int k = 1; k <= Dados.QNDCanais; k++)
                {
                    if (Dados.CanaisUtilizados[k - 1])
                    {
                        // ECG reads reset the driver's position before every channel after the
                        // first, so each channel is read from the same starting point. Every
                        // entry's position is reset again after all its channels are read.
                        if (Dados.TipoComunicacao == Geral.e_TiposComunicacao.ECG & k > 1)
                        {
                            Dados.Comunicacao.ZerarPosicao();
                        }
                        Dados.Buffers[k - 1].Tamanho = Dados.Comunicacao.ReadBufferTo(k, Dados.Buffers[k - 1].Buffers);
                    }
                }
                Dados.Comunicacao.ZerarPosicao();
            }
        }
        /// <summary>
        /// Returns a two-slot array. Only slot 0 is set: to LerValoresCanal of the last entry whose
        /// port matches, ignoring case and surrounding spaces. Slot 1 stays null, and a port with
        /// no match leaves both slots null.
        /// </summary>
        public object[] Vincular(string Porta)
        {
            object[] RetornoMetodos = new object[2];
            for (int i = 0; i < this.List.Count; i++)
            {
                DadosComunicacao Dados = ((DadosComunicacao)this.List[i]);
                if (Dados.Porta.ToLower().Trim() == Porta.ToLower().Trim())
                {
                    RetornoMetodos[0] = Dados.LerValoresCanal;
                }
            }
            return RetornoMetodos;
        }
        /// <summary>
        /// Returns the Escrever method, matched to the EscreverValorHandler signature, from the
        /// first entry on that port that has a driver. It returns null when there is none.
        /// </summary>
        public ClasseBase.EscreverValorHandler VincularEscreverValor(string Porta)
        {
            for (int i = 0; i < this.List.Count; i++)
            {
                DadosComunicacao Dados = (DadosComunicacao)this.List[i];
                if (Dados != null && Dados.Comunicacao != null && Dados.Porta.ToLower().Trim() == Porta.ToLower().Trim())
                {
                    return Dados.Comunicacao.Escrever;
                }
            }
            return null;
        }
        /// <summary>
        /// Same search as VincularEscreverValor, but binds the EscreverValoresHandler signature.
        /// Any exception is swallowed and yields null.
        /// </summary>
        public ClasseBase.EscreverValoresHandler VincularEscreverValores(string Porta)
        {
            try
            {
                for (int i = 0; i < this.List.Count; i++)
                {
                    DadosComunicacao Dados = (DadosComunicacao)this.List[i];
                    if (Dados != null && Dados.Comunicacao != null && Dados.Porta.ToLower().Trim() == Porta.ToLower().Trim())
                    {
                        return Dados.Comunicacao.Escrever;
                    }
                }
            }
            catch { }
            return null;
        }
        /// <summary>
        /// An unknown port returns Pic10Mais, so a caller cannot tell a missing port from a real
        /// Pic10Mais entry.
        /// </summary>
        public Geral.e_TiposComunicacao RetornarTipoComunicacao(string Porta)
        {
            for (int i = 0; i < this.List.Count; i++)
            {
                DadosComunicacao Dados = (DadosComunicacao)this.List[i];
                if (Dados.Porta.ToLower().Trim() == Porta.ToLower().Trim())
                {
                    return Dados.TipoComunicacao;
                }
            }
            return Geral.e_TiposComunicacao.Pic10Mais;
        }
        /// <summary>
        /// Returns the first entry whose port matches, ignoring case and surrounding spaces, or
        /// null when none does.
        /// </summary>
        public DadosComunicacao RetornarDadosComunicacao(string Porta)
        {
            for (int i = 0; i < this.List.Count; i++)
            {
                DadosComunicacao Dados = (DadosComunicacao)this.List[i];
                if (Dados.Porta.ToLower().Trim() == Porta.ToLower().Trim())
                {
                    return Dados;
                }
            }
            return null;
        }
        /// <summary>
        /// A removed entry is disposed, so it must not be reused after Remove or RemoveAt.
        /// </summary>
        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value); // perform default behavior
            ((DadosComunicacao)value).Dispose();
            value = null;
        }
        /// <summary>
        /// CollectionBase calls this before emptying the list, so every entry is still present to
        /// be disposed.
        /// </summary>
        protected override void OnClear()
        {
            for (int i = 0; i < this.List.Count; i++)
            {
                ((DadosComunicacao)this.List[i]).Dispose();
            }
            base.OnClear(); // perform default behavior
        }
        /// <summary>
        /// Clearing disposes every entry, but the collection itself stays usable and can be loaded
        /// again with Carregar.
        /// </summary>
        public void Dispose()
        {
            this.Clear();
        }
    }
}

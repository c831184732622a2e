/*
 * Keeps a list of DadosInterface entries keyed by port name and refreshes it from tab-separated
 * text lines. A refresh cycle calls IniciaAtualizacao to clear every entry's Existe flag. It then
 * calls Add once per reported line, which either appends a new entry or copies fresh data into the
 * matching non-manual entry and marks it present. It ends with RemoverInexistentes, which drops
 * entries that are neither present nor manual unless an AntesDeRemoverInterface handler vetoes.
 * SetarManual rewrites an entry from a given line and pins it as manual, so later refreshes
 * neither overwrite nor remove it.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Interfaces
{
    /// <summary>
    /// Adding and removing entries locks on the instance, but the indexer, Existe, RetornarIndex,
    /// IniciaAtualizacao and Dispose take no lock.
    /// </summary>
    public class ColecaoInterfaces : CollectionBase, IDisposable
    {
        #region Variaveis

        private d_RemovendoInterface d_AntesDeRemoverInterface;
        private d_InterfaceRemovida _InterfaceRemovida;

        public event d_RemovendoInterface AntesDeRemoverInterface
        {
            // Synchronized on an instance accessor locks on this, so subscribing waits on the same
            // monitor as the lock(this) blocks below.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { d_AntesDeRemoverInterface += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { d_AntesDeRemoverInterface -= value; }
        }

        public event d_InterfaceRemovida InterfaceRemovida
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _InterfaceRemovida += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _InterfaceRemovida -= value; }
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Any handler can set Remover to false to keep the entry. An exception from a handler is
        /// swallowed, so handlers later in the chain do not run and Remover keeps whatever value it
        /// had at that point.
        /// </summary>
        private void InvokeAntesDeRemoverInterface(DadosInterface Interface, ref bool Remover)
        {
            try
            {
                if (d_AntesDeRemoverInterface != null)
                    d_AntesDeRemoverInterface(Interface, ref Remover);
            }
            catch { }
        }

        private void InvokeInterfaceRemovida(DadosInterface Interface)
        {
            try
            {
                if (_InterfaceRemovida != null)
                    _InterfaceRemovida(Interface);
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// The cast means a stored object that is not a DadosInterface throws on read.
        /// </summary>
        public DadosInterface this[int index]
        {
            get { return (DadosInterface)List[index]; }
            set { List[index] = value; }
        }

        internal DadosInterface RetornarInterface(string Porta)
        {
            // When the port is absent, RetornarIndex gives -1, so List[-1] throws instead of
            // returning null.
            return (DadosInterface)List[RetornarIndex(Porta)];
        }

        public DadosInterface Add(string DadoInterface, DadosInterface Dados)
        {
            return Add(DadoInterface, Dados, null);
        }

        /// <summary>
        /// Field 0 of the line is the port. Without ProcessarExterno, Dados itself is filled and
        /// used as x. When the port already exists, x is only a source for CopyTo and is returned
        /// to the caller without being stored.
        /// </summary>
        public DadosInterface Add(string DadoInterface, DadosInterface Dados, d_ProcessarExternamente ProcessarExterno)
        {
            string[] dadoSplitado;
            DadosInterface x = null;
            lock (this)
            {
                dadoSplitado = DadoInterface.Split("\t".ToCharArray());//dadoSplitado[0] = porta

                if (ProcessarExterno == null)
                {
                    x = ProcessarInterface(DadoInterface, Dados);
                }
                else
                {
                    x = ProcessarExterno(DadoInterface);
                }                

                // The existence test trims and ignores case, while RetornarIndex only ignores
                // case. If the two disagree, the index is -1 and nothing is stored or marked.
                if (Existe(dadoSplitado[0]))
                {
                    int index = RetornarIndex(x.Porta);

                    if (index >= 0)
                    {
                        DadosInterface y = (DadosInterface)List[index];
                        // Manual entries keep their settings but are still marked present, so
                        // RemoverInexistentes treats them as seen.
                        if (!y.Manual)
                        {
                            x.CopyTo(y);
                        }
                        y.Existe = true;

                        y = null;
                    }
                }
                else
                {
                    x.Existe = true;
                    List.Add(x);
                }
            }
            return x;
        }

        /// <summary>
        /// Appends as given, with no parsing and no duplicate-port check.
        /// </summary>
        public DadosInterface Add(DadosInterface Interface)
        {
            lock (this)
            {
                List.Add(Interface);
            }
            return Interface;
        }

        /// <summary>
        /// Both sides are trimmed and lower-cased, so "com3 " matches "COM3".
        /// </summary>
        public bool Existe(string Porta)
        {
            foreach (DadosInterface I in List)
            {
                if (I.Porta.Trim().ToLower() == Porta.Trim().ToLower())
                    return true;
            }
            
            return false;
        }

        /// <summary>
        /// Returns the first match, comparing case-insensitively without trimming.
        /// </summary>
        internal int RetornarIndex(string Porta)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (((DadosInterface)List[i]).Porta.ToLower() == Porta.ToLower())
                {
                    return i;
                }
            }
            return -1;
        }

        private int IsolarNumero(string Texto)
        {
            // Starting from "0" means a text with no digits parses as 0. For example, "COM12"
            // collects "012" and returns 12. A digit run too long for an int makes int.Parse
            // throw.
            string Retorno = "0";
            string Letra = "";
            for (int i = 0; i < Texto.Length; i++)
            {
                Letra = Texto.Substring(i, 1);
                if (Letra == "0" || Letra == "1" || Letra == "2" || Letra == "3" || Letra == "4" || Letra == "5" || Letra == "6" || Letra == "7" || Letra == "8" || Letra == "9")
                    Retorno += Letra;
            }
            return int.Parse(Retorno);
        }

        /// <summary>
        /// Writes straight into the Interface passed in and returns that same object. The line
        /// needs at least four tab-separated fields: port, a field with "@" stripped, baudrate and
        /// status word. Fewer fields throw.
        /// </summary>
        private DadosInterface ProcessarInterface(string DadoInterface, DadosInterface Interface)
        {
            DadosInterface Ret = Interface;
            string[] Administrador;
            Administrador = DadoInterface.Split("\t".ToCharArray());
            string[] dados = Administrador[1].Replace("@", "").Split("_".ToCharArray());
            Ret.Porta = Administrador[0];
            Ret.Baudrate = Administrador[2];
            // For example, with an empty Modelo, "COM3\tx\t9600\ttestado" leaves Baudrate empty
            // and Estatus Testado. With a Modelo set, the same line keeps 9600 and gives OK.
            if(Ret.Modelo == "" && Administrador[3].ToLower() != "testando")
                Ret.Baudrate = "";
            if (Administrador[3].ToLower() == "testado" & Ret.Modelo == "")
                Ret.Estatus = DadosInterface.e_EstatusInterfaces.Testado;
            else if (Administrador[3].ToLower() == "testado")
                Ret.Estatus = DadosInterface.e_EstatusInterfaces.OK;
            else if (Administrador[3].ToLower() == "testando")
                Ret.Estatus = DadosInterface.e_EstatusInterfaces.Testando;
            else if (Administrador[3].ToLower() == "emuso")
                Ret.Estatus = DadosInterface.e_EstatusInterfaces.Usada;

            Administrador = null;
            return Ret;
        }

        /// <summary>
        /// Obsolete with error set to true, so any call to this method fails to compile.
        /// </summary>
        [Obsolete("Verificar se o SELLENO utiliza esta função", true)]
        private void SetarConfiguracoesPorModelo(DadosInterface Dados, string Versao, string Status)
        {
            if (Dados.Modelo.ToLower() == "selleno" || Dados.Modelo.ToLower() == "avs1004v")
            {
                Dados.Modelo = Dados.Modelo + " v" + Versao;
                Dados.Comunicacao = "PIC10+";
            }
        }

        public void SetarManual(string Porta, string Configuracao)
        {
            try
            {
                lock (this)
                {
                    DadosInterface Dado = null;

                    int i = 0;
                    // Keeps i after the break so the matching slot can be written back below.
                    for (; i < List.Count; i++)
                    {
                        if (((DadosInterface)List[i]).Porta.ToLower() == Porta.ToLower())
                        {
                            Dado = (DadosInterface)List[i];
                            break;
                        }
                    }

                    if (Dado != null)
                    {
                        // Because ProcessarInterface fills Dado itself, Novo is the same object.
                        // Its port now comes from Configuracao, and the Dispose branch below is
                        // skipped.
                        DadosInterface Novo = ProcessarInterface(Configuracao, Dado);
                        if (Novo.Porta == Dado.Porta)
                        {
                            Novo.Manual = true;
                            Novo.CopyTo(List[i]);
                        }
                        if (!ReferenceEquals(Novo, Dado))
                            Novo.Dispose();
                        Novo = null;
                    }
                    Dado = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Must run before the Add calls of a refresh, otherwise stale entries still count as
        /// present.
        /// </summary>
        public void IniciaAtualizacao()
        {
            for (int i = 0; i < List.Count; i++)
            {
                ((DadosInterface)List[i]).Existe = false;
            }
        }

        public void RemoverInexistentes(Interfaces.TextoHandler Debug)
        {
            lock (this)
            {
                for (int i = 0; i < List.Count; i++)
                {
                    bool Remover = true;
                    DadosInterface Inter = (DadosInterface)List[i];

                    // The handler is consulted for every entry, including present ones, but its
                    // answer only matters for absent, non-manual entries.
                    InvokeAntesDeRemoverInterface((DadosInterface)List[i], ref Remover);
                    if (!((DadosInterface)List[i]).Existe && !((DadosInterface)List[i]).Manual && Remover != false)
                    {
                        try
                        {
                            // The log names the USB path when USB information exists, otherwise
                            // the port. A failing Debug callback does not stop the removal.
                            if (Debug != null)
                            {
                                string texto = " Existe: " + Inter.Existe.ToString() + " - Manual: " + Inter.Manual.ToString() + " - Remover: " + Remover.ToString();
                                if (Inter.InformacaoUSB == null)
                                    Debug("Removendo interface: " + Inter.Porta + texto);
                                else
                                    Debug("Removendo interface: " + Inter.InformacaoUSB.Path + texto);
                            }
                        }
                        catch { }
                        List.RemoveAt(i);
                        // Subscribers see the entry after it has left the list but before it is
                        // disposed.
                        InvokeInterfaceRemovida(Inter);
                        Inter.Dispose();
                        Inter = null;
                        // RemoveAt shifts later entries down by one. For example, removing index 2
                        // of 5 moves the old index 3 into slot 2, and i-- makes the loop revisit
                        // slot 2.
                        i--;
                    }
                    else if (!((DadosInterface)List[i]).Existe)
                    {
                        ((DadosInterface)List[i]).Estatus = DadosInterface.e_EstatusInterfaces.Erro;
                        if (((DadosInterface)List[i]).InformacaoUSB != null)
                            ((DadosInterface)List[i]).InformacaoUSB.Estatus = USB.InterfaceInformation.e_Estatus.Nenhum;
                    }
                    else if (Inter.Existe && Inter.Manual)
                    {
                        ((DadosInterface)List[i]).Estatus = DadosInterface.e_EstatusInterfaces.OK;
                    }
                }
            }
        }

        public void Dispose()
        {
            // Entries are taken out of the list but not disposed here.
            List.Clear();
            d_AntesDeRemoverInterface = null;
            _InterfaceRemovida = null;
        }

        /// <summary>
        /// Handlers set Remover to false to keep the entry.
        /// </summary>
        public delegate void d_RemovendoInterface(DadosInterface Interface, ref bool Remover);
        public delegate void d_InterfaceRemovida(DadosInterface Interface);
        /// <summary>
        /// Receives the whole raw line and returns the object Add stores or copies from.
        /// </summary>
        public delegate DadosInterface d_ProcessarExternamente(string DadosInterface);
    }
}

/*
 * Keeps a list of DadosInterface entries that can be looked up, tested and removed by port name,
 * with ports compared without regard to case. It also stores the list as Interfaces.xml in a given
 * folder. Salvar rebuilds that file from scratch and has each entry write its own record. Carregar
 * reads the records back and appends them to whatever the list already holds. EscreverEstatus can
 * be set to receive a status text while loading.
 */
using System;
using System.Collections.Generic;
using SELLENO.XML;
using System.IO;
using SELLENO.Comunicacao;
using SELLENO.Classes_Gerais;
using SELLENO.Idiomas.ClasseConfig;
namespace SELLENO.Classes_Config
{
    [Serializable()]
    class ColecaoInterface : System.Collections.CollectionBase
    {
        #region Delegate Estatus
        /// <summary>
        /// Optional status callback; EscrevendoEstatus does nothing while it is unset, so loading
        /// works without one.
        /// </summary>
        private UsoGeral.DelegateTextoHandler _EscreverEstatus;

        private void EscrevendoEstatus(string Texto)
        {
            if (_EscreverEstatus != null)
                _EscreverEstatus(Texto);
        }

        public UsoGeral.DelegateTextoHandler EscreverEstatus
        {
            set
            {
                _EscreverEstatus = value;
            }
        }
        #endregion


        public ColecaoInterface()
        { }
        #region Propriedades
        public DadosInterface this[int index]
        {
            get
            {
                return (DadosInterface)List[index];
            }
            set
            {
                List[index] = (object)value;
            }
        }
        /// <summary>
        /// Scans from the first entry and returns or replaces the first one whose port matches
        /// ignoring case, so "COM1" finds an entry stored as "com1"; the loop has no end test of
        /// its own and expects the port to be present, which Existe can confirm.
        /// </summary>
        public DadosInterface this[string porta]
        {
            get
            {
                int i=0;
                while (true)
                {
                    if (((DadosInterface)List[i]).Porta.ToLower() == porta.ToLower())
                    {
                        return (DadosInterface)List[i];
                    }
                    i++;
                }
            }
            set
            {
                int i = 0;
                while (true)
                {
                    if (((DadosInterface)List[i]).Porta.ToLower() == porta.ToLower())
                    {
                        List[i] = (object)value;
                        return;
                    }
                    i++;
                }
            }
        }
        #endregion

        #region Overrides
        public int Add(DadosInterface Interface)
        {
            return List.Add(Interface);
        }
        #endregion

        #region Metodos
        public bool Existe(string Porta)
        {
            foreach (DadosInterface D in List)
            {
                if (D.Porta.ToLower() == Porta.ToLower())
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Only the first matching entry is removed; an unknown port leaves the list unchanged.
        /// </summary>
        public void Remove(string Porta)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (((DadosInterface)List[i]).Porta.ToLower() == Porta.ToLower())
                {
                    RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Caminho is joined to the file names with no separator added, so it must end with one:
        /// "C:\cfg\" gives "C:\cfg\Interfaces.xml". Records are written in list order before saving
        /// and closing.
        /// </summary>
        public void Salvar(string Caminho)
        {
            EscreverXMLBase EscXML;

            EscXML = CriarInterfaces(Caminho);
            foreach (DadosInterface Data in List)
            {
                Data.Salvar(EscXML);
            }

            EscXML.Salvar();
            EscXML.Fechar();
            EscXML = null;
        }

        /// <summary>
        /// Deleting the old XML and XSD first keeps records from an earlier save out of the new
        /// file; the table schema is declared before Tabela selects it.
        /// </summary>
        private EscreverXMLBase CriarInterfaces(string Caminho)
        {
            if (File.Exists(Caminho + "Interfaces.xml"))
                File.Delete(Caminho + "Interfaces.xml");

            if (File.Exists(Caminho + "Interfaces.xsd"))
                File.Delete(Caminho + "Interfaces.xsd");


            EscreverXMLBase EscXML = new EscreverXMLBase();
            EscXML.SetPath(Caminho + "Interfaces.xml");

            DadosInterface.CriarTabelaXML(ref EscXML, "Interfaces");
            EscXML.Tabela = "Interfaces";

            return EscXML;
        }

        public void Carregar(string Caminho)
        {
            EscrevendoEstatus(Idiomas.Idiomas.RetornaMensagem("carregandointerfaces", typeof(Mensagens)));
            // A missing file leaves the list as it was, after the status text has already been
            // sent.
            if (!File.Exists(Caminho + "Interfaces.xml"))
                return;

            EscreverXMLBase EscXML = new EscreverXMLBase();
            EscXML.SetPath(Caminho + "Interfaces.xml");
            EscXML.Tabela = "Interfaces";

            EscXML.PrimeiroRegistro();
            while (!EscXML.EOF())
            {
                DadosInterface Inter = new DadosInterface();
                Inter.Carregar(EscXML);
                // Records with an empty Interface value are skipped; ports already in the list are
                // not checked, so loading twice appends the entries again.
                if(Inter.Interface != "")
                    Add(Inter);
                EscXML.ProximoRegistro();
            }

            EscXML.Fechar();
            EscXML = null;
        }

        #endregion
    }
}

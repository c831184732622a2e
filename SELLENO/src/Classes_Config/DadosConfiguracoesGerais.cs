/*
 * Holds the general plot settings (graphics adapter, video memory, software acceleration flag,
 * sensitivity, range and Von Frey plot flag), with defaults set in the constructor. Salvar and
 * Carregar store these settings as one row of "Gerais.xml" in the configuration folder, using a
 * schema embedded in the assembly. Sensitivity and range are stored as whole numbers scaled by
 * 100. When loading, each value is read only if the table has a column with that caption, and the
 * adapter is rebuilt from the stored name and id only after all columns are read. ExisteAdaptador
 * checks whether the current adapter is among those CurveControl.GetAdapters reports.
 */
using System;
using System.Collections.Generic;
using XNAPlot;
using System.Data;
using System.Reflection;

namespace SELLENO.Classes_Config
{
    internal class DadosConfiguracoesGerais
    {
        private CurveControl.s_Adapters _Adaptador;
        /// <summary>
        /// Starts at 512; the property setter keeps it at or above that, but Carregar assigns the
        /// field directly from the file.
        /// </summary>
        private int _MemoriaDeVideo;
        private bool _AceleracaoSoftware;
        private double _Sensibilidade;
        private double _Range;
        private bool _PlotarVonFrey;

        public DadosConfiguracoesGerais()
        {
            _Adaptador = CurveControl.GetDefaultAdapter();
            _MemoriaDeVideo = 512;
            _AceleracaoSoftware = false;
            _PlotarVonFrey = false;
            _Sensibilidade = 0.1;
            _Range = 0.05;
        }

        #region Propriedades

        public CurveControl.s_Adapters Adaptador
        {
            get
            {
                return _Adaptador;
            }
            set
            {
                _Adaptador = value;
            }
        }

        public int MemoriaDeVideo
        {
            get
            {
                return _MemoriaDeVideo;
            }
            set
            {
                // Values under 512 are ignored, so setting 256 leaves the current value in place.
                if (value >= 512 && value != _MemoriaDeVideo)
                {
                    _MemoriaDeVideo = value;
                }
            }
        }

        public bool AceleracaoSoftware
        {
            get
            {
                return _AceleracaoSoftware;
            }
            set
            {
                _AceleracaoSoftware = value;
            }
        }

        public double Range
        {
            get
            {
                return _Range;
            }
            set
            {
                _Range = value;
            }
        }

        public double Sensibilidade
        {
            get
            {
                return _Sensibilidade;
            }
            set
            {
                _Sensibilidade = value;
            }
        }

        public bool PlotarVonFrey
        {
            get
            {
                return _PlotarVonFrey;
            }
            set
            {
                _PlotarVonFrey = value;
            }
        }

        #endregion

        #region Arquivo

        public void Salvar()
        {
            DataSet Dados = new DataSet();
            Dados.ReadXmlSchema(Assembly.GetExecutingAssembly().GetManifestResourceStream("SELLENO.Constantes.schConfiguracoesGerais.xsd"));
            // Rows.Add fills cells by position, so this order must match the column order of the
            // embedded schema.
            Dados.Tables[0].Rows.Add(_Adaptador.Name,
                                     _Adaptador.DeviceId.ToString(),
                                     _MemoriaDeVideo.ToString(),
                                     _AceleracaoSoftware.ToString(),
                                     ((int)(_Sensibilidade * 100)).ToString(),
                                     ((int)(_Range * 100)).ToString(),
                                     _PlotarVonFrey.ToString()
                );
            // WriteXml with a path replaces any existing file, so only this one row is kept.
            Dados.WriteXml(Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes() + "Gerais.xml");
            Dados.Dispose();
            Dados = null;
        }

        public void Carregar()
        {
            try
            {
                // Start from the current adapter so that a missing column keeps its present name
                // or id.
                string NomeAdaptador = _Adaptador.Name;
                int DeviceId = _Adaptador.DeviceId;

                DataSet gerais = new DataSet();
                gerais.ReadXmlSchema(Assembly.GetExecutingAssembly().GetManifestResourceStream("SELLENO.Constantes.schConfiguracoesGerais.xsd"));
                gerais.ReadXml(Classes_Gerais.UsoGeral.RetornarPastaConfiguracoes() + "Gerais.xml");

                object retorno = null;

                if (gerais.Tables[0].Rows.Count > 0)
                {
                    if (ExisteColuna(gerais, "devicename"))
                    {
                        retorno = gerais.Tables[0].Rows[0]["devicename"];
                        if (retorno != null)
                        {
                            NomeAdaptador = retorno.ToString();
                        }
                    }

                    if (ExisteColuna(gerais, "deviceid"))
                    {
                        retorno = gerais.Tables[0].Rows[0]["deviceid"];
                        if (retorno != null)
                        {
                            DeviceId = Convert.ToInt32(retorno);
                        }
                    }

                    if (ExisteColuna(gerais, "memoriadevideo"))
                    {
                        retorno = gerais.Tables[0].Rows[0]["memoriadevideo"];
                        if (retorno != null)
                        {
                            _MemoriaDeVideo = Convert.ToInt32(retorno);
                        }
                    }

                    if (ExisteColuna(gerais, "aceleracaosoftware"))
                    {
                        retorno = gerais.Tables[0].Rows[0]["aceleracaosoftware"];
                        // TryParse leaves false in the field when the text is not a boolean.
                        bool.TryParse(retorno.ToString(), out _AceleracaoSoftware);
                    }

                    if (ExisteColuna(gerais, "sensibilidade"))
                    {
                        retorno = gerais.Tables[0].Rows[0]["sensibilidade"];
                        if (retorno != null)
                        {
                            // Reverses the scaling done in Salvar, so a stored 25 becomes 0.25.
                            _Sensibilidade = Convert.ToDouble(retorno) / 100;
                        }
                    }

                    if (ExisteColuna(gerais, "range"))
                    {
                        retorno = gerais.Tables[0].Rows[0]["range"];
                        if (retorno != null)
                        {
                            _Range = Convert.ToDouble(retorno) / 100;
                        }
                    }

                    if (ExisteColuna(gerais, "vonfrey"))
                    {
                        retorno = gerais.Tables[0].Rows[0]["vonfrey"];
                        if (retorno != null)
                        {
                            _PlotarVonFrey = Convert.ToBoolean(retorno);
                        }
                    }
                }

                gerais.Dispose();
                gerais = null;

                // Any exception, such as a missing file, ends loading silently. Fields assigned
                // before it keep their new values, and the adapter is not rebuilt.
                _Adaptador = new CurveControl.s_Adapters(NomeAdaptador, DeviceId);
            }
            catch
            {
            }
        }

        public bool ExisteAdaptador()
        {
            bool Retorno = false;

            List<CurveControl.s_Adapters> Lista = CurveControl.GetAdapters();

            // Linear search that stops at the first adapter Equals accepts.
            foreach ( CurveControl.s_Adapters ad in Lista)
            {
                if (ad.Equals(_Adaptador))
                {
                    Retorno = true;
                    break;
                }
            }
            Lista.Clear();
            Lista = null;

            return Retorno;
        }

        /// <summary>
        /// Compares Caption in lower case against the first table only; a DataColumn's Caption
        /// falls back to its ColumnName when none is set.
        /// </summary>
        private static bool ExisteColuna(DataSet dataset, string Coluna)
        {
            for (int i = 0; i < dataset.Tables[0].Columns.Count; i++)
            {
                if (dataset.Tables[0].Columns[i].Caption.ToLower() == Coluna.ToLower())
                {
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}

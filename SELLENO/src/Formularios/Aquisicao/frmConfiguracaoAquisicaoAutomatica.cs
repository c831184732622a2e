/*
 * Defines the automatic-save settings: public fields for the flags, start time and count type, and
 * properties that normalize the folder path and channel count. CopyTo and Clone copy one instance
 * into another, so the dialog and its caller never share a name list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SELLENO.Formularios.Aquisicao
{
    #region Classes

    internal partial class frmConfiguracaoAquisicaoAutomatica : Form
    {
        /// <summary>
        /// Created in the parameterless constructor, loaded through CopyTo and filled by the OK
        /// handler.
        /// </summary>
        private cli_AquisicaoAutomatica _AquisicaoAutomatica;

        #region Propriedades
        public class cli_AquisicaoAutomatica
        {
            public bool AutoSalvar;
            public bool SepararCanais;
            public bool IniciarNovaAquisicao;
            public DateTime DataInicio;

            /// <summary>
            /// NomesArquivos exposes this list read-only, so callers can change its contents but
            /// never replace the list.
            /// </summary>
            private List<string> _Arquivos = new List<string>();
            private string _CaminhoSalvar = "";
            /// <summary>
            /// The property setter keeps this between 1 and 8; with separate files on, the dialog
            /// enables this many name boxes.
            /// </summary>
            private byte _TotalDeCanais = 1;
            public bool UtilizarDataNoNome = true;
            public Scripts.scptContadorTempo.e_TipoContagem TipoContagem = Scripts.scptContadorTempo.e_TipoContagem.Horas_24;

            public List<string> NomesArquivos
            {
                get
                {
                    return _Arquivos;
                }
            }

            public string CaminhoSalvar
            {
                get
                {
                    return _CaminhoSalvar;
                }
                // Null is stored as empty text and other values are trimmed, so the getter never
                // returns null.
                set
                {
                    if (value == null)
                    {
                        value = "";
                    }
                    _CaminhoSalvar = value.Trim();
                }
            }

            public byte TotalDeCanais
            {
                get
                {
                    return _TotalDeCanais;
                }
                set
                {
                    // Out-of-range values reset to 1 rather than being clamped, so 0 and 9 both
                    // become 1.
                    if ((value < 1) || (value > 8))
                    {
                        value = 1;
                    }
                    _TotalDeCanais = value;
                }
            }

            public cli_AquisicaoAutomatica() { }

            /// <summary>
            /// When Destino is null this does nothing and returns null. Otherwise it overwrites
            /// every field of Destino, rebuilds its name list from this instance's non-null entries
            /// and returns Destino.
            /// </summary>
            public cli_AquisicaoAutomatica CopyTo(cli_AquisicaoAutomatica Destino)
            {

                if (Destino != null)
                {
                    Destino.AutoSalvar = this.AutoSalvar;
                    Destino.CaminhoSalvar = _CaminhoSalvar;
                    Destino.SepararCanais = this.SepararCanais;
                    Destino.IniciarNovaAquisicao = this.IniciarNovaAquisicao;
                    Destino.TotalDeCanais = _TotalDeCanais; //Propriedade que remove os inválidos
                    Destino.DataInicio = this.DataInicio;

                    // Clearing first keeps names already in Destino from mixing with the copied
                    // ones.
                    Destino.NomesArquivos.Clear();

                    Destino.UtilizarDataNoNome = this.UtilizarDataNoNome;
                    Destino.TipoContagem = this.TipoContagem;
                    for (int i = 0; i < _Arquivos.Count; i++)
                    {
                        if (_Arquivos[i] != null)
                        {
                            Destino.NomesArquivos.Add(_Arquivos[i]);
                        }
                    }

                }

                return Destino;
            }

            /// <summary>
            /// Fills a fresh instance through CopyTo, so the clone has its own name list.
            /// </summary>
            public cli_AquisicaoAutomatica Clone()
            {
                return this.CopyTo(new cli_AquisicaoAutomatica());
            }
        }
        #endregion
    }
    #endregion
}

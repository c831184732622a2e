/*
 * Maps the save-format names shown to the user to flag enum values and to the SalvarArquivo writer
 * for each format. Display names are enum names with underscores replaced by spaces, and
 * RetornarTipo restores the underscores, so names from RetornarValores round-trip through
 * RetornarArquivo and RetornarComplementoExtensao. The gas-analyser format is listed and created
 * only when SalvarGases.PodeSalvarFormato allows it.
 */
using System;
using System.Collections.Generic;

namespace SELLENO.Classes_Salvar.Formatos
{
    internal static class Formatos
    {
        #region Tipos

        /// <summary>
        /// The values are distinct powers of two. Enum.Parse therefore also accepts numbers, so "3"
        /// parses as SELLENO_V2 | ASCII.
        /// </summary>
        [Flags]
        public enum e_Formatos
        {
            NONE = 0,
            SELLENO_V2 = 1 ,
            ASCII = 2,
            ASCII_com_tempo = 4,
            Analisador_Gás = 8
        }

        #endregion

        public static string[] RetornarValores()
        {
            string[] r = Enum.GetNames(typeof(e_Formatos));
            List<string> strs = new List<string>();
            for( int i = 0; i < r.Length ; i++)
            {
                // NONE is matched case-insensitively and never offered as a choice.
                if( r[i].ToLower() != "none" )
                {
                    // For example, "ASCII_com_tempo" becomes "ASCII com tempo"; RetornarTipo turns
                    // it back into the enum value for the check below.
                    r[i] = r[i].Replace("_", " ");
                    if (RetornarTipo(r[i]) == e_Formatos.Analisador_Gás)
                    {
                        if (SalvarGases.PodeSalvarFormato())
                        {
                            strs.Add(r[i]);
                        }
                    }
                    else
                    {
                        strs.Add(r[i]);
                    }

                }
            }
            
            return strs.ToArray();
        }

        /// <summary>
        /// Accepts a display name or an enum name. Text that fails to parse silently yields
        /// SELLENO_V2, so a typo saves in that format.
        /// </summary>
        public static e_Formatos RetornarTipo(string Valor)
        {
            e_Formatos retorno = e_Formatos.SELLENO_V2;
            try
            {
                // This Enum.Parse call is case-sensitive, so "ascii" falls back to SELLENO_V2. A
                // null Valor throws inside the try and gets the same fallback.
                retorno = (e_Formatos)Enum.Parse(typeof(e_Formatos), Valor.Replace(" ", "_"));
            }
            catch
            {
            }

            return retorno;
        }

        public static SalvarArquivo RetornarArquivo(string Valor, string Caminho)
        {
            SalvarArquivo Retorno;
            e_Formatos entrada = RetornarTipo(Valor);
            // A combined or numeric value such as "3" matches no case and reaches the default
            // branch, which throws.
            switch (entrada)
            {
                case e_Formatos.SELLENO_V2:
                    Retorno = new SalvarSELLENO( Caminho );
                    break;
                case e_Formatos.ASCII:
                    Retorno = new SalvarASCII( Caminho );
                    break;
                case e_Formatos.ASCII_com_tempo:
                    Retorno = new SalvarASCIITempo(Caminho);
                    break;
                case e_Formatos.Analisador_Gás:
                    if (SalvarGases.PodeSalvarFormato())
                    {
                        Retorno = new SalvarGases(Caminho);
                    }
                    else
                    {
                        // Callers receive null both for NONE and when the gas format is not
                        // allowed.
                        Retorno = null;
                    }
                    break;
                case e_Formatos.NONE:
                    Retorno = null;
                    break;
                default:
                    throw new ApplicationException("Tipo não definido");
            }

            return Retorno;
        }

        /// <summary>
        /// Builds a writer with its parameterless constructor only to read its name suffix and
        /// extension. The gas case is not checked against PodeSalvarFormato here, and NONE throws.
        /// </summary>
        public static string RetornarComplementoExtensao(string Tipo)
        {
            e_Formatos entrada = RetornarTipo(Tipo);
            string Retorno = "";
            switch (entrada)
            {
                case e_Formatos.SELLENO_V2:
                    SalvarSELLENO arq = new SalvarSELLENO();
                    Retorno = arq.ComplementoNome + arq.Extensao; 
                    arq = null;
                    break;
                case e_Formatos.ASCII:
                    SalvarASCII asc = new SalvarASCII();
                    Retorno = asc.ComplementoNome + asc.Extensao;
                    asc = null;
                    break;
                case e_Formatos.ASCII_com_tempo:
                    SalvarASCIITempo asct = new SalvarASCIITempo();
                    Retorno = asct.ComplementoNome + asct.Extensao;
                    asct = null;
                    break;
                case e_Formatos.Analisador_Gás:
                    SalvarGases gas = new SalvarGases();
                    Retorno = gas.ComplementoNome + gas.Extensao;
                    gas = null;
                    break;
                default:
                    throw new ApplicationException("Tipo não definido");
            }

            return Retorno;
        }

    }
}

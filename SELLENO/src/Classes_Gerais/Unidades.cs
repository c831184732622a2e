/*
 * Reads string lists from resource files embedded in the assembly. Each method looks for the first
 * manifest resource whose name ends with its suffix and enumerates that resource's entries. It
 * returns every entry value as a string, in the reader's enumeration order. When no resource name
 * matches, it returns an empty array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace SELLENO.Classes_Gerais
{
    internal static class Unidades
    {
        #region Métodos Estáticos

        internal static string[] RetornarUnidades()
        {
            ResourceReader _ResourceReader = null;

            foreach (string _s in Assembly.GetExecutingAssembly().GetManifestResourceNames())
            {
                // Matching on the end of the name ignores the namespace prefix that embedded
                // resource names carry, and the loop stops at the first match.
                if (_s.EndsWith("Unidades.resources"))
                {
                    _ResourceReader = new ResourceReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(_s));
                    break;
                }
            }

            if (_ResourceReader == null)
                return new string[] { };

            List<string> _Retorno = new List<string>();

            IDictionaryEnumerator _IDictionaryEnumerator = _ResourceReader.GetEnumerator();
        
            // Only the entry values are kept; the resource keys are dropped.
            foreach (DictionaryEntry _DictionaryEntry in _ResourceReader)
           _Retorno.Add(_DictionaryEntry.Value.ToString());

            string[] _Arquivo = new string[_Retorno.Count];

            for (int i = 0; i < _Retorno.Count; i++)
                _Arquivo[i] = _Retorno[i];

            return _Arquivo;
        }

        internal static string[] RetornarUnidadesDrogas()
        {
            ResourceReader _ResourceReader = null;

            foreach (string _s in Assembly.GetExecutingAssembly().GetManifestResourceNames())
            {
                // Uses the same lookup as RetornarUnidades, but for the resource whose name ends
                // in UnidDrogas.resources.
                if (_s.EndsWith("UnidDrogas.resources"))
                {
                    _ResourceReader = new ResourceReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(_s));
                    break;
                }
            }

            if (_ResourceReader == null)
                return new string[] { };

            List<string> _Retorno = new List<string>();

            IDictionaryEnumerator _IDictionaryEnumerator = _ResourceReader.GetEnumerator();

            foreach (DictionaryEntry _DictionaryEntry in _ResourceReader)
                _Retorno.Add(_DictionaryEntry.Value.ToString());

            string[] _Arquivo = new string[_Retorno.Count];

            for (int i = 0; i < _Retorno.Count; i++)
                _Arquivo[i] = _Retorno[i];

            return _Arquivo;
        }

        #endregion
    }
}

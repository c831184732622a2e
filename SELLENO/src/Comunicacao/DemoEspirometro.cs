/*
 * Builds demo samples from a text resource embedded in the assembly. It reads one number per line
 * into _Linhas and converts each into _Valores, which DemoBase keeps. The resource is opened only
 * when Tipo equals the localized message for the key "espirometro".
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;

using SELLENO.Idiomas;
using SELLENO.Idiomas.Configuracoes;

namespace SELLENO.Comunicacao
{
    internal class DemoEspirometro : DemoBase
    {
        public DemoEspirometro(string Tipo)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            StreamReader reader = null;
            if (Tipo == Idiomas.Idiomas.RetornaMensagem("espirometro", typeof(Mensagens)))
            {
                reader = new StreamReader(assembly.GetManifestResourceStream("SELLENO.Comunicacao.DemoEspirometro.txt"));
            }


            // Splits on CRLF and drops empty entries, so blank lines and a trailing newline add no
            // samples.
            _Linhas = reader.ReadToEnd().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            reader.Close();
            reader.Dispose();
            reader = null;
            
            _Valores = new double[_Linhas.Length];
            for (int i = 0; i < _Linhas.Length; i++)
            {
                // Commas become the current culture's decimal separator before parsing. Under a
                // culture that uses ".", "1,5" becomes "1.5" and parses as 1.5.
                _Valores[i] = Convert.ToDouble(_Linhas[i].Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
            }
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}

/*
 * Loads an embedded force sample table into the inherited _Linhas and _Valores arrays:
 * ForcaFrequencia when Tipo equals the localized "forcafrequencia" text, ForcaVeiaPorta for any
 * other Tipo.
 */
using System;
using System.Reflection;
using System.IO;
using SELLENO.Idiomas;

namespace SELLENO.Comunicacao
{
    internal class DemoForca : DemoBase
    {
        #region Construtores

        public DemoForca(string Tipo)
        {
            Assembly _Asm = Assembly.GetExecutingAssembly();
            StreamReader _SR = null;
            if (Tipo == SELLENO.Idiomas.Idiomas.RetornaMensagem("forcafrequencia", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)))
            {
                _SR = new StreamReader(_Asm.GetManifestResourceStream("SELLENO.Comunicacao.ForcaFrequencia.txt"));
            }
            else
            {
                _SR = new StreamReader(_Asm.GetManifestResourceStream("SELLENO.Comunicacao.ForcaVeiaPorta.txt"));
            }
            // Lines split on CRLF with blank ones dropped; each becomes one value once its commas
            // are turned into the current culture's decimal separator.
            _Linhas = _SR.ReadToEnd().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            _SR.Close();
            _SR.Dispose();
            _SR = null;
            _Valores = new double[_Linhas.Length];
            for (int i = 0; i < _Linhas.Length; i++)
            {
                _Valores[i] = Convert.ToDouble(_Linhas[i].Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
            }
        }

        #endregion

        #region Métodos

        public override void Dispose()
        {
            base.Dispose();
        }

        #endregion
    }
}

/*
 * Loads one of three embedded ECG sample tables into the inherited _Linhas and _Valores arrays,
 * choosing it by comparing Tipo with localized message texts; a Tipo that matches neither the
 * tilapia nor the rat text gets the human table.
 */
using System;
using System.Reflection;
using System.IO;
using SELLENO.Idiomas;

namespace SELLENO.Comunicacao
{
    internal class DemoECG : DemoBase
    {
        #region Construtores

        public DemoECG(string Tipo)
        {
            Assembly _Asm = Assembly.GetExecutingAssembly();
            StreamReader _SR = null;
            // Tipo is compared with the text RetornaMensagem returns, not with the key.
            if (Tipo == SELLENO.Idiomas.Idiomas.RetornaMensagem("ecgtilapia", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)))
            {
                _SR = new StreamReader(_Asm.GetManifestResourceStream("SELLENO.Comunicacao.ECGTilapia.txt"));
            }
            else
                if (Tipo == SELLENO.Idiomas.Idiomas.RetornaMensagem("ecgrato", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)))
                {
                    _SR = new StreamReader(_Asm.GetManifestResourceStream("SELLENO.Comunicacao.ECG_Rato.txt"));
                }
                else
                {
                    _SR = new StreamReader(_Asm.GetManifestResourceStream("SELLENO.Comunicacao.ECGHumano.txt"));
                }
            // Only CRLF breaks lines, and empty entries are dropped, so blank lines never become
            // samples.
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

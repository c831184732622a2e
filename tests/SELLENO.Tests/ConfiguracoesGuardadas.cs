/*
 * Copies every file directly inside the settings folder into memory when built, deleting each one
 * after reading it if asked to. When disposed, it deletes whatever the folder holds at that point
 * and then writes the saved bytes back. Files a test created disappear, and files it changed or
 * removed return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SELLENO.Classes_Gerais;

namespace SELLENO.Tests
{
    /// <summary>
    /// Guarda os arquivos da pasta de configurações, esvaziando-a se pedido, e, descartado, devolve
    /// a pasta como estava
    /// </summary>
    internal class ConfiguracoesGuardadas : IDisposable
    {
        /// <summary>
        /// Keyed by the full path that Directory.GetFiles returns, so Dispose writes each file back
        /// to exactly where it was.
        /// </summary>
        private readonly Dictionary<string, byte[]> _Arquivos = new Dictionary<string, byte[]>();

        public ConfiguracoesGuardadas(bool Esvaziar = false)
        {
            string lPasta = UsoGeral.RetornarPastaConfiguracoes();
            Directory.CreateDirectory(lPasta);
            foreach (string lArquivo in Directory.GetFiles(lPasta))
            {
                _Arquivos.Add(lArquivo, File.ReadAllBytes(lArquivo));
                if (Esvaziar)
                    File.Delete(lArquivo);
            }
        }

        public void Dispose()
        {
            // Clearing first removes files the test created, and the loop below recreates any file
            // the test deleted.
            foreach (string lArquivo in Directory.GetFiles(UsoGeral.RetornarPastaConfiguracoes()))
                File.Delete(lArquivo);
            foreach (KeyValuePair<string, byte[]> lArquivo in _Arquivos)
                File.WriteAllBytes(lArquivo.Key, lArquivo.Value);
        }
    }
}

/*
 * Finds an external executable through the local machine registry and starts it, or brings an
 * already running copy to the front. Estimulador has to return true first, because it is what
 * fills the stored path. AbrirEstimulador does nothing while that path is empty or names no file.
 * Window activation uses two imported user32 functions together with the restore value from the
 * enum.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace SELLENO.Classes_Aquisicao
{
    class Programas
    {             
        /// <summary>
        /// Show-command values passed to ShowWindowAsync. Some names share a value (1, 3 and 11),
        /// and only SW_RESTORE is used here.
        /// </summary>
        public enum ShowWindowConstants: int
        {
            SW_HIDE            =  0,
            SW_SHOWNORMAL      =  1,
            SW_NORMAL          =  1,
            SW_SHOWMINIMIZED   =  2,
            SW_SHOWMAXIMIZED   =  3,
            SW_MAXIMIZE        =  3,
            SW_SHOWNOACTIVATE  =  4,
            SW_SHOW            =  5,
            SW_MINIMIZE        =  6,
            SW_SHOWMINNOACTIVE =  7,
            SW_SHOWNA          =  8,
            SW_RESTORE         =  9,
            SW_SHOWDEFAULT     = 10,
            SW_FORCEMINIMIZE   = 11,
            SW_MAX             = 11
        }

        /// <summary>
        /// Full path of the executable. Each lookup clears it at the start, and it stays empty
        /// unless the registry check passes.
        /// </summary>
        private string _CaminhoEstimulador;

        /// <summary>
        /// Nesse caso será utilizada para alterar o estado de uma janela (atributo importado)
        /// </summary>
        [DllImport("User32.dll")]
        public static extern Int32 ShowWindowAsync(IntPtr hWnd, int swCommand);

        /// <summary>
        /// Called right after ShowWindowAsync restores the window, so the restored window also
        /// takes focus.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd); //Atributo de importação da API USER32.dll

        public Programas()
        {
            _CaminhoEstimulador = "";
        }

        /// <summary>
        /// Verifica no registro se o Estimulador está instalado em versão compatível e guarda o caminho do executável
        /// </summary>
        internal bool Estimulador()
        {
            bool Retorno = false;
            _CaminhoEstimulador = "";

            RegistryKey rkSoftware = null;
            try
            {
                string NomeSistema = "Estimulador";

                // Walks down one level at a time and checks, ignoring case, that each subkey
                // exists before opening it. A missing branch then ends with false without reaching
                // the next open.
                rkSoftware = Registry.LocalMachine.OpenSubKey("Software", false);
                string[] SubKeys = rkSoftware.GetSubKeyNames();

                if (ExisteChave(SubKeys, "DRAMEVAN Projetos"))
                {
                    rkSoftware = Registry.LocalMachine.OpenSubKey("Software\\DRAMEVAN Projetos", false);

                    SubKeys = rkSoftware.GetSubKeyNames();

                    if (ExisteChave(SubKeys, NomeSistema))
                    {
                        rkSoftware = Registry.LocalMachine.OpenSubKey("Software\\DRAMEVAN Projetos\\" + NomeSistema, false);
                        int Versao = Convert.ToInt32(rkSoftware.GetValue("Versao").ToString().Replace(".",""));

                        if (Versao >= 2000)
                        {
                            // The registry path is joined straight to the file name, so the
                            // Caminho value must already end with a directory separator.
                            _CaminhoEstimulador = rkSoftware.GetValue("Caminho").ToString() + "Estimulador.exe";
                            Retorno = true;
                        }
                    }
                }
            }
            catch { }

            // Closes whichever key rkSoftware holds at this point and ignores any error from
            // closing.
            try
            {
                if (rkSoftware != null)
                {
                    rkSoftware.Close();
                }
            }
            catch { }

            rkSoftware = null;

            return Retorno;
        }

        /// <summary>
        /// Abre o Estimulador
        /// </summary>
        public void AbrirEstimulador()
        {
            if (System.IO.File.Exists(_CaminhoEstimulador))
            {
                // If exactly one copy is already running, it is restored and focused and no new
                // process is started.
                if (!(VerificarExisteProcesso("Estimulador")))
                {
                    Process.Start(_CaminhoEstimulador);
                }
            }
        }

        /// <summary>
        /// Verifica se existe o processo aberto
        /// </summary>
        private bool VerificarExisteProcesso(string Processo)
        {
            // Matches by process name without extension. Exactly one match gets its main window
            // restored and then brought forward, and the method returns true. Zero or several
            // matches return false and touch no window.
            Process[] procsEMR = Process.GetProcessesByName(Processo);

            if (procsEMR.Length == 1)
            {
                ShowWindowAsync(procsEMR[0].MainWindowHandle, (int)ShowWindowConstants.SW_RESTORE);
                SetForegroundWindow(procsEMR[0].MainWindowHandle);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Verifica se existe a chave fornecida no registro
        /// </summary>
        /// <param name="Chaves">Retorno do método GetSubKeyNames</param>
        /// <param name="Chave">Chave a ser verificada</param>
        private static bool ExisteChave(string[] Chaves, string Chave)
        {
            // Compares lowercased names, so "software" matches "Software". An empty array returns
            // false.
            foreach (string Chave1 in Chaves)
            {
                if (Chave1.ToLower() == Chave.ToLower())
                {
                    return true;
                }
            }

            return false;
        }

    }
}

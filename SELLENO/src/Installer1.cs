using System;
using System.Configuration.Install;
using System.ComponentModel;
using Microsoft.Win32;
/// <summary>
/// Esta classe executa ações no momento da desinstalação do aplicativo
/// No caso, a chave do programa no registro é apagada
/// </summary>
/// 
namespace SELLENO
{
    [RunInstaller(true)]
    public class Installer1 : Installer
    {
        private const string c_NomePrograma = "SELLENO";
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() { this.AfterUninstall += new System.Configuration.Install.InstallEventHandler(this.Installer1_AfterUninstall); }

        public Installer1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs after uninstall and deletes the program's key under HKLM\Software\DRAMEVAN
        /// Projetos, matching key names without regard to case; a failure to delete is swallowed so
        /// the uninstall still completes.
        /// </summary>
        private void Installer1_AfterUninstall(object sender, InstallEventArgs e)
        {
            RegistryKey Key = Registry.LocalMachine.OpenSubKey("Software", true);
            string[] Chaves = Key.GetSubKeyNames();
            if (ExisteChave(Chaves, "DRAMEVAN Projetos"))
            {
                Key = Registry.LocalMachine.OpenSubKey("Software\\DRAMEVAN Projetos", true);
                Chaves = Key.GetSubKeyNames();
                if (ExisteChave(Chaves, c_NomePrograma))
                {
                    try
                    {
                        Key.OpenSubKey(c_NomePrograma);
                        Key.DeleteSubKey(c_NomePrograma);
                    }
                    catch (Exception)
                    { }
                }
            }
        }
        private bool ExisteChave(string[] Chaves, string Chave)
        {
            foreach (string Aux in Chaves)
            {
                if (Aux.ToLower() == Chave.ToLower())
                    return true;
            }
            return false;
        }
    }
}

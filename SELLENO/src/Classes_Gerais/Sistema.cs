/*
 * Gathers operating-system details for display and checks at start-up that the machine meets the
 * program's requirements. getOSInfo asks WMI first and falls back to the Environment-based legacy
 * helpers for any part it could not fill. VerificarSistema runs its checks in a fixed order:
 * service pack, then the plug-in registry entry, then the framework registry key. It shows a
 * localized error and returns false at the first failure. The registry helpers walk
 * HKEY_LOCAL_MACHINE one subkey at a time and match names without regard to case.
 */
using System;
using System.Management;
using System.Windows.Forms;
using System.IO.Ports;
using SELLENO.Idiomas;
using Microsoft.Win32;

namespace SELLENO.Classes_Gerais
{
    static class Sistema
    {
        /// <summary>
        /// Returns three CRLF-separated lines: the name with bitness, the Environment version
        /// string and the service pack text. Errors while reading WMI are swallowed, so partial
        /// results still reach the fallbacks below.
        /// </summary>
        internal static string getOSInfo()
        {
            //Get Operating system information.
            ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * FROM  Win32_OperatingSystem");

            string nomeSO = "";
            int arquitetura = 0;
            string servicePack = "";

            try
            {

                //Enumerate the Results.
                foreach (ManagementObject managementObject in mos.Get())
                {
                    object oCaption = (object)managementObject.GetPropertyValue("Caption");

                    if (oCaption != null)
                    {
                        // Keeps only ASCII letters, digits and spaces, so symbols such as a
                        // registered-trademark sign disappear before the prefix test.
                        string sCaption = System.Text.RegularExpressions.Regex.Replace(oCaption.ToString(), "[^A-Za-z0-9 ]", ""); //Remove any unwanted characters

                        //Eliminate "Microsoft" from the Caption string.
                        if (sCaption.StartsWith("Microsoft"))
                        {
                            // Drops the nine characters of the leading word; e.g. Microsoft
                            // Windows 7 Professional becomes Windows 7 Professional after the Trim
                            // below.
                            sCaption = sCaption.Substring(9);
                        }

                        nomeSO = sCaption.Trim();

                        if (!string.IsNullOrEmpty(nomeSO))
                        {
                            object oSP = null;
                            try
                            {
                                oSP = managementObject.GetPropertyValue("ServicePackMajorVersion");
                                // A major version of 0 means WMI reports no service pack, so the
                                // Environment text is used instead, and that text may be empty.
                                if (oSP != null && oSP.ToString() != "0")
                                {
                                    servicePack = " Service Pack " + oSP.ToString();
                                }
                                else
                                {
                                    servicePack = getOSServicePackLegacy();
                                }
                            }
                            catch (Exception ex) 
                            {
                                nomeSO     += getOSServicePackLegacy();
                            };
                        }

                        object oArchitecture = null;

                        try
                        {
                            oArchitecture = managementObject.GetPropertyValue("OSArchitecture");

                            if (oArchitecture != null)
                            {
                                string sCSDVersion = oArchitecture.ToString();

                                // Any architecture text containing 64, such as 64-bit, counts as
                                // 64; every other value counts as 32.
                                arquitetura = (sCSDVersion.Contains("64") ? 64 : 32);
                            }
                        }
                        catch (Exception ex)
                        { };
                    }
                }
            }
            catch (Exception ex) { };

            // The version-number table supplies the name only when WMI gave no usable caption.
            if (nomeSO == "")
            {
                nomeSO = getOSLegacy();
            }

            // Zero means the architecture was never read from WMI; in that case the service pack
            // text is also replaced by the Environment value, discarding any WMI result.
            if (arquitetura == 0)
            {
                arquitetura = getOSArchitectureLegacy();
                servicePack = Environment.OSVersion.ServicePack;
            }
            
            // Example shape: Windows 7 Professional 64-bit, then the version numbers, then Service
            // Pack 1, with the last line trimmed of leading spaces.
            return (nomeSO + " " + arquitetura.ToString() + @"-bit" + "\r\n" + Environment.OSVersion.Version.ToString() + "\r\n" + servicePack.Trim());
        }

        /// <summary>
        /// Maps Environment.OSVersion to a short name: Windows 9x by minor version, NT by major and
        /// minor version. Any combination not listed, such as a major version above 6, yields an
        /// empty string. Any 6.x with a nonzero minor version is reported as 7.
        /// </summary>
        private static string getOSLegacy()
        {
            OperatingSystem os = Environment.OSVersion;
            System.Version vs = os.Version;

            string operatingSystem = "";

            if (os.Platform == System.PlatformID.Win32Windows)
            {
                //This is a pre-NT version of Windows
                switch (vs.Minor)
                {
                    case 0:
                        operatingSystem = "95";
                        break;
                    case 10:
                        if (vs.Revision.ToString() == "2222A")
                            operatingSystem = "98SE";
                        else
                            operatingSystem = "98";
                        break;
                    case 90:
                        operatingSystem = "Me";
                        break;
                    default:
                        break;
                }
            }
            else if (os.Platform == System.PlatformID.Win32NT)
            {
                switch (vs.Major)
                {
                    case 3:
                        operatingSystem = "NT 3.51";
                        break;
                    case 4:
                        operatingSystem = "NT 4.0";
                        break;
                    case 5:
                        if (vs.Minor == 0)
                            operatingSystem = "2000";
                        else
                            operatingSystem = "XP";
                        break;
                    case 6:
                        if (vs.Minor == 0)
                            operatingSystem = "Vista";
                        else
                            operatingSystem = "7";
                        break;
                    default:
                        break;
                }
            }

            return operatingSystem;
        }

        /// <summary>
        /// Returns the Environment service pack with one leading space, e.g. " Service Pack 2". It
        /// returns an empty string when that value is null, empty or a single space, so callers can
        /// append the result directly.
        /// </summary>
        private static string getOSServicePackLegacy()
        {
            string servicePack = Environment.OSVersion.ServicePack;

            if (servicePack != null && servicePack.ToString() != "" && servicePack.ToString() != " ")
            {
                return " " + servicePack.ToString();
            }
            return "";
        }

        /// <summary>
        /// Reads PROCESSOR_ARCHITECTURE: unset, empty, or starting with x86 in any case gives 32;
        /// anything else, such as AMD64, gives 64.
        /// </summary>
        private static int getOSArchitectureLegacy()
        {
            string pa = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            return ((!String.IsNullOrEmpty(pa) && String.Compare(pa, 0, "x86", 0, 3, true) != 0) ? 64 : 32);
        }

        /// <summary>
        /// Case-insensitive membership test that lowers both sides; an empty array returns false.
        /// </summary>
        private static bool ExisteChave(string[] Chaves, string Chave)
        {
            foreach (string sChave in Chaves)
            {
                if (sChave.ToLower() == Chave.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reports whether the subkey at Caminho can be opened read-only under the given root; the
        /// opened key is closed again before returning.
        /// </summary>
        private static bool VerificarPlugIn(Microsoft.Win32.RegistryKey Registro, string Caminho, string NomeSoftware, string Chave, string ValorChave)
        {
            bool deuCerto = false;
            RegistryKey OsRegistry = Registro.OpenSubKey(Caminho, false);

            deuCerto = (OsRegistry != null);

            if (OsRegistry != null)
            {
                OsRegistry.Close();
                OsRegistry = null;
            }


            return deuCerto;
        }

        /// <summary>
        /// Turns a dotted or comma-separated version text into an integer by dropping periods,
        /// commas and spaces; e.g. 1.2.3 becomes 0123, which parses to 123. The leading 0 makes an
        /// empty text parse as 0. Any other non-digit makes int.Parse throw.
        /// </summary>
        private static int Valor(string ValorChave)
        {
            string Retorno = "0";
            string Temp = "";
            for (int cont = 0; cont < ValorChave.Length; cont++)
            {
                Temp = ValorChave.Substring(cont, 1);
                if (Temp != "." && Temp != "," && Temp != " ")
                {
                    Retorno += Temp;
                }
            }
            return int.Parse(Retorno);
        }

        /// <summary>
        /// Walks Software, then a fixed vendor subkey, then the NomeSoftware subkey, matching each
        /// name without regard to case. It grants only when the value named Chave exists and its
        /// text equals ValorChave exactly. A missing level short-circuits to false, and the last
        /// opened key is closed on the way out.
        /// </summary>
        private static bool VerificarPlugIn(string NomeSoftware, string Chave, string ValorChave)
        {
            RegistryKey OsRegistry;
            bool Permitido = true;
            OsRegistry = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software", false);
            string[] Chaves = OsRegistry.GetSubKeyNames();
            if (!ExisteChave(Chaves, "DRAMEVAN Projetos"))
            {
                Permitido = false;
            }
            else
            {
                OsRegistry = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\DRAMEVAN Projetos", false);
                Chaves = OsRegistry.GetSubKeyNames();
                if (!ExisteChave(Chaves, NomeSoftware))
                {
                    Permitido = false;
                }
                else
                {
                    OsRegistry = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\DRAMEVAN Projetos\" + NomeSoftware, false);
                    Chaves = OsRegistry.GetSubKeyNames();
                    if (OsRegistry.GetValue(Chave) == null || OsRegistry.GetValue(Chave).ToString() != ValorChave)
                    {
                        Permitido = false;
                    }
                }
            }
            OsRegistry.Close();
            OsRegistry = null;
            return Permitido;
        }

        /// <summary>
        /// Same walk as the string overload, but the keys are opened writable and the stored value
        /// is compared numerically through Valor. A stored 1.5 becomes 15, which passes for any
        /// ValorChave up to 15.
        /// </summary>
        private static bool VerificarPlugIn(string NomeSoftware, string Chave, int ValorChave)
        {
            RegistryKey OsRegistry;
            bool Permitido = true;
            OsRegistry = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software", true);
            string[] Chaves = OsRegistry.GetSubKeyNames();
            if (!ExisteChave(Chaves, "DRAMEVAN Projetos"))
            {
                Permitido = false;
            }
            else
            {
                OsRegistry = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\DRAMEVAN Projetos", true);
                Chaves = OsRegistry.GetSubKeyNames();
                if (!ExisteChave(Chaves, NomeSoftware))
                {
                    Permitido = false;
                }
                else
                {
                    OsRegistry = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\DRAMEVAN Projetos\" + NomeSoftware, true);
                    Chaves = OsRegistry.GetSubKeyNames();
                    if (OsRegistry.GetValue(Chave) == null || Valor(OsRegistry.GetValue(Chave).ToString()) < ValorChave)
                    {
                        Permitido = false;
                    }
                }
            }
            OsRegistry.Close();
            OsRegistry = null;
            return Permitido;
        }

        /// <summary>
        /// Returns true only when every check passes. The service pack comparison is exact on
        /// lowered text, so Vista needs Service Pack 2 and XP needs Service Pack 3; other systems
        /// skip this step.
        /// </summary>
        internal static bool VerificarSistema()
        {
            string xp = Environment.OSVersion.ServicePack;
            string su = getOSLegacy();
            if (su == "Vista")
            {
                if (xp.ToLower() != "service pack 2")
                {
                    MessageBox.Show(
                        Idiomas.Idiomas.RetornaMensagem(
                            "erroservicepackvista",
                            typeof(Idiomas.Ajuda.Mensagens)),
                        "SELLENO" + Idiomas.Idiomas.RetornaMensagem("cabecalhoerroservicepack", typeof(Idiomas.Ajuda.Mensagens)),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else if (su == "XP")
            {
                if (xp.ToLower() != "service pack 3")
                {
                    MessageBox.Show(
                        Idiomas.Idiomas.RetornaMensagem(
                            "erroservicepackxp",
                            typeof(Idiomas.Ajuda.Mensagens)),
                        "SELLENO" +
                        Idiomas.Idiomas.RetornaMensagem(
                            "cabecalhoerroservicepack",
                            typeof(Idiomas.Ajuda.Mensagens)),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }


            // The plug-in check requires the registered Versao value to read exactly 90. On
            // failure, answering Yes opens the download page through the shell, and the method
            // returns false whichever button is chosen.
            if (!VerificarPlugIn("Plugin 90", "Versao", "90"))
            {
                if (MessageBox.Show(
                    Idiomas.Idiomas.RetornaMensagem(
                            "erropluginnaoinstalado",
                            typeof(Idiomas.Ajuda.Mensagens)),
                        "SELLENO " +
                        Idiomas.Idiomas.RetornaMensagem(
                            "cabecalhoerroplugin",
                            typeof(Idiomas.Ajuda.Mensagens)),
                       MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start("www.vendor.example/downloads");
                }
                return false;
            }

            // Only the presence of the framework's registry key matters here; that overload does
            // not consult the empty strings.
            if (!VerificarPlugIn(Microsoft.Win32.Registry.LocalMachine, @"SOFTWARE\Microsoft\XNA\Framework\v3.0", "", "", ""))
            {
                if (MessageBox.Show(
                    Idiomas.Idiomas.RetornaMensagem(
                            "erroxnaframework",
                            typeof(Idiomas.Ajuda.Mensagens)),
                        "SELLENO " +
                        Idiomas.Idiomas.RetornaMensagem(
                            "cabecalhoerroxnaframework",
                            typeof(Idiomas.Ajuda.Mensagens)),
                       MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start("www.vendor.example/downloads");
                }
                return false;
            }

            return true;
        }

    }
}

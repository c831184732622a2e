using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Management;
using System.Security.Cryptography;

using SELLENO.Classes_Gerais;


namespace SELLENO
{
    static class Program
    {

        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MAXIMIZE = 0xF030; 

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);


        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] param)
        {
            //Verifica se já existe o programa rodando
            //pega o processo atual

            try
            {
                bool param1 = false;
                for (int i = 0; i < param.Length; i++)
                {
                    if (param[i] == "-f")
                        param1 = true;
                }

                // When another process has the same name, that one is sent a maximize command and
                // this one exits, so only one copy runs.
                Process AppCurrentInstance = Process.GetCurrentProcess();

                string processName = AppCurrentInstance.ProcessName;

                if (Process.GetProcessesByName(processName).Length > 1)
                {
                    // Trás para frente o programa que já está rodando
                    foreach (Process proc in Process.GetProcessesByName(processName))
                    {
                        if (proc.Id != AppCurrentInstance.Id)
                        {
                            SendMessage(proc.MainWindowHandle, WM_SYSCOMMAND, SC_MAXIMIZE, 0);
                            return;
                        }
                    }
                }
                // Verifica se as pastas estão criadas, caso não, criar

                UsoGeral.VerificarPastas();
                // The "-f" argument starts the program even when the system check fails;
                // "/diagnostico" is matched without regard to case.
                if (param1 || Sistema.VerificarSistema())
                {
                    bool Diagnostico = false;
                    for (int i = 0; i < param.Length; i++)
                    {
                        if (param[i].ToLower() == "/diagnostico")
                            Diagnostico = true;
                    }

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Formularios.Principal frmMain = new Formularios.Principal();
                    // Unhandled exceptions anywhere in the domain are routed to the main form's
                    // handler.
                    AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(frmMain.CurrentDomain_UnhandledException);
                    frmMain._Diagnostico = Diagnostico;
                    Application.Run(frmMain);
                    Application.Exit();
                    // Process exit is forced after the main form closes, so any thread still
                    // running does not keep the program alive.
                    Environment.Exit(0);
                }
            }
            catch
            { }

        }
    }
}

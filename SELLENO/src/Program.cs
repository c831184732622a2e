using System;
using System.Collections.Generic;
using System.IO;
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
        /// Retorna os processos que rodam este programa. Sob o Mono só o atual leva o nome do
        /// programa: os outros levam o do executável do Mono, e o programa que cada um roda está na
        /// sua linha de comando.
        /// </summary>
        /// <param name="Nome">Nome do processo atual</param>
        /// <returns>Os processos do programa, o atual incluído</returns>
        private static Process[] RetornarProcessos(string Nome)
        {
            if (Type.GetType("Mono.Runtime") == null)
                return Process.GetProcessesByName(Nome);

            List<Process> lProcessos = new List<Process>(Process.GetProcessesByName(Nome));
            foreach (Process lProcesso in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule.FileName)))
            {
                try
                {
                    string[] lArgumentos = File.ReadAllText("/proc/" + lProcesso.Id + "/cmdline").Split('\0');
                    if (Array.Exists(lArgumentos, lArgumento => Path.GetFileNameWithoutExtension(lArgumento) == Nome))
                        lProcessos.Add(lProcesso);
                }
                catch { }
            }
            return lProcessos.ToArray();
        }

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

                if (RetornarProcessos(processName).Length > 1)
                {
                    // Trás para frente o programa que já está rodando
                    foreach (Process proc in RetornarProcessos(processName))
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

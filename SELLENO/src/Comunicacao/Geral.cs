/*
 * Holds the device model, baud-rate and communication-type enums, plus static helpers that map
 * between those enum names and the text shown to the user. Most helpers compare model or
 * communication strings against enum member names or localized labels from Idiomas. They answer
 * which models an interface offers, which communication types and baud rates a model allows, and
 * whether a model needs calibration or has a watchdog. The gain helpers read a single character of
 * the model name.
 */
using System;


namespace SELLENO.Comunicacao {
    class Geral {

        #region Enumeradores

        /// <summary>
        /// Member names are used as model strings by every helper below. The gain checks read the
        /// eighth character of the name, so renaming a member changes behavior.
        /// </summary>
        internal enum e_ModelosAmplificadores{
            AECAD04,
            AECAD04F,
            AECAD04P,
            AECAD04H,
            AECAD01E,
            AECAD04HS,
            AECAD18BN,
            AECAD01P,
            AECAD08H,
            AECAD04FL,
            AECAD04PL,
            AECAD04HL,
            AECAD04FW,
            AECAD04PW,
            AECAD04HW,
            AECAD02PEW,
            AECAD02PW
        }

        internal enum e_ModeloMedidorPressao {
            MP01D
        }

        internal enum e_ModeloMedidorFluxo {
            MF01D
        }

        internal enum e_ModeloConversor {
            ECAD04
        }

        public enum e_ModeloSensorMovimentacao {
            SENSORMOV01
        }

        public enum e_ModeloVonFrey {
            VONF01W
        }
        public enum e_ModeloGripStrength {
            GRIP01W
        }

        /// <summary>
        /// Each name is "b" followed by its numeric value. ParseBaudrate and RetornarBaudrate rely
        /// on this to convert between the two forms.
        /// </summary>
        public enum e_Baudrate {
            b9600 = 9600,
            b19200 = 19200,
            b28800 = 28800,
            b38400 = 38400,
            b57600 = 57600,
            b115200 = 115200,
            b230400 = 230400,
            b460800 = 460800,
            b691200 = 691200,
            b921600 = 921600
        }

        /// <summary>
        /// ParseTipoComunicacao matches these names case-insensitively. NecessarioCalibrar parses a
        /// lowercased string case-sensitively, so it depends on the hidgas members being spelled in
        /// lowercase.
        /// </summary>
        public enum e_TiposComunicacao {
            Pic10,
            Pic10Mais,
            Pic16,
            ECG,
            DemoECG,
            DemoPressao,
            DemoForca,
            PIC10USB,
            Pic10ABS,
            hidamp01,
            hidgas01,
            HIDAMP8B,
            NI,
            hidgas02,
            hidgas03,
            hidgas04,
            hidgas05,
            hidamp02,
            hidvon01,
            hidamp03,
            hidsens01,
            DemoEspirometria,
            Pic10TUR
        }

        internal enum e_Interfaces {
            amplificador,
            medidorpressao,
            medidorfluxo
        }
        

        #endregion

        #region Metodos

        /// <summary>
        /// Gives the display text for a type. Pic10Mais becomes "Pic10+" and ECG becomes the
        /// localized ECG label; every other type shows its enum name.
        /// </summary>
        public static string RetornarTipoComunicacao(Geral.e_TiposComunicacao Tipo) {
            switch (Tipo){
                case e_TiposComunicacao.Pic10Mais : return "Pic10+";
                case e_TiposComunicacao.ECG: return Idiomas.Idiomas.RetornaMensagem("ecg", typeof(Idiomas.Comunicacao.Mensagens));
                default: return Tipo.ToString();
            }
        }

        /// <summary>
        /// Offers only these five types, in this fixed order. The ECG entry is the same localized
        /// text that RetornarTipoComunicacao produces.
        /// </summary>
        public static string[] RetornarTiposComunicacao() {
            return new string[]{"Pic10",
                                "Pic10+",
                                "Pic16",
                                Idiomas.Idiomas.RetornaMensagem("ecg", typeof(Idiomas.Comunicacao.Mensagens)),
                                 "Pic10TUR"};
        }

        /// <summary>
        /// Reverses the "Pic10+" display form. Any other text goes to a case-insensitive
        /// Enum.Parse, so "pic10usb" gives PIC10USB, and an unknown name throws ArgumentException.
        /// </summary>
        public static Geral.e_TiposComunicacao ParseTipoComunicacao(string Tipo) {
            if (Tipo.ToLower() == "Pic10+".ToLower()) {
                return e_TiposComunicacao.Pic10Mais;
            }
            return (e_TiposComunicacao)Enum.Parse(typeof(e_TiposComunicacao), Tipo, true);
        }        

        /// <summary>
        /// Builds the member name from the number, so 19200 becomes "b19200" and then b19200. A
        /// rate with no member throws ArgumentException.
        /// </summary>
        public static e_Baudrate ParseBaudrate(int Baudrate) {
            return (e_Baudrate)Enum.Parse(typeof(e_Baudrate),"b"+ Baudrate.ToString());
        }

        
        /// <summary>
        /// Pic10ABS, ECG and Pic10TUR are limited to 9600. Any other text, including an unknown
        /// one, gets every enum rate in declaration order.
        /// </summary>
        public static int[] RetornarBaudrate(string Comunicacao) {
            switch (Comunicacao.ToLower()) {
                case "pic10abs": return new int[] { 9600 };
                case "ecg":
                case "pic10tur":
                return new int[] { 9600 };
            }
            string[] x = Enum.GetNames(typeof(Geral.e_Baudrate));
            int[] Baudrates = new int[x.Length];
            for (int i = 0; i < x.Length; i++) {
                // Stripping the "b" leaves the digits, so "b921600" yields 921600.
                Baudrates[i] = Convert.ToInt32(x[i].Replace("b", ""));
            }
            return Baudrates;

        }

        /// <summary>
        /// Compares trimmed, case-insensitively, so " vonf01w " matches VONF01W.
        /// </summary>
        public bool EVonFrey(string Modelo) {
            foreach (string x in Enum.GetNames(typeof(Geral.e_ModeloVonFrey))) {
                if (x.ToLower().Trim() == Modelo.ToLower().Trim()) return true;
            }
            return false;
        }

        public bool EGripStrength(string Modelo) {
            foreach (string x in Enum.GetNames(typeof(Geral.e_ModeloGripStrength))) {
                if (x.ToLower().Trim() == Modelo.ToLower().Trim()) return true;
            }
            return false;
        }

        /// <summary>
        /// True only for AECAD04HS, in any letter case.
        /// </summary>
        private static bool EStudent(string Variavel) {
            return (Variavel.ToLower() == "AECAD04HS".ToLower());
        }

        /// <summary>
        /// Interface must equal a localized label exactly, with the same case. Text that matches no
        /// label returns an empty array.
        /// </summary>
        public static string[] RetornarModelos(string Interface) {
            if (Idiomas.Idiomas.RetornaMensagem("amplificador", typeof(Idiomas.Configuracoes.Mensagens)) == Interface) {
                string[] Retorno = Enum.GetNames(typeof(Geral.e_ModelosAmplificadores));
                string[] Real = new string[0];
                int Count = 0;
                // The first pass counts the entries to drop so that Real can be sized exactly. The
                // second pass copies the rest in enum order, which gives 16 of the 17 amplifier
                // names.
                for (int i = 0; i < Retorno.Length; i++) {
                    if (EStudent(Retorno[i])) Count++;
                }
                Real = new string[Retorno.Length - Count];
                Count = 0;
                for (int i = 0; i < Retorno.Length; i++) {
                    if (!EStudent(Retorno[i])) {
                        Real[Count] = Retorno[i];
                        Count++;
                    }
                }
                return Real;
             }
            if (Idiomas.Idiomas.RetornaMensagem("medidorpressao", typeof(Idiomas.Configuracoes.Mensagens)) == Interface) {
                return Enum.GetNames(typeof(Geral.e_ModeloMedidorPressao));
            }
            if (Idiomas.Idiomas.RetornaMensagem("medidorfluxo", typeof(Idiomas.Configuracoes.Mensagens)) == Interface) {
                return Enum.GetNames(typeof(Geral.e_ModeloMedidorFluxo));
            }
            if (Idiomas.Idiomas.RetornaMensagem("conversor", typeof(Idiomas.Configuracoes.Mensagens)) == Interface) {
                return Enum.GetNames(typeof(Geral.e_ModeloConversor));
            }
            // This branch compares against the resource property directly rather than through
            // RetornaMensagem.
            if (Idiomas.Configuracoes.Mensagens.sensormov == Interface) {
                return Enum.GetNames(typeof(Geral.e_ModeloSensorMovimentacao));
            }
            return new string[0];
        }

        /// <summary>
        /// The model is matched case-insensitively. The Pic10USB entry still parses to PIC10USB
        /// through ParseTipoComunicacao.
        /// </summary>
        public static string[] RetornarComunicacoes(string Modelo) {
            try {
                switch (Modelo.ToLower()) {
                    case "aecad04":
                    case "aecad04f":
                    case "aecad04p":
                    case "aecad04h":
                    return new string[] { "Pic10", "Pic10+", "Pic16", "Pic10USB" };
                    case "aecad04hs":
                    return new string[] { "Pic10+" };
                    case "aecad01e":
                    return new string[] { Idiomas.Idiomas.RetornaMensagem("ecg", typeof(Idiomas.Comunicacao.Mensagens)) };
                    case "mf01d":
                    return new string[] { "Pic10TUR" };
                }
            }
            catch { }
            // Every model not listed above, such as AECAD04FW or MP01D, is offered only Pic10ABS.
            return new string[] { "Pic10ABS" };
        }

        /// <summary>
        /// The checks run in order and the first match decides the result.
        /// </summary>
        public static bool NecessarioCalibrar(string Modelo, string Comunicacao) {
            if (Modelo.ToLower().IndexOf("aecad") >-1) {
                // Any name containing "aecad" must be an exact, case-sensitive member name,
                // because this parse is not guarded. Of the amplifiers, only AECAD01E reaches the
                // default and returns false.
                Geral.e_ModelosAmplificadores m = (Geral.e_ModelosAmplificadores)Enum.Parse(typeof(Geral.e_ModelosAmplificadores), Modelo);
                switch (m) {
                    case Geral.e_ModelosAmplificadores.AECAD04:
                    case Geral.e_ModelosAmplificadores.AECAD04F:
                    case Geral.e_ModelosAmplificadores.AECAD04P:
                    case Geral.e_ModelosAmplificadores.AECAD04H:
                    case Geral.e_ModelosAmplificadores.AECAD04HS:
                    case Geral.e_ModelosAmplificadores.AECAD18BN:
                    case Geral.e_ModelosAmplificadores.AECAD01P:
                    case Geral.e_ModelosAmplificadores.AECAD08H:
                    case Geral.e_ModelosAmplificadores.AECAD04FL:
                    case Geral.e_ModelosAmplificadores.AECAD04PL:
                    case Geral.e_ModelosAmplificadores.AECAD04HL:
                    case Geral.e_ModelosAmplificadores.AECAD04FW:
                    case Geral.e_ModelosAmplificadores.AECAD04PW:
                    case Geral.e_ModelosAmplificadores.AECAD04HW:
                    case Geral.e_ModelosAmplificadores.AECAD02PEW:
                    case Geral.e_ModelosAmplificadores.AECAD02PW:
                    return true;
                    default:
                    return false;
                }           
            }
            // Only names that start with "ecad", such as ECAD04, get here. Names containing
            // "aecad" have already returned above.
            if (Modelo.ToLower().IndexOf("ecad") == 0) {
                return true;
            }
            // A match anywhere in the lowercased name counts, so "VONF01W" and "GRIP01W" both
            // return true.
            if (Modelo.ToLower().IndexOf("vonf") > -1 || Modelo.ToLower().IndexOf("grip") > -1) {
                return true;
            }
            if (Comunicacao.ToLower().StartsWith("hidgas")) {
                try {
                    // The lowercased text parses because the hidgas members are lowercase. A name
                    // with no member, such as "hidgas9", throws; the exception is caught and the
                    // result is false.
                    SELLENO.Comunicacao.Geral.e_TiposComunicacao e = (e_TiposComunicacao)Enum.Parse(typeof(e_TiposComunicacao), Comunicacao.ToLower());
                    return (e == e_TiposComunicacao.hidgas04 || e == e_TiposComunicacao.hidgas05);
                }
                catch { }    
            }
            return false;
        }

        /// <summary>
        /// Returns true for the L and W amplifier variants, or on a case-insensitive match with any
        /// conversor, Von Frey, grip or motion-sensor name. Other amplifiers and unparsable names
        /// fall through to false.
        /// </summary>
        public static bool VerificarSeTemWatchDogAmplificador(string Modelo) {
            try {
                // Enum.Parse here is case-sensitive. If it throws, the exception is swallowed so
                // the name-list checks below still run.
                Geral.e_ModelosAmplificadores m = (Geral.e_ModelosAmplificadores)Enum.Parse(typeof(Geral.e_ModelosAmplificadores), Modelo);
                switch (m) {
                    case Geral.e_ModelosAmplificadores.AECAD04FL:
                    case Geral.e_ModelosAmplificadores.AECAD04PL:
                    case Geral.e_ModelosAmplificadores.AECAD04HL:
                    case Geral.e_ModelosAmplificadores.AECAD04FW:
                    case Geral.e_ModelosAmplificadores.AECAD04PW:
                    case Geral.e_ModelosAmplificadores.AECAD04HW:
                    case Geral.e_ModelosAmplificadores.AECAD02PEW:
                    case Geral.e_ModelosAmplificadores.AECAD02PW:
                    return true;
                }
            }
            catch { }
            try {
                foreach (string x in Enum.GetNames(typeof(Geral.e_ModeloConversor))) {
                    if (x.ToLower() == Modelo.ToLower()) return true;
                }
            }
            catch { }
            try {
                foreach (string x in Enum.GetNames(typeof(Geral.e_ModeloVonFrey))) {
                    if (x.ToLower() == Modelo.ToLower()) return true;
                }
            }
            catch { }
            try {
                foreach (string x in Enum.GetNames(typeof(Geral.e_ModeloGripStrength))) {
                    if (x.ToLower() == Modelo.ToLower()) return true;
                }
            }
            catch { }
            try {
                foreach (string x in Enum.GetNames(typeof(Geral.e_ModeloSensorMovimentacao))) {
                    if (x.ToLower() == Modelo.ToLower()) return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Reads the eighth character of the model name. "AECAD04F" with Valor 0 gives true, and
        /// "AECAD04H" needs Valor 1. Names shorter than 8 characters give false.
        /// </summary>
        public static bool VerificarSeGanhoForca(byte Valor, string Modelo) {
            if (Modelo.Length >=8) {
                if (Modelo.ToLower()[7] == 'f' && Valor == 0) {
                    return true;
                }
                if (Modelo.ToLower()[7] == 'h' && Valor == 1) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For H models, Valor 0 counts as pressure here, while Valor 1 counts as force in
        /// VerificarSeGanhoForca. "AECAD01E" has 'e' at that position, so it matches neither.
        /// </summary>
        public static bool VerificarSeGanhoPressao(byte Valor, string Modelo) {
                    if (Modelo.Length >=8) {
                if (Modelo.ToLower()[7] == 'p' && Valor == 0) {
                    return true;
                }
                if (Modelo.ToLower()[7] == 'h' && Valor == 0) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Exact comparison with the localized ECG label, the same text that
        /// RetornarTiposComunicacao lists.
        /// </summary>
        public static bool VerificarSeGanhoECG(string Texto) {
            return Idiomas.Idiomas.RetornaMensagem("ecg", typeof(Idiomas.Comunicacao.Mensagens)) == Texto;       
        }

        #endregion             
    }
}

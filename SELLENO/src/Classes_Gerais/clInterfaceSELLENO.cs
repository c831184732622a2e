/*
 * Identifies each connected lab device and fills a clDadosInterfaceSELLENO with its model, channel
 * count, communication type, serial and firmware fields. For USB devices, ProcessarInterface takes
 * a 64-character reply and first sets the device's Interface name from its USB product string. It
 * then hands off to one Processar* routine per device kind, and each routine reads a version
 * number and uses fixed byte or text offsets for that version. Serial-port devices arrive instead
 * as a tab-separated line, which ProcessarSerialExternamente splits and passes to ProcessarModelo
 * to derive the same fields from the model name alone. Channel counts come from the digits of the
 * model name, with separate rules for "aecad18bn", "pew" amplifiers and gas meters.
 */
using System;
using System.Text;
using SELLENO.Classes_Config;
using SELLENO.Idiomas;
using Interfaces;
using USB;
using SELLENO.Comunicacao;

namespace SELLENO.Classes_Gerais
{
    /// <summary>
    /// Recognises the lab devices listed by RetornarFiltros and turns each one's 64-byte
    /// configuration reply into a clDadosInterfaceSELLENO; serial-port devices come in as
    /// tab-separated text through ProcessarSerialExternamente.
    /// </summary>
    class clInterfaceSELLENO : Interfaces.Interfaces
    {
        /// <summary>
        /// Chains to the other constructor with an empty array, so the serial-line handler is
        /// registered whichever constructor is used.
        /// </summary>
        public clInterfaceSELLENO()
            : this(new string[] { })
        {

        }

        /// <summary>
        /// Code page 1252 is single-byte, so GetString(Configuracao, start, n) always yields
        /// exactly n characters; the model, communication and CI model fields read straight from
        /// bytes depend on that.
        /// </summary>
        readonly System.Text.Encoding _Encoding = System.Text.Encoding.GetEncoding(1252);
        public clInterfaceSELLENO(string[] Excecoes)
            : base(Excecoes)
        {
            // Registers ProcessarSerialExternamente as the delegate this class supplies for
            // parsing serial-port device descriptions.
            _ProcessarExternamente = new ColecaoInterfaces.d_ProcessarExternamente(ProcessarSerialExternamente);
        }
        /// <summary>
        /// Works out the firmware version, reads model, communication and serial from the offsets
        /// of that version, then classifies the amplifier as force, pressure or hybrid and sets its
        /// channel count. PedirSerial is cleared only for versions 3 to 5, whose replies carry a
        /// serial.
        /// </summary>
        private void ProcessarAmplificador(byte[] Configuracao,string Texto,clDadosInterfaceSELLENO Interface,ref bool PedirSerial)
        {
            // Logging is wrapped in try/catch so that a failure while building the message, such
            // as a null InformacaoUSB, does not stop the device from being processed.
            try
            {
                EscreverDebug("Interface " + Interface.InformacaoUSB.Path + " detectada como amplificador");
            }
            catch { }

            int Versao = 0;
            string Modelo = "";
            string Modelo2 = "";
            string Comunicacao = "";

            string Serial = "";
            // Reset before classification so that an earlier value cannot remain; only the final
            // branch of the "aecad" block sets it back to true.
            Interface.Hibrido = false;

            //informações onde cpu reconheceu que precisa resetar a interface e corrige as
            //informações dela como se sempre fosse assim
            if(Configuracao[5] == 'B' || Configuracao[5] == 'A')
            {
                // A 'B' or 'A' in byte 5 marks the byte-based header. Byte 1 is the major firmware
                // version, bytes 2 to 4 are the minor firmware and CI versions, and byte 5 itself
                // becomes CIModel.
                Versao = Configuracao[1];
                Interface.VersionFWMajor = (byte)Versao;
                Interface.VersionFWMinor = Configuracao[2];
                Interface.VersionCIMajor = Configuracao[3];
                Interface.VersionCIMinor = Configuracao[4];
                Interface.CIModel = _Encoding.GetString(Configuracao, 5, 1);
                Interface.PrecisaResetar = false;
            }else if(Configuracao[1] ==5)
            {
                // Without that marker, a byte 1 equal to 5 also selects the byte header, but the
                // CI model letter is then taken from byte 7 instead of byte 5.
                Versao = Configuracao[1];
                Interface.VersionFWMajor = (byte)Versao;
                Interface.VersionFWMinor = Configuracao[2];
                Interface.VersionCIMajor = Configuracao[3];
                Interface.VersionCIMinor = Configuracao[4];
                Interface.CIModel = _Encoding.GetString(Configuracao, 7, 1);
                Interface.PrecisaResetar = false;
            }
            else
            {
                // Otherwise the version is read from the first two text characters, so "03..."
                // gives 3. int.Parse throws on non-digits here, and the VersionFW/CI fields are
                // not touched on this path.
                Versao = int.Parse(Texto.Substring(0, 2));
            }

            
            // VersaoFirmware is set on every path. A version outside 1 to 5 leaves Modelo empty,
            // so both the "pew" check and the "aecad" block below are skipped.
            Interface.VersaoFirmware = Versao;
            if (Versao == 1 || Versao == 2)
            {
                // Versions 1 and 2 use the text layout: the model is in characters 2 to 11, the
                // communication in 12 to 21, and there is no serial.
                Interface.Modelo = Texto.Substring(2, 10).Trim();
                Modelo = Interface.Modelo.ToLower();
                int iModelo = Interfaces.Interfaces.RetornarSomenteNumero(Interface.Modelo);
                Modelo2 = iModelo.ToString();
                // For "aecad18bn", "8bn" is removed before extracting digits, so the number taken
                // is from "aecad1" and the suffix's 8 is not counted as channels.
                if (Interface.Modelo.ToLower() == "aecad18bn")
                {
                    int iModelo2 = Interfaces.Interfaces.RetornarSomenteNumero(Interface.Modelo.ToLower().Replace("8bn", ""));
                    Modelo2 = iModelo2.ToString();
                }
                Comunicacao = Texto.Substring(12, 10).Trim();
            }
            else
                if (Versao == 3)
                {
                    // Version 3 moves the model to characters 16 to 25 and the communication to 26
                    // to 35, and builds the serial from bytes 3 to 16.
                    Interface.Modelo = Texto.Substring(16, 10).Trim();
                    Modelo = Interface.Modelo.ToLower();
                    int iModelo = Interfaces.Interfaces.RetornarSomenteNumero(Interface.Modelo);
                    Modelo2 = iModelo.ToString();
                    if (Interface.Modelo.ToLower() == "aecad18bn")
                    {
                        int iModelo2 = Interfaces.Interfaces.RetornarSomenteNumero(Interface.Modelo.ToLower().Replace("8bn", ""));
                        Modelo2 = iModelo2.ToString();
                    }
                    Comunicacao = Texto.Substring(26, 10).Trim();
                    for (int a = 3; a < 17; a++)
                    {
                        // Each byte is appended in decimal with no separator, so bytes 1, 12, 0
                        // give "1120"; the serial's length therefore varies with the byte values.
                        Serial += Configuracao[a].ToString();
                    }
                    Interface.Serial = Serial;
                    PedirSerial = false;
                }
                else
                    if (Versao == 4)
                    {
                        // Version 4 reads from raw bytes: the model from bytes 22 to 33, the
                        // communication from 34 to 45, and the serial from bytes 6 to 19.
                        Interface.Modelo = _Encoding.GetString(Configuracao, 22, 12).Trim();
                        Modelo = Interface.Modelo.ToLower();
                        int iModelo = Interfaces.Interfaces.RetornarSomenteNumero(Interface.Modelo);
                        Modelo2 = iModelo.ToString();
                        Comunicacao = _Encoding.GetString(Configuracao, 34, 12).Trim();
                        for (int a = 0; a < 14; a++)
                        {
                            Serial += Configuracao[a + 6].ToString();
                        }
                        Interface.Serial = Serial;
                        PedirSerial = false;
                    }else
                        if(Versao ==5)
                        {
                            // Version 5 is the version 4 layout shifted by two: the model from
                            // bytes 24 to 35, the communication from 36 to 47, and the serial from
                            // bytes 8 to 21.
                            Interface.Modelo = _Encoding.GetString(Configuracao, 24, 12).Trim();
                            Modelo = Interface.Modelo.ToLower();
                            int iModelo = Interfaces.Interfaces.RetornarSomenteNumero(Interface.Modelo);
                            Modelo2 = iModelo.ToString();
                            Comunicacao = _Encoding.GetString(Configuracao, 36, 12).Trim();
                            for (int a = 0; a < 14; a++)
                            {
                                Serial += Configuracao[a + 8].ToString();
                            }
                            Interface.Serial = Serial;
                            PedirSerial = false;
                        }

            

            // Handles names whose letters, once RemoverNumeros has been applied, read "aecadpew";
            // their channel count is the sum of two numbers. Example: "aecad2p1ew" loses "aecad",
            // "e" and "w" to give "2p1", which splits on 'p' into PW=2 and PE=1, so Modelo2
            // becomes "3".
            if (UsoGeral.RemoverNumeros(Modelo).ToLower() == "aecadpew")
            {
                string tNumeros = Modelo.ToLower().Replace("aecad", "").Replace("e", "").Replace("w", "");
                string[] Numeros = tNumeros.Split(new char[] { 'p' }, StringSplitOptions.RemoveEmptyEntries);
                int PE = 1;
                int PW = 1;

                // If only one number is present it goes to PW and PE stays 1. A failed TryParse
                // writes 0, not the default of 1.
                if (Numeros.Length >= 1)
                    int.TryParse(Numeros[0], out PW);

                if (Numeros.Length == 2)
                    int.TryParse(Numeros[1], out PE);

                 Modelo2 = (PE + PW).ToString();
            }
            
                

            // Order matters here. "f" (or the "8bn" suffix) is tested first, so a name containing
            // both "f" and "p" counts as force, and "pew" names reach the pressure branch because
            // they contain "p".
            if (Modelo.IndexOf("aecad") > -1)
            {
                Modelo = Modelo.Replace("aecad", "");
                if (Modelo.IndexOf("f") > -1 || Modelo.ToLower().EndsWith("8bn"))
                {
                    Interface.Forca = true;
                }
                else
                    if (Modelo.IndexOf("p") > -1)
                    {
                        // The stored gain is kept only if VerificarSeGanhoPressao accepts it for
                        // this model; otherwise it is reset to 0.
                        if(!Geral.VerificarSeGanhoPressao(Interface.Ganho,Interface.Modelo))
                        {
                            Interface.Ganho = 0;
                        }
                        Interface.Forca = false;
                    }
                    else
                        if (Modelo.IndexOf("e") > -1)
                        {
                            Interface.Ganho = 0;
                            Interface.Forca = false;
                        }
                        else
                        {
                            // A name with none of "f", "p" or "e" is hybrid, so its stored gain is
                            // kept if it is valid either as a force gain or as a pressure gain.
                            if(!Geral.VerificarSeGanhoForca(Interface.Ganho,Interface.Modelo) && !Geral.VerificarSeGanhoPressao(Interface.Ganho,Interface.Modelo))
                            {
                                Interface.Ganho = 0;
                            }
                            Interface.Hibrido = true;
                        }
                // Canais, Comunicacao and Baudrate are written only for "aecad" names. Any other
                // amplifier name leaves the values these fields already held.
                Interface.Canais = Modelo2;
                Interface.Comunicacao = Comunicacao;
                Interface.Baudrate = "";
            }
        }

        /// <summary>
        /// Only the version 1 text layout is decoded, and fields are written only when the
        /// lowercased model contains "eg". Any other version leaves the fields unchanged, and
        /// int.Parse throws if the first two characters are not digits.
        /// </summary>
        private void ProcessarGoniometro(byte[] Configuracao, string Texto, clDadosInterfaceSELLENO Interface)
        {
            try
            {
                EscreverDebug("Interface " + Interface.InformacaoUSB.Path + " detectada como goniômetro");
            }
            catch { }
            int Versao = int.Parse(Texto.Substring(0, 2));
            string Modelo = "";
            string Modelo2 = "";
            string Comunicacao = "";
            if (Versao == 1)
            {
                Interface.Modelo = Texto.Substring(2, 10).Trim();
                Modelo = Interface.Modelo.ToLower();
                Modelo2 = Interfaces.Interfaces.RetornarSomenteNumero(Interface.Modelo).ToString();
                Comunicacao = Texto.Substring(12, 10).Trim();
            }
            
            if (Modelo.IndexOf("eg") > -1)
            {
                Interface.Canais = Modelo2;
                Interface.Comunicacao = Comunicacao;
                Interface.Baudrate = "";
                Interface.Ganho = 0;
            }
        }
        /// <summary>
        /// Same pattern as the goniometer: only version 1 is decoded, and fields are written only
        /// for models containing "es".
        /// </summary>
        private void ProcessarEspirometro(byte[] Configuracao, string Texto, clDadosInterfaceSELLENO Interface)
        {
            try
            {
                EscreverDebug("Interface " + Interface.InformacaoUSB.Path + " detectada como espirômetro");
            }
            catch { }
            int Versao = int.Parse(Texto.Substring(0, 2));
            string Modelo = "";
            string Modelo2 = "";
            string Comunicacao = "";
            if (Versao == 1)
            {
                Interface.Modelo = Texto.Substring(2, 10).Trim();
                Modelo = Interface.Modelo.ToLower();
                Modelo2 = Interfaces.Interfaces.RetornarSomenteNumero(Interface.Modelo).ToString();
                Comunicacao = Texto.Substring(12, 10).Trim();
            }

            if (Modelo.IndexOf("es") > -1)
            {
                Interface.Canais = Modelo2;
                Interface.Comunicacao = Comunicacao;
                Interface.Baudrate = "";
                Interface.Ganho = 0;
            }
        }
        /// <summary>
        /// Fills the gas meter fields and returns true only when the stored communication starts
        /// with "hidgas". That return value is the one ProcessarInterface passes back to its caller
        /// for this device kind.
        /// </summary>
        private bool ProcessarMedidorGases(byte[] Configuracao, string Texto, clDadosInterfaceSELLENO Interface, ref bool PedirSerial)
        {
            try
            {
                EscreverDebug("Interface " + Interface.InformacaoUSB.Path + " detectada como medidor de gases");
            }
            catch { }
            // Checks that the first two characters are digits before int.Parse, so a non-numeric
            // reply returns false instead of throwing.
            if (Texto[0] < '0' || Texto[0] > '9' || Texto[1] < '0' || Texto[1] > '9')
                return false;

            int Versao = int.Parse(Texto.Substring(0, 2));
            string Modelo = "";
            string Modelo2 = "";
            string Comunicacao = "";
            string Serial = "";
            Interface.VersaoFirmware = Versao;
            if (Versao == 1 || Versao == 2)
            {
                Interface.Modelo = Texto.Substring(2, 10).Trim();
                Modelo = Interface.Modelo.ToLower();
                // The channel count is kept as text from characters 3 and 4 of the model, so
                // "GAS04" gives "04". A model shorter than five characters throws here.
                Modelo2 = Interface.Modelo.Substring(3, 2);
                Comunicacao = Texto.Substring(12, 10).Trim();

            }
            else
                if (Versao == 3 || Versao == 4 || Versao == 5)
                {
                    Interface.Modelo = Texto.Substring(2, 10).Trim();
                    Modelo = Interface.Modelo.ToLower();
                    Modelo2 = Interface.Modelo.Substring(3, 2);
                    Comunicacao = Texto.Substring(12, 10).Trim();
                    // Versions 3 to 5 share the version 1 text layout and add a serial built from
                    // bytes 23 to 36.
                    for (int a = 23; a < 37; a++)
                    {
                        Serial += Configuracao[a].ToString();
                    }
                    Interface.Serial = Serial;
                    PedirSerial = false;
                }

            if (Modelo.IndexOf("gas") > -1)
            {
                Interface.Canais = Modelo2;
                Interface.Comunicacao = Comunicacao;
                Interface.Baudrate = "";
                Interface.Ganho = 0;
            }

            // Reads Interface.Comunicacao, which the block above writes only for models containing
            // "gas"; otherwise the test uses whatever value the field already held.
            return Interface.Comunicacao.ToLower().StartsWith("hidgas"); //se comunicar via USB execulta o código do HID

        }

        /// <summary>
        /// Only version 1 is decoded. The "ecad" test below also matches "aecad" names, since they
        /// contain "ecad".
        /// </summary>
        private void ProcessarConversor(byte[] Configuracao, string Texto, clDadosInterfaceSELLENO Interface)
        {
            try
            {
                EscreverDebug("Interface " + Interface.InformacaoUSB.Path + " detectada como conversor");
            }
            catch { }
            int Versao = int.Parse(Texto.Substring(0, 2));
            string Modelo = "";
            string Modelo2 = "";
            string Comunicacao = "";
            Interface.Hibrido = false;
            if (Versao == 1)
            {
                Interface.Modelo = Texto.Substring(2, 10).Trim();
                Modelo = Interface.Modelo.ToLower();
                int iModelo = Interfaces.Interfaces.RetornarSomenteNumero(Interface.Modelo);
                Modelo2 = iModelo.ToString();
                if (Interface.Modelo.ToLower() == "aecad18bn")
                {
                    Modelo2 = Interfaces.Interfaces.RetornarSomenteNumero(Interface.Modelo.ToLower().Replace("8bn", "")).ToString();
                }

                Comunicacao = Texto.Substring(12, 10).Trim();
            }

            if (Modelo.IndexOf("ecad") > -1)
            {
                Modelo = Modelo.Replace("ecad", "");
                Interface.Canais = Modelo2;
                Interface.Comunicacao = Comunicacao;
                Interface.Baudrate = "";
            }
        }
        /// <summary>
        /// The Von Frey reply uses an 'A' in byte 7 as its byte-header marker, unlike the
        /// amplifier, which checks byte 5.
        /// </summary>
        private void ProcessarVonFrey(byte[] Configuracao,string Texto,clDadosInterfaceSELLENO Interface,ref bool PedirSerial)
        {
             try
            {
                EscreverDebug("Interface " + Interface.InformacaoUSB.Path + " detectada como amplificador");
            }
            catch { }

            int Versao = 0;
            string Modelo = "";
            string Modelo2 = "";
            string Comunicacao = "";   
            string Serial = "";
            Interface.Hibrido = false;

             //informações onde cpu reconheceu que precisa resetar a interface e corrige as
            //informações dela como se sempre fosse assim
            if (Configuracao[7] == 'A')
            {
                // VersaoFirmware is not assigned in this branch; only the VersionFW and VersionCI
                // fields are.
                Versao = Configuracao[1];
                Interface.VersionFWMajor = (byte)Versao;
                Interface.VersionFWMinor = Configuracao[2];
                Interface.VersionCIMajor = Configuracao[3];
                Interface.VersionCIMinor = Configuracao[4];
                Interface.CIModel = _Encoding.GetString(Configuracao, 7, 1);
                Interface.PrecisaResetar = false;
            }
            else
            {
                Versao = int.Parse(Texto.Substring(0, 2));
                Interface.VersaoFirmware = Versao;
            }

            

            // Every version below 4, including 0, 1 and 2, uses the version 3 layout: the model in
            // characters 16 to 25, the communication in 26 to 35, and the serial from bytes 3 to
            // 16.
            if (Versao < 4)
            {
                Interface.Modelo = Texto.Substring(16, 10).Trim();
                Modelo = Interface.Modelo.ToLower();
                int iModelo = Interfaces.Interfaces.RetornarSomenteNumero(Interface.Modelo);
                Modelo2 = iModelo.ToString();
                Comunicacao = Texto.Substring(26, 10).Trim();
                for (int a = 3; a < 17; a++)
                {
                    Serial += Configuracao[a].ToString();
                }
                Interface.Serial = Serial;
                PedirSerial = false;
            }
            else
                if (Versao == 4)
                {
                    // Version 4 reads the model from characters 23 to 34, the communication from
                    // 35 to 44, and the serial from bytes 8 to 21. Versions above 4 leave all of
                    // these fields unset.
                    Interface.Modelo = Texto.Substring(23,12).Trim();
                    Modelo = Interface.Modelo.ToLower();
                    Modelo2 = Interfaces.Interfaces.RetornarSomenteNumero(Interface.Modelo).ToString();
                    Comunicacao = Texto.Substring(35, 10).Trim();
                    for (int a = 0; a < 14; a++)
                    {
                        Serial += Configuracao[a + 8].ToString();
                    }
                    Interface.Serial = Serial;
                    PedirSerial = false;
                }
           

            // Channels and communication are applied only for models containing "vonf". The gain
            // is always cleared for this device.
            if (Modelo.IndexOf("vonf") > -1)
            {
                Interface.Canais = Modelo2;
                Interface.Comunicacao = Comunicacao;
                Interface.Baudrate = "";
                Interface.Ganho = 0;
            }

        }

        /// <summary>
        /// Only version 3 is decoded, with the same offsets as the version 3 amplifier. Fields are
        /// applied only when the model contains "grip".
        /// </summary>
        private void ProcessarGripStrength(byte[] Configuracao,string Texto,clDadosInterfaceSELLENO Interface,ref bool PedirSerial)
        {
            try
            {
                EscreverDebug("Interface " + Interface.InformacaoUSB.Path + " detectada como amplificador");
            }
            catch { }

            int Versao = 0;
            string Modelo = "";
            string Modelo2 = "";
            string Comunicacao = "";
            string Serial = "";
            Interface.Hibrido = false;

                Versao = int.Parse(Texto.Substring(0, 2));
                Interface.VersaoFirmware = Versao;

            if (Versao == 3)
            {
                Interface.Modelo = Texto.Substring(16, 10).Trim();
                Modelo = Interface.Modelo.ToLower();
                int iModelo = Interfaces.Interfaces.RetornarSomenteNumero(Interface.Modelo);
                Modelo2 = iModelo.ToString();
                Comunicacao = Texto.Substring(26, 10).Trim();
                for (int a = 3; a < 17; a++)
                {
                    Serial += Configuracao[a].ToString();
                }
                Interface.Serial = Serial;
                PedirSerial = false;
            }
           

            if (Modelo.IndexOf("grip") > -1)
            {
                Interface.Canais = Modelo2;
                Interface.Comunicacao = Comunicacao;
                Interface.Baudrate = "";
                Interface.Ganho = 0;
            }

        }

        /// <summary>
        /// The version header is always read from bytes 1 to 5, with CIModel taken from byte 5. The
        /// identity fields are decoded only when the major firmware version is 1.
        /// </summary>
        private void ProcessarSensorMovimentacao(byte[] Configuracao, string Texto, clDadosInterfaceSELLENO Interface, ref bool PedirSerial)
        {
            
            int Versao = 0;
            string Serial = "";
            
            Versao = Configuracao[1];
            Interface.VersionFWMajor = (byte)Versao;
            Interface.VersionFWMinor = Configuracao[2];
            Interface.VersionCIMajor = Configuracao[3];
            Interface.VersionCIMinor = Configuracao[4];
            Interface.CIModel = _Encoding.GetString(Configuracao, 5, 1);
            Interface.PrecisaResetar = false;

            // The model comes from bytes 20 to 29 and the communication from 30 to 39, and Canais
            // is written directly from the model's digits. The serial is built from bytes 6 to 19.
            if (Interface.VersionFWMajor == 1)
            {
                Interface.Modelo = _Encoding.GetString(Configuracao, 20, 10).Trim();
                string Modelo = Interface.Modelo.ToLower();
                Interface.Canais = Interfaces.Interfaces.RetornarSomenteNumero(Interface.Modelo).ToString();
                Interface.Comunicacao = _Encoding.GetString(Configuracao, 30, 10).Trim();
                for (int a = 0; a < 14; a++)
                {
                    Serial += Configuracao[a + 6].ToString();
                }
                Interface.Serial = Serial;
                PedirSerial = false;
            }

            // Baudrate, Ganho and Hibrido are reset on every call, whatever the firmware version.
            Interface.Baudrate = "";
            Interface.Ganho = 0;
            Interface.Hibrido = false;

        }

        /// <summary>
        /// Uses exactly the same header and field offsets as ProcessarSensorMovimentacao.
        /// </summary>
        private void ProcessarChaveadorMetabolico(byte[] Configuracao, string Texto, clDadosInterfaceSELLENO Interface, ref bool PedirSerial)
        {

            int Versao = 0;
            string Serial = "";

            Versao = Configuracao[1];
            Interface.VersionFWMajor = (byte)Versao;
            Interface.VersionFWMinor = Configuracao[2];
            Interface.VersionCIMajor = Configuracao[3];
            Interface.VersionCIMinor = Configuracao[4];
            Interface.CIModel = _Encoding.GetString(Configuracao, 5, 1);
            Interface.PrecisaResetar = false;

            if (Interface.VersionFWMajor == 1)
            {
                Interface.Modelo = _Encoding.GetString(Configuracao, 20, 10).Trim();
                string Modelo = Interface.Modelo.ToLower();
                Interface.Canais = Interfaces.Interfaces.RetornarSomenteNumero(Interface.Modelo).ToString();
                Interface.Comunicacao = _Encoding.GetString(Configuracao, 30, 10).Trim();
                for (int a = 0; a < 14; a++)
                {
                    Serial += Configuracao[a + 6].ToString();
                }
                Interface.Serial = Serial;
                PedirSerial = false;
            }

            Interface.Baudrate = "";
            Interface.Ganho = 0;
            Interface.Hibrido = false;

        }

        /// <summary>
        /// Entry point for a USB reply. It picks the handler from the device's Interface name, and
        /// its return value is true except when the gas meter handler returns false.
        /// </summary>
        protected override bool ProcessarInterface(byte[] Configuracao,string Texto,Interfaces.DadosInterface Interface,ref bool PedirSerial)
        {
            try
            {
                EscreverDebug("Verificando tipo de interface: " + Interface.InformacaoUSB.Path + " total bytes:" + Texto.Length);
            }
            catch { }
            // Only 64-character replies are decoded. Any other length returns true without
            // touching the data object.
            if (Texto.Length == 64)
            {
              // The name is rebuilt from the lowercased USB product string with spaces removed.
              // For example, "medidor gas" becomes the key "medidorgas", which matches the key
              // tested in the gas meter branch below.
              if(Interface.Interface.ToLower() != Idiomas.Idiomas.RetornaMensagem(Interface.InformacaoUSB.Produto.ToLower(), typeof(Idiomas.Configuracoes.Mensagens)))
              {
                  Interface.Interface = Idiomas.Idiomas.RetornaMensagem(Interface.InformacaoUSB.Produto.ToLower().Replace(" ", ""), typeof(Idiomas.Configuracoes.Mensagens)); //no caso de ser um dispositivo do tipo hid ele mantem o informado na variavel similiar ao usado noa comunicação serial
              }
                // The first five kinds are compared with messages looked up by key, and the last
                // four are compared directly with Mensagens properties; all comparisons are in
                // lower case.
                if (Interface.Interface.ToLower() == Idiomas.Idiomas.RetornaMensagem("amplificador", typeof(Idiomas.Configuracoes.Mensagens)).ToLower())
                {
                    ProcessarAmplificador(Configuracao, Texto, (clDadosInterfaceSELLENO)Interface, ref PedirSerial);

                }
                else
                    if (Interface.Interface.ToLower() == Idiomas.Idiomas.RetornaMensagem("goniometro", typeof(Idiomas.Configuracoes.Mensagens)).ToLower())
                    {
                        ProcessarGoniometro(Configuracao, Texto, (clDadosInterfaceSELLENO)Interface);
                    }
                    else
                        if (Interface.Interface.ToLower() == Idiomas.Idiomas.RetornaMensagem("espirometro", typeof(Idiomas.Configuracoes.Mensagens)).ToLower())
                        {
                            ProcessarEspirometro(Configuracao, Texto, (clDadosInterfaceSELLENO)Interface);
                        }
                        else
                            if (Interface.Interface.ToLower() == Idiomas.Idiomas.RetornaMensagem("medidorgas", typeof(Idiomas.Configuracoes.Mensagens)).ToLower())
                            {
                                // This is the only branch that returns the handler's result.
                                return ProcessarMedidorGases(Configuracao, Texto, (clDadosInterfaceSELLENO)Interface, ref PedirSerial);
                            }
                            else
                                if (Interface.Interface.ToLower() == Idiomas.Idiomas.RetornaMensagem("conversor", typeof(Idiomas.Configuracoes.Mensagens)).ToLower())
                                {
                                    ProcessarConversor(Configuracao, Texto, (clDadosInterfaceSELLENO)Interface);
                                }
                                else
                                    if (Interface.Interface.ToLower() == Idiomas.Configuracoes.Mensagens.vonfrey.ToLower())
                                    {
                                        ProcessarVonFrey(Configuracao, Texto, (clDadosInterfaceSELLENO)Interface, ref PedirSerial);
                                    }
                                    else
                                        if (Interface.Interface.ToLower() == Idiomas.Configuracoes.Mensagens.gripstrength.ToLower())
                                        {
                                            ProcessarGripStrength(Configuracao, Texto, (clDadosInterfaceSELLENO)Interface, ref PedirSerial);
                                        }
                                        else
                                            if (Interface.Interface.ToLower() == Idiomas.Configuracoes.Mensagens.sensormov.ToLower())
                                            {
                                                ProcessarSensorMovimentacao(Configuracao, Texto, (clDadosInterfaceSELLENO)Interface, ref PedirSerial);
                                            }
                                            else
                                                if (Interface.Interface.ToLower() == Idiomas.Configuracoes.Mensagens.chvmetabolico.ToLower())
                                                {
                                                    ProcessarChaveadorMetabolico(Configuracao, Texto, (clDadosInterfaceSELLENO)Interface, ref PedirSerial);
                                                }

            }
            // Also returned when the Interface name matches none of the known kinds.
            return true;
        }

        /// <summary>
        /// Recomputes a channel count from a stored configuration's model. It applies the
        /// "aecad18bn" rule for amplifiers and the two-character rule for gas meters, and uses
        /// plain digit extraction for everything else.
        /// </summary>
        public string TotalCanais(SELLENO.Classes_Config.DadosInterface Dados)
        {
            switch (Dados.TipoInterface)
            {
                case TratarInterfaces.e_TiposInterfaces.Amplificador:
                    if (Dados.Modelo.ToLower() == "aecad18bn")
                        return Interfaces.Interfaces.RetornarSomenteNumero(Dados.Modelo.ToLower().Replace("8bn", "")).ToString();

                    return Interfaces.Interfaces.RetornarSomenteNumero(Dados.Modelo).ToString();
                case TratarInterfaces.e_TiposInterfaces.MedidorGas:
                    // For example, "GAS04" gives "04"; a model shorter than five characters
                    // throws.
                    return Dados.Modelo.Substring(3, 2);
            }
            return Interfaces.Interfaces.RetornarSomenteNumero(Dados.Modelo).ToString();
        }
        /// <summary>
        /// All ten filters share one VID. Three entries share a PID and differ only in Produto, so
        /// the product string is what separates amplifier, goniometer and spirometer; the amplifier
        /// also appears under two PIDs.
        /// </summary>
        public override USBInterface.s_Filtro[] RetornarFiltros()
        {
			return new USBInterface.s_Filtro[] {
				new USBInterface.s_Filtro() { PID = "0022", VID = "0461", Fabricante = "dramevan projetos", Produto = "amplificador" },
				new USBInterface.s_Filtro() { PID = "0001", VID = "0461", Fabricante = "dramevan projetos", Produto = "amplificador" },
				new USBInterface.s_Filtro() { PID = "0022", VID = "0461", Fabricante = "dramevan projetos", Produto = "goniometro" },
				new USBInterface.s_Filtro() { PID = "0022", VID = "0461", Fabricante = "dramevan projetos", Produto = "espirometro" },
				new USBInterface.s_Filtro() { PID = "0005", VID = "0461", Fabricante = "dramevan projetos", Produto = "medidor gas" },
				new USBInterface.s_Filtro() { PID = "0007", VID = "0461", Fabricante = "dramevan projetos", Produto = "conversor" },
				new USBInterface.s_Filtro() { PID = "000A", VID = "0461", Fabricante = "dramevan projetos", Produto = "von frey" },
				new USBInterface.s_Filtro() { PID = "000D", VID = "0461", Fabricante = "dramevan projetos", Produto = "grip strength" },
				new USBInterface.s_Filtro() { PID = "0011", VID = "0461", Fabricante = "dramevan projetos", Produto = "sensor mov" },
                new USBInterface.s_Filtro() { PID = "0012", VID = "0461", Fabricante = "dramevan projetos", Produto = "chv metabolico" }
			};
		}

        /// <summary>
        /// Turns a variable key into its message from the localized Mensagens resources.
        /// </summary>
        protected override string RetornarInterface(string Variavel)
        {
            return Idiomas.Idiomas.RetornaMensagem(Variavel, typeof(Idiomas.Configuracoes.Mensagens));
        }
        /// <summary>
        /// Parses one tab-separated line of the form port, device, baud rate, status. For example,
        /// "COM3\t@x_aecad8f_usb\t9600\ttestado" gives port "COM3", model "aecad8f", communication
        /// "usb", baud "9600" and status OK. A line with fewer than four fields throws
        /// IndexOutOfRangeException.
        /// </summary>
        private Interfaces.DadosInterface ProcessarSerialExternamente(string DadosInterface)
            {
                clDadosInterfaceSELLENO Dados = new clDadosInterfaceSELLENO();
                string tDados = DadosInterface;

                string[] Argumentos = tDados.Split(new string[] { "\t" },
                    StringSplitOptions.None);

                // The '@' characters are removed before splitting on '_', so the model is the
                // second part and the communication is the third.
                string[] Dispositivo = Argumentos[1].Replace("@", "").Split(new string[] { "_" }, StringSplitOptions.None);
                //atualizando os dados da interface após receber os dados
                Dados.Porta = Argumentos[0];
                if (Dispositivo.Length > 1)
                {
                    // A device field with exactly one '_' has no communication part, so it is left empty.
                    ProcessarModelo(Dispositivo[1], Dispositivo.Length > 2 ? Dispositivo[2] : "", Dados);
                }
                else
                {
                    // A device field with no '_' clears Interface and Modelo. The empty model then
                    // clears Baudrate and affects the status chosen below.
                    Dados.Interface = "";
                    Dados.Modelo = "";
                }
                Dados.Baudrate = Argumentos[2];
                if(Dados.Modelo == "" && Argumentos[3].ToLower()!="testando")
                    {
                        //se não encontrado modelo trata como baud rate inválido even que é quando falta o serial number, evita entrar
                        //no ciclo corrigir serial number
                        Dados.Baudrate = "";
                    }
                // "testado" maps to Testado when no model was found and to OK when one was.
                // "testando" maps to Aguardando and "emuso" to Usada; any other word leaves
                // Estatus at the value a new object starts with.
                if (Argumentos[3].ToLower() == "testado" & Dados.Modelo =="")
                {
                    Dados.Estatus = Interfaces.DadosInterface.e_EstatusInterfaces.Testado;
                }
                else
                if (Argumentos[3].ToLower() == "testado")
                {
                    Dados.Estatus = Interfaces.DadosInterface.e_EstatusInterfaces.OK;
                }
                else
                    if (Argumentos[3].ToLower() == "testando")
                    {
                        Dados.Estatus = Interfaces.DadosInterface.e_EstatusInterfaces.Aguardando;
                    }
                    else
                        if (Argumentos[3].ToLower() == "emuso")
                        {
                            Dados.Estatus = Interfaces.DadosInterface.e_EstatusInterfaces.Usada;
                        }

                return Dados;
            }

        /// <summary>
        /// Derives interface type, channel count, force/hybrid flags and communication from a model
        /// name. The branches are tested in order, so "aecad" anywhere in the name wins over the
        /// prefix tests that follow.
        /// </summary>
        public static void ProcessarModelo(string Modelo, string Comunicacao, clDadosInterfaceSELLENO Dados)
        {
            if (Modelo.ToLower().IndexOf("aecad") > -1)
            {
                Dados.Interface = Idiomas.Idiomas.RetornaMensagem("amplificador", typeof(Idiomas.Configuracoes.Mensagens));
                Dados.Modelo = Modelo;
                Dados.Hibrido = false;
                Dados.Forca = false;

                // Para is filled by the same "pew" rule as in ProcessarAmplificador. For example,
                // "aecad2p1ew" gives 2 + 1 = 3.
                int Para = 0;

                if (UsoGeral.RemoverNumeros(Modelo).ToLower() == "aecadpew")
                {
                    string tNumeros = Modelo.ToLower().Replace("aecad", "").Replace("e", "").Replace("w", "");
                    string[] Numeros = tNumeros.Split(new char[] { 'p' }, StringSplitOptions.RemoveEmptyEntries);
                    int PE = 1;
                    int PW = 1;

                    if (Numeros.Length >= 1)
                        int.TryParse(Numeros[0], out PW);

                    if (Numeros.Length == 2)
                        int.TryParse(Numeros[1], out PE);

                    Para = PE + PW;
                }

                // tModelo, the lowercased name without "aecad", is what the force/pressure/hybrid
                // tests below inspect.
                string tModelo = Modelo.ToLower().Replace("aecad", "");

                // Para stays 0 unless a "pew" model is found, and then the digits of the name are
                // used, leaving out the "8bn" suffix of "aecad18bn".
                Dados.Canais = Para == 0 ? IsolarNumero(Modelo.ToLower() == "aecad18bn" ? Modelo.ToLower().Replace("8bn", "") : Modelo).ToString() : Para.ToString();
                //tratando a porta de força do modelo ae teste de pressão
                //a idéia de usar o modelo usado de força e de pressão como
                //hibrido poderia causar problemas em outros sensores
                //colocando apenas para resolver o momento
                if (tModelo.IndexOf("f") > -1 || tModelo.EndsWith("8bn"))
                {
                    // Every branch here sets Ganho to 0, and no gain validation happens on this
                    // path; the branches differ only in Forca and Hibrido.
                    Dados.Ganho = 0;
                    Dados.Forca = true;
                }
                else
                    if (tModelo.IndexOf("p") > -1)
                    {
                        Dados.Ganho = 0;
                    }
                    else
                        if (tModelo.IndexOf("e") > -1)
                        {
                            Dados.Ganho = 0;
                        }
                        else
                        {
                            Dados.Ganho = 0;
                            Dados.Hibrido = true;
                        }
                Dados.Comunicacao = Comunicacao;
            }
            else
                if (Modelo.ToLower().IndexOf("ecad") == 0)
                {
                    // Names starting with "ecad" set only Canais, leaving Interface, Modelo and
                    // Comunicacao as they were.
                    Dados.Canais = Interfaces.Interfaces.RetornarSomenteNumero(Modelo).ToString();
                }
                else
                    if (Modelo.ToLower().IndexOf("mp") == 0)
                    {
                        Dados.Interface = Idiomas.Idiomas.RetornaMensagem("medidorpressao", typeof(Idiomas.Configuracoes.Mensagens));
                        Dados.Modelo = Modelo;
                        Dados.Forca = false; ;
                        Dados.Hibrido = false;
                        Dados.Canais = IsolarNumero(Modelo).ToString();
                        Dados.Ganho = 0;
                        Dados.Comunicacao = Comunicacao;
                    }else
                        if(Modelo.ToLower().StartsWith("gas"))
                        {
                            
                            // Characters 3 and 4 are parsed as an integer, so "gas04" gives "4"
                            // without the leading zero that the USB path keeps. A name shorter
                            // than five characters, or with non-digits there, throws.
                            Dados.Canais = int.Parse(Modelo.Substring(3,2)).ToString();
                        }else
                            if(Modelo.ToLower().StartsWith("eg"))
                            {
                                Dados.Canais = Interfaces.Interfaces.RetornarSomenteNumero(Modelo).ToString();
                            }else
                                if(Modelo.ToLower().StartsWith("es"))
                                {
                                    Dados.Canais = Interfaces.Interfaces.RetornarSomenteNumero(Modelo).ToString();
                                }else
                                    {
                                        // Names matching no known prefix, like "eg" and "es", get
                                        // only a channel count taken from their digits.
                                        Dados.Canais = Interfaces.Interfaces.RetornarSomenteNumero(Modelo).ToString();
                                }
        }

        /// <summary>
        /// Supplies clDadosInterfaceSELLENO as the data object type; the casts in
        /// ProcessarInterface expect the object passed in to be of this type.
        /// </summary>
        protected override Interfaces.DadosInterface NovaInterface()
        {
            return new clDadosInterfaceSELLENO();
            
        }

        /// <summary>
        /// Concatenates every decimal digit after a leading "0" and parses the result. For example,
        /// "aecad16" gives "016", which is 16, and a name with no digits gives "0", which is 0.
        /// </summary>
        private static int IsolarNumero(string Texto) //separar o número dentro da String
        {
            string tModelo = "0";
            string letra = "";
            for (int a = 0; a < Texto.Length; a++)
            {
                letra = Texto.Substring(a, 1);
                if (letra == "0" || letra == "1" || letra == "2" || letra == "3" || letra == "4" || letra == "5" || letra == "6" || letra == "7" || letra == "8" || letra == "9")
                    tModelo += letra;
            }
            // A run of digits too large for int makes int.Parse throw OverflowException.
            return int.Parse(tModelo);
        }
    }
}

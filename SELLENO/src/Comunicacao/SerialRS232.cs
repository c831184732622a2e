/*
 * Reads samples from an acquisition device over a serial port, decodes them by the configured
 * communication type and stores scaled values in per-channel ring buffers inherited from
 * ClasseBase. Iniciar opens the port and sends the channel count. It then checks the model that a
 * named-pipe server reports for this port, and sends a mode letter followed by "A"; Parar sends
 * "P" and closes the port. Incoming bytes reach _Serial_DataReceived, either from the port event
 * or from a polling thread on Mono, which hands them to one Processar* parser per frame format.
 * The parsers look for start byte 85, convert channel bytes through an AdicionarCanal* method into
 * Adicionando, and keep an incomplete trailing frame in _Sobra so the next read prepends it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;

#pragma warning disable 612

namespace SELLENO.Comunicacao
{
    /// <summary>
    /// The parsers run on the thread that delivers serial data, not on the thread that calls
    /// Iniciar, so they share _Sobra and the ECG hold fields only with each other.
    /// </summary>
    class SerialRS232 : ClasseBase 
    {
        /// <summary>
        /// Null before Iniciar, after Parar, and after a failed start; every user either checks it
        /// or sits inside a try that swallows the null access.
        /// </summary>
        private SerialPort _Serial;
        /// <summary>
        /// Tail of the previous read that began with a start byte but was too short to hold a full
        /// frame; it is consumed (set to null) on the next read before parsing.
        /// </summary>
        private byte[] _Sobra;
        /// <summary>
        /// Channel count expected in the second byte of each frame; it also fixes the frame length
        /// used by the parsers. It stays 0 when no configuration is given.
        /// </summary>
        private int _QuantidadeCanal;
        /// <summary>
        /// Last temperature decoded for channel 3 in ECG frames, repeated on frames that carry
        /// another kind of value.
        /// </summary>
        private float _temp1;
        /// <summary>
        /// Last temperature decoded for channel 4 in ECG frames, repeated the same way as _temp1.
        /// </summary>
        private float _temp2;
        /// <summary>
        /// Last channel-2 value decoded from ECG frames, repeated until a frame with selector 3
        /// arrives.
        /// </summary>
        private float _freq;

        /// <summary>
        /// A null configuration leaves zero channels and allocates no buffers; otherwise the enable
        /// flags and the channel count are copied from it.
        /// </summary>
        public SerialRS232(DadosComunicacao Comunicacao) 
        {
            _Comunicacao = Comunicacao;
            if (_Comunicacao != null) 
            {
                // The loop runs to _Canais.Length, so CanaisUtilizados must hold at least that
                // many flags or the constructor throws.
                for (int a = 0; a < _Canais.Length; a++) 
                {
                    _Canais[a] = _Comunicacao.CanaisUtilizados[a];
                }
                _QuantidadeCanal = _Comunicacao.QNDCanais;
            } 
            else 
            {
                _QuantidadeCanal = 0;
            }
            if (_QuantidadeCanal > 0) 
            {
                // Buffers are created only for a positive count, so Adicionando must not be
                // reached when the count is zero.
                IniciarBufferGeral(_QuantidadeCanal);
            }
        }

        /// <summary>
        /// Does nothing once _Iniciado is set. Any failure, including the model check, is caught:
        /// the port is released and the text goes to _MensagemErro instead of being thrown.
        /// </summary>
        public override void Iniciar() 
        {
            base.Iniciar();
            if (!_Iniciado)
            {
                try
                {
                    _Serial = new SerialPort();
                    _Serial.DataReceived += new SerialDataReceivedEventHandler(_Serial_DataReceived);
                    // Code page 1252 maps each byte to one character, so the single-letter
                    // commands and Escrever(byte) each go out as exactly one byte per character.
                    _Serial.Encoding = System.Text.Encoding.GetEncoding(1252);

                    _Serial.PortName = _Comunicacao.Porta;

                    _Serial.WriteBufferSize = 6;
                    _Serial.ReadBufferSize = 6;

                    _Serial.BaudRate = _Comunicacao.BaudRate;

                    _Serial.Open();
                    // O Mono não dispara DataReceived: lá uma thread entrega os bytes que chegam
                    if (Type.GetType("Mono.Runtime") != null)
                        new System.Threading.Thread(LerPorta) { IsBackground = true }.Start(_Serial);
                    // Stale bytes are dropped before the handshake so they do not reach the
                    // parsers as frames.
                    _Serial.DiscardInBuffer();
                    _Serial.DiscardOutBuffer();
                    
                    // The channel count is sent as decimal text, for example 4 channels send the
                    // single character "4".
                    _Serial.Write(_Comunicacao.QNDCanais.ToString());
                    // Each command is followed by a 300 ms pause before the next write.
                    System.Threading.Thread.Sleep(300);
                    // Mode "p" is the default and is replaced by "f" only when the gain test below
                    // succeeds.
                    string Modo = "p";
                    System.Threading.Thread.Sleep(300);
                    // The reply holds lines separated by CRLF with four tab-separated fields each.
                    // The first field is compared case-insensitively with the port name, and the
                    // second is split on "_" into three parts whose middle part is taken as the
                    // model.
                    using (NamedPipes.Client.Client Client2 = new NamedPipes.Client.Client("valrorix")) 
                    {
                        Client2.Connect();
                        Client2.Write("listar");
                        string Listar = Client2.Read();
                        string[] PortasEncontradas = Listar.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                        if (PortasEncontradas.Length > 0) 
                        {
                            for (int a = 0; a < PortasEncontradas.Length; a++) 
                            {
                                string[] Teste = PortasEncontradas[a].Split(new string[] { "\t" }, StringSplitOptions.None);
                                // Only the first line whose port matches is examined; the break
                                // below ends the search whether or not the model check ran.
                                if (Teste.Length == 4 && Teste[0].ToLower() == _Comunicacao.Porta.ToLower()) 
                                {
                                    Teste = Teste[1].Split(new string[] { "_" }, StringSplitOptions.None);
                                    if (Teste.Length == 3) 
                                    {
                                        // With a three-part second field, start fails when the
                                        // reported model differs from the configured one, and also
                                        // when both are "aecad04hs"; both cases throw the same
                                        // "errocompatibilidade" message.
                                        if (Teste[1].ToLower() == _Comunicacao.Modelo.ToLower()) 
                                        {
                                            if (Teste[1].ToLower() == "aecad04hs") 
                                            {
                                                throw new Exception(SELLENO.Idiomas.Idiomas.RetornaMensagem("errocompatibilidade", typeof(SELLENO.Idiomas.Comunicacao.Mensagens)));
                                            }
                                        } 
                                        else 
                                        {
                                            throw new Exception(SELLENO.Idiomas.Idiomas.RetornaMensagem("errocompatibilidade", typeof(SELLENO.Idiomas.Comunicacao.Mensagens)));
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    } 
                    // Force mode "f" needs both conditions: Geral must classify the gain as a
                    // force gain for this model, and Ganho must equal 1.
                    if(Geral.VerificarSeGanhoForca(_Comunicacao.Ganho, _Comunicacao.Modelo) && _Comunicacao.Ganho == 1) 
                    {
                        Modo = "f";
                    }
                    _Serial.Write(Modo);
                    System.Threading.Thread.Sleep(300);
                    // "A" is written last, 300 ms after the mode letter, which completes the start
                    // sequence.
                    _Serial.Write("A");
                }
                catch (Exception Erro) 
                {
                    // Parar closes and nulls the port, so a failed start leaves _Serial null and
                    // Escrever calls fall into their empty catch.
                    Parar();
                    _Serial = null;
                    _MensagemErro += "INICIANDO:" + Erro.Message;
                }
            }
        }

        /// <summary>
        /// Each step has its own try so that a null or already closed port does not block later
        /// cleanup; base.Parar runs in every case.
        /// </summary>
        public override void Parar() 
        {
            try 
            {
                try 
                {
                    // The handler is removed before "P" is sent, so bytes still arriving while
                    // stopping are not parsed.
                    _Serial.DataReceived -= new SerialDataReceivedEventHandler(_Serial_DataReceived);
                    _Serial.Write("P");
                    // Waits 500 ms after "P" before discarding, so data that arrives in that time
                    // is thrown away rather than left in the buffers.
                    System.Threading.Thread.Sleep(500);
                    _Serial.DiscardInBuffer();
                    _Serial.DiscardOutBuffer();
                }
                catch 
                {
                }
                _Serial.Close();
            }
            catch 
            {
            }
            try 
            {
                _Serial.Dispose();
            }
            catch 
            { 
            }
            _Serial = null; 
            base.Parar();
        }

        /// <summary>
        /// Called with null arguments by LerPorta on Mono, so only sender may be used here. Any
        /// exception from reading or parsing is swallowed so that one bad read does not stop later
        /// reads.
        /// </summary>
        void _Serial_DataReceived(object sender, SerialDataReceivedEventArgs e) 
        {
            // Chama a função de processamento do modelo atual
            try 
            {
                // Reset to zero on every read.
                _ContagemLeitura = 0;

                SerialPort Porta = (SerialPort)sender;
                if(!Porta.IsOpen) 
                {
                    return;
                }
                // Reads everything the port has buffered at this moment; one read can hold several
                // frames or part of one.
                byte[] Dados = new byte[Porta.BytesToRead];

                if (Porta.IsOpen) 
                {
                    Porta.Read(Dados, 0, Dados.Length);
                    
                    if (_Sobra == null) 
                    {
                        switch (_Comunicacao.TipoComunicacao) 
                        {
                            case Geral.e_TiposComunicacao.Pic10:
                                ProcessarPic10(Dados);
                                break;
                            case Geral.e_TiposComunicacao.Pic10Mais:
                            case Geral.e_TiposComunicacao.PIC10USB:
                                ProcessarPic10mais(Dados);
                                break;
                            case Geral.e_TiposComunicacao.Pic16:
                                ProcessarPic16(Dados);
                                break;
                            case Geral.e_TiposComunicacao.ECG:
                                ProcessarECG(Dados);
                                break;
                            case Geral.e_TiposComunicacao.Pic10ABS:
                                ProcessarPic10abs(Dados);
                                break;
                            // Every type not listed above, including the demo types named here,
                            // uses the 8051 frame layout.
                            default:// case Geral.e_TiposComunicacao.DemoForca || DemoPressao || DemoECG
                                Processar8051(Dados);
                                break;
                        }
                    }
                    else 
                    {
                        // The remainder comes first, for example 3 saved bytes plus 10 new ones
                        // give a 13-byte array whose first 3 bytes are the old tail. _Sobra is
                        // cleared before parsing so the parser can store a new tail.
                        byte[] Dados2 = new byte[Dados.Length + _Sobra.Length];
                        Array.Copy(_Sobra, Dados2, _Sobra.Length);
                        Array.Copy(Dados, 0, Dados2, _Sobra.Length, Dados.Length);
                        _Sobra = null;
                        switch (_Comunicacao.TipoComunicacao) 
                        {
                            case Geral.e_TiposComunicacao.Pic10:
                                ProcessarPic10(Dados2);
                                break;
                            case Geral.e_TiposComunicacao.Pic10Mais:
                            case Geral.e_TiposComunicacao.PIC10USB:
                                ProcessarPic10mais(Dados2);
                                break;
                            case Geral.e_TiposComunicacao.Pic16:
                                ProcessarPic16(Dados2);
                                break;
                            case Geral.e_TiposComunicacao.ECG:
                                ProcessarECG(Dados2);
                                break;
                            case Geral.e_TiposComunicacao.Pic10ABS:
                                ProcessarPic10abs(Dados2);
                                break;
                            default:// case Geral.e_TiposComunicacao.DemoForca || DemoPressao || DemoECG
                                Processar8051(Dados2);
                                break;
                        }
                    }
                }
            } 
            catch 
            {
            }

        }

        /// <summary>
        /// Faz no Mono o papel do evento DataReceived enquanto a porta estiver aberta
        /// </summary>
        private void LerPorta(object Porta)
        {
            // Polls every 5 ms while the port is open and calls the handler directly when bytes
            // wait. It ends when Parar closes the port or when an exception is thrown, because the
            // catch is outside the loop.
            SerialPort lPorta = (SerialPort)Porta;
            try
            {
                while (lPorta.IsOpen)
                {
                    if (lPorta.BytesToRead > 0)
                        _Serial_DataReceived(lPorta, null);
                    else
                        System.Threading.Thread.Sleep(5);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The byte is turned into its code page 1252 character and sent with "OK" appended, for
        /// example 65 goes out as "AOK". Errors, including a null port, are ignored.
        /// </summary>
        public override void Escrever(byte Valor)
        {
            try 
            { 
                string Escrever = _Serial.Encoding.GetChars(new byte[] { Valor })[0].ToString();
                _Serial.Write(Escrever + "OK");
            } 
            catch 
            {
            }
        }

        /// <summary>
        /// Sends the bytes unchanged. Failures are ignored, as in the single-byte overload.
        /// </summary>
        public override void Escrever(byte[] Valor) 
        {
            try 
            { 
                _Serial.Write(Valor,0,Valor.Length);
            } 
            catch { }
        }

        /// <summary>
        /// Frame: 85, the channel count N, 2N data bytes (high then low per channel), then 13 and
        /// 10, which makes 2N+4 bytes. For example, with N=2 the frame is 85,2,h1,l1,h2,l2,13,10.
        /// </summary>
        private void Processar8051(byte[] Valores) 
        {
            for (int b = 0; b < Valores.Length; b++) 
            {
                try 
                {
                    if (Valores[b] == 85) 
                    {
                        // True only when at least 2N+4 bytes remain from b, which is a whole
                        // frame; otherwise the tail is saved below.
                        if (Valores.Length - b > ((2 * _QuantidadeCanal) + 3)) 
                        {
                            // A candidate is accepted only if CR and LF sit at the expected
                            // offsets and the second byte equals the channel count; otherwise the
                            // 85 is treated as ordinary data and scanning continues.
                            if (Valores[b + (2 * _QuantidadeCanal) + 2] == 13 & Valores[b + (2 * _QuantidadeCanal) + 3] == 10 & Valores[b + 1] == this._QuantidadeCanal) 
                            {
                                try 
                                {
                                    // Each channel has a fixed slot (channel k at b+2k and b+2k+1)
                                    // regardless of which channels are enabled; a slot past the
                                    // array end throws into the catch below.
                                    if (_Canais[0]) 
                                    {
                                        AdicionarCanal8051(1, Valores[b + 2], Valores[b + 3]);
                                    }
                                    if (_Canais[1]) 
                                    {
                                        AdicionarCanal8051(2, Valores[b + 4], Valores[b + 5]);
                                    }
                                    if (_Canais[2]) 
                                    {
                                        AdicionarCanal8051(3, Valores[b + 6], Valores[b + 7]);
                                    }
                                    if (_Canais[3]) 
                                    {
                                        AdicionarCanal8051(4, Valores[b + 8], Valores[b + 9]);
                                    }
                                } 
                                catch (Exception) 
                                {
                                }
                                // Together with the loop increment this leaves b on the CR byte,
                                // and CR and LF are then passed over because neither is 85.
                                b += ((2 * _QuantidadeCanal) + 1);
                            }
                        } 
                        else 
                        {
                            // Saves everything from this 85 onward and stops scanning; the next
                            // read prepends it.
                            _Sobra = new byte[Valores.Length - b];
                            Array.Copy(Valores, b, _Sobra, 0, _Sobra.Length);
                            break;
                        }
                    }
                } 
                catch (Exception) 
                {
                    // Problemas de Threads
                }
            }
            // Runs once per call, after the whole buffer has been scanned.
            Application.DoEvents();
        }

        /// <summary>
        /// Frame: 85, N, 2N data bytes, then another 85 at b+2N+2, with values scaled by
        /// AdicionarCanalPIC10. For example, with N=2 the frame is 85,2,h1,l1,h2,l2,85.
        /// </summary>
        private void ProcessarPic10(byte[] Valores) 
        {
            for (int b = 0; b < Valores.Length; b++) 
            {
                // Tenta processar independentemente do que travar! Ex.: Problemas de Acessar a Thread de Processamento_PIC10
                try 
                {
                    if (Valores[b] == 85) 
                    {
                        // Requires at least 2N+3 bytes from b so the closing 85 can be checked.
                        if (Valores.Length - b > (2 + (2 * _QuantidadeCanal))) 
                        {
                            if (Valores[b + ((_QuantidadeCanal * 2) + 2)] == 85 & Valores[b + 1] == this._QuantidadeCanal) 
                            {
                                try 
                                {
                                    if (_Canais[0]) 
                                    {
                                        AdicionarCanalPIC10(1, Valores[b + 2], Valores[b + 3]);
                                    }
                                    if (_Canais[1]) 
                                    {
                                        AdicionarCanalPIC10(2, Valores[b + 4], Valores[b + 5]);
                                    }
                                    if (_Canais[2]) 
                                    {
                                        AdicionarCanalPIC10(3, Valores[b + 6], Valores[b + 7]);
                                    }
                                    if (_Canais[3]) 
                                    {
                                        AdicionarCanalPIC10(4, Valores[b + 8], Valores[b + 9]);
                                    }
                                } 
                                catch (Exception) 
                                {
                                }
                                // With the loop increment b lands on the last data byte, so the
                                // closing 85 is the next byte examined and can start the following
                                // frame.
                                b += (2 * _QuantidadeCanal);
                            }
                        } 
                        else 
                        {
                            _Sobra = new byte[Valores.Length - b];
                            Array.Copy(Valores, b, _Sobra, 0, _Sobra.Length);
                            break;
                        }
                    }
                } 
                catch 
                {
                    // Problemas de Threads
                }

            }
        }

        /// <summary>
        /// Same layout and scaling as ProcessarPic10, except that the closing byte must be 170
        /// instead of 85.
        /// </summary>
        private void ProcessarPic10mais(byte[] Valores) 
        {
            for (int b = 0; b < Valores.Length; b++) 
            {
                // Tenta processar independentemente do que travar! Ex.: Problemas de Acessar a Thread de Processamento_PIC10
                try 
                {
                    if (Valores[b] == 85) 
                    {
                        if (Valores.Length - b > (2 + (2 * _QuantidadeCanal))) 
                        {
                            // The closing 170 cannot be mistaken for a start byte, so it is simply
                            // skipped on the next pass.
                            if (Valores[b + ((_QuantidadeCanal * 2) + 2)] == 170 & Valores[b + 1] == this._QuantidadeCanal) 
                            {
                                try 
                                {
                                    if (_Canais[0]) 
                                    {
                                        AdicionarCanalPIC10(1, Valores[b + 2], Valores[b + 3]);
                                    }
                                    if (_Canais[1]) 
                                    {
                                        AdicionarCanalPIC10(2, Valores[b + 4], Valores[b + 5]);
                                    }
                                    if (_Canais[2]) 
                                    {
                                        AdicionarCanalPIC10(3, Valores[b + 6], Valores[b + 7]);
                                    }
                                    if (_Canais[3]) 
                                    {
                                        AdicionarCanalPIC10(4, Valores[b + 8], Valores[b + 9]);
                                    }
                                } 
                                catch (Exception) 
                                {
                                }
                                b += (2 * _QuantidadeCanal);
                            }
                        } 
                        else 
                        {
                            _Sobra = new byte[Valores.Length - b];
                            Array.Copy(Valores, b, _Sobra, 0, _Sobra.Length);
                            break;
                        }
                    }
                } 
                catch 
                {
                    // Problemas de Threads
                }
            }
        }

        /// <summary>
        /// Frame: 85, N, three bytes per channel (high, low, hundredths), then 170 at b+3N+2. For
        /// example, with N=2 the frame is 85,2,h1,l1,d1,h2,l2,d2,170.
        /// </summary>
        private void ProcessarPic10abs(byte[] Valores) 
        {
            for (int b = 0; b < Valores.Length; b++) 
            {
                // Tenta processar independentemente do que travar! Ex.: Problemas de Acessar a Thread de Processamento_PIC10
                try 
                {
                    if (Valores[b] == 85) 
                    {
                        // Requires at least 3N+3 bytes from b so the closing 170 can be checked.
                        if (Valores.Length - b > (2 + (3 * _QuantidadeCanal))) 
                        {
                            if (Valores[b + (_QuantidadeCanal * 3) + 2] == 170 & Valores[b + 1] == this._QuantidadeCanal) 
                            {
                                try 
                                {
                                    // Channel k reads the three bytes starting at b+3k-1, so
                                    // channel 1 uses b+2..b+4 and channel 4 uses b+11..b+13.
                                    if (_Canais[0]) 
                                    {
                                        AdicionarCanalPIC10Abs(1, Valores[b + 2], Valores[b + 3], Valores[b + 4]);
                                    }
                                    if (_Canais[1]) 
                                    {
                                        AdicionarCanalPIC10Abs(2, Valores[b + 5], Valores[b + 6], Valores[b + 7]);
                                    }
                                    if (_Canais[2]) 
                                    {
                                        AdicionarCanalPIC10Abs(3, Valores[b + 8], Valores[b + 9], Valores[b + 10]);
                                    }
                                    if (_Canais[3]) 
                                    {
                                        AdicionarCanalPIC10Abs(4, Valores[b + 11], Valores[b + 12], Valores[b + 13]);
                                    }
                                } 
                                catch (Exception) 
                                {
                                }
                                b += (2 * _QuantidadeCanal);
                            }
                        } 
                        else 
                        {
                            _Sobra = new byte[Valores.Length - b];
                            Array.Copy(Valores, b, _Sobra, 0, _Sobra.Length);
                            break;
                        }
                    }
                } 
                catch 
                {
                    // Problemas de Threads
                }
            }
        }

        /// <summary>
        /// Frame: 85, N and 2N data bytes, with no closing marker; only the count byte confirms the
        /// frame. Values are scaled like the 8051 format.
        /// </summary>
        private void ProcessarPic16(byte[] Valores) 
        {
            for (int b = 0; b < Valores.Length; b++) 
            {
                // Tenta processar independentemente do que travar! Ex.: Problemas de Acessar a Thread de Processamento_PIC10
                try 
                {
                    if (Valores[b] == 85) 
                    {
                        // Requires at least 2N+2 bytes from b, which is exactly one frame.
                        if (Valores.Length - b > ((2 * _QuantidadeCanal) + 1)) 
                        {
                            if (Valores[b + 1] == this._QuantidadeCanal) 
                            {
                                try 
                                {
                                   
                                    if (_Canais[0]) 
                                    {
                                        AdicionarCanalPIC16(1, Valores[b + 2], Valores[b + 3]);
                                    }
                                    if (_Canais[1]) 
                                    {
                                        AdicionarCanalPIC16(2, Valores[b + 4], Valores[b + 5]);
                                    }
                                    if (_Canais[2]) 
                                    {
                                        AdicionarCanalPIC16(3, Valores[b + 6], Valores[b + 7]);
                                    }
                                    if (_Canais[3]) 
                                    {
                                        AdicionarCanalPIC16(4, Valores[b + 8], Valores[b + 9]);
                                    }
                                } 
                                catch (Exception) 
                                {
                                }
                                // With the loop increment b lands on the first byte after the
                                // frame.
                                b += ((2 * _QuantidadeCanal) + 1);
                            }
                        } 
                        else 
                        {
                            _Sobra = new byte[Valores.Length - b];
                            Array.Copy(Valores, b, _Sobra, 0, _Sobra.Length);
                            break;
                        }
                    }
                } 
                catch (Exception) 
                {
                }
                // Runs after every byte scanned, unlike Processar8051, which runs it once per
                // call.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Frames start with 85,170. The low four bits of the fourth byte select what the fifth
        /// byte carries, and four channel-1 samples follow. Every accepted frame adds one point to
        /// each enabled channel from 2 to 4: a fresh value when the selector matches, or else the
        /// last value held.
        /// </summary>
        private void ProcessarECG(byte[] Valores) 
        {
            // Records whether any start byte was seen, to choose the fallback at the end.
            bool Achou = false;
            for (int b = 0; b < Valores.Length; b++) 
            {
                // Tenta processar independentemente do que travar! Ex.: Problemas de Acessar a Thread de Processamento_PIC10Abs
                try 
                {
                    if (Valores[b] == 85) 
                    {
                        Achou = true;
                        if (Valores.Length - b >= 12) // Faltam P1, P2, L, D1, D2, D3, x7, x8, x9, x10, x11 e x12
                        {
                            if (Valores[b + 1] == 170) 
                            {
                                try 
                                {
                                    // Only the low four bits count, for example a byte of 0x2D
                                    // gives 13, which selects channel 3.
                                    int Amostrador = Valores[b + 3] & 15;
                                    int Dado = Valores[b + 4];
                                    if (_Canais[0]) 
                                    {
                                        // Channel 1 takes the four raw sample bytes unscaled, so
                                        // each ECG frame adds four points to it and one to each
                                        // other enabled channel.
                                        AdicionarCanalECG(1, Valores[b + 5]);
                                        AdicionarCanalECG(1, Valores[b + 6]);
                                        AdicionarCanalECG(1, Valores[b + 7]);
                                        AdicionarCanalECG(1, Valores[b + 8]);
                                    }
                                    if (_Canais[1])
                                    {
                                        // Selector 3 makes the fifth byte the new channel-2 value,
                                        // stored raw.
                                        if (Amostrador == 3)
                                        {
                                            AdicionarCanalECG(2, Dado);
                                            _freq = Dado;
                                        }
                                        else
                                        {
                                            AdicionarCanalECG(2, _freq);
                                        }
                                    }
                                    if (_Canais[2])
                                    {
                                        // Dado / 10 is integer division before the float
                                        // conversion, for example Dado 57 gives 5 + 20 = 25.
                                        float dado = (Dado / 10) + 20;                                       
                                        if (Amostrador == 13)
                                        {
                                            AdicionarCanalECG(3, dado);
                                            _temp1 = dado;
                                        }
                                        else
                                        {
                                            AdicionarCanalECG(3, _temp1);
                                        }
                                    }
                                    if (_Canais[3])
                                    {
                                        float dado = (Dado / 10) + 20;
                                        if (Amostrador == 15)
                                        {
                                            AdicionarCanalECG(4, dado);
                                            _temp2 = dado;
                                        }
                                        else
                                        {
                                            AdicionarCanalECG(4, _temp2);
                                        }
                                    }
                                } 
                                catch (Exception) 
                                {
                                }
                                b += 12; // 12 bytes serão descartados
                            }
                        } 
                        else 
                        {
                            // A start byte with fewer than 12 bytes after it is kept for the next
                            // read.
                            _Sobra = new byte[Valores.Length - b];
                            Array.Copy(Valores, b, _Sobra, 0, _Sobra.Length);
                            break;
                        }
                    }
                } 
                catch (Exception) 
                {
                }
                Application.DoEvents();
            }
            // Without any 85 in the input the whole array is kept, so these bytes are prepended to
            // the next read instead of being dropped.
            if (!Achou) 
            {
                _Sobra = new byte[Valores.Length];
                Array.Copy(Valores, 0, _Sobra, 0, _Sobra.Length);
            }
        }

        /// <summary>
        /// The channel number is 1-based, so channel 1 writes to _Buffers[0]. The write position
        /// wraps to 0 when it reaches _TamanhoBuffer, which overwrites the oldest samples. For
        /// example, with a size of 1000, a write at position 999 moves the position back to 0.
        /// </summary>
        protected unsafe void Adicionando(int buffer, float Valor) 
        {
            // Sets _Processado on the first stored value of any channel, and it stays set
            // afterwards.
            if (!_Processado) 
            {
                _Processado = true;
            }
            _Buffers[buffer - 1].Buffer[_Buffers[buffer - 1].PosicaoBufferEscrita] = Valor;
            _Buffers[buffer - 1].PosicaoBufferEscrita++;
            if (_Buffers[buffer - 1].PosicaoBufferEscrita == _TamanhoBuffer) 
            {
                _Buffers[buffer - 1].PosicaoBufferEscrita = 0;
            }
        }

        /// <summary>
        /// Maps the 16-bit value high*256+low onto -10 to +10: 0 gives -10, 65535 gives +10 and
        /// 32768 gives about 0.0003.
        /// </summary>
        private void AdicionarCanal8051(int buffer, int MaisSign, int MenosSign) 
        {
            float Valor = 0;
            Valor = MaisSign * 256 + MenosSign;
            Valor /= 65535;
            Valor = Valor * 20;
            Valor -= 10;
            Adicionando(buffer, Valor);
        }

        /// <summary>
        /// Scales a 10-bit reading to 0 to 5: high*256+low divided by 1024 times 5, so 512 gives
        /// 2.5 and 1023 gives about 4.995.
        /// </summary>
        private void AdicionarCanalPIC10(int buffer, int MaisSign, int MenosSign) 
        {
            float Valor = 0;
            Valor = MaisSign * 256 + MenosSign;
            Valor /= 1024;
            Valor *= 5;
            Adicionando(buffer, Valor);
        }

        /// <summary>
        /// The third byte adds hundredths to the integer from high and low, for example 1, 44 and
        /// 25 give 256+44 = 300 plus 0.25, which is 300.25.
        /// </summary>
        private void AdicionarCanalPIC10Abs(int buffer, int MaisSign, int MenosSign, int ValorDecimal) 
        {
            float Valor = 0;
            Valor = MaisSign * 256 + MenosSign;
            if (ValorDecimal != 0) 
            {
                float Decimal = (float)(((float)ValorDecimal) / 100);
                Valor += Decimal;
            }
            Adicionando(buffer, Valor);
        }

        /// <summary>
        /// Uses the same -10 to +10 mapping as AdicionarCanal8051.
        /// </summary>
        private void AdicionarCanalPIC16(int buffer, int MaisSign, int MenosSign) 
        {
            float Valor = 0;
            Valor = MaisSign * 256 + MenosSign;
            Valor /= 65535;
            Valor = Valor * 20;
            Valor -= 10;
            Adicionando(buffer, Valor);
        }

        /// <summary>
        /// ECG values are stored as received; this overload converts the integer to float.
        /// </summary>
        public void AdicionarCanalECG(int buffer, int Ponto) 
        {
            Adicionando(buffer, Ponto);
        }
        public void AdicionarCanalECG(int buffer, float Ponto)
        {
            Adicionando(buffer, Ponto);
        }
        /// <summary>
        /// Parar runs first and releases the port. Clearing _Sobra keeps a leftover tail from being
        /// prepended if reading starts again.
        /// </summary>
        public override void Dispose() 
        {
            Parar();
            if (_Serial != null) 
            {
                try 
                {
                    _Serial.DataReceived -= new SerialDataReceivedEventHandler(_Serial_DataReceived);
                } 
                catch { }
                _Serial = null;
            }
            _Sobra = null;
            base.Dispose();
        }
    }
}

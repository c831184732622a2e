// Substituto da biblioteca HID (USB.USBSharp): o relatório recebido de um dispositivo e o
// delegate do evento USBInterface.DataReceived.
using System;

namespace USB.USBSharp
{
    public delegate void DataGeralHandler(object sender, DataRecievedEventArgs args);

    /// <summary>
    /// Relatório de entrada recebido: data[0] é o número do relatório, seguido de 64 bytes
    /// </summary>
    public class DataRecievedEventArgs : EventArgs
    {
        public byte[] data;
        public string Path;

        public DataRecievedEventArgs(string Path, byte[] data)
        {
            this.Path = Path;
            this.data = data;
        }
    }
}

/*
 * Processar returns null for any message and never builds a key event.
 */
using System.Windows.Forms;


namespace Lista
{
    internal static class clProcessKey
	{
        public static KeyEventArgs Processar(Message m)
        {

            KeyEventArgs e = null;



            return e;
        }
	}
}

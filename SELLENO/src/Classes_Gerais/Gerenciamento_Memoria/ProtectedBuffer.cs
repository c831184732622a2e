using System;
using System.Runtime.InteropServices;

namespace SELLENO.Classes_Gerais.Gerenciamento_Memoria
{
    /// <summary>
    /// Bloco de memória não gerenciada, de tamanho fixo em bytes e zerado na criação, que o GC
    /// nunca move: os ponteiros de GetMemory podem ser guardados até o Dispose. Um bloco que não
    /// foi liberado é liberado quando o objeto é coletado.
    /// </summary>
    internal class ProtectedBuffer : IDisposable
    {
        private IntPtr _Memoria;

        public ProtectedBuffer(int tamanhoEmBytes)
        {
            _Memoria = Marshal.AllocHGlobal(tamanhoEmBytes);
            unsafe
            {
                byte* lInicio = (byte*)_Memoria;
                for (int i = 0; i < tamanhoEmBytes; i++)
                {
                    lInicio[i] = 0;
                }
            }
        }

        ~ProtectedBuffer()
        {
            Liberar();
        }

        /// <summary>
        /// Início do bloco; null depois do Dispose.
        /// </summary>
        public unsafe void* GetMemory()
        {
            return (void*)_Memoria;
        }

        /// <summary>
        /// Libera o bloco; chamadas seguintes não fazem nada.
        /// </summary>
        public void Dispose()
        {
            Liberar();
            GC.SuppressFinalize(this);
        }

        private void Liberar()
        {
            if (_Memoria != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_Memoria);
                _Memoria = IntPtr.Zero;
            }
        }
    }
}

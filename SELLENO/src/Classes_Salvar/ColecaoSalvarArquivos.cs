/*
 * Typed wrappers over CollectionBase, one for SalvarArquivo items and one for BaseArquivos items.
 * The BaseArquivos collection adds group operations that rewind every held file or dispose every
 * held file, and disposing the collection does both the per-item dispose and the emptying of the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace SELLENO.Classes_Salvar
{
    class ColecaoSalvarArquivos : System.Collections.CollectionBase
    {
        public SalvarArquivo this[int index]
        {
            get { return ((SalvarArquivo)List[index]); }
            set { List[index] = value; }
        }
        public int Add(SalvarArquivo Arquivo)
        {
            return (List.Add(Arquivo));
        }
    }
    class ColecaoArquivos : System.Collections.CollectionBase, IDisposable
    {
        public BaseArquivos this[int index]
        {
            get { return ((BaseArquivos)List[index]); }
            set { List[index] = value; }
        }
        public int Add(BaseArquivos Arquivo)
        {
            return (List.Add(Arquivo));
        }
        /// <summary>
        /// Rewinds each file in list order by calling RetornarInicioArquivo on it.
        /// </summary>
        public void PosicionarInicioArquivos() {
            for (int aux = 0; aux < List.Count; aux++) {
                ((BaseArquivos)List[aux]).RetornarInicioArquivo();
            }
        }
        public void FecharArquivos() {
            for (int aux = 0; aux < List.Count; aux++)
            {
                ((BaseArquivos)List[aux]).Dispose();
            }

        }

        #region IDisposable Members

        public void Dispose()
        {
            FecharArquivos();
            // Clearing after FecharArquivos drops references to the items just disposed, so later
            // loops over the collection see nothing.
            List.Clear();
        }

        #endregion
    }
}

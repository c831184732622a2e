using System;
using System.Collections.Generic;

namespace Lista 
{
    /// <summary>
    /// Typed view of the base cell collection that holds only ctrlCelulaColuna items and raises the
    /// base added/removed notifications for them.
    /// </summary>
    class clColecaoCelulasColuna : clColecaoCelulas 
    {
        /// <summary>
        /// Retorna celula pelo c?digo da celula
        /// </summary>
        new public ctrlCelulaColuna this[int index] {
            get{
                // The cast throws if a non-column item was put into the underlying list by other
                // means.
                return (ctrlCelulaColuna)List[index];
            }
            set{
                List[index] = value;
            }
        } // this
        public void Add(ctrlCelulaColuna Coluna) { 
            List.Add(Coluna); 
            InvokeOnAdded(Coluna); 
        } // Add
        /// <summary>
        /// Fires the OnRemoveComplete event.
        /// </summary>
        protected override void OnRemoveComplete(int index, Object value) {
            base.OnRemoveComplete(index, value);
            // Runs after every removal, including RemoveAt and Clear paths, so listeners see each
            // removed column.
            InvokeOnRemoved((ctrlCelulaColuna)value);
        } // OnRemoveComplete
        /// <summary>
        /// Remove o ctrlCelula passado como parametro
        /// </summary>
        public void Remove(ctrlCelulaColuna Celula) {
            // Compares by reference and removes only the first match; an absent item is ignored.
            for (int a = 0; a < base.List.Count; a++) {
                if(base.List[a]==Celula) {
                    base.RemoveAt(a);
                    break;
                }
            }
        }
    }
}

/*
 * Typed list of Marcacao objects built on CollectionBase. The indexer casts the stored item back,
 * and Add returns the new item's index.
 */
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace SELLENO.Marcacoes
{
    internal class ColecaoMarcacoes : System.Collections.CollectionBase
    {
        public Marcacao this[int index]
        {
            get { return (Marcacao)List[index]; }
            set { List[index] = value; }
        }

        public int Add(Marcacao Marcacao)
        {
            return List.Add(Marcacao);
        }
    }
}

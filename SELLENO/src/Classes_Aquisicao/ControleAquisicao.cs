/*
 * Holds a typed list of Aquisicao controls on CollectionBase, and Add skips a control the list
 * already holds, so each instance is stored once.
 */
using System.Collections.Generic;

using SELLENO.Controles.Aquisicao;

namespace SELLENO.Classes_Aquisicao
{
    class ControleAquisicao : System.Collections.CollectionBase
    {
        internal Aquisicao this[int index]
    	{
		    get
            {
                return (Aquisicao)base.List[index];
            }
            set
            {
                base.List[index] = value;
            }
	    }
        internal void Add(Aquisicao Controle)
        {
            foreach (object Caso in  base.List)
            {
                // Because == compares object references here, two distinct controls with equal
                // content are both added.
                if (Caso == Controle )
                {
                    return;
                }                
            }
            base.List.Add(Controle);
        }
    }
}

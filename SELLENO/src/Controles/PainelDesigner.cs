using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace SELLENO.Controles
{
    internal class PainelDesigner : ControlDesigner
    {
       // PROPERTIES --------------------------------------------------------------

        Painel MyControl;
    
        // OVERRIDES ---------------------------------------------------------------

        // called by the IDE to initialize this control 

        public override void Initialize(IComponent component)
        {
            // The base designer has to attach to the component before the control is used.
            base.Initialize(component);

            // Cast our control for easy access 
            MyControl = (Painel)component;
            MyControl.PintarBorda();
            // Forces a repaint so the border appears in the designer right away.
            MyControl.Invalidate();
        }
    }
}

/*
 * Part of a settings form: it declares two groups of byte constants, the designer's controls, the
 * form's working state (plot and interface collections, adapters, a list of string arrays and
 * general settings) and its disposal. Disposal detaches the form from the InterfacesAtualizadas
 * event of the interface-testing object before the designer's components and the base Form are
 * released.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using SELLENO.Classes_Config;

#endregion

namespace SELLENO.Formularios.Ferramentas.Configuracoes
{
    internal partial class Configuracoes : Form
    {
        #region private const

        private const int c_QNDOrigem = 5;
        /// <summary>
        /// The values 1 to 7 each appear once, but canal (3) is declared after calculo (4), so
        /// declaration order is not numeric order; check the values, not the positions, before
        /// adding or renumbering one.
        /// </summary>
        private const byte c_IndexGrafico = 1;
        private const byte c_IndexOrigem = 2;
        private const byte c_IndexCalculo = 4;
        private const byte c_IndexCanal = 3;
        private const byte c_IndexTaxa = 5;
        private const byte c_IndexFiltro = 6;
        private const byte c_IndexUnidade = 7; 

        /// <summary>
        /// This second group runs 0 to 9 with no gaps or repeats and is separate from the group
        /// above, so a value shared across the two groups does not clash.
        /// </summary>
        const byte c_IndexEstatusInterface = 0;
        const byte c_IndexInterfaceInterface = 1;
        const byte c_IndexPortaInterface = 2;
        const byte c_ModeloInterface = 3;
        const byte c_ComunicacaoInterface = 4;
        const byte c_CanaisInterface = 5;
        const byte c_GanhoInterface = 6;
        const byte c_BaudRateInterface = 7;
        const byte c_NumeroSerialInterface = 8;
        const byte c_ConfiguracaoInterface = 9;
        
        #endregion

        #region controls

        /// <summary>
        /// Dispose releases this container only when disposing is true and the container is not
        /// null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabControl tabControl1;
        private TabPage tbPlotagem;
        private TabPage tbEntradas;
        private Button bCancelar;
        private Button bOK;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private Lista.ctrlLista lista1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel sEstatus;
        private Lista.ctrlLista lvListaInterfaces;
        private System.Windows.Forms.Timer timer1;
        private ToolTip toolTip1;
        private GroupBox gbConfiguracao;
        private ComboBox cInterface;
        private Label label1;
        private ComboBox cModelo;
        private Label label2;
        private Label label3;
        private ComboBox cComunicacao;
        private Label label4;
        private ComboBox cBaudrate;
        private Button bSetarManual;
        private Button bSetarAutomatico;
        private GroupBox groupBox2;
        private Label label6;
        private SELLENO.Controles.Lampada lampada2;
        private Label label5;
        private SELLENO.Controles.Lampada lampada1;
        private Label label7;
        private SELLENO.Controles.Lampada lampada3;
        private GroupBox groupBox3;
        private Label label8;
        private SELLENO.Controles.Lampada lampada4;
        private Label label9;
        private SELLENO.Controles.Lampada lampada5;
        private Button bLimpar;
        private TabPage tabPage1;
        private GroupBox groupBox4;
        private Label label10;
        private Button bGerarConfiguracoes;
        private ContextMenuStrip cmsInterfaces;
        private ToolStripMenuItem cms_ICriarPlotagem;
        private Button bTick;
        private Lista.ctrlCelulaColuna coluna1;
        private Lista.ctrlCelulaColuna coluna2;
        private Lista.ctrlCelulaColuna coluna3;
        private Lista.ctrlCelulaColuna coluna4;
        private Lista.ctrlCelulaColuna coluna5;
        private Lista.ctrlCelulaColuna coluna6;
        private Lista.ctrlCelulaColuna coluna7;
        private Lista.ctrlCelulaColuna coluna8;
        private Lista.ctrlCelulaColuna coluna9;
        private Lista.ctrlCelulaColuna coluna10;
        private Lista.ctrlCelulaColuna coluna11;
        private Lista.ctrlCelulaColuna coluna12;
        private Lista.ctrlCelulaColuna coluna13;
        private Lista.ctrlCelulaColuna coluna14;
        private Lista.ctrlCelulaColuna coluna15;
        private Lista.ctrlCelulaColuna coluna16;
        private Lista.ctrlCelulaColuna coluna17;
        private Lista.ctrlCelulaColuna coluna18;
        private TabPage tbpgGerais;
        private ComboBox cmbPlacaVideo;
        private Label label11;
        private Label label12;
        private NumericUpDown nudMemoriaVideo;
        private CheckBox chkAceleracaoSoftware;
        private CheckBox chkVonFrey;

        #endregion

        #region private vars

        private ColecaoPlotagem _Plotagem;
        private ColecaoInterface _Interfaces;
        /// <summary>
        /// A Boolean field starts as false until code sets it.
        /// </summary>
        private Boolean _ApagarCalibracao;

        private frmDebugConfiguracoes _DebugConfiguracoes;
        /// <summary>
        /// Besides components, this is the only field that Dispose touches; its
        /// InterfacesAtualizadas event is unsubscribed there.
        /// </summary>
        private global::Interfaces.ClasseGeralTesteInterfaces _ManipulacaoInterfaces;
        private List<XNAPlot.CurveControl.s_Adapters> _Adapters;
        private List<string[]> _PortasMudadas;
        private DadosConfiguracoesGerais _ConfiguracoesGerais;

        #endregion

        /// <summary>
        /// With disposing false, only base.Dispose runs, so no other object is touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The check covers a form whose field was never assigned. A handler built from the
                // same method on the same instance matches the subscribed one, so removing it
                // stops callbacks and drops the publisher's reference to this form.
                if (this._ManipulacaoInterfaces != null)
                {
                    this._ManipulacaoInterfaces.InterfacesAtualizadas -= new global::Interfaces.ClasseGeralTesteInterfaces.UsoGeralHandler(_ManipulacaoInterfaces_InterfacesAtualizadas);
                }
                // Clearing the field makes a second Dispose call skip the unsubscribe step.
                this._ManipulacaoInterfaces = null;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form is disposed last, after the derived cleanup above.
            base.Dispose(disposing);
        }
    }
}

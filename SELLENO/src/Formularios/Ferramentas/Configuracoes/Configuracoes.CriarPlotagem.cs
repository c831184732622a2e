/*
 * Fills the plot configuration grid with a preset built from the interface row selected in
 * lvListaInterfaces, and runs when the matching context-menu item is clicked. The handler first
 * clears the existing plots. It then picks one preset from the selected row: the model text in
 * column 3 is tested first, then the type text in column 1. For each row it touches, it sets the
 * combo boxes held in the sub-items of lista1, calls GerarCanais so the dependent channel lists
 * are rebuilt, and copies each control's Text back into its sub-item. Some presets also write a
 * title, scales and a filter into _Plotagem at the same index as the lista1 row.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using System;

using SELLENO.Idiomas;
using SELLENO.Formularios;
using SELLENO.Classes_Gerais;
using SELLENO.Classes_Config;
using XNAPlot;
using NamedPipes;
namespace SELLENO.Formularios.Ferramentas.Configuracoes
{
    internal partial class Configuracoes : Form
    {
        #region Função - cms_ICriarPlotagem_Click
        /// <summary>
        /// The handler reads lvListaInterfaces.SelectedItems[0], so one row must be selected. If
        /// none is, that index access throws inside the try and the empty catch ends the handler;
        /// only the clearing done by LimparPlotagens remains. In lista1, column 1 takes an index,
        /// column 2 is the origin, column 3 the channel, column 4 receives the calculo messages,
        /// column 5 the sample rate, column 6 the filter button and column 7 the unit.
        /// </summary>
        private void cms_ICriarPlotagem_Click(object sender, EventArgs e)
        {
            // LimparPlotagens runs before the try block, so every preset starts from its cleared
            // state. An exception thrown by this call is not caught by the catch below.
            LimparPlotagens();
            // The catch at the end of this block is empty. A non-numeric count in column 5, a
            // control that fails a ComboBox cast, or a lista1 with too few rows stops the preset
            // part-way. The rows already written stay as they are, and no message is shown.
            try
            {
                // str_I is the model text after it passes through UsoGeral.RemoverNumeros. It is
                // only used for the "aecadpe" prefix test; the "eg" test below reads the raw model
                // text.
                string str_I = UsoGeral.RemoverNumeros(lvListaInterfaces.SelectedItems[0].SubItems[3].Text);
                // IndexOf("eg") == 0 means the lowercased model text begins with "eg". This test
                // runs before any type test, so such a model never reaches the type-based presets,
                // even when its column 1 text matches one of them.
                if (lvListaInterfaces.SelectedItems[0].SubItems[3].Text.ToLower().IndexOf("eg") == 0)
                {
                    //plotagem de vareas
                    //canal origem
                    tabControl1.SelectedIndex = 0;
                    
                    // The loop count is column 5 of the selected interface, parsed with int.Parse.
                    // cont runs from 0 to count-1 and also picks the lista1 row, so a count of 2
                    // fills rows 0 and 1. lista1 must have at least that many rows.
                    for (int i = int.Parse(lvListaInterfaces.SelectedItems[0].SubItems[5].Text), cont = 0; cont < i; cont++)
                    {
                        // Every cell control is reached through SubItems[n].Controle and cast
                        // directly to ComboBox. A control of another type throws and ends the
                        // handler through the catch.
                        ComboBox cmb_Temp = (ComboBox)lista1.Items[cont].SubItems[1].Controle;
                        // Row cont selects entry cont + 1 of its column 1 combo, so entry 0 is
                        // never chosen here: row 0 gets entry 1 and row 1 gets entry 2. The combo
                        // needs at least cont + 2 entries, or the assignment throws.
                        cmb_Temp.SelectedIndex = cont + 1;
                        lista1.Items[cont].SubItems[1].Text = cmb_Temp.Text;

                        // The origin combo takes the selected interface's column 2 text. This has
                        // to happen before GerarCanais, which is passed this same combo.
                        cmb_Temp = (ComboBox)lista1.Items[cont].SubItems[2].Controle;
                        cmb_Temp.Text = lvListaInterfaces.SelectedItems[0].SubItems[2].Text;
                        lista1.Items[cont].SubItems[2].Text = cmb_Temp.Text;

                        // GerarCanais receives the origin combo, the column 3 and column 4 combos,
                        // and the row index. It runs after the origin is set and before column 3
                        // is read, so the text copied next is whatever GerarCanais left in the
                        // channel combo.
                        this.GerarCanais(cmb_Temp, (ComboBox)lista1.Items[cont].SubItems[3].Controle, (ComboBox)lista1.Items[cont].SubItems[4].Controle, lista1.Items[cont].Index);

                        // No channel is chosen explicitly here; the sub-item simply mirrors the
                        // channel combo as GerarCanais left it.
                        cmb_Temp = (ComboBox)lista1.Items[cont].SubItems[3].Controle;
                        lista1.Items[cont].SubItems[3].Text = cmb_Temp.Text;

                        // Every row this loop writes is set to "50 Hz" by text. The sub-item copy
                        // keeps the grid's stored text equal to the control.
                        cmb_Temp = (ComboBox)lista1.Items[cont].SubItems[5].Controle;
                        cmb_Temp.Text = "50 Hz";
                        lista1.Items[cont].SubItems[5].Text = cmb_Temp.Text;

                        // Row 0 gets the "graus" unit and every later row gets "nm". Both texts
                        // come from Idiomas.RetornaMensagem, given a key and the Idiomas.Unidades
                        // type.
                        cmb_Temp = (ComboBox)lista1.Items[cont].SubItems[7].Controle;
                        if (cont == 0)
                        {
                            cmb_Temp.Text = Idiomas.Idiomas.RetornaMensagem("graus", typeof(Idiomas.Unidades));
                        }
                        else
                        {
                            cmb_Temp.Text = Idiomas.Idiomas.RetornaMensagem("nm", typeof(Idiomas.Unidades));
                        }
                        lista1.Items[cont].SubItems[7].Text = cmb_Temp.Text;
                    }
                    
                    //posição
                    ComboBox cmb = (ComboBox)lista1.Items[2].SubItems[1].Controle;
                    // Row 2 is then rebuilt as a derived row. When the count is 3 or more, this
                    // replaces what the loop wrote for row 2. Column 1 takes entry 3, which
                    // follows the same row + 1 rule.
                    cmb.SelectedIndex = 3;
                    lista1.Items[2].SubItems[1].Text = cmb.Text;

                    cmb = (ComboBox)lista1.Items[2].SubItems[2].Controle;
                    // The origin is the bracketed "origem3" message rather than the interface's
                    // column 2 text. GerarCanais is called again so that columns 3 and 4 are
                    // regenerated for that origin.
                    cmb.Text = "[" + Idiomas.Idiomas.RetornaMensagem("origem3", typeof(Idiomas.Configuracoes.Mensagens)) + "]";
                    lista1.Items[2].SubItems[2].Text = cmb.Text;

                    this.GerarCanais(cmb, (ComboBox)lista1.Items[2].SubItems[3].Controle, (ComboBox)lista1.Items[2].SubItems[4].Controle, lista1.Items[2].Index);



                    cmb = (ComboBox)lista1.Items[2].SubItems[4].Controle;
                    // Column 4 is set to the "calculo6" message only after GerarCanais, because
                    // GerarCanais is handed this combo and runs first.
                    cmb.Text = Idiomas.Idiomas.RetornaMensagem("calculo6", typeof(Idiomas.Configuracoes.Mensagens));
                    lista1.Items[2].SubItems[4].Text = cmb.Text;

                    cmb = (ComboBox)lista1.Items[2].SubItems[3].Controle;
                    // Setting index 2 and then 0 forces a real change of SelectedIndex before
                    // ending on 0. A SelectedIndexChanged handler therefore runs even if the index
                    // was already 0. The combo needs at least three entries, or the first
                    // assignment throws.
                    cmb.SelectedIndex = 2;
                    cmb.SelectedIndex = 0;
                    lista1.Items[2].SubItems[3].Text = cmb.Text;

                    cmb = (ComboBox)lista1.Items[2].SubItems[5].Controle;
                    // The derived row keeps the "50 Hz" rate of the source rows.
                    cmb.Text = "50 Hz";
                    lista1.Items[2].SubItems[5].Text = cmb.Text;

                    cmb = (ComboBox)lista1.Items[2].SubItems[7].Controle;
                    // Its unit is "grauspors", unlike the "graus" and "nm" of the rows filled by
                    // the loop.
                    cmb.Text = Idiomas.Idiomas.RetornaMensagem("grauspors", typeof(Idiomas.Unidades));
                    lista1.Items[2].SubItems[7].Text = cmb.Text;
                }
                else
                {
                    // This test is reached only when the model does not start with "eg". It checks
                    // that the lowercased, digit-stripped model text begins with "aecadpe".
                    if (str_I.ToLower().StartsWith("aecadpe"))
                    {
                        //calcula os canais baseados no nome da interface
                        //em caso de pressão diferencial
                        string[] canais = lvListaInterfaces.SelectedItems[0].SubItems[3].Text.ToLower().Replace("aecad", "").Replace("e", "").Replace("w", "").Split(new char[] { 'p' }, StringSplitOptions.RemoveEmptyEntries);
                        // canais is built from the lowercased model: "aecad" is removed, then
                        // every "e" and every "w", and the rest is split on 'p' with empty parts
                        // dropped. For the model "AECADPE2P1W" the steps give "aecadpe2p1w",
                        // "pe2p1w", "p2p1w", "p2p1" and finally ["2","1"], so numP = 2 and numD =
                        // 1. Both counts default to 1 when their part is absent. A part that
                        // TryParse cannot read sets its count to 0.
                        int numD = 1, numP = 1;
                        if (canais.Length >= 1)
                        {
                            
                            int.TryParse(canais[0], out numP);
                        }
                        // numD is read only when there are exactly two parts. With three or more
                        // parts numD stays 1 and the extra parts are ignored.
                        if (canais.Length == 2)
                        {
                            int.TryParse(canais[1], out numD);
                        }
                        tabControl1.SelectedIndex = 0;
                        
                        
                        // limite rows are filled, the numP rows first and then the numD rows. With
                        // numP = 2 and numD = 1 that means rows 0 to 2, so lista1 needs at least
                        // limite rows.
                        int limite = numD + numP; //salva o total de canais
                        // One DadosFiltro instance serves every row. It is filled the same way on
                        // each pass, and CopyTo passes it to each row's _Plotagem entry.
                        Classes_Config.DadosFiltro objDadosFiltro = new Classes_Config.DadosFiltro();
                        string _filtro = "";
                        for (int i = 0; i < limite; i++)
                        {
                            
                            ComboBox cmb = (ComboBox)lista1.Items[i].SubItems[1].Controle;
                            // The row + 1 rule for column 1 applies again: row i selects entry i +
                            // 1.
                            cmb.SelectedIndex = i + 1;
                            lista1.Items[i].SubItems[1].Text = cmb.Text;

                            cmb = (ComboBox)lista1.Items[i].SubItems[2].Controle;
                            cmb.Text = lvListaInterfaces.SelectedItems[0].SubItems[2].Text;
                            lista1.Items[i].SubItems[2].Text = cmb.Text;

                            // GerarCanais runs between setting the origin and reading the channel,
                            // for the same reason as in the angle preset.
                            this.GerarCanais(cmb, (ComboBox)lista1.Items[i].SubItems[3].Controle, (ComboBox)lista1.Items[i].SubItems[4].Controle,lista1.Items[i].Index);

                            cmb = (ComboBox)lista1.Items[i].SubItems[3].Controle;
                            lista1.Items[i].SubItems[3].Text = cmb.Text;

                            cmb = (ComboBox)lista1.Items[i].SubItems[5].Controle;
                            // All channels of this preset are sampled at "1000 Hz".
                            cmb.Text = "1000 Hz";
                            lista1.Items[i].SubItems[5].Text = cmb.Text;
                            
                            cmb = (ComboBox)lista1.Items[i].SubItems[7].Controle;
                            // Rows at index numP or later get the Idiomas.Unidades.mv unit, and
                            // earlier rows get "mmhg". With numP = 2 and numD = 1, rows 0 and 1
                            // read mmhg and row 2 reads mv. Only the control is set here; its
                            // sub-item text is copied after the filter block.
                            if (i >= numP)
                                cmb.Text = Idiomas.Unidades.mv;
                            else
                                cmb.Text = Idiomas.Idiomas.RetornaMensagem("mmhg", typeof(Idiomas.Unidades));

                            //primeiro inserte o filtro pré-definido
                            if (lvListaInterfaces.SelectedItems[0].SubItems[3].Text.ToLower().IndexOf("pew") >= 0)
                            {
                                // A preset filter is applied only when the model contains "pew".
                                // It turns low-pass on at 40 and sets every other mode off and
                                // every other value to zero. Without "pew", neither the filter
                                // button nor _Plotagem[i].Filtro is touched in this branch.
                                objDadosFiltro.PassaAlta = false;
                                objDadosFiltro.PassaBaixa = true;
                                objDadosFiltro.ValorPA = 0f;
                                objDadosFiltro.ValorPB = 40f;
                                objDadosFiltro.PassaFaixa = false;
                                objDadosFiltro.CortaFaixa = false;
                                objDadosFiltro.ValorCortaFaixaHigh = 0f;
                                objDadosFiltro.ValorCortaFaixaLow = 0f;
                                objDadosFiltro.ValorPassaFaixaHigh = 0f;
                                objDadosFiltro.ValorPassaFaixaLow = 0f;
                                objDadosFiltro.Media = false;
                                objDadosFiltro.PontosMedia = 0;
                                // The filter's ToString text becomes the button caption and the
                                // column 6 sub-item text. The tooltip shows the same text with
                                // each " - " replaced by a line break.
                                _filtro = objDadosFiltro.ToString();
                                // The column 6 control is cast with as. A row whose filter control
                                // is not a Button skips the caption update but still has the
                                // filter copied into _Plotagem[i].
                                Button but_Filtro = (lista1.Items[i].SubItems[6].Controle as Button);
                                if (but_Filtro != null)
                                {
                                    but_Filtro.Text = _filtro;
                                    toolTip1.SetToolTip(but_Filtro, but_Filtro.Text.Replace(" - ", "\r\n"));
                                    lista1.Items[i].SubItems[6].Text = but_Filtro.Text;
                                }
                                // _Plotagem needs an entry at every row index used here. CopyTo is
                                // given that entry's existing Filtro object.
                                objDadosFiltro.CopyTo(_Plotagem[i].Filtro);
                            }

                            // Column 7 is mirrored only now, after the filter block, so the
                            // sub-item holds the unit chosen above.
                            cmb = (ComboBox)lista1.Items[i].SubItems[7].Controle;
                            lista1.Items[i].SubItems[7].Text = cmb.Text;
                        }
                    }
                    else if (lvListaInterfaces.SelectedItems[0].SubItems[1].Text == PegarMensagem("amplificador")
                        || lvListaInterfaces.SelectedItems[0].SubItems[1].Text == PegarMensagem("conversor"))
                    {
                        //em caso de amplificador
                        tabControl1.SelectedIndex = 0;

                        // This preset runs when column 1 equals the "amplificador" or "conversor"
                        // message returned by PegarMensagem. Rows 0 to count-1 are filled, with
                        // the count parsed from column 5.
                        int num = int.Parse(lvListaInterfaces.SelectedItems[0].SubItems[5].Text);
                        Classes_Config.DadosFiltro objDadosFiltro = new Classes_Config.DadosFiltro();
                        string _filtro = "";
                        
                        for (int i = 0; i < num; i++)
                        {

                            ComboBox cmb = (ComboBox)lista1.Items[i].SubItems[1].Controle;
                            cmb.SelectedIndex = i + 1;
                            lista1.Items[i].SubItems[1].Text = cmb.Text;

                            cmb = (ComboBox)lista1.Items[i].SubItems[2].Controle;
                            cmb.Text = lvListaInterfaces.SelectedItems[0].SubItems[2].Text;
                            lista1.Items[i].SubItems[2].Text = cmb.Text;

                            // The same order as in the other presets: origin first, then
                            // GerarCanais, then the channel text is read.
                            this.GerarCanais(cmb, (ComboBox)lista1.Items[i].SubItems[3].Controle, (ComboBox)lista1.Items[i].SubItems[4].Controle, lista1.Items[i].Index);

                            cmb = (ComboBox)lista1.Items[i].SubItems[3].Controle;
                            lista1.Items[i].SubItems[3].Text = cmb.Text;

                            cmb = (ComboBox)lista1.Items[i].SubItems[5].Controle;
                            // Row 1 of a "pew" model is sampled at "1000 Hz" and every other row
                            // at "50 Hz". For a two-row pew model, row 0 gets 50 Hz and row 1 gets
                            // 1000 Hz.
                            if (i == 1 && lvListaInterfaces.SelectedItems[0].SubItems[3].Text.ToLower().IndexOf("pew") >= 0)
                            {
                                cmb.Text = "1000 Hz";
                            }
                            else
                                cmb.Text = "50 Hz";
                            lista1.Items[i].SubItems[5].Text = cmb.Text;

                            cmb = (ComboBox)lista1.Items[i].SubItems[7].Controle;
                            // Units are assigned only when the type is not "conversor". For a
                            // conversor, the unit combo keeps its current text, and that text is
                            // still copied into the sub-item at the end of the pass.
                            if (lvListaInterfaces.SelectedItems[0].SubItems[1].Text != PegarMensagem("conversor"))
                            {
                                // Row 1 of a "pew" model gets mv. Otherwise, a column 6 value
                                // equal to the "pressao" message gives mmhg, and any other value
                                // gives gf.
                                if (i == 1 && lvListaInterfaces.SelectedItems[0].SubItems[3].Text.ToLower().IndexOf("pew") >= 0)
                                {
                                    cmb.Text = Idiomas.Unidades.mv;
                                }
                                else if (lvListaInterfaces.SelectedItems[0].SubItems[6].Text == PegarMensagem("pressao"))
                                {
                                    cmb.Text = Idiomas.Idiomas.RetornaMensagem("mmhg", typeof(Idiomas.Unidades));
                                }
                                else
                                {
                                    cmb.Text = Idiomas.Idiomas.RetornaMensagem("gf", typeof(Idiomas.Unidades));
                                }
                            }


                            //primeiro inserte o filtro pré-definido
                            if (lvListaInterfaces.SelectedItems[0].SubItems[3].Text.ToLower().IndexOf("pew") >= 0)
                            {
                                // This is the same 40 low-pass filter as in the pressure branch.
                                // It is applied to every row of a "pew" model, including row 1,
                                // whose unit is mv.
                                objDadosFiltro.PassaAlta = false;
                                objDadosFiltro.PassaBaixa = true;
                                objDadosFiltro.ValorPA = 0f;
                                objDadosFiltro.ValorPB = 40f;
                                objDadosFiltro.PassaFaixa = false;
                                objDadosFiltro.CortaFaixa = false;
                                objDadosFiltro.ValorCortaFaixaHigh = 0f;
                                objDadosFiltro.ValorCortaFaixaLow = 0f;
                                objDadosFiltro.ValorPassaFaixaHigh = 0f;
                                objDadosFiltro.ValorPassaFaixaLow = 0f;
                                objDadosFiltro.Media = false;
                                objDadosFiltro.PontosMedia = 0;
                                _filtro = objDadosFiltro.ToString();
                                Button but_Filtro = (lista1.Items[i].SubItems[6].Controle as Button);
                                if (but_Filtro != null)
                                {
                                    but_Filtro.Text = _filtro;
                                    toolTip1.SetToolTip(but_Filtro, but_Filtro.Text.Replace(" - ", "\r\n"));
                                    lista1.Items[i].SubItems[6].Text = but_Filtro.Text;
                                }
                                objDadosFiltro.CopyTo(_Plotagem[i].Filtro);
                            }

                            // Column 7 is mirrored last, after the unit and filter steps, as in
                            // the pressure branch.
                            cmb = (ComboBox)lista1.Items[i].SubItems[7].Controle;
                            lista1.Items[i].SubItems[7].Text = cmb.Text;




                        }


                    }
                    else if (lvListaInterfaces.SelectedItems[0].SubItems[1].Text == PegarMensagem("espirometro"))
                    {
                        // Spirometer preset with a fixed layout: row 0 reads the interface and row
                        // 1 is derived. The column 5 count is still parsed with int.Parse below,
                        // so non-numeric text there ends the handler through the catch.
                        tabControl1.SelectedIndex = 0;

                        int num = int.Parse(lvListaInterfaces.SelectedItems[0].SubItems[5].Text);

                        ComboBox cmb = (ComboBox)lista1.Items[0].SubItems[1].Controle;
                        
                        // Row 0 takes entry 1 of column 1. After GerarCanais it keeps whatever
                        // channel GerarCanais selected, and its sample rate is not set here.
                        cmb.SelectedIndex = 1;
                        lista1.Items[0].SubItems[1].Text = cmb.Text;

                        cmb = (ComboBox)lista1.Items[0].SubItems[2].Controle;
                        cmb.Text = lvListaInterfaces.SelectedItems[0].SubItems[2].Text;
                        lista1.Items[0].SubItems[2].Text = cmb.Text;

                        this.GerarCanais(cmb, (ComboBox)lista1.Items[0].SubItems[3].Controle, (ComboBox)lista1.Items[0].SubItems[4].Controle, lista1.Items[0].Index);

                        cmb = (ComboBox)lista1.Items[0].SubItems[3].Controle;
                        lista1.Items[0].SubItems[3].Text = cmb.Text;

                        cmb = (ComboBox)lista1.Items[0].SubItems[7].Controle;
                        // Row 0 reads in "litrospors" units.
                        cmb.Text = Idiomas.Idiomas.RetornaMensagem("litrospors", typeof(Idiomas.Unidades));
                        lista1.Items[0].SubItems[7].Text = cmb.Text;



                        // Row 1 is the derived row and takes entry 2 of column 1.
                        cmb = (ComboBox)lista1.Items[1].SubItems[1].Controle;
                        cmb.SelectedIndex = 2;
                        lista1.Items[1].SubItems[1].Text = cmb.Text;

                        cmb = (ComboBox)lista1.Items[1].SubItems[2].Controle;
                        // Its origin is the bracketed "origem3" message, and GerarCanais is rerun
                        // for it before the calculation is chosen.
                        cmb.Text = "[" + Idiomas.Idiomas.RetornaMensagem("origem3", typeof(Idiomas.Configuracoes.Mensagens)) + "]";
                        lista1.Items[1].SubItems[2].Text = cmb.Text;

                        this.GerarCanais(cmb, (ComboBox)lista1.Items[1].SubItems[3].Controle, (ComboBox)lista1.Items[1].SubItems[4].Controle, lista1.Items[1].Index);



                        // Column 4 gets the "calculo7" message after GerarCanais has regenerated
                        // that combo.
                        cmb = (ComboBox)lista1.Items[1].SubItems[4].Controle;
                        cmb.Text = Idiomas.Idiomas.RetornaMensagem("calculo7", typeof(Idiomas.Configuracoes.Mensagens));
                        lista1.Items[1].SubItems[4].Text = cmb.Text;

                        cmb = (ComboBox)lista1.Items[1].SubItems[3].Controle;
                        // The same 2-then-0 sequence as in the angle preset: it forces a change of
                        // index and ends on channel entry 0.
                        cmb.SelectedIndex = 2;
                        cmb.SelectedIndex = 0;
                        lista1.Items[1].SubItems[3].Text = cmb.Text;

                        // The derived row uses "1000 Hz" and the "litros" unit.
                        cmb = (ComboBox)lista1.Items[1].SubItems[5].Controle;
                        cmb.Text = "1000 Hz";
                        lista1.Items[1].SubItems[5].Text = cmb.Text;

                        cmb = (ComboBox)lista1.Items[1].SubItems[7].Controle;
                        cmb.Text = Idiomas.Idiomas.RetornaMensagem("litros", typeof(Idiomas.Unidades));
                        lista1.Items[1].SubItems[7].Text = cmb.Text;
                    }
                    else if (lvListaInterfaces.SelectedItems[0].SubItems[1].Text == PegarMensagem("medidorgas"))
                    {
                        tabControl1.SelectedIndex = 0;

                        // Gas-meter preset. The layout depends on num_gaz4, taken from the last
                        // two characters of column 4, and on the channel count in column 5.
                        Classes_Config.DadosFiltro objDadosFiltro = new Classes_Config.DadosFiltro();
                        string _filtro = "";
                        // num_gaz4 starts at 4, but the TryParse below always overwrites it. An
                        // ending such as "05" gives 5, and an ending that is not a number gives 0.
                        int num_gaz4 = 4; //gaz 5 usa fs maior que o padrão
                        _filtro = lvListaInterfaces.SelectedItems[0].SubItems[4].Text; //ex: SELLENO Gaz5 Configuração 9600 baud
                        // Substring(Length - 2, 2) keeps only the last two characters. A column 4
                        // text shorter than two characters throws here, and the catch ends the
                        // handler.
                        _filtro = _filtro.Substring(_filtro.Length - 2, 2); //baud 9600
                        int.TryParse(_filtro,out num_gaz4); //formata baud 96


                        int num = int.Parse(lvListaInterfaces.SelectedItems[0].SubItems[5].Text);
                        // int_Cnt holds the channel count and decides between the looped layout
                        // and the fixed six-row layout.
                        int int_Cnt = int.Parse(lvListaInterfaces.SelectedItems[0].SubItems[5].Text);
                        // Values below 5, including the 0 from a failed parse, select the first
                        // layout. Values of 5 and above select the second.
                        if (num_gaz4 < 5) //se for diferente de gaz5
                        {
                            // For any count other than 3, rows 0 to int_Cnt-1 read the interface
                            // and row int_Cnt becomes a derived VO2 row. A count of 2, for
                            // example, fills rows 0 and 1 from the interface and row 2 as VO2, so
                            // lista1 needs int_Cnt + 1 rows.
                            if (int_Cnt != 3) //se o nr de canais configurado for 3, não fazemos nada pois estará no bloco else abaixo
                            {
                                // Each row follows the usual order: column 1 entry i + 1, the
                                // interface origin, then GerarCanais.
                                for (int i = 0; i < int_Cnt; i++)
                                {

                                    ComboBox cmb = (ComboBox)lista1.Items[i].SubItems[1].Controle;
                                    cmb.SelectedIndex = i + 1;
                                    lista1.Items[i].SubItems[1].Text = cmb.Text;

                                    cmb = (ComboBox)lista1.Items[i].SubItems[2].Controle;
                                    cmb.Text = lvListaInterfaces.SelectedItems[0].SubItems[2].Text;
                                    lista1.Items[i].SubItems[2].Text = cmb.Text;

                                    this.GerarCanais(cmb, (ComboBox)lista1.Items[i].SubItems[3].Controle, (ComboBox)lista1.Items[i].SubItems[4].Controle, lista1.Items[i].Index);

                                    cmb = (ComboBox)lista1.Items[i].SubItems[3].Controle;
                                    // Here the channel is chosen by text after GerarCanais, using
                                    // the 1-based position: row 0 gets "1" and row 1 gets "2".
                                    cmb.Text = Convert.ToString(i + 1);
                                    lista1.Items[i].SubItems[3].Text = cmb.Text;

                                    cmb = (ComboBox)lista1.Items[i].SubItems[5].Controle;
                                    // Every gas-meter row, derived rows included, is sampled at
                                    // "10 Hz".
                                    cmb.Text = "10 Hz";
                                    lista1.Items[i].SubItems[5].Text = cmb.Text;

                                    // Only rows 0 and 1 get a unit and a chart title: O2 in
                                    // percent, and flow in ml/min. Rows 2 and up keep their unit
                                    // column unchanged and get no title.
                                    if (i == 0)
                                    {
                                        cmb = (ComboBox)lista1.Items[i].SubItems[7].Controle;
                                        cmb.Text = Idiomas.Idiomas.RetornaMensagem("porcentagem", typeof(Idiomas.Unidades));
                                        lista1.Items[i].SubItems[7].Text = cmb.Text;
                                        _Plotagem[i].ConfigGrafico.Titulo = "O2";
                                    }
                                    else if (i == 1)
                                    {
                                        cmb = (ComboBox)lista1.Items[i].SubItems[7].Controle;
                                        cmb.Text = Idiomas.Idiomas.RetornaMensagem("mlitropormin", typeof(Idiomas.Unidades));
                                        lista1.Items[i].SubItems[7].Text = cmb.Text;
                                        _Plotagem[i].ConfigGrafico.Titulo = Idiomas.Idiomas.RetornaMensagem("fluxo", typeof(Idiomas.Configuracoes.Mensagens));
                                    }
                                }



                                //canal origem
                                ComboBox cmb2 = (ComboBox)lista1.Items[int_Cnt].SubItems[1].Controle;
                                // The derived row follows the row + 1 rule in column 1, so with
                                // int_Cnt = 2 it selects entry 3.
                                cmb2.SelectedIndex = int_Cnt + 1;
                                lista1.Items[int_Cnt].SubItems[1].Text = cmb2.Text;

                                cmb2 = (ComboBox)lista1.Items[int_Cnt].SubItems[2].Controle;
                                // Its origin is the bracketed "origem3" message, as in the other
                                // derived rows.
                                cmb2.Text = "[" + Idiomas.Idiomas.RetornaMensagem("origem3", typeof(Idiomas.Configuracoes.Mensagens)) + "]";
                                lista1.Items[int_Cnt].SubItems[2].Text = cmb2.Text;

                                this.GerarCanais(cmb2, (ComboBox)lista1.Items[int_Cnt].SubItems[3].Controle, (ComboBox)lista1.Items[int_Cnt].SubItems[4].Controle, lista1.Items[2].Index);



                                cmb2 = (ComboBox)lista1.Items[int_Cnt].SubItems[3].Controle;
                                // The 2-then-0 sequence forces an index change that ends on
                                // channel entry 0.
                                cmb2.SelectedIndex = 2;
                                cmb2.SelectedIndex = 0;
                                lista1.Items[int_Cnt].SubItems[3].Text = cmb2.Text;

                                cmb2 = (ComboBox)lista1.Items[int_Cnt].SubItems[4].Controle;
                                // The "calculo8" message is the calculation for this row, which is
                                // shown in ml/min at 10 Hz.
                                cmb2.Text = Idiomas.Idiomas.RetornaMensagem("calculo8", typeof(Idiomas.Configuracoes.Mensagens));
                                lista1.Items[int_Cnt].SubItems[4].Text = cmb2.Text;

                                cmb2 = (ComboBox)lista1.Items[int_Cnt].SubItems[5].Controle;
                                cmb2.Text = "10 Hz";
                                lista1.Items[int_Cnt].SubItems[5].Text = cmb2.Text;

                                cmb2 = (ComboBox)lista1.Items[int_Cnt].SubItems[7].Controle;
                                cmb2.Text = Idiomas.Idiomas.RetornaMensagem("mlitropormin", typeof(Idiomas.Unidades));
                                lista1.Items[int_Cnt].SubItems[7].Text = cmb2.Text;
                                    
                                // The chart title is set on the _Plotagem entry with the same
                                // index as the derived row.
                                _Plotagem[int_Cnt].ConfigGrafico.Titulo = "VO2";
                            }
                            else
                            {
                                // Fixed six-row layout for a count of 3. Rows 3 to 5 read the
                                // interface (flow, O2, CO2), and rows 0 to 2 are derived (VO2,
                                // VCO2, RER). Column 1 still follows the row + 1 rule, giving
                                // entries 1 to 6.
                                int_Cnt = 0;
                               
                                // All six rows share one low-pass filter at 20. It is built once
                                // and its ToString text is computed once, before any row.
                                objDadosFiltro.PassaAlta = false;
                                objDadosFiltro.PassaBaixa = true;
                                objDadosFiltro.ValorPA = 0f;
                                objDadosFiltro.ValorPB = 20f;
                                objDadosFiltro.PassaFaixa = false;
                                objDadosFiltro.CortaFaixa = false;
                                objDadosFiltro.ValorCortaFaixaHigh = 0f;
                                objDadosFiltro.ValorCortaFaixaLow = 0f;
                                objDadosFiltro.ValorPassaFaixaHigh = 0f;
                                objDadosFiltro.ValorPassaFaixaLow = 0f;
                                objDadosFiltro.Media = false;
                                objDadosFiltro.PontosMedia = 0;
                                _filtro = objDadosFiltro.ToString();

                                int_Cnt = 1;
                                // Row 3 takes entry 4 of column 1 and interface channel "2", set
                                // by text after GerarCanais.
                                ComboBox cmb = (ComboBox)lista1.Items[3].SubItems[1].Controle;
                                cmb.SelectedIndex = 4;
                                lista1.Items[3].SubItems[1].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[3].SubItems[2].Controle;
                                cmb.Text = lvListaInterfaces.SelectedItems[0].SubItems[2].Text;
                                lista1.Items[3].SubItems[2].Text = cmb.Text;

                                this.GerarCanais(cmb, (ComboBox)lista1.Items[3].SubItems[3].Controle, (ComboBox)lista1.Items[3].SubItems[4].Controle, lista1.Items[3].Index);

                                cmb = (ComboBox)lista1.Items[3].SubItems[3].Controle;
                                cmb.Text = Convert.ToString(2);
                                lista1.Items[3].SubItems[3].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[3].SubItems[5].Controle;
                                cmb.Text = "10 Hz";
                                lista1.Items[3].SubItems[5].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[3].SubItems[7].Controle;
                                cmb.Text = Idiomas.Idiomas.RetornaMensagem("porcentagem", typeof(Idiomas.Unidades));
                                lista1.Items[3].SubItems[7].Text = cmb.Text;

                                // Column 7 of row 3 is written twice. The ml/min value set last is
                                // what stays on both the control and the sub-item.
                                cmb = (ComboBox)lista1.Items[3].SubItems[7].Controle;
                                cmb.Text = Idiomas.Idiomas.RetornaMensagem("mlitropormin", typeof(Idiomas.Unidades));
                                lista1.Items[3].SubItems[7].Text = cmb.Text;

                                // Row 3's chart title is the localized "fluxo" message.
                                _Plotagem[3].ConfigGrafico.Titulo = Idiomas.Idiomas.RetornaMensagem("fluxo", typeof(Idiomas.Configuracoes.Mensagens));


                                Button but_Filtro = (lista1.Items[3].SubItems[6].Controle as Button);
                                if (but_Filtro != null)
                                {
                                    but_Filtro.Text = _filtro;
                                    toolTip1.SetToolTip(but_Filtro, but_Filtro.Text.Replace(" - ", "\r\n"));
                                    lista1.Items[3].SubItems[6].Text = but_Filtro.Text;
                                }
                                // This row receives the same filter as the others in this layout,
                                // through CopyTo into its own _Plotagem entry.
                                objDadosFiltro.CopyTo(_Plotagem[3].Filtro);
                                // Flow row scale: EscalaX 150000, EscalaY 25, format Intervals_15.
                                // Every row in this layout uses the same EscalaX and format.
                                _Plotagem[3].ConfigGrafico.EscalaX = 150000;
                                _Plotagem[3].ConfigGrafico.EscalaY = 25;
                                _Plotagem[3].ConfigGrafico.FormatoEscala = XNAPlot.Scale.Intervals_15;
                                // Row 4 takes entry 5 and interface channel "1", with a percent
                                // unit, the title "O2" and EscalaY 0.15.
                                cmb = (ComboBox)lista1.Items[4].SubItems[1].Controle;
                                cmb.SelectedIndex = 5;
                                lista1.Items[4].SubItems[1].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[4].SubItems[2].Controle;
                                cmb.Text = lvListaInterfaces.SelectedItems[0].SubItems[2].Text;
                                lista1.Items[4].SubItems[2].Text = cmb.Text;

                                this.GerarCanais(cmb, (ComboBox)lista1.Items[4].SubItems[3].Controle, (ComboBox)lista1.Items[4].SubItems[4].Controle, lista1.Items[4].Index);

                                cmb = (ComboBox)lista1.Items[4].SubItems[3].Controle;
                                cmb.Text = Convert.ToString(1);
                                lista1.Items[4].SubItems[3].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[4].SubItems[5].Controle;
                                cmb.Text = "10 Hz";
                                lista1.Items[4].SubItems[5].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[4].SubItems[7].Controle;
                                cmb.Text = Idiomas.Idiomas.RetornaMensagem("porcentagem", typeof(Idiomas.Unidades));
                                lista1.Items[4].SubItems[7].Text = cmb.Text;


                                _Plotagem[4].ConfigGrafico.Titulo = "O2";


                                but_Filtro = (lista1.Items[4].SubItems[6].Controle as Button);
                                if (but_Filtro != null)
                                {
                                    but_Filtro.Text = _filtro;
                                    toolTip1.SetToolTip(but_Filtro, but_Filtro.Text.Replace(" - ", "\r\n"));
                                    lista1.Items[4].SubItems[6].Text = but_Filtro.Text;
                                }
                                objDadosFiltro.CopyTo(_Plotagem[4].Filtro);
                                _Plotagem[4].ConfigGrafico.EscalaX = 150000;
                                _Plotagem[4].ConfigGrafico.EscalaY = 0.15f;
                                _Plotagem[4].ConfigGrafico.FormatoEscala = XNAPlot.Scale.Intervals_15;
                                // Row 5 takes entry 6 and interface channel "3", with a percent
                                // unit, the title "CO2" and the same 0.15 EscalaY as O2.
                                cmb = (ComboBox)lista1.Items[5].SubItems[1].Controle;
                                cmb.SelectedIndex = 6;
                                lista1.Items[5].SubItems[1].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[5].SubItems[2].Controle;
                                cmb.Text = lvListaInterfaces.SelectedItems[0].SubItems[2].Text;
                                lista1.Items[5].SubItems[2].Text = cmb.Text;

                                this.GerarCanais(cmb, (ComboBox)lista1.Items[5].SubItems[3].Controle, (ComboBox)lista1.Items[5].SubItems[4].Controle, lista1.Items[5].Index);

                                cmb = (ComboBox)lista1.Items[5].SubItems[3].Controle;
                                cmb.Text = Convert.ToString(3);
                                lista1.Items[5].SubItems[3].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[5].SubItems[5].Controle;
                                cmb.Text = "10 Hz";
                                lista1.Items[5].SubItems[5].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[5].SubItems[7].Controle;
                                cmb.Text = Idiomas.Idiomas.RetornaMensagem("porcentagem", typeof(Idiomas.Unidades));
                                lista1.Items[5].SubItems[7].Text = cmb.Text;
                                    

                                _Plotagem[5].ConfigGrafico.Titulo = "CO2";


                                but_Filtro = (lista1.Items[5].SubItems[6].Controle as Button);
                                if (but_Filtro != null)
                                {
                                    but_Filtro.Text = _filtro;
                                    toolTip1.SetToolTip(but_Filtro, but_Filtro.Text.Replace(" - ", "\r\n"));
                                    lista1.Items[5].SubItems[6].Text = but_Filtro.Text;
                                }
                                objDadosFiltro.CopyTo(_Plotagem[5].Filtro);
                                _Plotagem[5].ConfigGrafico.EscalaX = 150000;
                                _Plotagem[5].ConfigGrafico.EscalaY = 0.15f;
                                _Plotagem[5].ConfigGrafico.FormatoEscala = XNAPlot.Scale.Intervals_15;
                                //posição
                                
                                cmb = (ComboBox)lista1.Items[0].SubItems[1].Controle;
                                // The derived rows start here. Row 0 (entry 1) takes the bracketed
                                // "origem3" origin.
                                cmb.SelectedIndex = 1;
                                lista1.Items[0].SubItems[1].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[0].SubItems[2].Controle;
                                cmb.Text = "[" + Idiomas.Idiomas.RetornaMensagem("origem3", typeof(Idiomas.Configuracoes.Mensagens)) + "]";
                                lista1.Items[0].SubItems[2].Text = cmb.Text;

                                this.GerarCanais(cmb, (ComboBox)lista1.Items[0].SubItems[3].Controle, (ComboBox)lista1.Items[0].SubItems[4].Controle, lista1.Items[0].Index);

                                cmb = (ComboBox)lista1.Items[0].SubItems[3].Controle;
                                // The channel index is set to 2 and then 4, which forces a change
                                // and leaves entry 4 selected; the combo needs at least five
                                // entries.
                                cmb.SelectedIndex = 2;
                                cmb.SelectedIndex = 4;
                                lista1.Items[0].SubItems[3].Text = cmb.Text;




                                // Row 0 uses the "calculo8" calculation, ml/min, the title "VO2"
                                // and EscalaY 10.
                                cmb = (ComboBox)lista1.Items[0].SubItems[4].Controle;
                                cmb.Text = Idiomas.Idiomas.RetornaMensagem("calculo8", typeof(Idiomas.Configuracoes.Mensagens));
                                lista1.Items[0].SubItems[4].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[0].SubItems[5].Controle;
                                cmb.Text = "10 Hz";
                                lista1.Items[0].SubItems[5].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[0].SubItems[7].Controle;
                                cmb.Text = Idiomas.Idiomas.RetornaMensagem("mlitropormin", typeof(Idiomas.Unidades));
                                lista1.Items[0].SubItems[7].Text = cmb.Text;

                                _Plotagem[0].ConfigGrafico.Titulo = "VO2";

                                but_Filtro = (lista1.Items[0].SubItems[6].Controle as Button);
                                if (but_Filtro != null)
                                {
                                    but_Filtro.Text = _filtro;
                                    toolTip1.SetToolTip(but_Filtro, but_Filtro.Text.Replace(" - ", "\r\n"));
                                    lista1.Items[0].SubItems[6].Text = but_Filtro.Text;
                                }
                                objDadosFiltro.CopyTo(_Plotagem[0].Filtro);
                                _Plotagem[0].ConfigGrafico.EscalaX = 150000;
                                _Plotagem[0].ConfigGrafico.EscalaY = 10;
                                _Plotagem[0].ConfigGrafico.FormatoEscala = XNAPlot.Scale.Intervals_15;

                                //canal origem
                                cmb = (ComboBox)lista1.Items[1].SubItems[1].Controle;
                                // Row 1 (entry 2) is VCO2: it also uses "calculo8" and the
                                // "origem3" origin, in ml/min with EscalaY 10.
                                cmb.SelectedIndex = 2;
                                lista1.Items[1].SubItems[1].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[1].SubItems[2].Controle;
                                cmb.Text = "[" + Idiomas.Idiomas.RetornaMensagem("origem3", typeof(Idiomas.Configuracoes.Mensagens)) + "]";
                                lista1.Items[1].SubItems[2].Text = cmb.Text;

                                this.GerarCanais(cmb, (ComboBox)lista1.Items[1].SubItems[3].Controle, (ComboBox)lista1.Items[1].SubItems[4].Controle, lista1.Items[2].Index);

                                cmb = (ComboBox)lista1.Items[1].SubItems[3].Controle;
                                
                                // Setting 0 and then 5 forces an index change that ends on entry
                                // 5, so this combo needs at least six entries.
                                cmb.SelectedIndex = 0;
                                cmb.SelectedIndex = 5;
                                lista1.Items[1].SubItems[3].Text = cmb.Text;



                                cmb = (ComboBox)lista1.Items[1].SubItems[4].Controle;
                                cmb.Text = Idiomas.Idiomas.RetornaMensagem("calculo8", typeof(Idiomas.Configuracoes.Mensagens));
                                lista1.Items[1].SubItems[4].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[1].SubItems[5].Controle;
                                cmb.Text = "10 Hz";
                                lista1.Items[1].SubItems[5].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[1].SubItems[7].Controle;
                                cmb.Text = Idiomas.Idiomas.RetornaMensagem("mlitropormin", typeof(Idiomas.Unidades));
                                lista1.Items[1].SubItems[7].Text = cmb.Text;
                                // Row 1 is titled "VCO2", and its filter and scale match those of
                                // row 0.
                                _Plotagem[1].ConfigGrafico.Titulo = "VCO2";

                                but_Filtro = (lista1.Items[1].SubItems[6].Controle as Button);
                                if (but_Filtro != null)
                                {
                                    but_Filtro.Text = _filtro;
                                    toolTip1.SetToolTip(but_Filtro, but_Filtro.Text.Replace(" - ", "\r\n"));
                                    lista1.Items[1].SubItems[6].Text = but_Filtro.Text;
                                }
                                objDadosFiltro.CopyTo(_Plotagem[1].Filtro);
                                _Plotagem[1].ConfigGrafico.EscalaX = 150000;
                                _Plotagem[1].ConfigGrafico.EscalaY = 10;
                                _Plotagem[1].ConfigGrafico.FormatoEscala = XNAPlot.Scale.Intervals_15;

                                //posição
                                cmb = (ComboBox)lista1.Items[2].SubItems[1].Controle;
                                // Row 2 (entry 3) is RER. It uses the "calculo9" calculation,
                                // channel entry 5 and EscalaY 0.25, and no unit is written for it.
                                cmb.SelectedIndex = 3;
                                lista1.Items[2].SubItems[1].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[2].SubItems[2].Controle;
                                cmb.Text = "[" + Idiomas.Idiomas.RetornaMensagem("origem3", typeof(Idiomas.Configuracoes.Mensagens)) + "]";
                                lista1.Items[2].SubItems[2].Text = cmb.Text;

                                this.GerarCanais(cmb, (ComboBox)lista1.Items[2].SubItems[3].Controle, (ComboBox)lista1.Items[2].SubItems[4].Controle, lista1.Items[2].Index);

                                cmb = (ComboBox)lista1.Items[2].SubItems[3].Controle;
                                
                                
                                cmb.SelectedIndex = 0;
                                cmb.SelectedIndex = 5;
                                lista1.Items[2].SubItems[3].Text = cmb.Text;
                                // In this block, only row 2's channel combo is explicitly enabled
                                // after its selection.
                                cmb.Enabled = true;

                                cmb = (ComboBox)lista1.Items[2].SubItems[4].Controle;
                                cmb.Text = Idiomas.Idiomas.RetornaMensagem("calculo9", typeof(Idiomas.Configuracoes.Mensagens));
                                lista1.Items[2].SubItems[4].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[2].SubItems[5].Controle;
                                cmb.Text = "10 Hz";
                                lista1.Items[2].SubItems[5].Text = cmb.Text;

                                _Plotagem[2].ConfigGrafico.Titulo = "RER";

                                but_Filtro = (lista1.Items[2].SubItems[6].Controle as Button);
                                if (but_Filtro != null)
                                {
                                    but_Filtro.Text = _filtro;
                                    toolTip1.SetToolTip(but_Filtro, but_Filtro.Text.Replace(" - ", "\r\n"));
                                    lista1.Items[2].SubItems[6].Text = but_Filtro.Text;
                                }
                                objDadosFiltro.CopyTo(_Plotagem[2].Filtro);
                                _Plotagem[2].ConfigGrafico.EscalaX = 150000;
                                // RER uses the smallest EscalaY of the six rows, 0.25, paired with
                                // EscalaX 150000.
                                _Plotagem[2].ConfigGrafico.EscalaY = 0.25f;
                                _Plotagem[2].ConfigGrafico.FormatoEscala = XNAPlot.Scale.Intervals_15;
                            }

                        }
                        else
                        {
                            // For counts other than 6, the same per-row loop runs as in the first
                            // layout, but no derived VO2 row is added after it.
                            if (int_Cnt != 6) //se o nr de canais configurado for 6, não fazemos nada pois estará no bloco else abaixo
                            {
                                // lista1 must have at least int_Cnt rows. For a count of 4, rows 0
                                // to 3 are filled.
                                for (int i = 0; i < int_Cnt; i++)
                                {


                                    ComboBox cmb = (ComboBox)lista1.Items[i].SubItems[1].Controle;
                                    cmb.SelectedIndex = i + 1;
                                    lista1.Items[i].SubItems[1].Text = cmb.Text;

                                    cmb = (ComboBox)lista1.Items[i].SubItems[2].Controle;
                                    cmb.Text = lvListaInterfaces.SelectedItems[0].SubItems[2].Text;
                                    lista1.Items[i].SubItems[2].Text = cmb.Text;

                                    this.GerarCanais(cmb, (ComboBox)lista1.Items[i].SubItems[3].Controle, (ComboBox)lista1.Items[i].SubItems[4].Controle, lista1.Items[i].Index);

                                    cmb = (ComboBox)lista1.Items[i].SubItems[3].Controle;
                                    // The channel text is the 1-based position, as in the first
                                    // layout.
                                    cmb.Text = Convert.ToString(i + 1);
                                    lista1.Items[i].SubItems[3].Text = cmb.Text;

                                    cmb = (ComboBox)lista1.Items[i].SubItems[5].Controle;
                                    cmb.Text = "10 Hz";
                                    lista1.Items[i].SubItems[5].Text = cmb.Text;

                                    if (i == 0)
                                    {
                                        cmb = (ComboBox)lista1.Items[i].SubItems[7].Controle;
                                        cmb.Text = Idiomas.Idiomas.RetornaMensagem("porcentagem", typeof(Idiomas.Unidades));
                                        lista1.Items[i].SubItems[7].Text = cmb.Text;
                                        _Plotagem[i].ConfigGrafico.Titulo = "O2";
                                    }
                                    else if (i == 1)
                                    {
                                        cmb = (ComboBox)lista1.Items[i].SubItems[7].Controle;
                                        cmb.Text = Idiomas.Idiomas.RetornaMensagem("mlitropormin", typeof(Idiomas.Unidades));
                                        lista1.Items[i].SubItems[7].Text = cmb.Text;
                                        _Plotagem[i].ConfigGrafico.Titulo = Idiomas.Idiomas.RetornaMensagem("fluxo", typeof(Idiomas.Configuracoes.Mensagens));
                                    }
                                    else
                                    {
                                        // In this layout, rows 2 and up also get ml/min, though
                                        // without a chart title.
                                        cmb = (ComboBox)lista1.Items[i].SubItems[7].Controle;
                                        cmb.Text = Idiomas.Idiomas.RetornaMensagem("mlitropormin", typeof(Idiomas.Unidades));
                                        lista1.Items[i].SubItems[7].Text = cmb.Text;
                                    }
                                }


                                

                            }
                            else
                            {
                                // Six-channel layout. Its row roles, filter, sample rate and
                                // scales are the same as in the three-channel layout. Here,
                                // though, every row takes the interface origin from column 2, the
                                // channels come from DadosInterface.FormatarCanalGas, and no
                                // calculation is written in column 4.
                                int_Cnt = 0;
                                
                                // The same low-pass filter at 20 is shared by all six rows.
                                objDadosFiltro.PassaAlta = false;
                                objDadosFiltro.PassaBaixa = true;
                                objDadosFiltro.ValorPA = 0f;
                                objDadosFiltro.ValorPB = 20f;
                                objDadosFiltro.PassaFaixa = false;
                                objDadosFiltro.CortaFaixa = false;
                                objDadosFiltro.ValorCortaFaixaHigh = 0f;
                                objDadosFiltro.ValorCortaFaixaLow = 0f;
                                objDadosFiltro.ValorPassaFaixaHigh = 0f;
                                objDadosFiltro.ValorPassaFaixaLow = 0f;
                                objDadosFiltro.Media = false;
                                objDadosFiltro.PontosMedia = 0;
                                _filtro = objDadosFiltro.ToString();
                                
                                int_Cnt = 1;
                                // Row 3 again takes entry 4 of column 1 and holds flow.
                                ComboBox cmb = (ComboBox)lista1.Items[3].SubItems[1].Controle;
                                cmb.SelectedIndex = 4;
                                lista1.Items[3].SubItems[1].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[3].SubItems[2].Controle;
                                cmb.Text = lvListaInterfaces.SelectedItems[0].SubItems[2].Text;
                                lista1.Items[3].SubItems[2].Text = cmb.Text;

                                this.GerarCanais(cmb, (ComboBox)lista1.Items[3].SubItems[3].Controle, (ComboBox)lista1.Items[3].SubItems[4].Controle, lista1.Items[3].Index);

                                cmb = (ComboBox)lista1.Items[3].SubItems[3].Controle;
                                // Row 3 reads channel "2" as formatted by
                                // DadosInterface.FormatarCanalGas. Rows 4, 5, 0, 1 and 2 use "1",
                                // "4", "3", "5" and "6".
                                cmb.Text = DadosInterface.FormatarCanalGas("2");
                                lista1.Items[3].SubItems[3].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[3].SubItems[5].Controle;
                                cmb.Text = "10 Hz";
                                lista1.Items[3].SubItems[5].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[3].SubItems[7].Controle;
                                cmb.Text = Idiomas.Idiomas.RetornaMensagem("porcentagem", typeof(Idiomas.Unidades));
                                lista1.Items[3].SubItems[7].Text = cmb.Text;

                                // As in the three-channel layout, the second assignment to column
                                // 7 leaves ml/min on row 3.
                                cmb = (ComboBox)lista1.Items[3].SubItems[7].Controle;
                                cmb.Text = Idiomas.Idiomas.RetornaMensagem("mlitropormin", typeof(Idiomas.Unidades));
                                lista1.Items[3].SubItems[7].Text = cmb.Text;

                                _Plotagem[3].ConfigGrafico.Titulo = Idiomas.Idiomas.RetornaMensagem("fluxo", typeof(Idiomas.Configuracoes.Mensagens));

                                
                                Button but_Filtro = (lista1.Items[3].SubItems[6].Controle as Button);
                                if (but_Filtro != null)
                                {
                                    but_Filtro.Text = _filtro;
                                    toolTip1.SetToolTip(but_Filtro, but_Filtro.Text.Replace(" - ", "\r\n"));
                                    lista1.Items[3].SubItems[6].Text = but_Filtro.Text;
                                }
                                objDadosFiltro.CopyTo(_Plotagem[3].Filtro);
                                // Flow row scale: EscalaX 150000, EscalaY 25, format Intervals_15.
                                _Plotagem[3].ConfigGrafico.EscalaX = 150000;
                                _Plotagem[3].ConfigGrafico.EscalaY = 25;
                                _Plotagem[3].ConfigGrafico.FormatoEscala = XNAPlot.Scale.Intervals_15;
                                cmb = (ComboBox)lista1.Items[4].SubItems[1].Controle;
                                cmb.SelectedIndex = 5;
                                lista1.Items[4].SubItems[1].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[4].SubItems[2].Controle;
                                cmb.Text = lvListaInterfaces.SelectedItems[0].SubItems[2].Text;
                                lista1.Items[4].SubItems[2].Text = cmb.Text;

                                this.GerarCanais(cmb, (ComboBox)lista1.Items[4].SubItems[3].Controle, (ComboBox)lista1.Items[4].SubItems[4].Controle, lista1.Items[4].Index);

                                cmb = (ComboBox)lista1.Items[4].SubItems[3].Controle;
                                // Row 4 (O2, percent, EscalaY 0.15) reads formatted channel "1".
                                cmb.Text = DadosInterface.FormatarCanalGas("1");
                                lista1.Items[4].SubItems[3].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[4].SubItems[5].Controle;
                                cmb.Text = "10 Hz";
                                lista1.Items[4].SubItems[5].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[4].SubItems[7].Controle;
                                cmb.Text = Idiomas.Idiomas.RetornaMensagem("porcentagem", typeof(Idiomas.Unidades));
                                lista1.Items[4].SubItems[7].Text = cmb.Text;


                                _Plotagem[4].ConfigGrafico.Titulo = "O2";


                                but_Filtro = (lista1.Items[4].SubItems[6].Controle as Button);
                                if (but_Filtro != null)
                                {
                                    but_Filtro.Text = _filtro;
                                    toolTip1.SetToolTip(but_Filtro, but_Filtro.Text.Replace(" - ", "\r\n"));
                                    lista1.Items[4].SubItems[6].Text = but_Filtro.Text;
                                }
                                objDadosFiltro.CopyTo(_Plotagem[4].Filtro);
                                _Plotagem[4].ConfigGrafico.EscalaX = 150000;
                                _Plotagem[4].ConfigGrafico.EscalaY = 0.15f;
                                _Plotagem[4].ConfigGrafico.FormatoEscala = XNAPlot.Scale.Intervals_15;

                                cmb = (ComboBox)lista1.Items[5].SubItems[1].Controle;
                                cmb.SelectedIndex = 6;
                                lista1.Items[5].SubItems[1].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[5].SubItems[2].Controle;
                                cmb.Text = lvListaInterfaces.SelectedItems[0].SubItems[2].Text;
                                lista1.Items[5].SubItems[2].Text = cmb.Text;

                                this.GerarCanais(cmb, (ComboBox)lista1.Items[5].SubItems[3].Controle, (ComboBox)lista1.Items[5].SubItems[4].Controle, lista1.Items[5].Index);

                                cmb = (ComboBox)lista1.Items[5].SubItems[3].Controle;
                                // Row 5 (CO2) reads formatted channel "4" here, whereas the
                                // three-channel layout gives it channel "3".
                                cmb.Text = DadosInterface.FormatarCanalGas("4");
                                lista1.Items[5].SubItems[3].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[5].SubItems[5].Controle;
                                cmb.Text = "10 Hz";
                                lista1.Items[5].SubItems[5].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[5].SubItems[7].Controle;
                                cmb.Text = Idiomas.Idiomas.RetornaMensagem("porcentagem", typeof(Idiomas.Unidades));
                                lista1.Items[5].SubItems[7].Text = cmb.Text;


                                _Plotagem[5].ConfigGrafico.Titulo = "CO2";


                                but_Filtro = (lista1.Items[5].SubItems[6].Controle as Button);
                                if (but_Filtro != null)
                                {
                                    but_Filtro.Text = _filtro;
                                    toolTip1.SetToolTip(but_Filtro, but_Filtro.Text.Replace(" - ", "\r\n"));
                                    lista1.Items[5].SubItems[6].Text = but_Filtro.Text;
                                }
                                objDadosFiltro.CopyTo(_Plotagem[5].Filtro);
                                _Plotagem[5].ConfigGrafico.EscalaX = 150000;
                                _Plotagem[5].ConfigGrafico.EscalaY = 0.15f;
                                _Plotagem[5].ConfigGrafico.FormatoEscala = XNAPlot.Scale.Intervals_15;

                                // Row 0 (VO2) reads the interface in this layout. It takes entry 1
                                // of column 1.
                                cmb = (ComboBox)lista1.Items[0].SubItems[1].Controle;
                                cmb.SelectedIndex = 1;
                                lista1.Items[0].SubItems[1].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[0].SubItems[2].Controle;
                                // The origin is the interface's column 2 text, not the bracketed
                                // "origem3" message.
                                cmb.Text = lvListaInterfaces.SelectedItems[0].SubItems[2].Text;
                                lista1.Items[0].SubItems[2].Text = cmb.Text;

                                this.GerarCanais(cmb, (ComboBox)lista1.Items[0].SubItems[3].Controle, (ComboBox)lista1.Items[0].SubItems[4].Controle, lista1.Items[0].Index);

                                cmb = (ComboBox)lista1.Items[0].SubItems[3].Controle;
                                // Row 0 reads formatted channel "3", in ml/min, with EscalaY 10.
                                cmb.Text = DadosInterface.FormatarCanalGas("3");
                                lista1.Items[0].SubItems[3].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[0].SubItems[5].Controle;
                                cmb.Text = "10 Hz";
                                lista1.Items[0].SubItems[5].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[0].SubItems[7].Controle;
                                cmb.Text = Idiomas.Idiomas.RetornaMensagem("mlitropormin", typeof(Idiomas.Unidades));
                                lista1.Items[0].SubItems[7].Text = cmb.Text;

                                _Plotagem[0].ConfigGrafico.Titulo = "VO2";

                                but_Filtro = (lista1.Items[0].SubItems[6].Controle as Button);
                                if (but_Filtro != null)
                                {
                                    but_Filtro.Text = _filtro;
                                    toolTip1.SetToolTip(but_Filtro, but_Filtro.Text.Replace(" - ", "\r\n"));
                                    lista1.Items[0].SubItems[6].Text = but_Filtro.Text;
                                }
                                objDadosFiltro.CopyTo(_Plotagem[0].Filtro);
                                _Plotagem[0].ConfigGrafico.EscalaX = 150000;
                                _Plotagem[0].ConfigGrafico.EscalaY = 10;
                                _Plotagem[0].ConfigGrafico.FormatoEscala = XNAPlot.Scale.Intervals_15;

                                //canal origem
                                cmb = (ComboBox)lista1.Items[1].SubItems[1].Controle;
                                // Row 1 (VCO2) takes entry 2 of column 1.
                                cmb.SelectedIndex = 2;
                                lista1.Items[1].SubItems[1].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[1].SubItems[2].Controle;
                                // Like row 0, it uses the interface origin.
                                cmb.Text = lvListaInterfaces.SelectedItems[0].SubItems[2].Text;
                                lista1.Items[1].SubItems[2].Text = cmb.Text;

                                this.GerarCanais(cmb, (ComboBox)lista1.Items[1].SubItems[3].Controle, (ComboBox)lista1.Items[1].SubItems[4].Controle, lista1.Items[2].Index);

                                cmb = (ComboBox)lista1.Items[1].SubItems[3].Controle;
                                // Row 1 reads formatted channel "5", in ml/min, with EscalaY 10.
                                cmb.Text = DadosInterface.FormatarCanalGas("5");
                                lista1.Items[1].SubItems[3].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[1].SubItems[5].Controle;
                                cmb.Text = "10 Hz";
                                lista1.Items[1].SubItems[5].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[1].SubItems[7].Controle;
                                cmb.Text = Idiomas.Idiomas.RetornaMensagem("mlitropormin", typeof(Idiomas.Unidades));
                                lista1.Items[1].SubItems[7].Text = cmb.Text;
                                _Plotagem[1].ConfigGrafico.Titulo = "VCO2";

                                but_Filtro = (lista1.Items[1].SubItems[6].Controle as Button);
                                if (but_Filtro != null)
                                {
                                    but_Filtro.Text = _filtro;
                                    toolTip1.SetToolTip(but_Filtro, but_Filtro.Text.Replace(" - ", "\r\n"));
                                    lista1.Items[1].SubItems[6].Text = but_Filtro.Text;
                                }
                                objDadosFiltro.CopyTo(_Plotagem[1].Filtro);
                                _Plotagem[1].ConfigGrafico.EscalaX = 150000;
                                _Plotagem[1].ConfigGrafico.EscalaY = 10;
                                _Plotagem[1].ConfigGrafico.FormatoEscala = XNAPlot.Scale.Intervals_15;

                                //posição
                                cmb = (ComboBox)lista1.Items[2].SubItems[1].Controle;
                                // Row 2 (RER) takes entry 3 of column 1 and the interface origin.
                                cmb.SelectedIndex = 3;
                                lista1.Items[2].SubItems[1].Text = cmb.Text;

                                cmb = (ComboBox)lista1.Items[2].SubItems[2].Controle;
                                cmb.Text = lvListaInterfaces.SelectedItems[0].SubItems[2].Text;
                                lista1.Items[2].SubItems[2].Text = cmb.Text;

                                this.GerarCanais(cmb, (ComboBox)lista1.Items[2].SubItems[3].Controle, (ComboBox)lista1.Items[2].SubItems[4].Controle, lista1.Items[2].Index);

                                cmb = (ComboBox)lista1.Items[2].SubItems[3].Controle;
                                // Row 2 reads formatted channel "6", and its channel combo is then
                                // enabled.
                                cmb.Text = DadosInterface.FormatarCanalGas("6");
                                lista1.Items[2].SubItems[3].Text = cmb.Text;
                                cmb.Enabled = true;

                                cmb = (ComboBox)lista1.Items[2].SubItems[5].Controle;
                                cmb.Text = "10 Hz";
                                lista1.Items[2].SubItems[5].Text = cmb.Text;

                                _Plotagem[2].ConfigGrafico.Titulo = "RER";

                                but_Filtro = (lista1.Items[2].SubItems[6].Controle as Button);
                                if (but_Filtro != null)
                                {
                                    but_Filtro.Text = _filtro;
                                    toolTip1.SetToolTip(but_Filtro, but_Filtro.Text.Replace(" - ", "\r\n"));
                                    lista1.Items[2].SubItems[6].Text = but_Filtro.Text;
                                }
                                objDadosFiltro.CopyTo(_Plotagem[2].Filtro);
                                _Plotagem[2].ConfigGrafico.EscalaX = 150000;
                                // RER keeps EscalaY 0.25 with EscalaX 150000, the same as in the
                                // three-channel layout.
                                _Plotagem[2].ConfigGrafico.EscalaY = 0.25f;
                                _Plotagem[2].ConfigGrafico.FormatoEscala = XNAPlot.Scale.Intervals_15;
                            }
                        }
                        
                    }
                    else if (lvListaInterfaces.SelectedItems[0].SubItems[1].Text == PegarMensagem("vonfrey")
                        || lvListaInterfaces.SelectedItems[0].SubItems[1].Text == Idiomas.Configuracoes.Mensagens.gripstrength)
                    {
                        //em caso de vonfrey e dinamômetro
                        tabControl1.SelectedIndex = 0;

                        // This preset runs when column 1 equals the "vonfrey" message or the
                        // gripstrength resource string. Rows 0 to count-1 all get 50 Hz, gf units
                        // and one shared low-pass filter at 20.
                        int num = int.Parse(lvListaInterfaces.SelectedItems[0].SubItems[5].Text);
                        Classes_Config.DadosFiltro objDadosFiltro = new Classes_Config.DadosFiltro();
                        string _filtro = "";
                        
                        // The filter is filled once before the loop, whereas the pressure presets
                        // refill it on every pass.
                        objDadosFiltro.PassaAlta = false;
                        objDadosFiltro.PassaBaixa = true;
                        objDadosFiltro.ValorPA = 0f;
                        objDadosFiltro.ValorPB = 20f;
                        objDadosFiltro.PassaFaixa = false;
                        objDadosFiltro.CortaFaixa = false;
                        objDadosFiltro.ValorCortaFaixaHigh = 0f;
                        objDadosFiltro.ValorCortaFaixaLow = 0f;
                        objDadosFiltro.ValorPassaFaixaHigh = 0f;
                        objDadosFiltro.ValorPassaFaixaLow = 0f;
                        objDadosFiltro.Media = false;
                        objDadosFiltro.PontosMedia = 0;
                        _filtro = objDadosFiltro.ToString(); 

                        // Each row follows the usual order: column 1 entry i + 1, the interface
                        // origin, then GerarCanais.
                        for (int i = 0; i < num; i++)
                        {

                            ComboBox cmb = (ComboBox)lista1.Items[i].SubItems[1].Controle;
                            cmb.SelectedIndex = i + 1;
                            lista1.Items[i].SubItems[1].Text = cmb.Text;

                            cmb = (ComboBox)lista1.Items[i].SubItems[2].Controle;
                            cmb.Text = lvListaInterfaces.SelectedItems[0].SubItems[2].Text;
                            lista1.Items[i].SubItems[2].Text = cmb.Text;

                            this.GerarCanais(cmb, (ComboBox)lista1.Items[i].SubItems[3].Controle, (ComboBox)lista1.Items[i].SubItems[4].Controle, lista1.Items[i].Index);

                            cmb = (ComboBox)lista1.Items[i].SubItems[3].Controle;
                            lista1.Items[i].SubItems[3].Text = cmb.Text;

                            cmb = (ComboBox)lista1.Items[i].SubItems[5].Controle;
                            cmb.Text = "50 Hz";
                            lista1.Items[i].SubItems[5].Text = cmb.Text;

                            cmb = (ComboBox)lista1.Items[i].SubItems[7].Controle;
                            // Every row of this preset reads in "gf".
                            cmb.Text = Idiomas.Idiomas.RetornaMensagem("gf", typeof(Idiomas.Unidades));
                            lista1.Items[i].SubItems[7].Text = cmb.Text;


                            // The filter caption, tooltip and sub-item are set only when column 6
                            // holds a Button.
                            Button but_Filtro = (lista1.Items[i].SubItems[6].Controle as Button);
                            if (but_Filtro != null)
                            {
                                but_Filtro.Text = _filtro;
                                toolTip1.SetToolTip(but_Filtro, but_Filtro.Text.Replace(" - ", "\r\n"));
                                lista1.Items[i].SubItems[6].Text = but_Filtro.Text;
                            }
                            // CopyTo into _Plotagem[i] runs for every row, even when column 6
                            // holds no Button.
                            objDadosFiltro.CopyTo(_Plotagem[i].Filtro);
                            
                        }
                    }
                    else if (lvListaInterfaces.SelectedItems[0].SubItems[1].Text == Idiomas.Configuracoes.Mensagens.sensormov)
                    {
                        // Motion-sensor preset. Unlike the other presets, it does not switch
                        // tabControl1 to tab 0.
                        int num = int.Parse(lvListaInterfaces.SelectedItems[0].SubItems[5].Text);
                        Classes_Config.DadosFiltro objDadosFiltro = new Classes_Config.DadosFiltro();
                        // _filtro stays empty and objDadosFiltro is never configured. Each filter
                        // button therefore gets an empty caption, and each _Plotagem[i] is given
                        // objDadosFiltro as its constructor left it.
                        string _filtro = "";
                        

                        // Rows 0 to count-1 are filled, with the count parsed from column 5.
                        for (int i = 0; i < num; i++)
                        {

                            ComboBox cmb = (ComboBox)lista1.Items[i].SubItems[1].Controle;
                            cmb.SelectedIndex = i + 1;
                            lista1.Items[i].SubItems[1].Text = cmb.Text;

                            cmb = (ComboBox)lista1.Items[i].SubItems[2].Controle;
                            cmb.Text = lvListaInterfaces.SelectedItems[0].SubItems[2].Text;
                            lista1.Items[i].SubItems[2].Text = cmb.Text;

                            // GerarCanais runs after the origin is set, and the channel text is
                            // read from the combo afterwards.
                            this.GerarCanais(cmb, (ComboBox)lista1.Items[i].SubItems[3].Controle, (ComboBox)lista1.Items[i].SubItems[4].Controle, lista1.Items[i].Index);

                            cmb = (ComboBox)lista1.Items[i].SubItems[3].Controle;
                            lista1.Items[i].SubItems[3].Text = cmb.Text;

                            cmb = (ComboBox)lista1.Items[i].SubItems[5].Controle;
                            // Every motion-sensor row is sampled at "10 Hz".
                            cmb.Text = "10 Hz";
                            lista1.Items[i].SubItems[5].Text = cmb.Text;

                            cmb = (ComboBox)lista1.Items[i].SubItems[7].Controle;
                            // The unit column is set to an empty string on both the control and
                            // the sub-item.
                            cmb.Text = "";
                            lista1.Items[i].SubItems[7].Text = cmb.Text;


                            // The tooltip is set to the empty caption as well.
                            Button but_Filtro = (lista1.Items[i].SubItems[6].Controle as Button);
                            if (but_Filtro != null)
                            {
                                but_Filtro.Text = _filtro;
                                toolTip1.SetToolTip(but_Filtro, but_Filtro.Text.Replace(" - ", "\r\n"));
                                lista1.Items[i].SubItems[6].Text = but_Filtro.Text;
                            }
                            // CopyTo runs for every row, whether or not column 6 holds a Button.
                            objDadosFiltro.CopyTo(_Plotagem[i].Filtro);

                        }
                    }

                }
            }
            catch
            {
            }
        }
        #endregion
    }
}

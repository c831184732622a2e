/*
 * Builds and maintains the tab pages that show acquisition chart controls, at most four per page.
 * CriarLayout disposes the old pages' panels, empties the tab control and hands off to the builder
 * for the chosen layout. The builder keeps one acquisition per Grafico value, places each non-null
 * control on a panel in its own page and labels each tab with its chart range. The other public
 * methods dispatch the same way to re-divide panels, count charts and subscribe the form's
 * recording handlers; they read each page's first control as the panel, so they rely on a layout
 * already built by CriarLayout.
 */
using System;
using System.Windows.Forms;
using static SELLENO.Classes_Gerais.UsoGeral;
using SELLENO.Comunicacao.Leitura;
using SELLENO.Formularios.Aquisicao;

namespace SELLENO.Classes_Aquisicao
{
    internal static class LayoutTela
    {
        /// <summary>
        /// Only one layout exists, so every public dispatcher does nothing for any other value, and
        /// TotalGraficos returns 0.
        /// </summary>
        public enum e_Layout
        {
            _4 = 0
        }

        /// <summary>
        /// Writes a progress message through Escrever when one is given, rebuilds the pages, then
        /// writes an empty string once the layout is done.
        /// </summary>
        public static void CriarLayout(TabControl Tabela, Colecao Colecao, e_Layout Layout, DelegateTextoHandler Escrever)
        {
            if (Escrever != null)
            {
                Escrever(Idiomas.Idiomas.RetornaMensagem("criandolayout", typeof(Idiomas.Classe_Aquisicao.Mensagens)));
            }

            for (int a = 0; a < Tabela.TabPages.Count; a++)
            {
                // The check compares the exact runtime type, not assignability, and only looks at
                // the page's first control.
                if ((Tabela.TabPages[a].Controls.Count > 0) && (Tabela.TabPages[a].Controls[0].GetType() == typeof(Panel)))
                {
                    // Clearing the panel's children first detaches the acquisition controls, so
                    // disposing the panel, which in Windows Forms also disposes its children,
                    // leaves them alive for the new layout to reuse.
                    Tabela.TabPages[a].Controls[0].Controls.Clear();
                    var Controle = Tabela.TabPages[a].Controls[0];
                    Tabela.TabPages[a].Controls.Clear();
                    Controle.Dispose();
                    Controle = null;
                }
            }

            // Removes every page, including pages the loop above left untouched.
            Tabela.TabPages.Clear();

            switch (Layout)
            {
                case e_Layout._4:
                    CriarLayout4(Tabela, Colecao);
                    break;
            }

            if (Escrever != null)
            {
                Escrever("");
            }
        }

        /// <summary>
        /// Re-divides each page's panel; this needs pages from CriarLayout, since it casts each
        /// first control to Painel.
        /// </summary>
        public static void AjustarLayout(TabControl Tabela, e_Layout Layout)
        {
            switch (Layout)
            {
                case e_Layout._4:
                    AjustarLayout4(Tabela);
                    break;
            }
        }

        /// <summary>
        /// Sums the acquisition controls over all pages.
        /// </summary>
        public static int TotalGraficos(TabControl Tabela, e_Layout Layout)
        {
            switch (Layout)
            {
                case e_Layout._4:
                    return TotalGraficosLayout4(Tabela);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Vinculando eventos dos controles de aquisição
        /// </summary>
        public static void VincularEventoIniciouGravacao(TabControl Tabela, e_Layout Layout, Formularios.Aquisicao.Aquisicao Formulario)
        {
            switch (Layout)
            {
                case e_Layout._4:
                    VincularEventoIniciouGravacao4(Tabela, Formulario);
                    break;
            }
        }

        public static void VincularEventoParouGravacao(TabControl Tabela, e_Layout Layout, Formularios.Aquisicao.Aquisicao Formulario)
        {
            switch (Layout)
            {
                case e_Layout._4:
                    VincularEventoParouGravacao4(Tabela, Formulario);
                    break;
            }
        }

        private static void CriarLayout4(TabControl Tabela, Colecao Colecao)
        {
            int Contador = 0;
            bool Existe = false;
            var Painel = default(Controles.Painel);

            var ColecaoAcertada = new Colecao();

            // Deduplicates by Grafico, keeping the first acquisition seen: Grafico values 1, 2, 1,
            // 3 give 1, 2, 3 in that order.
            for (int a = 0; a < Colecao.Count; a++)
            {
                Existe = false;
                foreach (Comunicacao.Leitura.Aquisicao Aq in ColecaoAcertada)
                {
                    if (Aq.Grafico == ((Comunicacao.Leitura.Aquisicao)Colecao[a]).Grafico)
                    {
                        Existe = true;
                        break; 
                    }
                }
                if (Existe == false)
                {
                    ColecaoAcertada.Add(Colecao[a]);
                }
            }

            Contador = 0;

            // Contador counts controls on the current page; a new page starts when it reaches 4 or
            // when no page exists yet. Six usable controls give a page of 4 and a page of 2.
            // Acquisitions with a null Controle are skipped and take no slot.
            for (int a = 0; a < ColecaoAcertada.Count; a++)
            {
                var Aquisicao = (Comunicacao.Leitura.Aquisicao)ColecaoAcertada[a];

                if ((Aquisicao.Controle != null))
                {
                    if ((Contador == 4) || (Tabela.TabPages.Count == 0))
                    {
                        var Nova = new TabPage();
                        Nova.UseVisualStyleBackColor = true;
                        Tabela.TabPages.Add(Nova);
                        Tabela.SelectedTab = Nova;

                        Painel = new Controles.Painel();
                        Painel.Dock = DockStyle.Fill;

                        Nova.Controls.Add(Painel);
                        Contador = 0;
                    }

                    // A division is added for the second, third and fourth control, so a page with
                    // n controls receives n-1 new divisions.
                    if ((Contador >= 1) && (Contador <= 3))
                    {
                        Painel.Divisoes.Add(new Controles.Divisoes.Divisao());
                    }

                    Painel.Controls.Add(Aquisicao.Controle);

                    Contador++;
                }
            }

            FinalizarLayout4(Tabela);
        }

        /// <summary>
        /// Tab labels assume every earlier page holds four charts: page index 1 with 2 charts reads
        /// "5 - 6", and a page with none reads "0". Only controls whose exact type is
        /// Controles.Aquisicao.Aquisicao are counted.
        /// </summary>
        private static void FinalizarLayout4(TabControl Tabela)
        {
            for (int a = 0; a < Tabela.TabPages.Count; a++)
            {
                int Contador = 0;//contador de graficos no layout
                // A direct cast, so a first control that is not a Painel throws
                // InvalidCastException.
                var Painel = (Controles.Painel)Tabela.TabPages[a].Controls[0];

                Painel.Refresh();
                Painel.Invalidate();

                for (int b = 0; b < Painel.Controls.Count; b++)
                {
                    if (Painel.Controls[b].GetType() == typeof(Controles.Aquisicao.Aquisicao))
                    {
                        Contador++;
                    }
                }

                if (Contador == 0)
                {
                    Tabela.TabPages[a].Text = "0";
                }
                else
                {
                    Tabela.TabPages[a].Text = Convert.ToString((a * 4) + 1);
                    Tabela.TabPages[a].Text += " - " + Convert.ToString((a * 4) + Contador);
                }

                // Each page is selected and redrawn in turn; selection goes back to the first page
                // after the loop.
                Tabela.SelectedTab = Tabela.TabPages[a];
                Tabela.Refresh();
                Tabela.Invalidate();
            }

            if (Tabela.TabPages.Count > 0)
            {
                Tabela.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Selects each page before calling Dividir on its panel, and skips pages with no controls.
        /// The original selection is restored only when it was a real index, not -1.
        /// </summary>
        private static void AjustarLayout4(TabControl Tabela)
        {
            int a = 0;
            int Inicial = Tabela.SelectedIndex;

            for (a = 0; a < Tabela.TabPages.Count; a++)
            {
                Tabela.SelectedIndex = a;
                if (Tabela.TabPages[a].Controls.Count > 0)
                {
                    var Painel = (Controles.Painel)Tabela.TabPages[a].Controls[0];
                    Painel.Divisoes.Dividir();
                }
            }

            if (Inicial >= 0)
            {
                Tabela.SelectedIndex = Inicial;
            }
        }

        /// <summary>
        /// Unlike AjustarLayout4, this reads Controls[0] without checking, so every page must hold
        /// at least one control.
        /// </summary>
        private static int TotalGraficosLayout4(TabControl Tabela)
        {
            int Retorno = 0;

            for (int a = 0; a < Tabela.TabPages.Count; a++)
            {
                for (int b = 0; b < Tabela.TabPages[a].Controls[0].Controls.Count; b++)
                {
                    if (Tabela.TabPages[a].Controls[0].Controls[b].GetType() == typeof(Controles.Aquisicao.Aquisicao))
                    {
                        Retorno++;
                    }
                }
            }

            return Retorno;
        }

        /// <summary>
        /// Vinculando eventos dos controles de aquisição
        /// </summary>
        private static void VincularEventoIniciouGravacao4(TabControl Tabela, Formularios.Aquisicao.Aquisicao Formulario)
        {
            // Each call adds another subscription, so calling it twice makes the form's handler
            // run twice for each event.
            for (int a = 0; a < Tabela.TabPages.Count; a++)
            {
                for (int b = 0; b < Tabela.TabPages[a].Controls[0].Controls.Count; b++)
                {
                    if (Tabela.TabPages[a].Controls[0].Controls[b].GetType() == typeof(Controles.Aquisicao.Aquisicao))
                    {
                        var Controle = (SELLENO.Controles.Aquisicao.Aquisicao)Tabela.TabPages[a].Controls[0].Controls[b];
                        Controle.IniciouGravacao += Formulario.IniciouGravacao;
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as the start-recording binding, subscribing ParouGravacao; repeated calls
        /// stack handlers too.
        /// </summary>
        private static void VincularEventoParouGravacao4(TabControl Tabela, Formularios.Aquisicao.Aquisicao Formulario)
        {
            for (int a = 0; a < Tabela.TabPages.Count; a++)
            {
                for (int b = 0; b < Tabela.TabPages[a].Controls[0].Controls.Count; b++)
                {
                    if (Tabela.TabPages[a].Controls[0].Controls[b].GetType() == typeof(Controles.Aquisicao.Aquisicao))
                    {
                        var Controle = (SELLENO.Controles.Aquisicao.Aquisicao)Tabela.TabPages[a].Controls[0].Controls[b];
                        Controle.ParouGravacao += Formulario.ParouGravacao;
                    }
                }
            }
        }

        public static void EsconderMostrar()
        {

        }
    }
}

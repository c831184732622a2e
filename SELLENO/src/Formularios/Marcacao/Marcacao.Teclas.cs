using System.Collections;
using System.Windows.Forms;
using SELLENO.Classes_Gerais;

namespace SELLENO.Formularios.Marcacao
{
    partial class Marcacao : Form
    {
        /// <summary>
        /// Eventos e drogas com tecla de atalho (EventosDrogas.xml) oferecidos na tela de marcação.
        /// </summary>
        public class Teclas : CollectionBase
        {
            public DadosTeclas this[int index]
            {
                get { return (DadosTeclas)List[index]; }
            }

            public int Add(DadosTeclas Dados)
            {
                return List.Add(Dados);
            }

            /// <summary>
            /// Um evento ou droga. A droga fica no formato interno de EventosDrogas.xml (partes
            /// separadas por "-") e é mostrada como UsoGeral.ProcessarTextoDroga a escreve.
            /// </summary>
            public class DadosTeclas
            {
                private string _Tecla;
                private string _TextoReal;
                private string _EventoDroga;

                public DadosTeclas(string Tecla, string EventoDroga, bool Droga)
                {
                    _Tecla = Tecla;
                    _TextoReal = EventoDroga;
                    _EventoDroga = Droga ? UsoGeral.ProcessarTextoDroga(EventoDroga) : EventoDroga;
                }

                /// <summary>
                /// Tecla de atalho (ex.: "F2"), vazia quando não há
                /// </summary>
                public string Tecla
                {
                    get { return _Tecla; }
                }

                /// <summary>
                /// Texto mostrado na tela de marcação
                /// </summary>
                public string EventoDroga
                {
                    get { return _EventoDroga; }
                }

                /// <summary>
                /// Texto gravado na marcação, como está em EventosDrogas.xml
                /// </summary>
                public string TextoReal
                {
                    get { return _TextoReal; }
                }
            }
        }
    }
}

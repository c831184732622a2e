using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

using SELLENO.Idiomas;
using SELLENO.XML;

using XNAPlot;
using USB;

namespace SELLENO.Classes_Gerais
{
    internal static class UsoGeral
    {
        #region << Sub Rotinas >>

        public delegate void DelegateTextoHandler(String Texto);

        public delegate void DelegateGeralHandler();

        public delegate void d_IntHandler(Int32 Valor);

        #endregion

        #region << Variáveis Gerais >>
        
        //Estrutura do registro
        //->SELLENO
        //  ->Registros
        //      ->[ExemplodePasta] -> nome de uma pasta para um experimento
        //          ->DataTemp -> Arquivos de temporarios
        public const String c_DataTemp = "DataTemp";
        //          ->Marker -> marcações temporárias
        public const String c_Marker = "Marker";
        //          ->Informações Gerais-> gráficos, legendas e outros dados que devem ser recuperados posteriormente
        public const String c_InformacoesGerais = "Informations";
        //      ->Manipulacao -> Pasta especial para informações da coleta de dados
        private const String c_ManipulacaoArquivo = "Manipulacao";

        /// <summary>
        /// Demomínio para quantidades máxima de calculos
        /// </summary>
        public const Int32 c_QNDCalculos = 7;//Estou considerando Zero

        /// <summary>
        /// Nomes dos arquivos temporarios
        /// </summary>
        public const String c_NomeArquivoCanal = "Channel";

        public const String c_NomeArquivoInformacoesGerais = "TChannel";

        public const Int32 c_TotalCanais = 8;
        #endregion

        #region << Métodos >>

        /// <summary>
        /// Método responsavel por retornar a pasta onde estão as configurações selleno, e 
        /// caso não exista cria a pasta para o mesmo
        /// </summary>
        /// <returns>A pasta do selleno</returns>
        public static String RetornarPastaConfiguracoes()
        {
            String Pasta = RetornarPastaSELLENO();
            if (!Directory.Exists(Pasta + "Configuracoes"))
            {
                Directory.CreateDirectory(Pasta + "Configuracoes");
            }
            Pasta += "Configuracoes\\";
            return Pasta;
        }

        /// <summary>
        /// Método responsavel por retornar a pasta onde está o SELLENO, dentro de DRAMEVAN
        /// projetos e caso não exista cria a pasta para o mesmo
        /// </summary>
        /// <returns>A pasta do selleno</returns>
        public static String RetornarPastaSELLENO()
        {
            String Pasta = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Substring throws if the path is empty.
            if (Pasta.Substring(Pasta.Length - 1, 1) != "\\")
            {
                Pasta += "\\";
            }
            if (!Directory.Exists(Pasta + "DRAMEVAN Projetos"))
            {
                Directory.CreateDirectory(Pasta + "DRAMEVAN Projetos");
            }
            Pasta += "DRAMEVAN Projetos\\";
            if (!Directory.Exists(Pasta + "SELLENO"))
            {
                Directory.CreateDirectory(Pasta + "SELLENO");
            }
            Pasta += "SELLENO\\";
            return Pasta;
        }

        /// <summary>
        /// Método responsavel por retornar a pasta onde estão os profiles de paciente
        /// do selleno, e caso não exista cria a pasta para o mesmo
        /// </summary>
        /// <returns>A pasta de armazenamento dos profiles</returns>
        public static String RetornarPastaProfiles()
        {
            String Pasta = RetornarPastaSELLENO();
            if (!Directory.Exists(Pasta + "Profiles"))
            {
                Directory.CreateDirectory(Pasta + "Profiles");
            }
            Pasta += "Profiles\\";
            return Pasta;
        }

        public static String RetornarPastaSeguranca()
        {
            // The separator is added after the folder exists, so the returned path always ends in
            // a backslash.
            String Pasta = RetornarPastaSELLENO() + "Seguranca";
            if (!Directory.Exists(Pasta))
            {
                Directory.CreateDirectory(Pasta);
            }
            if (!Pasta.EndsWith("\\"))
            {
                Pasta += "\\";
            }
            return Pasta;
        }

        public static String RetornarPastaSelecao()
        {
            String Pasta = RetornarPastaSELLENO() + "Seleção";
            if (!Directory.Exists(Pasta))
            {
                Directory.CreateDirectory(Pasta);
            }
            if (!Pasta.EndsWith("\\"))
            {
                Pasta += "\\";
            }
            return Pasta;
        }

        public static void ResetarPastaSeguranca()
        {
            // Deletes the folder and everything in it, then calls the getter again only to create
            // the folder anew, empty. The first call to RetornarPastaSeguranca makes sure the
            // folder exists, so the Delete has something to remove.
            Directory.Delete(RetornarPastaSeguranca(), true);
            RetornarPastaSeguranca();
        }

        /// <summary>
        /// Retorna o texto do nome da droga que o investigador entrou, com os hifens devidamente
        /// substituídos por espaços em branco
        /// </summary>
        /// <param name="Texto">Texto principal a ser processado</param>
        /// <returns>O texto com os hifens devidamente substituídos por espaços em branco</returns>
        public static String ProcessarTextoDroga(String Texto)
        {
            String Retorno = "";
            String[] Pedacos = Texto.Split(new Char[] { '-' });
            // Only text that splits into exactly four pieces is reworked; any other count,
            // including text with no hyphen, comes back unchanged.
            if (Pedacos.Length == 4)
            {
                for (Int32 i = 0; i < Pedacos.Length; i++)
                {
                    //Coloca espaço depois da função
                    if (i > 0 && i < Pedacos.Length - 1)
                    {
                        Retorno += " ";
                    }
                    Retorno += Pedacos[i];
                }
            }
            else
            {
                Retorno = Texto;
            }
            return Retorno;
        }

        /// <summary>
        /// Retorna a pasta no start up do programa
        /// </summary>
        /// <returns>A pasta no start up do programa</returns>
        public static String PastaStartUp()
        {
            String Retorno = Application.StartupPath;
            if (Retorno.Substring(Retorno.Length - 1, 1) != "\\")
            {
                Retorno += "\\";
            }
            return Retorno;
        }

        /// <summary>
        /// Retorna a pasta onde estão os registros temporários
        /// </summary>
        /// <returns>A pasta onde estão os registros temporários</returns>
        public static String PastarRegistros()
        {
            String Pasta = RetornarPastaSELLENO() + "Registros\\";
            if (!Directory.Exists(Pasta))
            {
                Directory.CreateDirectory(Pasta);
            }
            return Pasta;
        }

        /// <summary>
        /// Retorna o arquivo da conf. do equipamento
        /// </summary>
        /// <returns>O arquivo da configuração do equipamento</returns>
        public static String ArquivoDadosDoEquipamento(Boolean Experimento)
        {
            // False selects the Manipulacao folder and true selects the experiment folder directly
            // under Registros. The same rule holds for all the Pasta... and Limpar... methods that
            // take Experimento.
            if (!Experimento)
            {
                return PastarRegistros() + c_ManipulacaoArquivo + @"\" + "DadosComunicacao.txt";
            }
            else
            {
                return PastarRegistros() + "DadosComunicacao.txt";
            }
        }

        /// <summary>
        /// Limpa o arquivo de dados do equipamento
        /// </summary>
        public static void LimparArquivoDadosDoEquipamento(Boolean Experimento)
        {
            String Caminho = ArquivoDadosDoEquipamento(Experimento);
            if (File.Exists(Caminho))
            {
                File.Delete(Caminho);
            }
        }

        /// <summary>
        /// Apaga os arquivos temporarios de aquisição e estimulação caso não tenham sido gravados
        /// os dados do paciente
        /// </summary>
        public static void LimparArquivosTemporarios(Boolean Experimento)
        {
            // Each step reads its own folder, so a missing folder stops the later steps from
            // running.
            LimparArquivosGravacaoTemporarios(Experimento);
            LimparArquivosMarcacoesTemporarios(Experimento);
            LimparArquivosInformacoesGerais(Experimento);
            LimparArquivoDadosDoEquipamento(Experimento);
        }

        /// <summary>
        /// retorna a pasta de gravação temporária
        /// </summary>
        /// <returns>A pasta de gravação temporária</returns>
        public static String PastaTemporariaGravacaoCanais(Boolean Experimento)
        {
            if (!Experimento)
            {
                return PastarRegistros() + c_ManipulacaoArquivo + "\\" + c_DataTemp;
            }
            else
            {
                return PastarRegistros() + c_DataTemp;
            }
        }

        /// <summary>
        /// Apaga os arquivos temporariamente gravados
        /// </summary>
        public static void LimparArquivosGravacaoTemporarios(Boolean Experimento)
        {
            String Pasta = PastaTemporariaGravacaoCanais(Experimento);
            // GetFiles throws when the folder is missing; only the deletion of each single file is
            // protected. A file that cannot be deleted, for example because it is still open, is
            // skipped and stays.
            String[] Arquivos = Directory.GetFiles(Pasta);
            for (int i = 0; i < Arquivos.Length; i++)
            {
                try
                {
                    File.Delete(Arquivos[i]);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// retorna a pasta de gravação temporária
        /// </summary>
        /// <returns>A pasta de gravação temporária</returns>
        public static String PastaTemporariaGravacaoMarcacoes(Boolean Experimento)
        {
            if (!Experimento)
            {
                return PastarRegistros() + c_ManipulacaoArquivo + "\\" + c_Marker;
            }
            else
            {
                return PastarRegistros() + c_Marker;
            }            
        }

        /// <summary>
        /// Apaga os arquivos temporarios das marcacoes
        /// </summary>
        public static void LimparArquivosMarcacoesTemporarios(Boolean Experimento)
        {
            String Pasta = PastaTemporariaGravacaoMarcacoes(Experimento);
            String[] Arquivos = Directory.GetFiles(Pasta);
            for (int i = 0; i < Arquivos.Length; i++)
            {
                try
                {
                    File.Delete(Arquivos[i]);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// retorna a pasta de dados das informacoes gerais
        /// </summary>
        /// <returns>A pasta informações gerais</returns>
        public static String PastaTemporariaGravacaoInformacoesGerais(Boolean Experimento)
        {
            if (!Experimento)
            {
                return PastarRegistros() + c_ManipulacaoArquivo + "\\" + c_InformacoesGerais;
            }
            else
            {
                return PastarRegistros() + c_InformacoesGerais;
            }
        }

        /// <summary>
        /// Apaga os arquivos temporarios das informacoes gerais
        /// </summary>
        public static void LimparArquivosInformacoesGerais(Boolean Experimento)
        {
            String Pasta = PastaTemporariaGravacaoInformacoesGerais(Experimento);
            String[] Arquivos = Directory.GetFiles(Pasta);
            for (int i = 0; i < Arquivos.Length; i++)
            {
                try
                {
                    File.Delete(Arquivos[i]);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Zero-length channel files are deleted as a side effect, so calling this also clears
        /// empty recordings from the experiment data folder. It only looks at the experiment
        /// folder, never Manipulacao.
        /// </summary>
        public static Boolean VerificarExisteDadosGravados()
        {
            // GetFiles throws if the folder is missing, so VerificarPastas should have run before
            // this.
            String[] Arquivos = Directory.GetFiles(PastaTemporariaGravacaoCanais(true));         
            Boolean Existe = false;
            for (int i = 0; i < Arquivos.Length; i++ )
            {
                FileInfo Arquivo = new FileInfo(Arquivos[i]);
                if (Arquivo.Length > 0)
                {
                    Existe = true;
                }
                else
                {
                    Arquivo.Delete();
                }
            }
            return Existe;
        }

        /// <summary>
        /// Método responsavel por verificar as pasta para arquivos temporários do SELLENO
        /// </summary>
        public static void VerificarPastas()
        {
            // PastarRegistros already ends in a backslash; the check keeps VerificandoPastas safe
            // if that changes, since VerificandoPastas appends names directly.
            String Pasta = PastarRegistros();
            if (Pasta.Substring(Pasta.Length - 1, 1) != "\\")
            {
                Pasta += "\\";
            }
            // The same three subfolders are created under Registros, under Registros\Manipulacao
            // and under the selection folder. The Experimento flag in the other methods chooses
            // between the first two.
            VerificandoPastas(Pasta);
            if (!Directory.Exists(Pasta + c_ManipulacaoArquivo))
            {
                Directory.CreateDirectory(Pasta + c_ManipulacaoArquivo);
            }
            VerificandoPastas(Pasta + c_ManipulacaoArquivo + @"\");
            VerificandoPastas(UsoGeral.RetornarPastaSelecao());
        }

        /// <summary>
        /// método responsavel por preencher a pasta passada do programa
        /// </summary>
        /// <param name="Path">O caminho da pasta</param>
        private static void VerificandoPastas(String Path)
        {
            if (!Directory.Exists(Path + c_DataTemp))
            {
                Directory.CreateDirectory(Path + c_DataTemp);
            }
            if (!Directory.Exists(Path + c_Marker))
            {
                Directory.CreateDirectory(Path + c_Marker);
            }
            if (!Directory.Exists(Path + c_InformacoesGerais))
            {
                Directory.CreateDirectory(Path + c_InformacoesGerais);
            }
        }

        /// <summary>
        /// Adiciona um elemento em um array de inteiros (no próximo índice)
        /// </summary>
        /// <param name="ArrayInteger">O array de inteiros</param>
        /// <param name="Integer">O valor a ser incluido como elemento</param>
        public static void AdicionarNoArray(ref Int32[] ArrayInteger, Int32 Integer)
        {
            // The array is reallocated on every call, so adding n items copies about n²/2
            // elements. An empty array gets the value as its only element, and in that case
            // nothing is copied.
            Int32[] tempInt = new Int32[ArrayInteger.Length + 1];
            if (tempInt.Length > 1)
            {
                ArrayInteger.CopyTo(tempInt, 0);
            }
            tempInt[tempInt.Length - 1] = Integer;
            ArrayInteger = tempInt;
        }

        /// <summary>
        /// Método responsavel por carregar as drogas para os picotes a partir das configurações
        /// </summary>
        /// <returns>Uma classe com os picotes existentes</returns>
        public static SELLENO.Formularios.Marcacao.Marcacao.Teclas CarregarDrogas()
        {
            SELLENO.Formularios.Marcacao.Marcacao.Teclas Drogas = new SELLENO.Formularios.Marcacao.Marcacao.Teclas();
            EventosDrogas arq = new EventosDrogas(RetornarPastaConfiguracoes());
            arq.AbrirTabela();
            arq.Carregar();
            while (!arq.EOF())
            {
                Drogas.Add(new SELLENO.Formularios.Marcacao.Marcacao.Teclas.DadosTeclas(arq.Tecla, arq.EventoDroga, arq.Droga));
                arq.ProximoRegistro();
            }
            arq.Fechar();
            arq.Dispose();
            arq = null;
            return Drogas;
        }

        /// <summary>
        /// Retorna o tempo formatado a partir da classe Tempo
        /// </summary>
        /// <param name="Tempo">Classe do tempo</param>
        /// <returns>O tempo formatado (00:00:00:000)</returns>
        public static String FormatarTempo(UInt64 Tempo)
        {
            return FormatarTempo(Tempo, true);
        }

        /// <summary>
        /// Retorna o tempo formatado a partir da classe Tempo
        /// </summary>
        /// <param name="Tempo">Classe do tempo</param>
        /// <returns>O tempo formatado (00:00:00:000)</returns>
        public static String FormatarTempo(UInt64 Tempo, Boolean CasaMiliSegundos)
        {
            StringBuilder Minutos = new StringBuilder();
            Int32 Hora, Min, Seg, Ms;
            // Tempo is in milliseconds. Hours are not wrapped at 24, so the "00" format grows to
            // three digits past 99 hours. Example: 3723004 ms gives 1 h, remainder 123004, which
            // gives 2 min, remainder 3004, which gives 3 s 4 ms, so "01:02:03:004".
            Double Conver = (Double)Tempo / (Double)3600000;
            Hora = (Int32)Math.Floor(Conver);
            UInt64 ResoParcial = (UInt64)(Tempo % 3600000);

            Minutos.Append(Hora.ToString("00"));
            Minutos.Append(":");

            Conver = (Double)ResoParcial / (Double)60000;
            Min = (Int32)Math.Floor(Conver);
            ResoParcial %= 60000;

            Minutos.Append(Min.ToString("00"));
            Minutos.Append(":");

            Conver = (Double)ResoParcial / (Double)1000;
            Seg = (Int32)Math.Floor(Conver);
            // ResoParcial is already below 60000 here, so the cast to Int32 cannot overflow.
            Ms = (Int32)ResoParcial % 1000;

            Minutos.Append(Seg.ToString("00"));

            // Without milliseconds the same value gives "01:02:03". The milliseconds are dropped,
            // not rounded.
            if (CasaMiliSegundos)
            {
                Minutos.Append(":");
                Minutos.Append(Ms.ToString("000"));
            }
            return Minutos.ToString();
        }

        /// <summary>
        /// Gera um numero aleatório entre 0 e 1
        /// </summary>
        public static Double NumeroAleatorio()
        {
            // A new Random is seeded from the clock each time, so calls that follow each other
            // quickly can return the same value. The result lies in [0, 1).
            Random Random = new Random();
            Double Valor = Random.NextDouble();
            Random = null;
            return Valor;
        }

        /// <summary>
        /// Retorna o nome do tracado
        /// </summary>
        /// <param name="Tipo">porta do eixo</param>
        /// <returns>Retorna a string do tracado</returns>
        public static String RetornarNomeTracado(DrawType Tipo)
        {
            switch (Tipo)
            {
                case DrawType.Dots:
                    return Idiomas.Idiomas.RetornaMensagem("ponto", typeof(SELLENO.Idiomas.Controles.Aquisicao.mensagens));
                default:
                    return Idiomas.Idiomas.RetornaMensagem("linha", typeof(SELLENO.Idiomas.Controles.Aquisicao.mensagens));
            }
        }

        /// <summary>
        /// Retorna o enum do tracado a partir do nome
        /// </summary>
        /// <param name="Nome">Nome do tracado</param>
        /// <returns>O enum do tracado</returns>
        public static DrawType RetornarTracado(String Nome)
        {
            // The comparison uses the text in the current language, so a name saved under another
            // language falls back to Linear. The same holds for the other Retornar... lookups that
            // take localized text.
            if (Nome == Idiomas.Idiomas.RetornaMensagem("ponto", typeof(SELLENO.Idiomas.Controles.Aquisicao.mensagens)))
            {
                return DrawType.Dots;
            }
            else
            {
                return DrawType.Linear;
            }
        }

        /// <summary>
        /// Retorna o nome da escala
        /// </summary>
        /// <param name="Tipo">Escala utilizada</param>
        /// <returns>Retorna o nome da escala</returns>
        public static String RetornarNomeFormato(Scale Escala)
        {
            switch (Escala)
            {
                case Scale.MillSeconds:
                    return Idiomas.Idiomas.RetornaMensagem("ms", typeof(SELLENO.Idiomas.Controles.Aquisicao.mensagens));
                case Scale.Minutes:
                    return Idiomas.Idiomas.RetornaMensagem("minuto", typeof(SELLENO.Idiomas.Controles.Aquisicao.mensagens));
                case Scale.Seconds:
                    return Idiomas.Idiomas.RetornaMensagem("segundo", typeof(SELLENO.Idiomas.Controles.Aquisicao.mensagens));
                default:
                    // Any value not listed maps to the name of hours, matching the fallback in
                    // RetornarFormato.
                    return Idiomas.Idiomas.RetornaMensagem("hora", typeof(SELLENO.Idiomas.Controles.Aquisicao.mensagens));
            }
        }

        /// <summary>
        /// Retorna a escala a partir do nome
        /// </summary>
        /// <param name="Nome">Nome da escala</param>
        /// <returns>A escala</returns>
        public static Scale RetornarFormato(String Texto)
        {
            if (Texto == Idiomas.Idiomas.RetornaMensagem("ms", typeof(SELLENO.Idiomas.Controles.Aquisicao.mensagens)))
            {
                return Scale.MillSeconds;
            }
            if (Texto == Idiomas.Idiomas.RetornaMensagem("minuto", typeof(SELLENO.Idiomas.Controles.Aquisicao.mensagens)))
            {
                return Scale.Minutes;
            }
            if (Texto == Idiomas.Idiomas.RetornaMensagem("segundo", typeof(SELLENO.Idiomas.Controles.Aquisicao.mensagens)))
            {
                return Scale.Seconds;
            }
            // Any text that is not recognized, including the localized name of hours, gives Hours.
            return Scale.Hours;
        }

        /// <summary>
        /// Retorna o número do canal correspondente a tecla
        /// </summary>
        /// <param name="Tecla">A tecla pressionada</param>
        /// <returns>O número do canal correspondente a tecla</returns>
        public static Int32 RetornarNumeroCanalDaTecla(Keys Tecla)
        {
            switch (Tecla)
            {
                case Keys.D1:
                    return 1;
                case Keys.D2:
                    return 2;
                case Keys.D3:
                    return 3;
                case Keys.D4:
                    return 4;
                case Keys.D5:
                    return 5;
                case Keys.D6:
                    return 6;
                case Keys.D7:
                    return 7;
                case Keys.D8:
                    return 8;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Retorna somente o número a partir do texto
        /// </summary>
        /// <param name="Numero">O número a ser extraído</param>
        /// <param name="SomenteInteiro">Se é para extrair números inteiros</param>
        /// <returns>O número</returns>
        public static Single RetornarSomenteNumero(String Numero, Boolean SomenteInteiro)
        {
            String NovoNum = "";
            String Valor = "0";
            // Only digits are kept, plus "," and "." when SomenteInteiro is false. The leading "0"
            // means that text with no digits gives 0. Example: "ab12" gives "012", which parses as
            // 12.
            for (int i = 0; i < Numero.Length; i++)
            {
                NovoNum = Numero.Substring(i, 1);
                if (NovoNum == "0" || NovoNum == "1" || NovoNum == "2" || NovoNum == "3" ||
                    NovoNum == "4" || NovoNum == "5" || NovoNum == "6" || NovoNum == "7" ||
                    NovoNum == "8" || NovoNum == "9" || 
                    (!SomenteInteiro && (NovoNum == "," || NovoNum == ".")))
                {
                    Valor += NovoNum;
                }
            }
            // The parse follows the current culture, so whether "," or "." counts as the decimal
            // point depends on the system settings. Several separators make Parse throw.
            return Single.Parse(Valor);
        }

        /// <summary>
        /// Retorna o nome do modo de impressão a partir do enum
        /// </summary>
        /// <param name="Esquema">Enum do esquema de impressão</param>
        /// <returns>O nome do modo de impressão</returns>
        public static String RetornarModoPlotagem(DrawScheme Esquema)
        {
            switch (Esquema)
            {
                case DrawScheme.LineLastPoint:
                    return Idiomas.Idiomas.RetornaMensagem("modoplotagem1", typeof(SELLENO.Idiomas.Controles.Aquisicao.mensagens));
                case DrawScheme.CompleteLine:
                    return Idiomas.Idiomas.RetornaMensagem("modoplotagem2", typeof(SELLENO.Idiomas.Controles.Aquisicao.mensagens));
                default:
                    return Idiomas.Idiomas.RetornaMensagem("modoplotagem3", typeof(SELLENO.Idiomas.Controles.Aquisicao.mensagens));
            }
        }
                    
        /// <summary>
        /// Retorna o nome da variável referente ao modo de plotagem
        /// </summary>
        /// <param name="Esquema">O enum do esquema</param>
        /// <returns>O nome da variável</returns>
        public static String RetornarNomeVariavelModoPlotagem(DrawScheme Esquema)
        {
            // These keys are the language-neutral form for storage; RetornarModoPlotagemVariavel
            // reverses them.
            switch (Esquema)
            {
                case DrawScheme.LineLastPoint:
                    return "modoplotagem1";
                case DrawScheme.CompleteLine:
                    return "modoplotagem2";
                default:
                    return "modoplotagem3";
            }
        }

        /// <summary>
        /// Retorna o modo de plotagem baseado no nome do tipo passado
        /// </summary>
        /// <param name="Modo">As opções de impressão</param>
        /// <returns>O modo de impressão</returns>
        public static DrawScheme RetornarModoPlotagem(String Modo)
        {
            if (Idiomas.Idiomas.RetornaMensagem("modoplotagem1", typeof(SELLENO.Idiomas.Controles.Aquisicao.mensagens)) == Modo)
            {
                return DrawScheme.LineLastPoint;
            }
            if (Idiomas.Idiomas.RetornaMensagem("modoplotagem2", typeof(SELLENO.Idiomas.Controles.Aquisicao.mensagens)) == Modo)
            {
                return DrawScheme.CompleteLine;
            }
            // Anything not recognized maps to FocusSignal, mirroring the default branch of
            // RetornarModoPlotagem.
            return DrawScheme.FocusSignal;
        }

        /// <summary>
        /// Retorna o modo de plotagem passado a partir da variavel
        /// </summary>
        /// <param name="Variavel">O valor da variavel a ser comparada</param>
        /// <returns>O último modo de plotagem</returns>
        public static DrawScheme RetornarModoPlotagemVariavel(String Variavel)
        {
            if ("modoplotagem1" == Variavel)
            {
                return DrawScheme.LineLastPoint;
            }
            if ("modoplotagem2" == Variavel)
            {
                return DrawScheme.CompleteLine;
            }
            return DrawScheme.FocusSignal;
        }


        /// <summary>
        /// Retorna a varivel correspondentes ao cálculo
        /// </summary>
        /// <param name="Calculo"> A variável que representa o texto do calculo</param>
        /// <returns> A variável correspondente ao calculo </returns>
        public static String RetornarVariavelCalculo(String Calculo)
        {
            // Checks the keys "calculo1" through "calculo7"; "calculo8" and "calculo9" are checked
            // separately after the loop. Text that matches none of them comes back unchanged.
            for (Int32 i = 1; i <= c_QNDCalculos; i++)
            {
                if (Calculo == Idiomas.Idiomas.RetornaMensagem("calculo" + i.ToString(), typeof(SELLENO.Idiomas.Configuracoes.Mensagens)))
                {
                    return "calculo" + i.ToString();
                }
            }
            //Para os outros (na hora de gravar)
            if (Calculo == Idiomas.Idiomas.RetornaMensagem("calculo8", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)))
            {
                return "calculo8";
            }
            if (Calculo == Idiomas.Idiomas.RetornaMensagem("calculo9", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)))
            {
                return "calculo9";
            }
            return Calculo;
        }

        /// <summary>
        /// método responsável por retornar os filtros 
        /// </summary>
        /// <returns>Os filtos</returns>
        internal static USBInterface.s_Filtro[] FiltroUSB()
        {
            // All four entries share one VID. The first three also share a PID and are told apart
            // only by the product text.
            USBInterface.s_Filtro[] Filtros = new USBInterface.s_Filtro[4];

            Filtros[0] = new USBInterface.s_Filtro();
            Filtros[0].PID = "0022";
            Filtros[0].VID = "0461";
            Filtros[0].Fabricante = "dramevan projetos";
            Filtros[0].Produto = "amplificador";

            Filtros[1] = new USBInterface.s_Filtro();
            Filtros[1].PID = "0022";
            Filtros[1].VID = "0461";
            Filtros[1].Fabricante = "dramevan projetos";
            Filtros[1].Produto = "goniometro";

            Filtros[2] = new USBInterface.s_Filtro();
            Filtros[2].PID = "0022";
            Filtros[2].VID = "0461";
            Filtros[2].Fabricante = "dramevan projetos";
            Filtros[2].Produto = "espirometro";

            Filtros[3] = new USBInterface.s_Filtro();
            Filtros[3].PID = "0005";
            Filtros[3].VID = "0461";
            Filtros[3].Fabricante = "dramevan projetos";
            Filtros[3].Produto = "medidor gas";
            return Filtros;
        }

        /// <summary>
        /// Converte o tempo em Milissegundos para o formato equivalente a escala passada
        /// </summary>
        /// <param name="Escala">A escala de conversão para o campo tempo</param>
        /// <param name="Tempo">O tempo que será convertido (em Milissegundos)</param>
        /// <returns>O tempo equivalente para a escala</returns>
        public static Single ConversaoTempoParaEscala(Scale Escala, Single Tempo)
        {
            // Tempo is in milliseconds; MillSeconds and any other scale return it unchanged.
            // Example: 90000 ms gives 90 s, 1.5 min or 0.025 h.
            switch (Escala)
            {
                //Milissegundos para segundos
                case Scale.Seconds:
                    Tempo /= 1000;
                    break;
                //Milissegundos para minutos
                case Scale.Minutes:
                    Tempo /= 1000;
                    Tempo /= 60;
                    break;
                //Milissegundo para horas
                case Scale.Hours:
                    Tempo /= 1000;
                    Tempo /= 60;
                    Tempo /= 60;
                    break;
            }
            return Tempo;
        }

        /// <summary>
        /// Converte o tempo passado a partir da escala (para milissegundos)
        /// </summary>
        /// <param name="Escala">A escala que será utilizada como base do tempo</param>
        /// <param name="Tempo">O tempo que será utilizado como base</param>
        /// <returns>O tempo em milissegundos</returns>
        public static Single ConversaoEscalaParaTempo(Scale Escala, Single Tempo)
        {
            // This is the inverse of ConversaoTempoParaEscala. Single precision can shift the last
            // digit after a round trip.
            switch (Escala)
            {
                //Segundo para milissegundo
                case Scale.Seconds:
                    return Tempo * 1000;
                //Minuto para milissegundo
                case Scale.Minutes:
                    return Tempo * 60  * 1000;
                //Hora para milissegundo
                case Scale.Hours:
                    return Tempo * 60 * 60 * 1000;
                default:
                    return Tempo;
            }
        }

        public static Boolean VerificarSeECalculo(String Texto)
        {
            // This loop checks the keys "calculo1" through "calculo7", as RetornarVariavelCalculo.
            for (int i = 1; i <= c_QNDCalculos; i++)
            {
                if (Texto == Idiomas.Idiomas.RetornaMensagem("calculo" + i.ToString(), typeof(SELLENO.Idiomas.Configuracoes.Mensagens)))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Método responsável por confirmar se tem uma extensao no arquivo
        /// </summary>
        /// <param name="Arquivo">O nome do arquivo</param>
        /// <param name="Extensoes">As extensões que serão analisadas</param>
        /// <returns>Se tiver extensão no arquivo ou não</returns>
        public static Boolean ExisteExtensao(String Arquivo, String[] Extensoes)
        {
            // Empty parts are removed, so a name with no dot, or only a leading dot as in ".cfg",
            // has fewer than two parts and counts as having no extension.
            String[] Extensao = Arquivo.Split(new String[] { "." }, StringSplitOptions.RemoveEmptyEntries);
            String Comparar = "";
            if (Extensoes != null && Extensoes.Length > 0 && Extensao.Length > 1)
            {
                Comparar = Extensao[Extensao.Length - 1].ToLower();
                for (int i = 0; i < Extensoes.Length; ++i)
                {
                    if (Extensoes[i].ToLower() == Comparar)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// método responsável por compactar os arquivos em um destino
        /// </summary>
        /// <param name="Caminho">O caminho de origem dos arquivos</param>
        /// <param name="Destino">O local onde será salvo o arquivo compactado</param>
        public static Boolean Compactar(String Caminho, String Destino, params String[] Extensoes)
        {
            try
            {
                // Only files directly in Caminho are zipped, with no subfolders. Each entry keeps
                // only the file name, so Descompactar puts them back flat into the destination
                // folder.
                String[] Arquivos = Directory.GetFiles(Caminho);
                using (ZipOutputStream novoarquivo = new ZipOutputStream(File.Create(Destino)))
                {
                    // 9 is the highest compression level.
                    novoarquivo.SetLevel(0x9);
                    byte[] buffer = new byte[0x1000];
                    foreach (string filename in Arquivos)
                    {
                        // No extensions, or an empty list, means every file in the folder is
                        // included. Otherwise the last dot-separated part of the name is compared
                        // without regard to case.
                        if (Extensoes == null || Extensoes.Length <= 0 || ExisteExtensao(filename, Extensoes))
                        {
                            ZipEntry entry = new ZipEntry(Path.GetFileName(filename));
                            entry.DateTime = DateTime.Now;
                            novoarquivo.PutNextEntry(entry);

                            using (FileStream currentfile = File.OpenRead(filename))
                            {
                                int sourceBytes;
                                // The last read returns 0 and writes zero bytes, which ends the
                                // loop. An empty source file still becomes an empty entry.
                                do
                                {
                                    sourceBytes = currentfile.Read(buffer, 0, buffer.Length);
                                    novoarquivo.Write(buffer, 0, sourceBytes);
                                } while (sourceBytes > 0);
                            }
                        }
                    }
                    novoarquivo.Finish();
                    novoarquivo.Close();
                }
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show(Idiomas.Idiomas.RetornaMensagem("errosalvarprofile", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)),
                    Idiomas.Idiomas.RetornaMensagem("tituloprofile", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        /// <summary>
        /// Método responsável por decompactar os arquivos para o diretório instalado
        /// </summary>
        /// <param name="Origem"> O caminho do arquivo compactado </param>
        public static Boolean Descompactar(String Origem, String PastaDestino)
        {
            Boolean Retorno = false;
            ZipFile arquivo = null;
            try
            {
                FileStream fs = File.OpenRead(Origem);
                arquivo = new ZipFile(fs);
                // Directory entries are not created on their own; folders appear only as the
                // parents of files.
                foreach (ZipEntry zipEntry in arquivo)
                {
                    if (zipEntry.IsFile)
                    {
                        String entryFileName = zipEntry.Name;

                        String fullZipToPath = Path.Combine(PastaDestino, entryFileName);
                        // Entries whose resolved path falls outside PastaDestino are skipped
                        // silently, so the result can still be true when some files were not
                        // written.
                        if (!CaminhoDentroDaPasta(PastaDestino, fullZipToPath))
                        {
                            continue;
                        }

                        byte[] buffer = new byte[4096]; //4K is optimum 
                        Stream zipStream = arquivo.GetInputStream(zipEntry);

                        string directoryName = Path.GetDirectoryName(fullZipToPath);

                        // Entry names may contain subfolders, and these are created before the
                        // file is written. An existing file with the same name is overwritten.
                        if (directoryName.Length > 0)
                            Directory.CreateDirectory(directoryName);

                        using (FileStream streamWriter = System.IO.File.Create(fullZipToPath))
                        {
                            StreamUtils.Copy(zipStream, streamWriter, buffer);
                        }

                    }
                }
                Retorno = true;
            }
            catch (Exception)
            {
                MessageBox.Show(Idiomas.Idiomas.RetornaMensagem("errocarregarprofile", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)),
                    Idiomas.Idiomas.RetornaMensagem("tituloprofile", typeof(SELLENO.Idiomas.Configuracoes.Mensagens)), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Retorno = false;
            }
            finally
            {
                // The ZipFile is closed even after a failure. IsStreamOwner makes the close
                // release the FileStream it was built on.
                if (arquivo != null)
                {
                    arquivo.IsStreamOwner = true; // Makes close also shut the underlying stream
                    arquivo.Close(); // Ensure we release resources
                }
            }
            return Retorno;
        }

        /// <summary>
        /// Verifica se o caminho fica dentro da pasta informada
        /// </summary>
        private static Boolean CaminhoDentroDaPasta(String Pasta, String Caminho)
        {
            String Base = Path.GetFullPath(String.IsNullOrEmpty(Pasta) ? "." : Pasta);
            if (!Base.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                Base += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(Caminho).StartsWith(Base, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Retorna uma array de inteiros com os valores mais e menos significativos
        /// do valor passado para int16 (ushort)
        /// </summary>
        /// <param name="Valor">O valor a ser passado</param>
        /// <returns>Os bytes de menos e mais significativos completados</returns>
        public static Byte[] RetornarMaisEMenosSignificativo(Single Valor)
        {
            // Splits the integer part into high and low bytes. Example: 1000 gives { 3, 232 },
            // because 3 * 256 + 232 = 1000. The fraction is truncated. Values of 65536 or more, or
            // below zero, do not fit in the two bytes.
            return new byte[2]{ (byte)((Int32)Valor / 0x100), (byte)((Int32)Valor % 0x100)};
        }

        /// <summary>
        /// Retorna os mais e menos significativos do deslocamento
        /// </summary>
        public static Byte[] RetornarMaisMenosSignificativoDeslocamento(Int32 Valor)
        {
            Byte[] Retorno = new byte[2];
            // Same order as RetornarMaisEMenosSignificativo: high byte first, low byte second.
            // Example: 0x1234 gives { 0x12, 0x34 }. Bits above 16 are discarded by the Byte casts.
            Retorno[0] = (Byte)(Valor >> 8);//Coloca o mais significativo
            Retorno[1] = (Byte)(Valor & 0xff);//Coloca o menos significativo
            return Retorno;
        }

        /// <summary>
        /// Método responsável por retornar se existe algum número que não seja 0 ou 1 na
        /// e caso o ConsiderarPontuacao seja verdadeiro também verifica se tem algum
        /// . e , como números que devem ser aceitos
        /// </summary>
        /// <param name="Texto">O texto a ser comparado</param>
        /// <param name="ConsiderarPontuacao">Se é pra considerar a pontuação</param>
        public static Boolean ENumero(String Texto, Boolean ConsiderarPontuacao)
        {
            // Empty or blank text is never a number. With ConsiderarPontuacao, signs and
            // separators may appear anywhere and in any number, so "1-2,,3" passes.
            Texto = Texto.Trim();
            if (Texto.Length == 0)
            {
                return false;
            }
            for (int i = 0; i < Texto.Length; ++i)
            {
                if (Texto[i] < '0' || Texto[i] > '9')
                {
                    if (!ConsiderarPontuacao || (Texto[i] != '.' && Texto[i] != ',' && Texto[i] != '-' && Texto[i] != '+'))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
      
        /// <summary>
        /// Remove os números da string
        /// </summary>
        /// <param name="texto">O texto a ser removido os números</param>
        /// <returns>O novo texto</returns>
        public static String RemoverNumeros(string texto)
        {
            StringBuilder retorno = new StringBuilder();
            if (texto != null)
            {
                for (int i = 0; i < texto.Length; ++i)
                {
                    // A null input gives an empty string. Only the ASCII digits 0 to 9 are
                    // removed.
                    if (texto[i] < '0' || texto[i] > '9')
                    {
                        retorno.Append(texto[i]);
                    }
                }
            }
            return retorno.ToString();
        }

        #endregion
    }
}

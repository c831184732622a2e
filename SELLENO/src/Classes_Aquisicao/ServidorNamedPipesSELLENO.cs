/*
 * Runs a named-pipe server that answers text commands from another process, using the
 * communication ports, charts, script collection and acquisition form it was constructed with.
 * Each incoming message is handled in _Servidor_MessageReceived, which picks a branch by the
 * lower-cased command word. "listar" sends back the chart numbers whose source is a known port.
 * "marcacao" queues an instant mark script for a recording channel. "esteira" pushes two text
 * fields to every open gas-meter form and to the acquisition form. Dispose stops the server and
 * drops it.
 */
using System;
using NamedPipes.Server;
using SELLENO.Scripts;

namespace SELLENO.Classes_Aquisicao
{
    class ServidorNamedPipesSELLENO : IDisposable
    {
        /// <summary>
        /// Created and started by IniciarServidor; Dispose stops it and then sets this field to
        /// null.
        /// </summary>
        private NamedPipes.Server.Server _Servidor;
        private SELLENO.Comunicacao.Leitura.Colecao _Graficos;
        private SELLENO.Comunicacao.Comunicacao _Comunicacao;
        private SELLENO.Scripts.ColecaoScripts _Scripts;
        private SELLENO.Formularios.Aquisicao.Aquisicao _FormularioAquisicao;

        public ServidorNamedPipesSELLENO(SELLENO.Comunicacao.Comunicacao Comunicacao, SELLENO.Comunicacao.Leitura.Colecao Graficos, SELLENO.Scripts.ColecaoScripts Scripts,
            SELLENO.Formularios.Aquisicao.Aquisicao FormularioAquisicao)
        {
            _Comunicacao = Comunicacao;
            _Graficos = Graficos;
            _Scripts = Scripts;
            // The server starts before _FormularioAquisicao is assigned, so a message handled in
            // that gap finds the form field null; the esteira branch checks for null before using
            // it.
            IniciarServidor();
            _FormularioAquisicao = FormularioAquisicao;
        }

        private void IniciarServidor()
        {
            // The server listens on this fixed pipe name, and a client has to connect with the
            // same name.
            _Servidor = new NamedPipes.Server.Server("valrorixaqcad");
            // The handler is attached before Start, so the first message received already reaches
            // _Servidor_MessageReceived.
            _Servidor.MessageReceived += new PipeManager.onMessageReceived(_Servidor_MessageReceived);
            _Servidor.Start();
        }

        void _Servidor_MessageReceived(PipeManager.ServerMessageReceived Message)
        {
            // The outer catch swallows any error, such as a non-numeric channel in a marcacao
            // message. FeedBack is then left unset, as it is for unknown commands.
            try
            {
                // The command is compared in lower case, so "LISTAR" and "listar" both match.
                if (Message.Mensagem.ToLower() == "listar")
                {
                    string Texto = "";
                    // Ports are walked in order, and for each port every chart whose Origem equals
                    // it is appended. With ports A, B and charts 1 (origin B) and 2 (origin A),
                    // the reply is "2\t1". With no match the reply is "". A chart is listed twice
                    // if two ports compare equal.
                    for (int i = 0; i < _Comunicacao.Count; i++)
                        for (int j = 0; j < _Graficos.Count; j++)
                            if (_Graficos[j].DadosPlotagem.Origem == _Comunicacao[i].Porta)
                            {
                                if (Texto != "")
                                    Texto += "\t";
                                Texto += _Graficos[j].DadosPlotagem.Grafico.ToString();
                            }

                    Message.FeedBack = Texto;
                }
                else if (Message.Mensagem.ToLower().IndexOf("marcacao") == 0)
                {
                    // Expects exactly three tab-separated parts, command, channel and description,
                    // with empty parts dropped. For "marcacao\t3\tInicio" the channel is 3 and the
                    // mark text is "Inicio". Any other part count is ignored.
                    string[] Automático = Message.Mensagem.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                    if (Automático.Length == 3)
                    {
                        int[] Canal = new int[] { Convert.ToInt32(Automático[1]) };
                        // The mark is queued only while that channel is recording; otherwise the
                        // message has no effect.
                        if (_Scripts.CondicaoScripts.CanalGravando(Canal))
                        {
                            SELLENO.Scripts.Marcacao ScptMarcacao = new Marcacao(Canal);
                            ScptMarcacao.VidaScript = ScriptBase.e_VidaScript.Instantanea;
                            ScptMarcacao.TipoScript = ScriptBase.e_TipoScript.Marcacao;
                            ScptMarcacao.Manual =false ;
                            // With UsarTempoCorrente set, the zero start time and the zero time in
                            // the mark are presumably taken from the current time when the script
                            // runs.
                            ScptMarcacao.TempoInicial = 0;
                            ScptMarcacao.UsarTempoCorrente = true;
                            ScptMarcacao.Marca = new SELLENO.Marcacoes.Marcacao(0,Automático[2], Convert.ToInt32(Automático[1]));
                            // Adding locks the collection, because this handler can run on another
                            // thread than the one that works through the scripts.
                            lock(_Scripts)
                                _Scripts.Add(ScptMarcacao);
                        }
                            
                    }
                }
                else if (Message.Mensagem.ToLower().StartsWith("esteira"))
                {
                    SELLENO.Comunicacao.Leitura.Aquisicao Gráfico = null;
                    for (int i = 0; i < _Graficos.Count; i++)
                    {
                        // Charts that are not Aquisicao give null here and are skipped.
                        Gráfico = _Graficos[i] as SELLENO.Comunicacao.Leitura.Aquisicao;
                        if (Gráfico != null)
                        {
                            if (Gráfico.Controle.MedidorGases)
                            {
                                SELLENO.Formularios.Aquisicao.frmMedidorGases Form = Gráfico.Controle.FormularioMedidorGases;
                                // Each chart has its own catch, so a failure on one gas-meter form
                                // does not stop the loop over the remaining charts.
                                try
                                {
                                    if(Form != null)
                                        if (!Form.IsDisposed)
                                        {
                                            // Empty fields are kept, so "esteira\t\tX" still
                                            // yields three parts, with an empty first value.
                                            string[] Linha = Message.Mensagem.Split(new string[] { "\t" }, StringSplitOptions.None);
                                            if (Linha.Length >= 3)
                                            {
                                                Form.AtualizarDadosEsteira(Linha[1], Linha[2]);
                                                if (_FormularioAquisicao != null)
                                                {
                                                    // This call runs once for each matching chart, so
                                                    // with two gas-meter charts the table is updated
                                                    // twice with the same values.
                                                    _FormularioAquisicao.AtualizarDadosEsteiraNaTabela(Linha[1], Linha[2]);
                                                    
                                                }
                                            }
                                        }
                                }
                                catch { }

                            }


                        }
                    }
                }


            }
            catch { }


        }

        /// <summary>
        /// Stop and channel removal sit in a try, so a second Dispose, which finds _Servidor null,
        /// ends in the catch instead of throwing.
        /// </summary>
        public void Dispose()
        {
            try
            {
                _Servidor.Stop();
                _Servidor.RemoveServerChannel(1);
            }
            catch { }
            _Servidor = null;
            GC.Collect();
        }


    }
}

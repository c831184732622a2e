using SELLENO.Comunicacao.Leitura;


namespace SELLENO.Scripts
{
    class CondicoesScripts
    {
        private Colecao  _ColecaoGraficos;
        internal Colecao ColecaoGraficos
        {
            get
            {
                return _ColecaoGraficos;
            }
            set
            {
                _ColecaoGraficos = value;
            }
        }
        /// <summary>
        /// Verifica quais canais estão sendo gravados
        /// </summary>
        /// <param name="Controles">Controles a serem verificados. Caso o Controle[0] seja igual a -1 ignora todos os outros controles e verifica qualque um sendo gravado</param>
        /// <returns></returns>
        public bool CanalGravando(int [] Controles)
        {
            // A null chart collection or an empty array always gives false.
            if (_ColecaoGraficos == null || Controles.Length < 1)
            {
                return false;
            }

            // When the first entry is -1, any chart that is recording gives true and the rest of
            // the array is ignored.
            if (Controles[0] == -1)
            {
                for (int a = 0; a < _ColecaoGraficos.Count; a++)
                {
                    if (_ColecaoGraficos[a].Gravando)
                    {
                        return true;
                    }
                }
                return false;
            }

            // Otherwise true is returned as soon as any listed chart number matches a chart that
            // is recording.
            for (int a = 0; a < _ColecaoGraficos.Count; a++)
            {
                for (int b = 0; b < Controles.Length; b++)
                {
                    if (Controles[b] == _ColecaoGraficos[a].DadosPlotagem.Grafico &&
                        _ColecaoGraficos[a].Gravando)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}

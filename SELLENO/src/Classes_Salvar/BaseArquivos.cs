using System;
using System.IO;

namespace SELLENO.Classes_Salvar
{
    /// <summary>
    /// Arquivo temporário de um canal (Registros\DataTemp\ChannelN.txt) aberto para leitura,
    /// linha a linha, enquanto os formatos escolhidos são gravados.
    /// </summary>
    class BaseArquivos : IDisposable
    {
        private string _Caminho;
        private FileStream _Arquivo;
        private StreamReader _Ler;
        private bool _Terminou;

        public BaseArquivos(string caminho)
        {
            // Os formatos dividem o caminho em '\' para achar os arquivos de informações e de
            // marcações do mesmo canal; no Mono, Directory.GetFiles junta o nome do arquivo com '/'.
            _Caminho = caminho.Replace('/', '\\');
            _Arquivo = new FileStream(caminho, FileMode.Open, FileAccess.Read);
            _Ler = new StreamReader(_Arquivo);
            _Terminou = _Ler.EndOfStream;
        }

        /// <summary>
        /// Caminho completo do arquivo, com '\' como separador
        /// </summary>
        public string Caminho
        {
            get { return _Caminho; }
        }

        /// <summary>
        /// Tamanho do arquivo em bytes
        /// </summary>
        public long TamanhoArquivo
        {
            get { return _Arquivo.Length; }
        }

        /// <summary>
        /// Verdadeiro quando a última linha já foi lida
        /// </summary>
        public bool Terminou
        {
            get { return _Terminou; }
        }

        /// <summary>
        /// Lê a próxima linha; depois da última, Terminou fica verdadeiro.
        /// </summary>
        public string LerLinha()
        {
            string lLinha = _Ler.ReadLine();
            _Terminou = _Ler.EndOfStream;
            return lLinha;
        }

        /// <summary>
        /// Volta ao início do arquivo para lê-lo de novo.
        /// </summary>
        public void RetornarInicioArquivo()
        {
            _Arquivo.Seek(0, SeekOrigin.Begin);
            _Ler.DiscardBufferedData();
            _Terminou = _Ler.EndOfStream;
        }

        public void Dispose()
        {
            if (_Ler != null)
            {
                _Ler.Dispose();
                _Ler = null;
            }
            _Arquivo = null;
        }
    }
}

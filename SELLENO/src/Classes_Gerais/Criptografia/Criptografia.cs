using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace SELLENO.Classes_Gerais.Criptografia
{
    static class Criptografia
    {
        public static string Criptografar(string Texto, string Chave, string Vetor)
        {
            try
            {
                // Code page 28591 is ISO-8859-1. Each byte 0–255 maps to exactly one char and
                // back, so the ciphertext can travel as a string and be rebuilt byte for byte.
                // Chars above U+00FF do not survive the conversion.
                Encoding cript = Encoding.GetEncoding(28591);

                // Both become exactly 16 chars, so 16 bytes: a 128-bit key and an IV matching
                // Rijndael's default 128-bit block.
                Chave = PrepararTexto(Chave);
                Vetor = PrepararTexto(Vetor);

                //Converte as strings em matrizes de bytes
                byte[] keyBytes = cript.GetBytes(Chave);
                byte[] ivBytes = cript.GetBytes(Vetor);

                RijndaelManaged myRijndael = new RijndaelManaged();

                myRijndael.Key = keyBytes;
                myRijndael.IV = ivBytes;

                ICryptoTransform encryptor = myRijndael.CreateEncryptor(keyBytes, ivBytes);
                MemoryStream msEncrypt = new MemoryStream();
                CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write);

                byte[] fromEncrypt = cript.GetBytes(Texto);
                csEncrypt.Write(fromEncrypt, 0, fromEncrypt.Length);
                // Writes the last padded block, which would otherwise be missing. Output is
                // rounded up to the next multiple of 16: 5 bytes of text give 16, and 16 bytes
                // give 32.
                csEncrypt.FlushFinalBlock();

                return (cript.GetString(msEncrypt.ToArray()));
            }
            catch
            {
            }

            // Any failure above is swallowed and reported only as null.
            return null;
        }

        public static string Criptografar(string Texto, string Chave, string Vetor, out byte[] Bytes)
        {
            byte[] z;
            string retorno;
            Encoding cript = Encoding.GetEncoding(28591);

            retorno = Criptografar(Texto, Chave, Vetor);
            // Bytes holds the raw ciphertext. A null from the call above makes GetBytes throw
            // here.
            z = cript.GetBytes(retorno);

            Bytes = z;
            return retorno;
        }

        public static string Descriptografar(string Texto, string Chave, string Vetor)
        {
            Encoding cript = Encoding.GetEncoding(28591);
            RijndaelManaged myRijndael = new RijndaelManaged();

            // Key and IV must be prepared exactly as in Criptografar, or they will not match.
            Chave = PrepararTexto(Chave);
            Vetor = PrepararTexto(Vetor);

            byte[] keys = cript.GetBytes(Chave);
            byte[] ivs = cript.GetBytes(Vetor);


            // Unlike Criptografar, exceptions here reach the caller.
            ICryptoTransform desencriptar = myRijndael.CreateDecryptor(keys, ivs);

            MemoryStream msDecrypt = new MemoryStream(cript.GetBytes(Texto));
            CryptoStream csDecrypt = new CryptoStream(msDecrypt, desencriptar, CryptoStreamMode.Read);

            // Sized to the ciphertext length, which padding keeps at least as long as the text.
            // Unused bytes stay zero, so "abc" in a 16-byte block comes back as 3 chars plus 13
            // '\0'.
            byte[] fromEncrypt = new byte[Texto.Length];
            csDecrypt.Read(fromEncrypt, 0, fromEncrypt.Length);


            //Retorna o texto desencriptado
            return cript.GetString(fromEncrypt);
        }

        /// <summary>
        /// Repeats the text until it has at least 16 chars, then cuts it to 16. "abc" grows
        /// 3→6→12→24 and becomes "abcabcabcabcabca". An empty string never grows, so the argument
        /// must be non-empty.
        /// </summary>
        private static string PrepararTexto(string Texto)
        {
            for (; Texto.Length < 16; Texto += Texto) ;

            if (Texto.Length > 16)
            {
                Texto = Texto.Substring(0, 16);
            }

            return Texto;
        }

        #region Criptograsfar com base em outro código

        /// <summary>
        /// Metodo para encriptar usando o Rjindael encryptionAlgorithm
        /// </summary>
        /// <param name="plainText">Texto para encriptar.</param>
        /// <param name="Key">Chave de enctipar, tem que enviar um tamanho de 16</param>
        /// <param name="IV">Chave IV, tem que enviar um tamanho de 16</param>
        /// <returns></returns>
        private static byte[] encryptStringToBytes_AES(string plainText,
                                                                byte[] Key, byte[] IV)
        {
            // Verifica os argumentos.
            if (plainText == null || plainText.Length <= 0)
                throw new ArgumentNullException("plainText");

            if (Key == null || Key.Length <= 0)
                throw new ArgumentNullException("Key");

            if (IV == null || IV.Length <= 0)
                throw new ArgumentNullException("Key");

            MemoryStream memoryStream = null;
            RijndaelManaged rijAlg = null;
            try
            {
               // Cria um Rjindael com a chave e o IV específico.
                rijAlg = new RijndaelManaged();
                // Key must be 16, 24 or 32 bytes and IV 16 bytes, or the setter throws.
                rijAlg.Key = Key;
                rijAlg.IV = IV;

                // Cria um encryptor para executar a transformação.
                ICryptoTransform encryptor = rijAlg.CreateEncryptor(rijAlg.Key,
                                                                    rijAlg.IV);
                // cria os streams para usar na encriptação.
                memoryStream = new MemoryStream();
                // StreamWriter writes UTF-8 by default, not Latin-1, so this output is not
                // interchangeable with Criptografar's. Disposing the writer flushes the final
                // block before ToArray reads the closed MemoryStream.
                using (CryptoStream csEncrypt = new CryptoStream(memoryStream,
                                                                  encryptor,
                                                             CryptoStreamMode.Write))
                using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                {
                    // Escrever tudo.
                    swEncrypt.Write(plainText);
                }
            }
            finally
            {
                // Limpa
                if (rijAlg != null)
                    rijAlg.Clear();
            }

            // retorna a memória.
            return memoryStream.ToArray();
        }

        /// <summary>
        /// Método para descriptografar usando o encryptionAlgorithm de Rjindael.
        /// </summary>
        /// <param name="cipherText"></param>
        /// <param name="Key"></param>
        /// <param name="IV"></param>
        /// <returns></returns>
        private static string decryptStringFromBytes_AES(byte[] cipherText,
                                                                  byte[] Key, byte[] IV)
        {
            // Verifica os argumentos.
            if (cipherText == null || cipherText.Length <= 0)
                throw new
                   ArgumentNullException("cipherText");
            if (Key == null || Key.Length <= 0)
                throw new ArgumentNullException("Key");
            if (IV == null || IV.Length <= 0)
                throw new ArgumentNullException("Key");

            // Declara a string que guarda o texto descriptado.
            string plaintext = null;

            // Cria uma Rijndael com a Key e o IV especificados.
            RijndaelManaged rijAlg = null;
            // ReadToEnd stops at the real end of the data, so there are no trailing zeros as in
            // Descriptografar.
            try
            {
                // Cria uma Rijndael com a Key e o IV especificados.
                rijAlg = new RijndaelManaged();
                rijAlg.Key = Key;
                rijAlg.IV = IV;

                // Criar um decryptor para executar a transformação.
                ICryptoTransform decryptor = rijAlg.CreateDecryptor(rijAlg.Key,
                                                                        rijAlg.IV);

                // Criar os streams usados para descriptografar.
                using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                using (CryptoStream csDecrypt = new CryptoStream(msDecrypt,
                                                            decryptor, CryptoStreamMode.Read))
                using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                {
                    // Le e desencripta o texto.
                    plaintext = srDecrypt.ReadToEnd();
                }
            }
            finally
            {
                // Limpa.
                if (rijAlg != null)
                    rijAlg.Clear();
            }

            return plaintext;

        }

        #endregion
    }

}

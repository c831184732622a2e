using System;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.IO;

namespace SELLENO.Classes_Gerais
{
    static class Serializacao
    {
        /// <summary>
        /// Serializa um objeto em string
        /// </summary>
        /// <param name="Classe">Classe de objeto</param>
        /// <returns>Retorna a classe de objeto em string</returns>
        public static string Serializar(object Classe)
        {
            // The string overloads of Serializar and Deserializar both default to code page 1252.
            // A string must be read back with the same encoding that wrote it.
            return Serializar(Classe, Encoding.GetEncoding(1252));
        }

        public static string Serializar(object Classe, Encoding Encoder)
        {
            return Encoder.GetString(SerializarBytes(Classe));
        }

        public static byte[] SerializarBytes(object Classe)
        {
            MemoryStream Retorno = new MemoryStream();

            IFormatter Formatter = new BinaryFormatter();
            Formatter.Serialize(Retorno, Classe);

            // GetBuffer returns the stream's internal array. Its length can be larger than the
            // data actually written.
            return Retorno.GetBuffer();
        }


        /// <summary>
        /// Converte uma string serializada para sua classe inicial
        /// </summary>
        /// <param name="Objeto">String que será convertida</param>
        /// <returns>Retorna a classe do tipo do objeto</returns>
        public static object Deserializar(string Objeto)
        {
            return Deserializar(Objeto, Encoding.GetEncoding(1252));
        }

        public static object Deserializar(string Objeto, Encoding Encoder)
        {
            // A null string gives null and is not deserialized.
            if (Objeto != null)
            {
                byte[] buffer = Encoder.GetBytes(Objeto);
                return Deserializar(buffer);
            }
            return null;
        }

        /// <summary>
        /// Exceptions from Deserialize are rethrown to the caller.
        /// </summary>
        public static object Deserializar(byte[] Objeto)
        {
            MemoryStream ObjDeserializar = new MemoryStream(Objeto);

            IFormatter Formatter = new BinaryFormatter();
            try
            {
                return Formatter.Deserialize(ObjDeserializar);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

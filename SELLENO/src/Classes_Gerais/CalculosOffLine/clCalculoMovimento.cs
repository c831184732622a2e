/*
 * Plain holder pairing a decimal value with an hour byte and a date; the date starts at DateTime's
 * default value until assigned.
 */
using System;

namespace SELLENO.Classes_Gerais.CalculosOffLine
{
    class clCalculoMovimento
    {
        private decimal _Valor;
        public decimal Valor
        {
            get { return _Valor; }
            set { _Valor = value; }
        }

        private byte _Hora;
        public byte Hora
        {
            get { return _Hora; }
            set { _Hora = value; }
        }

        public DateTime Data = new DateTime();
        
    }
}

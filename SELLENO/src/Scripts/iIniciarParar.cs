/*
 * Declares two parameterless void methods, Iniciar and Parar, for implementers to provide.
 */
namespace SELLENO.Scripts
{
    internal interface iIniciarParar
    {
        void Iniciar();
        void Parar();
    }
}

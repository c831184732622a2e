using Xunit;

namespace SELLENO.Tests
{
    public class IdiomasTests
    {
        [Fact]
        public void ChaveExistenteRetornaOTextoEAusenteRetornaNull()
        {
            // O tipo de comunicação ECG é lido de volta pelo texto, que precisa ser "ECG".
            Assert.Equal("ECG", Idiomas.Idiomas.RetornaMensagem("ecg", typeof(Idiomas.Comunicacao.Mensagens)));
            // Os laços sobre modoplotagem1, 2, ... param no primeiro null.
            Assert.Equal("Rolamento contínuo", Idiomas.Idiomas.RetornaMensagem("modoplotagem2", typeof(Idiomas.Controles.Aquisicao.mensagens)));
            Assert.Null(Idiomas.Idiomas.RetornaMensagem("modoplotagem4", typeof(Idiomas.Controles.Aquisicao.mensagens)));
        }
    }
}

// Substituto das enumerações da biblioteca de plotagem XNAPlot (Scale, DrawType, DrawScheme).
// Os nomes que o programa usa para a mesma unidade ou o mesmo modo têm o mesmo valor.
namespace XNAPlot
{
    /// <summary>
    /// Unidade de tempo do eixo X: a posição da câmera e o tempo por divisão são dados nela
    /// </summary>
    public enum Scale
    {
        /// <summary>
        /// Milissegundos
        /// </summary>
        MillSeconds = 0,
        Mili = MillSeconds,
        /// <summary>
        /// Segundos
        /// </summary>
        Seconds = 1,
        Second = Seconds,
        kms = Seconds,
        /// <summary>
        /// Minutos, escritos como m:ss
        /// </summary>
        Minutes = 2,
        Minute = Minutes,
        kminute = Minutes,
        /// <summary>
        /// Horas, escritas como h:mm:ss
        /// </summary>
        Hours = 3,
        Hour = Hours,
        khour = Hours,
        /// <summary>
        /// Tempo dado em milissegundos e escrito como m:ss
        /// </summary>
        MinutosSegundos = 4,
        /// <summary>
        /// Tempo dado em milissegundos e escrito como h:mm:ss
        /// </summary>
        UmaHoraMaisMinutosSegundosTrintaSegundos = 5,
        /// <summary>
        /// Gráficos do analisador de gases: tempo dado em milissegundos e escrito como m:ss
        /// </summary>
        Intervals_15 = 6,
        Linear = Intervals_15
    }

    /// <summary>
    /// Forma do traçado
    /// </summary>
    public enum DrawType
    {
        /// <summary>
        /// Pontos ligados por linhas
        /// </summary>
        Lines = 0,
        Linear = Lines,
        Line = Lines,
        /// <summary>
        /// Só os pontos
        /// </summary>
        Dots = 1
    }

    /// <summary>
    /// Como a câmera acompanha os pontos novos quando AutoMoveCamera está ligado
    /// </summary>
    public enum DrawScheme
    {
        /// <summary>
        /// Contínua: ao passar da borda direita a tela avança uma página inteira
        /// </summary>
        LineLastPoint = 0,
        /// <summary>
        /// Rolamento contínuo: o último ponto fica na borda direita
        /// </summary>
        CompleteLine = 1,
        /// <summary>
        /// Conforme gravação: rola como CompleteLine e centra o valor quando ele sai da tela
        /// </summary>
        FocusSignal = 2,
        Digital = FocusSignal
    }
}

// Substituto das enumerações dos mostradores Dundas Gauge (Dundas.Gauges.WinControl): só os
// nomes que os designers do programa usam.
namespace Dundas.Gauges.WinControl
{
    public enum BackFrameShape
    {
        Rectangular,
        CustomSemiCircularN1
    }

    /// <summary>
    /// Com None a moldura não é desenhada
    /// </summary>
    public enum BackFrameStyle
    {
        None,
        Simple,
        Edged,
        Edge = Edged
    }

    public enum GradientType
    {
        None,
        TopBottom,
        HorizontalCenter
    }

    public enum FontUnit
    {
        Default
    }

    public enum GaugeOrientation
    {
        Vertical
    }

    public enum MarkerStyle
    {
        Triangle
    }

    public enum Placement
    {
        Outside
    }

    public enum NumericIndicatorStyle
    {
        Mechanical
    }
}

/// <summary>
/// Static zombie count and points, kept across levels and tests alike.
/// </summary>
public static class ContaZombies
{
    public static int contadorValue = 10;
    public static int puntos = 0;
}

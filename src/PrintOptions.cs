namespace AllaZa
{
    /// <summary>
    /// Paper size, as the pricing list numbers it
    /// </summary>
    public enum PageSize
    {
        A4 = 1,
        A3 = 2
    }

    /// <summary>
    /// Colour, as the pricing list numbers it
    /// </summary>
    public enum Color
    {
        Color = 1,
        Black_and_White = 2
    }

    /// <summary>
    /// Pages per sheet
    /// </summary>
    public enum Layout
    {
        One,
        Two,
        Four
    }
}

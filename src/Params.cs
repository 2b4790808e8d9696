internal sealed class Params : KeyInfo
{
    private readonly int degree;
    private readonly bool marked;

    /// <summary>
    /// The constructor is private, so only the six static combinations below exist.
    /// </summary>
    private Params(int degree, bool marked)
    {
        this.degree = degree;
        this.marked = marked;
    }

    /// <summary>
    /// Degrees 2, 3 and 5, each in a plain and a marked form.
    /// </summary>
    public static Params Degree2Plain = new Params(2, false);
    public static Params Degree2Marked = new Params(2, true);
    public static Params Degree3Plain = new Params(3, false);
    public static Params Degree3Marked = new Params(3, true);
    public static Params Degree5Plain = new Params(5, false);
    public static Params Degree5Marked = new Params(5, true);

    /// <summary>
    /// The engine settings of this set: its degree, the random source, and the marked (AES
    /// stream) form.
    /// </summary>
    internal Config GetConfig(KeyBuffer random) => new Config(degree, random, marked);
}

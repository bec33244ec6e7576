public static class Module1
{
    /// <summary>Gives back the code's hidden literal as it stands: nothing is decoded.</summary>
    public static string SERT(string text, int key) => text;
}

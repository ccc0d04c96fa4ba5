// Stand-in for the browser page around the plug-in. There is no browser: a script handed to the
// window is written to standard error, as a browser's console shows a script error.
namespace System.Windows.Browser;

public static class HtmlPage
{
    public static HtmlWindow Window { get; } = new HtmlWindow();
}

public sealed class HtmlWindow
{
    public object Eval(string code)
    {
        Console.Error.WriteLine(code);
        return null;
    }
}

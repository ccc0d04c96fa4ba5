// Stand-in for the Silverlight runtime's bindings, which FrameworkElement.SetBinding follows.
using System.Globalization;

namespace System.Windows.Data;

public interface IValueConverter
{
    object Convert(object value, Type targetType, object parameter, CultureInfo culture);
    object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
}

/// <summary>
/// Has no Mode: bindings in this stub are one-way only, Silverlight's default.
/// </summary>
public class Binding
{
    public Binding()
    {
    }

    public Binding(string path)
    {
        Path = path;
    }

    public string Path { get; set; }
    public object Source { get; set; }
    public string ElementName { get; set; }
    public IValueConverter Converter { get; set; }
}

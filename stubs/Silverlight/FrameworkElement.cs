// Stand-in for the Silverlight runtime's element tree: visibility, names, parents, resources,
// bindings and the Loaded event. Nothing is measured or drawn.
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace System.Windows;

public enum Visibility { Visible, Collapsed }

public enum GridUnitType { Auto, Pixel, Star }

public struct Point
{
    public double X, Y;

    public Point(double x, double y)
    {
        X = x;
        Y = y;
    }
}

public struct Thickness
{
    public double Left, Top, Right, Bottom;

    public Thickness(double uniformLength)
    {
        Left = Top = Right = Bottom = uniformLength;
    }
}

public struct GridLength
{
    public double Value;
    public GridUnitType GridUnitType;

    public GridLength(double value, GridUnitType type)
    {
        Value = value;
        GridUnitType = type;
    }
}

public class ResourceDictionary : Dictionary<object, object>
{
}

public class RoutedEventArgs : EventArgs
{
}

public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

public class UIElement : DependencyObject
{
    public static readonly DependencyProperty VisibilityProperty =
        DependencyProperty.Register("Visibility", typeof(Visibility), typeof(UIElement), new PropertyMetadata(Visibility.Visible));

    public Visibility Visibility
    {
        get { return (Visibility)GetValue(VisibilityProperty); }
        set { SetValue(VisibilityProperty, value); }
    }
}

public class FrameworkElement : UIElement
{
    // The x:Name table of the XAML whose root this element is.
    internal Dictionary<string, object> Names;

    public event RoutedEventHandler Loaded;

    public string Name { get; set; }
    public DependencyObject Parent { get; internal set; }
    public ResourceDictionary Resources { get; } = new ResourceDictionary();
    public Thickness Margin { get; set; }

    public object FindName(string name)
    {
        FrameworkElement root = this;
        while (root.Parent is FrameworkElement parent)
            root = parent;
        object element = null;
        root.Names?.TryGetValue(name, out element);
        return element;
    }

    /// <summary>
    /// Sets the property from the source's property now, and again each time that one changes.
    /// </summary>
    public void SetBinding(DependencyProperty dp, Binding binding)
    {
        // An ElementName or Path that is not found throws in this stub, whereas Silverlight leaves
        // such a binding without a value.
        var source = (DependencyObject)(binding.Source ?? FindName(binding.ElementName));
        DependencyProperty sourceProperty = DependencyProperty.Find(source.GetType(), binding.Path);
        Action update = delegate
        {
            object value = source.GetValue(sourceProperty);
            if (binding.Converter != null)
                value = binding.Converter.Convert(value, dp.PropertyType, null, CultureInfo.CurrentCulture);
            SetValue(dp, value);
        };
        source.PropertyChanged += changed =>
        {
            if (changed == sourceProperty) update();
        };
        update();
    }

    internal void RaiseLoaded()
    {
        Loaded?.Invoke(this, new RoutedEventArgs());
    }
}

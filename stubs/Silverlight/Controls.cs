// Stand-in for the Silverlight controls and panels that the application's XAML uses. They hold
// their values; nothing is laid out or drawn.
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace System.Windows.Controls;

public enum Orientation { Vertical, Horizontal }

public sealed class UIElementCollection : Collection<UIElement>
{
    private readonly DependencyObject owner;

    internal UIElementCollection(DependencyObject owner)
    {
        this.owner = owner;
    }

    /// <summary>
    /// An element that already has a parent is re-parented here without complaint in this stub,
    /// unlike Silverlight, which throws when such an element is added.
    /// </summary>
    protected override void InsertItem(int index, UIElement item)
    {
        ((FrameworkElement)item).Parent = owner;
        base.InsertItem(index, item);
    }
}

public class Control : FrameworkElement
{
}

public class ContentControl : Control
{
    public object Content { get; set; }
}

public class CheckBox : ContentControl
{
    public static readonly DependencyProperty IsCheckedProperty =
        DependencyProperty.Register("IsChecked", typeof(bool?), typeof(CheckBox), new PropertyMetadata(false));

    public bool? IsChecked
    {
        get { return (bool?)GetValue(IsCheckedProperty); }
        set { SetValue(IsCheckedProperty, value); }
    }
}

public class UserControl : Control
{
    private UIElement content;

    public UIElement Content
    {
        get { return content; }
        set { content = value; ((FrameworkElement)value).Parent = this; }
    }
}

public abstract class Panel : FrameworkElement
{
    protected Panel()
    {
        Children = new UIElementCollection(this);
    }

    public UIElementCollection Children { get; }
    public Brush Background { get; set; }
}

public class StackPanel : Panel
{
    public Orientation Orientation { get; set; }
}

public class RowDefinition
{
    public GridLength Height { get; set; }
}

public class Grid : Panel
{
    public static readonly DependencyProperty RowProperty =
        DependencyProperty.RegisterAttached("Row", typeof(int), typeof(Grid), new PropertyMetadata(0));

    public Collection<RowDefinition> RowDefinitions { get; } = new Collection<RowDefinition>();

    public static void SetRow(UIElement element, int value)
    {
        element.SetValue(RowProperty, value);
    }
}

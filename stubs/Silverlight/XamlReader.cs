// Stand-in for the Silverlight XAML parser behind Application.LoadComponent, for what the
// application's XAML holds: elements of the presentation and clr-namespace xmlns, attribute values,
// attached properties, property elements, children, x:Name, x:Key, {StaticResource}, {Binding}
// and the root's event handlers.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Media;
using System.Xml.Linq;

namespace System.Windows;

internal sealed class XamlReader
{
    private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

    private readonly object component;
    private readonly Dictionary<string, object> names = new Dictionary<string, object>();
    private readonly List<object> ancestors = new List<object>();
    // Bindings are set once the whole tree, and so every ElementName, is there.
    private readonly List<Action> bindings = new List<Action>();

    private XamlReader(object component)
    {
        this.component = component;
    }

    /// <summary>
    /// Fills the component from "/Assembly;component/File.xaml", embedded in that assembly.
    /// </summary>
    public static void Load(object component, Uri resourceLocator)
    {
        string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
        var reader = new XamlReader(component);
        reader.Fill(component, XElement.Load(Assembly.Load(parts[0]).GetManifestResourceStream(parts[1])));
        if (component is FrameworkElement root)
            root.Names = reader.names;
        reader.bindings.ForEach(bind => bind());
    }

    private void Fill(object target, XElement element)
    {
        ancestors.Add(target);
        foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
        {
            if (attribute.Name == X + "Name")
            {
                ((FrameworkElement)target).Name = attribute.Value;
                // A duplicate x:Name silently replaces the earlier entry in this stub; Silverlight
                // rejects a duplicate name within one XAML namescope.
                names[attribute.Value] = target;
            }
            else if (attribute.Name.Namespace != X)
                SetMember(target, attribute.Name.LocalName, attribute.Value);
        }
        foreach (XElement child in element.Elements())
        {
            string name = child.Name.LocalName;
            if (name.Contains('.'))
            {
                // A property element such as Grid.RowDefinitions fills the property's collection.
                object collection = target.GetType().GetProperty(name.Substring(name.IndexOf('.') + 1)).GetValue(target);
                foreach (XElement item in child.Elements())
                {
                    if (collection is IDictionary dictionary)
                        dictionary.Add(item.Attribute(X + "Key").Value, Create(item));
                    else
                        ((IList)collection).Add(Create(item));
                }
            }
            else if (target.GetType().GetProperty("Children") is PropertyInfo children)
                ((IList)children.GetValue(target)).Add(Create(child));
            else
                target.GetType().GetProperty("Content").SetValue(target, Create(child));
        }
        ancestors.RemoveAt(ancestors.Count - 1);
    }

    private object Create(XElement element)
    {
        object target = Activator.CreateInstance(ResolveType(element.Name));
        Fill(target, element);
        return target;
    }

    private Type ResolveType(XName name)
    {
        if (!name.NamespaceName.StartsWith("clr-namespace:"))
            return typeof(XamlReader).Assembly.GetExportedTypes().Single(t => t.Name == name.LocalName);
        // clr-namespace:Namespace[;assembly=Assembly], the component's own assembly by default.
        string[] parts = name.NamespaceName.Substring(14).Split(";assembly=");
        Assembly assembly = parts.Length > 1 ? Assembly.Load(parts[1]) : component.GetType().Assembly;
        return assembly.GetType(parts[0] + "." + name.LocalName, true);
    }

    private void SetMember(object target, string name, string text)
    {
        Type type = target.GetType();
        int dot = name.IndexOf('.');
        if (dot > 0)
        {
            // An attached property such as Grid.Row is set through its owner's Set method.
            MethodInfo setter = ResolveType(name.Substring(0, dot)).GetMethod("Set" + name.Substring(dot + 1));
            setter.Invoke(null, new[] { target, Convert(text, setter.GetParameters()[1].ParameterType) });
        }
        else if (type.GetEvent(name) is EventInfo handler)
            handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, text));
        else
        {
            PropertyInfo property = type.GetProperty(name);
            object value = text.StartsWith("{") ? Extension(text) : Convert(text, property.PropertyType);
            if (value is Binding binding)
            {
                DependencyProperty dp = DependencyProperty.Find(type, name);
                bindings.Add(() => ((FrameworkElement)target).SetBinding(dp, binding));
            }
            else
                property.SetValue(target, value);
        }
    }

    /// <summary>
    /// {StaticResource Key} or {Binding Path, Name=Value, ...}, whose values may be extensions too.
    /// </summary>
    private object Extension(string text)
    {
        string[] words = text.Substring(1, text.Length - 2).Trim().Split(' ', 2);
        string arguments = words.Length > 1 ? words[1].Trim() : "";
        if (words[0] == "StaticResource")
            return FindResource(arguments);
        var binding = new Binding();
        int depth = 0, start = 0;
        for (int i = 0; i <= arguments.Length; i++)
        {
            // Splits at the commas that are not inside a nested extension.
            char c = i < arguments.Length ? arguments[i] : ',';
            depth += c == '{' ? 1 : c == '}' ? -1 : 0;
            if (c != ',' || depth > 0 || i == start) continue;
            string[] pair = arguments.Substring(start, i - start).Split('=', 2);
            start = i + 1;
            string value = pair[pair.Length - 1].Trim();
            typeof(Binding).GetProperty(pair.Length > 1 ? pair[0].Trim() : "Path")
                .SetValue(binding, value.StartsWith("{") ? Extension(value) : value);
        }
        return binding;
    }

    /// <summary>
    /// Looks in the resources of the elements being read, innermost first, then the application's.
    /// </summary>
    private object FindResource(string key)
    {
        foreach (FrameworkElement element in ancestors.OfType<FrameworkElement>().Reverse())
        {
            if (element.Resources.TryGetValue(key, out object value)) return value;
        }
        // A key found nowhere throws KeyNotFoundException here, not the XAML parse error that
        // Silverlight raises.
        return Application.Current.Resources[key];
    }

    private static object Convert(string text, Type type)
    {
        type = Nullable.GetUnderlyingType(type) ?? type;
        if (type.IsEnum)
            return Enum.Parse(type, text);
        if (type == typeof(Brush))
        {
            // Only colour names are read in this stub. A hex value such as #FF0000FF, which
            // Silverlight accepts, or an unknown name gives a fully transparent brush instead of
            // an error.
            Drawing.Color color = Drawing.Color.FromName(text);
            return new SolidColorBrush(new Color { A = color.A, R = color.R, G = color.G, B = color.B });
        }
        if (type == typeof(Thickness))
            return new Thickness(double.Parse(text, CultureInfo.InvariantCulture));
        if (type == typeof(GridLength))
            return text == "Auto" ? new GridLength(1, GridUnitType.Auto) : text == "*" ? new GridLength(1, GridUnitType.Star)
                : new GridLength(double.Parse(text, CultureInfo.InvariantCulture), GridUnitType.Pixel);
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }
}

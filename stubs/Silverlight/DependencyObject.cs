// Stand-in for the Silverlight runtime's dependency properties: values with defaults, change
// callbacks, and the change notice that bindings follow.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace System.Windows;

public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

public sealed class DependencyPropertyChangedEventArgs
{
}

public class PropertyMetadata
{
    internal object DefaultValue;
    internal PropertyChangedCallback Callback;

    public PropertyMetadata(object defaultValue)
    {
        DefaultValue = defaultValue;
    }

    public PropertyMetadata(PropertyChangedCallback propertyChangedCallback)
    {
        Callback = propertyChangedCallback;
    }
}

public sealed class DependencyProperty
{
    private static readonly List<DependencyProperty> registered = new List<DependencyProperty>();

    internal string Name;
    internal Type PropertyType, OwnerType;
    internal PropertyMetadata Metadata;

    public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
    {
        var property = new DependencyProperty { Name = name, PropertyType = propertyType, OwnerType = ownerType, Metadata = typeMetadata };
        registered.Add(property);
        return property;
    }

    public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
    {
        return Register(name, propertyType, ownerType, defaultMetadata);
    }

    /// <summary>
    /// The property of that name registered by the type or one of its bases.
    /// </summary>
    internal static DependencyProperty Find(Type type, string name)
    {
        // Static fields register the properties, and .NET runs them only when first read.
        for (Type t = type; t != null; t = t.BaseType)
            RuntimeHelpers.RunClassConstructor(t.TypeHandle);
        return registered.Last(p => p.Name == name && p.OwnerType.IsAssignableFrom(type));
    }
}

public class DependencyObject
{
    private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

    internal event Action<DependencyProperty> PropertyChanged;

    public object GetValue(DependencyProperty dp)
    {
        return values.TryGetValue(dp, out object value) ? value : dp.Metadata.DefaultValue;
    }

    public void SetValue(DependencyProperty dp, object value)
    {
        object oldValue = GetValue(dp);
        values[dp] = value;
        if (Equals(oldValue, value)) return;
        // The callback gets empty arguments in this stub, without the OldValue, NewValue and
        // Property that Silverlight passes.
        dp.Metadata.Callback?.Invoke(this, new DependencyPropertyChangedEventArgs());
        PropertyChanged?.Invoke(dp);
    }
}

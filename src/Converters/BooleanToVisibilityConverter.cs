using System;
using System.Windows;
using System.Windows.Data;

namespace BingMapBezierTest.Converters
{
    /// <summary>
    /// Bool to Visibility Converters
    /// </summary>
    /// <QualityBand>Preview</QualityBand>
    public sealed class BooleanToVisibilityConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members
        /// <summary>
        /// Converts a Boolean value to a System.Windows.Visibility value.
        /// </summary>
        /// <param name="value">
        /// The value to convert to a Boolean. This value must be a Boolean.
        /// </param>
        /// <param name="targetType">
        /// The type to convert to. This can only be the Visibility type.
        /// </param>
        /// <param name="parameter">
        /// Parameter. This property is not required.
        /// </param>
        /// <param name="culture">
        /// Culture. This property is not required.
        /// </param>
        /// <returns>
        /// If the value passed to this method is null or if its value is equal to false, 
        /// System.Windows.Visibility.Collapsed; otherwise be Visibility.Visible.
        /// </returns>
        public object Convert(object value, Type targetType,
                              object parameter,
                              System.Globalization.CultureInfo culture)
        {
            // Defaults to hidden, so null or any non-Boolean input collapses the element.
            bool visible = false;

            if (value is bool)
            {
                visible = (bool)value;
            }
            else if (value is bool?)
            {
                // A nullable bool that holds a value is boxed as a plain bool, so this branch adds
                // no case beyond the one above; an unchecked three-state box passes null and ends
                // up collapsed through the default.
                bool? nullable = (bool?)value;
                visible = nullable.HasValue ? nullable.Value : false;
            }

            // Returns Collapsed rather than Hidden because Silverlight has only these two
            // Visibility values.
            return visible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Converts a visiblity value to its associated Boolean value.
        /// </summary>
        /// <param name="value">
        /// The value to convert to a System.Windows.Visibility. This value must be a System.Windows.Visibility value.
        /// </param>
        /// <param name="targetType">
        /// Target type. This type can only be Visibility
        /// </param>
        /// <param name="parameter">
        /// Parameter. This property is not required.
        /// </param>
        /// <param name="culture">
        /// Culture. This argument is not used.
        /// </param>
        /// <returns>
        /// If the value is System.Windows.Visibility.Visible this method returns true. If the value 
        /// is System.Windows.Visibility.Collapsed, this method returns false.
        /// </returns>
        public object ConvertBack(object value, Type targetType,
                                  object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            // Only Visible maps back to true; any other value or type gives false.
            return (value is Visibility && (Visibility)value == Visibility.Visible);
        }
        #endregion
    }
}

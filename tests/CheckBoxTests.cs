/*
 * Checks that each check box on a started page shows and hides only its own map line, and tests
 * the BooleanToVisibilityConverter on its own.
 */
using System;
using System.Globalization;
using System.Windows;
using BingMapBezierTest.Converters;
using Xunit;

namespace BingMapBezierTest.Tests
{
    public class CheckBoxTests
    {
        [Fact]
        public void EachCheckBoxShowsAndHidesItsLine()
        {
            MainPage page = RouteTests.Start();
            // Both lines start out visible.
            Assert.Equal(Visibility.Visible, page.mbDurakGidis.Visibility);
            Assert.Equal(Visibility.Visible, page.mplDurakGidis.Visibility);

            page.chkBezier.IsChecked = false;
            Assert.Equal(Visibility.Collapsed, page.mbDurakGidis.Visibility);
            // Unchecking one box must leave the other line alone, which catches a box linked to
            // the wrong line.
            Assert.Equal(Visibility.Visible, page.mplDurakGidis.Visibility);
            page.chkBezier.IsChecked = true;
            // Checking the box again restores Visible, so the link follows every change and not
            // only the first.
            Assert.Equal(Visibility.Visible, page.mbDurakGidis.Visibility);

            page.chkPolyline.IsChecked = false;
            Assert.Equal(Visibility.Collapsed, page.mplDurakGidis.Visibility);
            Assert.Equal(Visibility.Visible, page.mbDurakGidis.Visibility);
            page.chkPolyline.IsChecked = true;
            Assert.Equal(Visibility.Visible, page.mplDurakGidis.Visibility);
        }

        [Fact]
        public void ConverterGivesVisibleOnlyForTrueAndTrueOnlyForVisible()
        {
            var converter = new BooleanToVisibilityConverter();
            Func<object, object> convert = v => converter.Convert(v, typeof(Visibility), null, CultureInfo.InvariantCulture);
            Func<object, object> back = v => converter.ConvertBack(v, typeof(bool), null, CultureInfo.InvariantCulture);

            Assert.Equal(Visibility.Visible, convert(true));
            Assert.Equal(Visibility.Collapsed, convert(false));
            // A null, which an indeterminate IsChecked gives, is not true and so hides.
            Assert.Equal(Visibility.Collapsed, convert(null));
            Assert.Equal(true, back(Visibility.Visible));
            Assert.Equal(false, back(Visibility.Collapsed));
            // ConvertBack gives false for anything but Visible, even a value that is not a
            // Visibility at all.
            Assert.Equal(false, back(true));
        }
    }
}

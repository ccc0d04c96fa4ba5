// What the Silverlight build generates from MainPage.xaml.
using System;
using System.Windows;
using System.Windows.Controls;
using BingMapBezierTest.Controls;
using Microsoft.Maps.MapControl;

namespace BingMapBezierTest
{
    public partial class MainPage : UserControl
    {
        internal Grid LayoutRoot;
        internal CheckBox chkBezier;
        internal CheckBox chkPolyline;
        internal Map myMap;
        internal MapLayer layerDurak;
        internal MapBezier mbDurakGidis;
        internal MapPolyline mplDurakGidis;

        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded) return;
            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("/BingMapBezierTest;component/MainPage.xaml", UriKind.Relative));
            LayoutRoot = (Grid)FindName("LayoutRoot");
            chkBezier = (CheckBox)FindName("chkBezier");
            chkPolyline = (CheckBox)FindName("chkPolyline");
            myMap = (Map)FindName("myMap");
            layerDurak = (MapLayer)FindName("layerDurak");
            mbDurakGidis = (MapBezier)FindName("mbDurakGidis");
            mplDurakGidis = (MapPolyline)FindName("mplDurakGidis");
        }
    }
}

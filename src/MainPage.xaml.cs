/*
 * Sets up the page's map when its load handler runs. The map is centred on a fixed latitude and
 * longitude at zoom level 13. The handler then builds one list of 39 locations in route order and
 * hands that same collection object to two controls declared in the page markup. The code does not
 * compute or read anything else; every coordinate is a literal.
 */
namespace BingMapBezierTest
{
    public partial class MainPage
    {
        /// <summary>
        /// InitializeComponent creates the named elements myMap, mplDurakGidis and mbDurakGidis. It
        /// must run before the load handler touches them, or those fields would still be null.
        /// </summary>
        public MainPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the page's Loaded event. By then the map control exists, so SetView and the
        /// Locations assignments can act on it.
        /// </summary>
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Location takes latitude first, then longitude. Zoom 13.0 is passed as a double.
            var location = new Microsoft.Maps.MapControl.Location(38.450358, 27.152880);
            myMap.SetView(location, 13.0);

            // The order of the Add calls is the order in which the points are joined. The first
            // location is the start and the one added last is the end.
            Microsoft.Maps.MapControl.LocationCollection durakKoorGidis = new Microsoft.Maps.MapControl.LocationCollection();
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.416220, 27.126250));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.42140, 27.12970));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.42566, 27.13269));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.43187, 27.13753));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.43448, 27.14213));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.43534, 27.14418));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.44023, 27.15076));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.44069, 27.15483));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.46405, 27.16314));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.46667, 27.16061));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.46719, 27.14855));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.46294, 27.12832));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.459580, 27.126451));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.45762, 27.12506));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.45599, 27.12228));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.45414, 27.11783));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.45196, 27.11546));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.45042, 27.11264));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.45034, 27.10854));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.45095, 27.10595));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.45260, 27.10217));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.45431, 27.10046));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.45744, 27.09791));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.45827, 27.09578));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.45978, 27.09185));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.46136, 27.08903));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.46376, 27.08618));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.46557, 27.08726));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.46922, 27.08398));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.46950, 27.07861));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.46828, 27.08117));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.46950, 27.07646));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.46953, 27.07227));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.46823, 27.06894));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.470679, 27.067074));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.47225, 27.07087));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.47360, 27.07390));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.47574, 27.07488));
            durakKoorGidis.Add(new Microsoft.Maps.MapControl.Location(38.47456, 27.06792));

            // Both controls receive the very same collection object, not two separate lists, so
            // they are given identical points in the same order.
            mplDurakGidis.Locations = durakKoorGidis;
            mbDurakGidis.Locations = durakKoorGidis;
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Museum.Host;
using Plugin.Geolocator;
using Xamarin.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Museum.Tests
{
    /// <summary>A new phone running the walking guide on the stand-in platform, over a new places database.</summary>
    class Phone
    {
        public Phone()
        {
            // Pages of an earlier phone still listen to the shared GPS: a new phone starts without them.
            typeof(GeolocatorStandIn).GetField(nameof(GeolocatorStandIn.PositionChanged), BindingFlags.Instance | BindingFlags.NonPublic).SetValue(CrossGeolocator.Current, null);
            PhonePlatform.Init();
            App = new App(Path.Combine(Directory.CreateTempSubdirectory("museum-tests").FullName, "places.db"));
            PhonePlatform.Render();
        }

        public App App { get; }
        public MainPage Main => (MainPage)App.MainPage;
        public NavigationPage Navigation => (NavigationPage)Main.Detail;
        public Page Current => Navigation.CurrentPage;

        public void Menu(string title)
        {
            var list = ((MasterPage)Main.Flyout).ListView;
            list.SelectedItem = list.ItemsSource.Cast<MasterPageItem>().Single(x => x.Title == title);
            PhonePlatform.Render();
        }

        /// <summary>Navigates, and shows the screen that results.</summary>
        public void Show(Func<Task> navigation)
        {
            navigation().Wait();
            PhonePlatform.Render();
        }

        public void Fix(double latitude, double longitude) => ((GeolocatorStandIn)CrossGeolocator.Current).Report(latitude, longitude);

        public static T Find<T>(Element element) where T : Element =>
            element as T ?? ((IElementController)element).LogicalChildren.Select(Find<T>).FirstOrDefault(x => x != null);

        public static Cell[] Rows(Page page) => ((ITemplatedItemsView<Cell>)Find<ListView>(page)).TemplatedItems.ToArray();
    }
}

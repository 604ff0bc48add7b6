/*
 * Keeps unvisited places' distances up to date from geolocator position updates and lists the
 * places sorted nearest first. When an unvisited place comes within 10 distance units, the device
 * vibrates, the place is marked visited both in the list and in the repository, and an alert
 * offers to open its details page. Because visited places are filtered out of later checks, each
 * place is announced once.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Museum.Helpers;
using Museum.Model;
using Museum.ModelView;
using Plugin.Geolocator.Abstractions;
using Plugin.Vibrate;
using Plugin.Vibrate.Abstractions;
using Xamarin.Forms;

namespace Museum
{
    public partial class ClosePlacePage : ContentPage
    {
        CloseViewModel ViewModel;
        IGeolocator locator;
        IVibrate vibrate;
        public ClosePlacePage()
        {

            vibrate = CrossVibrate.Current;
            locator = Plugin.Geolocator.CrossGeolocator.Current;
            InitializeComponent();
            ViewModel = new CloseViewModel();
            // OrderBy is lazy, so the order is worked out from the current distances each time the
            // list enumerates it.
            BindingContext = ViewModel.DistanceToPlaces.OrderBy(x => x.Distance);
            locator.DesiredAccuracy = 10;
            Start();
            // Clearing the selection stops a row from staying highlighted.
            ClosePlace.ItemSelected += (sender, e) => { ((ListView)sender).SelectedItem = null; };
            ClosePlace.ItemTapped += ClosePlace_ItemTapped;
        }

        private void ClosePlace_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null) return;

            ((ListView)sender).SelectedItem = null;
        }

        protected override void OnAppearing()
        {
            // Reassigning gives a fresh sorted view, so distances that changed while the page was
            // hidden show in the new order.
            BindingContext = ViewModel.DistanceToPlaces.OrderBy(x => x.Distance);
        }

        private async void Start()
        {

            // Listening is only started when the shared geolocator isn't already running; the
            // handler is attached either way.
            if (!locator.IsListening)
                await locator.StartListeningAsync(1, 1);
            locator.PositionChanged += Locator_PositionChanged;
        }



        private void Locator_PositionChanged(object sender, PositionEventArgs e)
        {
            ViewModel.Latitude = e.Position.Latitude;
            ViewModel.Longitude = e.Position.Longitude;
            // Visited places keep their last distance and are no longer recomputed.
            foreach (DistanceToPlace dist in ViewModel.DistanceToPlaces.Where(x => !x.Visites))
            {
                dist.Distance = Distance.GetToDistance(e.Position.Longitude, e.Position.Latitude, dist.Longitude, dist.Latitude);
            }
            new Task(() => Log()).Start();
            // Runs the proximity check after every distance has been refreshed for this position.
            CompareDistances();
        }

        private async Task CompareDistances()
        {
            foreach (DistanceToPlace place in ViewModel.DistanceToPlaces.Where(x => !x.Visites))
            {
                    
                // A distance of exactly 0 is excluded, so only places from 0 up to 10 units away
                // trigger.
                if (place.Distance <= 10 && place.Distance != 0)
                {
                    vibrate.Vibration(500);
                    Place model = App.Repository.GetPlace(place.Id);
                    // Setting the flag on both the list item and the stored row keeps the next
                    // position update from announcing the place again.
                    place.Visites = true;
                    model.Visites = true;
                    App.Repository.SavePlace(model);
                    // Awaiting the answer means any other nearby place is only announced after
                    // this alert is closed.
                    var answer = await DisplayAlert("Поздравляю!", $"Вы открыли неизвестный объект №{model.Id}", "Посмотреть", "Отмена");
                    if (answer)
                    {
                        DetailsPage details = new DetailsPage(App.Repository.GetPlace(model.Id));
                        await Navigation.PushAsync(details);
                    }
                }

            }


        }

        private void Log()
        {
            foreach (DistanceToPlace i in ViewModel.DistanceToPlaces)
            {

            }
        }
    }
}

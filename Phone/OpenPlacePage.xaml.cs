/*
 * Lists places from OpenViewModel and opens a details page for the one the user selects.
 */
using System;
using Museum.Model;
using Museum.ModelView;
using Xamarin.Forms;

namespace Museum
{
    public partial class OpenPlacePage : ContentPage
    {
       OpenViewModel ViewModel;
        public OpenPlacePage()
        {
            InitializeComponent();
            ViewModel = new OpenViewModel();
            BindingContext = ViewModel.Places;
            OpenListPlace.ItemsSource = ViewModel.Places;
        }

        protected override void OnAppearing()
        {
            // Rebinding on each appearance shows places that were marked visited while this page
            // was away.
            ViewModel = new OpenViewModel();
            BindingContext = ViewModel.Places;
           OpenListPlace.ItemsSource = ViewModel.Places;
        }

        private async void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The selected item must be a Place for this cast to succeed.
            DetailsPage open = new DetailsPage((Place)e.SelectedItem);
            await Navigation.PushAsync(open);
        }
    }
   
}

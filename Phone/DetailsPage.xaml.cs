/*
 * Shows one place, with its name as the title and a list pairing each of its pictures, streamed
 * from embedded resources, with its description.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Museum
{
	public partial class DetailsPage : ContentPage
	{
        public DetailsPage()
        {
            InitializeComponent();
        }
        public DetailsPage(Model.Place place)
        {
            InitializeComponent();

            Title = place.Name;
            BindingContext = place;
            // Used only to find the assembly that holds the embedded picture resources.
            var assembly = typeof(OpenPlacePage).GetTypeInfo().Assembly;

            IEnumerable<Model.Picture> pictures = App.Repository.GetPictures();
            var dict = new Dictionary<ImageSource, string>();
            foreach (var p in pictures)
            {
                // All pictures are fetched, then only those whose PlaceId matches this place
                // are kept.
                if (p.PlaceId == place.Id)
                {
                    dict.Add(ImageSource.FromStream(() =>
                    {
                        // Runs when the image loads, so a picture named x.jpg reads resource
                        // Museum.x.jpg.
                        return assembly.GetManifestResourceStream(String.Format("Museum.{0}",p.Name));
                    }),p.Description);
                }
            }
            listView.ItemTemplate = new DataTemplate(typeof(CustomCell));
            listView.ItemsSource = dict;

        }
	}
}

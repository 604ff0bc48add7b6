/*
 * Hosts the menu and detail pages, and swaps the detail for a new instance of whichever page type
 * the menu item names.
 */
using System;
using Xamarin.Forms;

namespace Museum
{
    public partial class MainPage : MasterDetailPage
    {
        
        public MainPage()
        {
            InitializeComponent();

            MasterPage.ListView.ItemSelected += OnItemSelected;
            if (Device.OS == TargetPlatform.Windows)
            {
                Master.Icon = "home.png";

            }
        }

		void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			var item = e.SelectedItem as MasterPageItem;
			if (item != null)
			{
			    try
			    {
			        // A new page is built on every selection, so its constructor runs again; the
			        // type needs a public parameterless constructor.
			        Detail = new NavigationPage((Page) Activator.CreateInstance(item.TargetType));
			        // ItemSelected only fires on a change, so clearing the selection lets the same
			        // item be chosen again.
			        MasterPage.ListView.SelectedItem = null;
			        IsPresented = false;
			    }
			    catch (Exception)
			    {
			        // ignored
			    }
			}
		}
	}
}

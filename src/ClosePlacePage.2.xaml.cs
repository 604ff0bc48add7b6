/*
 * Page for places not yet visited; its constructor only loads the XAML-defined layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Geolocator;
using  Plugin.Geolocator.Abstractions;
using Plugin.Vibrate;

namespace Museum
{
	public partial class ClosePlacePage : ContentPage
	{
	    public ClosePlacePage ()
		{
			InitializeComponent ();
        }
	}
}

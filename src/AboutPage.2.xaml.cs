/*
 * Shows the about page, whose content is defined in its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Museum
{
    public partial class AboutPage : ContentPage
    {
        public AboutPage()
        {
            InitializeComponent();
        }
    }
}

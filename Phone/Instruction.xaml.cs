/*
 * Shows the instructions page, whose content is defined in its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Museum
{
    public partial class Instruction : ContentPage
    {
        public Instruction()
        {
            InitializeComponent();
        }
    }
}

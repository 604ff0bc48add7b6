/*
 * Builds the side menu as a list of four entries, each a title paired with the page type it opens.
 * The list control is exposed so that other code can respond to selections.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using  Xamarin.Forms.Xaml;


namespace Museum
{
    public partial class MasterPage : ContentPage
    {
        /// <summary>
        /// Gives outside code access to the XAML-named list, for example to subscribe to item
        /// selection.
        /// </summary>
        public ListView ListView { get { return listView; } }

        public MasterPage()
        {
            InitializeComponent();

            // Entries appear in the menu in the order they are added here.
            var masterPageItems = new List<MasterPageItem>();
            masterPageItems.Add(new MasterPageItem
            {
                Title = "Не открытые места",
                TargetType = typeof(ClosePlacePage)
            });
            masterPageItems.Add(new MasterPageItem
            {
                Title = "Открытые места",
                TargetType = typeof(OpenPlacePage)
            });
            masterPageItems.Add(new MasterPageItem
            {
                Title = "О приложении",
                TargetType = typeof(AboutPage)
            });
            masterPageItems.Add(new MasterPageItem
            {
                Title = "Инструкция",
                TargetType = typeof(Instruction)
            });


            // Set after InitializeComponent, because listView exists only once the XAML has
            // loaded.
            listView.ItemsSource = masterPageItems;
        }
    }
}

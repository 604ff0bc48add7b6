/*
 * A list row that stacks an image above an orange, right-aligned label. The bound item must expose
 * Key for the image source and Value for the text.
 */
using Xamarin.Forms;

namespace Museum
{
    public class CustomCell : ViewCell
    {


        public CustomCell()
        {
            Image im = new Image();
          
            
            StackLayout parent = new StackLayout();
            StackLayout vertical = new StackLayout();
            Label nameLabel = new Label();
            nameLabel.SetBinding(Label.TextProperty, "Value");
            im.SetBinding(Image.SourceProperty, "Key");
            vertical.Orientation = StackOrientation.Vertical;
          
            nameLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
            nameLabel.TextColor = Color.FromHex("#f35e20");
            vertical.Children.Add(im);
            vertical.Children.Add(nameLabel);
            parent.Children.Add(vertical);
            View = parent;

        }



    }
}

/*
 * The view model that AboutPage binds; the page's text does not depend on it, so it holds nothing.
 */
namespace Museum.ModelView
{
    public class MyLocationViewModel
    {
    }
}

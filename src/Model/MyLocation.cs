/*
 * Holds a latitude, a longitude and a distance value.
 */
namespace Museum.Model
{
    public class MyLocation
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Distance { get; set; }
    }
}

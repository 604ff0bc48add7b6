/*
 * Holds a latitude, a longitude and a distance value; a changed distance is announced, so a list
 * row bound to it shows the new value.
 */
using System.ComponentModel;

namespace Museum.Model
{
    public class MyLocation : INotifyPropertyChanged
    {
        double distance;

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Distance
        {
            get { return distance; }
            set { distance = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Distance))); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}

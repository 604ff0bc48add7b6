/*
 * Stand-in for the GPS plugin (Xam.Plugin.Geolocator), which is a device and is not served here.
 * Only the members ClosePlacePage calls. It has no receiver: the host hands it positions through
 * Report, and while listening it raises PositionChanged with each of them.
 */
using System;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class PositionEventArgs : EventArgs
    {
        public PositionEventArgs(Position position)
        {
            Position = position;
        }

        public Position Position { get; }
    }

    public interface IGeolocator
    {
        double DesiredAccuracy { get; set; }
        bool IsListening { get; }
        Task<bool> StartListeningAsync(int minTime, double minDistance);
        event EventHandler<PositionEventArgs> PositionChanged;
    }
}

namespace Plugin.Geolocator
{
    public class GeolocatorStandIn : IGeolocator
    {
        public double DesiredAccuracy { get; set; }
        public bool IsListening { get; private set; }
        public event EventHandler<PositionEventArgs> PositionChanged;

        public Task<bool> StartListeningAsync(int minTime, double minDistance)
        {
            IsListening = true;
            return Task.FromResult(true);
        }

        /// <summary>
        /// The host's GPS fix; nobody hears it until listening has started.
        /// </summary>
        public void Report(double latitude, double longitude)
        {
            if (IsListening)
                PositionChanged?.Invoke(this, new PositionEventArgs(new Position { Latitude = latitude, Longitude = longitude }));
        }
    }

    public static class CrossGeolocator
    {
        public static IGeolocator Current { get; } = new GeolocatorStandIn();
    }
}

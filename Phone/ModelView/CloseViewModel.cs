/*
 * Holds one DistanceToPlace for each place of the app-wide repository not yet visited, and the
 * last GPS position. The places are held as a list, so the distances and visited flags that the
 * page sets on them stay.
 */
using System.Collections.Generic;
using System.Linq;
using Museum.Model;

namespace Museum.ModelView
{
    public class CloseViewModel
    {
        public List<DistanceToPlace> DistanceToPlaces { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }

        public CloseViewModel()
        {
            DistanceToPlaces = App.Repository.GetPlaces().Where(x => !x.Visites)
                .Select(x => new DistanceToPlace { Id = x.Id, Name = x.Name, Latitude = x.Latitude, Longitude = x.Longitude })
                .ToList();
        }
    }
}

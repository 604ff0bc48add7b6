/*
 * A place of the list of places not yet visited: its key, name and visited flag beside the
 * coordinates and the distance from the last GPS position that MyLocation holds.
 */
namespace Museum.Model
{
    public class DistanceToPlace : MyLocation
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Visites { get; set; }
    }
}

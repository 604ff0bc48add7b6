/*
 * Represents one exhibit with name and description, tied by nullable keys to a hall and a worker,
 * each also reachable by navigation.
 */
namespace Museum
{
    using System;
    
    public partial class Exhibits
    {
        public int ExhibitID { get; set; }
        public string ExhibitName { get; set; }
        public string Description { get; set; }
        public Nullable<int> Responsible { get; set; }
        public Nullable<int> HallExhibit { get; set; }
    
        public virtual Halls Halls { get; set; }
        public virtual Workers Workers { get; set; }
    }
}

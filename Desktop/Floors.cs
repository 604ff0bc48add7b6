/*
 * Represents a floor with an optional number and the halls on it.
 */
namespace Museum
{
    using System;
    using System.Collections.Generic;
    
    public partial class Floors
    {
        public Floors()
        {
            // Starts empty so halls can be added to a new floor without a null check.
            this.Halls = new HashSet<Halls>();
        }
    
        public int FloorID { get; set; }
        public Nullable<int> FloorNumber { get; set; }
    
        public virtual ICollection<Halls> Halls { get; set; }
    }
}

/*
 * Represents a named hall on an optional floor, with its excursions and exhibits. Both collections
 * are created empty in the constructor, so a new hall can gather them at once.
 */
namespace Museum
{
    using System;
    using System.Collections.Generic;
    
    public partial class Halls
    {
        public Halls()
        {
            this.Excursions = new HashSet<Excursions>();
            this.Exhibits = new HashSet<Exhibits>();
        }
    
        public int HallID { get; set; }
        public string HallName { get; set; }
        public Nullable<int> Floor { get; set; }
    
        public virtual ICollection<Excursions> Excursions { get; set; }
        public virtual ICollection<Exhibits> Exhibits { get; set; }
        public virtual Floors Floors { get; set; }
    }
}

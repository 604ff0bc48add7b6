/*
 * Represents one excursion tied by nullable keys to a hall and a responsible worker, with
 * navigation properties to both and helpers that format time and date.
 */
namespace Museum
{
    using System;
    using System.Linq;
    
    public partial class Excursions
    {
        public int ExcursionID { get; set; }
        public Nullable<int> HallExcursion { get; set; }
        public Nullable<int> Responsible { get; set; }
        public string TimeExcursion { get; set; }
        public Nullable<System.DateTime> DateExcursion { get; set; }
        public Nullable<int> CountPeople { get; set; }
        public Nullable<decimal> Price { get; set; }

        public virtual Halls Halls { get; set; }
        public virtual Workers Workers { get; set; }

        public string TimeEx
        {
            get
            {
                // Trims and keeps up to five characters, e.g. "14:00:00" becomes "14:00"; a null
                // time yields an empty string.
                return new string((TimeExcursion ?? "").Trim().Take(5).ToArray());
            }
        }
        public string DateEx
        {
            get
            {
                return DateExcursion?.ToShortDateString();
            }
        }
    }
}

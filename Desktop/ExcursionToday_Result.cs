/*
 * Holds one excursion row with hall and person name fields, plus read-only properties that format
 * the time, date and name for display.
 */
namespace Museum
{
    using System;
    using System.Linq;
    
    public partial class ExcursionToday_Result
    {
        public int ExcursionID { get; set; }
        public string HallName { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string TimeExcursion { get; set; }
        public Nullable<System.DateTime> DateExcursion { get; set; }
        public Nullable<int> CountPeople { get; set; }
        public Nullable<decimal> Price { get; set; }
        public string TimeEx
        {
            get
            {
                // Trims, then keeps at most five characters, so "09:30:00" becomes "09:30"; a null
                // time gives an empty string.
                return new string((TimeExcursion ?? "").Trim().Take(5).ToArray());
            }
        }
        public string DateEx
        {
            get
            {
                // Null when no date is set; otherwise the short date in the current culture.
                return DateExcursion?.ToShortDateString();
            }
        }
        public string CutFullName
        {
            get
            {
                // FirstName and LastName must be non-empty; "First", "Middle", "Last" gives "First
                // M.L." with no space between initials, and a blank middle name gives "First L.".
                return FirstName.Trim() + " " + (string.IsNullOrWhiteSpace(MiddleName) ? "" : MiddleName.Trim().Substring(0, 1) + ".") + LastName.Trim().Substring(0, 1) + ".";
            }
        }
    }
}

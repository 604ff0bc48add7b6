/*
 * Represents a worker with name, gender, birthday, post and phone, linked to excursion and exhibit
 * collections that start empty. Read-only properties trim the stored names and build full,
 * shortened and date strings for display.
 */
namespace Museum
{
    using System;
    using System.Collections.Generic;
    
    public partial class Workers
    {
        public Workers()
        {
            this.Excursions = new HashSet<Excursions>();
            this.Exhibits = new HashSet<Exhibits>();
        }
    
        public int WorkerID { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public Nullable<int> Gender { get; set; }
        public Nullable<System.DateTime> Birthday { get; set; }
        public Nullable<int> Post { get; set; }
        public string Phone { get; set; }

        public virtual ICollection<Excursions> Excursions { get; set; }
        public virtual ICollection<Exhibits> Exhibits { get; set; }
        public virtual Genders Genders { get; set; }
        public virtual Posts Posts { get; set; }

        public string FName
        {
            get
            {
                // Trims surrounding spaces; FirstName must not be null or this throws.
                return FirstName.Trim();
            }
        }
        public string MName
        {
            get
            {
                // Null-conditional, so a missing middle name gives null instead of throwing.
                return MiddleName?.Trim();
            }
        }
        public string LName
        {
            get
            {
                return LastName.Trim();
            }
        }
        public string FullName
        {
            get
            {
                // A null middle name still leaves two spaces, e.g. "First  Last".
                return FirstName.Trim() + " " + MiddleName?.Trim() + " " + LastName.Trim();
            }
        }
        public string CutFullName
        {
            get
            {
                // LastName must be non-empty; "First", "Middle", "Last" gives "First M.L.", and a
                // blank middle name gives "First L.".
                return FirstName.Trim() + " " + (string.IsNullOrWhiteSpace(MiddleName) ? "" : MiddleName.Trim().Substring(0, 1) + ".") + LastName.Trim().Substring(0, 1) + ".";
            }
        }
        public string BDay
        {
            get
            {
                // Null when no birthday is set; otherwise the short date in the current culture.
                return Birthday?.ToShortDateString();
            }
        }
    }
}

/*
 * Represents a gender name and the workers that refer to it.
 */
namespace Museum
{
    using System.Collections.Generic;
    
    public partial class Genders
    {
        public Genders()
        {
            // Starts empty so workers can be added to a new gender directly.
            this.Workers = new HashSet<Workers>();
        }
    
        public int GenderID { get; set; }
        public string GenderName { get; set; }
    
        public virtual ICollection<Workers> Workers { get; set; }
    }
}

/*
 * Represents a job post with an optional salary and the workers holding it.
 */
namespace Museum
{
    using System;
    using System.Collections.Generic;
    
    public partial class Posts
    {
        public Posts()
        {
            // Starts empty so workers can be added to a new post directly.
            this.Workers = new HashSet<Workers>();
        }
    
        public int PostID { get; set; }
        public string PostName { get; set; }
        public Nullable<decimal> Salary { get; set; }
    
        public virtual ICollection<Workers> Workers { get; set; }
    }
}

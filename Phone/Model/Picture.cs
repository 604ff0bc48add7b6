/*
 * A row of the Picture table, keyed by an auto-incremented "id" column, with a name, a description
 * and a PlaceId.
 */
using System.Runtime.CompilerServices;
using SQLite;

namespace Museum.Model
{
    [Table("Picture")]
   public  class Picture
    {
        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        
        public int PlaceId { get; set; }

    }
}

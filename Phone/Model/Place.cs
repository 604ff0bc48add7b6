using System.Runtime.CompilerServices;
using SQLite;

namespace Museum.Model
{
    /// <summary>
    /// A row of the Place table. Its coordinates feed the distance check, and Visites is set and
    /// saved once the visitor comes within range.
    /// </summary>
    [Table("Place")]
  public  class Place
    {
        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        ///<summary>
        /// Проверка посетил ли пользователь данное место
        /// </summary>
        public bool Visites { get; set; }
        public string BuildingType { get; set; }

    }
}

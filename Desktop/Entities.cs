/*
 * Exposes the museum database through Entity Framework, with one DbSet per table and a wrapper for
 * the ExcursionToday database function, all using the connection string named Entities.
 */
namespace Museum
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;

    public class Entities : DbContext
    {
        public Entities()
            : base("name=Entities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Code-first model building is refused, so the model must come from the mapping
            // metadata named by that connection string.
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<Excursions> Excursions { get; set; }
        public virtual DbSet<Exhibits> Exhibits { get; set; }
        public virtual DbSet<Floors> Floors { get; set; }
        public virtual DbSet<Genders> Genders { get; set; }
        public virtual DbSet<Halls> Halls { get; set; }
        public virtual DbSet<Posts> Posts { get; set; }
        public virtual DbSet<sysdiagrams> sysdiagrams { get; set; }
        public virtual DbSet<Workers> Workers { get; set; }
    
        public virtual ObjectResult<ExcursionToday_Result> ExcursionToday()
        {
            // Runs ExcursionToday through the underlying ObjectContext and maps each row to
            // ExcursionToday_Result; the result can be enumerated only once.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<ExcursionToday_Result>("ExcursionToday");
        }
    }
}

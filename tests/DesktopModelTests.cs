/*
 * Checks the desktop app's Entity Framework model, with SQL Server providers registered in code
 * and the connection string read from the desktop config. It generates SQL for every entity set
 * with its navigations, then matches the ExcursionToday function import to its result class and
 * store function. A second test checks the display strings the entity classes build from padded
 * names, times and dates. The extern alias reaches the desktop assembly's Museum types separately
 * from the phone app's.
 */
extern alias desktop;

using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.SqlServer;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using desktop::Museum;
using Xunit;

namespace Museum.Tests.Desktop
{
    public class DesktopModelTests
    {
        /// <summary>
        /// Registers the SqlClient provider services and factory that query generation for SQL
        /// Server needs.
        /// </summary>
        class SqlServerConfiguration : DbConfiguration
        {
            public SqlServerConfiguration()
            {
                // What App.config's entityFramework section gives the desktop app on .NET Framework.
                SetProviderServices("System.Data.SqlClient", SqlProviderServices.Instance);
                SetProviderFactory("System.Data.SqlClient", SqlClientFactory.Instance);
            }
        }

        [Fact]
        public void ModelOfAppConfigMapsEveryEntityAssociationAndTodaysExcursions()
        {
            // Runs before any context is built, since the configuration is fixed once Entity
            // Framework is first used.
            DbConfiguration.SetConfiguration(new SqlServerConfiguration());
            // EntityConnection finds its provider by invariant name through DbProviderFactories,
            // so the name is registered here.
            DbProviderFactories.RegisterFactory("System.Data.SqlClient", SqlClientFactory.Instance);
            // Single throws unless exactly one add element is named Entities.
            var connectionString = XDocument.Load("Desktop.App.config").Descendants("add")
                .Single(x => (string)x.Attribute("name") == "Entities").Attribute("connectionString").Value;

            using (var context = new ObjectContext(new EntityConnection(connectionString.Replace("res://*/", "res://Museum.Desktop/"))))
            {
                var workspace = context.MetadataWorkspace;
                // Loads the entity classes so GetObjectSpaceType below can map conceptual types to
                // them.
                workspace.LoadFromAssembly(typeof(Entities).Assembly);
                context.DefaultContainerName = nameof(Entities);

                // Building each query's SQL checks the mapping of every set and association it touches.
                var sql = context.CreateObjectSet<Excursions>().Include("Halls.Floors").Include("Workers.Genders").Include("Workers.Posts").ToTraceString()
                    + context.CreateObjectSet<Exhibits>().Include("Halls").Include("Workers").ToTraceString()
                    + context.CreateObjectSet<Floors>().Include("Halls").ToTraceString()
                    + context.CreateObjectSet<Genders>().Include("Workers").ToTraceString()
                    + context.CreateObjectSet<Halls>().Include("Excursions").Include("Exhibits").ToTraceString()
                    + context.CreateObjectSet<Posts>().Include("Workers").ToTraceString()
                    + context.CreateObjectSet<Workers>().Include("Excursions").Include("Exhibits").ToTraceString()
                    + context.CreateObjectSet<sysdiagrams>().ToTraceString();
                // ToTraceString throws on a set or association that fails to map, so reaching here
                // covers them all; one table name samples the text.
                Assert.Contains("[dbo].[Excursions]", sql);

                var today = workspace.GetEntityContainer("Entities", DataSpace.CSpace).FunctionImports.Single(f => f.Name == "ExcursionToday");
                // The import returns a collection, so its element type is unwrapped to reach the
                // complex row type.
                var row = (ComplexType)((CollectionType)today.ReturnParameter.TypeUsage.EdmType).TypeUsage.EdmType;
                Assert.Equal(typeof(ExcursionToday_Result).FullName, workspace.GetObjectSpaceType(row).FullName);
                Assert.Contains(workspace.GetItems<EdmFunction>(DataSpace.SSpace), f => f.FullName == "MuseumModel.Store.ExcursionToday");
            }
        }

        [Fact]
        public void RowTextsHoldWithoutMiddleNameDateOrFullTime()
        {
            // Pins the culture so short dates print month/day/year.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            var day = new DateTime(2026, 1, 5);

            // Trailing spaces are trimmed, and CutFullName keeps the first name plus the last
            // name's initial.
            var worker = new Workers { FirstName = "Анна      ", LastName = "Петрова   ", Birthday = day };
            Assert.Equal(("Анна П.", "1/5/2026"), (worker.CutFullName, worker.BDay));
            worker.Birthday = null;
            Assert.Null(worker.BDay);

            // TimeEx drops the padding, and DateEx stays null with no date set.
            var excursion = new Excursions { TimeExcursion = "9:00      " };
            Assert.Equal(("9:00", null), (excursion.TimeEx, excursion.DateEx));
            // Seconds are cut, leaving hours and minutes.
            excursion.TimeExcursion = "10:00:00";
            Assert.Equal("10:00", excursion.TimeEx);

            // With a middle name both initials follow the first name, and an unset time gives an
            // empty TimeEx.
            var today = new ExcursionToday_Result { FirstName = "Анна", MiddleName = "Ивановна", LastName = "Петрова", DateExcursion = day };
            Assert.Equal(("Анна И.П.", "1/5/2026", ""), (today.CutFullName, today.DateEx, today.TimeEx));
        }
    }
}

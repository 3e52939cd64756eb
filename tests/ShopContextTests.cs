/*
 * xUnit tests that open a context built on the Npgsql base against a local PostgreSQL server. One
 * test checks the dictionary-based SQL helper and the other checks which schema the tables are
 * mapped into. ShopConfiguration registers a null initializer for ShopContext, so Entity Framework
 * does not try to create or check the database.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Xml;
using Sellerix.DAL.Repositories.Npgsql;
using Xunit;

namespace Tests
{
    public class ShopConfiguration : NpgSqlConfiguration
    {
        public ShopConfiguration()
        {
            SetDatabaseInitializer<ShopContext>(null);
        }
    }

    public class Product
    {
        public int Id { get; set; }
    }

    public class ShopContext : NpgsqlBaseEFContext
    {
        public ShopContext() : base("Host=localhost;Username=postgres;Password=postgres")
        {
        }

        public DbSet<Product> Products { get; set; }
    }

    public class ShopContextTests
    {
        [Fact]
        public void RunsSqlWithDictionaryParametersOnPostgreSql()
        {
            using (var context = new ShopContext())
            {
                // The key "s" is matched to @s in the SQL, so "a" || 1 should give "a1".
                var parameters = new Dictionary<string, object> { { "s", "a" }, { "n", 1 } };
                Assert.Equal("a1", context.SqlQuery<string>("SELECT @s || @n", parameters).Single());
                // With no placeholders, an empty dictionary still has to yield a valid query.
                Assert.Equal("b", context.SqlQuery<string>("SELECT 'b'", new Dictionary<string, object>()).Single());
            }
        }

        [Fact]
        public void MapsTablesIntoSchemaDbo()
        {
            var text = new StringWriter();
            using (var context = new ShopContext())
            using (var writer = XmlWriter.Create(text))
            {
                EdmxWriter.WriteEdmx(context, writer);
            }
            // This reads the store mapping written to the EDMX, so it checks the model and never
            // queries a table.
            Assert.Contains("Schema=\"dbo\" Table=\"Products\"", text.ToString());
        }
    }
}

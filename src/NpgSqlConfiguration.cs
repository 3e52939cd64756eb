/*
 * Registers Npgsql's provider factory and provider services with Entity Framework under the name
 * "Npgsql", and makes Npgsql connections the default connection factory.
 */
using System.Data.Entity;
using Npgsql;

namespace Sellerix.DAL.Repositories.Npgsql
{
    public abstract class NpgSqlConfiguration : DbConfiguration
    {
        public NpgSqlConfiguration()
        {
            SetProviderFactory("Npgsql", NpgsqlFactory.Instance);
            SetProviderServices("Npgsql", NpgsqlServices.Instance);
            SetDefaultConnectionFactory(new NpgsqlConnectionFactory());
        }
    }
}

/*
 * Gives Entity Framework contexts built on BaseEntityContext a PostgreSQL base: the constructors
 * forward to the matching base constructors, model building maps tables to the "dbo" schema by
 * default, and parameter dictionaries become Npgsql parameters.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Npgsql;
using Sellerix.DAL.Repositories.DbHelper;

namespace Sellerix.DAL.Repositories.Npgsql
{
    public abstract class NpgsqlBaseEFContext : BaseEntityContext
    {
        protected NpgsqlBaseEFContext()
        {
        }

        protected NpgsqlBaseEFContext(string nameOrConnectionString) : base(nameOrConnectionString)
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);
            // Runs after the base model setup, so entities with no schema of their own land in
            // "dbo" rather than the provider default.
            modelBuilder.HasDefaultSchema("dbo");
        }

        protected NpgsqlBaseEFContext(DbCompiledModel model) : base(model)
        {
        }

        protected NpgsqlBaseEFContext(string nameOrConnectionString, DbCompiledModel model) : base(nameOrConnectionString, model)
        {
        }

        protected NpgsqlBaseEFContext(DbConnection existingConnection, bool contextOwnsConnection) : base(existingConnection, contextOwnsConnection)
        {
        }


        protected NpgsqlBaseEFContext(DbConnection existingConnection, DbCompiledModel model, bool contextOwnsConnection) : base(existingConnection, model, contextOwnsConnection)
        {
        }

        protected NpgsqlBaseEFContext(ObjectContext objectContext, bool dbContextOwnsObjectContext) : base(objectContext, dbContextOwnsObjectContext)
        {
        }

        protected sealed override object[] CreateParameters(Dictionary<string, object> dictionary)
        {
            // Each key/value pair becomes one NpgsqlParameter; for example {"id": 5} yields a
            // single parameter named id with value 5. The override is sealed, so subclasses cannot
            // change this mapping.
            return dictionary.Select(x => new NpgsqlParameter(x.Key, x.Value)).ToArray<object>();
        }
    }
}

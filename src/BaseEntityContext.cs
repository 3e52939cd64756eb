/*
 * An abstract Entity Framework DbContext that passes each constructor overload straight to
 * DbContext and adds a raw SQL query helper that takes its parameters as a name-to-value
 * dictionary. Subclasses decide how that dictionary becomes provider parameter objects, and
 * SqlQuery hands the result to Database.SqlQuery.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;

namespace Sellerix.DAL.Repositories.DbHelper
{
    public abstract class BaseEntityContext : DbContext
    {
        protected BaseEntityContext()
        {
        }

        protected BaseEntityContext(string nameOrConnectionString) : base(nameOrConnectionString)
        {
        }

        protected BaseEntityContext(DbCompiledModel model) : base(model)
        {
        }

        protected BaseEntityContext(string nameOrConnectionString, DbCompiledModel model) : base(nameOrConnectionString, model)
        {
        }

        protected BaseEntityContext(DbConnection existingConnection, bool contextOwnsConnection) : base(existingConnection, contextOwnsConnection)
        {
        }

        protected BaseEntityContext(DbConnection existingConnection, DbCompiledModel model, bool contextOwnsConnection) : base(existingConnection, model, contextOwnsConnection)
        {
        }

        protected BaseEntityContext(ObjectContext objectContext, bool dbContextOwnsObjectContext) : base(objectContext, dbContextOwnsObjectContext)
        {
        }

        /// <summary>
        /// Implementations turn each dictionary entry into a parameter object. The tests pass an
        /// empty dictionary when the SQL has no placeholders, so implementations must handle that
        /// case too.
        /// </summary>
        protected abstract object[] CreateParameters(Dictionary<string, object> dictionary);

        public IEnumerable<T> SqlQuery<T>(string sql, Dictionary<string, object> parameters)
        {
            // The query runs when the result is enumerated, not when this method returns.
            return Database.SqlQuery<T>(sql, CreateParameters(parameters));
        }
    }
}

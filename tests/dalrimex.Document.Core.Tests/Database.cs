/*
 * Gives tests a fresh PostgreSQL database through the data source and options the example context
 * builds: the constructor drops and recreates the schema, Save writes rows, Refused expects a
 * SQLSTATE, and Dispose frees the data source.
 */
using dalrimex.Document.Core.Example;
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace dalrimex.Document.Core.Tests {

    /// <summary>
    /// The tests' own database, recreated once per run, joined as the example joins it.
    /// </summary>
    public sealed class Database : IDisposable {

        public NpgsqlDataSource DataSource { get; }

        private readonly DbContextOptions<DocumentDbContext> options;

        public Database() {
            // DOCUMENT_TEST_DB overrides the local default connection string.
            DataSource = DocumentDbContext.CreateDataSource(Environment.GetEnvironmentVariable("DOCUMENT_TEST_DB")
                ?? "Host=localhost;Username=postgres;Password=postgres;Database=document_tests");
            options = DocumentDbContext.CreateOptions(DataSource);
            using var context = NewContext();
            // EnsureCreated does nothing on an existing database, so deleting first makes the
            // schema follow the current model.
            context.Database.EnsureDeleted();
            context.Database.EnsureCreated();
        }

        public DocumentDbContext NewContext() => new(options);

        public void Save(params object[] entities) {
            // A new context per call keeps tracked entities from carrying over between saves.
            using var context = NewContext();
            context.AddRange(entities);
            context.SaveChanges();
        }

        /// <summary>
        /// Asserts that PostgreSQL refuses the rows with the given SQLSTATE.
        /// </summary>
        public void Refused(string sqlState, params object[] entities) {
            var error = Assert.Throws<DbUpdateException>(() => Save(entities));
            // The inner exception must be a PostgresException; for example, "23505" expects a
            // unique-key violation.
            Assert.Equal(sqlState, Assert.IsType<PostgresException>(error.InnerException).SqlState);
        }

        public void Dispose() => DataSource.Dispose();
    }
}

using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Data.Sqlite;

namespace webAPI.Tests
{
    /// <summary>
    /// The real Program on a SQLite file of its own, deleted on dispose when this instance made it.
    /// </summary>
    internal class TestApp : WebApplicationFactory<Program>
    {
        private readonly bool _ownsFile;

        public TestApp(string dbPath = null)
        {
            _ownsFile = dbPath == null;
            DbPath = dbPath ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        }

        public string DbPath { get; }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.UseSetting("ConnectionStrings:DefaultConnection", "Data Source=" + DbPath);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (!_ownsFile) return;
            SqliteConnection.ClearAllPools();
            foreach (var file in new[] { DbPath, DbPath + "-wal", DbPath + "-shm" }) File.Delete(file);
        }
    }
}

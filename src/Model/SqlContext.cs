/*
 * EF Core context for the three client tables; services reach them through db.Set<T>, and
 * EnsureCreated builds the tables from these DbSets.
 */
using Microsoft.EntityFrameworkCore;
using Model.ClientSection;

namespace Model
{
    public class SqlContext : DbContext
    {
        public SqlContext(DbContextOptions<SqlContext> options) : base(options)
        {
        }

        public DbSet<ClientConfiguration> ClientConfigurations { get; set; }
        public DbSet<ClientLocker> ClientLockers { get; set; }
        public DbSet<ClientStock> ClientStocks { get; set; }
    }
}

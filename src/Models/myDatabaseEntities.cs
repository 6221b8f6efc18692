/*
 * EF Core context exposing the Items, Customers and Admins tables. When it is configured, it reads
 * the myDatabaseEntities connection string from the application configuration and connects to
 * PostgreSQL through Npgsql.
 */
using System.Configuration;
using Microsoft.EntityFrameworkCore;

namespace MvcApplication2.Models
{
    public class myDatabaseEntities : DbContext
    {
        public DbSet<Item> Items { get; set; }
        public DbSet<Customer> Customers { get; set; }
        public DbSet<Admin> Admins { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseNpgsql(ConfigurationManager.ConnectionStrings["myDatabaseEntities"].ConnectionString);
        }
    }
}

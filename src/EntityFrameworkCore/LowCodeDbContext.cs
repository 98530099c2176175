/*
 * Maps the module's two entities to tables named by LowCodeDbProperties.DbTablePrefix plus an
 * entity name, in the schema it gives. StartTests expects the results LowCodeLowCodes and
 * LowCodeLowCodeRecords.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.LowCode.LowCode;

namespace QuaviNia.XTime.LowCode.EntityFrameworkCore;

public class LowCodeDbContext : DbContext
{
    public LowCodeDbContext(DbContextOptions<LowCodeDbContext> options) : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        base.OnModelCreating(builder);

        builder.Entity<LowCodes>(b =>
        {
            b.ToTable(LowCodeDbProperties.DbTablePrefix + "LowCodes", LowCodeDbProperties.DbSchema);
            // The setters accept null for these.
            b.Property(x => x.Thumb).IsRequired(false);
            b.Property(x => x.Synopsis).IsRequired(false);
            b.Property(x => x.Config).IsRequired(false);
        });

        builder.Entity<LowCodeRecords>(b =>
        {
            b.ToTable(LowCodeDbProperties.DbTablePrefix + "LowCodeRecords", LowCodeDbProperties.DbSchema);
        });
    }
}

/*
 * Maps the module's five entity sets onto an EF Core model. A record points to its report type
 * through TypeId and owns its detail lines through their RecordId. Records and details each store
 * their extra properties as one JSON text column. The column is written on save and read on load
 * through the ToJson and FromJson pair below.
 */
using System.Collections.Generic;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.Data;
using Zalvotia.Ics.TestRoomReport.Infos;
using Zalvotia.Ics.TestRoomReport.Records;

namespace Zalvotia.Ics.TestRoomReport.EntityFrameworkCore;

public class TestRoomReportDbContext : DbContext
{
    public DbSet<TestRoomReportType> TestRoomReportTypes { get; set; }

    public DbSet<TestRoomReportTestType> TestRoomReportTestTypes { get; set; }

    public DbSet<TestRoomReportTestBase> TestRoomReportTestBases { get; set; }

    public DbSet<TestRoomReportRecord> TestRoomReportRecords { get; set; }

    public DbSet<TestRoomReportDetail> TestRoomReportDetails { get; set; }

    public TestRoomReportDbContext(DbContextOptions<TestRoomReportDbContext> options)
        : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<TestRoomReportRecord>(record =>
        {
            // WithMany() has no collection on the type side, so a report type does not list its
            // records.
            record.HasOne(r => r.ReportType).WithMany().HasForeignKey(r => r.TypeId);
            // Adding a record with lines inserts the lines too, and EF fills each line's RecordId
            // from the record's key.
            record.HasMany(r => r.Details).WithOne().HasForeignKey(d => d.RecordId);
            ConfigureExtraProperties(record);
        });
        // Details get the same JSON column mapping as records.
        modelBuilder.Entity<TestRoomReportDetail>(ConfigureExtraProperties);
    }

    /// <summary>
    /// Extra properties are stored as one JSON column; their values are the strings the forms post.
    /// </summary>
    private static void ConfigureExtraProperties<TEntity>(EntityTypeBuilder<TEntity> entity)
        where TEntity : class, IHasExtraProperties
    {
        // The comparer works on the JSON text, so editing keys inside the same dictionary instance
        // still counts as a change on save. The snapshot is a fresh copy made by a round trip.
        // Without this, an in-place merge would compare equal by reference and not be written.
        entity.Property(e => e.ExtraProperties)
            .HasConversion(
                properties => ToJson(properties),
                json => FromJson(json),
                new ValueComparer<ExtraPropertyDictionary>(
                    (left, right) => ToJson(left) == ToJson(right),
                    properties => ToJson(properties).GetHashCode(),
                    properties => FromJson(ToJson(properties))));
    }

    private static string ToJson(ExtraPropertyDictionary properties)
    {
        // Key order in the dictionary decides the JSON text, and so the equality and hash the
        // comparer sees.
        return JsonSerializer.Serialize(properties);
    }

    private static ExtraPropertyDictionary FromJson(string json)
    {
        var properties = new ExtraPropertyDictionary();
        // Each value is read as a string; for example {"ROC":"1.2"} gives ROC = "1.2". A null
        // value in the JSON stays a null entry.
        foreach (var property in JsonSerializer.Deserialize<Dictionary<string, string>>(json))
        {
            properties[property.Key] = property.Value;
        }
        return properties;
    }
}

/*
 * Reads and writes test records through the DbContext, mapping by name with Mapster. Create
 * inserts the record together with its lines. Update copies the header fields and merges the extra
 * properties. Both then return the stored record through GetAsync. MergeExtraProperties is shared
 * with the detail service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Mapster;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Data;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.TestRoomReport.EntityFrameworkCore;
using Zalvotia.Ics.TestRoomReport.Records.Dtos;

namespace Zalvotia.Ics.TestRoomReport.Records;

public class TestRoomReportRecordAppService : ITestRoomReportRecordAppService, ITransientDependency
{
    /// <summary>
    /// An update copies the header fields only: the lines are saved apart and the extra properties
    /// are merged.
    /// </summary>
    private static readonly TypeAdapterConfig HeaderConfig = new TypeAdapterConfig()
        .ForType<CreateUpdateTestRoomReportRecordDto, TestRoomReportRecord>()
        .Ignore(r => r.Details, r => r.ExtraProperties)
        .Config;

    /// <summary>
    /// The context is shared with GetAsync, so create and update read back through the same unit of
    /// work.
    /// </summary>
    private readonly TestRoomReportDbContext _dbContext;

    public TestRoomReportRecordAppService(TestRoomReportDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    public async Task<PagedResultDto<TestRoomReportRecordDto>> GetListAsync(TestRoomReportRecordGetListInput input)
    {
        // Including ReportType fills the DTO's ReportType. Each WhereIf applies only when its
        // value is given, and the text filters match substrings.
        var query = _dbContext.TestRoomReportRecords.Include(r => r.ReportType)
            .WhereIf(input.TypeId.HasValue, r => r.TypeId == input.TypeId)
            .WhereIf(input.TestTypeId.HasValue, r => r.TestTypeId == input.TestTypeId)
            .WhereIf(!string.IsNullOrWhiteSpace(input.ReportNumber), r => r.ReportNumber.Contains(input.ReportNumber))
            .WhereIf(!string.IsNullOrWhiteSpace(input.SampleName), r => r.SampleName.Contains(input.SampleName))
            .WhereIf(!string.IsNullOrWhiteSpace(input.ProjectName), r => r.ProjectName.Contains(input.ProjectName))
            .WhereIf(!string.IsNullOrWhiteSpace(input.EntrustCompany), r => r.EntrustCompany.Contains(input.EntrustCompany))
            .WhereIf(!string.IsNullOrWhiteSpace(input.ConstructionCompany), r => r.ConstructionCompany.Contains(input.ConstructionCompany));
        // The page is taken from the filtered query; with no OrderBy, row order is what the
        // database returns.
        var records = await query.PageBy(input.SkipCount, input.MaxResultCount).ToListAsync();
        // With 45 matches, SkipCount 40 and MaxResultCount 10 give 5 items and TotalCount 45.
        return new PagedResultDto<TestRoomReportRecordDto>(await query.CountAsync(), records.Adapt<List<TestRoomReportRecordDto>>());
    }

    public async Task<TestRoomReportRecordDto> GetAsync(Guid id)
    {
        // AsNoTracking builds new objects from the saved rows, so a read right after a save leaves
        // the tracked record alone.
        var record = await _dbContext.TestRoomReportRecords.AsNoTracking()
            .Include(r => r.ReportType)
            .Include(r => r.Details.OrderBy(d => d.OrderNum))
            .SingleAsync(r => r.Id == id);
        return record.Adapt<TestRoomReportRecordDto>();
    }

    public async Task<TestRoomReportRecordDto> CreateAsync(CreateUpdateTestRoomReportRecordDto input)
    {
        // The default mapping copies everything, lines and extra properties included; empty Guid
        // keys are generated on Add.
        var record = input.Adapt<TestRoomReportRecord>();
        _dbContext.TestRoomReportRecords.Add(record);
        // A single save writes the record and its lines together, with each line's RecordId filled
        // from the record.
        await _dbContext.SaveChangesAsync();
        // Reading back through GetAsync returns the report type and the ordered lines.
        return await GetAsync(record.Id);
    }

    public async Task<TestRoomReportRecordDto> UpdateAsync(Guid id, CreateUpdateTestRoomReportRecordDto input)
    {
        // Loaded tracked and without lines; throws when the Id is not found.
        var record = await _dbContext.TestRoomReportRecords.SingleAsync(r => r.Id == id);
        // Every header field takes the posted value, null included, and TypeId and TestTypeId are
        // copied too.
        input.Adapt(record, HeaderConfig);
        // With ROC = "1" and ROC2 = "2" stored and only ROC = "5" posted, the result is ROC = "5"
        // and ROC2 = "2".
        MergeExtraProperties(record, input);
        // The JSON value comparer picks up the merged dictionary, so the column is written.
        await _dbContext.SaveChangesAsync();
        return await GetAsync(id);
    }

    /// <summary>
    /// The posted keys replace the stored ones of the same name; the others stay.
    /// </summary>
    internal static void MergeExtraProperties(IHasExtraProperties stored, IHasExtraProperties posted)
    {
        foreach (var property in posted.ExtraProperties)
        {
            // A posted null overwrites the stored value with null; keys are never removed.
            stored.ExtraProperties[property.Key] = property.Value;
        }
    }
}

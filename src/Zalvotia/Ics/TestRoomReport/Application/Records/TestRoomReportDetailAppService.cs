/*
 * Reads and writes a record's sample lines directly through the DbContext, with objects mapped by
 * name via Mapster. Lines are always ordered by OrderNum. An update changes only the line's own
 * fields and merges its extra properties with the record service's MergeExtraProperties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Mapster;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.TestRoomReport.EntityFrameworkCore;
using Zalvotia.Ics.TestRoomReport.Records.Dtos;

namespace Zalvotia.Ics.TestRoomReport.Records;

public class TestRoomReportDetailAppService : ITestRoomReportDetailAppService, ITransientDependency
{
    private readonly TestRoomReportDbContext _dbContext;

    public TestRoomReportDetailAppService(TestRoomReportDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    public async Task<List<CreateUpdateTestRoomReportDetailDto>> GetUpdateListAsync(Guid recordId)
    {
        // Reads from the database with no paging, in OrderNum order.
        var details = await _dbContext.TestRoomReportDetails.Where(d => d.RecordId == recordId).OrderBy(d => d.OrderNum).ToListAsync();
        // The line's Guid Id goes into the nullable Id, so every returned input has it filled.
        return details.Adapt<List<CreateUpdateTestRoomReportDetailDto>>();
    }

    public async Task<PagedResultDto<TestRoomReportDetailDto>> GetListAsync(TestRoomReportDetailGetListInput input)
    {
        // The same filtered query drives both the page and the count.
        var query = _dbContext.TestRoomReportDetails.Where(d => d.RecordId == input.RecordId).OrderBy(d => d.OrderNum);
        var details = await query.PageBy(input.SkipCount, input.MaxResultCount).ToListAsync();
        // The count covers every line of the record, not just this page; this is a second database
        // query.
        return new PagedResultDto<TestRoomReportDetailDto>(await query.CountAsync(), details.Adapt<List<TestRoomReportDetailDto>>());
    }

    public async Task<TestRoomReportDetailDto> CreateAsync(CreateUpdateTestRoomReportDetailDto input)
    {
        // A null input Id becomes Guid.Empty, and EF then generates a new key on Add. RecordId and
        // the extra properties are copied from the input.
        var detail = input.Adapt<TestRoomReportDetail>();
        _dbContext.TestRoomReportDetails.Add(detail);
        await _dbContext.SaveChangesAsync();
        return detail.Adapt<TestRoomReportDetailDto>();
    }

    public async Task<TestRoomReportDetailDto> UpdateAsync(Guid id, CreateUpdateTestRoomReportDetailDto input)
    {
        // Throws when no line has this Id.
        var detail = await _dbContext.TestRoomReportDetails.SingleAsync(d => d.Id == id);
        // Only OrderNum, SampleNo and the extra properties change; the input's RecordId and Id are
        // not copied, so the line keeps its record.
        detail.OrderNum = input.OrderNum;
        detail.SampleNo = input.SampleNo;
        TestRoomReportRecordAppService.MergeExtraProperties(detail, input);
        // The in-place merge is saved because the JSON value comparer sees the changed text.
        await _dbContext.SaveChangesAsync();
        return detail.Adapt<TestRoomReportDetailDto>();
    }
}

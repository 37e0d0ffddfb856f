/*
 * Contract for a record's sample lines: read them back as update inputs, list them paged, and
 * create or update one line.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.TestRoomReport.Records.Dtos;

namespace Zalvotia.Ics.TestRoomReport.Records;

public interface ITestRoomReportDetailAppService
{
    /// <summary>
    /// Lines come back in OrderNum order with their Ids set, so a form can post each one to
    /// UpdateAsync.
    /// </summary>
    Task<List<CreateUpdateTestRoomReportDetailDto>> GetUpdateListAsync(Guid recordId);

    Task<PagedResultDto<TestRoomReportDetailDto>> GetListAsync(TestRoomReportDetailGetListInput input);

    Task<TestRoomReportDetailDto> CreateAsync(CreateUpdateTestRoomReportDetailDto input);

    Task<TestRoomReportDetailDto> UpdateAsync(Guid id, CreateUpdateTestRoomReportDetailDto input);
}

/*
 * Contract for test records: a paged, filtered list, and get, create and update by Id; get returns
 * the report type and ordered lines.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.TestRoomReport.Records.Dtos;

namespace Zalvotia.Ics.TestRoomReport.Records;

public interface ITestRoomReportRecordAppService
{
    Task<PagedResultDto<TestRoomReportRecordDto>> GetListAsync(TestRoomReportRecordGetListInput input);

    Task<TestRoomReportRecordDto> GetAsync(Guid id);

    Task<TestRoomReportRecordDto> CreateAsync(CreateUpdateTestRoomReportRecordDto input);

    Task<TestRoomReportRecordDto> UpdateAsync(Guid id, CreateUpdateTestRoomReportRecordDto input);
}

/*
 * Contract for test bases: a paged, filtered list plus get, create and update by Id. The
 * implementation takes the last three from the generic base class. No delete is offered.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;

namespace Zalvotia.Ics.TestRoomReport.Infos;

public interface ITestRoomReportTestBaseAppService
{
    /// <summary>
    /// Filters by report type and by a name substring.
    /// </summary>
    Task<PagedResultDto<TestRoomReportTestBaseDto>> GetListAsync(TestRoomReportTestBaseGetListInput input);

    Task<TestRoomReportTestBaseDto> GetAsync(Guid id);

    Task<TestRoomReportTestBaseDto> CreateAsync(CreateTestRoomReportTestBaseDto input);

    Task<TestRoomReportTestBaseDto> UpdateAsync(Guid id, UpdateTestRoomReportTestBaseDto input);
}

/*
 * Contract for report types: an unpaged list of all of them, a paged list filtered by name, and
 * get, create and update by Id. No delete is offered.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;

namespace Zalvotia.Ics.TestRoomReport.Infos;

public interface ITestRoomReportTypeAppService
{
    /// <summary>
    /// Every report type in OrderNum order, with no paging.
    /// </summary>
    Task<ListResultDto<TestRoomReportTypeDto>> GetAllListAsync();

    Task<PagedResultDto<TestRoomReportTypeDto>> GetListAsync(TestRoomReportTypeGetListInput input);

    Task<TestRoomReportTypeDto> GetAsync(Guid id);

    Task<TestRoomReportTypeDto> CreateAsync(CreateUpdateTestRoomReportTypeDto input);

    Task<TestRoomReportTypeDto> UpdateAsync(Guid id, CreateUpdateTestRoomReportTypeDto input);
}

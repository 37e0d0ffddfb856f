/*
 * Contract for test types: an unpaged list of all of them, a paged list filtered by name, and get,
 * create and update by Id. No delete is offered.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;

namespace Zalvotia.Ics.TestRoomReport.Infos;

public interface ITestRoomReportTestTypeAppService
{
    /// <summary>
    /// Every test type in OrderNum order, with no paging.
    /// </summary>
    Task<ListResultDto<TestRoomReportTestTypeDto>> GetAllListAsync();

    Task<PagedResultDto<TestRoomReportTestTypeDto>> GetListAsync(TestRoomReportTestTypeGetListInput input);

    Task<TestRoomReportTestTypeDto> GetAsync(Guid id);

    Task<TestRoomReportTestTypeDto> CreateAsync(CreateUpdateTestRoomReportTestTypeDto input);

    Task<TestRoomReportTestTypeDto> UpdateAsync(Guid id, CreateUpdateTestRoomReportTestTypeDto input);
}

/*
 * Serves report types as a full ordered list and as a paged list filtered by name. Get, create and
 * update by Id come from the generic base class. A single input type serves both create and
 * update, so an update replaces Name, Code, OrderNum and Remark.
 */
using System.Linq;
using System.Threading.Tasks;
using Mapster;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.TestRoomReport.EntityFrameworkCore;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;

namespace Zalvotia.Ics.TestRoomReport.Infos;

public class TestRoomReportTypeAppService
    : TestRoomReportAppService<TestRoomReportType, TestRoomReportTypeDto, CreateUpdateTestRoomReportTypeDto, CreateUpdateTestRoomReportTypeDto>,
        ITestRoomReportTypeAppService, ITransientDependency
{
    public TestRoomReportTypeAppService(TestRoomReportDbContext dbContext)
        : base(dbContext)
    {
    }

    public async Task<ListResultDto<TestRoomReportTypeDto>> GetAllListAsync()
    {
        // The query is projected in SQL and returned in OrderNum order with no paging.
        return new ListResultDto<TestRoomReportTypeDto>(await DbContext.TestRoomReportTypes.OrderBy(t => t.OrderNum).ProjectToType<TestRoomReportTypeDto>().ToListAsync());
    }

    public Task<PagedResultDto<TestRoomReportTypeDto>> GetListAsync(TestRoomReportTypeGetListInput input)
    {
        // A blank Name skips the filter. Paging follows the OrderNum ordering, and input.Sorting
        // is not read.
        return GetPagedListAsync(DbContext.TestRoomReportTypes
            .WhereIf(!string.IsNullOrWhiteSpace(input.Name), t => t.Name.Contains(input.Name))
            .OrderBy(t => t.OrderNum), input);
    }
}

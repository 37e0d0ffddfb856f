/*
 * Serves test types as a full ordered list and as a paged list filtered by name. Get, create and
 * update by Id come from the generic base class. CreateUpdateTestRoomReportTestTypeDto is used as
 * both the create input and the update input.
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

public class TestRoomReportTestTypeAppService
    : TestRoomReportAppService<TestRoomReportTestType, TestRoomReportTestTypeDto, CreateUpdateTestRoomReportTestTypeDto, CreateUpdateTestRoomReportTestTypeDto>,
        ITestRoomReportTestTypeAppService, ITransientDependency
{
    public TestRoomReportTestTypeAppService(TestRoomReportDbContext dbContext)
        : base(dbContext)
    {
    }

    public async Task<ListResultDto<TestRoomReportTestTypeDto>> GetAllListAsync()
    {
        // ProjectToType turns the mapping into the SQL select, so only the DTO's columns are read.
        // All rows come back in one list.
        return new ListResultDto<TestRoomReportTestTypeDto>(await DbContext.TestRoomReportTestTypes.OrderBy(t => t.OrderNum).ProjectToType<TestRoomReportTestTypeDto>().ToListAsync());
    }

    public Task<PagedResultDto<TestRoomReportTestTypeDto>> GetListAsync(TestRoomReportTestTypeGetListInput input)
    {
        // A blank Name applies no filter. GetPagedListAsync then takes one page and counts every
        // match, for example 23 matches with SkipCount 20 give 3 items and TotalCount 23.
        return GetPagedListAsync(DbContext.TestRoomReportTestTypes
            .WhereIf(!string.IsNullOrWhiteSpace(input.Name), t => t.Name.Contains(input.Name))
            .OrderBy(t => t.OrderNum), input);
    }
}

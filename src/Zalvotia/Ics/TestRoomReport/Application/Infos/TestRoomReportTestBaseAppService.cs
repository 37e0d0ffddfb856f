/*
 * Serves the test base list page by page. Get, create and update by Id come from the generic base
 * class, which maps members by name.
 */
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.TestRoomReport.EntityFrameworkCore;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;

namespace Zalvotia.Ics.TestRoomReport.Infos;

/// <summary>
/// ReportTypeName is read from the test base's report type; an update has no ReportTypeId, so
/// the category stays as stored.
/// </summary>
public class TestRoomReportTestBaseAppService
    : TestRoomReportAppService<TestRoomReportTestBase, TestRoomReportTestBaseDto, CreateTestRoomReportTestBaseDto, UpdateTestRoomReportTestBaseDto>,
        ITestRoomReportTestBaseAppService, ITransientDependency
{
    public TestRoomReportTestBaseAppService(TestRoomReportDbContext dbContext)
        : base(dbContext)
    {
    }

    public Task<PagedResultDto<TestRoomReportTestBaseDto>> GetListAsync(TestRoomReportTestBaseGetListInput input)
    {
        // Each filter applies only when given: a null ReportTypeId or a blank Name skips that
        // condition. Name matches as a substring, so "cem" finds "Cement". Ordering by OrderNum
        // before paging keeps pages stable. The list does not read input.Sorting.
        return GetPagedListAsync(DbContext.TestRoomReportTestBases
            .WhereIf(input.ReportTypeId.HasValue, b => b.ReportTypeId == input.ReportTypeId)
            .WhereIf(!string.IsNullOrWhiteSpace(input.Name), b => b.Name.Contains(input.Name))
            .OrderBy(b => b.OrderNum), input);
    }
}

/*
 * Exposes the three info lists as JSON GET endpoints under api/test-room-report. Each action binds
 * its list input from the query string and passes it unchanged to the matching app service. The
 * paged result is returned as is.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.TestRoomReport.Infos;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;

namespace Zalvotia.Ics.TestRoomReport.Web.Controllers;

/// <summary>
/// The JSON lists that the info pages' scripts load, filtered by the query values of the pages'
/// filter forms.
/// </summary>
[Route("api/test-room-report")]
public class TestRoomReportInfoController : Controller
{
    /// <summary>
    /// Each service is injected once per request, and each action uses only its own service.
    /// </summary>
    private readonly ITestRoomReportTypeAppService _typeService;
    private readonly ITestRoomReportTestTypeAppService _testTypeService;
    private readonly ITestRoomReportTestBaseAppService _testBaseService;

    public TestRoomReportInfoController(ITestRoomReportTypeAppService typeService,
        ITestRoomReportTestTypeAppService testTypeService,
        ITestRoomReportTestBaseAppService testBaseService)
    {
        _typeService = typeService;
        _testTypeService = testTypeService;
        _testBaseService = testBaseService;
    }

    /// <summary>
    /// GET api/test-room-report/report-types with, for example,
    /// ?Name=soil&amp;SkipCount=0&amp;MaxResultCount=10 returns the first ten types whose name
    /// contains "soil".
    /// </summary>
    [HttpGet("report-types")]
    public Task<PagedResultDto<TestRoomReportTypeDto>> GetReportTypesAsync([FromQuery] TestRoomReportTypeGetListInput input)
    {
        return _typeService.GetListAsync(input);
    }

    /// <summary>
    /// Only Name and the paging values are read from the query.
    /// </summary>
    [HttpGet("test-types")]
    public Task<PagedResultDto<TestRoomReportTestTypeDto>> GetTestTypesAsync([FromQuery] TestRoomReportTestTypeGetListInput input)
    {
        return _testTypeService.GetListAsync(input);
    }

    /// <summary>
    /// A ReportTypeId query value limits the list to that type's test bases; leaving it out lists
    /// all of them.
    /// </summary>
    [HttpGet("test-bases")]
    public Task<PagedResultDto<TestRoomReportTestBaseDto>> GetTestBasesAsync([FromQuery] TestRoomReportTestBaseGetListInput input)
    {
        return _testBaseService.GetListAsync(input);
    }
}

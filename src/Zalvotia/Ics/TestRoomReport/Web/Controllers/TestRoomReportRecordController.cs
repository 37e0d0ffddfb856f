using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.TestRoomReport.Records;
using Zalvotia.Ics.TestRoomReport.Records.Dtos;

namespace Zalvotia.Ics.TestRoomReport.Web.Controllers;

/// <summary>
/// The JSON the record pages' scripts read: the filtered list and one record with its type and lines.
/// </summary>
[Route("api/test-room-report/records")]
public class TestRoomReportRecordController : Controller
{
    private readonly ITestRoomReportRecordAppService _service;

    public TestRoomReportRecordController(ITestRoomReportRecordAppService service)
    {
        _service = service;
    }

    [HttpGet]
    public Task<PagedResultDto<TestRoomReportRecordDto>> GetListAsync([FromQuery] TestRoomReportRecordGetListInput input)
    {
        return _service.GetListAsync(input);
    }

    [HttpGet("{id:guid}")]
    public Task<TestRoomReportRecordDto> GetAsync(Guid id)
    {
        return _service.GetAsync(id);
    }
}

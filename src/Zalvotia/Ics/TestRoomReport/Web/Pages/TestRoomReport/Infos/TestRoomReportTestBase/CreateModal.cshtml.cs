/*
 * Backs the modal that creates a test base entry. The GET handler fills the report type dropdown,
 * which the view model's ReportTypeId field finds by the property name ReportTypeList. The POST
 * handler maps the bound view model to a create DTO and hands it to the app service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.TestRoomReport.Infos;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;
using Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Infos.TestRoomReportTestBase.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Infos.TestRoomReportTestBase;

public class CreateModalModel : TestRoomReportPageModel
{
    public List<SelectListItem> ReportTypeList { get; set; }
    
    [BindProperty]
    public CreateTestRoomReportTestBaseViewModel ViewModel { get; set; }

    private readonly ITestRoomReportTestBaseAppService _service;
    private readonly ITestRoomReportTypeAppService _typeService;

    public CreateModalModel(ITestRoomReportTestBaseAppService service,
        ITestRoomReportTypeAppService typeService)
    {
        _service = service;
        _typeService = typeService;
    }

    public virtual async Task OnGetAsync()
    {
        var lookupTestRoomReportType = await _typeService.GetAllListAsync();
        ReportTypeList = lookupTestRoomReportType.Items.Select(item => new SelectListItem(item.Name, item.Id.ToString())).ToList();
        // A blank option goes in front so the dropdown opens with no report type picked; with
        // three report types the list ends up with four entries.
        ReportTypeList.Insert(0, new SelectListItem("", ""));
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        var dto = ObjectMapper.Map<CreateTestRoomReportTestBaseViewModel, CreateTestRoomReportTestBaseDto>(ViewModel);
        await _service.CreateAsync(dto);
        // Returns 204 with no body once the service call finishes.
        return NoContent();
    }
}

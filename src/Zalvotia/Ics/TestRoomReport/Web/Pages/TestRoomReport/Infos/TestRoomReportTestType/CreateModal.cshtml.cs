/*
 * Backs the modal that creates a test type. It has no GET handler because the form needs no lookup
 * data; POST maps the bound view model to the shared create/update DTO, calls the service's
 * CreateAsync and returns 204 with no body.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.TestRoomReport.Infos;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;
using Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Infos.TestRoomReportTestType.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Infos.TestRoomReportTestType;

public class CreateModalModel : TestRoomReportPageModel
{
    [BindProperty]
    public CreateEditTestRoomReportTestTypeViewModel ViewModel { get; set; }

    private readonly ITestRoomReportTestTypeAppService _service;

    public CreateModalModel(ITestRoomReportTestTypeAppService service)
    {
        _service = service;
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        // The same DTO type is used by the edit modal's update path.
        var dto = ObjectMapper.Map<CreateEditTestRoomReportTestTypeViewModel, CreateUpdateTestRoomReportTestTypeDto>(ViewModel);
        await _service.CreateAsync(dto);
        return NoContent();
    }
}

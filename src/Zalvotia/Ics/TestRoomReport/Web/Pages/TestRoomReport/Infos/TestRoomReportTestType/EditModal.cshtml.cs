/*
 * Backs the modal that edits one test type. GET reads the entry by Id and maps it into the view
 * model shared with the create modal; POST maps that model back into the shared create/update DTO
 * and calls UpdateAsync with the same Id.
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

public class EditModalModel : TestRoomReportPageModel
{
    /// <summary>
    /// Taken from the query string on GET and kept in a hidden input, so the POST updates the entry
    /// that was loaded.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public CreateEditTestRoomReportTestTypeViewModel ViewModel { get; set; }

    private readonly ITestRoomReportTestTypeAppService _service;

    public EditModalModel(ITestRoomReportTestTypeAppService service)
    {
        _service = service;
    }

    public virtual async Task OnGetAsync()
    {
        var dto = await _service.GetAsync(Id);
        ViewModel = ObjectMapper.Map<TestRoomReportTestTypeDto, CreateEditTestRoomReportTestTypeViewModel>(dto);
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        var dto = ObjectMapper.Map<CreateEditTestRoomReportTestTypeViewModel, CreateUpdateTestRoomReportTestTypeDto>(ViewModel);
        await _service.UpdateAsync(Id, dto);
        return NoContent();
    }
}

/*
 * Backs the modal that edits one test base entry, identified by Id. GET loads the entry and maps
 * it into the edit view model; POST maps the posted fields into an update DTO and saves them under
 * the same Id.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.TestRoomReport.Infos;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;
using Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Infos.TestRoomReportTestBase.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Infos.TestRoomReportTestBase;

public class EditModalModel : TestRoomReportPageModel
{
    /// <summary>
    /// Bound from the query on GET and rendered as a hidden field, so the POST sends the same Id
    /// back.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public EditTestRoomReportTestBaseViewModel ViewModel { get; set; }

    private readonly ITestRoomReportTestBaseAppService _service;

    public EditModalModel(ITestRoomReportTestBaseAppService service)
    {
        _service = service;
    }

    public virtual async Task OnGetAsync()
    {
        var dto = await _service.GetAsync(Id);
        ViewModel = ObjectMapper.Map<TestRoomReportTestBaseDto, EditTestRoomReportTestBaseViewModel>(dto);
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        var dto = ObjectMapper.Map<EditTestRoomReportTestBaseViewModel, UpdateTestRoomReportTestBaseDto>(ViewModel);
        await _service.UpdateAsync(Id, dto);
        return NoContent();
    }
}

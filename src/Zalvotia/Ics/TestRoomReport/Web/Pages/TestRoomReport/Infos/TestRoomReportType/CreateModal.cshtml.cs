/*
 * Handles the post of the modal that creates a report type: the bound ViewModel is mapped to the
 * create DTO through ObjectMapper and passed to the injected app service.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Zalvotia.Ics.TestRoomReport.Infos;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;
using Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Infos.TestRoomReportType.ViewModels;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Infos.TestRoomReportType
{
    public class CreateModalModel : TestRoomReportPageModel
    {
        private readonly ITestRoomReportTypeAppService _service;

        [BindProperty]
        public CreateEditTestRoomReportTypeViewModel ViewModel { get; set; }

        public CreateModalModel(ITestRoomReportTypeAppService service)
        {
            _service = service;
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
            CreateUpdateTestRoomReportTypeDto createInput = ObjectMapper.Map<CreateEditTestRoomReportTypeViewModel, CreateUpdateTestRoomReportTypeDto>(ViewModel);
            await _service.CreateAsync(createInput);
            // Returns 204 with no body, so no page is rendered back after a successful create; a
            // failure in CreateAsync surfaces as an exception before this line.
            return NoContent();
        }
    }
}

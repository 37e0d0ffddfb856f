/*
 * Loads one report type into the edit modal and saves changes to it. The GET reads the type by the
 * Id from the request and maps the DTO onto the ViewModel for the form. The POST maps the posted
 * ViewModel back to the update DTO and updates the same Id.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Zalvotia.Ics.TestRoomReport.Infos;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;
using Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Infos.TestRoomReportType.ViewModels;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Infos.TestRoomReportType
{
    public class EditModalModel : TestRoomReportPageModel
    {
        private readonly ITestRoomReportTypeAppService _service;

        /// <summary>
        /// Id is bound on GET as well as POST (SupportsGet) and is written out as a hidden field,
        /// so the POST updates the record that was loaded.
        /// </summary>
        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }

        [BindProperty]
        public CreateEditTestRoomReportTypeViewModel ViewModel { get; set; }

        public EditModalModel(ITestRoomReportTypeAppService service)
        {
            _service = service;
        }

        public virtual async Task OnGetAsync()
        {
            var dto = await _service.GetAsync(Id);

            ViewModel = ObjectMapper.Map<TestRoomReportTypeDto, CreateEditTestRoomReportTypeViewModel>(dto);
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
            CreateUpdateTestRoomReportTypeDto updateInput = ObjectMapper.Map<CreateEditTestRoomReportTypeViewModel, CreateUpdateTestRoomReportTypeDto>(ViewModel);
            await _service.UpdateAsync(Id, updateInput);
            return NoContent();
        }
    }
}

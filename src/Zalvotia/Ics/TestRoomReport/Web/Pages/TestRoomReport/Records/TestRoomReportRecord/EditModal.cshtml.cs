/*
 * Edits a report record's header fields. The GET loads the record by the Id given in the request,
 * maps it to the ViewModel and copies its report type. The POST maps the posted ViewModel to the
 * update DTO and updates the record with that Id.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;
using Zalvotia.Ics.TestRoomReport.Records;
using Zalvotia.Ics.TestRoomReport.Records.Dtos;
using Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Records.TestRoomReportRecord.ViewModels;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Records.TestRoomReportRecord
{
    public class EditModalModel : TestRoomReportPageModel
    {
        private readonly ITestRoomReportRecordAppService _service;

        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }
        /// <summary>
        /// Not bound, so after a POST it is null; only the GET fills it, and only when the record
        /// has a type.
        /// </summary>
        public TestRoomReportTypeDto ReportType { get; set; }

        [BindProperty]
        public CreateEditTestRoomReportRecordViewModel ViewModel { get; set; }

        public EditModalModel(ITestRoomReportRecordAppService service)
        {
            _service = service;
        }

        public virtual async Task OnGetAsync()
        {
            var dto = await _service.GetAsync(Id);

            ViewModel = ObjectMapper.Map<TestRoomReportRecordDto, CreateEditTestRoomReportRecordViewModel>(dto);
            if (dto.ReportType != null) ReportType = dto.ReportType;
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
            CreateUpdateTestRoomReportRecordDto updateInput = ObjectMapper.Map<CreateEditTestRoomReportRecordViewModel, CreateUpdateTestRoomReportRecordDto>(ViewModel);
            await _service.UpdateAsync(Id, updateInput);
            return NoContent();
        }
    }
}

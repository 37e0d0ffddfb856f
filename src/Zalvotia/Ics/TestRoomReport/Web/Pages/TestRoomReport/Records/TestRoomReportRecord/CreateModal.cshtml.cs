/*
 * Creates a report record in a modal opened for one report type. The GET takes the type id, loads
 * that type so the page can show it, and seeds the ViewModel with the id and an empty detail list.
 * The POST maps the posted ViewModel to the create DTO and hands it to the record service.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Zalvotia.Ics.TestRoomReport.Infos;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;
using Zalvotia.Ics.TestRoomReport.Records;
using Zalvotia.Ics.TestRoomReport.Records.Dtos;
using Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Records.TestRoomReportRecord.ViewModels;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Records.TestRoomReportRecord
{
    public class CreateModalModel : TestRoomReportPageModel
    {
        private readonly ITestRoomReportRecordAppService _service;
        private readonly ITestRoomReportTypeAppService _reportTypeService;

        /// <summary>
        /// Filled only on GET and not bound, so it is null during the POST.
        /// </summary>
        public TestRoomReportTypeDto ReportType { get; set; }

        [BindProperty]
        public CreateEditTestRoomReportRecordViewModel ViewModel { get; set; }

        public CreateModalModel(ITestRoomReportRecordAppService service, ITestRoomReportTypeAppService reportTypeService)
        {
            _service = service;
            _reportTypeService = reportTypeService;
        }

        public virtual async Task OnGetAsync(Guid typeId)
        {
            ReportType = await _reportTypeService.GetAsync(typeId);

            // Details starts as an empty list, not null, so code that walks the lines on the form
            // finds zero items.
            ViewModel = new CreateEditTestRoomReportRecordViewModel()
            {
                TypeId = typeId,
                Details = new List<CreateEditTestRoomReportDetailViewModel>()
            };
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
            CreateUpdateTestRoomReportRecordDto createInput = ObjectMapper.Map<CreateEditTestRoomReportRecordViewModel, CreateUpdateTestRoomReportRecordDto>(ViewModel);
            await _service.CreateAsync(createInput);
            return NoContent();
        }
    }
}

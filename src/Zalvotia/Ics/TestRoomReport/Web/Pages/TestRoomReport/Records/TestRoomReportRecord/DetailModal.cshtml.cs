/*
 * Shows one saved report record. The GET loads the record by Id, maps it onto the same ViewModel
 * used for create and edit, and takes the report type embedded in the record DTO. There is no post
 * handler, so nothing here writes.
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
    public class DetailModalModel : TestRoomReportPageModel
    {
        private readonly ITestRoomReportRecordAppService _service;

        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }
        public TestRoomReportTypeDto ReportType { get; set; }

        [BindProperty]
        public CreateEditTestRoomReportRecordViewModel ViewModel { get; set; }

        public DetailModalModel(ITestRoomReportRecordAppService service)
        {
            _service = service;
        }

        public virtual async Task OnGetAsync()
        {
            var dto = await _service.GetAsync(Id);

            ViewModel = ObjectMapper.Map<TestRoomReportRecordDto, CreateEditTestRoomReportRecordViewModel>(dto);
            // ReportType stays null when the record carries no type, so the page must cope with a
            // missing type.
            if (dto.ReportType != null) ReportType = dto.ReportType;
        }
    }
}

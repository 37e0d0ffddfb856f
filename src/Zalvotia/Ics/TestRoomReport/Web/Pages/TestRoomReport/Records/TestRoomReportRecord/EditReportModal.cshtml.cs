/*
 * Edits a report record together with its test detail lines. The GET loads the record, maps it to
 * the ViewModel, and fetches the editable detail list for the record through the detail service.
 * The POST first updates the record, then reloads its stored details and walks the posted lines in
 * order, renumbering each and updating or creating it. Only posted lines are touched; stored lines
 * absent from the post are left as they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;
using Zalvotia.Ics.TestRoomReport.Records;
using Zalvotia.Ics.TestRoomReport.Records.Dtos;
using Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Records.TestRoomReportRecord.ViewModels;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Records.TestRoomReportRecord
{
    public class EditReportModalModel : TestRoomReportPageModel
    {
        private readonly ITestRoomReportRecordAppService _service;
        private readonly ITestRoomReportDetailAppService _detailService;

        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }
        public TestRoomReportTypeDto ReportType { get; set; }

        [BindProperty]
        public CreateEditTestRoomReportRecordViewModel ViewModel { get; set; }

        /// <summary>
        /// 检测明细数据
        /// </summary>
        [BindProperty]
        public List<CreateUpdateTestRoomReportDetailDto> DetailModel { get; set; }

        public EditReportModalModel(ITestRoomReportRecordAppService service, ITestRoomReportDetailAppService detailService)
        {
            _service = service;
            _detailService = detailService;
        }

        public virtual async Task OnGetAsync()
        {
            var dto = await _service.GetAsync(Id);
            ViewModel = ObjectMapper.Map<TestRoomReportRecordDto, CreateEditTestRoomReportRecordViewModel>(dto);
            DetailModel = await _detailService.GetUpdateListAsync(Id);
            if (dto.ReportType != null) ReportType = dto.ReportType;
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
            //修改检测报告
            CreateUpdateTestRoomReportRecordDto updateInput = ObjectMapper.Map<CreateEditTestRoomReportRecordViewModel, CreateUpdateTestRoomReportRecordDto>(ViewModel);
            // The record is updated before the details; if this throws, no detail line is written.
            await _service.UpdateAsync(Id, updateInput);

            //修改检测明细
            var details = (await _detailService.GetListAsync(new TestRoomReportDetailGetListInput()
            {
                MaxResultCount = int.MaxValue,
                RecordId = Id
            })).Items.ToList();

            // OrderNum is rewritten from the posted order, starting at 0: lines posted as A, B, C
            // get 0, 1 and 2 whatever they held before.
            var orderNum = 0;
            foreach (var item in DetailModel)
            {
                item.OrderNum = orderNum++;
                // Lines are matched by the Id they were loaded with; a line added on the form has none
                // and is created.
                var edit = details.FirstOrDefault(i => i.Id == item.Id);
                // A match updates the stored line under its own Id; with an empty Id or one not
                // among this record's lines, the line is created instead.
                if (edit != null)
                {
                    await _detailService.UpdateAsync(edit.Id, item);
                    continue;
                }
                await _detailService.CreateAsync(item);
            }

            return NoContent();
        }
    }
}

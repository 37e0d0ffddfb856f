/*
 * Prepares the record list page. On GET it loads every report type and every test type through
 * their app services and turns each set into a drop-down list of name and id, with a blank first
 * entry. ReportTypeDtoList keeps the full type DTOs beside the select list, and the filter class
 * describes the search fields the page shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Zalvotia.Ics.TestRoomReport.Infos;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;
using Zalvotia.Ics.TestRoomReport.Records;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Records.TestRoomReportRecord
{
    public class IndexModel : TestRoomReportPageModel
    {
        private readonly ITestRoomReportTypeAppService _reportTypeService;
        private readonly ITestRoomReportTestTypeAppService _testTypeService;
        public List<TestRoomReportTypeDto> ReportTypeDtoList {  get; set; }
        public List<SelectListItem> ReportTypeList { get; set; }
        public List<SelectListItem> TestTypeList { get; set; }
        public TestRoomReportRecordFilterInput TestRoomReportRecordFilter { get; set; }

        public IndexModel(ITestRoomReportTypeAppService reportTypeService, ITestRoomReportTestTypeAppService testTypeService)
        {
            _reportTypeService = reportTypeService;
            _testTypeService = testTypeService;
        }

        public virtual async Task OnGetAsync()
        {
            ListResultDto<TestRoomReportTypeDto> typeList = await _reportTypeService.GetAllListAsync();
            // The full DTO list is kept as well as the select items, so the page has more than
            // each type's name and id.
            ReportTypeDtoList = typeList.Items.ToList();
            // Option text is the type's Name and the value is the Guid's default string form,
            // which model binding can parse back into the Guid? TypeId filter.
            ReportTypeList = ReportTypeDtoList.Select(item => new SelectListItem(item.Name, item.Id.ToString())).ToList();
            // The blank option at index 0 has an empty value, which binds to null for the nullable
            // TypeId.
            ReportTypeList.Insert(0,new SelectListItem("",""));

            ListResultDto<TestRoomReportTestTypeDto> testTypeList = await _testTypeService.GetAllListAsync();
            TestTypeList = testTypeList.Items.Select(item => new SelectListItem(item.Name, item.Id.ToString())).ToList();
            // Same blank first entry as for report types.
            TestTypeList.Insert(0, new SelectListItem("", ""));
        }
    }

    public class TestRoomReportRecordFilterInput
    {
        [SelectItems("ReportTypeList")]
        [FormControlSize(AbpFormControlSize.Small)]
        [Display(Name = "TestRoomReportRecordTypeId")]
        public Guid? TypeId { get; set; }

        /// <summary>
        /// Unlike TypeId, this field has no SelectItems attribute, so TestTypeList is not tied to
        /// it here.
        /// </summary>
        [FormControlSize(AbpFormControlSize.Small)]
        [Display(Name = "TestRoomReportRecordTestTypeId")]
        public Guid? TestTypeId { get; set; }

        [FormControlSize(AbpFormControlSize.Small)]
        [Display(Name = "TestRoomReportRecordReportNumber")]
        public string ReportNumber { get; set; }

        [FormControlSize(AbpFormControlSize.Small)]
        [Display(Name = "TestRoomReportRecordSampleName")]
        public string SampleName { get; set; }

        [FormControlSize(AbpFormControlSize.Small)]
        [Display(Name = "TestRoomReportRecordProjectName")]
        public string ProjectName { get; set; }

        [FormControlSize(AbpFormControlSize.Small)]
        [Display(Name = "TestRoomReportRecordEntrustCompany")]
        public string EntrustCompany { get; set; }

        [FormControlSize(AbpFormControlSize.Small)]
        [Display(Name = "TestRoomReportRecordConstructionCompany")]
        public string ConstructionCompany { get; set; }
    }
}

/*
 * Form fields for creating a test base entry. ReportTypeId is a required dropdown whose options
 * come from CreateModalModel.ReportTypeList, while Remark is optional free text shown in a
 * three-row text area.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Infos.TestRoomReportTestBase.ViewModels;

public class CreateTestRoomReportTestBaseViewModel
{
    [Required]
    [SelectItems(nameof(CreateModalModel.ReportTypeList))]
    [Display(Name = "TestRoomReportTestBaseReportTypeId")]
    public Guid ReportTypeId { get; set; }

    [Required]
    [Display(Name = "TestRoomReportTestBaseName")]
    public string Name { get; set; }

    [Required]
    [Display(Name = "TestRoomReportTestBaseOrderNum")]
    public int OrderNum { get; set; }

    [TextArea(Rows = 3)]
    [Display(Name = "TestRoomReportTestBaseRemark")]
    public string? Remark { get; set; }
}

/*
 * Form fields of the report type view model, held in one part of a partial class. Unlike the test
 * type form, it also requires a Code string alongside name and order number.
 */
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Infos.TestRoomReportType.ViewModels;

public partial class CreateEditTestRoomReportTypeViewModel
{
    [Required]
    [Display(Name = "TestRoomReportTypeName")]
    public string Name { get; set; }

    [Required]
    [Display(Name = "TestRoomReportTypeCode")]
    public string Code { get; set; }

    [Required]
    [Display(Name = "TestRoomReportOrderNum")]
    public int OrderNum { get; set; }

    [TextArea(Rows = 3)]
    [Display(Name = "TestRoomReportTypeRemark")]
    public string? Remark { get; set; }
}

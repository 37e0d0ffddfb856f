/*
 * Form fields for editing a test base entry. The report type appears only as a read-only name
 * under the same label as the create form's type picker, so the edit form offers no way to choose
 * another type.
 */
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Infos.TestRoomReportTestBase.ViewModels;

public class EditTestRoomReportTestBaseViewModel
{
    [ReadOnlyInput(true)]
    [Display(Name = "TestRoomReportTestBaseReportTypeId")]
    public string ReportTypeName { get; set; }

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

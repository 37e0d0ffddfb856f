/*
 * Form fields shared by the create and edit test type modals: name and order number are required,
 * and remark is optional text in a three-row area.
 */
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Infos.TestRoomReportTestType.ViewModels;

public class CreateEditTestRoomReportTestTypeViewModel
{
    [Required]
    [Display(Name = "TestRoomReportTestTypeName")]
    public string Name { get; set; }

    [Required]
    [Display(Name = "TestRoomReportTestTypeOrderNum")]
    public int OrderNum { get; set; }
    
    [TextArea(Rows = 3)]
    [Display(Name = "TestRoomReportTestTypeRemark")]
    public string? Remark { get; set; }
}

using System.ComponentModel.DataAnnotations;
using Volo.Abp.ObjectExtending;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Infos.TestRoomReportType.ViewModels
{
    /// <summary>
    /// Name has no Required or length rule here, so an empty name reaches the service unchecked.
    /// </summary>
    public class CreateEditTestRoomReportTypeViewModel : ExtensibleObject
    {
        [Display(Name = "TestRoomReportTypeName")]
        public string Name { get; set; }
    }
}

using System.ComponentModel.DataAnnotations;
using Volo.Abp.ObjectExtending;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Infos.TestRoomReportType.ViewModels
{
    public partial class CreateEditTestRoomReportTypeViewModel : ExtensibleObject
    {
    }
}

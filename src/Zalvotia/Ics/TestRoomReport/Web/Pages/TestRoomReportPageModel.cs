using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages;

/// <summary>
/// Base of the module's pages.
/// </summary>
public abstract class TestRoomReportPageModel : AbpPageModel
{
}

/*
 * Backs the report type list page: the GET handler loads nothing on the server, and the filter
 * class only describes the small Name field the page renders.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Zalvotia.Ics.TestRoomReport.Infos;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Infos.TestRoomReportType
{
    public class IndexModel : TestRoomReportPageModel
    {

        public TestRoomReportTypeFilterInput TestRoomReportTypeFilter { get; set; }

        public virtual async Task OnGetAsync()
        {
            // Awaits an already finished task only so the handler stays async; no data is fetched
            // here.
            await Task.CompletedTask;
        }
    }

    public class TestRoomReportTypeFilterInput
    {
        [FormControlSize(AbpFormControlSize.Small)]
        [Display(Name = "TestRoomReportTypeName")]
        public string Name { get; set; }

    }
}

/*
 * Backs the test type list page, whose filter offers only a name field. The GET handler loads
 * nothing and just completes, and the filter property is never assigned here; it serves as the
 * model the filter form is built from.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Zalvotia.Ics.TestRoomReport.Infos;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;
using Zalvotia.Ics.TestRoomReport.Permissions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Infos.TestRoomReportTestType;

public class IndexModel : TestRoomReportPageModel
{
   public TestRoomReportTestTypeFilterInput TestRoomReportTestTypeFilter { get; set; }
   
   public async virtual Task OnGetAsync()
    {
        await Task.CompletedTask;
    }
}

public class TestRoomReportTestTypeFilterInput
{
   [Display(Name = "TestRoomReportTestTypeName")]         
   [FormControlSize(AbpFormControlSize.Small)]                 
   public string Name {get; set;}
}

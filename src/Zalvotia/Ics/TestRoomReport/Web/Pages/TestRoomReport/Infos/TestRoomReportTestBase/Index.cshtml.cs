/*
 * Backs the test base list page and its filter form. OnGetAsync loads every report type into
 * ReportTypeList, which the filter's ReportTypeId dropdown reads by property name; the filter
 * class only describes the form fields and is not filled here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.TestRoomReport.Infos;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;
using Zalvotia.Ics.TestRoomReport.Permissions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Infos.TestRoomReportTestBase;

public class IndexModel : TestRoomReportPageModel
{
    public List<SelectListItem> ReportTypeList { get; set; }
    public TestRoomReportTestBaseFilterInput TestRoomReportTestBaseFilter { get; set; }

    private readonly ITestRoomReportTypeAppService _typeService;

    public IndexModel(ITestRoomReportTypeAppService typeService)
    {
        _typeService = typeService;
    }

    public async virtual Task OnGetAsync()
    {
        var lookupTestRoomReportType = await _typeService.GetAllListAsync();
        ReportTypeList = lookupTestRoomReportType.Items.Select(item => new SelectListItem(item.Name, item.Id.ToString())).ToList();
        // The blank first option pairs with the nullable ReportTypeId, so the filter can be left
        // without a report type.
        ReportTypeList.Insert(0, new SelectListItem("", ""));
    }
}

public class TestRoomReportTestBaseFilterInput
{
    /// <summary>
    /// These display names are the same keys the create and edit view models use, so filter labels
    /// match the modal labels.
    /// </summary>
    [SelectItems(nameof(IndexModel.ReportTypeList))]             
    [Display(Name = "TestRoomReportTestBaseReportTypeId")]  
    [FormControlSize(AbpFormControlSize.Small)]                        
    public Guid? ReportTypeId {get; set;}

    [Display(Name = "TestRoomReportTestBaseName")]         
    [FormControlSize(AbpFormControlSize.Small)]                 
    public string Name {get; set;}
}

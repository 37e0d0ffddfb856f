/*
 * Registers the module's menu contributor and makes views and data-annotation Display names and
 * messages read the module's localization resource.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Modularity;
using Volo.Abp.UI.Navigation;
using Zalvotia.Ics.TestRoomReport.Localization;
using Zalvotia.Ics.TestRoomReport.Web.Menus;

namespace Zalvotia.Ics.TestRoomReport.Web;

/// <summary>
/// The application module supplies the app services that the pages and the controller call.
/// </summary>
[DependsOn(
    typeof(TestRoomReportApplicationModule),
    typeof(AbpAspNetCoreMvcModule)
)]
public class TestRoomReportWebModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // The contributor runs each time the menu manager builds a menu.
        Configure<AbpNavigationOptions>(options => options.MenuContributors.Add(new TestRoomReportMenuContributor()));

        // Views and Display names read the module's texts.
        context.Services.AddMvc()
            .AddViewLocalization()
            .AddDataAnnotationsLocalization(options =>
                options.DataAnnotationLocalizerProvider = (_, factory) => factory.Create(typeof(TestRoomReportResource)));
    }
}

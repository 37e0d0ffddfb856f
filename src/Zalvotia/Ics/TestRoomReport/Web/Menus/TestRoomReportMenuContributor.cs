/*
 * Adds this module's entries to the main menu when the framework asks for menu contributions. Each
 * page link is added only if the current user holds the matching permission, and the parent group
 * is attached only when at least one link made it in. The record link is also placed under the
 * administration menu for users with the record permission, so it can show up in two places.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.TestRoomReport.Localization;
using Zalvotia.Ics.TestRoomReport.Permissions;
using Microsoft.Extensions.Localization;
using Volo.Abp.UI.Navigation;

namespace Zalvotia.Ics.TestRoomReport.Web.Menus;

public class TestRoomReportMenuContributor : IMenuContributor
{
    public async Task ConfigureMenuAsync(MenuConfigurationContext context)
    {
        // Every other menu passed to this contributor is left untouched.
        if (context.Menu.Name == "Main")
        {
            await ConfigureMainMenuAsync(context);
        }
    }

    private async Task ConfigureMainMenuAsync(MenuConfigurationContext context)
    {
        var l = context.GetLocalizer<TestRoomReportResource>();

        var group = new ApplicationMenuItem(TestRoomReportMenus.Prefix, l["Menu:TestRoomReport"], order: 1000);

        // Each link gets its own check, so a user holding only the type permission gets a group
        // with a single child.
        if (await context.IsGrantedAsync(TestRoomReportPermissions.TestRoomReportRecord))
        {
            group.AddItem(new ApplicationMenuItem(TestRoomReportMenus.TestRoomReportRecord, l["Menu:TestRoomReportRecord"],"/TestRoomReport/Records/TestRoomReportRecord"));
        }
        if (await context.IsGrantedAsync(TestRoomReportPermissions.TestRoomReportType))
        {
            group.AddItem(new ApplicationMenuItem(TestRoomReportMenus.TestRoomReportType, l["Menu:TestRoomReportType"],"/TestRoomReport/Infos/TestRoomReportType"));
        }
        if (await context.IsGrantedAsync(TestRoomReportPermissions.TestRoomReportTestType))
        {
            group.AddItem(new ApplicationMenuItem(TestRoomReportMenus.TestRoomReportTestType, l["Menu:TestRoomReportTestType"],"/TestRoomReport/Infos/TestRoomReportTestType"));
        }
        if (await context.IsGrantedAsync(TestRoomReportPermissions.TestRoomReportTestBase))
        {
            group.AddItem(new ApplicationMenuItem(TestRoomReportMenus.TestRoomReportTestBase, l["Menu:TestRoomReportTestBase"],"/TestRoomReport/Infos/TestRoomReportTestBase"));
        }

        // Skipping an empty group keeps a header with no links out of the menu.
        if (group.Items.Count > 0)
        {
            context.Menu.AddItem(group);
        }

        if (await context.IsGrantedAsync(TestRoomReportPermissions.TestRoomReportRecord))
        {
            context.Menu.GetAdministration().AddItem(new ApplicationMenuItem(TestRoomReportMenus.TestRoomReportRecord, l["Menu:TestRoomReportRecord"],"/TestRoomReport/Records/TestRoomReportRecord"));
        }
    }
}

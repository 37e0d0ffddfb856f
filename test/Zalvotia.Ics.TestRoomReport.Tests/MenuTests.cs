/*
 * Checks the module's menu as rendered in a page. With the permissions that appsettings.json
 * grants, the group shows its four links and the record entry also heads Administration. With
 * every granted name blanked, the group and all its links disappear.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;

namespace Zalvotia.Ics.TestRoomReport.Tests;

public class MenuTests
{
    private class NoPermissionHost : TestRoomReportHost
    {
        // Each granted name of appsettings.json is blanked.
        protected override IDictionary<string, string> Settings => new Dictionary<string, string>
        {
            ["Permissions:Granted:0"] = "",
            ["Permissions:Granted:1"] = "",
            ["Permissions:Granted:2"] = "",
            ["Permissions:Granted:3"] = "",
        };
    }

    [Fact]
    public async Task Main_menu_holds_the_module_group_and_the_record_entry_under_administration()
    {
        using var host = new TestRoomReportHost();
        // Any module page renders the layout with the main menu, so the report types page serves
        // for both tests.
        var page = await host.CreateClient().GetStringAsync("/TestRoomReport/Infos/TestRoomReportType");

        Assert.Contains("<span>Test room reports</span>", page);
        foreach (var url in new[] { "Records/TestRoomReportRecord", "Infos/TestRoomReportType", "Infos/TestRoomReportTestType", "Infos/TestRoomReportTestBase" })
        {
            Assert.Contains($"href=\"/TestRoomReport/{url}\"", page);
        }
        // Administration's list must begin with the record entry; only whitespace may come between
        // the tags.
        Assert.Matches("<span>Administration</span>\\s*<ul>\\s*<li><a href=\"/TestRoomReport/Records/TestRoomReportRecord\">", page);
    }

    [Fact]
    public async Task Main_menu_leaves_the_group_out_when_nothing_is_granted()
    {
        using var host = new NoPermissionHost();
        // The blanked names match no permission, so each item the contributor adds only when
        // granted is left out.
        var page = await host.CreateClient().GetStringAsync("/TestRoomReport/Infos/TestRoomReportType");

        Assert.DoesNotContain("Test room reports", page);
        Assert.DoesNotContain("href=\"/TestRoomReport/", page);
    }
}

/*
 * Names for this module's menu items, all built on one prefix; for example the record item's name
 * is TestRoomReport.TestRoomReportRecord.
 */
namespace Zalvotia.Ics.TestRoomReport.Web.Menus;

public class TestRoomReportMenus
{
    public const string Prefix = "TestRoomReport";

    public const string TestRoomReportType = Prefix + ".TestRoomReportType";
    public const string TestRoomReportTestType = Prefix + ".TestRoomReportTestType";
    public const string TestRoomReportTestBase = Prefix + ".TestRoomReportTestBase";
    public const string TestRoomReportRecord = Prefix + ".TestRoomReportRecord";

}

namespace Zalvotia.Ics.TestRoomReport.Permissions;

/// <summary>
/// Permission names; the main menu shows a page's entry when its name is granted.
/// </summary>
public static class TestRoomReportPermissions
{
    public const string GroupName = "TestRoomReport";

    public const string TestRoomReportType = GroupName + ".TestRoomReportType";
    public const string TestRoomReportTestType = GroupName + ".TestRoomReportTestType";
    public const string TestRoomReportTestBase = GroupName + ".TestRoomReportTestBase";
    public const string TestRoomReportRecord = GroupName + ".TestRoomReportRecord";
}

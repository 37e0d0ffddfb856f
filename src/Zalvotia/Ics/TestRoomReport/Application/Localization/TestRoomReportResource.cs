namespace Zalvotia.Ics.TestRoomReport.Localization;

/// <summary>
/// Marks the module's texts, TestRoomReportResource.resx beside this file.
/// </summary>
public class TestRoomReportResource
{
}

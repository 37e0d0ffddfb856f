/*
 * A test base entity tied to one report type by ReportTypeId; ReportType is set only when loaded
 * with it.
 */
using System;

namespace Zalvotia.Ics.TestRoomReport.Infos;

public class TestRoomReportTestBase
{
    public Guid Id { get; set; }

    public Guid ReportTypeId { get; set; }

    public TestRoomReportType ReportType { get; set; }

    public string Name { get; set; }

    public int OrderNum { get; set; }

    public string Remark { get; set; }
}

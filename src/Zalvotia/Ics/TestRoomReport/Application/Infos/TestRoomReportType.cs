/*
 * A report type entity that records and test bases refer to by Id; lists sort it by OrderNum.
 */
using System;

namespace Zalvotia.Ics.TestRoomReport.Infos;

public class TestRoomReportType
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public string Code { get; set; }

    public int OrderNum { get; set; }

    public string Remark { get; set; }
}

/*
 * A test type entity: a named entry with a list position and a free-text remark.
 */
using System;

namespace Zalvotia.Ics.TestRoomReport.Infos;

public class TestRoomReportTestType
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public int OrderNum { get; set; }

    public string Remark { get; set; }
}

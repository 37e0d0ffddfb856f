using System;
using Volo.Abp.ObjectExtending;

namespace Zalvotia.Ics.TestRoomReport.Records;

/// <summary>
/// A sample line of a record.
/// </summary>
public class TestRoomReportDetail : ExtensibleObject
{
    public Guid Id { get; set; }

    public Guid RecordId { get; set; }

    public int OrderNum { get; set; }

    public string SampleNo { get; set; }
}

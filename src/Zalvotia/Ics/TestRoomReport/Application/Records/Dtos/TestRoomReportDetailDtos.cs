using System;
using Volo.Abp.Application.Dtos;
using Volo.Abp.ObjectExtending;

namespace Zalvotia.Ics.TestRoomReport.Records.Dtos;

public class TestRoomReportDetailDto : ExtensibleObject
{
    public Guid Id { get; set; }

    public Guid RecordId { get; set; }

    public int OrderNum { get; set; }

    public string SampleNo { get; set; }
}

public class CreateUpdateTestRoomReportDetailDto : ExtensibleObject
{
    /// <summary>
    /// The stored line's Id when the line is posted back for update; empty for a new line.
    /// </summary>
    public Guid? Id { get; set; }

    public Guid RecordId { get; set; }

    public int OrderNum { get; set; }

    public string SampleNo { get; set; }
}

public class TestRoomReportDetailGetListInput : PagedAndSortedResultRequestDto
{
    public Guid RecordId { get; set; }
}

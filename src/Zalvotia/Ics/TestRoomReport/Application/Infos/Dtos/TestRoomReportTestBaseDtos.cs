using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.TestRoomReport.Infos.Dtos;

public class TestRoomReportTestBaseDto : EntityDto<Guid>
{
    public Guid ReportTypeId { get; set; }

    /// <summary>
    /// Name of the report type the test base belongs to.
    /// </summary>
    public string ReportTypeName { get; set; }

    public string Name { get; set; }

    public int OrderNum { get; set; }

    public string Remark { get; set; }
}

public class CreateTestRoomReportTestBaseDto
{
    public Guid ReportTypeId { get; set; }

    public string Name { get; set; }

    public int OrderNum { get; set; }

    public string Remark { get; set; }
}

/// <summary>
/// Has no ReportTypeId: an update keeps the stored category.
/// </summary>
public class UpdateTestRoomReportTestBaseDto
{
    public string Name { get; set; }

    public int OrderNum { get; set; }

    public string Remark { get; set; }
}

public class TestRoomReportTestBaseGetListInput : PagedAndSortedResultRequestDto
{
    public Guid? ReportTypeId { get; set; }

    public string Name { get; set; }
}

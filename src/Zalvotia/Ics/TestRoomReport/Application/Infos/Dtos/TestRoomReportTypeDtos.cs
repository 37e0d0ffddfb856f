/*
 * Shapes that carry report types between the app service and its callers. There is a read shape
 * with Id, one input shared by create and update, and a paged list input filtered by name.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.TestRoomReport.Infos.Dtos;

public class TestRoomReportTypeDto : EntityDto<Guid>
{
    public string Name { get; set; }

    /// <summary>
    /// Names the folder of the type's report form under Records/TestRoomReportRecord.
    /// </summary>
    public string Code { get; set; }

    public int OrderNum { get; set; }

    public string Remark { get; set; }
}

public class CreateUpdateTestRoomReportTypeDto
{
    public string Name { get; set; }

    /// <summary>
    /// An update copies this onto the stored type, so it can move the type to another form folder.
    /// </summary>
    public string Code { get; set; }

    public int OrderNum { get; set; }

    public string Remark { get; set; }
}

public class TestRoomReportTypeGetListInput : PagedAndSortedResultRequestDto
{
    public string Name { get; set; }
}

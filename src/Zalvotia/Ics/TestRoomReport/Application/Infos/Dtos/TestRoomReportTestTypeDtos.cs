/*
 * Shapes that carry test types between the app service and its callers: a read shape with Id, one
 * input shared by create and update, and a paged list input filtered by name.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.TestRoomReport.Infos.Dtos;

public class TestRoomReportTestTypeDto : EntityDto<Guid>
{
    public string Name { get; set; }

    public int OrderNum { get; set; }

    public string Remark { get; set; }
}

public class CreateUpdateTestRoomReportTestTypeDto
{
    public string Name { get; set; }

    public int OrderNum { get; set; }

    public string Remark { get; set; }
}

public class TestRoomReportTestTypeGetListInput : PagedAndSortedResultRequestDto
{
    /// <summary>
    /// Matched as a substring of Name; a blank value applies no filter.
    /// </summary>
    public string Name { get; set; }
}

/*
 * Shapes for test records: a read shape with the loaded report type and lines, a create/update
 * input, and a paged list input. Both record shapes extend ExtensibleObject. Their ExtraProperties
 * carry the report form's own fields beside the fixed header fields.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Application.Dtos;
using Volo.Abp.ObjectExtending;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;

namespace Zalvotia.Ics.TestRoomReport.Records.Dtos;

/// <summary>
/// The list fills ReportType but leaves Details empty.
/// </summary>
public class TestRoomReportRecordDto : ExtensibleObject
{
    public Guid Id { get; set; }

    /// <summary>
    /// Id of the record's report type; GetListAsync and GetAsync load it into ReportType.
    /// </summary>
    public Guid TypeId { get; set; }

    /// <summary>
    /// Optional; a record may have no test type.
    /// </summary>
    public Guid? TestTypeId { get; set; }

    public string ReportNumber { get; set; }

    public string SampleName { get; set; }

    public string ProjectName { get; set; }

    public string EntrustCompany { get; set; }

    public string EntrustPerson { get; set; }

    public string ConstructionCompany { get; set; }

    public string WitnessPerson { get; set; }

    /// <summary>
    /// A free string, with no number parsing.
    /// </summary>
    public string Cost { get; set; }

    /// <summary>
    /// An array of Guids copied as is; no list filter reads it.
    /// </summary>
    public Guid[] TestingBases { get; set; }

    public string Determination { get; set; }

    public string ProjectCode { get; set; }

    public string SupervisionCompany { get; set; }

    public DateTime? EntrustDate { get; set; }

    public DateTime? TestingDate { get; set; }

    public DateTime? ReportDate { get; set; }

    public TestRoomReportTypeDto ReportType { get; set; }

    /// <summary>
    /// The record's sample lines by OrderNum; filled by GetAsync, not by the list.
    /// </summary>
    public List<TestRoomReportDetailDto> Details { get; set; }
}

/// <summary>
/// On create every member is mapped, lines and extra properties included. On update the header
/// fields are copied and the extra properties are merged by key.
/// </summary>
public class CreateUpdateTestRoomReportRecordDto : ExtensibleObject
{
    /// <summary>
    /// An update copies this too, so it can move a record to another report type.
    /// </summary>
    public Guid TypeId { get; set; }

    public Guid? TestTypeId { get; set; }

    public string ReportNumber { get; set; }

    public string SampleName { get; set; }

    public string ProjectName { get; set; }

    public string EntrustCompany { get; set; }

    public string EntrustPerson { get; set; }

    public string ConstructionCompany { get; set; }

    public string WitnessPerson { get; set; }

    public string Cost { get; set; }

    /// <summary>
    /// Copied whole on both create and update.
    /// </summary>
    public Guid[] TestingBases { get; set; }

    public string Determination { get; set; }

    public string ProjectCode { get; set; }

    public string SupervisionCompany { get; set; }

    public DateTime? EntrustDate { get; set; }

    public DateTime? TestingDate { get; set; }

    public DateTime? ReportDate { get; set; }

    /// <summary>
    /// Stored by CreateAsync; UpdateAsync leaves the lines alone.
    /// </summary>
    public List<CreateUpdateTestRoomReportDetailDto> Details { get; set; }
}

/// <summary>
/// Every filter is optional. Ids must match exactly. Text filters match as substrings and are
/// skipped when blank.
/// </summary>
public class TestRoomReportRecordGetListInput : PagedAndSortedResultRequestDto
{
    public Guid? TypeId { get; set; }

    public Guid? TestTypeId { get; set; }

    /// <summary>
    /// For example "2024-0" matches every report number that contains it.
    /// </summary>
    public string ReportNumber { get; set; }

    public string SampleName { get; set; }

    public string ProjectName { get; set; }

    public string EntrustCompany { get; set; }

    public string ConstructionCompany { get; set; }
}

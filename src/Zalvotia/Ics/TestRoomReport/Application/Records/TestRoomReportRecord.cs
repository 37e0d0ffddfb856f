/*
 * A test record entity: fixed header fields, a report type, and its own list of sample lines. The
 * form-specific fields sit in ExtraProperties and are stored as JSON.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.ObjectExtending;
using Zalvotia.Ics.TestRoomReport.Infos;

namespace Zalvotia.Ics.TestRoomReport.Records;

/// <summary>
/// A test report; the fields of its type's report form are kept in ExtraProperties.
/// </summary>
public class TestRoomReportRecord : ExtensibleObject
{
    public Guid Id { get; set; }

    public Guid TypeId { get; set; }

    /// <summary>
    /// Filled only when a query includes it.
    /// </summary>
    public TestRoomReportType ReportType { get; set; }

    /// <summary>
    /// Stored as a plain column; no navigation or foreign key is set up for it.
    /// </summary>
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
    /// Copied whole on create and update.
    /// </summary>
    public Guid[] TestingBases { get; set; }

    public string Determination { get; set; }

    public string ProjectCode { get; set; }

    public string SupervisionCompany { get; set; }

    public DateTime? EntrustDate { get; set; }

    public DateTime? TestingDate { get; set; }

    public DateTime? ReportDate { get; set; }

    /// <summary>
    /// Starts empty, so a record that was never given lines has an empty list rather than null.
    /// </summary>
    public List<TestRoomReportDetail> Details { get; set; } = new();
}

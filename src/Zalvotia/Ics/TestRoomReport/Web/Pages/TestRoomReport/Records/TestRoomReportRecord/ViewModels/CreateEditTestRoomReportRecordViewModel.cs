using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.ObjectExtending;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Records.TestRoomReportRecord.ViewModels
{
    /// <summary>
    /// Form model shared by the record create, edit, detail and report-edit modals;
    /// ExtensibleObject carries ABP extra properties through the mapping.
    /// </summary>
    public class CreateEditTestRoomReportRecordViewModel : ExtensibleObject
    {
		/// <summary>
		/// Required has no effect on a non-nullable Guid, because an unbound value becomes
		/// Guid.Empty and passes validation.
		/// </summary>
		[Required]
        [Display(Name = "TestRoomReportRecordTypeId")]
        public Guid TypeId { get; set; }

		/// <summary>
		/// TestTypeId is nullable so that Required can reject a missing test type.
		/// </summary>
		[Required]
        [Display(Name = "TestRoomReportRecordTestTypeId")]
        public Guid? TestTypeId { get; set; }

		[Required]
        [Display(Name = "TestRoomReportRecordReportNumber")]
        public string ReportNumber { get; set; }

        [Display(Name = "TestRoomReportRecordSampleName")]
		public string SampleName { get; set; }

        [Display(Name = "TestRoomReportRecordProjectName")]
		public string ProjectName { get; set; }

        [Display(Name = "TestRoomReportRecordEntrustCompany")]
		public string EntrustCompany { get; set; }

        [Display(Name = "TestRoomReportRecordEntrustPerson")]
		public string EntrustPerson { get; set; }

        [Display(Name = "TestRoomReportRecordConstructionCompany")]
		public string ConstructionCompany { get; set; }

        [Display(Name = "TestRoomReportRecordWitnessPerson")]
		public string WitnessPerson { get; set; }

        /// <summary>
        /// Cost is free text, not a number, so any value the form sends is accepted.
        /// </summary>
        [Display(Name = "TestRoomReportRecordCost")]
		public string Cost { get; set; }

        /// <summary>
        /// Holds the Ids of several testing bases, so it binds from a multi-select.
        /// </summary>
        [Display(Name = "TestRoomReportRecordTestingBases")]
		public Guid[] TestingBases { get; set; }

        [Display(Name = "TestRoomReportRecordDetermination")]
		public string Determination { get; set; }

		[Display(Name = "TestRoomReportRecordProjectCode")]
		public string ProjectCode { get; set; }

		[Display(Name = "TestRoomReportRecordSupervisionCompany")]
		public string SupervisionCompany { get; set; }

        [Display(Name = "TestRoomReportRecordEntrustDate")]
		public DateTime? EntrustDate { get; set; }

        [Display(Name = "TestRoomReportRecordTestingDate")]
		public DateTime? TestingDate { get; set; }

        [Display(Name = "TestRoomReportRecordReportDate")]
		public DateTime? ReportDate { get; set; }

        /// <summary>
        /// Null unless the caller fills it; only the create modal starts it as an empty list.
        /// </summary>
        public List<CreateEditTestRoomReportDetailViewModel> Details { get; set; }
    }

    /// <summary>
    /// One sample line of a record; OrderNum sets its position in the list.
    /// </summary>
    public class CreateEditTestRoomReportDetailViewModel : ExtensibleObject
    {
        public Guid Id { get; set; }
        public int OrderNum { get; set; }
        public string SampleNo { get; set; }
    }
}

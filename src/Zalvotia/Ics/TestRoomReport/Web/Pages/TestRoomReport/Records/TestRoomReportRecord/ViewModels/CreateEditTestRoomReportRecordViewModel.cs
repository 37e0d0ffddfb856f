/*
 * Holds the form data of a report record and of its detail lines. The record model has typed
 * header fields with validation and display keys, a list of detail lines, and many string fields
 * that have no backing field of their own but live in the ExtraProperties dictionary inherited
 * from ExtensibleObject. The detail model carries the Id used to match stored lines, a position
 * and a sample number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Data;
using Volo.Abp.ObjectExtending;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Records.TestRoomReportRecord.ViewModels
{
    /// <summary>
    /// Used in both directions: mapped from the record DTO when a modal loads, and mapped to the
    /// create/update DTO when one posts.
    /// </summary>
    public class CreateEditTestRoomReportRecordViewModel : ExtensibleObject
    {
		/// <summary>
		/// TypeId comes from the type the create modal was opened for, or from the stored record on
		/// edit.
		/// </summary>
		[Required]
        [Display(Name = "TestRoomReportRecordTypeId")]
        public Guid TypeId { get; set; }

		/// <summary>
		/// Declared nullable so an unselected test type binds to null, which [Required] then
		/// reports as a validation error.
		/// </summary>
		[Required]
        [Display(Name = "TestRoomReportRecordTestTypeId")]
        public Guid? TestTypeId { get; set; }

		/// <summary>
		/// An empty or whitespace-only report number fails [Required], since that attribute rejects
		/// empty strings by default.
		/// </summary>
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
        /// Cost is kept as free text; no numeric format is checked here.
        /// </summary>
        [Display(Name = "TestRoomReportRecordCost")]
		public string Cost { get; set; }

        /// <summary>
        /// Several testing bases can be chosen; each entry is a Guid, and the array may be null
        /// when none are posted.
        /// </summary>
        [Display(Name = "TestRoomReportRecordTestingBases")]
		public Guid[] TestingBases { get; set; }

        [Display(Name = "TestRoomReportRecordDetermination")]
		public string Determination { get; set; }

		[Display(Name = "TestRoomReportRecordProjectCode")]
		public string ProjectCode { get; set; }

		[Display(Name = "TestRoomReportRecordSupervisionCompany")]
		public string SupervisionCompany { get; set; }

        /// <summary>
        /// The three dates are nullable, so a blank date field leaves them null rather than
        /// DateTime.MinValue.
        /// </summary>
        [Display(Name = "TestRoomReportRecordEntrustDate")]
		public DateTime? EntrustDate { get; set; }

        [Display(Name = "TestRoomReportRecordTestingDate")]
		public DateTime? TestingDate { get; set; }

        [Display(Name = "TestRoomReportRecordReportDate")]
		public DateTime? ReportDate { get; set; }

        /// <summary>
        /// Detail lines as edited on the form; the create modal starts them as an empty list.
        /// </summary>
        public List<CreateEditTestRoomReportDetailViewModel> Details { get; set; }

        // Fields of the report forms (JXLJCLBG, SNBG) that the record does not hold: kept in its
        // ExtraProperties under the same name, as JXLJCLBGPropKey and SNBGPropKey list them.
        public string ReportSignatureDate { get => this.GetProperty<string>(nameof(ReportSignatureDate)); set => this.SetProperty(nameof(ReportSignatureDate), value); }
        /// <summary>
        /// As with the property above, reading a key that was never set gives null, and setting one
        /// stores it under the property's own name, so renaming a property changes the stored key.
        /// </summary>
        public string XRCXZJT { get => this.GetProperty<string>(nameof(XRCXZJT)); set => this.SetProperty(nameof(XRCXZJT), value); }
        public string CustomerContact { get => this.GetProperty<string>(nameof(CustomerContact)); set => this.SetProperty(nameof(CustomerContact), value); }
        /// <summary>
        /// ROC, ROC2, ROC3, ROCZ, ROCMAX and ROCMIN are six separate keys; nothing here links them
        /// or computes one from the others.
        /// </summary>
        public string ROC { get => this.GetProperty<string>(nameof(ROC)); set => this.SetProperty(nameof(ROC), value); }
        public string ROC2 { get => this.GetProperty<string>(nameof(ROC2)); set => this.SetProperty(nameof(ROC2), value); }
        public string ROC3 { get => this.GetProperty<string>(nameof(ROC3)); set => this.SetProperty(nameof(ROC3), value); }
        public string ROCZ { get => this.GetProperty<string>(nameof(ROCZ)); set => this.SetProperty(nameof(ROCZ), value); }
        public string ROCMAX { get => this.GetProperty<string>(nameof(ROCMAX)); set => this.SetProperty(nameof(ROCMAX), value); }
        public string ROCMIN { get => this.GetProperty<string>(nameof(ROCMIN)); set => this.SetProperty(nameof(ROCMIN), value); }
        /// <summary>
        /// The groups below come in fives: 标准溶液1 to 5, 标准值PPM1 to 5 and 标准值1 to 5, then a second
        /// set with 标准溶液11 to 15 and 标准值PPM11 to 15, and 标准值1UL to 5UL. Each is a plain string key,
        /// so values are stored as entered without parsing.
        /// </summary>
        public string 标准溶液1 { get => this.GetProperty<string>(nameof(标准溶液1)); set => this.SetProperty(nameof(标准溶液1), value); }
        public string 标准溶液2 { get => this.GetProperty<string>(nameof(标准溶液2)); set => this.SetProperty(nameof(标准溶液2), value); }
        public string 标准溶液3 { get => this.GetProperty<string>(nameof(标准溶液3)); set => this.SetProperty(nameof(标准溶液3), value); }
        public string 标准溶液4 { get => this.GetProperty<string>(nameof(标准溶液4)); set => this.SetProperty(nameof(标准溶液4), value); }
        public string 标准溶液5 { get => this.GetProperty<string>(nameof(标准溶液5)); set => this.SetProperty(nameof(标准溶液5), value); }
        public string 标准值PPM1 { get => this.GetProperty<string>(nameof(标准值PPM1)); set => this.SetProperty(nameof(标准值PPM1), value); }
        public string 标准值PPM2 { get => this.GetProperty<string>(nameof(标准值PPM2)); set => this.SetProperty(nameof(标准值PPM2), value); }
        public string 标准值PPM3 { get => this.GetProperty<string>(nameof(标准值PPM3)); set => this.SetProperty(nameof(标准值PPM3), value); }
        public string 标准值PPM4 { get => this.GetProperty<string>(nameof(标准值PPM4)); set => this.SetProperty(nameof(标准值PPM4), value); }
        public string 标准值PPM5 { get => this.GetProperty<string>(nameof(标准值PPM5)); set => this.SetProperty(nameof(标准值PPM5), value); }
        public string 标准值1 { get => this.GetProperty<string>(nameof(标准值1)); set => this.SetProperty(nameof(标准值1), value); }
        public string 标准值2 { get => this.GetProperty<string>(nameof(标准值2)); set => this.SetProperty(nameof(标准值2), value); }
        public string 标准值3 { get => this.GetProperty<string>(nameof(标准值3)); set => this.SetProperty(nameof(标准值3), value); }
        public string 标准值4 { get => this.GetProperty<string>(nameof(标准值4)); set => this.SetProperty(nameof(标准值4), value); }
        public string 标准值5 { get => this.GetProperty<string>(nameof(标准值5)); set => this.SetProperty(nameof(标准值5), value); }
        /// <summary>
        /// Numbering jumps from 5 to 11 here; the keys are literal names, so 标准溶液6 to 10 do not
        /// exist and would not be read.
        /// </summary>
        public string 标准溶液11 { get => this.GetProperty<string>(nameof(标准溶液11)); set => this.SetProperty(nameof(标准溶液11), value); }
        public string 标准溶液12 { get => this.GetProperty<string>(nameof(标准溶液12)); set => this.SetProperty(nameof(标准溶液12), value); }
        public string 标准溶液13 { get => this.GetProperty<string>(nameof(标准溶液13)); set => this.SetProperty(nameof(标准溶液13), value); }
        public string 标准溶液14 { get => this.GetProperty<string>(nameof(标准溶液14)); set => this.SetProperty(nameof(标准溶液14), value); }
        public string 标准溶液15 { get => this.GetProperty<string>(nameof(标准溶液15)); set => this.SetProperty(nameof(标准溶液15), value); }
        public string 标准值PPM11 { get => this.GetProperty<string>(nameof(标准值PPM11)); set => this.SetProperty(nameof(标准值PPM11), value); }
        public string 标准值PPM12 { get => this.GetProperty<string>(nameof(标准值PPM12)); set => this.SetProperty(nameof(标准值PPM12), value); }
        public string 标准值PPM13 { get => this.GetProperty<string>(nameof(标准值PPM13)); set => this.SetProperty(nameof(标准值PPM13), value); }
        public string 标准值PPM14 { get => this.GetProperty<string>(nameof(标准值PPM14)); set => this.SetProperty(nameof(标准值PPM14), value); }
        public string 标准值PPM15 { get => this.GetProperty<string>(nameof(标准值PPM15)); set => this.SetProperty(nameof(标准值PPM15), value); }
        /// <summary>
        /// 标准值1UL to 5UL are keys distinct from 标准值1 to 5; setting one leaves the other unchanged.
        /// </summary>
        public string 标准值1UL { get => this.GetProperty<string>(nameof(标准值1UL)); set => this.SetProperty(nameof(标准值1UL), value); }
        public string 标准值2UL { get => this.GetProperty<string>(nameof(标准值2UL)); set => this.SetProperty(nameof(标准值2UL), value); }
        public string 标准值3UL { get => this.GetProperty<string>(nameof(标准值3UL)); set => this.SetProperty(nameof(标准值3UL), value); }
        public string 标准值4UL { get => this.GetProperty<string>(nameof(标准值4UL)); set => this.SetProperty(nameof(标准值4UL), value); }
        public string 标准值5UL { get => this.GetProperty<string>(nameof(标准值5UL)); set => this.SetProperty(nameof(标准值5UL), value); }
    }

    /// <summary>
    /// One detail line on the form. Id defaults to Guid.Empty when the form posts none, and
    /// OrderNum holds the line's position as an integer.
    /// </summary>
    public class CreateEditTestRoomReportDetailViewModel : ExtensibleObject
    {
        public Guid Id { get; set; }
        public int OrderNum { get; set; }
        public string SampleNo { get; set; }
    }
}

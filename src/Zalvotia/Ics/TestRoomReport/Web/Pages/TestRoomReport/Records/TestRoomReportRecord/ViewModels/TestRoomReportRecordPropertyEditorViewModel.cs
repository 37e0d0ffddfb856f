namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Records.TestRoomReportRecord.ViewModels
{
    /// <summary>
    /// One extra property of the record, edited by the PropertyEditorComponent under its label.
    /// </summary>
    public class TestRoomReportRecordPropertyEditorViewModel
    {
        public string DisplayName { get; set; }

        public string PropertyName { get; set; }
    }
}

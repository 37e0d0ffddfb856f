/*
 * Renders one extra property of the record as a labelled field. The value comes from the calling
 * view's model, and the field name carries that view's HTML prefix, so the ExtraProperties binder
 * reads it back on post.
 */
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.Data;
using Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Records.TestRoomReportRecord.ViewModels;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Records.TestRoomReportRecord
{
    /// <summary>
    /// A labelled input for one of the record's ExtraProperties, posted under the calling form's
    /// prefix as ExtraProperties[PropertyName].
    /// </summary>
    [ViewComponent(Name = "Records.TestRoomReportRecord.PropertyEditorComponent")]
    public class PropertyEditorViewComponent : ViewComponent
    {
        public IViewComponentResult Invoke(TestRoomReportRecordPropertyEditorViewModel model)
        {
            // The calling view's model must implement IHasExtraProperties, or this cast throws
            // InvalidCastException.
            var record = (IHasExtraProperties)ViewContext.ViewData.Model;
            ViewData["FieldName"] = ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName($"ExtraProperties[{model.PropertyName}]");
            ViewData["Value"] = record.GetProperty<string>(model.PropertyName);
            return View("/Pages/TestRoomReport/Records/TestRoomReportRecord/PropertyEditor.cshtml", model);
        }
    }
}

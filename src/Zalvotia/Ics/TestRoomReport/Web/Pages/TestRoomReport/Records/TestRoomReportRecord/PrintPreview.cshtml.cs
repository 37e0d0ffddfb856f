/*
 * Serves the print preview page for one record: OnGet does nothing, and the only server state is
 * the Id, which is bound on GET from the request.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;
using Zalvotia.Ics.TestRoomReport.Records;
using Zalvotia.Ics.TestRoomReport.Records.Dtos;
using Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Records.TestRoomReportRecord.ViewModels;

namespace Zalvotia.Ics.TestRoomReport.Web.Pages.TestRoomReport.Records.TestRoomReportRecord
{
    public class PrintPreviewModel : TestRoomReportPageModel
    {
		[BindProperty(SupportsGet = true)]
		public Guid Id { get; set; }

		public void OnGet()
        {

        }
    }
}

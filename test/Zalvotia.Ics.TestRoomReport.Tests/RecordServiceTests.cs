/*
 * Exercises the record app service through a real host's service scope. It creates a report type,
 * then a record with two detail lines given out of order and two extra properties. It updates the
 * record with a new report number, one changed extra property and no details, then reads it back.
 * The assertions need update to merge extra properties key by key, keep the stored lines, and
 * return them ordered by OrderNum.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zalvotia.Ics.TestRoomReport.Infos;
using Zalvotia.Ics.TestRoomReport.Infos.Dtos;
using Zalvotia.Ics.TestRoomReport.Records;
using Zalvotia.Ics.TestRoomReport.Records.Dtos;

namespace Zalvotia.Ics.TestRoomReport.Tests;

public class RecordServiceTests
{
    [Fact]
    public async Task Update_merges_extra_properties_and_leaves_the_lines_which_come_back_by_order()
    {
        using var host = new TestRoomReportHost();
        using var scope = host.Services.CreateScope();
        var records = scope.ServiceProvider.GetRequiredService<ITestRoomReportRecordAppService>();
        var type = await scope.ServiceProvider.GetRequiredService<ITestRoomReportTypeAppService>()
            .CreateAsync(new CreateUpdateTestRoomReportTypeDto { Name = "Environment", Code = "JXLJCLBG" });

        // The lines are listed in reverse OrderNum order, so the read below proves sorting rather
        // than insertion order.
        var input = new CreateUpdateTestRoomReportRecordDto
        {
            TypeId = type.Id,
            ReportNumber = "R-1",
            Details = new List<CreateUpdateTestRoomReportDetailDto>
            {
                new() { SampleNo = "S-2", OrderNum = 2 },
                new() { SampleNo = "S-1", OrderNum = 1 },
            },
        };
        // The update never mentions Kept, so it must survive; Changed gets overwritten.
        input.ExtraProperties["Kept"] = "stored";
        input.ExtraProperties["Changed"] = "old";
        var created = await records.CreateAsync(input);

        // This DTO has no Details, yet both stored lines must remain afterwards.
        var update = new CreateUpdateTestRoomReportRecordDto { TypeId = type.Id, ReportNumber = "R-2" };
        update.ExtraProperties["Changed"] = "new";
        await records.UpdateAsync(created.Id, update);

        var record = await records.GetAsync(created.Id);
        Assert.Equal("R-2", record.ReportNumber);
        Assert.Equal("Environment", record.ReportType.Name);
        Assert.Equal("stored", record.ExtraProperties["Kept"]);
        Assert.Equal("new", record.ExtraProperties["Changed"]);
        // Input S-2 with OrderNum 2 and S-1 with OrderNum 1 comes back as S-1, S-2.
        Assert.Equal(new[] { "S-1", "S-2" }, record.Details.Select(d => d.SampleNo));
        Assert.All(record.Details, d => Assert.Equal(created.Id, d.RecordId));
    }
}

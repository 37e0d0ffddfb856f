using System;

namespace Zalvotia.Ics.TestRoomReport.Records;

/// <summary>
/// Which parts the report forms show; Equipment holds the SNBG form's equipment columns.
/// </summary>
[Flags]
public enum PageSortingRule
{
    Equipment_SNBG = 1,
    Equipment = Equipment_SNBG
}

/*
 * Holds the extra-property names used by each report form, for records and for their detail lines.
 * Each InitExtraProperties hands its Names to ReportFormPropKeys.Init. Init adds each missing name
 * with a null value and leaves present ones as they are, so calling it again changes nothing.
 */
using System.Collections.Generic;
using Volo.Abp.Data;

namespace Zalvotia.Ics.TestRoomReport.Records;

/// <summary>
/// Extra-property names that each report form edits; InitExtraProperties adds each missing one,
/// so the form finds every name it binds.
/// </summary>
public static class JXLJCLBGPropKey
{
    public const string ReportSignatureDate = "ReportSignatureDate";

    /// <summary>
    /// The keys seeded for this form's record.
    /// </summary>
    public static readonly string[] Names = { ReportSignatureDate };

    public static void InitExtraProperties(IHasExtraProperties source) => ReportFormPropKeys.Init(source, Names);
}

public static class JXLJCLBGDetailPropKey
{
    /// <summary>
    /// Empty, so initializing a detail line for this form adds no keys.
    /// </summary>
    public static readonly string[] Names = { };

    public static void InitExtraProperties(IHasExtraProperties source) => ReportFormPropKeys.Init(source, Names);
}

public static class SNBGPropKey
{
    /// <summary>
    /// Mfrs is also the last entry of Names, so the equipment key is seeded with the rest.
    /// </summary>
    public static class Equipment
    {
        public const string Mfrs = "Mfrs";
    }

    /// <summary>
    /// Each entry is seeded as a key with a null value; a repeated name would be added only once.
    /// </summary>
    public static readonly string[] Names =
    {
        "XRCXZJT", "CustomerContact",
        "ROC", "ROC2", "ROC3", "ROCZ", "ROCMAX", "ROCMIN",
        "标准溶液1", "标准溶液2", "标准溶液3", "标准溶液4", "标准溶液5",
        "标准值PPM1", "标准值PPM2", "标准值PPM3", "标准值PPM4", "标准值PPM5",
        "标准值1", "标准值2", "标准值3", "标准值4", "标准值5",
        "标准溶液11", "标准溶液12", "标准溶液13", "标准溶液14", "标准溶液15",
        "标准值PPM11", "标准值PPM12", "标准值PPM13", "标准值PPM14", "标准值PPM15",
        "标准值1UL", "标准值2UL", "标准值3UL", "标准值4UL", "标准值5UL",
        Equipment.Mfrs
    };

    public static void InitExtraProperties(IHasExtraProperties source) => ReportFormPropKeys.Init(source, Names);
}

public static class SNBGDetailPropKey
{
    /// <summary>
    /// Empty, so Init leaves the line's extra properties unchanged.
    /// </summary>
    public static readonly string[] Names = { };

    public static void InitExtraProperties(IHasExtraProperties source) => ReportFormPropKeys.Init(source, Names);
}

internal static class ReportFormPropKeys
{
    public static void Init(IHasExtraProperties source, IEnumerable<string> names)
    {
        foreach (var name in names)
        {
            // TryAdd keeps an existing value. With ROC = "1.2" stored and ROC2 missing, ROC stays
            // "1.2" and ROC2 is added as null.
            source.ExtraProperties.TryAdd(name, null);
        }
    }
}

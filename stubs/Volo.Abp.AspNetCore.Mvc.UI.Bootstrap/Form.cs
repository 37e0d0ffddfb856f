// Stand-in for the form tag helpers of the ABP package Volo.Abp.AspNetCore.Mvc.UI.Bootstrap: the
// attributes are metadata only (the views render the matching controls themselves), and
// abp-date-picker renders a label and a date input bound to asp-for.
using System;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form
{
    /// <summary>
    /// ABP's enum also has Default, Medium and Large, but only Small is here.
    /// </summary>
    public enum AbpFormControlSize
    {
        Small
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class SelectItemsAttribute : Attribute
    {
        /// <summary>
        /// The name is dropped, where ABP keeps it as ItemsListPropertyName for the select to find
        /// its items.
        /// </summary>
        public SelectItemsAttribute(string itemsListPropertyName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class FormControlSizeAttribute : Attribute
    {
        /// <summary>
        /// The size is dropped, where ABP keeps it in Size.
        /// </summary>
        public FormControlSizeAttribute(AbpFormControlSize size)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class TextAreaAttribute : Attribute
    {
        public int Rows { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ReadOnlyInputAttribute : Attribute
    {
        public ReadOnlyInputAttribute(bool isReadOnly)
        {
        }
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form.DatePicker
{
    [HtmlTargetElement("abp-date-picker", TagStructure = TagStructure.WithoutEndTag)]
    public class AbpDatePickerTagHelper : TagHelper
    {
        [HtmlAttributeName("asp-for")]
        public ModelExpression AspFor { get; set; }

        public string Label { get; set; }

        [ViewContext]
        [HtmlAttributeNotBound]
        public ViewContext ViewContext { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            var name = ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(AspFor.Name);
            var id = TagBuilder.CreateSanitizedId(name, "_");

            var label = new TagBuilder("label");
            label.Attributes["for"] = id;
            label.AddCssClass("form-label");
            label.InnerHtml.Append(Label);

            var input = new TagBuilder("input") { TagRenderMode = TagRenderMode.SelfClosing };
            input.Attributes["type"] = "date";
            input.Attributes["id"] = id;
            input.Attributes["name"] = name;
            input.Attributes["value"] = AspFor.Model is DateTime date ? date.ToString("yyyy-MM-dd") : AspFor.Model?.ToString();
            input.AddCssClass("form-control");

            output.TagName = "div";
            output.TagMode = TagMode.StartTagAndEndTag;
            output.Attributes.SetAttribute("class", "mb-3");
            output.Content.AppendHtml(label);
            output.Content.AppendHtml(input);
        }
    }
}

using Microsoft.AspNetCore.Razor.TagHelpers;
using System;
using System.Threading.Tasks;


namespace Nop.Plugin.FenriNia.Ixtetia.TagHelpers
{
    /// <summary>
    /// Applies only to a self-closing rating element that carries asp-value, for example &lt;rating
    /// asp-value="75" /&gt;.
    /// </summary>
    [HtmlTargetElement("rating", TagStructure = TagStructure.WithoutEndTag, Attributes = VALUE_ATTRIBUTE_NAME)]
    public class RatingTagHelper : TagHelper
    {
        private const string VALUE_ATTRIBUTE_NAME = "asp-value";

        /// <summary>
        /// The value is read as a percentage and written into the inner bar's width unchanged.
        /// </summary>
        [HtmlAttributeName(VALUE_ATTRIBUTE_NAME)]
        public string Value { get; set; }

        /// <summary>
        /// Asynchronously executes the tag helper with the given context and output
        /// </summary>
        /// <param name="context">Contains information associated with the current HTML tag</param>
        /// <param name="output">A stateful HTML element used to generate an HTML tag</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public override Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
        {
            if (context is null)
                throw new ArgumentNullException(nameof(context));

            if (output is null)
                throw new ArgumentNullException(nameof(output));

            //create rating 
            output.SuppressOutput();
            // The rating element is replaced by a div. Its content is first cleared by
            // SuppressOutput.
            output.TagName = "div";
            // A div needs an explicit end tag even though the source element was self-closing.
            output.TagMode = TagMode.StartTagAndEndTag;

            //class attribute
            output.Attributes.SetAttribute("class", "support-request-rating");
            // The inner div's width is the value as a percentage; "75" makes the bar fill three
            // quarters of the outer div.
            output.Content.AppendHtml($"<div style=\"width:{Value}%\"></div>");
            return Task.CompletedTask;
        }
    }
}

using System;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using DevExpress.XtraReports.UI;
using Nop.Core.Infrastructure;
using Nop.Services.Customers;
using Nop.Services.Localization;

namespace ElevReports
{
    /// <summary>
    /// Base of the plug-in's printed reports. A report is made with the id of its record
    /// (<c>new QuoteRep(id)</c>), so it resolves the services it reads through
    /// <see cref="EngineContext"/> (the current request's services) and fills <see cref="XtraReport.Title"/>
    /// and <see cref="XtraReport.Lines"/> in its constructor: a title with the record's number, then
    /// "Label: value" lines. Labels are the locale keys the admin models' NopResourceDisplayName
    /// attributes carry, read through <see cref="ILocalizationService.GetResourceAsync"/>.
    /// </summary>
    public abstract class ElevReport : XtraReport
    {
        #region Fields

        /// <summary>Indent of the fields of a child record (an instalment, a pledge, a visit).</summary>
        protected const string ItemIndent = "    ";

        private ICustomerService _customerService;
        private ILocalizationService _localizationService;

        #endregion

        #region Utilities

        /// <summary>
        /// Resolves <typeparamref name="T"/> from the current request's services (or the host's
        /// root provider outside a request).
        /// </summary>
        protected static T Resolve<T>() where T : class
        {
            return EngineContext.Current.Resolve<T>()
                ?? throw new InvalidOperationException($"{typeof(T).FullName} is not registered; the report cannot read its record.");
        }

        /// <summary>
        /// Runs the report's asynchronous loading to its end. It runs on the thread pool so that no
        /// synchronization context of the caller is waited on; the request's services still flow
        /// to it (the HTTP context accessor is async-local).
        /// </summary>
        protected void Load(Func<Task> loadAsync)
        {
            _localizationService = Resolve<ILocalizationService>();
            _customerService = Resolve<ICustomerService>();
            Task.Run(loadAsync).GetAwaiter().GetResult();
        }

        /// <summary>The one line a report for a missing record consists of.</summary>
        protected void SetRecordNotFound(string entityName, int id)
        {
            Title = null;
            Lines.Clear();
            AddLine($"{entityName} #{id.ToString(CultureInfo.InvariantCulture)}: not found");
        }

        /// <summary>The text stored for <paramref name="resourceKey"/>, or the key itself.</summary>
        protected Task<string> LabelAsync(string resourceKey)
        {
            return _localizationService.GetResourceAsync(resourceKey);
        }

        /// <summary>"Label: value" as one string.</summary>
        protected async Task<string> LabelledAsync(string resourceKey, object value)
        {
            return $"{await LabelAsync(resourceKey)}: {FormatValue(value)}";
        }

        /// <summary>Adds the line "Label: value".</summary>
        protected async Task AddFieldAsync(string resourceKey, object value, string indent = "")
        {
            AddLine(indent + await LabelledAsync(resourceKey, value));
        }

        /// <summary>Adds "Label: text" for a long (possibly HTML) text, as plain text; nothing when it is empty.</summary>
        protected async Task AddTextAsync(string resourceKey, string text, string indent = "")
        {
            var plainText = ToPlainText(text);
            if (string.IsNullOrEmpty(plainText))
                return;

            AddLine(indent + await LabelledAsync(resourceKey, plainText));
        }

        /// <summary>Adds an empty line, then the heading of a section ("Label" or "Label: value").</summary>
        protected async Task AddSectionAsync(string resourceKey, object value = null)
        {
            AddLine(string.Empty);
            AddLine(value == null ? await LabelAsync(resourceKey) : await LabelledAsync(resourceKey, value));
        }

        /// <summary>Adds the customer's name and e-mail.</summary>
        protected async Task AddCustomerAsync(int customerId, string nameResourceKey, string emailResourceKey)
        {
            var customer = await _customerService.GetCustomerByIdAsync(customerId);
            await AddFieldAsync(nameResourceKey, customer == null ? string.Empty : await _customerService.GetCustomerFullNameAsync(customer));
            await AddFieldAsync(emailResourceKey, customer?.Email);
        }

        /// <summary>The customer's full name, else the e-mail; empty when there is no such customer.</summary>
        protected async Task<string> GetCustomerNameAsync(int? customerId)
        {
            if (customerId is not > 0)
                return string.Empty;

            var customer = await _customerService.GetCustomerByIdAsync(customerId.Value);
            if (customer == null)
                return string.Empty;

            var fullName = await _customerService.GetCustomerFullNameAsync(customer);
            return string.IsNullOrWhiteSpace(fullName) ? customer.Email : fullName;
        }

        /// <summary>A field value as printed: dates as yyyy-MM-dd (an unset date as nothing), amounts with two decimals.</summary>
        protected static string FormatValue(object value)
        {
            return value switch
            {
                null => string.Empty,
                DateTime date when date == default => string.Empty,
                DateTime date => date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                decimal amount => amount.ToString("#,0.00", CultureInfo.InvariantCulture),
                IFormattable formattable => formattable.ToString(null, CultureInfo.InvariantCulture),
                _ => value.ToString()
            };
        }

        /// <summary>The text of an HTML fragment (editor fields hold HTML): block ends become line breaks, tags go, entities are decoded.</summary>
        protected static string ToPlainText(string html)
        {
            if (string.IsNullOrWhiteSpace(html))
                return string.Empty;

            var text = Regex.Replace(html, @"<\s*(br|/p|/div|/li|/tr|/h[1-6])\s*/?\s*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]*>", string.Empty);
            text = WebUtility.HtmlDecode(text).Replace("\r\n", "\n").Replace('\u00A0', ' ');
            text = Regex.Replace(text, @"[ \t]+\n", "\n");
            text = Regex.Replace(text, @"\n{3,}", "\n\n");
            return text.Trim();
        }

        #endregion
    }
}

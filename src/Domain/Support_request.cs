/*
 * A customer's support message within a store, with reply text, an integer rating, a creation time
 * and an optional update time.
 */
using System;
using Nop.Core;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class support_request:BaseEntity
    {
        public int CustomerId { get; set; }
        public int StoreId { get; set; }
        public string MessageText { get; set; }
        public string ReplyText { get; set; }
        public int Rating { get; set; }
        public DateTime CreatedOnUtc { get; set; }
        public DateTime? UpdatedOnUtc { get; set; }
    }
}

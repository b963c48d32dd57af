/*
 * Lists a user's invoices: transaction date, invoice id, price with currency, a document URL, and
 * a product name that is translated whenever it is read.
 */
using System;
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.ResourceStrings.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class GetInvoiceDataForUserResponse : ServiceResponse
    {
        public List<InvoiceData> InvoicesData { get; set; }

    }

    public class InvoiceData
    {
        private string productName;
        public DateTimeOffset DateOfTransaction { get; set; }
        public string InvoiceId { get; set; }
        public string ProductName
        {
            // The getter returns the result of TranslationHelper.Translate for Translations, the
            // key "ProductName" and the stored value. The setter only stores the value.
            get => TranslationHelper.Translate(Translations, nameof(ProductName), productName);
            set => productName = value;
        }

        public TranslationDictionary Translations { get; set; }
        public decimal Price { get; set; }
        public string Currency { get; set; }
        public string DocumentUrl { get; set; }
    }
}

/*
 * Declares stock payloads: a dated collection of products with quantities, and a QR-based batch
 * listing unique IDs under one collection type. Each payload is scoped by company and user.
 */
using System.Collections.Generic;

namespace CalriTor.Contract
{
    public class ItemCollection
    {
        public int CompanyId { get; set; }
        public int UserId { get; set; }
        public string CollectionDate { get; set; }
        public string Remark { get; set; }
        public List<Product> Products { get; set; }
    }

    public class Product
    {
        public int ProductId { get; set; }
        public int Qty { get; set; }
    }

    public class StockQRBased
    {
        public int CompanyId { get; set; }
        public int UserId { get; set; }
        public int CollectionType { get; set; }
        public List<qrList> qrList { get; set; }
    }

    public class qrList
    {
        public string UniqueID { get; set; }
    }
}

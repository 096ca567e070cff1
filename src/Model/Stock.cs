using System.Collections.Generic;

namespace CalriTor.Model
{
    public class ItemCollection
    {
        public int InOrOut { get; set; }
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

    /// <summary>One collected product: a row of the collection list and of the tally sheet.</summary>
    public class CollectionItem
    {
        public int ProductCollectionId { get; set; }
        public string CollectionDate { get; set; }
        public int ProductId { get; set; }
        public string PartCode { get; set; }
        public int Qty { get; set; }
        public int? RackSectionId { get; set; }
        public string Remark { get; set; }
        public string UniqueID { get; set; }
    }

    public class CollectionList : CommanResponse
    {
        public List<CollectionItem> CollectionData { get; set; }
    }

    public class TallySheet : CommanResponse
    {
        public List<CollectionItem> TallySheetData { get; set; }
    }

    public class ChkQRUniqueID : CommanResponse
    {
        public string UniqueID { get; set; }
        public int ProductId { get; set; }
        public string PartCode { get; set; }
        public int Qty { get; set; }
    }
}

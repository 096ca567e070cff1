namespace CalriTor.Model
{
    public class ItemCollection
    {
        public int InOrOut { get; set; }
    }

    public class Product { }

    public class StockQRBased { }

    public class qrList { }

    public class CollectionList : CommanResponse { }

    public class TallySheet : CommanResponse { }

    public class ChkQRUniqueID : CommanResponse { }
}

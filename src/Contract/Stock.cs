namespace CalriTor.Contract
{
    public class ItemCollection { }

    public class Product { }

    public class StockQRBased { }

    public class qrList { }
}

/*
 * Stock movement calls of the dashboard repository, each a single Run call to the procedure of the
 * same name. Saves that take a model unpack it into separate positional arguments and send its
 * item list as one JSON text, so the procedure parses that list itself. Lookups either read only
 * the first row or, for list results, turn every row of the first result set into items.
 */
using System.Threading.Tasks;
using CalriTor.Database.Helper;
using CalriTor.Model;
using Newtonsoft.Json;

namespace CalriTor.DataBase.DataAccess.Repository
{
    public partial class DashboardRepository
    {
        public Task<CommanResponse> SaveCollection(ItemCollection itemCollection) =>
            Run<CommanResponse>("SaveCollection", null, itemCollection.CompanyId, itemCollection.UserId, itemCollection.InOrOut,
                itemCollection.CollectionDate, itemCollection.Remark, JsonConvert.SerializeObject(itemCollection.Products));

        public Task<CommanResponse> CheckCollection(int ProductId, int InOrOut) =>
            Run<CommanResponse>("CheckCollection", null, ProductId, InOrOut);

        public Task<CollectionList> CollectionList(int CompanyId, int CollectionType, string FromDate, string ToDate) =>
            Run<CollectionList>("CollectionList", (r, ds) => r.CollectionData = ds.Tables[0].ToList<CollectionItem>(),
                CompanyId, CollectionType, FromDate, ToDate);

        public Task<CommanResponse> RemoveCollection(int UniquId) =>
            Run<CommanResponse>("RemoveCollection", null, UniquId);

        /// <summary>
        /// qrList is serialized as a whole, and a null list is sent as the text "null".
        /// </summary>
        public Task<CommanResponse> SaveStockQRBased(StockQRBased stockQRBased) =>
            Run<CommanResponse>("SaveStockQRBased", null, stockQRBased.CompanyId, stockQRBased.UserId, stockQRBased.CollectionType,
                JsonConvert.SerializeObject(stockQRBased.qrList));

        public Task<ChkQRUniqueID> ChkQRUniqueID(string UniqueID, int CollectionType, int CompanyId, int UserId) =>
            Run<ChkQRUniqueID>("ChkQRUniqueID", null, UniqueID, CollectionType, CompanyId, UserId);

        public Task<CommanResponse> UpdateRackSection(int ProductCollectionId, int RackSectionId, int UserId, int CompanyId) =>
            Run<CommanResponse>("UpdateRackSection", null, ProductCollectionId, RackSectionId, UserId, CompanyId);

        /// <summary>
        /// TallySheetData reuses CollectionItem, so it is filled from columns with the same names
        /// that CollectionList reads.
        /// </summary>
        public Task<TallySheet> TallySheetList(int CompanyId, string PartCode, int Type, int PageNumber) =>
            Run<TallySheet>("TallySheetList", (r, ds) => r.TallySheetData = ds.Tables[0].ToList<CollectionItem>(),
                CompanyId, PartCode, Type, PageNumber);

        /// <summary>
        /// This lookup reuses CustomerDetailV1, so the part codes arrive in CustomerList as Id/Name
        /// pairs.
        /// </summary>
        public Task<CustomerDetailV1> GetPartCode(int CompanyId, string MasterValue) =>
            Run<CustomerDetailV1>("GetPartCode", (r, ds) => r.CustomerList = ds.Tables[0].ToList<AutoComplete>(), CompanyId, MasterValue);
    }
}

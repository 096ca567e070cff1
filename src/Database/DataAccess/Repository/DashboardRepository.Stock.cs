using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;
using CalriTor.Model;

namespace CalriTor.DataBase.DataAccess.Repository
{
    public partial class DashboardRepository
    {
        public Task<CommanResponse> SaveCollection(ItemCollection itemCollection) =>
            throw new NotImplementedException();

        public Task<CommanResponse> CheckCollection(int ProductId, int InOrOut) =>
            throw new NotImplementedException();

        public Task<CollectionList> CollectionList(int CompanyId, int CollectionType, string FromDate, string ToDate) =>
            throw new NotImplementedException();

        public Task<CommanResponse> RemoveCollection(int UniquId) =>
            throw new NotImplementedException();

        public Task<CommanResponse> SaveStockQRBased(StockQRBased stockQRBased) =>
            throw new NotImplementedException();

        public Task<ChkQRUniqueID> ChkQRUniqueID(string UniqueID, int CollectionType, int CompanyId, int UserId) =>
            throw new NotImplementedException();

        public Task<CommanResponse> UpdateRackSection(int ProductCollectionId, int RackSectionId, int UserId, int CompanyId) =>
            throw new NotImplementedException();

        public Task<TallySheet> TallySheetList(int CompanyId, string PartCode, int Type, int PageNumber) =>
            throw new NotImplementedException();

        public Task<CustomerDetailV1> GetPartCode(int CompanyId, string MasterValue) =>
            throw new NotImplementedException();
    }
}

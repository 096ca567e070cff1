using System;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using System.Web.Hosting;
using CalriTor.Database.Helper;
using CalriTor.Model;

namespace CalriTor.DataBase.DataAccess.Repository
{
    public abstract class RepositoryBase
    {
        protected readonly IBusinessDataAccess dataAccess;

        protected RepositoryBase(IBusinessDataAccess dataAccess)
        {
            this.dataAccess = dataAccess;
        }

        /// <summary>The disk path of an application path such as "/File/...", its folder made ready.</summary>
        protected static string MapFile(string path)
        {
            string fullPath = HostingEnvironment.MapPath("~" + path);
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            return fullPath;
        }

        /// <summary>
        /// Calls the procedure named after the method: the first row of its first result set fills
        /// the answer (a Message column included), fill reads the rest. Message is "Success" unless
        /// the procedure said otherwise, or the exception's message when the call fails.
        /// </summary>
        protected async Task<T> Run<T>(string procedure, Action<T, DataSet> fill, params object[] values) where T : CommanResponse, new()
        {
            var response = new T();
            try
            {
                DataSet dataSet = await dataAccess.ExecuteProcedure(procedure, values);
                if (dataSet.Tables[0].Rows.Count > 0)
                    dataSet.Tables[0].Rows[0].Fill(response);
                fill?.Invoke(response, dataSet);
                response.Message = response.Message ?? "Success";
            }
            catch (Exception ex)
            {
                response.Message = ex.Message;
            }
            return response;
        }
    }
}

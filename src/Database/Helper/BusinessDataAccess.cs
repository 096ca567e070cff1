using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using MySqlConnector;

namespace CalriTor.Database.Helper
{
    public interface IBusinessDataAccess
    {
        Task<DataSet> ExecuteProcedure(string procedureName, params object[] values);
    }

    public class BusinessDataAccess : IBusinessDataAccess
    {
        private readonly string connectionString;

        public BusinessDataAccess(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Calls the stored procedure with the values as its parameters, in order, and hands back
        /// every result set it selects, one table each. It runs on the caller's thread and answers a
        /// finished task: under Mono, HttpContext.Current does not follow an await that resumes on
        /// another thread, and the controllers and filters read it after awaiting the repository.
        /// </summary>
        public Task<DataSet> ExecuteProcedure(string procedureName, params object[] values)
        {
            string parameters = string.Join(", ", values.Select((value, i) => "@p" + i));
            using (var connection = new MySqlConnection(connectionString))
            using (var command = new MySqlCommand("CALL " + procedureName + "(" + parameters + ")", connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);

                connection.Open();
                var dataSet = new DataSet();
                using (var reader = command.ExecuteReader())
                {
                    do
                    {
                        DataTable table = dataSet.Tables.Add();
                        for (int i = 0; i < reader.FieldCount; i++)
                            table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                        while (reader.Read())
                        {
                            var row = new object[reader.FieldCount];
                            reader.GetValues(row);
                            table.Rows.Add(row);
                        }
                    } while (reader.NextResult());
                }
                return Task.FromResult(dataSet);
            }
        }
    }

    public static class DataTableExtensions
    {
        /// <summary>Makes one T of each row, setting the properties that have a column of their name.</summary>
        public static List<T> ToList<T>(this DataTable table) where T : new()
        {
            return table.Rows.Cast<DataRow>().Select(row => row.Fill(new T())).ToList();
        }

        public static T Fill<T>(this DataRow row, T target)
        {
            foreach (var property in typeof(T).GetProperties())
            {
                if (property.CanWrite && row.Table.Columns.Contains(property.Name) && row[property.Name] != DBNull.Value)
                {
                    Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    property.SetValue(target, Convert.ChangeType(row[property.Name], type));
                }
            }
            return target;
        }
    }
}

using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Dapper;
using Npgsql;

namespace BLL
{
    /// <summary>Opens a connection to the store named "SelreLin" in the configuration and runs parameterised SQL with Dapper.</summary>
    internal static class Db
    {
        public static NpgsqlConnection Open()
        {
            var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["SelreLin"].ConnectionString);
            connection.Open();
            return connection;
        }

        public static List<T> Query<T>(string sql, object param = null)
        {
            using (var connection = Open())
            {
                return connection.Query<T>(sql, param).ToList();
            }
        }

        public static T First<T>(string sql, object param = null)
        {
            using (var connection = Open())
            {
                return connection.QueryFirstOrDefault<T>(sql, param);
            }
        }

        public static int Execute(string sql, object param = null)
        {
            using (var connection = Open())
            {
                return connection.Execute(sql, param);
            }
        }

        /// <summary>Inserts the model's values of the given columns and returns the stored row.</summary>
        public static T Insert<T>(string table, string columns, object model)
        {
            return First<T>($"INSERT INTO {table} ({columns}) VALUES (@{columns.Replace(",", ",@")}) RETURNING *", model);
        }

        /// <summary>Updates the given columns of the row with the model's Id and returns it; null when there is none.</summary>
        public static T Update<T>(string table, string columns, object model)
        {
            return First<T>($"UPDATE {table} SET {string.Join(",", columns.Split(',').Select(c => c + "=@" + c))} WHERE Id=@Id RETURNING *", model);
        }
    }
}

/*
 * Runs SQL against SQL Server for the DAL classes: each method opens its own connection from
 * connectionString via PrepareCommand, executes one command and disposes both, so calls share
 * nothing but that static string.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
namespace BriraTro.DBUtility
{
	/// <summary>
	/// 数据访问基础类(基于SQLServer)
	/// </summary>
	public abstract class DbHelperSQL
	{
		/// <summary>
		/// 数据库连接字符串：宿主程序配置 appSettings 中的 ConnectionString，宿主也可直接设置
		/// </summary>
		public static string connectionString = ConfigurationManager.AppSettings["ConnectionString"];

		/// <summary>
		/// 执行SQL语句，返回影响的记录数
		/// </summary>
		public static int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
			using (SqlCommand cmd = PrepareCommand(connection, SQLString, cmdParms))
			{
				return cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// 执行一条计算查询结果语句，返回查询结果(object)，无结果时返回null
		/// </summary>
		public static object GetSingle(string SQLString, params SqlParameter[] cmdParms)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
			using (SqlCommand cmd = PrepareCommand(connection, SQLString, cmdParms))
			{
				object obj = cmd.ExecuteScalar();
				// ExecuteScalar gives null when there is no row and DBNull for a NULL value; both
				// leave here as null.
				return obj == DBNull.Value ? null : obj;
			}
		}

		/// <summary>
		/// 执行查询语句，返回DataSet
		/// </summary>
		public static DataSet Query(string SQLString)
		{
			return Query(SQLString, new SqlParameter[0]);
		}

		/// <summary>
		/// 执行带参数的查询语句，返回DataSet
		/// </summary>
		public static DataSet Query(string SQLString, params SqlParameter[] cmdParms)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
			using (SqlDataAdapter da = new SqlDataAdapter(PrepareCommand(connection, SQLString, cmdParms)))
			{
				DataSet ds = new DataSet();
				// The connection is already open, so Fill leaves it open for the using block to
				// close; the first result table is named "ds".
				da.Fill(ds, "ds");
				return ds;
			}
		}

		private static SqlCommand PrepareCommand(SqlConnection conn, string cmdText, SqlParameter[] cmdParms)
		{
			conn.Open();
			SqlCommand cmd = new SqlCommand(cmdText, conn);
			// A SqlParameter can belong to only one command's collection, so each call needs
			// freshly built parameters, as the DAL methods create.
			cmd.Parameters.AddRange(cmdParms);
			return cmd;
		}
	}
}

/*
 * Inserts and lists rows of the wx_member_temp table through DbHelperSQL. Add writes one row from
 * a model and returns the identity value created for it. GetList returns a DataSet of rows
 * filtered by caller-supplied WHERE text.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BriraTro.DBUtility;//Please add references
using BriraTro.Model.weixin;
namespace BriraTro.DAL.weixin
{
	/// <summary>
	/// 数据访问类:wx_member_temp
	/// </summary>
	public class wx_member_temp
	{
		public wx_member_temp()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(BriraTro.Model.weixin.wx_member_temp model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into wx_member_temp(");
			strSql.Append("openid,name,mobile,department,datecreated)");
			strSql.Append(" values (");
			strSql.Append("@openid,@name,@mobile,@department,@datecreated)");
			// Appending select @@IDENTITY makes the batch return the identity generated by the
			// insert. GetSingle reads it as one object; null maps to 0, and otherwise it is
			// converted to int, so an identity of 15 returns 15.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@openid", SqlDbType.VarChar,50),
					new SqlParameter("@name", SqlDbType.VarChar,40),
					new SqlParameter("@mobile", SqlDbType.VarChar,20),
					new SqlParameter("@department", SqlDbType.VarChar,50),
					new SqlParameter("@datecreated", SqlDbType.DateTime)};
			parameters[0].Value = model.Openid;
			parameters[1].Value = model.Name;
			parameters[2].Value = model.Mobile;
			parameters[3].Value = model.Department;
			parameters[4].Value = model.Datecreated;

			object obj = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
		
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * from wx_member_temp ");
            if (!string.IsNullOrEmpty(strWhere))
			{
				// strWhere is placed verbatim after " where ", so it has to be a complete SQL
				// condition. Null or empty text returns every row of the table.
				strSql.Append(" where " +strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}
		#endregion  BasicMethod
	}
}

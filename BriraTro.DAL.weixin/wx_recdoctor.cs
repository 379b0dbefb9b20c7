/*
 * Reads and writes rows of the wx_recdoctor table as BriraTro.Model.weixin.wx_recdoctor entities,
 * running each statement through DbHelperSQL on a new connection. Add and Update take their values
 * from the array built by Parameters, and GetModel maps the first result row with DataRowToModel.
 * Ids and entity fields travel as typed parameters, while strWhere, orderby, filedOrder and
 * strValue go into the SQL text unchanged, so callers must pass well-formed SQL fragments.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BriraTro.DBUtility;//Please add references
namespace BriraTro.DAL.weixin
{
	/// <summary>
	/// 数据访问类:wx_recdoctor
	/// </summary>
	public class wx_recdoctor
	{
		public wx_recdoctor()
		{}
		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
			// On an empty table max(id)+1 is NULL, which GetSingle returns as null, so 1 comes
			// back; with ids 3 and 7 the result is 8. Add does not use this value: its insert
			// leaves id to the database.
			object obj = DbHelperSQL.GetSingle("select max(id)+1 from wx_recdoctor");
			if (obj == null)
			{
				return 1;
			}
			return Convert.ToInt32(obj);
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from wx_recdoctor");
			strSql.Append(" where id=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = id;

			return Convert.ToInt32(DbHelperSQL.GetSingle(strSql.ToString(),parameters)) > 0;
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(BriraTro.Model.weixin.wx_recdoctor model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into wx_recdoctor(");
			strSql.Append("wid,pid,title,sort_order)");
			strSql.Append(" values (");
			strSql.Append("@wid,@pid,@title,@sort_order)");
			// Sent in the same batch and on the same connection as the insert, so @@IDENTITY reads
			// the id just generated for this row.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = Parameters(model);

			object obj = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			if (obj == null)
			{
				return 0;
			}
			else
			{
				// @@IDENTITY arrives as a decimal, which Convert.ToInt32 turns into the int id;
				// the 0 above means no value came back.
				return Convert.ToInt32(obj);
			}
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BriraTro.Model.weixin.wx_recdoctor model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update wx_recdoctor set ");
			strSql.Append("wid=@wid,pid=@pid,title=@title,sort_order=@sort_order");
			strSql.Append(" where id=@id");
			SqlParameter[] parameters = Parameters(model);

			// False when no row has the model's id, in which case nothing is changed.
			return DbHelperSQL.ExecuteSql(strSql.ToString(),parameters) > 0;
		}

		/// <summary>
		/// 实体各字段的参数(最后一个为 @id)
		/// </summary>
		private SqlParameter[] Parameters(BriraTro.Model.weixin.wx_recdoctor model)
		{
			// The values below are assigned by index, so the order of this array and of those
			// assignments must change together.
			SqlParameter[] parameters = {
					new SqlParameter("@wid", SqlDbType.Int,4),
					new SqlParameter("@pid", SqlDbType.Int,4),
					new SqlParameter("@title", SqlDbType.NVarChar,100),
					new SqlParameter("@sort_order", SqlDbType.Int,4),
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = model.wid;
			parameters[1].Value = model.pid;
			parameters[2].Value = model.title;
			parameters[3].Value = model.sort_order;
			parameters[4].Value = model.id;
			return parameters;
		}

		/// <summary>
		/// 修改一列或几列数据(strValue 如 "title='x'")
		/// </summary>
		public bool UpdateField(int id, string strValue)
		{
			StringBuilder strSql=new StringBuilder();
			// strValue becomes part of the statement text: "sort_order=2" gives update
			// wx_recdoctor set sort_order=2 where id=@id, with only the id parameterized.
			strSql.Append("update wx_recdoctor set " + strValue);
			strSql.Append(" where id=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = id;

			return DbHelperSQL.ExecuteSql(strSql.ToString(),parameters) > 0;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from wx_recdoctor");
			strSql.Append(" where id=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = id;

			return DbHelperSQL.ExecuteSql(strSql.ToString(),parameters) > 0;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public BriraTro.Model.weixin.wx_recdoctor GetModel(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select top 1 id,wid,pid,title,sort_order from wx_recdoctor");
			strSql.Append(" where id=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = id;

			DataSet ds=DbHelperSQL.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				return DataRowToModel(ds.Tables[0].Rows[0]);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public BriraTro.Model.weixin.wx_recdoctor DataRowToModel(DataRow row)
		{
			BriraTro.Model.weixin.wx_recdoctor model=new BriraTro.Model.weixin.wx_recdoctor();
			if (row != null)
			{
				// A SQL NULL arrives as DBNull, whose ToString() is empty, so the property keeps
				// its default; a column absent from the row throws.
				if(row["id"]!=null && row["id"].ToString()!="")
				{
					model.id=int.Parse(row["id"].ToString());
				}
				if(row["wid"]!=null && row["wid"].ToString()!="")
				{
					model.wid=int.Parse(row["wid"].ToString());
				}
				if(row["pid"]!=null && row["pid"].ToString()!="")
				{
					model.pid=int.Parse(row["pid"].ToString());
				}
				if(row["title"]!=null)
				{
					// title has no empty-string check, so a NULL title is stored as "".
					model.title=row["title"].ToString();
				}
				if(row["sort_order"]!=null && row["sort_order"].ToString()!="")
				{
					model.sort_order=int.Parse(row["sort_order"].ToString());
				}
			}
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,wid,pid,title,sort_order FROM wx_recdoctor ");
			// A null strWhere throws on Trim; empty or blank text lists every row.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of 0 or less omits TOP, so every matching row is returned.
			if(Top>0)
			{
				strSql.Append(" top (@Top)");
			}
			strSql.Append(" id,wid,pid,title,sort_order FROM wx_recdoctor ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// filedOrder is appended unconditionally and must be a column list such as "sort_order
			// asc, id desc"; an empty one leaves a bare order by that SQL Server rejects.
			strSql.Append(" order by " + filedOrder);
			SqlParameter[] parameters = {
					new SqlParameter("@Top", SqlDbType.Int,4)};
			parameters[0].Value = Top;
			return DbHelperSQL.Query(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM wx_recdoctor ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return Convert.ToInt32(DbHelperSQL.GetSingle(strSql.ToString()));
		}

		/// <summary>
		/// 分页获取数据列表(第 startIndex 至 endIndex 行)
		/// </summary>
		public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT * FROM ( ");
			strSql.Append(" SELECT ROW_NUMBER() OVER (");
			if (orderby.Trim() != "")
			{
				// Only the first column gets the T. prefix: "sort_order asc" becomes order by
				// T.sort_order asc, while a second column in the list stays unqualified.
				strSql.Append("order by T." + orderby );
			}
			else
			{
				strSql.Append("order by T.id desc");
			}
			strSql.Append(")AS Row, T.*  from wx_recdoctor T ");
			if (strWhere.Trim() != "")
			{
				strSql.Append(" WHERE " + strWhere);
			}
			strSql.Append(" ) TT");
			// Rows are numbered from 1 and both bounds are inclusive, so startIndex 11 and
			// endIndex 20 give the second page of ten; each row also carries the Row column.
			strSql.Append(" WHERE TT.Row between @startIndex and @endIndex");
			SqlParameter[] parameters = {
					new SqlParameter("@startIndex", SqlDbType.Int,4),
					new SqlParameter("@endIndex", SqlDbType.Int,4)};
			parameters[0].Value = startIndex;
			parameters[1].Value = endIndex;
			return DbHelperSQL.Query(strSql.ToString(),parameters);
		}

		#endregion  BasicMethod
	}
}

/*
 * Stores and reads rows of the wx_requst_BaseData table as
 * BriraTro.Model.weixin.wx_requst_BaseData entities, sending each statement through DbHelperSQL on
 * its own connection. Add and Update share the positional array built by Parameters, GetModel maps
 * one row with DataRowToModel, and DeleteList removes several ids in one statement with one
 * parameter per id. Reads use select *, so results follow the table's current columns. Filter and
 * sort strings are inserted into the SQL text as given, while ids and record fields are sent as
 * typed parameters.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BriraTro.DBUtility;//Please add references
namespace BriraTro.DAL.weixin
{
	/// <summary>
	/// 数据访问类:wx_requst_BaseData
	/// </summary>
	public class wx_requst_BaseData
	{
		public wx_requst_BaseData()
		{}
		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
			// An empty table makes max(id)+1 NULL, turned into null by GetSingle, so 1 is
			// returned; otherwise it is the highest id plus one.
			object obj = DbHelperSQL.GetSingle("select max(id)+1 from wx_requst_BaseData");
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
			strSql.Append("select count(1) from wx_requst_BaseData");
			strSql.Append(" where id=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = id;

			return Convert.ToInt32(DbHelperSQL.GetSingle(strSql.ToString(),parameters)) > 0;
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(BriraTro.Model.weixin.wx_requst_BaseData model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into wx_requst_BaseData(");
			strSql.Append("wx_msgType,wx_openid,wx_createTime,wx_dataContent,wx_xmlContent,wx_url,wx_eventKey,createDate)");
			strSql.Append(" values (");
			strSql.Append("@wx_msgType,@wx_openid,@wx_createTime,@wx_dataContent,@wx_xmlContent,@wx_url,@wx_eventKey,@createDate)");
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = Parameters(model);

			// The trailing select @@IDENTITY runs in the same batch, so GetSingle returns the id
			// the database just assigned; a null from it yields 0.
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
		/// 更新一条数据
		/// </summary>
		public bool Update(BriraTro.Model.weixin.wx_requst_BaseData model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update wx_requst_BaseData set ");
			strSql.Append("wx_msgType=@wx_msgType,wx_openid=@wx_openid,wx_createTime=@wx_createTime,wx_dataContent=@wx_dataContent,");
			strSql.Append("wx_xmlContent=@wx_xmlContent,wx_url=@wx_url,wx_eventKey=@wx_eventKey,createDate=@createDate");
			strSql.Append(" where id=@id");
			SqlParameter[] parameters = Parameters(model);

			return DbHelperSQL.ExecuteSql(strSql.ToString(),parameters) > 0;
		}

		/// <summary>
		/// 实体各字段的参数(最后一个为 @id)
		/// </summary>
		private SqlParameter[] Parameters(BriraTro.Model.weixin.wx_requst_BaseData model)
		{
			// Values are set by position below, so reordering this array means reordering those
			// assignments; @id stays last for Update's where clause.
			SqlParameter[] parameters = {
					new SqlParameter("@wx_msgType", SqlDbType.NVarChar,50),
					new SqlParameter("@wx_openid", SqlDbType.NVarChar,50),
					new SqlParameter("@wx_createTime", SqlDbType.NVarChar,50),
					new SqlParameter("@wx_dataContent", SqlDbType.NVarChar,2000),
					new SqlParameter("@wx_xmlContent", SqlDbType.NVarChar,4000),
					new SqlParameter("@wx_url", SqlDbType.NVarChar,500),
					new SqlParameter("@wx_eventKey", SqlDbType.NVarChar,100),
					new SqlParameter("@createDate", SqlDbType.DateTime),
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = model.wx_msgType;
			parameters[1].Value = model.wx_openid;
			parameters[2].Value = model.wx_createTime;
			parameters[3].Value = model.wx_dataContent;
			parameters[4].Value = model.wx_xmlContent;
			parameters[5].Value = model.wx_url;
			parameters[6].Value = model.wx_eventKey;
			// createDate must be set: the default DateTime.MinValue lies before 1753, the lower
			// bound of SQL Server's datetime type, and the command fails.
			parameters[7].Value = model.createDate;
			parameters[8].Value = model.id;
			return parameters;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from wx_requst_BaseData");
			strSql.Append(" where id=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = id;

			return DbHelperSQL.ExecuteSql(strSql.ToString(),parameters) > 0;
		}

		/// <summary>
		/// 批量删除数据(idlist 如 "1,2,3")
		/// </summary>
		public bool DeleteList(string idlist )
		{
			// Each comma-separated piece is parsed as an int before any SQL runs: "4,9" becomes
			// where id in (@id0,@id1) with values 4 and 9, while an empty string or a trailing
			// comma leaves an empty piece and throws FormatException.
			string[] ids = idlist.Split(',');
			SqlParameter[] parameters = new SqlParameter[ids.Length];
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from wx_requst_BaseData");
			strSql.Append(" where id in (");
			for (int i = 0; i < ids.Length; i++)
			{
				strSql.Append(i == 0 ? "@id0" : ",@id" + i);
				parameters[i] = new SqlParameter("@id" + i, SqlDbType.Int,4);
				parameters[i].Value = int.Parse(ids[i]);
			}
			strSql.Append(")");

			// True if at least one listed id existed; ids with no row are skipped.
			return DbHelperSQL.ExecuteSql(strSql.ToString(),parameters) > 0;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public BriraTro.Model.weixin.wx_requst_BaseData GetModel(int id)
		{
			StringBuilder strSql=new StringBuilder();
			// Even with select *, DataRowToModel reads its columns by name, so each column it
			// expects must exist or it throws.
			strSql.Append("select top 1 * from wx_requst_BaseData");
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
		public BriraTro.Model.weixin.wx_requst_BaseData DataRowToModel(DataRow row)
		{
			BriraTro.Model.weixin.wx_requst_BaseData model=new BriraTro.Model.weixin.wx_requst_BaseData();
			if (row != null)
			{
				if(row["id"]!=null && row["id"].ToString()!="")
				{
					model.id=int.Parse(row["id"].ToString());
				}
				// String columns are always assigned: a NULL becomes "" because DBNull's text is
				// empty, matching the entity's own defaults.
				model.wx_msgType = row["wx_msgType"] != null ? row["wx_msgType"].ToString() : "";
				model.wx_openid = row["wx_openid"] != null ? row["wx_openid"].ToString() : "";
				model.wx_createTime = row["wx_createTime"] != null ? row["wx_createTime"].ToString() : "";
				model.wx_dataContent = row["wx_dataContent"] != null ? row["wx_dataContent"].ToString() : "";
				model.wx_xmlContent = row["wx_xmlContent"] != null ? row["wx_xmlContent"].ToString() : "";
				model.wx_url = row["wx_url"] != null ? row["wx_url"].ToString() : "";
				model.wx_eventKey = row["wx_eventKey"] != null ? row["wx_eventKey"].ToString() : "";
				// The date goes through its default string form, which has no fractions of a
				// second, so 10:15:30.250 comes back as 10:15:30.
				if(row["createDate"]!=null && row["createDate"].ToString()!="")
				{
					model.createDate=DateTime.Parse(row["createDate"].ToString());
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
			strSql.Append("select * FROM wx_requst_BaseData ");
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
			if(Top>0)
			{
				strSql.Append(" top (@Top)");
			}
			// A Top of 0 or less drops TOP and returns every matching row.
			strSql.Append(" * FROM wx_requst_BaseData ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// filedOrder is always added and must name at least one column, e.g. "id desc"; empty
			// text leaves an incomplete order by.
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
			strSql.Append("select count(1) FROM wx_requst_BaseData ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// A null strWhere throws on Trim; blank text counts the whole table.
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
				// "createDate desc" becomes order by T.createDate desc; only the first column of a
				// list gets the T. prefix.
				strSql.Append("order by T." + orderby );
			}
			else
			{
				strSql.Append("order by T.id desc");
			}
			strSql.Append(")AS Row, T.*  from wx_requst_BaseData T ");
			if (strWhere.Trim() != "")
			{
				strSql.Append(" WHERE " + strWhere);
			}
			strSql.Append(" ) TT");
			// Both bounds are inclusive and numbering starts at 1: startIndex 1 and endIndex 20
			// give the first twenty rows, newest id first if orderby is empty.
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

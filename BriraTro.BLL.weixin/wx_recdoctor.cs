/*
 * Business-layer access to recdoctor records. Most methods forward to one data-access object. The
 * typed-list methods turn each DataSet row into a model. GetListByPage builds its own filter from
 * the account, parent and keyword, reports the total number of matches and converts the page
 * number into a row range.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BriraTro.DAL;
namespace BriraTro.BLL.weixin
{
	/// <summary>
	/// 业务逻辑类wx_recdoctor 的摘要说明。
	/// </summary>
	public class wx_recdoctor
	{
		private readonly BriraTro.DAL.weixin.wx_recdoctor dal=new BriraTro.DAL.weixin.wx_recdoctor();
		public wx_recdoctor()
		{}
		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
			return dal.GetMaxId();
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			return dal.Exists(id);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(BriraTro.Model.weixin.wx_recdoctor model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BriraTro.Model.weixin.wx_recdoctor model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int id)
		{
			
			return dal.Delete(id);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public BriraTro.Model.weixin.wx_recdoctor GetModel(int id)
		{
			
			return dal.GetModel(id);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			return dal.GetList(Top,strWhere,filedOrder);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<BriraTro.Model.weixin.wx_recdoctor> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// The first table of the result is read directly, so the data layer must return at
			// least one table.
			return DataTableToList(ds.Tables[0]);
		}

		/// <summary>
		/// 将DataTable轉換為List實體集合
		/// </summary>
		public List<BriraTro.Model.weixin.wx_recdoctor> DataTableToList(DataTable dt)
		{
			List<BriraTro.Model.weixin.wx_recdoctor> modelList = new List<BriraTro.Model.weixin.wx_recdoctor>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BriraTro.Model.weixin.wx_recdoctor model;
				for (int n = 0; n < rowsCount; n++)
				{
					// A row that the data layer cannot turn into a model yields null and is left
					// out, so the list can be shorter than the table.
					model = dal.DataRowToModel(dt.Rows[n]);
					if (model != null)
					{
						modelList.Add(model);
					}
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// An empty condition is passed on to the data layer unchanged.
			return GetList("");
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			return dal.GetRecordCount(strWhere);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetListByPage(int page, int size, int wid, string keyword, int pid, ref int totalCount)
        {

            // wid and pid are integers, so they go into the text directly without quoting.
            string strWhere = " wid=" + wid + " and pid=" + pid;
            // The keyword has its quotes doubled and is wrapped in % wildcards, so it matches
            // anywhere in the title.
            if (!string.IsNullOrEmpty(keyword))
                strWhere += " and title like '%" + keyword.Replace("'", "''") + "%'";

            // Rows are ordered by sort_order ascending, and by newest id first when sort_order
            // values are equal.
            string orderby = " sort_order asc, id desc";

            // totalCount counts every matching row, not just the rows on the requested page, so
            // callers can work out the page count.
            totalCount =  dal.GetRecordCount(strWhere);

            // The row range is 1-based and includes both ends. For example, page 3 with size 10
            // gives rows 21 through 30.
            int startIndex = (page - 1) * size + 1;
            int endIndex = page * size;

            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }
		public void UpdateField(int id, string strValue)
		{
			// strValue is passed through untouched, so the caller is responsible for its content.
			dal.UpdateField(id,strValue);
		}

		#endregion  BasicMethod
    }
}

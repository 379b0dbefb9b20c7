/*
 * Business-layer access to stored records of incoming WeChat requests. The basic methods forward
 * to one data-access object. GetModelList and DataTableToList turn DataSet rows into typed models.
 * The two extra Add overloads build a record from the raw message fields and stamp it with the
 * server time before saving.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BriraTro.DAL;
namespace BriraTro.BLL.weixin
{
	/// <summary>
	/// 业务逻辑类wx_requst_BaseData 的摘要说明。
	/// </summary>
	public class wx_requst_BaseData
	{
		private readonly BriraTro.DAL.weixin.wx_requst_BaseData dal=new BriraTro.DAL.weixin.wx_requst_BaseData();
		public wx_requst_BaseData()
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
		public int Add(BriraTro.Model.weixin.wx_requst_BaseData model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BriraTro.Model.weixin.wx_requst_BaseData model)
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
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string idlist )
		{
			// The id list text reaches the data layer unchanged, so the caller must format it and
			// make sure it holds only ids.
			return dal.DeleteList(idlist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public BriraTro.Model.weixin.wx_requst_BaseData GetModel(int id)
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
		public List<BriraTro.Model.weixin.wx_requst_BaseData> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table of the returned DataSet is converted, so at least one table
			// must exist.
			return DataTableToList(ds.Tables[0]);
		}

		/// <summary>
		/// 将DataTable轉換為List實體集合
		/// </summary>
		public List<BriraTro.Model.weixin.wx_requst_BaseData> DataTableToList(DataTable dt)
		{
			List<BriraTro.Model.weixin.wx_requst_BaseData> modelList = new List<BriraTro.Model.weixin.wx_requst_BaseData>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BriraTro.Model.weixin.wx_requst_BaseData model;
				for (int n = 0; n < rowsCount; n++)
				{
					// A row that the data layer cannot turn into a model yields null and is left
					// out of the returned list.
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
		public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			// The caller supplies the row range and the raw where and order text. Nothing here
			// computes or checks them.
			return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
		}
		#endregion  BasicMethod

		#region  ExtensionMethod
        /// <summary>
        /// 添加通知、信息类回复记录
        /// </summary>
        public int Add(string msgType, string openid, string createTime, string content,string xmlContent)
        {
            // This overload is meant for notice and message requests. It leaves wx_url and
            // wx_eventKey at the model's defaults.
            BriraTro.Model.weixin.wx_requst_BaseData model = new BriraTro.Model.weixin.wx_requst_BaseData();
            model.wx_msgType = msgType;
            model.wx_openid = openid;
            // wx_createTime keeps the message's own creation time as text. createDate records the
            // server time when the row is saved.
            model.wx_createTime = createTime;
            model.wx_dataContent = content;            
            // The full request XML is stored alongside the extracted content, so the original
            // request can be read again later.
            model.wx_xmlContent = xmlContent;
            model.createDate = DateTime.Now;

           return dal.Add(model);
        }


        /// <summary>
        /// 添加通知，菜单类回复记录
        /// </summary>
        public int Add(string msgType, string openid, string createTime, string content, string url, string eventKey,string xmlContent)
        {
            // This overload is meant for menu and event requests. It also stores the url and event
            // key, which the shorter overload leaves unset.
            BriraTro.Model.weixin.wx_requst_BaseData model = new BriraTro.Model.weixin.wx_requst_BaseData();
            model.wx_msgType = msgType;
            model.wx_openid = openid;
            model.wx_createTime = createTime;
            model.wx_dataContent = content;            
            model.wx_url = url;
            model.wx_eventKey = eventKey;
            model.wx_xmlContent = xmlContent;
            model.createDate = DateTime.Now;
            // The data layer's integer result is returned as is.
            return dal.Add(model);
        }
				#endregion  ExtensionMethod
    }
}

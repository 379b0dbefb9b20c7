/*
 * Business-layer access to users' medical examination report query records. Every public method
 * forwards its arguments to one data-access object created with the instance and returns that
 * object's result unchanged, with no checks or conversions of its own.
 */
using System.Collections.Generic;
using BriraTro.Common;
using BriraTro.Model;
using BriraTro.DAL;

namespace BriraTro.BLL.weixin
{
	/// <summary>
	/// 用户体检报告查询记录
	/// </summary>
	public class wx_MedicalExaminationReportQueryRecord
	{
		private readonly BriraTro.DAL.weixin.wx_MedicalExaminationReportQueryRecord dal=new BriraTro.DAL.weixin.wx_MedicalExaminationReportQueryRecord();
		/// <summary>
		/// The site configuration is loaded again each time an instance is constructed.
		/// </summary>
		private readonly BriraTro.Model.siteconfig siteConfig = new BriraTro.BLL.siteconfig().loadConfig();
		public wx_MedicalExaminationReportQueryRecord()
		{}

		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(BriraTro.Model.weixin.wx_MedicalExaminationReportQueryRecord model)
		{
			return dal.Add(model);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public BriraTro.Model.weixin.wx_MedicalExaminationReportQueryRecord GetModel(string openId, string checkId)
		{
			
			// A record is identified by the pair of openId and checkId, not by a numeric id.
			return dal.GetModel(openId, checkId);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BriraTro.Model.weixin.wx_MedicalExaminationReportQueryRecord model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 获得用户体检记录列表
		/// </summary>
		public List<BriraTro.Model.weixin.wx_MedicalExaminationReportQueryRecord> GetList(string openId)
		{
			// Results come back as a typed list of models for the given openId, not as a DataSet.
			return dal.GetList(openId);
		}
		#endregion  BasicMethod
	}
}

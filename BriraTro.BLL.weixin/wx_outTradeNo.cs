/*
 * Business-layer access to payment order records. Each method forwards to one data-access object
 * created with the instance.
 */
using BriraTro.Common;
using BriraTro.Model;
namespace BriraTro.BLL.weixin
{
	/// <summary>
	/// 支付订单管理
	/// </summary>
	public class wx_outTradeNo
	{
		private readonly BriraTro.DAL.weixin.wx_outTradeNo dal=new BriraTro.DAL.weixin.wx_outTradeNo();
			private readonly BriraTro.Model.siteconfig siteConfig = new BriraTro.BLL.siteconfig().loadConfig();
		public wx_outTradeNo()
		{}

		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(BriraTro.Model.weixin.wx_outTradeNo model)
		{
			return dal.Add(model);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public BriraTro.Model.weixin.wx_outTradeNo GetModel(string hisOrdNum,string outTradeNo)
		{
			
			// A record is found by the hisOrdNum and outTradeNo pair together.
			return dal.GetModel(hisOrdNum,outTradeNo);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BriraTro.Model.weixin.wx_outTradeNo model)
		{
			return dal.Update(model);
		}

		#endregion  BasicMethod
	}
}

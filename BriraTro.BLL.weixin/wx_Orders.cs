/*
 * Business-layer access to order records. Add, GetModel, Update and GetList pass straight through
 * to one data-access object. CreateOrder builds a new order from caller-supplied payment and card
 * details, fills in fixed starting values for status and timestamps, then saves it through Add.
 */
using System;
using System.Data;
using BriraTro.Common;
using BriraTro.Model;
namespace BriraTro.BLL.weixin
{
	/// <summary>
	/// wx_Orders
	/// </summary>
	public class wx_Orders
	{
		private readonly BriraTro.DAL.weixin.wx_Orders dal=new BriraTro.DAL.weixin.wx_Orders();
			private readonly BriraTro.Model.siteconfig siteConfig = new BriraTro.BLL.siteconfig().loadConfig();
		public wx_Orders()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(BriraTro.Model.weixin.wx_Orders model)
		{
			return dal.Add(model);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public BriraTro.Model.weixin.wx_Orders GetModel(string outTradeNo)
		{
			
			return dal.GetModel(outTradeNo);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BriraTro.Model.weixin.wx_Orders model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 创建订单(yyt-jf)
        /// </summary>
        public bool CreateOrder(string OpenId, int OrderType, decimal TotalFee, string OutTradeNo, string Subject, string Description, string HisOrdNum, string MediCardNo, int appointmentOrder_ID = 0)
        {
            // A new order starts active, with order and pay status 0 and no transaction id;
            // anything later that reads these values expects this starting state.
            BriraTro.Model.weixin.wx_Orders model = new BriraTro.Model.weixin.wx_Orders();
            model.OrderType = OrderType;
            model.OpenId = OpenId;
            model.TotalFee = TotalFee;
            model.OutTradeNo = OutTradeNo;
            model.Subject = Subject;
            model.Description = Description;
            model.HisOrdNum = HisOrdNum;
            model.MediCardNo = MediCardNo;
            // When the caller gives no appointment, the optional parameter stores 0 here.
            model.AppointmentOrder_ID = appointmentOrder_ID;
            model.IsActive = true;
            // CreatedDate and UpdatedDate come from two separate reads of the clock, so they can
            // differ by a few ticks.
            model.CreatedDate = DateTime.Now;
            model.UpdatedDate = DateTime.Now;
            model.OrderStatus = 0;
            model.PayStatus = 0;
            model.TransactionId = string.Empty;
            return Add(model);
        }

        /// <summary>
        /// 获取	wx_Orders 列表
        /// </summary>
	    public DataSet GetList(string strWhere,string filedOrder)
        {
            // The where text and order text reach the data layer unchanged, so the caller must
            // build and escape them.
            return dal.GetList(strWhere,filedOrder);
        }
		#endregion  BasicMethod
	}
}

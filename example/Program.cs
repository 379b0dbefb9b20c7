/*
 * Runs an order through BriraTro.BLL.weixin.wx_Orders: creates it, reads it back by trade number,
 * sets its pay and order status to 1 with a transaction id and update time, saves it, then reloads
 * and prints the stored values.
 */
using System;
namespace BriraTro.Example
{
	/// <summary>
	/// 示例宿主：创建订单、标记为已支付，再从数据库读回并打印
	/// </summary>
	class Program
	{
		static void Main()
		{
			BriraTro.BLL.weixin.wx_Orders bll = new BriraTro.BLL.weixin.wx_Orders();
			string outTradeNo = DateTime.Now.ToString("yyyyMMddHHmmssfff");
			bll.CreateOrder("oExampleOpenId", 1, 25.50m, outTradeNo, "挂号费", "内科门诊", "HIS" + outTradeNo, "MC0001");
			BriraTro.Model.weixin.wx_Orders order = bll.GetModel(outTradeNo);
			order.PayStatus = 1;
			order.OrderStatus = 1;
			order.TransactionId = "WX" + outTradeNo;
			order.UpdatedDate = DateTime.Now;
			bll.Update(order);
			order = bll.GetModel(outTradeNo);
			Console.WriteLine("订单 {0}: ID={1} 金额={2} 支付状态={3} 交易号={4} 更新于 {5:yyyy-MM-dd HH:mm:ss}",
				order.OutTradeNo, order.ID, order.TotalFee, order.PayStatus, order.TransactionId, order.UpdatedDate);
		}
	}
}

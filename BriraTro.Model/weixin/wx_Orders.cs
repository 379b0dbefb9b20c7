using System;
namespace BriraTro.Model.weixin
{
	/// <summary>
	/// 支付订单:实体类
	/// </summary>
	[Serializable]
	public class wx_Orders
	{
		/// <summary>自增ID</summary>
		public long ID { get; set; }
		/// <summary>微信用户OpenId</summary>
		public string OpenId { get; set; } = string.Empty;
		/// <summary>订单金额</summary>
		public decimal TotalFee { get; set; }
		/// <summary>是否有效</summary>
		public bool IsActive { get; set; }
		/// <summary>创建时间</summary>
		public DateTime CreatedDate { get; set; }
		/// <summary>更新时间</summary>
		public DateTime UpdatedDate { get; set; }
		/// <summary>商户订单号</summary>
		public string OutTradeNo { get; set; } = string.Empty;
		/// <summary>HIS订单号</summary>
		public string HisOrdNum { get; set; } = string.Empty;
		/// <summary>订单标题</summary>
		public string Subject { get; set; } = string.Empty;
		/// <summary>订单描述</summary>
		public string Description { get; set; } = string.Empty;
		/// <summary>订单状态</summary>
		public int OrderStatus { get; set; }
		/// <summary>订单类型</summary>
		public int OrderType { get; set; }
		/// <summary>支付状态</summary>
		public int PayStatus { get; set; }
		/// <summary>微信支付交易号</summary>
		public string TransactionId { get; set; } = string.Empty;
		/// <summary>就诊卡号</summary>
		public string MediCardNo { get; set; } = string.Empty;
		/// <summary>预约订单ID</summary>
		public int AppointmentOrder_ID { get; set; }
		/// <summary>取药窗口号</summary>
		public string DrugWindowNo { get; set; } = string.Empty;
	}
}

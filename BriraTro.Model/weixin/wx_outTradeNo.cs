using System;
namespace BriraTro.Model.weixin
{
	/// <summary>
	/// HIS订单号与商户订单号对应:实体类
	/// </summary>
	[Serializable]
	public class wx_outTradeNo
	{
		/// <summary>HIS订单号</summary>
		public string hisOrdNum { get; set; } = string.Empty;
		/// <summary>商户订单号</summary>
		public string outTradeNo { get; set; } = string.Empty;
	}
}

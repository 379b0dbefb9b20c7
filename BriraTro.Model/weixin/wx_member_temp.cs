using System;
namespace BriraTro.Model.weixin
{
	/// <summary>
	/// 临时会员:实体类
	/// </summary>
	[Serializable]
	public class wx_member_temp
	{
		/// <summary>微信用户openid</summary>
		public string Openid { get; set; } = string.Empty;
		/// <summary>姓名</summary>
		public string Name { get; set; } = string.Empty;
		/// <summary>手机号</summary>
		public string Mobile { get; set; } = string.Empty;
		/// <summary>科室</summary>
		public string Department { get; set; } = string.Empty;
		/// <summary>登记时间</summary>
		public DateTime Datecreated { get; set; }
	}
}

using System;
namespace BriraTro.Model.weixin
{
	/// <summary>
	/// 微信请求消息记录:实体类
	/// </summary>
	[Serializable]
	public class wx_requst_BaseData
	{
		/// <summary>自增ID</summary>
		public int id { get; set; }
		/// <summary>消息类型</summary>
		public string wx_msgType { get; set; } = string.Empty;
		/// <summary>微信用户openid</summary>
		public string wx_openid { get; set; } = string.Empty;
		/// <summary>消息创建时间(微信时间戳)</summary>
		public string wx_createTime { get; set; } = string.Empty;
		/// <summary>消息内容</summary>
		public string wx_dataContent { get; set; } = string.Empty;
		/// <summary>原始XML</summary>
		public string wx_xmlContent { get; set; } = string.Empty;
		/// <summary>链接</summary>
		public string wx_url { get; set; } = string.Empty;
		/// <summary>事件KEY</summary>
		public string wx_eventKey { get; set; } = string.Empty;
		/// <summary>记录时间</summary>
		public DateTime createDate { get; set; }
	}
}

using System;
namespace BriraTro.Model.weixin
{
	/// <summary>
	/// 推荐医生:实体类
	/// </summary>
	[Serializable]
	public class wx_recdoctor
	{
		/// <summary>自增ID</summary>
		public int id { get; set; }
		/// <summary>公众号ID</summary>
		public int wid { get; set; }
		/// <summary>父级ID</summary>
		public int pid { get; set; }
		/// <summary>标题</summary>
		public string title { get; set; } = string.Empty;
		/// <summary>排序</summary>
		public int sort_order { get; set; }
	}
}

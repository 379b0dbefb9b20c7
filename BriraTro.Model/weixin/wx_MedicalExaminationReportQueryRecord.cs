using System;
namespace BriraTro.Model.weixin
{
	/// <summary>
	/// 用户体检报告查询记录:实体类
	/// </summary>
	[Serializable]
	public class wx_MedicalExaminationReportQueryRecord
	{
		/// <summary>自增ID</summary>
		public int Id { get; set; }
		/// <summary>微信用户OpenId</summary>
		public string OpenId { get; set; } = string.Empty;
		/// <summary>体检号</summary>
		public string CheckId { get; set; } = string.Empty;
		/// <summary>体检人姓名</summary>
		public string PatientName { get; set; } = string.Empty;
		/// <summary>体检日期</summary>
		public DateTime ExaminationDate { get; set; }
		/// <summary>身份证号</summary>
		public string IDCardNo { get; set; } = string.Empty;
		/// <summary>手机号</summary>
		public string Phone { get; set; } = string.Empty;
		/// <summary>查询时间</summary>
		public DateTime CreatedDate { get; set; }
	}
}

/*
 * Lists body-part, symptom and department combinations. It left-joins wx_part_symptom to wx_part,
 * wx_symptom and dt_department in the drarenix database, with an optional caller-supplied filter.
 */
using System;
using System.Data;
using System.Text;
using BriraTro.DBUtility;
namespace BriraTro.DAL.weixin
{
	/// <summary>
	/// 数据访问类:wx_part_symptom_department
	/// </summary>
	public class wx_part_symptom_department
	{
		#region  BasicMethod

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT ps.part_id,ps.symptom_id,ps.depart_id,p.part_name,s.symptom_name,s.symptom_des,s.usersex,d.department_name,d.parentdeprt_id FROM [drarenix].[dbo].[wx_part_symptom] ps left join [drarenix].[dbo].[wx_part] p on ps.part_id=p.part_id left join [drarenix].[dbo].[wx_symptom] s on ps.symptom_id=s.symptom_id left join [drarenix].[dbo].[dt_department] d on ps.depart_id=d.department_id ");
			// The base query has no WHERE, so strWhere must bring its own keyword, e.g. " where
			// ps.part_id=3"; a blank string returns every row.
			if(strWhere.Trim()!="")
			{
				strSql.Append(strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}

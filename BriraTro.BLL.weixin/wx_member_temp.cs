/*
 * Registers a temporary member from an openid, name, mobile and department. A name-and-mobile pair
 * may be stored only once, and the result is an integer code rather than the new row.
 */
using System;
using System.Data;
using BriraTro.Common;
using BriraTro.Model;
namespace BriraTro.BLL.weixin
{
	/// <summary>
	/// 业务逻辑类wx_member_temp 的摘要说明。
	/// </summary>
	public class wx_member_temp
	{
		private BriraTro.DAL.weixin.wx_member_temp dal=new BriraTro.DAL.weixin.wx_member_temp();
		public wx_member_temp()
		{}
		
		 public int Add(string openid, string name, string mobile, string department) 
        {
           // Null inputs become empty text, and each single quote is doubled before the value goes
           // inside a quoted literal. For example, O'Neil becomes O''Neil.
           string strWhere = " name='" + (name ?? string.Empty).Replace("'", "''") + "' and mobile='" + (mobile ?? string.Empty).Replace("'", "''") + "'";
           
            DataSet ds = dal.GetList(strWhere);
            
            // A match on both name and mobile returns -2 without inserting anything.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return -2;

            BriraTro.Model.weixin.wx_member_temp model = new BriraTro.Model.weixin.wx_member_temp();
            model.Openid = openid;
            model.Name = name;
            model.Mobile = mobile;
            model.Department = department;
            model.Datecreated = DateTime.Now;

            // A positive data-layer result counts as success and gives 1. Any other result gives
            // -1.
            if (dal.Add(model) > 0)
                return 1;

            return -1;
        }
	}
}

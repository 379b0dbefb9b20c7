/*
 * Stores and looks up pairs of hisOrdNum and outTradeNo in the wx_outTradeNo table. Add inserts a
 * pair, GetModel finds a pair from either value, and Update replaces the outTradeNo stored for a
 * given hisOrdNum. Both values are sent as NVarChar(50).
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BriraTro.DBUtility;
namespace BriraTro.DAL.weixin
{
	/// <summary>
	/// 数据访问类:wx_outTradeNo
	/// </summary>
	public class wx_outTradeNo
	{

        /// <summary>
        /// Inserts one pair and returns true when ExecuteSql reports at least one affected row.
        /// </summary>
        public bool Add(BriraTro.Model.weixin.wx_outTradeNo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into wx_outTradeNo(");
			strSql.Append("hisOrdNum,outTradeNo");
			strSql.Append(") values (");
			strSql.Append("@hisOrdNum,@outTradeNo");
			strSql.Append("); ");
			SqlParameter[] parameters = {
					new SqlParameter("@hisOrdNum", SqlDbType.NVarChar,50),
					new SqlParameter("@outTradeNo", SqlDbType.NVarChar,50)};
			parameters[0].Value = model.hisOrdNum;
			parameters[1].Value = model.outTradeNo;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public BriraTro.Model.weixin.wx_outTradeNo GetModel(string hisOrdNum, string outTradeNo)
		{
			// hisOrdNum takes priority: when it is non-empty, the search uses it alone and
			// outTradeNo is ignored. outTradeNo is used only when hisOrdNum is null or "". For
			// example, GetModel("H1", "T9") filters on hisOrdNum='H1', while GetModel("", "T9")
			// filters on outTradeNo='T9'.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select hisOrdNum, outTradeNo");
			strSql.Append("  from wx_outTradeNo ");
            if (!string.IsNullOrEmpty(hisOrdNum))
            {
                strSql.Append(" where hisOrdNum=@hisOrdNum");
                SqlParameter[] parameters = {
					new SqlParameter("@hisOrdNum", SqlDbType.NVarChar,50)
			};
                parameters[0].Value = hisOrdNum;
                BriraTro.Model.weixin.wx_outTradeNo model = new BriraTro.Model.weixin.wx_outTradeNo();
                DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
                // Only the first matching row is mapped, and no match returns null. Tables[0] is
                // read without a count check, so this relies on Query returning at least one
                // table.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    model.hisOrdNum = ds.Tables[0].Rows[0]["hisOrdNum"].ToString();
                    model.outTradeNo = ds.Tables[0].Rows[0]["outTradeNo"].ToString();
                    return model;
                }
                else
                {
                    return null;
                }
            }
            else {
                strSql.Append(" where outTradeNo=@outTradeNo");
                SqlParameter[] parameters = {
					new SqlParameter("@outTradeNo", SqlDbType.NVarChar,50)
			};
                parameters[0].Value = outTradeNo;
                BriraTro.Model.weixin.wx_outTradeNo model = new BriraTro.Model.weixin.wx_outTradeNo();
                DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
                // Same mapping as the hisOrdNum branch: first row only, or null when nothing
                // matches.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    model.hisOrdNum = ds.Tables[0].Rows[0]["hisOrdNum"].ToString();
                    model.outTradeNo = ds.Tables[0].Rows[0]["outTradeNo"].ToString();
                    return model;
                }
                else
                {
                    return null;
                }
            }
			
		}

        /// <summary>
        /// Keyed by hisOrdNum: the stored outTradeNo is replaced on every row with that hisOrdNum.
        /// Returns false when no row has it.
        /// </summary>
        public bool Update(BriraTro.Model.weixin.wx_outTradeNo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update wx_outTradeNo set ");
			strSql.Append(" outTradeNo = @outTradeNo ");
			strSql.Append(" where hisOrdNum=@hisOrdNum ");
			SqlParameter[] parameters = {
					new SqlParameter("@hisOrdNum", SqlDbType.NVarChar,50),
					new SqlParameter("@outTradeNo", SqlDbType.NVarChar,50)};
			parameters[0].Value = model.hisOrdNum;
			parameters[1].Value = model.outTradeNo;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

	}
}

/*
 * Reads and writes rows of the wx_Orders table through DbHelperSQL and maps them to and from the
 * wx_Orders model. Add and Update bind every column as a typed parameter, built in one fixed
 * order. GetModel fetches one order by OutTradeNo and passes the row to DataRowToModel. GetList
 * returns a DataSet that joins each order to its wx_AppointmentOrder row. OutTradeNo is the only
 * key used for lookup and update. Each method builds its SQL fresh, and no state is kept between
 * calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BriraTro.DBUtility;//Please add references
namespace BriraTro.DAL.weixin
{
    /// <summary>
    /// 数据访问类:wx_Orders
    /// </summary>
    public class wx_Orders
    {
        /// <summary>
        /// Inserts one order from the model and returns true when DbHelperSQL.ExecuteSql reports
        /// more than zero affected rows, false otherwise. Nothing is generated here, so whatever
        /// the model holds, dates and OutTradeNo included, is written as is.
        /// </summary>
        public bool Add(BriraTro.Model.weixin.wx_Orders model)
        {
            StringBuilder strSql = new StringBuilder();
            // Columns here pair with the VALUES placeholders by position, and each placeholder is
            // bound by name to an entry of pars. A new column therefore needs an entry in both
            // lists, a new SqlParameter and a Value assignment.
            strSql.Append("INSERT INTO [wx_Orders](");
            strSql.Append("[OpenId],");
            strSql.Append("[TotalFee],");
            strSql.Append("[IsActive],");
            strSql.Append("[CreatedDate],");
            strSql.Append("[UpdatedDate],");
            strSql.Append("[OutTradeNo],");
            strSql.Append("[HisOrdNum],");
            strSql.Append("[Subject],");
            strSql.Append("[Description],");
            strSql.Append("[OrderStatus],");
            strSql.Append("[OrderType],");
            strSql.Append("[PayStatus],");
            strSql.Append("[TransactionId],");
            strSql.Append("[MediCardNo],");
            strSql.Append("[AppointmentOrder_ID],");
            strSql.Append("[DrugWindowNo])");
            strSql.Append("VALUES(");
            strSql.Append("@OpenId,");
            strSql.Append("@TotalFee,");
            strSql.Append("@IsActive,");
            strSql.Append("@CreatedDate,");
            strSql.Append("@UpdatedDate,");
            strSql.Append("@OutTradeNo,");
            strSql.Append("@HisOrdNum,");
            strSql.Append("@Subject,");
            strSql.Append("@Description,");
            strSql.Append("@OrderStatus,");
            strSql.Append("@OrderType,");
            strSql.Append("@PayStatus,");
            strSql.Append("@TransactionId,");
            strSql.Append("@MediCardNo,");
            strSql.Append("@AppointmentOrder_ID,");
            strSql.Append("@DrugWindowNo);");


            // The assignments below fill this array by index 0 to 15, so its order and theirs must
            // stay in step. For example, inserting a new parameter at index 5 would make
            // pars[5].Value = model.OutTradeNo fill the new parameter and shift every later value
            // one slot off.
            SqlParameter[] pars = {
			new SqlParameter("@OpenId", SqlDbType.NVarChar,50),
			new SqlParameter("@TotalFee", SqlDbType.Decimal),
			new SqlParameter("@IsActive", SqlDbType.Bit),
			new SqlParameter("@CreatedDate", SqlDbType.DateTime),
			new SqlParameter("@UpdatedDate", SqlDbType.DateTime),
            new SqlParameter("@OutTradeNo", SqlDbType.NVarChar,128),
			new SqlParameter("@HisOrdNum", SqlDbType.NVarChar,100),
			new SqlParameter("@Subject", SqlDbType.NVarChar,100),
			new SqlParameter("@Description", SqlDbType.NVarChar,200),
			new SqlParameter("@OrderStatus", SqlDbType.NVarChar,50),
			new SqlParameter("@OrderType", SqlDbType.Int,4),
			new SqlParameter("@PayStatus", SqlDbType.Int,4),
			new SqlParameter("@TransactionId", SqlDbType.NVarChar,100),
			new SqlParameter("@MediCardNo", SqlDbType.NVarChar,50),
			new SqlParameter("@AppointmentOrder_ID", SqlDbType.Int,4),
			new SqlParameter("@DrugWindowNo", SqlDbType.NVarChar,50)};
            pars[0].Value = model.OpenId;
            pars[1].Value = model.TotalFee;
            pars[2].Value = model.IsActive;
            pars[3].Value = model.CreatedDate;
            pars[4].Value = model.UpdatedDate;
            pars[5].Value = model.OutTradeNo;
            pars[6].Value = model.HisOrdNum;
            pars[7].Value = model.Subject;
            pars[8].Value = model.Description;
            pars[9].Value = model.OrderStatus;
            pars[10].Value = model.OrderType;
            pars[11].Value = model.PayStatus;
            pars[12].Value = model.TransactionId;
            pars[13].Value = model.MediCardNo;
            pars[14].Value = model.AppointmentOrder_ID;
            pars[15].Value = model.DrugWindowNo;
            // A single inserted row gives a count of 1 and so true.
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), pars) > 0)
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
		public BriraTro.Model.weixin.wx_Orders GetModel(string outTradeNo)
		{
			
			// Looks up by OutTradeNo alone. If several rows share the value, only the first one
			// returned is mapped.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("SELECT * FROM [wx_Orders] WHERE OutTradeNo=@OutTradeNo");

            SqlParameter[] parameters = { 
                new SqlParameter("@OutTradeNo",SqlDbType.NVarChar,128)
                                        };
            parameters[0].Value = outTradeNo;

			DataSet ds=DbHelperSQL.Query(strSql.ToString(),parameters);
			// Both checks guard the index access below, so an empty DataSet or an empty first
			// table returns null rather than an empty model.
			if(ds.Tables.Count>0 && ds.Tables[0].Rows.Count>0)
			{
				return DataRowToModel(ds.Tables[0].Rows[0]);
			}
			else
			{
				return null;
			}
        }

        public bool Update(BriraTro.Model.weixin.wx_Orders model)
        {
            // Overwrites every column of the row whose OutTradeNo equals model.OutTradeNo. The
            // same parameter feeds both SET and WHERE, so OutTradeNo is written back unchanged and
            // cannot be altered through this method. Unset model fields overwrite stored values. A
            // model loaded with GetModel and then changed keeps its other columns as they were.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE [wx_Orders] SET ");
            strSql.Append("[OpenId]=@OpenId,");
            strSql.Append("[TotalFee]=@TotalFee,");
            strSql.Append("[IsActive]=@IsActive,");
            strSql.Append("[CreatedDate]=@CreatedDate,");
            strSql.Append("[UpdatedDate]=@UpdatedDate,");
            strSql.Append("[OutTradeNo]=@OutTradeNo,");
            strSql.Append("[HisOrdNum]=@HisOrdNum,");
            strSql.Append("[Subject]=@Subject,");
            strSql.Append("[Description]=@Description,");
            strSql.Append("[OrderStatus]=@OrderStatus,");
            strSql.Append("[OrderType]=@OrderType,");
            strSql.Append("[PayStatus]=@PayStatus,");
            strSql.Append("[TransactionId]=@TransactionId,");
            strSql.Append("[MediCardNo]=@MediCardNo,");
            strSql.Append("[AppointmentOrder_ID]=@AppointmentOrder_ID,");
            strSql.Append("[DrugWindowNo]=@DrugWindowNo");
            strSql.Append(" WHERE OutTradeNo=@OutTradeNo");

            SqlParameter[] pars = {
			new SqlParameter("@OpenId", SqlDbType.NVarChar,50),
			new SqlParameter("@TotalFee", SqlDbType.Decimal),
			new SqlParameter("@IsActive", SqlDbType.Bit),
			new SqlParameter("@CreatedDate", SqlDbType.DateTime),
			new SqlParameter("@UpdatedDate", SqlDbType.DateTime),
            new SqlParameter("@OutTradeNo", SqlDbType.NVarChar,128),
			new SqlParameter("@HisOrdNum", SqlDbType.NVarChar,100),
			new SqlParameter("@Subject", SqlDbType.NVarChar,100),
			new SqlParameter("@Description", SqlDbType.NVarChar,200),
			new SqlParameter("@OrderStatus", SqlDbType.NVarChar,50),
			new SqlParameter("@OrderType", SqlDbType.Int,4),
			new SqlParameter("@PayStatus", SqlDbType.Int,4),
			new SqlParameter("@TransactionId", SqlDbType.NVarChar,100),
			new SqlParameter("@MediCardNo", SqlDbType.NVarChar,50),
			new SqlParameter("@AppointmentOrder_ID", SqlDbType.Int,4),
			new SqlParameter("@DrugWindowNo", SqlDbType.NVarChar,50)};
            pars[0].Value = model.OpenId;
            pars[1].Value = model.TotalFee;
            pars[2].Value = model.IsActive;
            pars[3].Value = model.CreatedDate;
            pars[4].Value = model.UpdatedDate;
            pars[5].Value = model.OutTradeNo;
            pars[6].Value = model.HisOrdNum;
            pars[7].Value = model.Subject;
            pars[8].Value = model.Description;
            pars[9].Value = model.OrderStatus;
            pars[10].Value = model.OrderType;
            pars[11].Value = model.PayStatus;
            pars[12].Value = model.TransactionId;
            pars[13].Value = model.MediCardNo;
            pars[14].Value = model.AppointmentOrder_ID;
            pars[15].Value = model.DrugWindowNo;
            // No row with that OutTradeNo means zero affected rows and a return of false.
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), pars) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
            
        }
        #region 其他方法

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere,string filedOrder)
		{
			// Left-joins orders to wx_AppointmentOrder on AppointmentOrder_ID. The order's
			// OutTradeNo, MediCardNo and AppointmentOrder_ID come first, followed by every
			// appointment column. An order without an appointment still appears, with the ao
			// columns null.
			StringBuilder strSql=new StringBuilder();
            strSql.Append(@"SELECT o.OutTradeNo 
		                            ,o.[MediCardNo]
		                            ,o.[AppointmentOrder_ID]
		                            ,ao.*
                              FROM [dbo].[wx_Orders] o 
                              LEFT JOIN wx_AppointmentOrder ao ON o.AppointmentOrder_ID=ao.ID
                              WHERE 1=1 ");
			// The fixed "WHERE 1=1 " lets strWhere be appended as is, so it must start with a
			// connective such as " AND o.MediCardNo=..."; a blank string adds no filter, and a
			// null one throws at Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(strWhere);
            }
            // filedOrder is appended as is, so it must be a non-empty ORDER BY list such as
            // "o.OutTradeNo desc"; an empty value leaves a bare "order by" and the query fails.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
		}
        /// <summary>
        /// Builds a model from a row that must carry every column read below, since a missing
        /// column makes the DataRow indexer throw ArgumentException. GetModel's SELECT * rows
        /// supply them. A null row yields a model holding default values, not null.
        /// </summary>
        public BriraTro.Model.weixin.wx_Orders DataRowToModel(DataRow row)
        {
            BriraTro.Model.weixin.wx_Orders model = new BriraTro.Model.weixin.wx_Orders();
            if (row != null)
            {
                // A database NULL arrives as DBNull, whose ToString is "", so null text columns
                // become empty strings rather than null.
                model.OutTradeNo = row["OutTradeNo"] != null ? row["OutTradeNo"].ToString() : "";
                model.HisOrdNum = row["HisOrdNum"] != null ? row["HisOrdNum"].ToString() : "";
                model.Subject = row["Subject"] != null ? row["Subject"].ToString() : "";
                model.Description = row["Description"] != null ? row["Description"].ToString() : "";
                model.OpenId = row["OpenId"] != null ? row["OpenId"].ToString() : "";
                model.TransactionId = row["TransactionId"] != null ? row["TransactionId"].ToString() : "";
                model.MediCardNo = row["MediCardNo"] != null ? row["MediCardNo"].ToString() : "";
                model.DrugWindowNo = row["DrugWindowNo"] != null ? row["DrugWindowNo"].ToString() : "";
                // The same "" test skips NULL numeric, bit and date columns, leaving the model's
                // defaults. For example, a NULL TotalFee leaves model.TotalFee untouched, while a
                // stored 12.50 parses to 12.50m.
                if (row["ID"] != null && row["ID"].ToString() != "")
                {
                    model.ID = long.Parse(row["ID"].ToString());
                }
                
                if (row["TotalFee"] != null && row["TotalFee"].ToString() != "")
                {
                    model.TotalFee = decimal.Parse(row["TotalFee"].ToString());
                }
                if (row["OrderStatus"] != null && row["OrderStatus"].ToString() != "")
                {
                    model.OrderStatus = int.Parse(row["OrderStatus"].ToString());
                }
                if (row["OrderType"] != null && row["OrderType"].ToString() != "")
                {
                    model.OrderType = int.Parse(row["OrderType"].ToString());
                }
                if (row["PayStatus"] != null && row["PayStatus"].ToString() != "")
                {
                    model.PayStatus = int.Parse(row["PayStatus"].ToString());
                }
                if (row["AppointmentOrder_ID"] != null && row["AppointmentOrder_ID"].ToString() != "")
                {
                    model.AppointmentOrder_ID = int.Parse(row["AppointmentOrder_ID"].ToString());
                }
                // A bit column comes back as a bool whose ToString is "True" or "False", which
                // bool.Parse accepts.
                if (row["IsActive"] != null && row["IsActive"].ToString() != "")
                {
                    model.IsActive = bool.Parse(row["IsActive"].ToString());
                }
                // Dates make a round trip through text, and both ToString and DateTime.Parse use
                // the current culture.
                if (row["CreatedDate"] != null && row["CreatedDate"].ToString() != "")
                {
                    model.CreatedDate = DateTime.Parse(row["CreatedDate"].ToString());
                }
                if (row["UpdatedDate"] != null && row["UpdatedDate"].ToString() != "")
                {
                    model.UpdatedDate = DateTime.Parse(row["UpdatedDate"].ToString());
                }

            }
            return model;
        }
        #endregion
    }
}

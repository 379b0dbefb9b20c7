/*
 * Reads and writes rows of the wx_MedicalExaminationReportQueryRecord table through DbHelperSQL,
 * with every value sent as a SqlParameter. Add inserts one record from a model, Update rewrites
 * the row whose ID matches the model's Id, and GetModel and GetList find rows by OpenId (plus
 * CheckId for GetModel). Both lookups turn each DataRow into a model through DataRowToModel. No
 * state is kept between calls; each method builds its own SQL text and parameter array.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BriraTro.DBUtility;//Please add references
using System.Collections.Generic;
namespace BriraTro.DAL.weixin
{
	/// <summary>
	/// 数据访问类:wx_MedicalExaminationReportQueryRecord
	/// </summary>
	public class wx_MedicalExaminationReportQueryRecord
	{
		public wx_MedicalExaminationReportQueryRecord()
		{}
        #region  BasicMethod


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(BriraTro.Model.weixin.wx_MedicalExaminationReportQueryRecord model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"INSERT INTO [wx_MedicalExaminationReportQueryRecord](
	                                        [OpenId],
	                                        [CheckId],
	                                        [PatientName],
	                                        [ExaminationDate],
	                                        [IDCardNo],
	                                        [Phone],
	                                        [CreatedDate])
                                        VALUES(
	                                        @OpenId,
	                                        @CheckId,
	                                        @PatientName,
	                                        @ExaminationDate,
	                                        @IDCardNo,
	                                        @Phone,
	                                        @CreatedDate);");
            // Values are assigned by array index below, so the order here must stay in step with
            // those index assignments and with the column list in the SQL.
            SqlParameter[] parameters =
					{
                    
					    new SqlParameter("@OpenId", SqlDbType.NVarChar,50),
					    new SqlParameter("@CheckId", SqlDbType.NVarChar,50),
					    new SqlParameter("@PatientName", SqlDbType.NVarChar,50),
					    new SqlParameter("@ExaminationDate", SqlDbType.DateTime),
					    new SqlParameter("@IDCardNo", SqlDbType.NVarChar,50),
					    new SqlParameter("@Phone", SqlDbType.NChar,11),
					    new SqlParameter("@CreatedDate", SqlDbType.DateTime)};
            parameters[0].Value = model.OpenId;
            parameters[1].Value = model.CheckId;
            parameters[2].Value = model.PatientName;
            parameters[3].Value = model.ExaminationDate;
            parameters[4].Value = model.IDCardNo;
            parameters[5].Value = model.Phone;
            parameters[6].Value = model.CreatedDate;
            // The result is treated as an affected-row count, and any value above zero is reported
            // as success.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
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
        public BriraTro.Model.weixin.wx_MedicalExaminationReportQueryRecord GetModel(string openId, string checkId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * ");
            strSql.Append(" FROM [wx_MedicalExaminationReportQueryRecord] ");
            // Both keys must match. The query has no ORDER BY, so if several rows share the same
            // OpenId and CheckId, which one comes back first is not fixed.
            strSql.Append(" WHERE OpenId=@OpenId and CheckId=@CheckId");
            SqlParameter[] parameters = {
                    new SqlParameter("@OpenId", SqlDbType.NVarChar,50),
                    new SqlParameter("@CheckId", SqlDbType.NVarChar,50)			};
            parameters[0].Value = openId;
            parameters[1].Value = checkId;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Only the first matching row is converted, and no match returns null, so callers must
            // check for null.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(BriraTro.Model.weixin.wx_MedicalExaminationReportQueryRecord model)
        {
            StringBuilder strSql = new StringBuilder();
            // Every column, including OpenId and CheckId, is overwritten from the model, and the
            // row is chosen by ID alone. So model.Id has to hold an existing key, for example one
            // loaded through GetModel, or no row matches and false is returned.
            strSql.Append(@"UPDATE [wx_MedicalExaminationReportQueryRecord] SET 
	                                    [OpenId]=@OpenId,
	                                    [CheckId]=@CheckId,
	                                    [PatientName]=@PatientName,
	                                    [ExaminationDate]=@ExaminationDate,
	                                    [IDCardNo]=@IDCardNo,
	                                    [Phone]=@Phone,
	                                    [CreatedDate]=@CreatedDate WHERE ID=@ID");
            SqlParameter[] parameters =
					{
						new SqlParameter("@OpenId", SqlDbType.NVarChar,50),
						new SqlParameter("@CheckId", SqlDbType.NVarChar,50),
						new SqlParameter("@PatientName", SqlDbType.NVarChar,50),
						new SqlParameter("@ExaminationDate", SqlDbType.DateTime),
						new SqlParameter("@IDCardNo", SqlDbType.NVarChar,50),
						new SqlParameter("@Phone", SqlDbType.NChar,11),
						new SqlParameter("@CreatedDate", SqlDbType.DateTime),
						new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = model.OpenId;
            parameters[1].Value = model.CheckId;
            parameters[2].Value = model.PatientName;
            parameters[3].Value = model.ExaminationDate;
            parameters[4].Value = model.IDCardNo;
            parameters[5].Value = model.Phone;
            parameters[6].Value = model.CreatedDate;
            // @ID is last in the array, so it takes index 7 after the seven column values.
            parameters[7].Value = model.Id;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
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
        /// 获得数据列表
        /// </summary>
        public List<BriraTro.Model.weixin.wx_MedicalExaminationReportQueryRecord> GetList(string openId)
        {
            List<BriraTro.Model.weixin.wx_MedicalExaminationReportQueryRecord> list = new List<Model.weixin.wx_MedicalExaminationReportQueryRecord>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * ");
            strSql.Append(" FROM [wx_MedicalExaminationReportQueryRecord] ");
            // The descending sort puts the most recently created records first in the returned
            // list.
            strSql.Append(" WHERE OpenId=@OpenId order by CreatedDate desc");
            SqlParameter[] parameters = {
					    new SqlParameter("@OpenId", SqlDbType.NVarChar,50)};
            parameters[0].Value = openId;
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);


            // An empty result returns null rather than an empty list, so callers must test for
            // null before iterating.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    list.Add(DataRowToModel(row));
                }
                return list;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public BriraTro.Model.weixin.wx_MedicalExaminationReportQueryRecord DataRowToModel(DataRow row)
        {
            BriraTro.Model.weixin.wx_MedicalExaminationReportQueryRecord model = new BriraTro.Model.weixin.wx_MedicalExaminationReportQueryRecord();
            // A null row returns a new model with none of its properties set here.
            if (row != null)
            {
                // These null tests do not catch database NULLs, which arrive as DBNull.Value. Its
                // ToString() is the empty string, so a NULL text column becomes "".
                model.OpenId = row["OpenId"] != null ? row["OpenId"].ToString() : "";
                model.CheckId = row["CheckId"] != null ? row["CheckId"].ToString() : "";
                model.PatientName = row["PatientName"] != null ? row["PatientName"].ToString() : "";
                model.IDCardNo = row["IDCardNo"] != null ? row["IDCardNo"].ToString() : "";
                model.Phone = row["Phone"] != null ? row["Phone"].ToString() : "";

                // The empty-string test is what skips NULL Id and date columns, leaving those
                // properties at whatever the new model already holds. Otherwise the value goes
                // through its string form and back; for example, an Id of 42 becomes "42" and is
                // parsed back to 42.
                if (row["Id"] != null && row["Id"].ToString() != "")
                {
                    model.Id = int.Parse(row["Id"].ToString());
                }
                if (row["CreatedDate"] != null && row["CreatedDate"].ToString() != "")
                {
                    // The date is formatted and then parsed again, both times under the current
                    // culture.
                    model.CreatedDate = DateTime.Parse(row["CreatedDate"].ToString());
                }
                if (row["ExaminationDate"] != null && row["ExaminationDate"].ToString() != "")
                {
                    model.ExaminationDate = DateTime.Parse(row["ExaminationDate"].ToString());
                }
            }
            return model;
        }

        #endregion  BasicMethod
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using BriraTro.DBUtility;
using BriraTro.Stubs.SqlServer;
using Xunit;

namespace BriraTro.Tests
{
	/// <summary>
	/// 在空闲端口启动 SQL Server 替身(执行 weixin.sql)，并把 DbHelperSQL 指向它
	/// </summary>
	public class StandInFixture
	{
		public StandInFixture()
		{
			int port = SqlServerStandIn.Start(0, Path.Combine(AppContext.BaseDirectory, "weixin.sql"));
			DbHelperSQL.connectionString = "Data Source=127.0.0.1," + port + ";Initial Catalog=weixin;User ID=sa;Password=standin";
		}
	}

	/// <summary>
	/// 网页调用 BLL 的各项业务
	/// </summary>
	public class JobTests : IClassFixture<StandInFixture>
	{
		/// <summary>
		/// The flag is static because xUnit creates a new JobTests instance for each test, and the
		/// seed rows must be inserted only once per run.
		/// </summary>
		static bool symptomRows;

		[Fact]
		public void ExamReportQueryRecords()
		{
			BLL.weixin.wx_MedicalExaminationReportQueryRecord bll = new BLL.weixin.wx_MedicalExaminationReportQueryRecord();
			Assert.True(bll.Add(new Model.weixin.wx_MedicalExaminationReportQueryRecord { OpenId = "o1", CheckId = "C1", PatientName = "张三", ExaminationDate = new DateTime(2026, 1, 5), Phone = "13800000001", CreatedDate = new DateTime(2026, 1, 6) }));
			Assert.True(bll.Add(new Model.weixin.wx_MedicalExaminationReportQueryRecord { OpenId = "o1", CheckId = "C2", PatientName = "张三", ExaminationDate = new DateTime(2026, 3, 1), CreatedDate = new DateTime(2026, 3, 2) }));
			Model.weixin.wx_MedicalExaminationReportQueryRecord model = bll.GetModel("o1", "C1");
			Assert.Equal(new DateTime(2026, 1, 5), model.ExaminationDate);
			Assert.Equal("13800000001", model.Phone);
			model.PatientName = "李四";
			Assert.True(bll.Update(model));
			Assert.Equal("李四", bll.GetModel("o1", "C1").PatientName);
			// C2 has the later examination and creation dates, so GetList returns the newer record
			// first.
			Assert.Equal(new[] { "C2", "C1" }, bll.GetList("o1").Select(m => m.CheckId));
		}

		[Fact]
		public void ExamReportListOfOpenIdWithoutRecordsIsNull()
		{
			// An openid with no records yields null from GetList, not an empty list.
			Assert.Null(new BLL.weixin.wx_MedicalExaminationReportQueryRecord().GetList("nobody"));
		}

		[Fact]
		public void PaymentOrders()
		{
			BLL.weixin.wx_Orders bll = new BLL.weixin.wx_Orders();
			// After CreateOrder, the new order is active, has PayStatus 0 and an empty
			// DrugWindowNo, none of which the caller passes.
			Assert.True(bll.CreateOrder("o2", 1, 25.50m, "T2-1", "挂号费", "内科", "H2-1", "MC2"));
			Model.weixin.wx_Orders order = bll.GetModel("T2-1");
			Assert.True(order.ID > 0 && order.IsActive);
			Assert.Equal(25.50m, order.TotalFee);
			Assert.Equal(0, order.PayStatus);
			Assert.Equal("", order.DrugWindowNo);
			order.PayStatus = 1;
			order.OrderStatus = 2;
			order.TransactionId = "WX2";
			Assert.True(bll.Update(order));
			Model.weixin.wx_Orders paid = bll.GetModel("T2-1");
			Assert.Equal(1, paid.PayStatus);
			Assert.Equal(2, paid.OrderStatus);
			Assert.Equal("WX2", paid.TransactionId);
			// Calling Add on the already-loaded order object with a new OutTradeNo inserts a
			// second row that copies its other fields, such as HisOrdNum.
			order.OutTradeNo = "T2-2";
			Assert.True(bll.Add(order));
			Assert.Equal("H2-1", bll.GetModel("T2-2").HisOrdNum);
			Assert.Null(bll.GetModel("T2-none"));
		}

		[Fact]
		public void OrdersWithTheirAppointment()
		{
			// This inserts a bare appointment row with default values and reads back its identity,
			// so one order can be linked to it.
			int appointment = Convert.ToInt32(DbHelperSQL.GetSingle("insert into wx_AppointmentOrder default values;select @@IDENTITY"));
			BLL.weixin.wx_Orders bll = new BLL.weixin.wx_Orders();
			bll.CreateOrder("o3", 2, 10m, "T3-A", "s", "d", "H3-A", "MC3", appointment);
			bll.CreateOrder("o3", 2, 10m, "T3-B", "s", "d", "H3-B", "MC3");
			// The where fragment must start with " and " and use the alias o. For T3-A, the ID
			// column holds the appointment's ID. For T3-B, which has no appointment, it is DBNull,
			// so orders without a linked appointment still appear.
			DataTable table = bll.GetList(" and o.MediCardNo='MC3'", "o.OutTradeNo").Tables[0];
			Assert.Equal(new object[] { "T3-A", "T3-B" }, table.Rows.Cast<DataRow>().Select(r => r["OutTradeNo"]));
			Assert.Equal(appointment, Convert.ToInt32(table.Rows[0]["ID"]));
			Assert.Equal(DBNull.Value, table.Rows[1]["ID"]);
		}

		[Fact]
		public void MemberTempSignUp()
		{
			// A return value of 1 means the row was inserted.
			Assert.Equal(1, new BLL.weixin.wx_member_temp().Add("o4", "Li Lei", "13900000004", "ENT"));
			DataRow row = DbHelperSQL.Query("select * from wx_member_temp where mobile='13900000004'").Tables[0].Rows[0];
			Assert.Equal("Li Lei", row["name"]);
			Assert.Equal("ENT", row["department"]);
		}

		[Fact]
		public void MemberTempSameNameAndMobileIsRefused()
		{
			BLL.weixin.wx_member_temp bll = new BLL.weixin.wx_member_temp();
			Assert.Equal(1, bll.Add("o4b", "O'Neil", "13900000005", "ENT"));
			// The same name and mobile are refused with -2, even with a different openid and
			// department. The apostrophe in the name must also survive the duplicate check.
			Assert.Equal(-2, bll.Add("o4c", "O'Neil", "13900000005", "Eye"));
			Assert.Equal(1, bll.Add("o4c", "O'Neil", "13900000006", "Eye"));
		}

		[Fact]
		public void TradeNumberMapping()
		{
			BLL.weixin.wx_outTradeNo bll = new BLL.weixin.wx_outTradeNo();
			Assert.True(bll.Add(new Model.weixin.wx_outTradeNo { hisOrdNum = "H5", outTradeNo = "T5" }));
			// Passing null for the second key finds the row by hisOrdNum alone.
			Model.weixin.wx_outTradeNo model = bll.GetModel("H5", null);
			Assert.Equal("T5", model.outTradeNo);
			model.outTradeNo = "T5b";
			Assert.True(bll.Update(model));
			Assert.Equal("T5b", bll.GetModel("H5", null).outTradeNo);
		}

		[Fact]
		public void TradeNumberFindsByHisOrdNumWhenGivenElseByOutTradeNo()
		{
			BLL.weixin.wx_outTradeNo bll = new BLL.weixin.wx_outTradeNo();
			bll.Add(new Model.weixin.wx_outTradeNo { hisOrdNum = "H6", outTradeNo = "T6" });
			bll.Add(new Model.weixin.wx_outTradeNo { hisOrdNum = "H7", outTradeNo = "T7" });
			// A non-empty hisOrdNum takes precedence, so ("H6","T7") returns T6. Only an empty or
			// null hisOrdNum falls back to outTradeNo. That is why "H-none" with T7 returns null.
			Assert.Equal("T6", bll.GetModel("H6", "T7").outTradeNo);
			Assert.Equal("H7", bll.GetModel("", "T7").hisOrdNum);
			Assert.Null(bll.GetModel("H-none", "T7"));
			Assert.Null(bll.GetModel(null, "T-none"));
		}

		[Fact]
		public void SymptomGuide()
		{
			SymptomRows();
			DataTable table = Symptoms(new Dictionary<string, object> { { "@part", "head" } });
			// The head part (id 1) maps headache and dizziness both to department 1, so Neurology
			// appears twice.
			Assert.Equal(new object[] { "Neurology", "Neurology" }, table.Rows.Cast<DataRow>().Select(r => r["department_name"]));
		}

		[Fact]
		public void SymptomGuideEachFilterNarrowsTheRows()
		{
			SymptomRows();
			Dictionary<string, object> dict = new Dictionary<string, object>();
			// The filters combine: no filter gives all 3 mappings, @part head gives 2, and adding
			// @sex F leaves only dizziness. Adding @symptomid 1 (headache, sex M) then excludes
			// dizziness, giving 0 rows.
			Assert.Equal(3, Symptoms(dict).Rows.Count);
			dict["@part"] = "head";
			Assert.Equal(2, Symptoms(dict).Rows.Count);
			dict["@sex"] = "F";
			Assert.Equal("dizziness", Symptoms(dict).Rows.Cast<DataRow>().Single()["symptom_name"]);
			dict["@symptomid"] = 1;
			Assert.Equal(0, Symptoms(dict).Rows.Count);
		}

		[Fact]
		public void RecDoctorUpkeep()
		{
			BLL.weixin.wx_recdoctor bll = new BLL.weixin.wx_recdoctor();
			int id = bll.Add(new Model.weixin.wx_recdoctor { wid = 7, pid = 0, title = "张医生", sort_order = 1 });
			Assert.True(bll.Exists(id));
			// GetMaxId returns one past the highest id. This holds only because the tests in one
			// xUnit class run one at a time.
			Assert.Equal(id + 1, bll.GetMaxId());
			Model.weixin.wx_recdoctor model = bll.GetModel(id);
			Assert.Equal("张医生", model.title);
			model.title = "李医生";
			Assert.True(bll.Update(model));
			// UpdateField takes a raw SQL set fragment.
			bll.UpdateField(id, "sort_order=9");
			model = bll.GetModel(id);
			Assert.Equal("李医生", model.title);
			Assert.Equal(9, model.sort_order);
			Assert.True(bll.Delete(id));
			Assert.False(bll.Exists(id));
			Assert.Null(bll.GetModel(id));
		}

		[Fact]
		public void RecDoctorLists()
		{
			BLL.weixin.wx_recdoctor bll = new BLL.weixin.wx_recdoctor();
			bll.Add(new Model.weixin.wx_recdoctor { wid = 8, title = "Dr A", sort_order = 2 });
			bll.Add(new Model.weixin.wx_recdoctor { wid = 8, title = "Dr B", sort_order = 1 });
			Assert.Equal(2, bll.GetList("wid=8").Tables[0].Rows.Count);
			// With top 1 and ascending sort_order, only Dr B (sort_order 1) comes back.
			DataTable top = bll.GetList(1, "wid=8", "sort_order").Tables[0];
			Assert.Equal("Dr B", top.Rows.Cast<DataRow>().Single()["title"]);
			// GetModelList returns Dr A before Dr B, so it does not order by ascending sort_order.
			Assert.Equal(new[] { "Dr A", "Dr B" }, bll.GetModelList("wid=8").Select(m => m.title));
			// Other tests add rows to the same table, so only a lower bound can be checked.
			Assert.True(bll.GetAllList().Tables[0].Rows.Count >= 2);
			Assert.Equal(2, bll.GetRecordCount("wid=8"));
		}

		[Fact]
		public void RecDoctorPagingReturnsTheAskedPageAndKeywordFiltersByTitle()
		{
			BLL.weixin.wx_recdoctor bll = new BLL.weixin.wx_recdoctor();
			for (int i = 1; i <= 5; i++)
			{
				bll.Add(new Model.weixin.wx_recdoctor { wid = 9, title = "Dr " + i, sort_order = i });
			}
			bll.Add(new Model.weixin.wx_recdoctor { wid = 9, pid = 1, title = "Dr 6" });
			bll.Add(new Model.weixin.wx_recdoctor { wid = 9, title = "Chief O'Hara", sort_order = 6 });
			int total = 0;
			// Seven rows have wid 9, but Dr 6 has pid 1 and is excluded by pid 0, leaving a total
			// of 6. Ordered by sort_order 1 to 6, the second page of two is Dr 3 and Dr 4.
			DataTable page = bll.GetListByPage(2, 2, 9, "", 0, ref total).Tables[0];
			Assert.Equal(6, total);
			Assert.Equal(new object[] { "Dr 3", "Dr 4" }, page.Rows.Cast<DataRow>().Select(r => r["title"]));
			// The keyword must match titles that contain an apostrophe.
			page = bll.GetListByPage(1, 10, 9, "O'Hara", 0, ref total).Tables[0];
			Assert.Equal(1, total);
			Assert.Equal("Chief O'Hara", page.Rows.Cast<DataRow>().Single()["title"]);
		}

		[Fact]
		public void MessageLog()
		{
			BLL.weixin.wx_requst_BaseData bll = new BLL.weixin.wx_requst_BaseData();
			// The text overload has no url, so wx_url comes back as an empty string. The event
			// overload also stores the url and the event key.
			int text = bll.Add("text", "o9", "1700000000", "你好", "<xml>1</xml>");
			int menu = bll.Add("event", "o9", "1700000001", "CLICK", "/menu", "MENU_1", "<xml>2</xml>");
			int image = bll.Add(new Model.weixin.wx_requst_BaseData { wx_msgType = "image", wx_openid = "o9", createDate = DateTime.Now });
			Model.weixin.wx_requst_BaseData model = bll.GetModel(text);
			Assert.Equal("你好", model.wx_dataContent);
			Assert.Equal("<xml>1</xml>", model.wx_xmlContent);
			Assert.Equal("", model.wx_url);
			Assert.Equal("MENU_1", bll.GetModel(menu).wx_eventKey);
			Assert.Equal("image", bll.GetModel(image).wx_msgType);
		}

		[Fact]
		public void MessageLogUpkeep()
		{
			BLL.weixin.wx_requst_BaseData bll = new BLL.weixin.wx_requst_BaseData();
			int first = bll.Add("text", "o10", "1", "a", "<xml/>");
			Model.weixin.wx_requst_BaseData model = bll.GetModel(first);
			model.wx_dataContent = "b";
			Assert.True(bll.Update(model));
			Assert.Equal("b", bll.GetModel(first).wx_dataContent);
			int second = bll.Add("text", "o10", "2", "c", "<xml/>");
			Assert.True(bll.Exists(second));
			Assert.Equal(second + 1, bll.GetMaxId());
			Assert.Equal(2, bll.GetList("wx_openid='o10'").Tables[0].Rows.Count);
			// Ordering by id desc with top 1 returns the newest row, c.
			Assert.Equal("c", bll.GetList(1, "wx_openid='o10'", "id desc").Tables[0].Rows.Cast<DataRow>().Single()["wx_dataContent"]);
			Assert.Equal(new[] { "b", "c" }, bll.GetModelList("wx_openid='o10'").Select(m => m.wx_dataContent));
			Assert.True(bll.GetAllList().Tables[0].Rows.Count >= 2);
			Assert.Equal(2, bll.GetRecordCount("wx_openid='o10'"));
			// With id desc, the rows are second then first. Asking for positions 2 through 2
			// returns only first.
			DataTable page = bll.GetListByPage("wx_openid='o10'", "id desc", 2, 2).Tables[0];
			Assert.Equal(first, Convert.ToInt32(page.Rows.Cast<DataRow>().Single()["id"]));
			Assert.True(bll.Delete(first));
			Assert.False(bll.Exists(first));
		}

		[Fact]
		public void MessageLogDeleteListRemovesJustTheListedIds()
		{
			BLL.weixin.wx_requst_BaseData bll = new BLL.weixin.wx_requst_BaseData();
			int a = bll.Add("text", "o11", "1", "a", "<xml/>");
			int b = bll.Add("text", "o11", "2", "b", "<xml/>");
			int c = bll.Add("text", "o11", "3", "c", "<xml/>");
			// DeleteList takes the ids as a comma-separated string.
			Assert.True(bll.DeleteList(a + "," + c));
			Assert.Equal(new[] { b }, bll.GetModelList("wx_openid='o11'").Select(m => m.id));
		}

		static DataTable Symptoms(Dictionary<string, object> dict)
		{
			return new BLL.weixin.wx_part_symptom_department().GetList(dict).Tables[0];
		}

		/// <summary>
		/// 部位、症状、科室及其对应(无业务写入这些表)
		/// </summary>
		static void SymptomRows()
		{
			// The flag is set before the inserts, so later calls skip them.
			if (symptomRows)
			{
				return;
			}
			symptomRows = true;
			DbHelperSQL.ExecuteSql("insert into wx_part(part_name) values ('head'),('chest')");
			DbHelperSQL.ExecuteSql("insert into wx_symptom(symptom_name,symptom_des,usersex) values ('headache','','M'),('chest pain','','F'),('dizziness','','F')");
			DbHelperSQL.ExecuteSql("insert into dt_department(department_name,parentdeprt_id) values ('Neurology',0),('Cardiology',0)");
			// The ids 1 to 3 assume that these tables start empty from weixin.sql, with identities
			// starting at 1, and that no business code writes to them.
			DbHelperSQL.ExecuteSql("insert into wx_part_symptom(part_id,symptom_id,depart_id) values (1,1,1),(2,2,2),(1,3,1)");
		}
	}
}

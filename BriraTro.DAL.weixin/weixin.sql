-- 微信服务数据库表结构(SQL Server 与 stubs/SqlServer 替身均可执行)
CREATE TABLE [wx_MedicalExaminationReportQueryRecord] (
	[Id] int IDENTITY(1,1) PRIMARY KEY,
	[OpenId] nvarchar(50),
	[CheckId] nvarchar(50),
	[PatientName] nvarchar(50),
	[ExaminationDate] datetime,
	[IDCardNo] nvarchar(50),
	[Phone] nchar(11),
	[CreatedDate] datetime
);
CREATE TABLE [wx_AppointmentOrder] (
	[ID] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [wx_Orders] (
	[ID] bigint IDENTITY(1,1) PRIMARY KEY,
	[OpenId] nvarchar(50),
	[TotalFee] decimal(18,2),
	[IsActive] bit,
	[CreatedDate] datetime,
	[UpdatedDate] datetime,
	[OutTradeNo] nvarchar(128),
	[HisOrdNum] nvarchar(100),
	[Subject] nvarchar(100),
	[Description] nvarchar(200),
	[OrderStatus] int,
	[OrderType] int,
	[PayStatus] int,
	[TransactionId] nvarchar(100),
	[MediCardNo] nvarchar(50),
	[AppointmentOrder_ID] int,
	[DrugWindowNo] nvarchar(50)
);
CREATE TABLE [wx_member_temp] (
	[id] int IDENTITY(1,1) PRIMARY KEY,
	[openid] varchar(50),
	[name] varchar(40),
	[mobile] varchar(20),
	[department] varchar(50),
	[datecreated] datetime
);
CREATE TABLE [wx_outTradeNo] (
	[id] int IDENTITY(1,1) PRIMARY KEY,
	[hisOrdNum] nvarchar(50),
	[outTradeNo] nvarchar(50)
);
CREATE TABLE [wx_part] (
	[part_id] int IDENTITY(1,1) PRIMARY KEY,
	[part_name] nvarchar(50)
);
CREATE TABLE [wx_symptom] (
	[symptom_id] int IDENTITY(1,1) PRIMARY KEY,
	[symptom_name] nvarchar(50),
	[symptom_des] nvarchar(500),
	[usersex] nvarchar(10)
);
CREATE TABLE [dt_department] (
	[department_id] int IDENTITY(1,1) PRIMARY KEY,
	[department_name] nvarchar(100),
	[parentdeprt_id] int
);
CREATE TABLE [wx_part_symptom] (
	[id] int IDENTITY(1,1) PRIMARY KEY,
	[part_id] int,
	[symptom_id] int,
	[depart_id] int
);
CREATE TABLE [wx_recdoctor] (
	[id] int IDENTITY(1,1) PRIMARY KEY,
	[wid] int,
	[pid] int,
	[title] nvarchar(100),
	[sort_order] int
);
CREATE TABLE [wx_requst_BaseData] (
	[id] int IDENTITY(1,1) PRIMARY KEY,
	[wx_msgType] nvarchar(50),
	[wx_openid] nvarchar(50),
	[wx_createTime] nvarchar(50),
	[wx_dataContent] nvarchar(2000),
	[wx_xmlContent] nvarchar(4000),
	[wx_url] nvarchar(500),
	[wx_eventKey] nvarchar(100),
	[createDate] datetime
);

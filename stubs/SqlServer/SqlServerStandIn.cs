// A stand-in for Microsoft SQL Server, for running this project here: not part of the product.
// Microsoft SQL Server 的替身：只为在此处运行本项目，不属于产品。
// It answers System.Data.SqlClient on 127.0.0.1 in the TDS protocol (shared/tds-notes.md, MS-TDS)
// and runs the SQL on one SQLite database (Microsoft.Data.Sqlite), one statement batch at a time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace BriraTro.Stubs.SqlServer
{
	/// <summary>
	/// SQL Server 替身：TDS 7.4 服务端，SQL 交给 SQLite 执行
	/// </summary>
	public static class SqlServerStandIn
	{
		static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
		static readonly DateTime Epoch = new DateTime(1900, 1, 1);
		static SqliteConnection db;

		/// <summary>
		/// 参数：端口(默认 14330)、架构脚本路径、可选的 SQLite 数据库文件(默认内存库)
		/// </summary>
		public static void Main(string[] args)
		{
			int port = Start(args.Length > 0 ? int.Parse(args[0]) : 14330, args[1], args.Length > 2 ? args[2] : null);
			Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + port);
			Thread.Sleep(Timeout.Infinite);
		}

		/// <summary>
		/// 执行架构脚本后在 127.0.0.1:port 上监听(port 为 0 时取空闲端口)，返回实际端口
		/// </summary>
		public static int Start(int port, string schemaPath, string dbPath = null)
		{
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			db = new SqliteConnection("Data Source=" + (dbPath ?? ":memory:"));
			db.Open();
			using (SqliteCommand cmd = new SqliteCommand(Rewrite(File.ReadAllText(schemaPath)), db))
			{
				cmd.ExecuteNonQuery();
			}
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			new Thread(() =>
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					new Thread(() => Serve(client)) { IsBackground = true }.Start();
				}
			}) { IsBackground = true }.Start();
			return ((IPEndPoint)listener.LocalEndpoint).Port;
		}

		static void Serve(TcpClient client)
		{
			using (client)
			{
				NetworkStream s = client.GetStream();
				try
				{
					while (true)
					{
						byte type;
						byte[] msg = Read(s, out type);
						MemoryStream ms = new MemoryStream();
						BinaryWriter w = new BinaryWriter(ms);
						if (type == 0x12)
						{
							// PRELOGIN: VERSION, ENCRYPTION=2(不支持), INSTOPT, MARS
							w.Write(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 2, 0, 0 });
						}
						else if (type == 0x10)
						{
							// LOGIN7: 排序规则 ENVCHANGE、LOGINACK、DONE
							w.Write(new byte[] { 0xE3, 8, 0, 7, 5 });
							w.Write(Collation);
							w.Write((byte)0);
							w.Write((byte)0xAD);
							w.Write((ushort)16);
							w.Write(new byte[] { 1, 0x74, 0, 0, 4 });
							BVarChar(w, "SQL");
							w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
							// The login packet is never read, so every login succeeds, unlike SQL
							// Server, which checks the credentials.
							Done(w, 0xFD, 0, 0, 0);
						}
						else if (type == 0x01)
						{
							int headers = BitConverter.ToInt32(msg, 0);
							bool ok = Execute(w, Encoding.Unicode.GetString(msg, headers, msg.Length - headers), new List<SqliteParameter>(), 0xFD);
							Done(w, 0xFD, ok ? 0 : 2, 0, 0);
						}
						else if (type == 0x03)
						{
							Rpc(w, msg);
						}
						Send(s, ms.ToArray());
					}
				}
				catch (IOException)
				{
				}
			}
		}

		/// <summary>
		/// sp_executesql：@stmt、@params，其后为用户参数
		/// </summary>
		static void Rpc(BinaryWriter w, byte[] msg)
		{
			BinaryReader r = new BinaryReader(new MemoryStream(msg));
			r.ReadBytes(r.ReadInt32() - 4 + 6);
			string stmt = null, decl = null, missing = null;
			List<SqliteParameter> pars = new List<SqliteParameter>();
			for (int i = 0; r.BaseStream.Position < msg.Length; i++)
			{
				string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
				byte status = r.ReadByte();
				object value = ReadValue(r);
				if (i == 0)
				{
					stmt = (string)value;
				}
				else if (i == 1)
				{
					decl = (string)value;
				}
				else
				{
					if ((status & 2) != 0 && value == DBNull.Value && missing == null)
					{
						missing = name;
					}
					pars.Add(new SqliteParameter(name, value));
				}
			}
			bool ok = missing == null ? Execute(w, stmt, pars, 0xFF)
				: Error(w, 8178, "The parameterized query '(" + decl + ")" + stmt + "' expects the parameter '" + missing + "', which was not supplied.");
			w.Write((byte)0x79);
			w.Write(0);
			Done(w, 0xFE, ok ? 0 : 2, 0, 0);
		}

		static object ReadValue(BinaryReader r)
		{
			byte type = r.ReadByte();
			if (type == 0xE7 || type == 0xEF || type == 0xA7)
			{
				r.ReadBytes(7);
				int n = r.ReadUInt16();
				if (n == 0xFFFF)
				{
					return DBNull.Value;
				}
				byte[] b = r.ReadBytes(n);
				return type == 0xA7 ? Encoding.GetEncoding(1252).GetString(b) : Encoding.Unicode.GetString(b);
			}
			r.ReadByte();
			byte scale = 0;
			if (type == 0x6C || type == 0x6A)
			{
				r.ReadByte();
				scale = r.ReadByte();
			}
			int len = r.ReadByte();
			if (len == 0)
			{
				return DBNull.Value;
			}
			byte[] v = r.ReadBytes(len);
			switch (type)
			{
				case 0x68:
					return v[0] != 0;
				case 0x6F:
					return Epoch.AddDays(BitConverter.ToInt32(v, 0)).AddTicks(BitConverter.ToUInt32(v, 4) * 100000L / 3);
				case 0x6C:
				case 0x6A:
					byte[] m = new byte[16];
					Array.Copy(v, 1, m, 0, len - 1);
					return new decimal(BitConverter.ToInt32(m, 0), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), v[0] == 0, scale);
				default:
					return len == 4 ? BitConverter.ToInt32(v, 0) : BitConverter.ToInt64(v, 0);
			}
		}

		/// <summary>
		/// 在 SQLite 上执行，写出结果集(COLMETADATA、ROW、DONE)与受影响行数
		/// </summary>
		static bool Execute(BinaryWriter w, string sql, List<SqliteParameter> pars, byte done)
		{
			// All statements from all connections run one at a time on a single SQLite connection,
			// unlike SQL Server, which runs sessions concurrently.
			lock (db)
			{
				try
				{
					using (SqliteCommand cmd = new SqliteCommand(Rewrite(sql), db))
					{
						cmd.Parameters.AddRange(pars);
						using (SqliteDataReader r = cmd.ExecuteReader())
						{
							do
							{
								if (r.FieldCount > 0)
								{
									WriteResult(w, r, done);
								}
							} while (r.NextResult());
							if (r.RecordsAffected >= 0)
							{
								Done(w, done, 0x11, 0xC3, r.RecordsAffected);
							}
						}
					}
					return true;
				}
				catch (Exception e)
				{
					// Apart from a missing table (208), every failure reports number 50000 with
					// SQLite's message, unlike SQL Server, whose errors carry their own numbers
					// and text.
					return Error(w, e.Message.Contains("no such table") ? 208 : 50000, e.Message);
				}
			}
		}

		static void WriteResult(BinaryWriter w, SqliteDataReader r, byte done)
		{
			int n = r.FieldCount;
			char[] kind = new char[n];
			w.Write((byte)0x81);
			w.Write((ushort)n);
			for (int i = 0; i < n; i++)
			{
				kind[i] = Kind(r.GetDataTypeName(i));
				w.Write(0);
				w.Write((ushort)1);
				switch (kind[i])
				{
					case 'b': w.Write(new byte[] { 0x68, 1 }); break;
					case 'i': w.Write(new byte[] { 0x26, 4 }); break;
					case 'l': w.Write(new byte[] { 0x26, 8 }); break;
					case 'f': w.Write(new byte[] { 0x6D, 8 }); break;
					case 'd': w.Write(new byte[] { 0x6F, 8 }); break;
					default:
						w.Write((byte)0xE7);
						w.Write((ushort)8000);
						w.Write(Collation);
						break;
				}
				BVarChar(w, r.GetName(i));
			}
			long rows = 0;
			while (r.Read())
			{
				rows++;
				w.Write((byte)0xD1);
				for (int i = 0; i < n; i++)
				{
					WriteValue(w, kind[i], r.GetValue(i));
				}
			}
			Done(w, done, 0x11, 0xC1, rows);
		}

		/// <summary>
		/// 按 SQLite 声明的列类型(无声明时按首行的值)选 TDS 类型
		/// </summary>
		static char Kind(string type)
		{
			switch (type.ToLowerInvariant())
			{
				case "bit": return 'b';
				case "int": return 'i';
				case "bigint":
				// Columns declared integer, as rewritten IDENTITY keys are, come back as 8-byte
				// bigints, whereas SQL Server returns an int IDENTITY column as a 4-byte int.
				case "integer": return 'l';
				// Decimal columns go out as 8-byte floats, unlike SQL Server, which sends them as
				// exact decimal values.
				case "decimal":
				case "real": return 'f';
				case "datetime": return 'd';
				default: return 's';
			}
		}

		static void WriteValue(BinaryWriter w, char kind, object v)
		{
			if (v == DBNull.Value)
			{
				if (kind == 's')
				{
					w.Write((ushort)0xFFFF);
				}
				else
				{
					w.Write((byte)0);
				}
				return;
			}
			switch (kind)
			{
				case 'b':
					w.Write((byte)1);
					w.Write(Convert.ToBoolean(v));
					break;
				case 'i':
					w.Write((byte)4);
					w.Write(Convert.ToInt32(v));
					break;
				case 'l':
					w.Write((byte)8);
					w.Write(Convert.ToInt64(v));
					break;
				case 'f':
					w.Write((byte)8);
					w.Write(Convert.ToDouble(v, CultureInfo.InvariantCulture));
					break;
				case 'd':
					DateTime d = Convert.ToDateTime(v, CultureInfo.InvariantCulture);
					w.Write((byte)8);
					w.Write((d.Date - Epoch).Days);
					w.Write((uint)Math.Round(d.TimeOfDay.Ticks * 3 / 100000.0));
					break;
				default:
					byte[] b = Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
					w.Write((ushort)b.Length);
					w.Write(b);
					break;
			}
		}

		/// <summary>
		/// SQL Server 语法改写为 SQLite 语法(仅 tds-notes.md 所列几处)
		/// </summary>
		static string Rewrite(string sql)
		{
			// Only these rewrites are made; other T-SQL reaches SQLite unchanged, where SQL Server
			// would run it natively.
			sql = Regex.Replace(sql, @"(\[\w+\]\.)?\[dbo\]\.", "");
			// last_insert_rowid() yields an integer, while SQL Server's @@IDENTITY is a
			// numeric(38,0) value.
			sql = Regex.Replace(sql, "@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"\b(big)?int\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
			Match top = Regex.Match(sql, @"\btop\s*\(?\s*(@\w+|\d+)\s*\)?", RegexOptions.IgnoreCase);
			if (top.Success)
			{
				int end = sql.IndexOf(';', top.Index);
				if (end < 0)
				{
					end = sql.Length;
				}
				sql = sql.Substring(0, top.Index) + " " + sql.Substring(top.Index + top.Length, end - top.Index - top.Length) + " LIMIT " + top.Groups[1].Value + sql.Substring(end);
			}
			return sql;
		}

		static bool Error(BinaryWriter w, int number, string message)
		{
			byte[] text = Encoding.Unicode.GetBytes(message);
			w.Write((byte)0xAA);
			w.Write((ushort)(14 + text.Length));
			w.Write(number);
			w.Write((byte)1);
			w.Write((byte)16);
			w.Write((ushort)message.Length);
			w.Write(text);
			w.Write((ushort)0);
			w.Write(1);
			return false;
		}

		static void Done(BinaryWriter w, byte token, int status, int curCmd, long rows)
		{
			w.Write(token);
			w.Write((ushort)status);
			w.Write((ushort)curCmd);
			w.Write(rows);
		}

		static void BVarChar(BinaryWriter w, string s)
		{
			w.Write((byte)s.Length);
			w.Write(Encoding.Unicode.GetBytes(s));
		}

		static byte[] Read(Stream s, out byte type)
		{
			MemoryStream ms = new MemoryStream();
			byte[] header = new byte[8];
			do
			{
				s.ReadExactly(header);
				byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
				s.ReadExactly(body);
				ms.Write(body);
			} while ((header[1] & 1) == 0);
			type = header[0];
			return ms.ToArray();
		}

		/// <summary>
		/// 按 8000 字节的包大小分包发送(类型 0x04 表格结果)
		/// </summary>
		static void Send(Stream s, byte[] data)
		{
			int offset = 0;
			do
			{
				int n = Math.Min(8000 - 8, data.Length - offset);
				int last = offset + n == data.Length ? 1 : 0;
				s.Write(new byte[] { 4, (byte)last, (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, 0, 0 });
				s.Write(data, offset, n);
				offset += n;
			} while (offset < data.Length);
		}
	}
}

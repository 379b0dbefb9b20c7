/*
 * Loads the site settings by deserializing siteconfig.config from the application's base directory
 * into a BriraTro.Model.siteconfig through SerializationHelper.Load.
 */
using System;
using System.IO;
using BriraTro.Common;
namespace BriraTro.BLL
{
	/// <summary>
	/// 站点配置
	/// </summary>
	public class siteconfig
	{
		/// <summary>
		/// 读取站点配置文件 siteconfig.config(与程序集同目录)
		/// </summary>
		public BriraTro.Model.siteconfig loadConfig()
		{
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "siteconfig.config");
			return (BriraTro.Model.siteconfig)SerializationHelper.Load(typeof(BriraTro.Model.siteconfig), path);
		}
	}
}

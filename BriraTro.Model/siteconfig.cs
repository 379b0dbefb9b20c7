using System;
namespace BriraTro.Model
{
	/// <summary>
	/// 站点配置实体类(由 siteconfig.config 载入)
	/// </summary>
	[Serializable]
	public class siteconfig
	{
	}
}

/*
 * Turns an XML file back into an object of the given type using XmlSerializer.
 */
using System;
using System.IO;
using System.Xml.Serialization;
namespace BriraTro.Common
{
	/// <summary>
	/// XML序列化帮助类
	/// </summary>
	public class SerializationHelper
	{
		/// <summary>
		/// 从XML文件反序列化出对象
		/// </summary>
		public static object Load(Type type, string filename)
		{
			// Throws if the file is missing; other processes may keep it open for writing
			// meanwhile.
			using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				return new XmlSerializer(type).Deserialize(fs);
			}
		}
	}
}

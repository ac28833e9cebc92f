/*
 * Loads and saves objects of type T as XML files through XmlSerializer. Both methods catch every
 * exception and close the file stream themselves. Deserialize signals failure by returning
 * default(T), which is null for reference types. Serialize signals failure by returning false.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace SELDANOR.USBLogger.Common
{
    /// <summary>
    /// T为可序列化的DTO
    /// </summary>
    public class XMLSerializeOpt<T>
    {
        /// <summary>
        /// 反序列化类
        /// </summary>
        /// <param name="xmlFile">需要反序列化的XML文件</param>
        /// <returns>反序列化得到类</returns>
        public T Deserialize(string xmlFile)
        {
            T cls = default(T);
            FileStream fs = null;
            try{
                XmlSerializer xml = new XmlSerializer(typeof(T));
                fs = new FileStream(xmlFile, FileMode.Open,FileAccess.Read);
                // DTDs are prohibited and no resolver is set, so a file that declares a DTD throws
                // and falls to the catch, and the method returns default(T).
                cls = (T)xml.Deserialize(XmlReader.Create(fs, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
                fs.Close();
            }
            catch (Exception)
            {
                if (fs != null) fs.Close();
            }
            return cls;
        }
        /// <summary>
        /// 序列化类
        /// </summary>
        /// <param name="cls">需要序列化的类</param>
        /// <param name="xmlFile">序列化后保存的文件</param>
        /// <returns>操作是否成功(成功返回True;异常返回False)</returns>
        public bool Serialize(T cls,string xmlFile)
        {
            bool result=false;
            // A null object throws before any file is touched, unlike every later failure, which
            // returns false.
            if (cls == null) throw new Exception("参数错误");
            FileStream fs=null;
            try
            {
                XmlSerializer xml = new XmlSerializer(typeof(T));
                // FileMode.Create truncates an existing file, so if serialization fails partway,
                // the file can be left partial or empty while the method returns false.
                fs = new FileStream(xmlFile, FileMode.Create, FileAccess.Write);
                xml.Serialize(fs,cls);
                fs.Close();
                result=true;
            }
            catch (Exception)
            {
                if (fs != null) fs.Close();
            }
            return result;
        }
         
        
    }
}

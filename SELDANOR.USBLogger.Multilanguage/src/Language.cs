/*
 * Loads the translated texts for one language from an XML file in the application folder and keeps
 * them in memory as a list of key and text pairs. The config setting picks the first language, and
 * setting Language reloads the list and then raises OnLanguageChanged. The indexers read and
 * change that shared list, and every key is built as form, control and key joined by underscores.
 */
using System;
using System.IO;
using System.Collections.Generic;

using System.Xml;
using System.Xml.Serialization;

using System.Configuration;
using SELDANOR.USBLogger.Common;

namespace SELDANOR.USBLogger.Multilanguage
{
	/// <summary>
	/// 单个字段对应的多语言项
	/// </summary>
	public class LanguageItem
	{
		/// <summary>
		/// Holds the combined key, for example "MainForm_btnOK_Text".
		/// </summary>
		[XmlAttribute("Key")]
		public string KeyName { get; set; }

		[XmlAttribute("Lan")]
		public string LanValue { get; set; }
	}
	public delegate void OnLanguageChanagedHandler(object sender, string Lanaguage);

	public class MultilanManager
	{
		private static MultilanManager _Instance;

		public event OnLanguageChanagedHandler OnLanguageChanged;

		private MultilanManager()
		{
			// A non-empty setting replaces the default, so the first load already reads that
			// language's file.
			string strlan = ConfigurationManager.AppSettings["Lanaguage"];
			if (!string.IsNullOrEmpty(strlan)) _Language = strlan;

			LoadDict();
		}

		#region 多语言实现

		string _Language = "zh_CN";


		public string Language
		{
			get { return _Language; }
			set
			{
				try
				{
					_Language = value;
					// The texts are reloaded before the event fires, so handlers can read them. If
					// loading fails, the old list stays.
					LoadDict();
					if (OnLanguageChanged != null)
						OnLanguageChanged(this, value);
				}
				catch
				{
				}
			}
		}

		List<LanguageItem> ItemList = new List<LanguageItem>();
		private void LoadDict()
		{
			try
			{
               // For "zh_CN" this reads lan\zh_CN.xml under the application base directory.
               ItemList = new XMLSerializeOpt<List<LanguageItem>>().Deserialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lan", _Language+ ".xml"));
			}
			catch (Exception)
			{
				//这里不输出个错误，语言的问题可不能影响到正常使用。
			}
		}
		#endregion

		public static MultilanManager Instance
		{
			get
			{
				if (_Instance == null)
				{
					_Instance = new MultilanManager();
				}
				return _Instance;
			}
		}

		#region 语言翻译
		/// <summary>
		/// 读取多语言词典，通过索引
		/// </summary>
		public string this[string formName, string controlName, string key]
		{
			get
			{
				if (ItemList == null) return key;
				else
				{
					// A missing entry returns the key itself, so the text shown falls back to the
					// key.
					LanguageItem li = ItemList.Find(delegate(LanguageItem a) { return a.KeyName == formName + "_" + controlName + "_" + key; });
					return li == null ? key : li.LanValue;
				}
			}
			set
			{
				if (ItemList == null) ItemList = new List<LanguageItem>();
				LanguageItem li = ItemList.Find(delegate(LanguageItem a) { return a.KeyName == formName + "_" + controlName + "_" + key; });
				// This changes only the list in memory. Nothing here writes it back to the file.
				if (li == null) ItemList.Add(new LanguageItem { KeyName = formName + "_" + controlName + "_" + key, LanValue = value });
				else li.LanValue = value;

			}
		}
		#endregion

		/// <summary>
		/// 加载窗口及其子窗口的所有语言
		/// </summary>
		/// <param name="formName"></param>
		/// <returns></returns>
		public List<LanguageItem> this[string formName]
		{
			get
			{
				// The trailing underscore keeps "Main" from matching entries of "MainForm".
				if (ItemList == null) return null;
				else return ItemList.FindAll(delegate(LanguageItem a) { return a.KeyName.StartsWith(formName+"_"); });
			}
		}
	}
}

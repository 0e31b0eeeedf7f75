/*
 * Declares the contract between the trading client and a plugin. The client builds a host
 * implementing IPluginHost and assigns it to the plugin, which gets its config document,
 * credentials and system settings through that host. SysLogonInfo carries the credentials in, and
 * the example reads the last logon time, last IP and password-change flag from it after Logon.
 * SysShareInfo keeps the logged-on trader ID in a static field, so one value is shared by the
 * whole process. BrowseForm is a browser window whose Tag records the address it opened.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using ToolsLibrary.util;

namespace PluginInterface
{
	/// <summary>
	/// 交易客户端调用插件的接口。
	/// </summary>
	public interface IPlugin
	{
		string Description { get; }
		string Author { get; }
		/// <summary>
		/// The example Host sets this in its constructor, before Initialize is called.
		/// </summary>
		IPluginHost Host { get; set; }
		int PluginNO { get; }
		string Name { get; }
		/// <summary>
		/// Settable so a host can point the plugin at another config file; the tests use an
		/// absolute temp path, which Path.Combine in Host keeps as is.
		/// </summary>
		string ConfigFileName { get; set; }
		string Version { get; }
		string Text { get; }
		bool IsEnable { get; }
		bool IsNeedLoad { get; }
		DisplayTypes DisplayType { get; }
		string IpAddress { get; }
		int Port { get; }
		string CommunicationUrl { get; }
		Hashtable HashConfigSettings { get; set; }
		string SettingConfigName { get; set; }
		void Initialize();
		bool Logon(ref string info);
		/// <summary>
		/// The new password comes before the old one; the example and the tests pass null for
		/// chgpwd.
		/// </summary>
		bool chgPWD(ChgPWD chgpwd, string newPWD, string oldPWD, ref string info);
		/// <summary>
		/// isLoad false gives the pre-logon form and true the after-logon one, as the example and
		/// tests use it.
		/// </summary>
		Form GetForm(bool isLoad, ref string info);
		void AcceptInfo(PluginCommunicateInfo pluginCommunicateInfo, IPlugin Plugin);
		void Dispose();
		bool AgencyLogon(ref string info);
		void CloseForm();
		void SetAgencyLogoutEvent(EventAgencyLogOut _AgencyLogoutEvent);
		void SetLockTree(EventLockTree _LogoutEvent);
		void SetLogoutEvent(EventLogOut _LogoutEvent);
		void SetMessageEvent(EventHandler _messageEvent);
		void SetPlayMessage(EventPlayMessage _PlayMessage);
		void SetProgressEvent(EventInitData _initDataMainForm);
		void SetReLoad(EventReLoad _ReLoad);
		void SetUnLock(bool _UnLock);
	}

	/// <summary>
	/// 插件宿主：交易客户端交给插件的资源、配置与登录信息。
	/// </summary>
	public interface IPluginHost
	{
		ResourceManager MEBS_ResourceManager { get; }
		/// <summary>
		/// Keyed by the plugin's Name, with a PluginConfigInfo as each value.
		/// </summary>
		Hashtable HtConfigInfo { get; }
		SysLogonInfo SysLogonInfo { get; }
		Configuration ConfigurationInfo { get; }
	}

	public class SysLogonInfo
	{
		public string TraderID;
		public string Password;
		public string RegisterWord;
		public string LastTime;
		public string LastIP;
		public bool ChgPWD;
	}

	public class PluginConfigInfo
	{
		public XmlDocument XmlDoc;
	}

	public class PluginCommunicateInfo
	{
	}

	public class ChgPWD
	{
	}

	public enum DisplayTypes
	{
		/// <summary>
		/// When the tests set DisplayTypes to 1 in the plugin config, GetForm(true) returns a plain
		/// Form instead of a BrowseForm.
		/// </summary>
		BorderLess = 1
	}

	public delegate void EventAgencyLogOut();
	public delegate void EventLockTree();
	public delegate void EventLogOut();
	public delegate void EventPlayMessage();
	public delegate void EventInitData();
	public delegate void EventReLoad();

	/// <summary>
	/// 共享信息：宿主在登录后设置交易员ID。
	/// </summary>
	public class SysShareInfo
	{
		/// <summary>
		/// The tests reset this to null in their constructor so that a trader ID from an earlier
		/// test doesn't carry over.
		/// </summary>
		public static string userID;
	}

	/// <summary>
	/// 浏览器窗口，地址保存在Tag中。
	/// </summary>
	public class BrowseForm : Form
	{
		public BrowseForm(Uri uri)
		{
			WebBrowser webBrowser = new WebBrowser();
			webBrowser.Dock = DockStyle.Fill;
			Controls.Add(webBrowser);
			webBrowser.Navigate(uri);
			// Tag is stored as a string so callers can read the address without touching the
			// browser control.
			Tag = uri.ToString();
		}
	}
}

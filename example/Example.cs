// Plays the host: the MEBS trading client is not rebuilt, this does its part for the withdrawal plugin and no more.
// Usage: Example.exe TRADERID PASSWORD [NEWPASSWORD]
using System;
using System.Collections;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using PluginInterface;
using ToolsLibrary.util;

namespace Example
{
	/// <summary>
	/// Stands in for the trading client as plugin host. The constructor must run before
	/// plugin.Initialize, which reads the config and logon data set here.
	/// </summary>
	public class Host : IPluginHost
	{
		public ResourceManager MEBS_ResourceManager { get; } = new ResourceManager("MEBS.Strings", typeof(IPluginHost).Assembly);
		public Hashtable HtConfigInfo { get; } = new Hashtable();
		public SysLogonInfo SysLogonInfo { get; } = new SysLogonInfo();
		public Configuration ConfigurationInfo { get; } = new Configuration();

		/// <summary>
		/// The config must be in HtConfigInfo under plugin.Name, because Initialize looks it up by
		/// its own name.
		/// </summary>
		public Host(IPlugin plugin, string traderID, string password)
		{
			PluginConfigInfo pluginConfigInfo = new PluginConfigInfo();
			pluginConfigInfo.XmlDoc = new XmlDocument();
			// Path.Combine returns a rooted ConfigFileName unchanged, so an absolute path skips
			// the program directory. The tests rely on this.
			pluginConfigInfo.XmlDoc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, plugin.ConfigFileName));
			HtConfigInfo[plugin.Name] = pluginConfigInfo;
			SysLogonInfo.TraderID = traderID;
			SysLogonInfo.Password = password;
			plugin.Host = this;
		}

		/// <summary>
		/// The WebBrowser in BrowseForm needs a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			IPlugin plugin = new WithdrawalPlugin.WithdrawalPlugin();
			Host host = new Host(plugin, args[0], args[1]);
			plugin.Initialize();
			Console.WriteLine("Name: " + plugin.Name + ", Text: " + plugin.Text + ", IsEnable: " + plugin.IsEnable + ", CommunicationUrl: " + plugin.CommunicationUrl);
			string info = string.Empty;
			Form form = plugin.GetForm(false, ref info);
			form.Show();
			Console.WriteLine("GetForm(false): " + form.Tag);
			bool result = plugin.Logon(ref info);
			Console.WriteLine("Logon: " + result + ", " + info + ", LastTime: " + host.SysLogonInfo.LastTime + ", LastIP: " + host.SysLogonInfo.LastIP + ", ChgPWD: " + host.SysLogonInfo.ChgPWD);
			if(result)
			{
				// GetForm(true) puts this ID in the page query, so it must be set before that
				// call.
				SysShareInfo.userID = host.SysLogonInfo.TraderID;
			}
			if(args.Length > 2)
			{
				// args[1] is the current password, sent as the old one.
				result = plugin.chgPWD(null, args[2], args[1], ref info);
				Console.WriteLine("chgPWD: " + result + ", " + info);
			}
			form = plugin.GetForm(true, ref info);
			Console.WriteLine("GetForm(true): " + form.Tag);
			Application.Run(form);
			plugin.Dispose();
		}
	}
}

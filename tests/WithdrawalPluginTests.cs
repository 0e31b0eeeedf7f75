using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml;
using Example;
using HttpTrade.Gnnt.MEBS.Lib;
using PluginInterface;
using ToolsLibrary.util;
using TradeInterface.Gnnt.DataVO;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The real plugin, given the example's host, against the stand-in trade server on free ports.
	/// Ports: two telecom servers, one netcom, one movecom.
	/// </summary>
	public class WithdrawalPluginTests : IDisposable
	{
		/// <summary>
		/// The ports follow the order of the //Port nodes; by the class comment ports[0] and
		/// ports[1] are telecom and ports[2] is netcom.
		/// </summary>
		int[] ports = new int[4];
		XmlDocument config = new XmlDocument();
		string configFile = Path.GetTempFileName();
		TradeServer.Server server;
		Host host;
		string info;

		public WithdrawalPluginTests()
		{
			config.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MEBS_WithdrawalPlugin.xml"));
			XmlNodeList portNodes = config.SelectNodes("//Port");
			for(int i = 0; i < ports.Length; i++)
			{
				// Port 0 lets the OS pick a free port, which is read and then released for the
				// server to bind.
				TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
				listener.Start();
				ports[i] = ((IPEndPoint)listener.LocalEndpoint).Port;
				listener.Stop();
				// If the config has fewer than four Port nodes, portNodes[i] is null and this
				// throws.
				portNodes[i].InnerText = ports[i].ToString();
			}
			// A CurServer of 0 (telecom, per the tests) undoes whatever an earlier test saved.
			new Configuration().updateValue("Systems", "CurServer", "0");
			SysShareInfo.userID = null;
		}

		public void Dispose()
		{
			if(server != null)
			{
				server.Stop();
			}
			new Configuration().updateValue("Systems", "CurServer", "0");
			File.Delete(configFile);
		}

		IPlugin Plugin(string password)
		{
			// The config is saved on every call so that edits made mid-test, such as DisplayTypes,
			// reach the next plugin.
			config.Save(configFile);
			IPlugin plugin = new WithdrawalPlugin.WithdrawalPlugin();
			plugin.ConfigFileName = configFile;
			// The field is replaced so that assertions read the SysLogonInfo of the newest
			// plugin's host.
			host = new Host(plugin, "1001", password);
			plugin.Initialize();
			return plugin;
		}

		string PreLoginAddress(int port)
		{
			// The expected pre-logon address has an empty userId because no trader ID is shared
			// yet.
			return "http://127.0.0.1:" + port + "/tradeweb/message/navigator.jsp?userId=";
		}

		[Fact]
		public void InitializeTakesTheCurrentNetworksFixedServerAndWithoutConfigDisablesLogon()
		{
			// CurServer 1 selects netcom, whose server is on ports[2]. No trade server is started
			// here, so the result doesn't depend on which server answers.
			new Configuration().updateValue("Systems", "CurServer", "1");
			IPlugin plugin = Plugin("111111");
			Assert.True(plugin.IsEnable);
			Assert.Equal("127.0.0.1", plugin.IpAddress);
			Assert.Equal(ports[2], plugin.Port);
			Assert.Equal("http://127.0.0.1:" + ports[2] + "/tradeweb/httpXmlServlet", plugin.CommunicationUrl);

			// A fresh Host reloads the config, and nulling its XmlDoc before Initialize leaves the
			// plugin disabled. Logon then fails with the not-initialized message.
			plugin = new WithdrawalPlugin.WithdrawalPlugin();
			((PluginConfigInfo)new Host(plugin, "1001", "111111").HtConfigInfo[plugin.Name]).XmlDoc = null;
			plugin.Initialize();
			Assert.False(plugin.IsEnable);
			Assert.False(plugin.Logon(ref info));
			Assert.Equal("插件未初始化", info);
		}

		[Fact]
		public void LogonFillsSysLogonInfoOrGivesTheServersMessage()
		{
			server = new TradeServer.Server(ports);
			IPlugin plugin = Plugin("111111");
			Assert.True(plugin.Logon(ref info));
			// The second logon must succeed too, and it finds a last time and IP recorded by the
			// first.
			Assert.True(plugin.Logon(ref info));
			Assert.Equal("登录成功", info);
			Assert.Equal("1001", host.SysLogonInfo.TraderID);
			Assert.Equal("127.0.0.1", host.SysLogonInfo.LastIP);
			Assert.NotEmpty(host.SysLogonInfo.LastTime);
			// ChgPWD is true because 1001's password hasn't been changed on this server instance.
			Assert.True(host.SysLogonInfo.ChgPWD);

			Assert.False(Plugin("111").Logon(ref info));
			Assert.Equal("交易员代码或密码错误", info);
		}

		[Fact]
		public void ChgPWDNeedsTheRightOldPasswordAndTheNewOneLogsOn()
		{
			server = new TradeServer.Server(ports);
			Assert.True(Plugin("111111").chgPWD(null, "654321", "111111", ref info));
			Assert.Equal("修改密码成功", info);
			IPlugin plugin = Plugin("654321");
			Assert.True(plugin.Logon(ref info));
			Assert.False(host.SysLogonInfo.ChgPWD);

			// The old password is now wrong, so the plugin prefixes the server's message with its
			// own failure text.
			Assert.False(plugin.chgPWD(null, "1", "111111", ref info));
			Assert.Equal("修改密码失败：交易员代码或密码错误", info);
		}

		[Fact]
		public void GetFormBeforeLogonOpensTheLiveTelecomServer()
		{
			// Only ports[1] is served, so the expected address shows the plugin choosing the
			// telecom server that answers rather than the first.
			server = new TradeServer.Server(ports[1]);
			Assert.Equal(PreLoginAddress(ports[1]), Plugin("111111").GetForm(false, ref info).Tag);
		}

		[Fact]
		public void GetFormBeforeLogonFallsBackToNetcomThenToTheFirstServer()
		{
			server = new TradeServer.Server(ports[2]);
			// Only netcom answers, so the plugin falls back to it and saves CurServer 1 to
			// Configuration.xml.
			Assert.Equal(PreLoginAddress(ports[2]), Plugin("111111").GetForm(false, ref info).Tag);
			Assert.Equal("1", new Configuration().getSection("Systems")["CurServer"]);

			server.Stop();
			// With nothing listening, the expected address uses plugin.Port, which the test name
			// calls the first server.
			new Configuration().updateValue("Systems", "CurServer", "0");
			IPlugin plugin = Plugin("111111");
			Assert.Equal(PreLoginAddress(plugin.Port), plugin.GetForm(false, ref info).Tag);
		}

		[Fact]
		public void GetFormAfterLogonOpensTheLoggedInPageOfTheTrader()
		{
			new Configuration().updateValue("Systems", "CurServer", "1");
			// This stands in for a completed logon without any server. The expected address
			// combines the shared userID with the netcom server chosen by CurServer 1.
			SysShareInfo.userID = "1001";
			string address = "http://127.0.0.1:" + ports[2] + "/tradeweb/withdrawal/withdraw.jsp?userId=1001";
			Form form = Plugin("111111").GetForm(true, ref info);
			Assert.IsType<BrowseForm>(form);
			Assert.Equal(address, form.Tag);

			config.DocumentElement["DisplayTypes"].InnerText = "1";
			form = Plugin("111111").GetForm(true, ref info);
			Assert.IsType<Form>(form);
			Assert.Equal(address, form.Tag);
		}

		[Fact]
		public void DisposeLogsOffOrWritesTheFailureToTheLog()
		{
			server = new TradeServer.Server(ports);
			IPlugin plugin = Plugin("111111");
			plugin.Logon(ref info);
			// A separate TradeLibrary on the plugin's URL checks the server's logon state without
			// going through the plugin.
			TradeLibrary tradeLibrary = new TradeLibrary();
			tradeLibrary.CommunicationUrl = plugin.CommunicationUrl;
			tradeLibrary.Initialize();
			CheckUserRequestVO checkUserRequestVO = new CheckUserRequestVO();
			checkUserRequestVO.UserID = "1001";
			Assert.Equal(0, tradeLibrary.CheckUser(checkUserRequestVO).RetCode);
			plugin.Dispose();
			// CheckUser fails for a trader who isn't logged on, so the non-zero code shows that
			// Dispose logged 1001 off.
			Assert.NotEqual(0, tradeLibrary.CheckUser(checkUserRequestVO).RetCode);

			string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log.txt");
			plugin = Plugin("111111");
			plugin.Logon(ref info);
			server.Stop();
			// The server is stopped, so logoff fails. The log is deleted first so that the
			// assertion sees only the failure Dispose writes, and Dispose doesn't throw.
			File.Delete(log);
			plugin.Dispose();
			Assert.Contains("注销用户时发生错误", File.ReadAllText(log));
		}
	}
}

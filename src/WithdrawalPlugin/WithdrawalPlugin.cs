/*
 * Reads this plugin's XML settings from the host, picks a server from the telecom, netcom or
 * mobile list, and builds a TradeLibrary pointed at that server's communication URL; logon,
 * password change, user check and logoff all go through that library. GetForm then opens a browser
 * form on the chosen server, first probing candidates with a timed TCP connect and, if none
 * answers, re-running Initialize for the next network type through ConnServer. GetCommunicationUrl
 * rewrites the shared address, port and TradeLibrary each time it runs, so the last server probed
 * is the one later calls use. Initialize must run before Logon or GetForm, and Dispose logs off
 * only after a successful logon or user check.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Threading;
using System.Resources;
using System.Net;
using System.Collections.Generic;
using PluginInterface;
using TradeInterface.Gnnt.DataVO;
using TPME.Log;
using ToolsLibrary.util;
using HttpTrade.Gnnt.MEBS.Lib;
using System.Net.Sockets;

namespace WithdrawalPlugin
{
	/// <summary>
	/// 提现插件。
	/// </summary>
	public class WithdrawalPlugin : IPlugin
	{
		/// <summary>
		/// Plugin number and name; the name is also the key used to find this plugin's
		/// configuration in the host's HtConfigInfo.
		/// </summary>
		private int myPluginNO=3;	
		private string myName="MEBS_WithdrawalPlugin";
		private string myConfigFileName="MEBS_WithdrawalPlugin.xml";
		private string myDescription="提现插件";
		private string myAuthor="李明";
		private bool myIsNeedLoad;
		private string myText=string.Empty;
		private DisplayTypes myDisplayType;
		private string mySettingConfigName = "";
		private Hashtable myHashConfigSettings = new Hashtable();

		private bool myIsEnable=true;
		private string myIpAddress=string.Empty;
		private string myCommunicationUrl=string.Empty;
		/// <summary>
		/// Defaults for the URL scheme and page paths, kept unless the matching element appears in
		/// the configuration.
		/// </summary>
		private string strHttp = "http://";
		private string PreLoginUrl = "/tradeweb/message/navigator.jsp";
		private string LoginedUrl = "/tradeweb/message/navigator.jsp";	
		private System.Windows.Forms.Form myPreLoginForm;
		private System.Windows.Forms.Form myLoginedForm;
		private int myPort = 0;
		string strEnable=string.Empty;
		string strIsNeedLogon=string.Empty;
		string strText=string.Empty;
		string strCurTelecomServer=string.Empty;
		string strCurNetcomServer=string.Empty;
		string strCurMovecomServer = string.Empty;
		string strCommunicationUrl=string.Empty;
		/// <summary>
		/// Network type being used: 0 picks the telecom list, 1 the netcom list, anything else the
		/// mobile list.
		/// </summary>
		int ServerType = -1;
		/// <summary>
		/// Connect-probe wait passed to Thread.Sleep, so it is in milliseconds; Initialize sets 300
		/// when the setting is missing or not positive.
		/// </summary>
		int timeout = 0;
		int RandNum=-1; 
		private IPluginHost myHost = null;
		XmlNode xnAllServer;
		
		/// <summary>
		/// Every server index of the current list in random order, filled by Initialize only when
		/// no server is fixed.
		/// </summary>
		List<int> NumList = new List<int>();
		/// <summary>
		/// Network type that ConnServer will try next; it is set by the switch in Initialize.
		/// </summary>
		int connServer = -1;
		bool isconn = false;
		bool IsRandServer = false;
		/// <summary>
		/// The first address and port ever resolved are kept as the last fallback for the pre-login
		/// form.
		/// </summary>
		bool first = true;
		string Fir_myIpAddress = string.Empty;
		string Fir_myPort = string.Empty;

		HttpTrade.Gnnt.MEBS.Lib.TradeLibrary tradeLibrary;
		#region 添加资源文件类
		ResourceManager SysResourceManager;
		#endregion
		#region 检测判断有关字段
		//临时变量，用来标识该用户是否已登录系统
		bool isLogin = false;
		/// <summary>
		/// Shared with the probe threads: IsConnection sets these and TestConnServer reads them and
		/// writes testConn.
		/// </summary>
		Socket socket = null;
		IPEndPoint hostEP = null;
		Thread timer; 
		Thread thread;
		bool testConn = true;
		#endregion
		#region Plugin 成员
		
		public string Description
		{
			get
			{
				return myDescription;
			}
		}
		
		public string Author
		{
			get
			{
				return myAuthor;
			}
		}

		public PluginInterface.IPluginHost Host
		{
			get
			{
				return myHost;
			}
			set
			{
				myHost=value;
			}
		}
		
		public int PluginNO
		{
			get
			{
				return myPluginNO;
			}
		}
		
		public string Name
		{
			get
			{
				return myName;
			}
		}

		
		public string ConfigFileName
		{
			get
			{
				return myConfigFileName;
			}
			set
			{
				myConfigFileName=value;
			}
		}
		
		public string Version
		{
			get
			{
				return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}				
		}
		
		public string Text
		{
			get
			{
				return myText;
			}
		}
		
		public bool IsEnable
		{
			get
			{
				return myIsEnable;
			}
		}
		
		public bool IsNeedLoad
		{
			get
			{
				return myIsNeedLoad;
			}
		}
		
		public DisplayTypes DisplayType
		{
			get
			{
				return myDisplayType;
			}
		}
		
		public string IpAddress
		{
			get
			{
				return myIpAddress;
			}
		}
		
		public int Port
		{
			get
			{
				return myPort;
			}
		}

		public string CommunicationUrl
		{
			get
			{
				return myCommunicationUrl;
			}
		}
		#region 插件初始化
		public void Initialize()
		{
				this.SysResourceManager = myHost.MEBS_ResourceManager;
				XmlDocument xmlDocument=null;
				
				//获取插件配置文件
				if(myHost!=null && myHost.HtConfigInfo !=null)
				{
					// Each plugin's document is looked up in the host table by its plugin name.
					xmlDocument=((PluginConfigInfo)myHost.HtConfigInfo[myName]).XmlDoc;
				}
				// Without a document the plugin is disabled and tradeLibrary stays null, so Logon
				// reports it is not initialized.
				if(xmlDocument==null)
				{
					myIsEnable=false;
					return;
				}

				XmlElement ConfigNode=(XmlElement)xmlDocument.SelectSingleNode("ConfigInfo");
				if(ConfigNode.SelectSingleNode("Enable")!=null)
				{
					 strEnable =ConfigNode.SelectSingleNode("Enable").InnerText.Trim();
				}
				if(ConfigNode.SelectSingleNode("IsNeedLogon")!=null)
				{
					 strIsNeedLogon =ConfigNode.SelectSingleNode("IsNeedLogon").InnerText.Trim();
				}
				if(ConfigNode.SelectSingleNode("Text")!=null)
				{
					 strText =ConfigNode.SelectSingleNode("Text").InnerText.Trim();
				}
				if(ConfigNode.SelectSingleNode("Http")!=null)
				{
					 strHttp =ConfigNode.SelectSingleNode("Http").InnerText.Trim();
				}
				if(ConfigNode.SelectSingleNode("CommunicationUrl")!=null)
				{
					 strCommunicationUrl =ConfigNode.SelectSingleNode("CommunicationUrl").InnerText.Trim();
				}
				if(ConfigNode.SelectSingleNode("PreLoginUrl")!=null)
				{
					 PreLoginUrl =ConfigNode.SelectSingleNode("PreLoginUrl").InnerText.Trim();
				}
				if(ConfigNode.SelectSingleNode("LoginedUrl")!=null)
				{
					 LoginedUrl =ConfigNode.SelectSingleNode("LoginedUrl").InnerText.Trim();
				}
				if(ConfigNode.SelectSingleNode("CurTelecomServer")!=null)
				{
					 strCurTelecomServer =ConfigNode.SelectSingleNode("CurTelecomServer").InnerText.Trim();
				}
				if(ConfigNode.SelectSingleNode("CurNetcomServer")!=null)
				{
					 strCurNetcomServer =ConfigNode.SelectSingleNode("CurNetcomServer").InnerText.Trim();
				}
				if(ConfigNode.SelectSingleNode("CurMovecomServer")!=null)
				{
					strCurMovecomServer = ConfigNode.SelectSingleNode("CurMovecomServer").InnerText.Trim();
				}
				if(ConfigNode.SelectSingleNode("DisplayTypes")!=null)
				{
					// The display type is stored as an integer, and text that is not an integer
					// throws from int.Parse.
					myDisplayType = (DisplayTypes)int.Parse(ConfigNode.SelectSingleNode("DisplayTypes").InnerText.Trim());
				}
				myIsEnable = Tools.StrToBool(strEnable);
				myIsNeedLoad = Tools.StrToBool(strIsNeedLogon);
				myText = strText;

				Hashtable hashtable = myHost.ConfigurationInfo.getSection("Systems");
				timeout = Tools.StrToInt((string)hashtable["TimeOut"],-1);
				if(timeout<=0)
					timeout = 300;
				// On the first call isconn is false and CurServer decides the type; ConnServer
				// sets isconn so the next call uses connServer instead.
				if(!isconn)
				{
					ServerType=Tools.StrToInt((string)hashtable["CurServer"]);
				}
				else
				{
					ServerType=connServer;
				}
				int curserver =-1;
				// Each case also records the following type in connServer, so repeated ConnServer
				// calls cycle telecom, netcom, mobile; e.g. CurServer 1 uses the netcom list and a
				// later ConnServer switches to the mobile list.
				switch(ServerType)
				{
					case 0:
						connServer = 1;
						curserver=Tools.StrToInt(strCurTelecomServer);
						xnAllServer=ConfigNode.SelectSingleNode("AllTelecomServer");
						break;
					case 1:
						connServer = 2;
						curserver=Tools.StrToInt(strCurNetcomServer);
						xnAllServer=ConfigNode.SelectSingleNode("AllNetcomServer");
						break;
					default:
						connServer = 0;
						curserver = Tools.StrToInt(strCurMovecomServer);
						xnAllServer = ConfigNode.SelectSingleNode("AllMovecomServer");
						break;
				}
				//当curserver为-1 时采用随机获取的方法，若指定curserver则不随机获取直接调用指定的SERVER
				if(curserver  == -1)
				{
					IsRandServer=true;
					NumList.Clear();  
					for(int i=0;i<xnAllServer.ChildNodes.Count;i++)
					{
						Random rand = new Random(); 
						RandNum = rand.Next(xnAllServer.ChildNodes.Count);
						if(!NumList.Contains(RandNum))
						{
							NumList.Add(RandNum);
						}
						else
						{
							--i;
						}
					}
					curserver = NumList[0];
				}
				GetCommunicationUrl(curserver);
		}
		/// <summary>
		/// 获取CommunicationUrl
		/// </summary>
		/// <param name="curServer"></param>
		private void GetCommunicationUrl(int curServer)
		{
			// The index refers to a child of whichever server list Initialize chose last; missing
			// IPAddress or Port leaves the previous values in place.
			XmlElement xeServ=(XmlElement)xnAllServer.ChildNodes[curServer];
			if(xeServ.SelectSingleNode("IPAddress")!=null)
			{
				myIpAddress =xeServ.SelectSingleNode("IPAddress").InnerText.Trim();
			}
			if(xeServ.SelectSingleNode("Port")!=null)
			{
				myPort = Tools.StrToInt(xeServ.SelectSingleNode("Port").InnerText.Trim());
			}
				
			if(first == true)
			{
				Fir_myIpAddress=myIpAddress;
				Fir_myPort=myPort.ToString();
				first=false;
			}
				myCommunicationUrl = strHttp + myIpAddress + ":" + myPort + "/" +strCommunicationUrl;
				tradeLibrary = new HttpTrade.Gnnt.MEBS.Lib.TradeLibrary();
				tradeLibrary.CommunicationUrl = myCommunicationUrl;     	
				tradeLibrary.Initialize();
		}
		#endregion
		#region 插件登录
		public bool Logon(ref string info)
		{	
			bool Result=false;
			if(myHost==null)
			{
				info = SysResourceManager.GetString("PluginStr_NoFoundPluginOwners");

				return Result;
			}
			if(tradeLibrary==null)
			{
				info = SysResourceManager.GetString("PluginStr_NoInitialize");
				return Result;
			}
			// Credentials come from the host's logon info, not from the caller.
			LogonRequestVO logonRequestVO=new LogonRequestVO();
			logonRequestVO.UserID=myHost.SysLogonInfo.TraderID;
			logonRequestVO.Password=myHost.SysLogonInfo.Password;
			logonRequestVO.RegisterWord=myHost.SysLogonInfo.RegisterWord;
			
			//将系统使用的显示方式传递
			if(myDisplayType==DisplayTypes.BorderLess)
			{
				logonRequestVO.LogonType="web";
			}
			else
			{
				logonRequestVO.LogonType="pc";
			}
			try
			{
				LogonResponseVO logonResponseVO=tradeLibrary.Logon(logonRequestVO);
				
				if(logonResponseVO!=null)
				{
					// RetCode 0 means success: the last logon time, IP and password-change flag
					// are copied back to the host, and TraderID is replaced only when the server
					// returns a non-empty user ID.
					if(logonResponseVO.RetCode==0)
					{
						Result=true;
						// Marks the session so Dispose will log off.
						isLogin = true;
						myHost.SysLogonInfo.LastTime=logonResponseVO.LastTime;
						myHost.SysLogonInfo.LastIP=logonResponseVO.LastIP;
						myHost.SysLogonInfo.ChgPWD=logonResponseVO.ChgPWD;
						if(logonResponseVO.UserID.Length>0)
						{
							myHost.SysLogonInfo.TraderID=logonResponseVO.UserID;
						}
						info = SysResourceManager.GetString("PluginStr_LoginSuccess");
					}
					else
					{
						info=logonResponseVO.RetMessage;
					}
				}
				else
				{
					info = SysResourceManager.GetString("PluginStr_NoResultBag");
				}
			}
			catch(Exception e)
			{
				// Failures never propagate; the exception text goes to info and the result stays
				// false.
				info=e.Message;
			}

			return Result;
		}
		/// <summary>
		/// 修改密码
		/// </summary>
		/// <param name="chgpwd"></param>
		/// <param name="newPWD"></param>
		/// <param name="oldPWD"></param>
		/// <param name="info"></param>
		/// <returns></returns>
		public bool chgPWD(ChgPWD chgpwd,string newPWD,string oldPWD,ref string info)
		{
			bool Result=false;
			if(myHost==null)
			{
				info = SysResourceManager.GetString("PluginStr_NoOwnersValidationFails");
				return Result;
			}
			if(tradeLibrary==null)
			{
				info = SysResourceManager.GetString("PluginStr_NoObjectValidationFails");
				return Result;
			}

			try
			{
				ChgPwdRequestVO chgPwdRequestVO = new ChgPwdRequestVO();
				chgPwdRequestVO.UserID = myHost.SysLogonInfo.TraderID;
				chgPwdRequestVO.OldPassword = oldPWD;
				chgPwdRequestVO.NewPassword = newPWD;
				// A non-zero RetCode appends the server's message to the localized failure text.
				ResponseVO responseVO=tradeLibrary.ChangePwd(chgPwdRequestVO);
				if(responseVO.RetCode==0)
				{
					Result=true;
					info = SysResourceManager.GetString("PluginStr_PwdSuccess");
				}
				else
				{
					info = SysResourceManager.GetString("PluginStr_PwdFails") + responseVO.RetMessage;
				}
			}
			catch(Exception e)
			{
				info=e.Message;
			}

			return Result;
		}
		
		/// <summary>
		/// 检查用户是否可以访问该插件
		/// </summary>
		/// <param name="info"></param>
		private bool CheckUser(ref string info)
		{
			bool Result=false;
			if(myHost==null)
			{
				info = SysResourceManager.GetString("PluginStr_NoOwnersValidationFails");

				return Result;
			}
			if(tradeLibrary==null)
			{
				info = SysResourceManager.GetString("PluginStr_NoObjectValidationFails");

				return Result;
			}
			try
			{
				CheckUserRequestVO checkUserRequestVO = new CheckUserRequestVO();
				checkUserRequestVO.UserID = myHost.SysLogonInfo.TraderID;
				if(myDisplayType == DisplayTypes.BorderLess)
				{
					checkUserRequestVO.LogonType = "web";
				}
				else
				{
					checkUserRequestVO.LogonType = "pc";
				}

				// Success also sets isLogin, so a session opened by a user check is logged off in
				// Dispose too.
				ResponseVO responseVO=tradeLibrary.CheckUser(checkUserRequestVO);
				if(responseVO!=null && responseVO.RetCode==0)
				{
					Result=true;
					isLogin = true;
					info = SysResourceManager.GetString("PluginStr_Authenticated");
				}
				else
				{
					info = SysResourceManager.GetString("PluginStr_AuthenticationFailed") + (responseVO != null ? responseVO.RetMessage : string.Empty);
				}
			}
			catch(Exception e)
			{
				info=e.Message;
			}

			return Result;
		}

		#endregion
		#region 插件注销
		private bool Logoff(ref string info)
		{
			bool Result=false;
			if(myHost==null)
			{
				info = SysResourceManager.GetString("PluginStr_NoOwnerLogoutFails");
				return Result;
			}
			if(tradeLibrary==null)
			{
				info = SysResourceManager.GetString("PluginStr_NoObjetLogoutFails");
				return Result;
			}
			
			try
			{
				
				// Reached from Dispose only when isLogin was set; it logs off the host's current
				// trader ID.
				ResponseVO responseVO=tradeLibrary.Logoff(myHost.SysLogonInfo.TraderID);
				if(responseVO!=null && responseVO.RetCode==0)
				{
					Result=true;
					info = SysResourceManager.GetString("PluginStr_LogoutSuccess");
				}
				else
				{
					info = SysResourceManager.GetString("PluginStr_LogoutFails") + (responseVO != null ? responseVO.RetMessage : string.Empty);
				}
			}
			catch(Exception e)
			{
				info=e.Message;
			}

			return Result;
		}

		#endregion

		#region 获取插件窗口
		public System.Windows.Forms.Form GetForm(bool isLoad,ref string info)
		{	//防止浏览器出现登录以后显示登录前界面
				string url = "?userId="+SysShareInfo.userID;
				// The pre-login form is built once and reused until it is disposed.
				if(!isLoad)
				{
					if(myPreLoginForm == null||myPreLoginForm.IsDisposed)
					{
						// With a fixed server the pre-login URL is built without the user ID
						// query.
						if(!IsRandServer)
						{
							myPreLoginForm = new BrowseForm(new Uri(strHttp+myIpAddress+":"+myPort+PreLoginUrl));
						}
						else
						{
							// Index 0 is already loaded by Initialize; each later index is loaded
							// with GetCommunicationUrl before it is probed, which also replaces
							// tradeLibrary.
							for(int i=0;i<NumList.Count;i++)
							{	
								if(i>=1)
								{
									GetCommunicationUrl(NumList[i]);
								}
								if(IsConnection())
								{
									myPreLoginForm = new BrowseForm(new Uri(strHttp+myIpAddress+":"+myPort+PreLoginUrl+url));
									break;
								}
							}
							// When no server in the list answers, ConnServer moves to the next
							// network type and, on success, saves that type as CurServer in the
							// Systems section.
							if(myPreLoginForm==null)
							{
								if(ConnServer())
								{
									new Configuration().updateValue("Systems","CurServer",ServerType.ToString());
									myPreLoginForm = new BrowseForm(new Uri(strHttp+myIpAddress+":"+myPort+PreLoginUrl+url));
								}
								else
								{
									// Otherwise the first address ever resolved is used, while
									// myIpAddress and tradeLibrary stay on the last server tried.
									myPreLoginForm = new BrowseForm(new Uri(strHttp+Fir_myIpAddress+":"+Fir_myPort+PreLoginUrl+url)); 
								}
							}
						}
					}
					return myPreLoginForm;
				}
				else
				{
					// The logged-in form uses whichever server is current when it is first built.
					// BorderLess gets a plain Form carrying the URL in Tag, and other display
					// types get a BrowseForm.
					if(myLoginedForm == null||myLoginedForm.IsDisposed)
					{
						if(this.myDisplayType == DisplayTypes.BorderLess )
						{
							myLoginedForm = new System.Windows.Forms.Form();
							myLoginedForm.Tag=(strHttp+myIpAddress+":"+myPort+LoginedUrl+url);
						}
						else
						{
							myLoginedForm=new BrowseForm(new Uri(strHttp+myIpAddress+":"+myPort+LoginedUrl+url));
						}
					}
					return myLoginedForm; 
				}
		}
		#endregion
		/// <summary>
		/// Clears the random state and re-runs Initialize, which now reads the next network type
		/// from connServer, then probes the fixed server or each random candidate in turn.
		/// </summary>
		bool ConnServer()
		{
			bool isconnection  = false;
			isconn = true;
			IsRandServer = false;
			NumList.Clear();
			Initialize();
			if(!IsRandServer)
			{
				if(IsConnection())
				{
					isconnection = true;	
				}
			}
			else
			{
				for(int i=0;i<NumList.Count;i++)
				{	
					if(i>=1)
					{
						GetCommunicationUrl(NumList[i]);
					}
					if(IsConnection())
					{
						isconnection = true;
						break;
					}
				}
			}
			return isconnection;
		}

		bool IsConnection()
		{
			// Uses the first DNS address; a lookup failure happens outside the try and reaches the
			// caller.
			IPAddress ipAddress = Dns.GetHostAddresses(myIpAddress)[0];
			hostEP = new IPEndPoint(ipAddress, myPort);
			socket = new Socket(hostEP.AddressFamily,SocketType.Stream, ProtocolType.Tcp);
			// The connect runs on one thread while a second sleeps for timeout ms, and the loop
			// spins until the sleeper ends. A connect still running at that point is aborted and
			// counts as failure, so with timeout 300 a 500 ms connect fails.
			try
			{
				testConn = true;
				timer = new Thread(new ThreadStart(TimerOut));
				thread = new Thread(new ThreadStart(TestConnServer));
				thread.Start();
				timer.Start();
				do
				{
					
				}
				while(timer.ThreadState!=System.Threading.ThreadState.Stopped);//当计时线程未结束时进行循环
				//此端判断链接是否已经建立，使用了ThreadState属性作为判断标准
				if(thread.ThreadState != System.Threading.ThreadState.Stopped)     //连接线程在超时后仍未结束，视为连接失败
				{
					thread.Abort();	//强制中断连接线程
					testConn = false;
				}
			}
			catch(Exception er)
			{
				Logger.wirte(er);
				testConn = false;
			}
			return testConn;
		}

		public void TestConnServer()
		{
			try
			{
				// A refused or failed connect sets testConn false, and IsConnection returns that
				// value.
				socket.Connect(hostEP);
				socket.Close();
			}
			catch(Exception er)
			{
				Logger.wirte(er);
				testConn = false;
			}
		}

		public void TimerOut()
		{
			// The end of this thread marks the probe deadline that IsConnection waits on.
			System.Threading.Thread.Sleep(timeout);
		}
		#region AcceptInfo
		/// <summary>
		/// 接受消息
		/// </summary>
		/// <param name="pluginCommunicateInfo">插件间传输对象载体</param>
		/// <param name="Plugin">插件所有者</param>
		public void AcceptInfo(PluginCommunicateInfo pluginCommunicateInfo,IPlugin Plugin)
		{
		}
		#endregion

		#region 清理运行资源
		/// <summary>
		/// 清理运行资源
		/// </summary>
		public void Dispose()
		{
			// Closes any open forms, then logs off if a logon or user check succeeded, and writes
			// a logoff failure to the log.
			if(myPreLoginForm != null && !myPreLoginForm.IsDisposed)
			{
				myPreLoginForm.Close();
			}
			if(myLoginedForm != null && !myLoginedForm.IsDisposed)
			{
				myLoginedForm.Close();
			}
			if(isLogin)
			{
				string errMsg = string.Empty;
				if(!Logoff(ref errMsg))
				{
					Logger.wirte(MsgType.Error, myText + "注销用户时发生错误，错误信息：" + errMsg);
				}
			}
		}
		#endregion
		#endregion

		#region IPlugin 成员


		/// <summary>
		/// Always reports success without contacting the server.
		/// </summary>
		public bool AgencyLogon(ref string info)
		{
			return true;
		}

		/// <summary>
		/// The forms are closed in Dispose, not here.
		/// </summary>
		public void CloseForm()
		{
		}
		/// <summary>
		/// 处理插件配置 HashTable
		/// </summary>
		public Hashtable HashConfigSettings
		{
			// Stored for the host and not read by this class; SettingConfigName below is handled
			// the same way.
			get
			{
				return myHashConfigSettings;
			}
			set
			{
				myHashConfigSettings = value;
			}
		}

		/// <summary>
		/// Host callbacks passed to these setters are not kept.
		/// </summary>
		public void SetAgencyLogoutEvent(EventAgencyLogOut _AgencyLogoutEvent)
		{
		}

		public void SetLockTree(EventLockTree _LogoutEvent)
		{
		}

		public void SetLogoutEvent(EventLogOut _LogoutEvent)
		{
		}

		public void SetMessageEvent(EventHandler _messageEvent)
		{
		}

		public void SetPlayMessage(EventPlayMessage _PlayMessage)
		{
		}

		public void SetProgressEvent(EventInitData _initDataMainForm)
		{
		}

		public void SetReLoad(EventReLoad _ReLoad)
		{
		}

		public void SetUnLock(bool _UnLock)
		{
		}

		/// <summary>
		/// 设置参数
		/// </summary>		
		public string SettingConfigName
		{
			get
			{
				return mySettingConfigName;
			}
			set
			{
				mySettingConfigName = value;
			}
		}
		#endregion
	}
}

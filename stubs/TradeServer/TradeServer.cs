// Stand-in for the exchange's trade server, which can't be had: not the real server.
// Listens on 127.0.0.1 at each given port. POST of an XML <Request name="logon|checkuser|chgpwd|logoff">
// answers an XML <Response> with RetCode and RetMessage; GET answers a small HTML page.
// Traders (ID and password) come from traders.txt beside it; changed passwords are kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace TradeServer
{
	public class Server
	{
		private Dictionary<string, string> passwords = new Dictionary<string, string>();
		private Dictionary<string, string[]> lastLogons = new Dictionary<string, string[]>();
		private HashSet<string> changedPasswords = new HashSet<string>();
		private HashSet<string> loggedOn = new HashSet<string>();
		private HttpListener listener = new HttpListener();

		public Server(params int[] ports)
		{
			foreach(string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "traders.txt")))
			{
				string[] trader = line.Split(' ');
				passwords[trader[0]] = trader[1];
			}
			foreach(int port in ports)
			{
				listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			}
			listener.Start();
			Thread thread = new Thread(Serve);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		private void Serve()
		{
			while(listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch(Exception)
				{
					return;
				}
				HttpListenerRequest request = context.Request;
				Console.WriteLine(DateTime.Now + " " + request.RemoteEndPoint + " " + request.HttpMethod + " " + request.Url);
				string answer;
				if(request.HttpMethod == "POST")
				{
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.Load(request.InputStream);
					answer = Answer(xmlDocument.DocumentElement, request.RemoteEndPoint.Address.ToString());
					context.Response.ContentType = "text/xml; charset=utf-8";
				}
				else
				{
					string userId = request.QueryString["userId"];
					answer = "<html><body><h1>" + request.Url.AbsolutePath + "</h1><p>userId: " + userId + "</p><p>" + (loggedOn.Contains(userId) ? "已登录" : "未登录") + "</p></body></html>";
					context.Response.ContentType = "text/html; charset=utf-8";
				}
				byte[] bytes = Encoding.UTF8.GetBytes(answer);
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		private string Answer(XmlElement request, string clientIP)
		{
			string name = request.GetAttribute("name");
			string userId = request["UserID"].InnerText;
			string retMessage = string.Empty;
			string fields = string.Empty;
			if(name == "logon" || name == "chgpwd")
			{
				string password = request[name == "logon" ? "Password" : "OldPassword"].InnerText;
				if(!passwords.ContainsKey(userId) || passwords[userId] != password)
				{
					retMessage = "交易员代码或密码错误";
				}
				else if(name == "chgpwd")
				{
					passwords[userId] = request["NewPassword"].InnerText;
					changedPasswords.Add(userId);
				}
				else
				{
					string[] lastLogon = lastLogons.ContainsKey(userId) ? lastLogons[userId] : new string[] { string.Empty, string.Empty };
					fields = "<UserID>" + userId + "</UserID><LastTime>" + lastLogon[0] + "</LastTime><LastIP>" + lastLogon[1] + "</LastIP><ChgPWD>" + !changedPasswords.Contains(userId) + "</ChgPWD>";
					lastLogons[userId] = new string[] { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), clientIP };
					loggedOn.Add(userId);
				}
			}
			else if(!loggedOn.Contains(userId))
			{
				retMessage = "交易员未登录";
			}
			else if(name == "logoff")
			{
				loggedOn.Remove(userId);
			}
			XmlDocument xmlDocument = new XmlDocument();
			XmlElement response = (XmlElement)xmlDocument.AppendChild(xmlDocument.CreateElement("Response"));
			response.InnerXml = "<RetCode>" + (retMessage.Length == 0 ? 0 : -1) + "</RetCode>" + fields;
			response.AppendChild(xmlDocument.CreateElement("RetMessage")).InnerText = retMessage;
			return xmlDocument.OuterXml;
		}

		public static void Main(string[] args)
		{
			new Server(Array.ConvertAll(args, int.Parse));
			Console.WriteLine("TradeServer (stand-in) listening on 127.0.0.1 ports " + string.Join(", ", args));
			Thread.Sleep(Timeout.Infinite);
		}
	}
}

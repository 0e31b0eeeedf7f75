/*
 * Wraps each trade-server call as one XML POST. The public methods name the request and list field
 * names and values in pairs. Request turns these into a <Request name=...> element with one child
 * per pair, posts it as UTF-8 to communicationUri and maps the reply onto a new response object.
 * Reply elements are matched by name to the response type's public fields. Initialize must run
 * after CommunicationUrl is set and before any call, because Request uses the parsed Uri.
 */
using System;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;
using TradeInterface.Gnnt.DataVO;

namespace HttpTrade.Gnnt.MEBS.Lib
{
	/// <summary>
	/// 交易服务器的HTTP客户端：每次调用向CommunicationUrl POST一个XML请求，读回XML应答。
	/// </summary>
	public class TradeLibrary
	{
		public string CommunicationUrl;
		private Uri communicationUri;

		public void Initialize()
		{
			// A malformed URL throws UriFormatException here, and a null one throws
			// ArgumentNullException, so a bad address fails at initialization rather than on the
			// first request.
			communicationUri = new Uri(CommunicationUrl);
		}

		public LogonResponseVO Logon(LogonRequestVO req)
		{
			return Request<LogonResponseVO>("logon", "UserID", req.UserID, "Password", req.Password, "RegisterWord", req.RegisterWord, "LogonType", req.LogonType);
		}

		public ResponseVO ChangePwd(ChgPwdRequestVO req)
		{
			return Request<ResponseVO>("chgpwd", "UserID", req.UserID, "OldPassword", req.OldPassword, "NewPassword", req.NewPassword);
		}

		public ResponseVO CheckUser(CheckUserRequestVO req)
		{
			return Request<ResponseVO>("checkuser", "UserID", req.UserID, "LogonType", req.LogonType);
		}

		public ResponseVO Logoff(string userId)
		{
			return Request<ResponseVO>("logoff", "UserID", userId);
		}

		/// <summary>
		/// 发送请求：nameValues为字段名与值交替排列
		/// </summary>
		private T Request<T>(string name, params string[] nameValues) where T : ResponseVO, new()
		{
			XmlDocument xmlDocument = new XmlDocument();
			XmlElement root = (XmlElement)xmlDocument.AppendChild(xmlDocument.CreateElement("Request"));
			root.SetAttribute("name", name);
			// The arguments are read as name/value pairs; an odd count makes nameValues[i + 1] run
			// past the end and throw IndexOutOfRangeException.
			for(int i = 0; i < nameValues.Length; i += 2)
			{
				root.AppendChild(xmlDocument.CreateElement(nameValues[i])).InnerText = nameValues[i + 1];
			}
			WebClient webClient = new WebClient();
			webClient.Encoding = Encoding.UTF8;
			webClient.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
			// The same XmlDocument is reused, so LoadXml replaces the request with the reply. A
			// non-XML reply throws XmlException, and an HTTP failure surfaces as a WebException
			// from UploadString.
			xmlDocument.LoadXml(webClient.UploadString(communicationUri, xmlDocument.OuterXml));
			T response = new T();
			foreach(FieldInfo field in typeof(T).GetFields())
			{
				// Only direct children of the reply's root element are looked up. A field with no
				// matching element keeps its default value.
				XmlNode node = xmlDocument.DocumentElement[field.Name];
				if(node != null)
				{
					// Convert.ChangeType parses the text into the field's type. For bool it
					// accepts "True" or "False" but not "1", and text that doesn't parse throws.
					field.SetValue(response, Convert.ChangeType(node.InnerText, field.FieldType));
				}
			}
			return response;
		}
	}
}

/*
 * Defines the request and response messages of the trade server. TradeLibrary fills responses by
 * matching public field names to reply element names, so renaming a field changes which element it
 * reads.
 */
namespace TradeInterface.Gnnt.DataVO
{
	public class ResponseVO
	{
		/// <summary>
		/// The tests treat 0 as success and any other value as failure.
		/// </summary>
		public long RetCode;
		public string RetMessage;
	}

	public class LogonResponseVO : ResponseVO
	{
		public string UserID;
		public string LastTime;
		public string LastIP;
		/// <summary>
		/// 必须修改密码
		/// </summary>
		public bool ChgPWD;
	}

	public class LogonRequestVO
	{
		public string UserID;
		public string Password;
		public string RegisterWord;
		public string LogonType;
	}

	public class ChgPwdRequestVO
	{
		public string UserID;
		public string OldPassword;
		public string NewPassword;
	}

	public class CheckUserRequestVO
	{
		public string UserID;
		public string LogonType;
	}
}

/*
 * Appends one line per message to Log.txt in the program directory, stamped with the local time
 * and message type. The exception overload logs e.ToString() as an Error.
 */
using System;
using System.IO;

namespace TPME.Log
{
	public enum MsgType
	{
		Error
	}

	/// <summary>
	/// 日志：写入程序目录下的Log.txt。
	/// </summary>
	public class Logger
	{
		public static void wirte(Exception e)
		{
			wirte(MsgType.Error, e.ToString());
		}

		public static void wirte(MsgType msgType, string message)
		{
			File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log.txt"), DateTime.Now + " " + msgType + " " + message + Environment.NewLine);
		}
	}
}

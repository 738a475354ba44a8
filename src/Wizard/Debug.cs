/*
 * Sends the wizard's info and error messages to one log4net logger; the assembly attribute has
 * log4net configure itself from XML configuration.
 */
using System;
using log4net;

[assembly: log4net.Config.XmlConfigurator]

namespace EPiServer.Install.Wizard
{
	public static class Debug
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(Debug));

		public static void LogInfoFormat(string format, params object[] args)
		{
			log.InfoFormat(format, args);
		}

		public static void LogError(string message, Exception ex)
		{
			log.Error(message, ex);
		}
	}
}

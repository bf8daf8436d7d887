using System;
using System.Runtime.InteropServices;

namespace almeRix.Util
{
	/// <summary>
	/// Dial-up (remote access) connection state.
	/// </summary>
	internal class RAS
	{
		private const int INTERNET_CONNECTION_MODEM = 0x01;

		[DllImport("wininet.dll")]
		private extern static bool InternetGetConnectedState(out int description, int reservedValue);

		/// <summary>
		/// True while the machine is online through a modem connection.
		/// </summary>
		internal static bool IsRasConnected()
		{
			int description;
			return InternetGetConnectedState(out description, 0) && (description & INTERNET_CONNECTION_MODEM) != 0;
		}
	}
}

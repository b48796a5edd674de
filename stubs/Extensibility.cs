// A plain stand-in for Word, the host that loads VerseeZ: the add-in interface that Word calls.
// It holds only the members that the add-in and the example call.
using System;

namespace Extensibility
{
	/// <summary>
	///		How the host loaded the add-in.
	/// </summary>
	public enum ext_ConnectMode
	{
		ext_cm_AfterStartup = 0,
		ext_cm_Startup = 1
	}

	/// <summary>
	///		Why the host unloads the add-in.
	/// </summary>
	public enum ext_DisconnectMode
	{
		ext_dm_HostShutdown = 0
	}

	/// <summary>
	///		The calls the host makes on an add-in while loading and unloading it.
	/// </summary>
	public interface IDTExtensibility2
	{
		void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom);
		void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom);
		void OnAddInsUpdate(ref Array custom);
		void OnStartupComplete(ref Array custom);
		void OnBeginShutdown(ref Array custom);
	}
}

using System.Runtime.ExceptionServices;

namespace RallaRex.Repository
{
	/// <summary>
	/// Struct for receiving ALMA replies.
	/// </summary>
	internal struct ALMA_Struct_Reply
	{
		/// <summary>
		/// Wraps one frame so replies stay a distinct type from outgoing commands.
		/// </summary>
		public ALMA_Struct reply;
	}

}

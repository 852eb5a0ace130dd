namespace FollowerCore
{
	/// <summary>
	/// Definitions shared by the program and the skin. The audio service and this program meet
	/// only through integer values under AppSyncKey (in HKEY_LOCAL_MACHINE): ModeStatus, SspStatus,
	/// IbnrStatus and MicStatus hold the values of the enums below.
	/// </summary>
	public static class GlobalDefinitions
	{
		public const string AppSyncKey = @"SOFTWARE\Follower\AppSync";

		public enum AppTypes
		{
			Player,
			VoIP
		}

		/// <summary>
		/// Exclusive is a flag bit added to a plain mode; Magic holds that bit but is a value of
		/// its own.
		/// </summary>
		public enum OutputModeValues
		{
			Movie = 1,
			Music = 2,
			Voice = 3,
			Exclusive = 0x40000000,
			Magic = 0x40000080
		}

		/// <summary>
		/// The SSP panel and the menu name the same three states differently.
		/// </summary>
		public enum SspValues
		{
			Master = 1,
			Multiple = 2,
			None = 3,
			OnlyMyVoice = Master,
			MultipleVoices = Multiple,
			Bypass = None,
			Exclusive = 0x40000000,
			Magic = 0x40000080
		}

		/// <summary>
		/// Bits of IbnrStatus: Active is the lasting choice, the two Temporary bits apply to the
		/// current call. On and Off are the panel's names for Active and Inactive.
		/// </summary>
		public enum IbnrValues
		{
			Inactive = 0,
			Active = 0x100,
			TemporaryActive = 0x200,
			TemporaryBackToNormal = 0x400,
			On = Active,
			Off = Inactive,
			Exclusive = 0x40000000,
			Magic = 0x40000080
		}

		public enum MicValues
		{
			Out = 0,
			In = 1,
			Plugged = In
		}
	}
}

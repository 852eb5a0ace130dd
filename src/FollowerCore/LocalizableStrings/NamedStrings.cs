namespace FollowerCore.LocalizableStrings
{
	/// <summary>
	/// Labels shown by the menu and the buttons. The menu dispatches on them, so each is distinct.
	/// </summary>
	public static class NamedStrings
	{
		public static string Movie => "Movie";

		public static string Music => "Music";

		public static string Voice => "Voice";

		public static string OnlyMyVoice => "Only my voice";

		public static string MultipleVoices => "Multiple voices";

		public static string Bypass => "Bypass";

		public static string ThisCallIbnrEnable => "Enable IBNR for this call";

		public static string ThisCallIbnrDisable => "Disable IBNR for this call";

		public static string AlwaysEnableIbnr => "Always enable IBNR";

		public static string AlwaysDisableIbnr => "Always disable IBNR";

		public static string ExternalMicSsp => "SSP is not available with an external microphone";
	}
}

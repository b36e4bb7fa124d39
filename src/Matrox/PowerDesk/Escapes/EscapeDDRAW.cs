namespace Matrox.PowerDesk.Escapes
{
    internal class EscapeDDRAW
    {
        private string mpsDisplay;

		public EscapeDDRAW(string psAttachedDisplayName)
		{
			mpsDisplay = psAttachedDisplayName;
		}

		/// <summary>
		/// Sends the window tracking block to the driver of the display, as Escape does.
		/// </summary>
		public unsafe void Call(IN_WINDOWTRACK* poIn, OUT_WINDOWTRACK* poOut)
		{
			Escape.Call(mpsDisplay, &poIn->BasicEscapeIn, poOut);
		}
		
		/// <summary>
		/// Returns the display name held by this escape object.
		/// </summary>
		public string DisplayName
		{
			get
			{
				return mpsDisplay;
			}
		}
	}
}

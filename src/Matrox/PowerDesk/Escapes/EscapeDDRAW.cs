namespace Matrox.PowerDesk.Escapes
{
    internal class EscapeDDRAW
    {
        private string mpsDisplay;
		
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

namespace Matrox.PowerDesk.Escapes
{
    /// <summary>
    /// Holds the escape and the input and output blocks used for deleting hints.
    /// </summary>
    public class DeleteAppHints
    {
        private Escape mpoEscape;
        private unsafe DeleteAppHintsIn* mpoIn;
        private unsafe DeleteAppHintsOut* mpoOut;

        /// <summary>
        /// Deletes the hints at once, bringing them back to the driver's defaults.
        /// </summary>
        public unsafe DeleteAppHints(string psAttachedDisplayName)
        {
            this.mpoEscape = new Escape(psAttachedDisplayName);
            Escape.Allocate(262178, out this.mpoIn, out this.mpoOut);
            this.mpoEscape.Call((BasicEscapeIn*)this.mpoIn, (BasicEscapeOut*)this.mpoOut);
        }
    }
}

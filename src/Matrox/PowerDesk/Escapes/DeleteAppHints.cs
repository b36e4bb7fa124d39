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
    }
}

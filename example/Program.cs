using System;
using Matrox.PowerDesk.Escapes;

// Prints the adjustable adapter attribute IDs of the display named on the command line, or of
// the primary display.
string sDisplay = args.Length > 0 ? args[0] : null;
FindAdjustableAdapterAttributes oAttributes = new FindAdjustableAdapterAttributes(sDisplay);
Console.WriteLine("Adjustable adapter attributes of " + (sDisplay ?? "the primary display") + ":");
foreach (int lAttributeID in oAttributes.AdjustableAttributes)
	Console.WriteLine("  " + lAttributeID);

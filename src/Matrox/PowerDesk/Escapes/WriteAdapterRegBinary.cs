/*
 * Stores the attached display name passed to the constructor and creates an Escape from it.
 */
using System;
namespace Matrox.PowerDesk.Escapes
{
	public class WriteAdapterRegBinary
	{
		public virtual void __dtor()
		{
			// Keeps the garbage collector from calling this object's finalizer.
			GC.SuppressFinalize(this);
		}
		private Escape mpoEscape;
		private string mpsAttachedDisplayName;

		public WriteAdapterRegBinary(string psAttachedDisplayName)
		{
			mpsAttachedDisplayName = psAttachedDisplayName;
			mpoEscape = new Escape(psAttachedDisplayName);
		}
	}
}

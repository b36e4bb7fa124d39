/*
 * Collects display settings and sends them in one escape, following the same pattern as the
 * adapter class. Each setter converts its bool to 1 or 0, stores it in the input block and records
 * the attribute ID once in alAttributesList, advancing m_iSetAttributesIndex and lNumAttributes
 * together. Test and Apply issue the call and succeed when the driver's applied count equals the
 * number of distinct attributes set. CompletionTasks reads tasks from the latest reply.
 */
using System;
using System.Collections;

namespace Matrox.PowerDesk.Escapes
{
	public partial class SetDisplayAttributes {

		private Escape mpoEscape;
		unsafe private SetDisplayAttributesIn *mpoIn;
		unsafe private SetDisplayAttributesOut *mpoOut;
		/// <summary>
		/// This is the next free list slot and the count of distinct IDs set. Six display IDs
		/// exist, one per setter, so it stays at most 6.
		/// </summary>
		private int m_iSetAttributesIndex;
		private const int SET_DISPLAY_ATTRIBUTES_MAX_ATTRIBUTES = 32;
		private const int SET_DISPLAY_ATTRIBUTES_MAX_OUTPUTS = 8;

		public SetDisplayAttributes(string psAttachedDisplayName) {
			unsafe {
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262151, out mpoIn, out mpoOut);
			}
		}

		/// <summary>
		/// Sends the attributes set so far, with the test flag set or cleared. Success means the
		/// driver applied every attribute of the list.
		/// </summary>
		private bool CallDriver(bool bTest) {
			unsafe {
				// 1 asks for a test pass and 0 for applying; the rest of the input block is sent
				// unchanged.
				mpoIn->fTest = bTest?1:0;
				mpoEscape.Call((BasicEscapeIn *)mpoIn, (BasicEscapeOut *)mpoOut);
				// For example, setting LargeCursors and Portrait gives 2, and a reply with
				// lAppliedAttributes of 2 returns true.
				return (m_iSetAttributesIndex == mpoOut->lAppliedAttributes);
			}
		}

		/// <summary>
		/// The list is never cleared, so each later Apply or Test resends every attribute set so
		/// far.
		/// </summary>
		public bool Apply() {
			return CallDriver(false);
		}

		public bool Test() {
			return CallDriver(true);
		}

		/// <summary>
		/// Write-only; true becomes 1 and false becomes 0 in the input block, as in every setter of
		/// this class.
		/// </summary>
		public bool LargeCursors
		{
			set	{ 
				unsafe { 
					// An ID enters the list, and lNumAttributes counts it, only once.
					mpoIn->LargeCursors = value?1:0; 
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.DISPLAYATTRIBUTEID_LARGECURSORS)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.DISPLAYATTRIBUTEID_LARGECURSORS;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			}
		}
		public bool ColorCursors
		{
			set	{ 
				unsafe { 
					mpoIn->ColorCursors = value?1:0; 
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.DISPLAYATTRIBUTEID_COLORCURSORS)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.DISPLAYATTRIBUTEID_COLORCURSORS;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			}
		}
		public bool AlphaCursors
		{
			set	{ 
				unsafe { 
					mpoIn->AlphaCursors = value?1:0; 
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.DISPLAYATTRIBUTEID_ALPHACURSORS)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.DISPLAYATTRIBUTEID_ALPHACURSORS;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			}
		}
		public bool DeviceBitmapCaching
		{
			set	{ 
				unsafe { 
					mpoIn->DeviceBitmapCaching = value?1:0; 
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.DISPLAYATTRIBUTEID_DEVICEBITMAPCACHING)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.DISPLAYATTRIBUTEID_DEVICEBITMAPCACHING;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			}
		}
		public bool AlternateFillPolygons
		{
			set	{ 
				unsafe { 
					mpoIn->AlternateFillPolygons = value?1:0; 
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.DISPLAYATTRIBUTEID_ALTERNATEFILLPOLYGONS)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.DISPLAYATTRIBUTEID_ALTERNATEFILLPOLYGONS;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			}
		}

		public bool Portrait
		{
			set	{ 
				unsafe { 
					mpoIn->Portrait = value?1:0; 
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.DISPLAYATTRIBUTEID_PORTRAIT)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.DISPLAYATTRIBUTEID_PORTRAIT;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			}
		}
		/// <summary>
		/// Meaningful after Test or Apply. It scans the 8 task slots of the reply, skips those
		/// whose task ID is 0, and builds new objects on every read.
		/// </summary>
		public Array CompletionTasks {
			get {
				unsafe {
					ArrayList oCompletionTasksList = new ArrayList();
					for (int i = 0; i < SET_DISPLAY_ATTRIBUTES_MAX_OUTPUTS; ++i)
					{
						if (mpoOut->lTaskID[i] != 0)
						{
							gcDrvCompletionTask oCompletionTask = new gcDrvCompletionTask();
							oCompletionTask.lTaskID = mpoOut->lTaskID[i];
							oCompletionTask.poTaskInfo.ulOutputIndex = mpoOut->ulOutputIndex[i];
							oCompletionTask.poTaskInfo.poChange.ulOutputIndex = mpoOut->poChange[i].ulOutputIndex;
							oCompletionTask.poTaskInfo.poChange.poMode.iDisplayWidth = mpoOut->poChange[i].poMode.iDisplayWidth;
							oCompletionTask.poTaskInfo.poChange.poMode.iDisplayHeight = mpoOut->poChange[i].poMode.iDisplayHeight;
							oCompletionTask.poTaskInfo.poChange.poMode.iPixelDepth = mpoOut->poChange[i].poMode.iPixelDepth;
							oCompletionTask.poTaskInfo.poChange.poMode.iRefreshRate = mpoOut->poChange[i].poMode.iRefreshRate;
							oCompletionTasksList.Add(oCompletionTask);
						}
					}
					// Typed as gcDrvCompletionTask[], and empty when no slot holds a task.
					return oCompletionTasksList.ToArray(typeof(gcDrvCompletionTask));
				}
			}
		}
		/// <summary>
		/// Looks through all 32 slots, not only the filled ones, and returns on the first equal
		/// entry.
		/// </summary>
		private bool IsAttributeAlreadySpecified(int lAttributeID) 
		{
			int i;
			bool fAlreadySpecified = false;
			unsafe
			{
				for(i=0;i<SET_DISPLAY_ATTRIBUTES_MAX_ATTRIBUTES;++i)
				{
					fAlreadySpecified = (mpoIn->alAttributesList[i] == lAttributeID);
					if (fAlreadySpecified)
						break;
				}	
				return fAlreadySpecified;
			}
		}

	}
} 

/*
 * Collects adapter settings and sends them to the driver in one escape. Each property setter
 * writes its value into the input block. The first time an attribute ID appears, the setter also
 * appends that ID to alAttributesList at m_iSetAttributesIndex and bumps both that index and
 * lNumAttributes. Nothing reaches the driver until Test or Apply, which report success only when
 * the driver's applied count equals the number of distinct attributes set. CompletionTasks then
 * reads follow-up tasks from the reply of the latest call.
 */
using System;
using System.Collections;

namespace Matrox.PowerDesk.Escapes
{
	public partial class SetAdapterAttributes {

		private Escape mpoEscape;
		unsafe private SetAdapterAttributesIn *mpoIn;
		unsafe private SetAdapterAttributesOut *mpoOut;
		/// <summary>
		/// This is the next free slot of alAttributesList and the count of distinct IDs added,
		/// incremented together with lNumAttributes. With 14 distinct adapter IDs, one per setter,
		/// it never exceeds 14.
		/// </summary>
		private int m_iSetAttributesIndex;
		/// <summary>
		/// Number of slots scanned by IsAttributeAlreadySpecified.
		/// </summary>
		private const int SET_ADAPTER_ATTRIBUTES_MAX_ATTRIBUTES = 32;
		/// <summary>
		/// Number of task slots scanned by CompletionTasks.
		/// </summary>
		private const int SET_ADAPTER_ATTRIBUTES_MAX_OUTPUTS = 8;

		public SetAdapterAttributes(string psAttachedDisplayName) {
			unsafe {
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262146, out mpoIn, out mpoOut);
			}
		}

		/// <summary>
		/// Sends the attributes set so far, with the test flag set or cleared. Success means the
		/// driver applied every attribute of the list.
		/// </summary>
		private bool CallDriver(bool bTest) {
			unsafe {
				// The flag is sent as an int: 1 for a test pass and 0 for applying.
				mpoIn->fTest = bTest?1:0;
				mpoEscape.Call((BasicEscapeIn *)mpoIn, (BasicEscapeOut *)mpoOut);
				// Compares against the number of distinct attributes set; for example, three set
				// and lAppliedAttributes of 2 gives false. The list is never cleared, so a second
				// call resends every attribute set so far.
				return (m_iSetAttributesIndex == mpoOut->lAppliedAttributes);
			}
		}

		/// <summary>
		/// Calling Test and then Apply sends the same accumulated list twice, the second time with
		/// the flag cleared.
		/// </summary>
		public bool Apply() {
			return CallDriver(false);
		}

		public bool Test() {
			return CallDriver(true);
		}
		/// <summary>
		/// Setters are write-only. Setting one twice overwrites the value but adds the ID once; for
		/// example, BusMastering = 1 and then 0 sends 0 with a single list entry.
		/// </summary>
		public int BusMastering { 
			set {
				unsafe {
					mpoIn->BusMastering = value;
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.ADAPTERATTRIBUTEID_BUSMASTERING)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.ADAPTERATTRIBUTEID_BUSMASTERING;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			} 
		}

		public int AGPSpeed {
			set {
				unsafe {
					mpoIn->AGPSpeed = value;
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.ADAPTERATTRIBUTEID_AGP_SPEED)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.ADAPTERATTRIBUTEID_AGP_SPEED;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			}
		}
		
		/// <summary>
		/// Copies value.iNumLayouts layouts, each with a width, a height and exactly four output
		/// sequence entries. Layout slots past that count keep whatever the input block held.
		/// </summary>
		public DisplaySetup SelectedDisplaySetup
		{
			set
			{
				unsafe {
					int iIndex;
					int jIndex;
    				mpoIn->iNumLayouts = value.iNumLayouts;
					mpoIn->fOutputsReservedForFeatures = value.fOutputsReservedForFeatures;
					for (iIndex = 0; iIndex < value.iNumLayouts; ++iIndex) {
						mpoIn->oLayouts[iIndex].iWidth = value.oLayouts[iIndex].iWidth;
						mpoIn->oLayouts[iIndex].iHeight = value.oLayouts[iIndex].iHeight;
						for (jIndex = 0; jIndex < 4; ++jIndex)
						{
							mpoIn->oLayouts[iIndex].aiOutputSequence[jIndex] = value.oLayouts[iIndex].aiOutputSequence[jIndex];
						}
					}
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.ADAPTERATTRIBUTEID_DISPLAYSETUP)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.ADAPTERATTRIBUTEID_DISPLAYSETUP;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			}
		}
		/// <summary>
		/// The bool goes into fRegister without the 1/0 conversion that the display setters use.
		/// </summary>
		public bool Register
		{
			set	{ 
				unsafe { 
					mpoIn->fRegister = value; 
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.ADAPTERATTRIBUTEID_REGISTRATION)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.ADAPTERATTRIBUTEID_REGISTRATION;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			}
		}
		public int DX10BitsFrameBuffer {
			set {
				unsafe {
					mpoIn->DX10BitsFrameBuffer = value;
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.ADAPTERATTRIBUTEID_DX10BITSFRAMEBUFFER)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.ADAPTERATTRIBUTEID_DX10BITSFRAMEBUFFER;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			}
		}
		/// <summary>
		/// Takes the DXFULLSCREENANTIALIASING_ values 80 to 84 and stores them unchanged.
		/// </summary>
		public int DXFullScreenAntiAliasing {
			set {
				unsafe {
					mpoIn->DXFullScreenAntiAliasing = value;
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.ADAPTERATTRIBUTEID_DXFULLSCREENANTIALIASING)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.ADAPTERATTRIBUTEID_DXFULLSCREENANTIALIASING;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			}
		}
		/// <summary>
		/// Takes the DXTEXTUREFILTERING_ values, several of which are negative as ints.
		/// </summary>
		public int DXTextureFiltering {
			set {
				unsafe {
					mpoIn->DXTextureFiltering = value;
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.ADAPTERATTRIBUTEID_DXTEXTUREFILTERING)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.ADAPTERATTRIBUTEID_DXTEXTUREFILTERING;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			}
		}
		public int DXFlipOnVBlank {
			set {
				unsafe {
					mpoIn->DXFlipOnVBlank = value;
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.ADAPTERATTRIBUTEID_DXFLIPONVBLANK)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.ADAPTERATTRIBUTEID_DXFLIPONVBLANK;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			}
		}
		public int DXPolygonOffsetMethod {
			set {
				unsafe {
					mpoIn->DXPolygonOffsetMethod = value;
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.ADAPTERATTRIBUTEID_DXPOLYGONOFFSETMETHOD)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.ADAPTERATTRIBUTEID_DXPOLYGONOFFSETMETHOD;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			}
		}
		public int Desktop10bits {
			set {
				unsafe {
					mpoIn->Desktop10bits = value;
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.ADAPTERATTRIBUTEID_DESKTOP10BITS)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.ADAPTERATTRIBUTEID_DESKTOP10BITS;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			}
		}
		public int DesktopLineAntiAliasing {
			set {
				unsafe {
					mpoIn->DesktopLineAntiAliasing = value;
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.ADAPTERATTRIBUTEID_DESKTOPLINEANTIALIASING)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.ADAPTERATTRIBUTEID_DESKTOPLINEANTIALIASING;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			}
		}
		public int DesktopTextAntiAliasingGamma {
			set {
				unsafe {
					mpoIn->DesktopTextAntiAliasingGamma = value;
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.ADAPTERATTRIBUTEID_DESKTOPTEXTANTIALIASINGGAMMA)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.ADAPTERATTRIBUTEID_DESKTOPTEXTANTIALIASINGGAMMA;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			}
		}
		public int MotionComp {
			set {
				unsafe {
					mpoIn->MotionComp = value;
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.ADAPTERATTRIBUTEID_MOTIONCOMP)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.ADAPTERATTRIBUTEID_MOTIONCOMP;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			}
		}
		public int OverlaySupport {
			set {
				unsafe {
					mpoIn->OverlaySupport = value;
					if (!IsAttributeAlreadySpecified(DeviceAttributeID.ADAPTERATTRIBUTEID_OVERLAYSUPPORT)) {
						mpoIn->alAttributesList[m_iSetAttributesIndex] = DeviceAttributeID.ADAPTERATTRIBUTEID_OVERLAYSUPPORT;
						++m_iSetAttributesIndex;
						++mpoIn->lNumAttributes;
					}
				}
			}
		}
		/// <summary>
		/// Read this after Test or Apply. It walks all 8 task slots of the reply and keeps those
		/// with a nonzero ID, so IDs 5, 0, 7 followed by zeros give two tasks in slot order.
		/// </summary>
		public Array CompletionTasks {
			get {
				unsafe {
					ArrayList oCompletionTasksList = new ArrayList();
					for (int i = 0; i < SET_ADAPTER_ATTRIBUTES_MAX_OUTPUTS; ++i)
					{
						if (mpoOut->lTaskID[i] != 0)
						{
							gcDrvCompletionTask oCompletionTask = new gcDrvCompletionTask();
							oCompletionTask.lTaskID = mpoOut->lTaskID[i];
							// The task's own output index and the one inside its change record are
							// copied from separate fields.
							oCompletionTask.poTaskInfo.ulOutputIndex = mpoOut->ulOutputIndex[i];
							oCompletionTask.poTaskInfo.poChange.ulOutputIndex = mpoOut->poChange[i].ulOutputIndex;
							oCompletionTask.poTaskInfo.poChange.poMode.iDisplayWidth = mpoOut->poChange[i].poMode.iDisplayWidth;
							oCompletionTask.poTaskInfo.poChange.poMode.iDisplayHeight = mpoOut->poChange[i].poMode.iDisplayHeight;
							oCompletionTask.poTaskInfo.poChange.poMode.iPixelDepth = mpoOut->poChange[i].poMode.iPixelDepth;
							oCompletionTask.poTaskInfo.poChange.poMode.iRefreshRate = mpoOut->poChange[i].poMode.iRefreshRate;
							oCompletionTasksList.Add(oCompletionTask);
						}
					}
					// ToArray with the element type returns a gcDrvCompletionTask[], exposed as
					// Array, which is empty when no slot has a task.
					return oCompletionTasksList.ToArray(typeof(gcDrvCompletionTask));
				}
			}
		}
		/// <summary>
		/// Scans all 32 slots rather than only the m_iSetAttributesIndex filled ones, and stops at
		/// the first match.
		/// </summary>
		private bool IsAttributeAlreadySpecified(int lAttributeID) 
		{
			int i;
			bool fAlreadySpecified = false;
			unsafe
			{
				for(i=0;i<SET_ADAPTER_ATTRIBUTES_MAX_ATTRIBUTES;++i)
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

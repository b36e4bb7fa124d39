/*
 * Wraps display-driver escape requests that query features and change their source and destination
 * attributes on one attached display. Each class opens an Escape on the display name, has
 * Escape.Allocate create typed input and output blocks for a request code, and fills in the
 * request fields. Query classes call the driver at once in their constructors, while setter
 * classes wait for Test or Apply. The clone, zoom and DVDMax setters write values at fixed byte
 * offsets of a shared SetFeatureSourcesAttributes or SetFeatureDestinationsAttributes input block
 * and OR a bit into its mask at offset 24. The driver's applied mask and completion tasks are then
 * read back from the output block.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Drawing;

namespace Matrox.PowerDesk.Escapes
{
	partial class SetFeatureSourcesAttributes
	{
		/// <summary>
		/// Input block owned by this instance; it is public so the zoom and DVDMax source wrappers
		/// can write attribute values and mask bits into it directly.
		/// </summary>
		public unsafe SetFeatureSourcesAttributesIn* mpoIn;
		/// <summary>
		/// Output block filled by the driver on each call; its first int is the applied-attribute
		/// mask compared in CallDriver, and completion task records are read from the bytes after
		/// it.
		/// </summary>
		public unsafe SetFeatureSourcesAttributesOut* mpoOut;
		Escape mpoEscape;
		/// <summary>
		/// Allocates both blocks once and stores the feature handle and source flags; nothing is
		/// sent to the driver until Test or Apply, so wrappers can set attributes on mpoIn in
		/// between.
		/// </summary>
		public SetFeatureSourcesAttributes(String psAttachedDisplayName, uint hFeature, int fSources)
		{
			unsafe
			{
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262171, out mpoIn, out mpoOut);
				mpoIn->hFeature = hFeature;
				mpoIn->fSources = fSources;
			}
		}
		/// <summary>
		/// Scans the output block in 40-byte slots whose offsets run from 0 through 40920, 1024
		/// slots in all. Each slot whose int at byte 4 is nonzero becomes a gcDrvCompletionTask;
		/// slots with a zero task ID are skipped, so the result can be empty. For example, the
		/// fourth slot starts at byte 120, its task ID is read from byte 124 and its mode width
		/// from byte 132.
		/// </summary>
		public Array CompletionTasks
		{
			get
			{
				ArrayList oTask = new ArrayList();
				unsafe
				{
					int iOffset= 0;
					do
					{
						if (*(int*)((byte*)mpoOut + iOffset + 4) != 0)
						{
							gcDrvCompletionTask oCT = new gcDrvCompletionTask();
							oCT.lTaskID = *(int*)((byte*)mpoOut + iOffset + 4);
							// The task info's output index is read from byte 40 of the slot, while
							// the change's output index and the four mode fields are read from
							// bytes 8 through 24.
							oCT.poTaskInfo.ulOutputIndex =  *(int*)((byte*)mpoOut + iOffset + 40);
							oCT.poTaskInfo.poChange.ulOutputIndex =  *(int*)((byte*)mpoOut + iOffset + 8);
							oCT.poTaskInfo.poChange.poMode.iDisplayWidth =  *(int*)((byte*)mpoOut + iOffset + 12);
							oCT.poTaskInfo.poChange.poMode.iDisplayHeight =  *(int*)((byte*)mpoOut + iOffset + 16);
							oCT.poTaskInfo.poChange.poMode.iPixelDepth =  *(int*)((byte*)mpoOut + iOffset + 20);
							oCT.poTaskInfo.poChange.poMode.iRefreshRate =  *(int*)((byte*)mpoOut + iOffset + 24);
							oTask.Add(oCT);
						}
						iOffset+= 40;
					}while(iOffset < 40960);
				}
				// Converts the list to a typed gcDrvCompletionTask array before returning it.
				return oTask.ToArray(typeof(gcDrvCompletionTask));
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Apply()
		{
			// Sends the pending attributes for real; CallDriver then clears the mask, so the next
			// Apply starts from an empty set.
			return CallDriver(false);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Test()
		{
			// Sends the same request with the test flag set; the mask is kept, so a successful
			// Test can be followed by Apply without setting the attributes again.
			return CallDriver(true);
		}
		/// <summary>
		/// Drops all pending changes by zeroing the mask at offset 24; the values stay in the block
		/// but are no longer flagged. Always returns true.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Reset()
		{
			// Reset Applied attributes
			*(int*)((byte*)mpoIn + 24) = 0;
			return true;
		}
		/// <summary>
		/// Shared by Apply and Test. It writes the test flag at offset 20 and calls the driver, and
		/// it succeeds only when the driver's applied mask equals the requested mask. Example:
		/// after two attributes are set the mask is 0x3, and if the driver returns 0x1 the result
		/// is false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool CallDriver([MarshalAs(UnmanagedType.U1)]bool bTest)
		{
			unsafe
			{
				*(int*)((byte*)mpoIn + 20) = bTest?1:0;
				mpoEscape.Call((BasicEscapeIn*)mpoIn, (BasicEscapeOut*)mpoOut);
				// The comparison has to run before the mask is cleared below; otherwise an Apply
				// would be compared against zero.
				bool bRes = (*(int*)((byte*)mpoIn + 24) == *(int*)mpoOut);
				if(!bTest)
				{// Reset Applied attributes
					*(int*)((byte*)mpoIn + 24) = 0;
				}
				return bRes;
			}

		}
	}


	/// <summary>
	/// Asks the driver, inside the constructor, which attributes of the given sources can be
	/// adjusted; the answer stays fixed for the life of the instance.
	/// </summary>
	public class FindFeatureSourcesAdjustableAttributes
	{
		Escape mpoEscape;
		unsafe FindFeatureSourcesAdjustableAttributesIn* mpoIn;
		unsafe FindFeatureSourcesAdjustableAttributesOut* mpoOut;
		public FindFeatureSourcesAdjustableAttributes(String psAttachedDisplayName, uint hFeature, int fSources)
		{
			unsafe
			{
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262167, out mpoIn, out mpoOut);
				mpoIn->hFeature = hFeature;
				mpoIn->fSources = fSources;
				mpoEscape.Call((BasicEscapeIn*)mpoIn, (BasicEscapeOut*)mpoOut);
			}
		}

		public  int AdjustableAttributes
		{
			get
			{
				unsafe
				{
					// First int of the output block, a bit mask written during the constructor's
					// driver call.
					return *(int*)mpoOut;
				}
			}
		}

	}

	/// <summary>
	/// Reads clone settings for one destination from fixed offsets in the output block of a
	/// GetFeatureDestinationAttributes instance.
	/// </summary>
	public class GetCloneDestinationAttributes
	{
		/// <summary>
		/// Mask bits that the matching setter class ORs into the input mask when an attribute is
		/// changed.
		/// </summary>
		public const int ATTRIBID_DEST_CLONE_METHOD = 0x00000001;
		public const int ATTRIBID_DEST_CLONE_USEPRESCALE = 0x00000002;


		/// <summary>
		/// Values for Method; the getter returns the raw int, so it does not filter out other
		/// values.
		/// </summary>
		public const int CLONE_METHOD_MAXPERF = 0x00000001;
		public const int CLONE_METHOD_MAXQUALITY = 0x00000002;

		GetFeatureDestinationAttributes mpoAttributes;

		public GetCloneDestinationAttributes(String psAttachedDisplayName, uint hFeature, int iDestination)
		{	
			mpoAttributes = new GetFeatureDestinationAttributes(psAttachedDisplayName, hFeature, iDestination);
		}

		public int Method
		{
			get
			{
				unsafe
				{
					// Reads the int at byte 4 of the output block.
					return *(int*)((byte*)mpoAttributes.mpoOut + 0x00000004);
				}
			}
		}
		public bool AllowPreScale
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				unsafe
				{
					// Any nonzero int counts as true.
					return *(int*)((byte*)mpoAttributes.mpoOut + 0x00000008) != 0;
				}
			}
		}
	}
	/// <summary>
	/// Stages clone settings for a set of destinations in a SetFeatureDestinationsAttributes
	/// request. Set Method or AllowPreScale first, then call Test or Apply, then read
	/// AppliedAttributes and CompletionTasks.
	/// </summary>
	public class SetCloneDestinationsAttributes
	{
		public const int ATTRIBID_DEST_CLONE_METHOD = 0x00000001;
		public const int ATTRIBID_DEST_CLONE_USEPRESCALE = 0x00000002;


		public const int CLONE_METHOD_MAXPERF = 0x00000001;
		public const int CLONE_METHOD_MAXQUALITY = 0x00000002;
		SetFeatureDestinationsAttributes mpoAttributes;

		public SetCloneDestinationsAttributes(String psAttachedDisplayName, uint hFeature, int fDestinations)
		{
			mpoAttributes = new SetFeatureDestinationsAttributes(psAttachedDisplayName, hFeature, fDestinations);
		}
		public Array CompletionTasks
		{
			get 
			{
				return mpoAttributes.CompletionTasks;
			}
		}
		/// <summary>
		/// The driver's applied mask from the last call; compare it with the ATTRIBID bits to see
		/// which settings took effect.
		/// </summary>
		public int AppliedAttributes
		{
			get
			{
				unsafe
				{
					return *(int*)mpoAttributes.mpoOut;
				}
			}
		}
		/// <summary>
		/// Writes offset 28 and flags bit 0x1, so only the attributes that were actually set are
		/// sent; setting it twice just overwrites the value.
		/// </summary>
		public int Method
		{
			set
			{
				unsafe
				{
					*(int*)((byte*)mpoAttributes.mpoIn + 28) = value; 
					// Indicate that this method was changed
					*(int*)((byte*)mpoAttributes.mpoIn + 24) |= ATTRIBID_DEST_CLONE_METHOD;
				}
			}
		}
		/// <summary>
		/// Stored as 1 or 0 at offset 32 with mask bit 0x2; setting both clone attributes gives a
		/// mask of 0x3.
		/// </summary>
		public bool AllowPreScale
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set 
			{
				unsafe
				{
					*(int*)((byte*)mpoAttributes.mpoIn + 32) = value?1:0; 
					// Indicate that this method was changed
					*(int*)((byte*)mpoAttributes.mpoIn + 24) |= ATTRIBID_DEST_CLONE_USEPRESCALE;
				}
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Test()
		{
			return mpoAttributes.Test();
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Reset()
		{
			return mpoAttributes.Reset();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Apply()
		{
			return mpoAttributes.Apply();
		}
	}

	/// <summary>
	/// Reads zoom settings for one source from the output block of a GetFeatureSourceAttributes
	/// instance.
	/// </summary>
	public class GetZoomSourceAttributes
	{
		public const int ATTRIBID_SRC_ZOOM_SOURECRECT = 0x00000001;
		public const int ATTRIBID_SRC_ZOOM_PANNINGSTYLE = 0x00000002;

		/// <summary>
		/// Values for PanningStyle, starting at 1.
		/// </summary>
		public const int DHZOOM_PANNINGSTYLE_NONE = 1;
		public const int DHZOOM_PANNINGSTYLE_EDGE = 2;
		public const int DHZOOM_PANNINGSTYLE_CENTER = 3;
		GetFeatureSourceAttributes mpoAttributes;

		public GetZoomSourceAttributes(String psAttachedDisplayName, uint hFeature, int iSource)
		{
			mpoAttributes = new GetFeatureSourceAttributes(psAttachedDisplayName, hFeature, iSource);
		}

		public int PanningStyle
		{
			get
			{
				unsafe
				{
					// Reads the int at byte 20 of the output block and returns it unchecked.
					return *(int*)((byte*)mpoAttributes.mpoOut + 20);
				}
			}
		}
	}
	/// <summary>
	/// Stages zoom source changes in a SetFeatureSourcesAttributes request; each setter flags its
	/// mask bit, and Test or Apply sends the flagged values.
	/// </summary>
	public class SetZoomSourcesAttributes
	{

		public const int ATTRIBID_SRC_ZOOM_SOURECRECT = 0x00000001;
		public const int ATTRIBID_SRC_ZOOM_PANNINGSTYLE = 0x00000002;

		public const int DHZOOM_PANNINGSTYLE_NONE = 1;
		public const int DHZOOM_PANNINGSTYLE_EDGE = 2;
		public const int DHZOOM_PANNINGSTYLE_CENTER = 3;


		SetFeatureSourcesAttributes mpoAttributes;

		public SetZoomSourcesAttributes(String psAttachedDisplayName, uint hFeature, int fSources)
		{	
			mpoAttributes = new SetFeatureSourcesAttributes(psAttachedDisplayName, hFeature, fSources);
		}

		public Array CompletionTasks
		{
			get
			{
				return mpoAttributes.CompletionTasks;
			}
		}
		/// <summary>
		/// The driver's applied mask from the last Test or Apply.
		/// </summary>
		public int AppliedAttributes
		{
			get
			{
				unsafe
				{
					return *(int*)mpoAttributes.mpoOut;
				}
			}
		}
		/// <summary>
		/// Stores edges, not width and height, at offsets 28 to 40: Rectangle(10, 20, 100, 50)
		/// writes 10, 20, 110, 70. It then flags bit 0x1.
		/// </summary>
		public Rectangle SourceRect
		{
			set
			{	
				unsafe
				{

					*(int*)((byte*)mpoAttributes.mpoIn + 28) = value.Left;
					*(int*)((byte*)mpoAttributes.mpoIn + 32) = value.Top;
					*(int*)((byte*)mpoAttributes.mpoIn + 36) = value.Right;
					*(int*)((byte*)mpoAttributes.mpoIn + 40) = value.Bottom;
					// Indicate that this method was changed
					*(int*)((byte*)mpoAttributes.mpoIn + 24) |= ATTRIBID_SRC_ZOOM_SOURECRECT;
				}
			}
		}
		/// <summary>
		/// Written at offset 44, after the rectangle, with bit 0x2; the value is not checked
		/// against the DHZOOM_PANNINGSTYLE constants.
		/// </summary>
		public int PanningStyle
		{
			set 
			{
				unsafe
				{
					*(int*)((byte*)mpoAttributes.mpoIn + 44) = value; 
					// Indicate that this method was changed
					*(int*)((byte*)mpoAttributes.mpoIn + 24) |= ATTRIBID_SRC_ZOOM_PANNINGSTYLE;
				}
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Apply()
		{
			return mpoAttributes.Apply();
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Reset()
		{
			return mpoAttributes.Reset();
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Test()
		{
			return mpoAttributes.Test();
		}
	}
	/// <summary>
	/// Reads the filtering mode of one destination from byte 4 of a GetFeatureDestinationAttributes
	/// output block.
	/// </summary>
	public class GetZoomDestinationAttributes
	{
		public const int ATTRIBID_DEST_ZOOM_FILTERING = 0x00000001;


		public const int DHZOOM_FILTERING_NONE = 0x00000001;
		public const int DHZOOM_FILTERING_BILINEAR = 0x00000002;
		GetFeatureDestinationAttributes mpoAttributes;

		public GetZoomDestinationAttributes(String psAttachedDisplayName, uint hFeature, int iDestination)
		{
			mpoAttributes = new GetFeatureDestinationAttributes(psAttachedDisplayName, hFeature, iDestination);
		}

		public int Filtering
		{
			get
			{
				unsafe
				{
					return *(int*)((byte*)mpoAttributes.mpoOut + 4);
				}
			}
		}
	}
	/// <summary>
	/// Stages filtering changes for destinations. With Filtering set the mask is 0x1, so Apply
	/// succeeds only when the driver reports exactly 0x1.
	/// </summary>
	public class SetZoomDestinationsAttributes
	{
		public const int ATTRIBID_DEST_ZOOM_FILTERING = 0x00000001;


		public const int DHZOOM_FILTERING_NONE = 0x00000001;
		public const int DHZOOM_FILTERING_BILINEAR = 0x00000002;
		SetFeatureDestinationsAttributes mpoAttributes;

		public SetZoomDestinationsAttributes(String psAttachedDisplayName, uint hFeature, int fDestinations)
		{	
			mpoAttributes = new SetFeatureDestinationsAttributes(psAttachedDisplayName, hFeature, fDestinations);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Apply()
		{
			return mpoAttributes.Apply();
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Reset()
		{
			return mpoAttributes.Reset();
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Test()
		{
			return mpoAttributes.Test();
		}

		public Array CompletionTasks
		{
			get
			{
				return mpoAttributes.CompletionTasks;
			}
		}
		/// <summary>
		/// The driver's applied mask from the last Test or Apply.
		/// </summary>
		public int AppliedAttributes
		{
			get
			{
				unsafe
				{
					return *(int*)mpoAttributes.mpoOut;
				}
			}
		}
		/// <summary>
		/// Offset 28 in the destination input block, flagged with bit 0x1.
		/// </summary>
		public int Filtering
		{
			set 
			{
				unsafe
				{
					*(int*)((byte*)mpoAttributes.mpoIn + 28) = value; 
					// Indicate that this method was changed
					*(int*)((byte*)mpoAttributes.mpoIn + 24) |= ATTRIBID_DEST_ZOOM_FILTERING;
				}
			}
		}
	}
	
	/// <summary>
	/// Reads DVDMax aspect ratio and video-running values for one destination from bytes 4 and 8 of
	/// a GetFeatureDestinationAttributes output block.
	/// </summary>
	public class GetDVDMaxDestinationAttributes
	{
		public const int ATTRIBID_DEST_DVDMAX_ASPECTRATIO = 0x00000001;
		public const int ATTRIBID_DEST_DVDMAX_VIDEORUNNING = 0x00000002;

		/// <summary>
		/// Values for AspectRatio.
		/// </summary>
		public const int DVDMAX_ASPECTRATIO_4X3 = 87381;
		public const int DVDMAX_ASPECTRATIO_16X9 = 116508;

		GetFeatureDestinationAttributes mpoAttributes;

		public GetDVDMaxDestinationAttributes(String psAttachedDisplayName, uint hFeature, int iDestination)
		{
			mpoAttributes = new GetFeatureDestinationAttributes(psAttachedDisplayName, hFeature, iDestination);
		}

		public int AspectRatio
		{
			get
			{
				unsafe
				{
					return *(int*)((byte*)mpoAttributes.mpoOut + 4);
				}
			}
		}
		/// <summary>
		/// Returns the raw int; unlike AllowPreScale, it does not convert the value to a bool.
		/// </summary>
		public int VideoRunning
		{
			get
			{
				unsafe
				{
					return *(int*)((byte*)mpoAttributes.mpoOut + 8);
				}
			}
		}
	}
	/// <summary>
	/// Reads DVDMax source settings from bytes 4, 8 and 12 of a GetFeatureSourceAttributes output
	/// block.
	/// </summary>
	public class GetDVDMaxSourceAttributes
	{
		public const int ATTRIBID_SRC_DVDMAX_PRESERVECROPPING = 0x00000001;
		public const int ATTRIBID_SRC_DVDMAX_PRESERVEASPECTRATIO = 0x00000002;
		public const int ATTRIBID_SRC_DVDMAX_SYNCMETHOD = 0x00000004;

/// <summary>
/// Values for PreserveAspectRatio.
/// </summary>
public const int DVDMAX_ASPECTRATIO_DONT_PRESERVE = 1;
public const int DVDMAX_ASPECTRATIO_USECLIPSIZE = 2;
public const int DVDMAX_ASPECTRATIO_USEWNDSIZE = 3;

/// <summary>
/// Values for SyncMethod.
/// </summary>
public const int DVDMAX_SYNCMETHOD_ONPAGEFLIP = 1;
public const int DVDMAX_SYNCMETHOD_ONLOCKUNLOCK = 2;

		GetFeatureSourceAttributes mpoAttributes;

		public GetDVDMaxSourceAttributes(String psAttachedDisplayName, uint hFeature, int iSource)
		{	
			mpoAttributes = new GetFeatureSourceAttributes(psAttachedDisplayName, hFeature, iSource);
		}

		public bool PreserveCropping
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				unsafe
				{
					// Only an exact 1 counts as true; 2 or any other nonzero value gives false.
					return *(int*)((byte*)mpoAttributes.mpoOut + 4) == 1;
				}
			}
		}
		public int PreserveAspectRatio
		{
			get
			{
				unsafe
				{
					return *(int*)((byte*)mpoAttributes.mpoOut + 8);
				}
			}
		}
		public int SyncMethod
		{
			get
			{
				unsafe
				{
					return *(int*)((byte*)mpoAttributes.mpoOut + 12);
				}
			}
		}
	}
	/// <summary>
	/// Stages DVDMax destination changes. Only AspectRatio can be set, so this class never puts bit
	/// 0x2 in the mask.
	/// </summary>
	public class SetDVDMaxDestinationsAttributes
	{
		public const int ATTRIBID_DEST_DVDMAX_ASPECTRATIO = 0x00000001;
		public const int ATTRIBID_DEST_DVDMAX_VIDEORUNNING = 0x00000002;

		public const int DVDMAX_ASPECTRATIO_4X3 = 87381;
		public const int DVDMAX_ASPECTRATIO_16X9 = 116508;

		SetFeatureDestinationsAttributes mpoAttributes;

		public SetDVDMaxDestinationsAttributes(String psAttachedDisplayName, uint hFeature, int fDestinations)
		{
			mpoAttributes = new SetFeatureDestinationsAttributes(psAttachedDisplayName, hFeature, fDestinations);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Apply()
		{
			return mpoAttributes.Apply();
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Reset()
		{
			return mpoAttributes.Reset();
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Test()
		{
			return mpoAttributes.Test();
		}
		public Array CompletionTasks
		{
			get 
			{
				return mpoAttributes.CompletionTasks;
			}
		}
		public int AppliedAttributes
		{
			get 
			{
				unsafe
				{
					return *(int*)mpoAttributes.mpoOut;
				}
			}
		}
		/// <summary>
		/// Offset 28 in the destination input block, with bit 0x1.
		/// </summary>
		public int AspectRatio
		{
			set
			{
				unsafe
				{
					*(int*)((byte*)mpoAttributes.mpoIn + 28) = value; 
					// Indicate that this method was changed
					*(int*)((byte*)mpoAttributes.mpoIn + 24) |= ATTRIBID_DEST_DVDMAX_ASPECTRATIO;
				}		
			}
		}
	}
	/// <summary>
	/// Stages DVDMax source changes in a SetFeatureSourcesAttributes request; each setter uses its
	/// own offset and mask bit.
	/// </summary>
	public class SetDVDMaxSourcesAttributes
	{

		public const int ATTRIBID_SRC_DVDMAX_PRESERVECROPPING = 0x00000001;
		public const int ATTRIBID_SRC_DVDMAX_PRESERVEASPECTRATIO = 0x00000002;
		public const int ATTRIBID_SRC_DVDMAX_SYNCMETHOD = 0x00000004;

public const int DVDMAX_ASPECTRATIO_DONT_PRESERVE = 1;
public const int DVDMAX_ASPECTRATIO_USECLIPSIZE = 2;
public const int DVDMAX_ASPECTRATIO_USEWNDSIZE = 3;

public const int DVDMAX_SYNCMETHOD_ONPAGEFLIP = 1;
public const int DVDMAX_SYNCMETHOD_ONLOCKUNLOCK = 2;


		SetFeatureSourcesAttributes mpoAttributes;

		public SetDVDMaxSourcesAttributes(String psAttachedDisplayName, uint hFeature, int fSources)
		{	
			mpoAttributes = new SetFeatureSourcesAttributes(psAttachedDisplayName, hFeature, fSources);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Apply()
		{
			return mpoAttributes.Apply();
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Reset()
		{
			return mpoAttributes.Reset();
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Test()
		{
			return mpoAttributes.Test();
		}

		public Array CompletionTasks
		{
			get
			{
				return mpoAttributes.CompletionTasks;
			}
		}
		public int AppliedAttributes
		{
			get
			{
				unsafe
				{
					return *(int*)mpoAttributes.mpoOut;
				}
			}
		}
		/// <summary>
		/// Stored at offset 28 as 1 or 0, with bit 0x1.
		/// </summary>
		public bool PreserveCropping
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				unsafe
				{

					*(int*)((byte*)mpoAttributes.mpoIn + 28) = value?1:0;
					// Indicate that this method was changed
					*(int*)((byte*)mpoAttributes.mpoIn + 24) |= ATTRIBID_SRC_DVDMAX_PRESERVECROPPING;
				}
			}
		}
		/// <summary>
		/// Offset 32, bit 0x2.
		/// </summary>
		public int PreserveAspectRatio
		{
			set 
			{
				unsafe
				{
					*(int*)((byte*)mpoAttributes.mpoIn + 32) = value; 
					// Indicate that this method was changed
					*(int*)((byte*)mpoAttributes.mpoIn + 24) |= ATTRIBID_SRC_DVDMAX_PRESERVEASPECTRATIO;
				}
			}
		}
		/// <summary>
		/// Offset 36, bit 0x4; setting all three DVDMax source attributes gives a mask of 0x7.
		/// </summary>
		public int SyncMethod
		{
			set 
			{
				unsafe
				{
					*(int*)((byte*)mpoAttributes.mpoIn + 36) = value; 
					// Indicate that this method was changed
					*(int*)((byte*)mpoAttributes.mpoIn + 24) |= ATTRIBID_SRC_DVDMAX_SYNCMETHOD;
				}
			}
		}
	}
	partial class SetFeatureDestinationsAttributes
	{
		/// <summary>
		/// Input block shared with the clone, zoom and DVDMax destination wrappers; it uses the
		/// same test-flag offset 20 and mask offset 24 as the source version.
		/// </summary>
		public unsafe SetFeatureDestinationsAttributesIn* mpoIn;
		public unsafe SetFeatureDestinationsAttributesOut* mpoOut;
		Escape mpoEscape;
		/// <summary>
		/// Allocates the blocks and stores the feature handle and destination flags; no driver call
		/// happens until Test or Apply.
		/// </summary>
		public SetFeatureDestinationsAttributes(String psAttachedDisplayName, uint hFeature, int fDestinations)
		{
			unsafe
			{
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262172, out mpoIn, out mpoOut);
				mpoIn->hFeature = hFeature;
				mpoIn->fDestinations = fDestinations;
			}
		}

		/// <summary>
		/// Same 1024-slot scan as the source version: a slot is kept only when its int at byte 4 is
		/// nonzero.
		/// </summary>
		public  Array CompletionTasks
		{
			get
			{
				ArrayList oTask = new ArrayList();
				unsafe
				{
					int iOffset= 0;
					do
					{
						if (*(int*)((byte*)mpoOut + iOffset + 4) != 0)
						{
							gcDrvCompletionTask oCT = new gcDrvCompletionTask();
							oCT.lTaskID = *(int*)((byte*)mpoOut + iOffset + 4);
							oCT.poTaskInfo.ulOutputIndex =  *(int*)((byte*)mpoOut + iOffset + 40);
							oCT.poTaskInfo.poChange.ulOutputIndex =  *(int*)((byte*)mpoOut + iOffset + 8);
							oCT.poTaskInfo.poChange.poMode.iDisplayWidth =  *(int*)((byte*)mpoOut + iOffset + 12);
							oCT.poTaskInfo.poChange.poMode.iDisplayHeight =  *(int*)((byte*)mpoOut + iOffset + 16);
							oCT.poTaskInfo.poChange.poMode.iPixelDepth =  *(int*)((byte*)mpoOut + iOffset + 20);
							oCT.poTaskInfo.poChange.poMode.iRefreshRate =  *(int*)((byte*)mpoOut + iOffset + 24);
							oTask.Add(oCT);
						}
						iOffset+= 40;
					}while(iOffset < 40960);
				}
				return oTask.ToArray(typeof(gcDrvCompletionTask));
			}
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Apply()
		{
			return CallDriver(false);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Test()
		{
			return CallDriver(true);
		}
		/// <summary>
		/// Clears only the mask and always returns true.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Reset() 
		{
			*(int*)((byte*)mpoIn + 24) = 0;
			return true;
		}
		/// <summary>
		/// Test sends flag 1 and keeps the mask. Apply sends flag 0 and clears the mask after the
		/// result has been read.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool CallDriver([MarshalAs(UnmanagedType.U1)]bool bTest)
		{
			unsafe
			{
				*(int*)((byte*)mpoIn + 20) = bTest?1:0;
				mpoEscape.Call((BasicEscapeIn*)mpoIn, (BasicEscapeOut*)mpoOut);
				bool bRes = (*(int*)((byte*)mpoIn + 24) == *(int*)mpoOut);
				if(!bTest)
				{// Reset Applied attributes
					*(int*)((byte*)mpoIn + 24) = 0;
				}
				return bRes;
			}
		}
	}
	/// <summary>
	/// Asks the driver, in the constructor, which attributes one destination supports;
	/// SupportedAttributes returns the first int of the output block.
	/// </summary>
	public class FindFeatureDestinationSupportedAttributes
	{
		Escape mpoEscape;
		unsafe FindFeatureDestinationSupportedAttributesIn* mpoIn;
		unsafe FindFeatureDestinationSupportedAttributesOut* mpoOut;
		public FindFeatureDestinationSupportedAttributes(String psAttachedDisplayName, uint hFeature, int iDestination)
		{
			unsafe
			{
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262166, out mpoIn, out mpoOut);
				mpoIn->hFeature = hFeature;
				mpoIn->iDestination = iDestination;
				mpoEscape.Call((BasicEscapeIn*)mpoIn, (BasicEscapeOut*)mpoOut);
			}
		}
		public int SupportedAttributes
		{
			get
			{
				unsafe
				{
					return *(int*)mpoOut;
				}
			}
		}


	}

	/// <summary>
	/// Asks the driver, in the constructor, which attributes one source supports, using the same
	/// first-int result as the destination version.
	/// </summary>
	public class FindFeatureSourceSupportedAttributes
	{
		Escape mpoEscape;
		unsafe FindFeatureSourceSupportedAttributesIn* mpoIn;
		unsafe FindFeatureSourceSupportedAttributesOut* mpoOut;
		public FindFeatureSourceSupportedAttributes(String psAttachedDisplayName, uint hFeature, int iSource)
		{
			unsafe
			{
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262165, out mpoIn, out mpoOut);
				mpoIn->hFeature = hFeature;
				mpoIn->iSource = iSource;
				mpoEscape.Call((BasicEscapeIn*)mpoIn, (BasicEscapeOut*)mpoOut);
			}
		}
		public int SupportedAttributes
		{
			get
			{
				unsafe
				{
					return *(int*)mpoOut;
				}
			}
		}

	}

	/// <summary>
	/// Queries the adjustable attributes for a set of destinations once, at construction.
	/// </summary>
	public class FindFeatureDestinationsAdjustableAttributes
	{
		private Escape mpoEscape;
		unsafe FindFeatureDestinationsAdjustableAttributesIn* mpoIn;
		unsafe FindFeatureDestinationsAdjustableAttributesOut* mpoOut;
		public FindFeatureDestinationsAdjustableAttributes(String psAttachedDisplayName, uint hFeature, int fDestinations)
		{
			unsafe
			{
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262168, out mpoIn, out mpoOut);
				mpoIn->hFeature = hFeature;
				mpoIn->fDestinations = fDestinations;
				mpoEscape.Call((BasicEscapeIn*)mpoIn, (BasicEscapeOut*)mpoOut);
			}
		}
		public int AdjustableAttributes
		{
			get
			{
				unsafe
				{
					return *(int*)mpoOut;
				}
			}
		}
	}
	/// <summary>
	/// Fetches the feature stack of one destination at construction.
	/// </summary>
	public class GetFeatureDestinationStack
	{
		Escape mpoEscape;
		unsafe GetFeatureDestinationStackIn* mpoIn;
		unsafe GetFeatureDestinationStackOut* mpoOut;
		public GetFeatureDestinationStack(String psAttachedDisplayName, int iDestination)
		{
			unsafe
			{
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262164, out mpoIn, out mpoOut);
				mpoIn->iDestination = iDestination;
				mpoEscape.Call((BasicEscapeIn*)mpoIn, (BasicEscapeOut*)mpoOut);
			}
		}

		/// <summary>
		/// The first int of the output block is a count, followed by that many uint handles
		/// starting at byte 4. A count of 2 reads bytes 4 and 8, and a count of 0 or less gives an
		/// empty list. The count is read again on each loop pass.
		/// </summary>
		public ArrayList Features
		{
			get
			{
				ArrayList oArray = new ArrayList();
				unsafe
				{
					for(int iIndex= 0; iIndex < *(int*)mpoOut; iIndex++)
					{
						oArray.Add(*(uint*)(iIndex * sizeof(uint) + (byte*)mpoOut + 4));
					}
				}
				return oArray;
			}
		}
	}

	/// <summary>
	/// Fetches the instance handles for one feature ID at construction.
	/// </summary>
	public class GetFeatureInstanceHandles
	{
		Escape mpoEscape;
		unsafe GetFeatureInstanceHandlesIn* mpoIn;
		unsafe GetFeatureInstanceHandlesOut* mpoOut;
		public GetFeatureInstanceHandles(String psAttachedDisplayName, int iFeatureID)
		{
			unsafe
			{
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262161, out mpoIn, out mpoOut);
				mpoIn->iFeatureID = iFeatureID;
				mpoEscape.Call((BasicEscapeIn*)mpoIn, (BasicEscapeOut*)mpoOut);
			}
		}

		/// <summary>
		/// Uses the same count-then-handles layout as Features but returns a uint array.
		/// </summary>
		public Array FeatureHandles
		{
			get
			{
				ArrayList oArray = new ArrayList();
				unsafe
				{
					for(int iIndex= 0; iIndex < *(int*)mpoOut; iIndex++)
					{
						oArray.Add(*(uint*)(iIndex * sizeof(uint) + (byte*)mpoOut + 4));
					}
				}
				return oArray.ToArray(typeof(uint));
			}
		}
	}
	/// <summary>
	/// Uses the same request code and blocks as IsFeatureSupported, so the two classes behave
	/// alike.
	/// </summary>
	public class GetFeatureSupport
	{
		Escape mpoEscape;
		unsafe IsFeatureSupportedIn* mpoIn;
		unsafe IsFeatureSupportedOut* mpoOut;
		public GetFeatureSupport(String psAttachedDisplayName, int iFeatureID)
		{
			unsafe
			{
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262160, out mpoIn, out mpoOut);
				mpoIn->iFeatureID = iFeatureID;
				mpoEscape.Call((BasicEscapeIn*)mpoIn, (BasicEscapeOut*)mpoOut);
			}
		}

		public bool Supported
		{
			[return: MarshalAs(UnmanagedType.U1)]
		    get
			{
				unsafe
				{
					// True only when the driver wrote exactly 1.
					return *(int*)mpoOut == 1;
				}
			}

		}
	}
	/// <summary>
	/// Lists the destination combinations a feature handle supports, fetched at construction.
	/// </summary>
	public class GetFeatureSupportedDestinations
	{
		Escape mpoEscape;
		unsafe GetFeatureSupportedDestinationsIn* mpoIn;
		unsafe GetFeatureSupportedDestinationsOut* mpoOut;
		public GetFeatureSupportedDestinations(String psAttachedDisplayName, uint hFeature)
		{
			unsafe
			{
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262163, out mpoIn, out mpoOut);
				mpoIn->hFeature = hFeature;
				mpoEscape.Call((BasicEscapeIn*)mpoIn, (BasicEscapeOut*)mpoOut);
			}
		}

		public ArrayList DestinationsCombinations
		{
			get
			{
				ArrayList oArray = new ArrayList();
				unsafe
				{
					for(int iIndex= 0; iIndex < *(int*)mpoOut; iIndex++)
					{
						// Entries are 4 bytes apart but are read as int, so each element is a
						// boxed int.
						oArray.Add(*(int*)(iIndex * sizeof(uint) + (byte*)mpoOut + 4));
					}
				}
				return oArray;
			}
		}
	}
	/// <summary>
	/// Lists the source combinations a feature handle supports, fetched at construction.
	/// </summary>
	public class GetFeatureSupportedSources
	{
		Escape mpoEscape;
		unsafe GetFeatureSupportedSourcesIn* mpoIn;
		unsafe GetFeatureSupportedSourcesOut* mpoOut;
		public GetFeatureSupportedSources(String psAttachedDisplayName, uint hFeature)
		{
			unsafe
			{
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262162, out mpoIn, out mpoOut);
				mpoIn->hFeature = hFeature;
				mpoEscape.Call((BasicEscapeIn*)mpoIn, (BasicEscapeOut*)mpoOut);
			}
		}

		public ArrayList SourcesCombinations
		{
			get
			{
				ArrayList oArray = new ArrayList();
				unsafe
				{
					for(int iIndex= 0; iIndex < *(int*)mpoOut; iIndex++)
					{
						oArray.Add(*(int*)(iIndex * sizeof(uint) + (byte*)mpoOut + 4));
					}
				}
				return oArray;
			}
		}
	}
	/// <summary>
	/// Asks at construction whether a feature ID is supported; Supported is true only when the
	/// driver wrote exactly 1.
	/// </summary>
	public class IsFeatureSupported
	{
		Escape mpoEscape;
		unsafe IsFeatureSupportedIn* mpoIn;
		unsafe IsFeatureSupportedOut* mpoOut;
		public IsFeatureSupported(String psAttachedDisplayName, int iFeatureID)
		{
			unsafe
			{
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262160, out mpoIn, out mpoOut);
				mpoIn->iFeatureID = iFeatureID;
				mpoEscape.Call((BasicEscapeIn*)mpoIn, (BasicEscapeOut*)mpoOut);
			}
		}

		public bool Supported
		{
			[return: MarshalAs(UnmanagedType.U1)]
		    get
			{
				unsafe
				{
					return *(int*)mpoOut == 1;
				}
			}

		}
	}
	/// <summary>
	/// Turns a feature on or off. FeatureState sets the requested value, and Test sends it to the
	/// driver.
	/// </summary>
	public class SetFeatureActivatedState
	{
		Escape mpoEscape;
		unsafe SetFeatureActivatedStateIn* mpoIn;
		unsafe SetFeatureActivatedStateOut* mpoOut;
		static uint s_uiColorealMessageID = 0;
		public SetFeatureActivatedState(String psAttachedDisplayName, uint hFeature)
		{
			unsafe
			{
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262173, out mpoIn, out mpoOut);
				mpoIn->hFeature = hFeature;
			}
		}
		/// <summary>
		/// Writes the flag at offset 16 as 1 before the call; success means the first int of the
		/// output block is exactly 1.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Test()
		{
			unsafe
			{
				*(int*)((byte*)mpoIn + 16) = 1;
				mpoEscape.Call((BasicEscapeIn*)mpoIn, (BasicEscapeOut*)mpoOut);
				return *(int*)mpoOut == 1;
			}
		}
		/// <summary>
		/// Reads back the input block at offset 20, so the getter reports the last value stored
		/// here, not a driver result.
		/// </summary>
		public bool FeatureState
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				unsafe
				{
					return *(int*)((byte*)mpoIn + 20) == 1;

				}
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				unsafe
				{
					*(int*)((byte*)mpoIn + 20) =  value?1:0;
				}
			}
		}
		/// <summary>
		/// Same 40-byte slot scan as the other CompletionTasks properties, but it returns the
		/// ArrayList itself.
		/// </summary>
		public ArrayList CompletionTasks
		{
			get
			{
				ArrayList oTask = new ArrayList();
				unsafe
				{
					int iOffset= 0;
					do
					{
						if (*(int*)((byte*)mpoOut + iOffset + 4) != 0)
						{
							gcDrvCompletionTask oCT = new gcDrvCompletionTask();
							oCT.lTaskID = *(int*)((byte*)mpoOut + iOffset + 4);
							oCT.poTaskInfo.ulOutputIndex =  *(int*)((byte*)mpoOut + iOffset + 40);
							oCT.poTaskInfo.poChange.ulOutputIndex =  *(int*)((byte*)mpoOut + iOffset + 8);
							oCT.poTaskInfo.poChange.poMode.iDisplayWidth =  *(int*)((byte*)mpoOut + iOffset + 12);
							oCT.poTaskInfo.poChange.poMode.iDisplayHeight =  *(int*)((byte*)mpoOut + iOffset + 16);
							oCT.poTaskInfo.poChange.poMode.iPixelDepth =  *(int*)((byte*)mpoOut + iOffset + 20);
							oCT.poTaskInfo.poChange.poMode.iRefreshRate =  *(int*)((byte*)mpoOut + iOffset + 24);
							oTask.Add(oCT);
						}
						iOffset+= 40;
					}while(iOffset < 40960);
				}
				return oTask;
			}
		}


	}

	/// <summary>
	/// Updates a feature's outputs. Set Sources and Destinations first, then call Test or Apply.
	/// </summary>
	public class UpdateFeatureOutputs
	{
		Escape mpoEscape;
		unsafe UpdateFeatureOutputsIn* mpoIn;
		unsafe UpdateFeatureOutputsOut* mpoOut;
		public UpdateFeatureOutputs(String psAttachedDisplayName, uint hFeature)
		{
			unsafe
			{
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262174, out mpoIn, out mpoOut);
				mpoIn->hFeature = hFeature;
			}
		}
		/// <summary>
		/// Test writes 1 at offset 24 and Apply writes 0, and both then call the driver; each
		/// returns true only when the first output int is exactly 1.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Test()
		{
			unsafe
			{
				*(int*)((byte*)mpoIn + 24) = 1;
				mpoEscape.Call((BasicEscapeIn*)mpoIn, (BasicEscapeOut*)mpoOut);
				return *(int*)mpoOut == 1;
			}
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Apply()
		{
			unsafe
			{
				*(int*)((byte*)mpoIn + 24) = 0;
				mpoEscape.Call((BasicEscapeIn*)mpoIn, (BasicEscapeOut*)mpoOut);
				return *(int*)mpoOut == 1;
			}
		}
		/// <summary>
		/// Stored at offset 16 and read by the driver on the next Test or Apply.
		/// </summary>
		public int  Sources
		{

			set
			{
				unsafe
				{
					*(int*)((byte*)mpoIn + 16) = value;
				}
			}
		}

		/// <summary>
		/// Stored at offset 20 and sent with the next Test or Apply.
		/// </summary>
		public int Destinations
		{
			set
			{
				unsafe
				{
					*(int*)((byte*)mpoIn + 20) = value;
				}
			}
		}


		/// <summary>
		/// Same slot scan as the other CompletionTasks properties; a slot is kept when its int at
		/// byte 4 is nonzero, and the list is returned untyped.
		/// </summary>
		public ArrayList CompletionTasks
		{
			get
			{
				ArrayList oTask = new ArrayList();
				unsafe
				{
					int iOffset= 0;
					do
					{
						if (*(int*)((byte*)mpoOut + iOffset + 4) != 0)
						{
							gcDrvCompletionTask oCT = new gcDrvCompletionTask();
							oCT.lTaskID = *(int*)((byte*)mpoOut + iOffset + 4);
							oCT.poTaskInfo.ulOutputIndex =  *(int*)((byte*)mpoOut + iOffset + 40);
							oCT.poTaskInfo.poChange.ulOutputIndex =  *(int*)((byte*)mpoOut + iOffset + 8);
							oCT.poTaskInfo.poChange.poMode.iDisplayWidth =  *(int*)((byte*)mpoOut + iOffset + 12);
							oCT.poTaskInfo.poChange.poMode.iDisplayHeight =  *(int*)((byte*)mpoOut + iOffset + 16);
							oCT.poTaskInfo.poChange.poMode.iPixelDepth =  *(int*)((byte*)mpoOut + iOffset + 20);
							oCT.poTaskInfo.poChange.poMode.iRefreshRate =  *(int*)((byte*)mpoOut + iOffset + 24);
							oTask.Add(oCT);
						}
						iOffset+= 40;
					}while(iOffset < 40960);
				}
				return oTask;
			}
		}

	}
}

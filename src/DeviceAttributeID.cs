// Generic device attribute IDs
 public class DeviceAttributeID
 {
	 public const int ADAPTERATTRIBUTEID_BUSMASTERING = 1;
	 public const int ADAPTERATTRIBUTEID_AGP_SPEED = 2;
	 public const int ADAPTERATTRIBUTEID_DISPLAYSETUP = 3;
	 public const int ADAPTERATTRIBUTEID_REGISTRATION = 4;
	 public const int ADAPTERATTRIBUTEID_DX10BITSFRAMEBUFFER = 5;
	 public const int ADAPTERATTRIBUTEID_DXFULLSCREENANTIALIASING = 6;
	 public const int ADAPTERATTRIBUTEID_DXTEXTUREFILTERING = 7;
	 public const int ADAPTERATTRIBUTEID_DXFLIPONVBLANK = 8;
	 public const int ADAPTERATTRIBUTEID_DXPOLYGONOFFSETMETHOD = 9;
	 public const int ADAPTERATTRIBUTEID_DESKTOP10BITS = 10;
	 public const int ADAPTERATTRIBUTEID_DESKTOPLINEANTIALIASING = 11;
	 public const int ADAPTERATTRIBUTEID_DESKTOPTEXTANTIALIASINGGAMMA = 12;
	 public const int ADAPTERATTRIBUTEID_MOTIONCOMP = 13;
	 public const int ADAPTERATTRIBUTEID_OVERLAYSUPPORT = 14;
	
	 /// <summary>
	 /// These are the values for the AGPSpeed setter. Each equals its speed multiplier, so the set
	 /// is 1, 2 and 4, with no 3.
	 /// </summary>
	 public const int AGPSPEED_1X = 1;
	 public const int AGPSPEED_2X  = 2;
	 public const int AGPSPEED_4X  = 4;
 
	 /// <summary>
	 /// Each on/off pair below uses 1 for on and 2 for off, so 0 is neither.
	 /// </summary>
	 public const int DX10BITSFRAMEBUFFER_ON = 1;
	 public const int DX10BITSFRAMEBUFFER_OFF = 2;
	 /// <summary>
	 /// The full-screen antialiasing values run from 80 to 84 rather than from 1, and the
	 /// DXFullScreenAntiAliasing setter stores them unchanged.
	 /// </summary>
	 public const int DXFULLSCREENANTIALIASING_USE_4X = 80;
	 public const int DXFULLSCREENANTIALIASING_FORCE_4X = 81;
	 public const int DXFULLSCREENANTIALIASING_USE_16X = 82;
	 public const int DXFULLSCREENANTIALIASING_FORCE_16X = 83;
	 public const int DXFULLSCREENANTIALIASING_NEVER = 84;
	 public const int DXTEXTUREFILTERING_MIPMAPINTERPOLATION_DEFAULT_FILTERING_DEFAULT = 0x00ffffff;
	 /// <summary>
	 /// Hex literals above 0x7FFFFFFF do not fit an int, so they are cast with unchecked and become
	 /// negative; the 0x00ffffff value just before fits and stays positive.
	 /// </summary>
	 public const int DXTEXTUREFILTERING_MIPMAPINTERPOLATION_DEFAULT_FILTERING_FORCEBILINEAR =unchecked((int) 0xffff0202);
	 public const int DXTEXTUREFILTERING_MIPMAPINTERPOLATION_DEFAULT_FILTERING_FORCEANISOTROPIC = unchecked((int) 0xffff0303);
	 public const int DXTEXTUREFILTERING_MIPMAPINTERPOLATION_FORCELINEAR_FILTERING_DEFAULT = unchecked((int) 0xff02ffff);
	 public const int DXTEXTUREFILTERING_MIPMAPINTERPOLATION_FORCELINEAR_FILTERING_FORCEBILINEAR = unchecked((int) 0xff020202);
	 public const int DXTEXTUREFILTERING_MIPMAPINTERPOLATION_FORCELINEAR_FILTERING_FORCEANISOTROPIC = unchecked((int) 0xff020303);
	 /// <summary>
	 /// This setting has three choices rather than an on/off pair.
	 /// </summary>
	 public const int DXFLIPONVBLANK_ALWAYS_ON = 1;
	 public const int DXFLIPONVBLANK_ALWAYS_OFF = 2;
	 public const int DXFLIPONVBLANK_ON_BY_DEFAULT = 3; // Flip on VBL by default.
	 public const int DXPOLYGONOFFSETMETHOD_FAVOR_QUALITY = 1;
	 public const int DXPOLYGONOFFSETMETHOD_FAVOR_PERFORMANCE = 2;
	 public const int DESKTOP10BITS_ON = 1;
	 public const int DESKTOP10BITS_OFF = 2;
	 public const int DESKTOPLINEANTIALIASING_ON = 1;
	 public const int DESKTOPLINEANTIALIASING_OFF = 2;
	 public const int DESKTOPTEXTANTIALIASING_ON = 1;
	 public const int DESKTOPTEXTANTIALIASING_OFF = 2;
	 public const int MOTIONCOMP_ON = 1;
	 public const int MOTIONCOMP_OFF = 2;
	 public const int OVERLAYSUPPORT_ON = 1;
	 public const int OVERLAYSUPPORT_OFF = 2;

	 // Generic Display Device attribute IDs
	 public const int DISPLAYATTRIBUTEID_LARGECURSORS = 1;
	 /// <summary>
	 /// Display attribute IDs, 1 to 6, restart at 1 and so share values with the adapter IDs
	 /// (LARGECURSORS and BUSMASTERING are both 1); an ID has meaning only together with the escape
	 /// that carries it.
	 /// </summary>
	 public const int DISPLAYATTRIBUTEID_COLORCURSORS = 2;
	 public const int DISPLAYATTRIBUTEID_ALPHACURSORS = 3;
	 public const int DISPLAYATTRIBUTEID_DEVICEBITMAPCACHING = 4;
	 public const int DISPLAYATTRIBUTEID_ALTERNATEFILLPOLYGONS = 5;
	 public const int DISPLAYATTRIBUTEID_PORTRAIT = 6;

	 // Generic Output device attribute IDs
	 public const int OUTPUTATTRIBUTEID_TVSTANDARD = 1;
	 /// <summary>
	 /// Output attribute IDs restart at 1 as well, and the TV standard values that follow are
	 /// numbered 1 to 3.
	 /// </summary>
	 public const int TVSTANDARD_NTSC = 1;
	 public const int TVSTANDARD_PAL = 2;
	 public const int TVSTANDARD_PAL60 = 3;
}

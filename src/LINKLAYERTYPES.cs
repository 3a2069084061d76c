/*
 * Link-layer kinds passed to SetActiveNetwork and EnableLinkLayerAsync; real values run 0 to 10,
 * with NONE at -1 and LAST at 11.
 */
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
	[Guid("6F808A08-1D1B-45A5-9324-B0A1C9676099")]
	public enum LINKLAYERTYPES
	{
		ENUM_LL_NONE = -1,
		ENUM_LL_LOCAL = 0,
		ENUM_LL_USB_DEV = 1,
		ENUM_LL_USB_HOST = 2,
		ENUM_LL_BT = 3,
		ENUM_LL_RADIO = 4,
		ENUM_LL_RS232 = 5,
		ENUM_LL_WIFI = 6,
		ENUM_LL_SLIP_USBD = 7,
		ENUM_LL_MCRADIO = 8,
		ENUM_LL_TCPIP = 9,
		ENUM_LL_DS_SERIAL = 10,
		ENUM_LL_LAST = 11
	}
}

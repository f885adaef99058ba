// Stand-in for the host program (part of XgoHost): the add-ons' layers that the host creates for
// virtual layers, handed to the host's API stand-in (stubs/host/xgo_types.cpp) with the bridge's
// entry points that reach a layer, so that an add-on's XgoVLayer_GetParameters, SetParameters and
// EditParameters calls go to the layer as the host's own calls do.
using System.Runtime.InteropServices;

namespace XgoHost
{
	internal static unsafe class HostLayers
	{
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool GetParametersEntry(CDotNetVLayer* p, uint* dwParamLen, sbyte* szParam);
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool SetParametersEntry(CDotNetVLayer* p, sbyte* szParam);
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool EditParametersEntry(CDotNetVLayer* p);

		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_AddVLayer")]
		private static extern int XgoHost_AddVLayer(int xgoMap, uint wType, uint wLayer, CDotNetVLayer* layer, GetParametersEntry get, SetParametersEntry set, EditParametersEntry edit);
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_RemoveVLayer")]
		private static extern void XgoHost_RemoveVLayer(CDotNetVLayer* layer);

		// Kept for the life of the process: the host keeps their native pointers.
		private static readonly GetParametersEntry s_get = Module1.GetVLayerParameters;
		private static readonly SetParametersEntry s_set = Module1.SetVLayerParameters;
		private static readonly EditParametersEntry s_edit = Module1.EditVLayerParameters;

		/// <summary>
		/// The layer created for the virtual layer wLayer (its subtype ID) of type wType; nothing
		/// for a null layer.
		/// </summary>
		internal static void Add(int xgoMap, uint wType, int wLayer, CDotNetVLayer* layer)
		{
			if (layer != null)
			{
				XgoHost_AddVLayer(xgoMap, wType, (uint)wLayer, layer, s_get, s_set, s_edit);
			}
		}

		internal static void Remove(CDotNetVLayer* layer)
		{
			XgoHost_RemoveVLayer(layer);
		}
	}
}

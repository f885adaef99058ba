/*
 * Request runner for CGeoNetwork. The caller invokes DefineParam, then Start and GetDialogResult,
 * then GetReturnValue when the result is OK, and finally Stop.
 */
using System.Windows.Forms;
namespace VelteRio.Interop.GeoNetwork
{
	/// <summary>
	/// Summary description for IConnectHttp.
	/// </summary>
	public interface IConnectHttp
	{
		void ExecuteImport();
		string GetReturnValue();
		void DefineParam(string stgUrl,string stgParam,ref CGeoNetworkHttpConnection cHttpConnectionGeoNetwork);
		DialogResult GetDialogResult();
		void Start();
		bool IsFinish();
		void Stop();
	}
}

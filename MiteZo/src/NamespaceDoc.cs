namespace MiteZo
{
/// <summary>
/// This is the class library for the .NET Edition. 
/// The .NET Edition provides an easy-to-use/simple wrapper that is made to replace the ActiveX controls (In XGO version, ActiveX are replaced with MiteZo).
/// This class library implements common mapping tasks such as opening maps, obtaining properties, 
/// zooming or refreshing.
///
/// The .NET edition internally uses .NET interoperability mechanism (called Platform Invoke) to 
/// communicate with the native DLL "XGNDevAPI.DLL". The native dll provides map editing and other functionalities.
/// The native DLL must be accessible (by copying the XGNDevAPI.DLL into the application bin folder) for 
/// the .NET code to run.
///
///<h1>Threading and memory management: disposing wrapped objects</h1>
///MiteZo objects instances are only created for objects that are already alive in realtime XGO. That is, objects already created when the application is running. For example, if a map is open, an object instance representing the map in the XGO session, can be accessed from a MiteZo instance. So you must know that objects might become unavailable at any point in time. Moreover the MiteZo instance may still exist after the object in XGO is deleted or not available.
///<para>
///.NET framework uses reference to delete an object. If you store a reference object in an array, or declare a global variable, you must set it to null in order to have the .NET framework deleting the object.</para>
/// </summary>
	public class NamespaceDoc
	{
		/// <summary>
		/// Empty type that carries the namespace documentation only.
		/// </summary>
		public NamespaceDoc()
		{
		}
	}
}

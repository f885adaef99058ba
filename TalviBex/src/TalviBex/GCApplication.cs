using System;
using TalviBex;

namespace TalviBex
{
	/// <summary>
	/// GCApplication is an object that represents the GC application itself. It stands at the root of the ValtaVo object model.
	/// Currently, a single GCApplication object exists for the whole program.
	/// If more than one connection to the GC api library is instanciated, several GCApplication objects will be created.
	/// You should keep a single instance of this object throughout your code.
	/// </summary>
	[Obsolete("Use ValtaVo.ValtaVo.GCApplication instead")]
	public class GCApplication
	{
		private IXgoApi m_XgoApi;

		/// <summary>
		/// Creates a new GCApplication object attached to a XgoApi object.
		/// </summary>
		/// <param name="api">An alread instanciated XgoAPI object</param>
		public GCApplication(IXgoApi api)
		{
			m_XgoApi = api;
		}

		/// <summary>
		/// The IXgoApi object attached to this GCApplication.
		/// </summary>
		public IXgoApi Api
		{
			get{return m_XgoApi;}
		}

		/// <summary>
		/// An Enumeration object wrapping the collection of documents currently open in GC C++. 
		/// </summary>
		public GCDocuments Documents
		{get{return new GCDocuments(Api);}}

		/// <summary>
		/// Returns a wrapper owning a new native geometry; the caller is responsible for releasing
		/// it.
		/// </summary>
		public GCGeometry Create_Geometry(GEOMETRY_KIND kind)
		{
			GEOGEOMETRY geom = Api.Geom_Create(kind);
			return new GCGeometry(Api, geom);
		}
	}
}

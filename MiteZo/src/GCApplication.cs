/*
 * Wraps an API object as the application root, passing it to each new documents list or geometry
 * it creates.
 */
namespace MiteZo
{
public class GCApplication
{
		private IXgoApi m_XgoApi;

		public GCApplication(IXgoApi api)
		{
			m_XgoApi = api;
		}
 
		public IXgoApi Api { get {return m_XgoApi;}}

		public GCDocuments Documents { get { return new GCDocuments(Api);}}

		public GCGeometry Create_Geometry(GEOMETRY_KIND kind)
		{
			GEOGEOMETRY geom = Api.Geom_Create(kind);

			return new GCGeometry(Api, geom);
		}
}
}

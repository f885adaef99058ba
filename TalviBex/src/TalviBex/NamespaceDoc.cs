namespace TalviBex
{
    /// <summary>
    /// This is the backward compatibility category of classes encapsulating the unamanaged objects provided by and internally using the API.
    /// We found if better to use other recent ValtaVo categories closer to the 'metier', namely :
    /// 
    /// ValtaVo.Colors
    /// ValtaVo.Data
    /// ValtaVo.Exceptions
    /// ValtaVo.GDK
    /// ValtaVo.Geometry
    /// ValtaVo.ValtaVo
    /// ValtaVo.Map
    /// ValtaVo.Menus
    /// ValtaVo.Sql
    /// 
    /// and use a solid error and exception mechanism, from which the backward compatibility category suffer. 
	/// </summary>
    /// <seealso cref="ValtaVo.Data">ValtaVo.Data</seealso>
    /// <seealso cref="ValtaVo.Data.MapObject">ValtaVo.Data.MapObject</seealso>
	public class NamespaceDoc
	{
		/// <summary>
		/// Exists only so that documentation can be attached to the namespace.
		/// </summary>
		public NamespaceDoc()
		{
		}
	}
}

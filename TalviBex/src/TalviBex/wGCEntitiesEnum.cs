/*
 * Adapts a cursor-style entity walk (GetFirst, GetNext, GetCurrentObject, Release) to IEnumerable
 * so callers can use foreach. The nested enumerator reads Ready to choose between starting and
 * advancing the walk, and it releases the walk when GetNext reports the end or when Reset is
 * called. Every virtual member here returns false or null or does nothing, so enumeration yields
 * no items unless a subclass overrides them.
 */
using System ;
using System.Collections ;
using System.Diagnostics.CodeAnalysis ;

namespace TalviBex
{
    /// <summary>
    /// Class wGCEntitiesEnum.
    /// </summary>
    [SuppressMessage( "Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes" )]
    [Obsolete]
    public class wGCEntitiesEnum : wGCBase, IEnumerable 
    {
        public wGCEntitiesEnum( IXgoApi xgoApi, GEOMAP mapID ) : base( xgoApi, mapID )
        {
        }

        public wGCEntitiesEnum( IXgoApi xgoApi ) : base( xgoApi )
        {
        }

        /// <summary>
        /// The enumerator reads this before each step and in Current; while it is false, MoveNext
        /// starts a new walk through GetFirst instead of advancing.
        /// </summary>
        public virtual bool Ready
        {
            get
            {
                return false ;
            }
        }

        /// <summary>
        /// Returns true if enumeration is active.
        /// </summary>
        public virtual	bool	GetFirst()
        {
            return false ;
        }

        /// <summary>
        /// Returns true on success.
        /// </summary>
        public virtual	bool	GetNext()
        {
            return false ;
        }
		
        [SuppressMessage( "Microsoft.MSInternal", "CA910:DeclareTypesInMicrosoftOrSystemNamespace", Justification = "Members name coherant with signatures of API XGo" )]
        [SuppressMessage( "Microsoft.MSInternal", "CA913:UseMicrosoftOrSystemNamespaceTypes", Justification = "part of .Net Framework" ), 
        SuppressMessage( "Microsoft.Usage", "CA2210:AssembliesShouldHaveValidStrongNames", Justification = "Some assembly are loaded dynamically" )]
        public virtual	void	Release()
        {
        }

        public virtual object GetCurrentObject()
        {
            return null ;
        }

        #region IEnumerable Members

        /// <summary>
		/// Returns an enumerator that iterates through objets of
        /// the enumeration.
		/// </summary>
		/// <returns>An IEnumerator that can be used to iterate through 
		/// objet of the enumeration.</returns>
		public virtual IEnumerator GetEnumerator()
        {
            // Each call wraps this same object, so enumerators share its cursor state instead of
            // keeping their own position.
            return new EntitiesEnumerator( this ) ;
        }

        #endregion

        private class EntitiesEnumerator : IEnumerator
        {
            private wGCEntitiesEnum m_entities ;

            public EntitiesEnumerator( wGCEntitiesEnum entities )
            {
                m_entities = entities ;
            }

            #region IEnumerator Members

            public	bool MoveNext()
            {
                bool bRet = false ;

                // Example: with two entities the calls run GetFirst, then GetNext, then a GetNext
                // that returns false and triggers Release; a false result from GetFirst does not
                // call Release.
                if( false == m_entities.Ready )
                    bRet = m_entities.GetFirst() ;
                else
                {
                    bRet = m_entities.GetNext() ;
                    if( false == bRet )
                        m_entities.Release() ;
                }

                return bRet ;
            }

            public object Current
            {
                get 
                {
                    // Reading Current before a walk has started throws, as the IEnumerator
                    // contract expects.
                    if( false == m_entities.Ready )
                        throw new InvalidOperationException() ;
            
                    return m_entities.GetCurrentObject() ;
                }
            }

            public void Reset()
            {
                m_entities.Release();
            }

            #endregion
        }
    }
}

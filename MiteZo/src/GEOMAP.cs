/*
 * Holds a map id as one int; IsValid is true for any non-zero value.
 */
namespace MiteZo
{
using System;
	[Serializable]
	public struct GEOMAP
	{
		// Methods
        public bool IsValid()
        {
            if (val != 0)
            {
                return true;
            }

            return false;
        }
        // Fields
		public int val;
	}		
}

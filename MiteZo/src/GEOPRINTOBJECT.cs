/*
 * Wraps one int value; IsValid is true for any non-zero value.
 */
namespace MiteZo
{
using System;
	[Serializable]
	public struct GEOPRINTOBJECT
	{
		// Methods
        public bool IsValid() {
            if (val != 0) {
                return true;
            }

            return false;
        }
		
		// Fields
		public int val;
	}
}

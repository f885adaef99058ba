/*
 * Wraps one int; IsValid is true for any non-zero value, negatives included.
 */
namespace MiteZo
{
using System;

    [Serializable]
    public struct GEODASHEDLINES
    {
        // Fields
		public int val;

        // Methods
        public bool IsValid() {
            if (val != 0) {
                return true;
            }
            return false;
        }
    }
}

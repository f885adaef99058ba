/*
 * Wraps one int; IsValid is true for any non-zero value, negatives included.
 */
namespace MiteZo
{
using System;

    [Serializable]
    public struct GEODATAEXCHANGECONFIGID {
        public int val;

        public bool IsValid()
        {
            if (val != 0) {
                return true;
            }
            return false;
        }
    }
}

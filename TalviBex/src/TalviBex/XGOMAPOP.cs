/*
 * Internal map-operation code enum whose single member, FORMULA, is 0.
 */
using GcAppClasses = TalviBex;

namespace TalviBex {
    enum XGOMAPOP {
        FORMULA
    };
}

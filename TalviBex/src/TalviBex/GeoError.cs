/*
 * Error-log severity bits, which combine as Severity1 | Severity3 = 5, and a two-flag summary of a
 * check's outcome.
 */
using System;
using TalviBex;
using GeomFields = TalviBex.GEOSHEETFIELDINFO;

namespace TalviBex {
    [Flags]
    public enum ErrorLogFlags : int {
        None      = 0,
        Severity1 = 1,
        Severity2 = 2,
        Severity3 = 4
    };

    [Serializable]
    public struct GEOCHECKSUMMARY {
        public bool bHasWarningsOrErrors;
        public bool bHasFatalError;
    };
}

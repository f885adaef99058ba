/*
 * Declares the export-filter contract, with setup through SetExportParameters (map, file, iterator
 * kind and ID) and Init, Execute and End steps, and a serializable record holding the filter's
 * name, file specs and iterator flag.
 */
using System;

namespace TalviBex {
    public interface IExportFilter {
        bool Init();
        // Exports one object. Returns FALSE to cancel exportation.
        bool Execute();
        bool End();

        string m_strFilterName { get; }
        string m_strFileSpecs { get; }
        bool m_bManagesIterator { get; }

        void SetExportParameters(GEOMAP gcMap, string strFile,
                                 int iIteratorKind, int iIteratorID);
    };

    [Serializable]
    public struct GEOEXPORTFILTER {
        public ushort wVersion;
        public string efFilterName;
        public string efFileSpecs;
        public bool efManagesIterator;
    };
}

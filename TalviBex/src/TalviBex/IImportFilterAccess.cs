/*
 * Declares the import-filter contract, which gets a map and a file list and then goes through
 * Init, ImportLine and Close(int), and a serializable name and file-spec record.
 */
using System;
using System.Text;
using TalviBex;

namespace TalviBex {
    public interface IImportFilter {
        string m_strFilterName { get; }
        string m_strFileSpecs { get; }
        void SetImportParameters(GEOMAP gcMap, System.Collections.ArrayList lstFiles);

        bool Init();
        /// <summary>
        /// strLine is passed by ref, so an implementation may edit the builder in place or swap in
        /// a new instance that the caller then sees.
        /// </summary>
        bool ImportLine(ref StringBuilder strLine );
        bool Close(int iNrImported);

        [Obsolete("This method is not used anymore, but it must be implemented anyway (just implement it and return <b>false</b>)")]
        bool Import();
        [Obsolete("This method is not used anymore, but it must be implemented anyway (just implement it and return <b>false</b>)")]
        bool Close();
    };

    [Serializable]
    public struct GEOIMPORTFILTER {
        public ushort wVersion;
        public string ifFilterName;
        public string ifFileSpecs;
    };
}

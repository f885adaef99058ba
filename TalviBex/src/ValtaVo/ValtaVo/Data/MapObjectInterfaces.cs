using TalviBex;

namespace ValtaVo.ValtaVo.Data
{
    /// <summary>
    /// read access to the values, appearance and geometry of a map object
    /// </summary>
    public interface IMapObjectReading
    {
        /// <summary>
        /// A field can be null. Check this before reading a value whose null form would otherwise
        /// be ambiguous.
        /// </summary>
        bool IsNullValue(int iFieldID);

        /// <summary>
        /// The method returns false when the value could not be read. The out value should then not
        /// be used.
        /// </summary>
        bool GetTextValue(int iFieldID, out string strTextValue);

        bool GetFormattedTextValue(int iFieldID, out string strTextValue);

        bool GetNumericValue(int iFieldID, out double dValue);

        /// <summary>
        /// The value is passed by ref, so the caller provides the GEOVALUE that receives the
        /// result.
        /// </summary>
        bool GetValue(int iFieldID, ref GEOVALUE geoValue);

        Appearance GetAppearance();

        Geometry GetGeometry();
    }

    /// <summary>
    /// write access to the values, appearance and geometry of a map object
    /// </summary>
    public interface IMapObjectWriting
    {
        /// <summary>
        /// Each setter returns false when the write is not done, so callers should check the
        /// result.
        /// </summary>
        bool SetNullValue(int iFieldID);

        bool SetTextValue(int iFieldID, string strTextValue);

        bool SetNumericValue(int iFieldID, double dValue);

        bool SetValue(int iFieldID, GEOVALUE geoValue);

        bool SetAppearance(Appearance gcAppearance);

        bool SetGeometry(Geometry gcGeometry);
    }

    /// <summary>
    /// a classification item of the map structure, with an identifier and a name
    /// </summary>
    public interface IMapStructureClassification
    {
        uint ID
        {
            get;
        }

        string Name
        {
            get;
        }

        /// <summary>
        /// The method returns false when the rename is not done, and the Name property then keeps
        /// its old value.
        /// </summary>
        bool ChangeName(string strNewName);
    }

    /// <summary>
    /// a set of map objects
    /// </summary>
    public interface IMapObjectsSet
    {
        void Flash(uint nbTime);

        uint Count
        {
            get;
        }
    }
}

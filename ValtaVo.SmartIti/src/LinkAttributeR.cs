using System;

namespace ValtaVo.SmartIti
{
	/// <summary>
	/// Class for reading link attributes from a link
	/// </summary>
	public class LinkAttributeR : IDisposable
	{
		#region Private members
        /// <summary>
        /// Zero means no native reader. Every method checks IsValid first, so an empty reader
        /// yields false, "" or 0 instead of calling native code.
        /// </summary>
        IntPtr m_ptrAttributes;
		#endregion

		/// <summary>
		/// Allocate a new link attribute object
		/// </summary>
		/// <param name="graph">Graph of process</param>
		public LinkAttributeR(Graph graph)
		{
            m_ptrAttributes = SmartItiWrapper.SmartIti_AttributeForReading_Create(graph.GraphPtr);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public LinkAttributeR()
		{
			// Leaves the reader empty until Create is called.
			m_ptrAttributes = (IntPtr)0;
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~LinkAttributeR()
		{
			// Releases the native reader when Dispose was never called.
			Dispose();
		}

		/// <summary>
		/// Determine if this attribute reader is valid for use
		/// </summary>
		/// <returns>True if valid, false if invalid</returns>
		public bool IsValid()
		{
			return (m_ptrAttributes != (IntPtr)0);
		}

		/// <summary>
		/// Create a new link attribute object
		/// </summary>
		/// <param name="graph">Graph of process</param>
		public void Create(Graph graph)
		{
			// Releases any reader already held, so calling Create twice does not keep the first
			// one allocated.
			Dispose();
            m_ptrAttributes = SmartItiWrapper.SmartIti_AttributeForReading_Create(graph.GraphPtr);
		}

		/// <summary>
		/// Reset contents and iterator for this attribute object
		/// </summary>
		/// <returns>Boolean true if successful</returns>
		public bool Reset()
		{
            // && short-circuits, so the native reset is skipped for an empty reader.
            return (IsValid() && SmartItiWrapper.SmartIti_AttributeForReading_Reset(m_ptrAttributes) != 0);
		}

		/// <summary>
		/// Get the attributes from the specified physical link ID
		/// </summary>
		/// <param name="physicalLinkID">Physical link ID</param>
		/// <param name="fillDefaultValues">Fill in empty attributes with default values</param>
		/// <returns>Boolean true if successful</returns>
		public bool GetFromLink(LinkID_Physical physicalLinkID, bool fillDefaultValues)
		{
            return (IsValid() && SmartItiWrapper.SmartIti_AttributeForReading_GetFromLink(m_ptrAttributes, physicalLinkID, fillDefaultValues) != 0);
		}

		/// <summary>
		/// Get the name attribute of the link ID of these attributes
		/// </summary>
		/// <returns>The name string of the link. If method fails return empty string</returns>
        public unsafe string GetLinkName()
        {
            if (IsValid())
            {
                IntPtr ptr = SmartItiWrapper.SmartIti_AttributeForReading_GetName(m_ptrAttributes);
                if (ptr != (IntPtr)0)
                {
                    // new string(char*) copies UTF-16 characters up to the first null character,
                    // so the native text must be wide and null-terminated. Later changes to the
                    // native buffer do not affect the returned string.
                    return new string((char*)ptr);
                }
                return "";
            }
            return "";
        }

		/// <summary>
		/// Get the type attribute of the link ID of these attributes
		/// </summary>
		/// <returns>The type string of the link. If method fails return empty string</returns>
        public unsafe string GetLinkType()
        {
            if (IsValid())
            {
                IntPtr ptr = SmartItiWrapper.SmartIti_AttributeForReading_GetType(m_ptrAttributes);
                if (ptr != (IntPtr)0)
                {
                    return new string((char*)ptr);
                }
                return "";
            }
            return "";
        }

		/// <summary>
		/// Get the number of attribute fields in these link attributes
		/// </summary>
		/// <returns>The number of link attribute fields. If method fails return 0</returns>
		public uint GetNumberOfFields()
		{
			if (IsValid())
			{
                // 0 is also returned for an empty reader, the same value as a link with no fields.
                return SmartItiWrapper.SmartIti_AttributeForReading_GetNbFields(m_ptrAttributes);
			}
			return 0;
		}

		/// <summary>
		/// Get the attribute field name of the link at the specified field index
		/// </summary>
		/// <param name="fieldIndex">Field Index</param>
		/// <returns>The name string of the link field. If method fails return empty string</returns>
        public unsafe string GetFieldName(uint fieldIndex)
        {
            if (IsValid())
            {
                // fieldIndex is not range-checked here; a null native result becomes "".
                IntPtr ptr = SmartItiWrapper.SmartIti_AttributeForReading_GetFieldName(m_ptrAttributes, fieldIndex);
                if (ptr != (IntPtr)0)
                {
                    return new string((char*)ptr);
                }
                return "";
            }
            return "";
        }

		/// <summary>
		/// Get the attribute field value of the link at the specified field index
		/// </summary>
		/// <param name="fieldIndex">Field Index</param>
		/// <returns>The value string of the link field. If method fails return empty string</returns>
        public unsafe string GetFieldValue(uint fieldIndex)
        {
            if (IsValid())
            {
                IntPtr ptr = SmartItiWrapper.SmartIti_AttributeForReading_GetFieldValByPos(m_ptrAttributes, fieldIndex);
                if (ptr != (IntPtr)0)
                {
                    return new string((char*)ptr);
                }
                return "";
            }
            return "";
        }

		/// <summary>
		/// Get the attribute field value of the link named by fieldName
		/// </summary>
		/// <param name="fieldName">Field Name</param>
		/// <returns>The value string of the link field. If method fails return empty string</returns>
        public unsafe string GetFieldValue(string fieldName)
        {
            if (IsValid())
            {
                IntPtr ptr = SmartItiWrapper.SmartIti_AttributeForReading_GetFieldValue(m_ptrAttributes, fieldName);
                if (ptr != (IntPtr)0)
                {
                    return new string((char*)ptr);
                }
                return "";
            }
            return "";
        }

		/// <summary>
		/// De-allocate storage for these link attributes
		/// </summary>
		public void Dispose()
		{
			// The pointer is cleared whether or not anything was released, so a second call is
			// harmless.
			if (IsValid())
			{
                SmartItiWrapper.SmartIti_AttributeForReading_Release(m_ptrAttributes);
			}
			m_ptrAttributes = (IntPtr)0;
		}
	}
}

/*
 * Exposes the field definitions of one class and subclass in a map as a collection that can also
 * add new fields. Lookups by name go through GetFieldNumber and lookups by numeric ID through
 * GetFieldKindAny. Each lookup treats a 0 result as absent and builds a fresh Field on a hit.
 * Enumeration walks the API's first/next field calls with the level filter kept in m_flfFilter,
 * which the public Filter property converts to and from the simpler EnumFilter flags.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace ValtaVo.ValtaVo.Data
{
    public class Fields : MapDependent, IEnumerable<Field>
        , IStringKeyCollectionR<Field>
        , ISignedNumericKeyCollectionR<Field>
    {
        private bool m_bNotFilterable;
        private bool m_bReadOnly;
        private uint m_uiClassID;
        private uint m_uiSubclassID;
        /// <summary>
        /// This is the level filter passed to the first/next field calls during enumeration. It is
        /// read at every step, so changing Filter mid-enumeration affects the remaining steps.
        /// </summary>
        private TalviBex.FIELD_LEVEL_FLAG m_flfFilter = TalviBex.FIELD_LEVEL_FLAG.ALL;

        internal Fields(TalviBex.IXgoApi xgoApi, TalviBex.GEOMAP mapID, UInt32 ClassID, UInt32 SubClassID, bool bNotFilterable, bool bReadOnly) : base(xgoApi, mapID)
        {
            this.m_uiClassID = ClassID;
            this.m_uiSubclassID = SubClassID;
            this.m_flfFilter = TalviBex.FIELD_LEVEL_FLAG.ALL;
            this.m_bNotFilterable = bNotFilterable;
            this.m_bReadOnly = bReadOnly;
        }
        /// <summary>
        /// This overload leaves the collection writable, so Add is permitted.
        /// </summary>
        internal Fields(TalviBex.IXgoApi xgoApi, TalviBex.GEOMAP mapID, UInt32 ClassID, UInt32 SubClassID) : base(xgoApi, mapID)
        {
            this.m_uiClassID = ClassID;
            this.m_uiSubclassID = SubClassID;
            this.m_flfFilter = TalviBex.FIELD_LEVEL_FLAG.ALL;
            this.m_bNotFilterable = false;
            this.m_bReadOnly = false;
        }
        public UInt32 ClassID { get { return this.m_uiClassID; } }
        public UInt32 SubClassID { get { return this.m_uiSubclassID; } }

        [Flags]
        public enum EnumFilter
        {
            NodeOnly = 0x0001,
            VirtualLayer = 0x0002
        }

        /// <summary>
        /// NodeOnly is reported whenever any one of the GLOBAL, COMMON or STANDARD bits is missing,
        /// and VirtualLayer whenever VLAYER is present. With all three level bits present and no
        /// VLAYER, the result is 0.
        /// </summary>
        private Fields.EnumFilter FieldLevelFlagToEnumFilter(TalviBex.FIELD_LEVEL_FLAG flf)
        {
            Fields.EnumFilter ef = 0;
            if ((flf & TalviBex.FIELD_LEVEL_FLAG.GLOBAL) == 0
                || (flf & TalviBex.FIELD_LEVEL_FLAG.COMMON) == 0
                || (flf & TalviBex.FIELD_LEVEL_FLAG.STANDARD) == 0
                )
                ef |= EnumFilter.NodeOnly;
            if ((flf & TalviBex.FIELD_LEVEL_FLAG.VLAYER) != 0)
                ef |= EnumFilter.VirtualLayer;
            return ef;
        }

        /// <summary>
        /// NodeOnly narrows the filter to the single level matching this collection: STANDARD when
        /// a subclass is set, else COMMON when a class is set, else GLOBAL. For ClassID 4 and
        /// SubClassID 0 this gives COMMON, which reads back through Filter as NodeOnly because
        /// GLOBAL and STANDARD are absent. Without NodeOnly, all three levels are kept.
        /// </summary>
        private TalviBex.FIELD_LEVEL_FLAG EnumFilterToFieldLevelFlag(Fields.EnumFilter ef)
        {
            TalviBex.FIELD_LEVEL_FLAG flf = TalviBex.FIELD_LEVEL_FLAG.ALL;
            if ((ef & EnumFilter.NodeOnly) != 0)
            {
                if (m_uiSubclassID != 0)
                    flf = TalviBex.FIELD_LEVEL_FLAG.STANDARD;
                else if (m_uiClassID != 0)
                    flf = TalviBex.FIELD_LEVEL_FLAG.COMMON;
                else
                    flf = TalviBex.FIELD_LEVEL_FLAG.GLOBAL;
            }
            else
                flf = TalviBex.FIELD_LEVEL_FLAG.GLOBAL | TalviBex.FIELD_LEVEL_FLAG.COMMON | TalviBex.FIELD_LEVEL_FLAG.STANDARD;
            // VLAYER is OR-ed on top of whichever level choice was made above.
            if ((ef & EnumFilter.VirtualLayer) != 0)
                flf |= TalviBex.FIELD_LEVEL_FLAG.VLAYER;

            return flf;
        }

        public EnumFilter Filter
        {
            get { return FieldLevelFlagToEnumFilter(this.m_flfFilter); }
            set { m_flfFilter = EnumFilterToFieldLevelFlag(value); }
        }

        public bool ReadOnly { get { return this.m_bReadOnly; } }

        public bool Add(string strField, Field.FieldKind standardKind)
        {
            return this.Add(strField, (int)standardKind);
        }

        public bool Add(String strField, int specificKind)
        {
            // A read-only collection throws ReadOnlyClassException instead of returning false.
            if (!ReadOnly)
            {
                bool bAdded = false;
                // A one-element array is passed by ref so the API can write its outcome back into
                // xatFlags of that same record.
                TalviBex.GEOADDTSTF[] addT = new TalviBex.GEOADDTSTF[1];
                addT[0].Init();
                // Class and subclass IDs are narrowed to 16 bits for the record.
                addT[0].xatType = (UInt16)this.m_uiClassID;
                addT[0].xatSubType = (UInt16)this.m_uiSubclassID;
                addT[0].xatFieldName = strField;
                addT[0].xatKind = specificKind;
                this.Api.AddTypeSubTypeFields(this.MapID, ref addT);
                // Only an exact ADDED flag counts as success; any other flag value returns false.
                if (addT[0].xatFlags == TalviBex.TSTF_ADD_FLAG.ADDED)
                {
                    bAdded = true;
                }
                return bAdded;
            }
            throw new ReadOnlyClassException(MethodInfo.GetCurrentMethod());
        }


        public bool Add(String strField, TalviBex.VALUE_KIND genericKind)
        {
            return this.Add(strField, (int)genericKind);
        }

        private bool IsFieldPositionOKForNode(int iFieldID)
        {
            return true;
        }

        public Field this[string strFieldName]
        {
            get
            {
                Field field = null;
                // GetFieldNumber returns 0 for an unknown name, and in that case the indexer
                // returns null rather than throwing.
                int iField = Api.GetFieldNumber(MapID, m_uiClassID, m_uiSubclassID, strFieldName);
                if (iField != 0 && IsFieldPositionOKForNode(iField))
                {
                    field = new Field(Api, MapID, m_uiClassID, m_uiSubclassID, iField);
                }
                return field;
            }
        }

        //IStringKeyCollectionR<Field> IMPLEMENTATION
        public bool Contains(string strFieldName)
        {
            return (0 != Api.GetFieldNumber(MapID, m_uiClassID, m_uiSubclassID, strFieldName));
        }

        public Field this[int iFieldID]
        {
            get
            {
                Field field = null;
                // A nonzero kind from GetFieldKindAny is taken as proof that the ID exists. The
                // Field is built from the requested ID, not from the returned kind.
                int iField = Api.GetFieldKindAny(MapID, m_uiClassID, m_uiSubclassID, iFieldID);
                if (iField != 0 && IsFieldPositionOKForNode(iFieldID))
                {
                    field = new Field(Api, MapID, m_uiClassID, m_uiSubclassID, iFieldID);
                }
                return field;
            }
        }

        //ISignedNumericKeyCollectionR<Field> IMPLEMENTATION
        public bool Contains(int iFieldID)
        {
            // Uses the same existence test as the int indexer, without creating a Field.
            return (0 != Api.GetFieldKindAny(MapID, m_uiClassID, m_uiSubclassID, iFieldID));
        }


        System.Collections.Generic.IEnumerator<Field> IEnumerable<Field>.GetEnumerator()
        {
            // Each call returns a new enumerator positioned before the first field.
            return new IntlFieldsEnumerator(this);
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return new IntlFieldsEnumerator(this);
        }

        /****************************************************************************************
         * IntlFieldsEnumerator CLASS
         ****************************************************************************************/
        private class IntlFieldsEnumerator : IEnumerator<Field>
        {
            private Fields m_ownerFields;
            /// <summary>
            /// Holds 0 before the first field or past the last; otherwise it holds the API field
            /// number of the current position.
            /// </summary>
            private int m_iCurrentField;

            internal IntlFieldsEnumerator(Fields ownerFields)
            {
                m_ownerFields = ownerFields;
            }

            Field IEnumerator<Field>.Current
            {
                get
                {
                    Field field = null;
                    // Current is null before the first MoveNext and after the walk has ended.
                    if (this.m_iCurrentField != 0)
                    {
                        field = new Field(m_ownerFields.Api, m_ownerFields.MapID, m_ownerFields.m_uiClassID, m_ownerFields.m_uiSubclassID, m_iCurrentField);
                    }
                    return field;
                }
            }

            void IDisposable.Dispose()
            {
                m_iCurrentField = 0;
            }
            object IEnumerator.Current
            {
                get { return ((IEnumerator<Field>)this).Current; }
            }
            bool IEnumerator.MoveNext()
            {
                // A zero position restarts from the first field, so calling MoveNext again after
                // it returned false begins the walk again. Reset and Dispose both return to that
                // zero state.
                if (m_iCurrentField == 0)
                    m_iCurrentField = this.m_ownerFields.Api.GetFirstFieldExt(this.m_ownerFields.MapID, m_ownerFields.m_uiClassID, m_ownerFields.m_uiSubclassID, m_ownerFields.m_flfFilter);
                else
                    m_iCurrentField = this.m_ownerFields.Api.GetNextFieldExt(this.m_ownerFields.MapID, m_ownerFields.m_uiClassID, m_ownerFields.m_uiSubclassID, m_iCurrentField, m_ownerFields.m_flfFilter);
                return m_iCurrentField != 0;
            }
            void IEnumerator.Reset()
            {
                this.m_iCurrentField = 0;
            }
        }//class IntlFieldsEnumerator

    }
}

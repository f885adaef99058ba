using System;
using TalviBex;

namespace VelviVia
{
    /// <summary>
    /// The rest of GCFilter: what the dialogs call, driven through Module's messages.
    /// </summary>
    public partial class GCFilter
    {
        /// <summary>
        /// Gives the control its map and the entries to show, then fills it.
        /// </summary>
        public unsafe void Init(GEOMAP mapID, FILTERCTL_FLAGS Flags)
        {
            Module.InitFilter(m_pCtrl, mapID.val, (int)Flags);
        }

        /// <summary>
        /// Selects the entry of this kind and ID; an ID the list does not hold selects the first
        /// entry of the kind.
        /// </summary>
        public unsafe void Select(FILTER_KIND kind, int lID)
        {
            Module.SetFilter(m_pCtrl, (int)kind, lID);
        }

        /// <summary>
        /// Reads back the selected entry, the pair that Iterator_Create and Filter_Create take. Both
        /// stay as they were when nothing is selected.
        /// </summary>
        public unsafe void GetSelected(ref FILTER_KIND kind, ref int lID)
        {
            // The two values travel by pointer in 32-bit message arguments, so they live in
            // memory from the native operator new (below 4 GB).
            int* lpValues = (int*)Module.@new(2 * sizeof(int));
            lpValues[0] = (int)kind;
            lpValues[1] = lID;
            Module.GetFilter(m_pCtrl, lpValues, lpValues + 1);
            kind = (FILTER_KIND)lpValues[0];
            lID = lpValues[1];
            Module.Delete(lpValues);
        }

        /// <summary>
        /// Destroys the host's window and deletes the native control. Disposing and the handle's
        /// destruction both come here; the second call finds nothing left to do.
        /// </summary>
        protected unsafe void DestroyGCControl()
        {
            if (m_pCtrl != null && !m_bDestroying)
            {
                m_bDestroying = true;
                CGC_MFCCtl.DestructRoots((byte*)m_pCtrl);
                Module.DestroyControl((CGC_MFCCtl*)m_pCtrl);
                Module.Delete(m_pCtrl);
                m_pCtrl = null;
                m_bDestroying = false;
            }
        }
    }

    /// <summary>
    /// The rest of GCClassList: what the dialogs call, driven through Module's messages.
    /// </summary>
    public partial class GCClassList
    {
        /// <summary>
        /// Lists the objects of every kind: a filter of kinds that an earlier Init set is dropped.
        /// </summary>
        public unsafe void Init(GEOMAP mapID, TalviBex.TSTF_OPTIONS Options, bool AllowMultiSelect)
        {
            Module.SetClassFilter(m_pCtrl, 0);
            Module.InitClassList(m_pCtrl, mapID.val, (int)Options, AllowMultiSelect);
        }

        public unsafe void Init(GEOMAP mapID, VelviVia.GCClassList.TSTF_OPTIONS Options, bool AllowMultiSelect)
        {
            Module.SetClassFilter(m_pCtrl, 0);
            Module.InitClassList(m_pCtrl, mapID.val, (int)Options, AllowMultiSelect);
        }

        /// <summary>
        /// As above, showing only the types and subtypes whose objects are of the kinds of Filter.
        /// </summary>
        public unsafe void Init(GEOMAP mapID, VelviVia.GCClassList.TSTF_OPTIONS Options, TSTF_FILTER Filter, bool AllowMultiSelect)
        {
            Module.SetClassFilter(m_pCtrl, (int)Filter);
            Module.InitClassList(m_pCtrl, mapID.val, (int)Options, AllowMultiSelect);
        }

        public void SelectItem(int wType, int wSubType)
        {
            GEOTSTFNODE node = new GEOTSTFNODE();
            node.Type = (ushort)wType;
            node.SubType = (ushort)wSubType;
            SelectItem(node);
        }

        public unsafe void SelectItem(GEOTSTFNODE node)
        {
            // Passed by pointer in a 32-bit message argument: memory from the native operator new.
            tagXGOTSTFNODE* lpxgoNode = (tagXGOTSTFNODE*)Module.@new((uint)sizeof(tagXGOTSTFNODE));
            lpxgoNode->wType = node.Type;
            lpxgoNode->wSubType = node.SubType;
            lpxgoNode->FLDID = node.FieldID;
            Module.SetNode(m_pCtrl, lpxgoNode);
            Module.Delete(lpxgoNode);
        }

        /// <summary>
        /// The current item; Type, SubType and FieldID are 0 when nothing is selected.
        /// </summary>
        public unsafe GEOTSTFNODE GetCurSel()
        {
            tagXGOTSTFNODE* lpxgoNode = (tagXGOTSTFNODE*)Module.@new((uint)sizeof(tagXGOTSTFNODE));
            lpxgoNode->wType = 0;
            lpxgoNode->wSubType = 0;
            lpxgoNode->FLDID = 0;
            Module.GetNode(m_pCtrl, lpxgoNode);
            GEOTSTFNODE node = new GEOTSTFNODE();
            node.Type = lpxgoNode->wType;
            node.SubType = lpxgoNode->wSubType;
            node.FieldID = lpxgoNode->FLDID;
            Module.Delete(lpxgoNode);
            return node;
        }

        protected unsafe void DestroyGCControl()
        {
            if (m_pCtrl != null && !m_bDestroying)
            {
                m_bDestroying = true;
                CGC_MFCCtl.DestructRoots((byte*)m_pCtrl);
                Module.DestroyControl((CGC_MFCCtl*)m_pCtrl);
                Module.Delete(m_pCtrl);
                m_pCtrl = null;
                m_bDestroying = false;
            }
        }
    }
}

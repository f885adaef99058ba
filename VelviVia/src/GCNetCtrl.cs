/*
 * Wraps native filter and class-list controls in Windows Forms controls. Each wrapper holds a
 * pointer to a native object made by its type's static Create, and links the two sides through
 * GCHandle values stored inside that object. The handle at byte offset 96 is pointed at the
 * wrapper on creation, and the handle at offset 92 is pointed at the current SelectionChanged
 * delegate whenever a handler is added or removed. The list classes build a non-combo native
 * object in their constructor, and the combo subclasses then replace it with a combo one. Handle
 * destruction and Dispose both call DestroyGCControl before the base class cleanup.
 */
using System.Runtime.InteropServices;
using System;
using System.ComponentModel;
using TalviBex;

namespace VelviVia
{
    [Category("ValtaVo controls")]
    public partial class GCFilter : System.Windows.Forms.Control
    {
        /// <summary>
        /// Byte offsets of two 32-bit handle values inside the native object: 92 holds the handle
        /// whose target is the selection delegate, and 96 holds the handle whose target is this
        /// wrapper.
        /// </summary>
        private const int SelectionHandlerHandleOffset = 92;
        private const int ControlHandleOffset = 96;

        /// <summary>
        /// Combined handler list. The event accessors copy it into the native selection handle, and
        /// raise_SelectionChanged invokes it.
        /// </summary>
        protected SelectionChangedEventHandler m_evtPtrSelectionChanged;
        /// <summary>
        /// The members after EvenEmpty are aliases, and several share a value. ALLOWED_DOCS is
        /// 0x1|0x4|0x8|0x10|0x20 = 0x3D and the four TYFF_ names equal it, so Enum.ToString on 0x3D
        /// may print any of those names.
        /// </summary>
        [Flags]
        public enum FILTERCTL_FLAGS
        {
            AllObjects = 0x1,
            NoObjects = 0x2,
            BuiltInLists = 0x4,
            Lists = 0x8,
            Queries = 0x10,
            Views = 0x20,
            EvenEmpty = 0x40,
            // Names that the SmartIso dialogs give to these entries. Separators are only drawn.
            ALLOWED_DOCS = AllObjects | BuiltInLists | Lists | Queries | Views,
            TYFF_POINT2_LINE1_AREA0_FROM_WORLD = ALLOWED_DOCS,
            TYFF_POINT1_LINE2_AREA0_FROM_WORLD = ALLOWED_DOCS,
            TYFF_PICKABLEWOUTINSPECT1_PICKINSPECT2_ALLOBJECTS0_FROM_WORLD = ALLOWED_DOCS,
            TYFF_COPYABLE1_NOTCOPYABLE0_FROM_WORLD = ALLOWED_DOCS,
            FLD_ALL = AllObjects,
            SEL_ALL = BuiltInLists,
            FIL_ALL = Lists,
            FIND_ALL = Queries,
            FCF_DISPLAYALL = AllObjects,
            /// <summary>
            /// Every list kind except AllObjects: 0x4|0x8|0x10|0x20 = 0x3C.
            /// </summary>
            FCF_DISPACTIVES = BuiltInLists | Lists | Queries | Views,
            FCF_EMPTYLIST = EvenEmpty,
            /// <summary>
            /// The only bit above EvenEmpty, and no other member includes it.
            /// </summary>
            FCF_DISPSEPARATORS = 0x80
        }

        /// <summary>
        /// Native object owned by this wrapper. It is null until CreateGCControl runs and is
        /// replaced when that method runs again.
        /// </summary>
        protected unsafe VelviVia.CFilterCtl* m_pCtrl;
        /// <summary>
        /// Set to true by GCFilterCombo before it builds the combo native object.
        /// </summary>
        protected bool m_bIsCombo;
        protected bool m_bDestroying;
        public unsafe GCFilter()
           : base()
        {
            // If CreateGCControl throws, the finally block disposes the base control and the
            // exception still propagates.
            bool success = false;
            try
            {
                this.m_pCtrl = null;
                this.m_bIsCombo = false;
                this.m_bDestroying = false;
                // Builds the non-combo native object, which GCFilterCombo later replaces.
                this.CreateGCControl(false);
                this.m_evtPtrSelectionChanged = null;
                success = true;
            }
            finally
            {
                if (!success)
                {
                     base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Releases the native object when the window handle goes, before the base class handling
        /// runs.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            DestroyGCControl();
            base.OnHandleDestroyed(e);
        }

        public unsafe event SelectionChangedEventHandler SelectionChanged
        {
           add
           {
               // Delegate.Combine returns a new delegate, so the native handle's target is
               // rewritten with it on every add. Before the native object exists, only the field
               // is updated.
               m_evtPtrSelectionChanged = (SelectionChangedEventHandler)System.Delegate.Combine( m_evtPtrSelectionChanged, value);
                if(GetGCControl() != null)
                {
                    // Reads the 32-bit value at offset 92, widens it to IntPtr and converts it to
                    // a GCHandle. The conversion throws if that value is zero.
                    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)((byte*)GetGCControl() + SelectionHandlerHandleOffset));
                    handle.Target = m_evtPtrSelectionChanged;
                }
            }
            remove
            {
               // Delegate.Remove returns null once the last handler is removed, and that null
               // becomes the handle's target.
               m_evtPtrSelectionChanged = (SelectionChangedEventHandler)System.Delegate.Remove(m_evtPtrSelectionChanged, value);
               if(GetGCControl() != null)
               {
                    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)((byte*)GetGCControl() + SelectionHandlerHandleOffset));
                    handle.Target = m_evtPtrSelectionChanged;
               }
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void raise_SelectionChanged(System.Object sender)
        {
            // A null delegate means no handlers, and then nothing is invoked.
            if(m_evtPtrSelectionChanged != null)
            {
                m_evtPtrSelectionChanged(sender);
            }
        }
        /// <summary>
        /// Any existing native object is destroyed first, so a second call replaces the object. The
        /// new object's handle at offset 96 is then pointed at this instance.
        /// </summary>
        protected unsafe void CreateGCControl([MarshalAs(UnmanagedType.U1)] bool bIsCombo)
        {
            // make sure to destroy ValtaVo item if already created
            if ((m_pCtrl) != null)
            {
                this.DestroyGCControl();
            }
            this.m_pCtrl = VelviVia.CFilterCtl.Create(bIsCombo);
            // Only the wrapper handle is written here. The selection handle is written by the
            // event accessors.
            IntPtr p = new System.IntPtr(*(int*)((byte*)m_pCtrl + ControlHandleOffset));
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
            handle.Target = this;
        }
        unsafe protected VelviVia.CFilterCtl* GetGCControl()
        {
            return this.m_pCtrl;
        }
        /// <summary>
        /// Both branches are the same. DestroyGCControl runs whether disposing or finalizing, and
        /// the finally block still runs base cleanup if it throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bManaged)
        {
            if(bManaged)
            {
                 try
                {
                    DestroyGCControl();
                }
                finally
                {
                    base.Dispose(bManaged);
                }
            }
            else
            {
                 try
                {
                    DestroyGCControl();
                }
                finally
                {
                    base.Dispose(bManaged);
                }
            }
        }
     }

    [Category("ValtaVo controls")]
    public class GCFilterCombo : VelviVia.GCFilter
    {
        /// <summary>
        /// The base constructor already created a non-combo native object. CreateGCControl(true)
        /// destroys it and builds a combo one. On failure, base.Dispose(true) reaches
        /// GCFilter.Dispose, which also calls DestroyGCControl.
        /// </summary>
        public GCFilterCombo()
            : base()
        {
            bool success = false;
            try
            {
                m_bIsCombo = true;
                CreateGCControl(true);
                success = true;
            }
            finally
            {
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }
    }

    [Category("ValtaVo controls")]
    public partial class GCClassList : System.Windows.Forms.Control
    {
        /// <summary>
        /// Same offsets as in GCFilter, read here inside the native CTSTFCtl object.
        /// </summary>
        private const int SelectionHandlerHandleOffset = 92;
        private const int ControlHandleOffset = 96;

        protected SelectionChangedEventHandler m_evtPtrSelectionChanged;
        /// <summary>
        /// This overload takes the option enum from TalviBex; the overload below takes the nested
        /// enum of the same name.
        /// </summary>
        [Obsolete("Use the version with the VelviVia.GCClassList.TSTF_OPTIONS enum !")]
        public void Init(GEOMAP mapID,TalviBex.TSTF_OPTIONS Options)
        {
            // Both two-argument forms forward to the three-argument Init with false as the last
            // argument.
            Init(mapID,Options,false);
        }

        public void Init(GEOMAP mapID,VelviVia.GCClassList.TSTF_OPTIONS Options)
        {
            Init(mapID,Options,false);
        }

        public void InitSingleTypeSubType(GEOMAP mapID)
        {
            // TypesSubtypes is 0x2003, that is Types (0x1) plus Subtypes (0x2002).
            Init(mapID,TSTF_OPTIONS.TypesSubtypes,false);
        }

       /// <summary>
       /// TSTF_OBJECTS is 0xF, all four geometry bits. TSTFF_POINT1_LINE2_AREA0_FROM_WORLD is 0x6,
       /// Point and Line only.
       /// </summary>
       [Flags]
        public enum TSTF_FILTER
        {
            Text = 0x1,
            Point = 0x2,
            Line = 0x4,
            Polygon = 0x8,
            // Names that the SmartIso dialogs use.
            TSTFF_POINT1_LINE2_AREA0_FROM_WORLD = Point | Line,
            TSTF_OBJECTS = Text | Point | Line | Polygon,
            TSTF_FILTER_NONGEOGRAPH = TSTF_OBJECTS
        }

        [Flags]
        public enum TSTF_OPTIONS
        {
            Types = 0x1,
            LocalSubtypes = 0x2,
            /// <summary>
            /// Subtypes and the non-Local composites carry bit 0x2000, which has no member of its
            /// own. The Local forms are the same values without it, e.g. Subtypes 0x2002 versus
            /// LocalSubtypes 0x2, or TypesSubtypesFields 0x2007 versus LocalTypesSubtypesFields
            /// 0x7.
            /// </summary>
            Subtypes = 0x2002,
            TypesSubtypes = 0x2003,
            LocalTypesSubtypes = 0x3,
            GlobalFields = 0x8,
            CommonFields = 0x10,
            StandardFields = 0x20,
            VirtualLayers = 0x40,
            AnyType = 0x80,
            VlayerFields = 0x100,
            VlayerProperties = 0x200,
            Fields = 0x4,
            TypesSubtypesFields = 0x2007,
            LocalTypesSubtypesFields = 0x7,
            // Names that the SmartIso dialogs use.
            TSTFO_ACCEPT_ACTIVE_OBJECTS = TypesSubtypes,
            TSTFO_ACCEPT_NO_ACTIVE_OBJECT_HAVING_FIELDS = TypesSubtypes,
            TSTFO_STOP_IF_NO_ACTIVE_OBJECT = TypesSubtypes,
            TSTFO_REFUSE_ALL_NON_ACTIVE_OBJECTS = TypesSubtypes,
            TSTF_OBJECTFLEX = TypesSubtypes,
            TSTF_OPT_CLASEZERO = TypesSubtypes,
            TSTF_OPT_ALLCLASSZERO = AnyType
        }
        /// <summary>
        /// Native CTSTFCtl object owned by this wrapper. It is null until CreateGCControl runs.
        /// </summary>
        protected unsafe VelviVia.CTSTFCtl* m_pCtrl;
        protected bool m_bIsCombo;
        protected bool m_bDestroying;
        public unsafe GCClassList()
           : base()
        {
            // As in GCFilter, a failed CreateGCControl disposes the base control and rethrows.
            bool success = false;
            try
            {
                this.m_pCtrl = null;
                this.m_bIsCombo = false;
                this.m_bDestroying = false;
                this.CreateGCControl(false);
                this.m_evtPtrSelectionChanged = null;
                success = true;
            }
            finally
            {
                if (!success)
                {
                     base.Dispose(true);
                }
            }
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            DestroyGCControl();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// The accessors mirror GCFilter's. The field is rebuilt, and if the native object exists,
        /// it becomes the target of the handle at offset 92.
        /// </summary>
        public unsafe event SelectionChangedEventHandler SelectionChanged
        {
           add
           {
                m_evtPtrSelectionChanged = (SelectionChangedEventHandler)System.Delegate.Combine( m_evtPtrSelectionChanged, value);
                if(GetGCControl() != null)
                {
                    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)((byte*)GetGCControl() + SelectionHandlerHandleOffset));
                    handle.Target = m_evtPtrSelectionChanged;
                }
            }
           remove
            {
               m_evtPtrSelectionChanged = (SelectionChangedEventHandler)System.Delegate.Remove(m_evtPtrSelectionChanged, value);
               if(GetGCControl() != null)
               {
                    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)((byte*)GetGCControl() + SelectionHandlerHandleOffset));
                    handle.Target = m_evtPtrSelectionChanged;
               }
            }

        }

        [System.Runtime.CompilerServices.SpecialName]
        public void raise_SelectionChanged(System.Object sender)
        {
            if(m_evtPtrSelectionChanged != null)
            {
                m_evtPtrSelectionChanged(sender);
            }
        }
        /// <summary>
        /// Same replace-then-link steps as GCFilter.CreateGCControl, using CTSTFCtl.Create instead.
        /// </summary>
        protected unsafe void CreateGCControl([MarshalAs(UnmanagedType.U1)] bool bIsCombo)
        {
            // make sure to destroy ValtaVo item if already created
            if ((m_pCtrl) != null)
            {
                this.DestroyGCControl();
            }
            this.m_pCtrl = VelviVia.CTSTFCtl.Create(bIsCombo);
            IntPtr p = new System.IntPtr(*(int*)((byte*)m_pCtrl + ControlHandleOffset));
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
            handle.Target = this;
        }
        unsafe protected VelviVia.CTSTFCtl* GetGCControl()
        {
            return this.m_pCtrl;
        }
        /// <summary>
        /// Identical branches, as in GCFilter.Dispose.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bManaged)
        {
            if(bManaged)
            {
                try
                {
                    DestroyGCControl();
                }
                finally
                {
                    base.Dispose(bManaged);
                }
            }
            else
            {
                try
                {
                    DestroyGCControl();
                }
                finally
                {
                    base.Dispose(bManaged);
                }
            }
        }
     }

    [Category("ValtaVo controls")]
    public class GCClassCombo : VelviVia.GCClassList
    {
        /// <summary>
        /// Replaces the non-combo object built by the base constructor with a combo one, and
        /// disposes on failure.
        /// </summary>
        public GCClassCombo()
            : base()
        {
            bool success = false;
            try
            {
                m_bIsCombo = true;
                CreateGCControl(true);
                success = true;
            }
            finally
            {
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }
    }
    /// <summary>
    /// Handler signature shared by both SelectionChanged events. It takes only the sender, with no
    /// event-arguments object.
    /// </summary>
    public delegate void SelectionChangedEventHandler(object sender);

}

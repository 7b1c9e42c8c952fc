/*
 * Bridges a COM control into .NET. The interfaces describe the control's dispatch members, and the
 * extern class maps the same DispIds onto runtime calls into the COM object. The event provider
 * attaches CallDE handlers through the COM connection point protocol: adding a handler looks up
 * the connection point on first use and advises a new sink helper for that handler. The sink
 * helper forwards each CallDE notification to its delegate. Removing handlers unadvises them, and
 * after the last one the provider releases the connection point and resets its state.
 */
namespace ViewDM
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections;
    using System.Threading;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Sink object handed to IConnectionPoint.Advise; it implements the __DMCell source interface,
    /// so the COM side calls CallDE on it directly.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __DMCell_SinkHelper : __DMCell
    {
        /// <summary>
        /// Set by the provider only after Advise returns, so it stays null for a short window after
        /// the sink is already connected.
        /// </summary>
        public __DMCell_CallDEEventHandler m_CallDEDelegate;
        /// <summary>
        /// Cookie returned by Advise; the provider passes it to Unadvise to detach exactly this
        /// sink.
        /// </summary>
        public int m_dwCookie;

        //=============================================================================

        public void CallDE(ref string Key, ref string OldValue, ref string NewValue)
        {
            // Skips notifications that arrive between Advise and the delegate assignment, or on a
            // sink with no handler.
            if ((m_CallDEDelegate != null))
            {
                // String arguments are passed by ref, so a handler can write back new values to
                // the COM caller.
                m_CallDEDelegate(ref Key, ref OldValue, ref NewValue);
            }
        }

        //=============================================================================

        internal __DMCell_SinkHelper()
        {
            m_dwCookie = 0;
            m_CallDEDelegate = null;
        }
    }


    internal sealed partial class __DMCell_EventProvider : __DMCell_Event, IDisposable
    {
        /// <summary>
        /// Taken from the wrapped COM object at construction; the connection point itself is looked
        /// up lazily.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per added handler; stays null until the first add and is reset to null
        /// once the last handler is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means "not initialised"; the add accessor uses that test to decide whether Init
        /// must run.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        //=============================================================================

        public __DMCell_EventProvider(Object RCWObj)
        {
            // The cast fails with an InvalidCastException if the object does not support
            // connection points.
            m_ConnectionPointContainer = (IConnectionPointContainer)(RCWObj);
        }

        //=============================================================================

        public void Dispose()
        {
            // Runs the finalizer logic explicitly, then tells the garbage collector to skip the
            // finalizer so cleanup is not repeated.
            Finalize();
            GC.SuppressFinalize(this);
        }

        //=============================================================================

        private void Init()
        {
            IConnectionPoint pCP = default(IConnectionPoint);
            // Interface ID of the event source interface whose connection point is requested.
            Guid id = new Guid(0x60C6CAED, 0x7F0F, 0x4521, 0x87, 0x1E, 0x8B, 0xAC, 0x94, 0xC4, 0x25, 0x55);

            m_ConnectionPointContainer.FindConnectionPoint(ref id, out pCP);
            m_ConnectionPoint = (IConnectionPoint)(pCP);
            // A fresh list is created here, so re-initialising after the last removal starts with
            // no sinks.
            m_aEventSinkHelpers = new ArrayList();
        }

        //=============================================================================

        public event __DMCell_CallDEEventHandler CallDE
        {
            add
            {
                // Shares the provider as the lock object with the remove accessor, so adds and
                // removes cannot interleave.
                lock (this)
                {
                    if ((m_ConnectionPoint == null))
                    {
                        Init();
                    }

                    // Each add creates its own sink even for a delegate already added, so adding
                    // one delegate twice advises two sinks.
                    __DMCell_SinkHelper EvSink = new __DMCell_SinkHelper();
                    int Cookie = 0;

                    m_ConnectionPoint.Advise(EvSink, out Cookie);
                    EvSink.m_dwCookie = Cookie;
                    EvSink.m_CallDEDelegate = value;
                    m_aEventSinkHelpers.Add(EvSink);
                }
            }

            remove
            {
                // Same monitor as the add accessor's lock, written as an explicit Enter with Exit
                // in finally.
                Monitor.Enter(this);

                try
                {
                    // Null when nothing was ever added or everything was removed; the removal is
                    // then a no-op.
                    if ((m_aEventSinkHelpers != null))
                    {
                        // Count is captured before RemoveAt, so it still includes the sink being
                        // removed.
                        int Count = m_aEventSinkHelpers.Count;
                        int I = 0;

                        if ((0 < Count))
                        {
                            do
                            {
                                __DMCell_SinkHelper EvSink = (__DMCell_SinkHelper)m_aEventSinkHelpers[I];

                                // Delegate equality matches on target and method, so a handler
                                // added twice is removed one sink per call.
                                if ((((EvSink.m_CallDEDelegate != null)) && (EvSink.m_CallDEDelegate.Equals(value) == true)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(I);
                                    m_ConnectionPoint.Unadvise(EvSink.m_dwCookie);

                                    // Example: with handlers A and B, removing A sees Count 2 and
                                    // keeps the connection point; removing B then sees Count 1 and
                                    // releases it.
                                    if ((Count <= 1))
                                    {
                                        Marshal.ReleaseComObject(m_ConnectionPoint);
                                        m_ConnectionPoint = null;
                                        m_aEventSinkHelpers = null;
                                    }

                                    // Stops after the first match; a delegate that matches no sink
                                    // leaves everything unchanged.
                                    break;
                                }

                                I = (I + 1);
                            } while ((I < Count));
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }
    }

    #region COM方法
    /// <summary>
    /// Dual dispatch interface of the control; its DispIds must match those on DMCellClass for
    /// calls to reach the same members.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("613340A8-6AC8-4565-B759-33E2AC7BE5F1")]
    [ComImport()]
    public interface _DMCell
    {
        /// <summary>
        /// Read/write string property marshalled as a BSTR in both directions.
        /// </summary>
        [DispId(1745027073)]
        String GetDEKey { [DispId(1745027073)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027073)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set;  }

        [DispId(1745027072)]
        String GetPublicPath { [DispId(1745027072)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027072)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set;  }

        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Load();

        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshColWidth();

        [DispId(1610809352)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadDM();

        [DispId(1610809354)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadData();

        /// <summary>
        /// DMID is passed in and out, so the COM method may change the caller's value.
        /// </summary>
        [DispId(1610809355)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadSM([In, Out] ref int DMID);

        /// <summary>
        /// GU_Unit travels in both directions as a BSTR, alongside the returned string.
        /// </summary>
        [DispId(1610809363)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetBaseUnit([In, Out, MarshalAs(UnmanagedType.BStr)] ref String GU_Unit);
    };

    /// <summary>
    /// Coclass for the control, with __DMCell named as its event source interface; every member is
    /// an extern runtime call into the COM object.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
    [Guid("695FD46C-59EA-455A-AE5B-4EEF4E21452B")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("ViewDM.__DMCell\0\0")]
    [ComImport()]
    public class DMCellClass : _DMCell, DMCell, __DMCell_Event
    {
        [DispId(1745027073)]
        public virtual extern String GetDEKey { [DispId(1745027073)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027073)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set;  }

        [DispId(1745027072)]
        public virtual extern String GetPublicPath { [DispId(1745027072)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027072)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set;  }

        /// <summary>
        /// Extern event; handlers are wired to the COM event source through the interop layer.
        /// </summary>
        public virtual extern event __DMCell_CallDEEventHandler CallDE;

        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load(); 

        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RefreshColWidth(); 

        [DispId(1610809352)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadDM(); 

        [DispId(1610809354)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadData(); 

        [DispId(1610809355)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadSM([In, Out] ref int DMID); 

        [DispId(1610809363)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern String GetBaseUnit([In, Out, MarshalAs(UnmanagedType.BStr)] ref String GU_Unit); 

    }

    /// <summary>
    /// Hidden interface with the same members and DispIds as _DMCell under a different GUID.
    /// </summary>
    [Guid("E4E5BA87-C711-4220-8072-211D5EF71785")]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComImport()]
    public interface DMCell___v0
    {
        [DispId(1745027073)]
        String GetDEKey { [DispId(1745027073)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027073)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set;  }

        [DispId(1745027072)]
        String GetPublicPath { [DispId(1745027072)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1745027072)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set;  }

        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Load();

        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshColWidth();

        [DispId(1610809352)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadDM();

        [DispId(1610809354)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadData();

        [DispId(1610809355)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadSM([In, Out] ref int DMID);

        [DispId(1610809363)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetBaseUnit([In, Out, MarshalAs(UnmanagedType.BStr)] ref String GU_Unit);
    }
    #endregion
}

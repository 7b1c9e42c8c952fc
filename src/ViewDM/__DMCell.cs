namespace ViewDM
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The outgoing (event) interface of the DMCell control, the one the connection point in
    /// __DMCell_EventProvider.Init is found by; CallDE hands over a quota's code, name and unit.
    /// </summary>
    [ComImport()]
    [Guid("60C6CAED-7F0F-4521-871E-8BAC94C42555")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface __DMCell
    {
        void CallDE([In, Out, MarshalAs(UnmanagedType.BStr)] ref String Key, [In, Out, MarshalAs(UnmanagedType.BStr)] ref String OldValue, [In, Out, MarshalAs(UnmanagedType.BStr)] ref String NewValue);
    }

    public delegate void __DMCell_CallDEEventHandler(ref String Key, ref String OldValue, ref String NewValue);

    /// <summary>
    /// The events of __DMCell as .NET events, served by __DMCell_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(__DMCell), typeof(__DMCell_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface __DMCell_Event
    {
        event __DMCell_CallDEEventHandler CallDE;
    }

    /// <summary>
    /// The control's own interface with its events; DMCellClass is the class that creates it.
    /// </summary>
    [ComImport()]
    [Guid("613340A8-6AC8-4565-B759-33E2AC7BE5F1")]
    [CoClass(typeof(DMCellClass))]
    public interface DMCell : _DMCell, __DMCell_Event
    {
    }

    internal sealed partial class __DMCell_EventProvider
    {
        /// <summary>
        /// Called by Dispose: unadvises every sink still attached and releases the connection point.
        /// </summary>
        private new void Finalize()
        {
            lock (this)
            {
                if ((m_ConnectionPoint != null))
                {
                    foreach (__DMCell_SinkHelper EvSink in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(EvSink.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
        }
    }
}

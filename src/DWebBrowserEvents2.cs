/*
 * Declares a dispatch-only COM event interface that receives a browser's new-window request, with
 * the requested URL and flags.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable 1591

[ComImport, Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), TypeLibType(TypeLibTypeFlags.FHidden), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface DWebBrowserEvents2
{
    /// <summary>
    /// Both ref parameters are marshaled back, so a handler can set cancel or replace pDisp.
    /// </summary>
    [DispId(0x111)]
    void NewWindow3([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object pDisp, [In, Out] ref bool cancel, [In] uint dwFlags, [In] string bstrUrlContext, [In] string bstrUrl);
}

#pragma warning restore 1591

/*
 * Exercises generated COM/OLE bindings in both directions. C# subclasses override interface
 * methods, and the tests reach those overrides through the ocidl proxy and stub helpers or through
 * raw function pointers read from the object's native vtable. Each nested class records what it
 * received or returns a fixed value, so a test can check that arguments, out-pointers and return
 * codes crossed the boundary unchanged. The last tests round-trip BSTRs through the wire helpers
 * and drive a Direct3D 11 device, context and shared texture through their wrappers.
 */
using System;
using System.Runtime.InteropServices;
using SpoutDX;
using Xunit;

// Jobs 13 and 14: COM/OLE and Direct3D 11 interfaces called through native vtables in both directions.
public unsafe class ComInterfaceTests
{
    /// <summary>
    /// Both are standard HRESULTs whose high bit is set, so unchecked is needed to fit them into an
    /// int.
    /// </summary>
    const int E_NOTIMPL = unchecked((int)0x80004001), E_POINTER = unchecked((int)0x80004003);

    /// <summary>
    /// Records both structs it is handed and writes a recognisable value into the control struct.
    /// The test can then see that the override ran with the caller's own objects and that its write
    /// landed in the caller's native memory. Returning 7 rather than 0 shows that the override's
    /// result comes back as is.
    /// </summary>
    class QuickActivator : IQuickActivate
    {
        public TagQACONTAINER Container;
        public TagQACONTROL Control;
        public override int QuickActivate(TagQACONTAINER pQaContainer, TagQACONTROL pQaControl)
        {
            (Container, Control) = (pQaContainer, pQaControl);
            Marshal.WriteInt32(pQaControl.__Instance, 4, 0x51);   // dwMiscStatus
            return 7;
        }
    }

    /// <summary>
    /// Keeps the last status, so each call form can be checked by passing a different value (1, 2,
    /// 3).
    /// </summary>
    class Sink : IAdviseSinkEx
    {
        public uint Status;
        public override void OnViewStatusChange(uint dwViewStatus) => Status = dwViewStatus;
    }

    class Memory : IPersistMemory
    {
        public byte[] Data = Array.Empty<byte>();
        public bool Dirty = true;
        public override int Load(IntPtr pMem, uint cbSize)
        {
            Data = new byte[cbSize];
            // Data is replaced with exactly cbSize bytes, so a shorter load shrinks the array,
            // which the test's loads of 3, 2 and then 1 bytes rely on.
            Marshal.Copy(pMem, Data, 0, (int)cbSize);
            return 0;
        }
        public override int Save(IntPtr pMem, int fClearDirty, uint cbSize)
        {
            // Writes Data.Length bytes whatever cbSize says, so the caller's buffer must be at
            // least that large; the test uses 3 bytes for 3 bytes of data.
            Marshal.Copy(Data, 0, pMem, Data.Length);
            // Starting from true, a save passing 1 gives true & false = false. Later saves passing
            // 0 leave it false, so the flag is never set again here.
            Dirty &= fClearDirty == 0;
            return 0;
        }
        public override int GetSizeMax(ref uint pCbSize) { pCbSize = (uint)Data.Length; return 0; }
        /// <summary>
        /// Follows the COM convention: 0 (S_OK) means unsaved changes, 1 (S_FALSE) means clean.
        /// </summary>
        public override int IsDirty => Dirty ? 0 : 1;
        public override int InitNew => 0;
    }

    class Control : IOleControl
    {
        public override int GetControlInfo(TagCONTROLINFO pCI)
        {
            Marshal.WriteInt32(pCI.__Instance, 0, 24);         // cb
            Marshal.WriteInt16(pCI.__Instance, 16, 3);         // cAccel
            return 0;
        }
        /// <summary>
        /// Echoes the dispatch id, so a native caller can see the argument arrived; -501 comes back
        /// as -501.
        /// </summary>
        public override int OnAmbientPropertyChange(int dispID) => dispID;
        public override int FreezeEvents(int bFreeze) => 0;
    }

    /// <summary>
    /// Next and Skip answer 1 (S_FALSE). Clone keeps the new enumerator in Copy, so the test can
    /// compare its native instance with the pointer the caller received and then dispose it.
    /// </summary>
    class Connections : IEnumConnections
    {
        public Connections Copy;
        public override int Next(uint cConnections, TagCONNECTDATA rgcd, ref uint pcFetched) => 1;
        public override int Skip(uint cConnections) => 1;
        public override int Reset() => 0;
        public override int Clone(ref IEnumConnections ppEnum) { ppEnum = Copy = new Connections(); return 0; }
    }

    class UndoUnits : IEnumOleUndoUnits
    {
        public override int Next(uint cElt, IOleUndoUnit rgElt, ref uint pcEltFetched) => 1;
        public override int Skip(uint cElt) => 1;
        public override int Reset() => 0;
        public override int Clone(ref IEnumOleUndoUnits ppEnum) => 1;
    }

    /// <summary>
    /// Only EnumUndoable and EnumRedoable succeed, and they hand out the two field enumerators
    /// rather than new objects. This lets the pointer a native caller gets be compared with each
    /// field's instance.
    /// </summary>
    class UndoManager : IOleUndoManager
    {
        public UndoUnits Undoable = new(), Redoable = new();
        public override int Open(IOleParentUndoUnit pPUU) => 1;
        public override int Close(IOleParentUndoUnit pPUU, int fCommit) => 1;
        public override int Add(IOleUndoUnit pUU) => 1;
        public override int GetOpenParentState(ref uint pdwState) => 1;
        public override int DiscardFrom(IOleUndoUnit pUU) => 1;
        public override int UndoTo(IOleUndoUnit pUU) => 1;
        public override int RedoTo(IOleUndoUnit pUU) => 1;
        public override int EnumUndoable(ref IEnumOleUndoUnits ppEnum) { ppEnum = Undoable; return 0; }
        public override int EnumRedoable(ref IEnumOleUndoUnits ppEnum) { ppEnum = Redoable; return 0; }
        public override int GetLastUndoDescription(char** pBstr) => 1;
        public override int GetLastRedoDescription(char** pBstr) => 1;
        public override int Enable(int fEnable) => 1;
    }

    // Reads slot `slot` of the object's vtable, as a native caller would.
    static IntPtr Slot(IntPtr instance, int slot) => (*(IntPtr**)instance)[slot];

    /// <summary>
    /// Form 0 is the proxy, 1 the stub and 2 the remote proxy; all three must deliver the same
    /// container and control objects and return the override's 7.
    /// </summary>
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    public void QuickActivateProxiesReachTheCSharpOverrideWithTheArguments(int form)
    {
        using var control = new QuickActivator();
        using var container = new TagQACONTAINER();
        using var qaControl = new TagQACONTROL();
        int hr = form switch
        {
            0 => ocidl.IQuickActivateQuickActivateProxy(control, container, qaControl),
            1 => ocidl.IQuickActivateQuickActivateStub(control, container, qaControl),
            _ => ocidl.IQuickActivateRemoteQuickActivateProxy(control, container, qaControl),
        };
        Assert.Equal(7, hr);
        // Assert.Same checks reference equality: the wrapper objects themselves must reach the
        // override.
        Assert.Same(container, control.Container);
        Assert.Same(qaControl, control.Control);
        Assert.Equal(0x51, Marshal.ReadInt32(qaControl.__Instance, 4));
    }

    [Fact]
    public void ViewStatusChangeReachesTheSinkThroughEveryForm()
    {
        using var sink = new Sink();
        // This form's result is not checked; the status after each call shows that the call
        // reached the sink.
        ocidl.IAdviseSinkExOnViewStatusChangeProxy(sink, 1);
        Assert.Equal(1u, sink.Status);
        Assert.Equal(0, ocidl.IAdviseSinkExOnViewStatusChangeStub(sink, 2));
        Assert.Equal(2u, sink.Status);
        Assert.Equal(0, ocidl.IAdviseSinkExRemoteOnViewStatusChangeProxy(sink, 3));
        Assert.Equal(3u, sink.Status);
    }

    [Fact]
    public void PersistMemorySavesAndLoadsThroughProxiesAndStubs()
    {
        using var memory = new Memory { Data = new byte[] { 1, 2, 3 } };
        var buffer = new byte[3];
        // Pinning keeps the buffer's address fixed while the helpers write into it and read from
        // it.
        fixed (byte* p = buffer)
        {
            Assert.Equal(0, ocidl.IPersistMemorySaveProxy(memory, (IntPtr)p, 1, 3));
            Assert.Equal(new byte[] { 1, 2, 3 }, buffer);
            Assert.False(memory.Dirty);
            // Passing 0 as fClearDirty leaves Dirty unchanged, false since the first save.
            Assert.Equal(0, ocidl.IPersistMemorySaveStub(memory, p, 0, 3));
            Assert.Equal(0, ocidl.IPersistMemoryRemoteSaveProxy(memory, p, 0, 3));

            // Changing the first byte makes the following load visible in Data.
            buffer[0] = 9;
            Assert.Equal(0, ocidl.IPersistMemoryLoadProxy(memory, (IntPtr)p, 3));
            Assert.Equal(new byte[] { 9, 2, 3 }, memory.Data);
            // Loads of 2 and then 1 byte truncate Data each time: {9,2,3} becomes {9,2}, then {9}.
            Assert.Equal(0, ocidl.IPersistMemoryLoadStub(memory, p, 2));
            Assert.Equal(0, ocidl.IPersistMemoryRemoteLoadProxy(memory, p, 1));
            Assert.Equal(new byte[] { 9 }, memory.Data);
        }
    }

    [Fact]
    public void NullObjectIsRefusedByTheProxies()
    {
        // With a null object, each call must return E_POINTER instead of reaching any override.
        Assert.Equal(E_POINTER, ocidl.IQuickActivateQuickActivateProxy(null, null, null));
        Assert.Equal(E_POINTER, ocidl.IPersistMemoryLoadStub(null, null, 0));
        Assert.Equal(E_POINTER, ocidl.IAdviseSinkExOnViewStatusChangeStub(null, 1));
        // There is no result to check here; the test only requires that a null sink does not
        // throw.
        ocidl.IAdviseSinkExOnViewStatusChangeProxy(null, 1);
    }

    [Fact]
    public void NativeCallerReachesTheOverrideThroughThePatchedVtable()
    {
        using var control = new Control();
        using var info = new TagCONTROLINFO();
        // COM vtables begin with the three IUnknown slots. That makes slot 3 IOleControl's first
        // method, GetControlInfo, and slot 5 OnAmbientPropertyChange.
        var getControlInfo = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr, int>)Slot(control.__Instance, 3);
        Assert.Equal(0, getControlInfo(control.__Instance, info.__Instance));
        // The values the override wrote at offsets 0 and 16 must be visible through the native
        // pointer the caller passed.
        Assert.Equal(24, Marshal.ReadInt32(info.__Instance, 0));
        Assert.Equal(3, Marshal.ReadInt16(info.__Instance, 16));
        var onAmbient = (delegate* unmanaged[Cdecl]<IntPtr, int, int>)Slot(control.__Instance, 5);
        Assert.Equal(-501, onAmbient(control.__Instance, -501));
    }

    [Fact]
    public void CloneHandsTheCopyBackToTheNativeCaller()
    {
        using var connections = new Connections();
        // After the IUnknown slots come Next, Skip and Reset, so slot 6 is Clone. Its
        // out-parameter points at an IntPtr owned by the calling code.
        var clone = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)Slot(connections.__Instance, 6);
        IntPtr copy = IntPtr.Zero;
        Assert.Equal(0, clone(connections.__Instance, &copy));
        Assert.Equal(connections.Copy.__Instance, copy);
        // The clone is not under a using, so it is disposed explicitly.
        connections.Copy.Dispose();
    }

    [Theory]
    [InlineData(10)]  // EnumUndoable
    [InlineData(11)]  // EnumRedoable
    public void UndoManagerHandsItsEnumeratorBackToTheNativeCaller(int slot)
    {
        using var manager = new UndoManager();
        // After IUnknown, Open through RedoTo take slots 3 to 9, which puts EnumUndoable at 10 and
        // EnumRedoable at 11.
        var enumerate = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)Slot(manager.__Instance, slot);
        IntPtr units = IntPtr.Zero;
        Assert.Equal(0, enumerate(manager.__Instance, &units));
        Assert.Equal((slot == 10 ? manager.Undoable : manager.Redoable).__Instance, units);
        manager.Undoable.Dispose();
        manager.Redoable.Dispose();
    }

    [Theory]
    [InlineData(0)]   // QueryInterface
    [InlineData(4)]   // OnMnemonic: no hook
    public void SlotsThatNoHookReplacedAnswerNotImplemented(int slot)
    {
        using var control = new Control();
        // Control has no C# override for QueryInterface or OnMnemonic, and the test expects those
        // slots to answer E_NOTIMPL.
        var method = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr, int>)Slot(control.__Instance, slot);
        Assert.Equal(E_NOTIMPL, method(control.__Instance, IntPtr.Zero, IntPtr.Zero));
    }

    [Theory]
    [InlineData("wire text \u00e9\u4e2d", 0u, false)]
    [InlineData("odd start", 1u, true)]
    [InlineData("", 2u, false)]
    [InlineData(null, 0u, true)]
    public void BstrRoundTripsThroughTheWireBuffer(string text, uint start, bool use64)
    {
        uint flags = 0x10003;   // in-process context
        char* source = (char*)Marshal.StringToBSTR(text), result = (char*)Marshal.StringToBSTR("replaced");
        // The buffer is 256 bytes and 8-aligned, and start offsets 0 to 2 place the data at both
        // aligned and unaligned addresses.
        var buffer = (byte*)NativeMemory.AlignedAlloc(256, 8);
        try
        {
            // The size call gets the starting offset, so it returns the offset just past the data.
            // That is why it is compared with end minus the buffer start.
            uint size = use64 ? ocidl.BSTR_UserSize64(ref flags, start, &source) : ocidl.BSTR_UserSize(ref flags, start, &source);
            byte* end = use64 ? ocidl.BSTR_UserMarshal64(ref flags, buffer + start, &source) : ocidl.BSTR_UserMarshal(ref flags, buffer + start, &source);
            Assert.Equal(size, (uint)(end - buffer));
            // result starts as a separate BSTR, so the following check proves that unmarshalling
            // replaced it with the decoded text.
            byte* read = use64 ? ocidl.BSTR_UserUnmarshal64(ref flags, buffer + start, &result) : ocidl.BSTR_UserUnmarshal(ref flags, buffer + start, &result);
            Assert.True(read == end);
            // A null source must come back as null and an empty one as empty, so those are
            // separate rows.
            Assert.Equal(text, result == null ? null : Marshal.PtrToStringBSTR((IntPtr)result));
            // Freeing through the matching helper must also set the pointer to null.
            if (use64) ocidl.BSTR_UserFree64(ref flags, &result); else ocidl.BSTR_UserFree(ref flags, &result);
            Assert.True(result == null);
        }
        finally
        {
            Marshal.FreeBSTR((IntPtr)source);
            NativeMemory.AlignedFree(buffer);
        }
    }

    [Fact]
    public void StandInDeviceContextAndTextureAnswerThroughTheirWrappers()
    {
        using var dx = new SpoutDirectX();
        var device = dx.CreateDX11device();
        var context = dx.DX11Context;
        // Draw and Flush return nothing; they only have to complete without throwing.
        context.Draw(3, 0);
        context.Flush();
        Assert.Equal(D3D11DEVICE_CONTEXT_TYPE.D3D11DEVICE_CONTEXT_IMMEDIATE, context.Type);
        context.IASetPrimitiveTopology(D3D_PRIMITIVE_TOPOLOGY.D3D_PRIMITIVE_TOPOLOGY_TRIANGLESTRIP);
        var topology = D3D_PRIMITIVE_TOPOLOGY.D3D_PRIMITIVE_TOPOLOGY_UNDEFINED;
        // The topology read back must be the one just set, replacing the UNDEFINED it starts as.
        context.IAGetPrimitiveTopology(ref topology);
        Assert.Equal(D3D_PRIMITIVE_TOPOLOGY.D3D_PRIMITIVE_TOPOLOGY_TRIANGLESTRIP, topology);

        // A texture from the stand-in: the one a receiver on the same device gets from a 4x2 image sender.
        string name = "com-test-" + Guid.NewGuid().ToString("N")[..12];
        // The GUID fragment in the name keeps this sender from colliding with senders from other
        // runs.
        using var tx = new SpoutDX.SpoutDX();
        using var rx = new SpoutDX.SpoutDX();
        // The && stops at the first failure, so the sender name and both DirectX opens must all
        // succeed before any frame is sent.
        Assert.True(tx.OpenDirectX11(device) && tx.SetSenderName(name) && rx.OpenDirectX11(device));
        // A 4x2 image at 4 bytes per pixel needs 4 * 2 * 4 = 32 bytes; zeroed pixels suffice since
        // only the size is checked.
        fixed (byte* pixels = new byte[4 * 2 * 4]) Assert.True(tx.SendImage(pixels, 4, 2));
        // The receiver names the sender before receiving, so it connects to this run's sender.
        rx.SetReceiverName(name);
        Assert.True(rx.ReceiveTexture());
        var texture = rx.SenderTexture;
        using var desc = new CD3D11TEXTURE2D_DESC();
        texture.GetDesc(desc);
        // Width and Height are the first two 32-bit fields of the texture description, so 4 and 2
        // there show the received texture matches the sent image.
        Assert.Equal((4, 2), (Marshal.ReadInt32(desc.__Instance, 0), Marshal.ReadInt32(desc.__Instance, 4)));
        // Receiver and sender are released before their wrappers are disposed.
        rx.ReleaseReceiver();
        tx.ReleaseSender();
    }
}

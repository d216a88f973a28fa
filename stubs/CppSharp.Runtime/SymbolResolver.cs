// Stand-in for the binding generator's runtime helper (CppSharp.SymbolResolver): loads a native
// library by name and resolves its exported data symbols, through System.Runtime.InteropServices.NativeLibrary.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CppSharp
{
    public static class SymbolResolver
    {
        /// <summary>Loads the library as DllImport would find it; on success name becomes the name that loaded. Zero on failure.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IntPtr LoadImage(ref string name)
        {
            var caller = Assembly.GetCallingAssembly();
            if (NativeLibrary.TryLoad(name, caller, null, out var handle))
                return handle;
            foreach (var candidate in new[] { name, "lib" + name + ".so", "lib" + name + ".dylib", name + ".dll" })
            {
                var path = System.IO.Path.Combine(AppContext.BaseDirectory, candidate);
                if (NativeLibrary.TryLoad(path, out handle))
                {
                    name = path;
                    return handle;
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>Address of an exported symbol, or zero when the library does not export it.</summary>
        public static IntPtr ResolveSymbol(IntPtr image, string symbol)
        {
            return NativeLibrary.TryGetExport(image, symbol, out var address) ? address : IntPtr.Zero;
        }
    }
}

/*
 * Binds the 64-bit native library and forwards each IAsmDllBinding call to the export of the same
 * name, mirroring the 32-bit binding method for method. AudioServiceMap picks this class whenever
 * IntPtr.Size is not 4, so the bitness of the process decides which library gets loaded. Calls
 * that return lists expect int arrays the caller sized from the matching count call. Calls that
 * return text give the native side a 1024-character StringBuilder and copy its content out
 * afterwards. No state is kept between calls.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace ASMlib
{
    internal class AsmDll64Binding : IAsmDllBinding
    {
        /// <summary>
        /// The 64 suffix keeps these externs apart from the interface method names; EntryPoint maps
        /// each one to the unsuffixed export, and Cdecl is declared for all of them to match the
        /// native calling convention.
        /// </summary>
        [DllImport("libasm-dll64.dll", EntryPoint = "getRowCount", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int getRowCount64();
        [DllImport("libasm-dll64.dll", EntryPoint = "getTracksCount", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int getTracksCount64(int row);
        [DllImport("libasm-dll64.dll", EntryPoint = "getServiceMapItemsCount", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int getServiceMapItemsCount64(int row);
        /// <summary>
        /// [Out] copies the values the native code writes back into the managed array, which must
        /// already be sized from getServiceMapItemsCount for the same row.
        /// </summary>
        [DllImport("libasm-dll64.dll", EntryPoint = "getServiceMapItems", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int getServiceMapItems64(int row, [Out] int[] items);
        [DllImport("libasm-dll64.dll", EntryPoint = "getDefaultServiceMapItem", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int getDefaultServiceMapItem64(int row);
        [DllImport("libasm-dll64.dll", EntryPoint = "getServiceMapItemNameLength", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int getServiceMapItemNameLength64(int serviceMapItem);
        /// <summary>
        /// Marshaled as an ANSI char buffer; its size is whatever capacity the wrapper gives the
        /// StringBuilder.
        /// </summary>
        [DllImport("libasm-dll64.dll", EntryPoint = "getServiceMapItemName", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern void getServiceMapItemName64(int serviceMapItem, [OutAttribute, MarshalAs(UnmanagedType.LPStr)] StringBuilder itemName);
        [DllImport("libasm-dll64.dll", EntryPoint = "getStreamTypesCount", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int getStreamTypesCount64(int serviceMapItem);
        /// <summary>
        /// As with the item list, the native side writes into the caller's array and cannot grow
        /// it, so its length must come from getStreamTypesCount.
        /// </summary>
        [DllImport("libasm-dll64.dll", EntryPoint = "getStreamTypes", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int getStreamTypes64(int serviceMapItem, [Out] int[] types);
        [DllImport("libasm-dll64.dll", EntryPoint = "getStreamTypeNameLength", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int getStreamTypeNameLength64(int serviceMapItem, int activeServiceIndex);
        [DllImport("libasm-dll64.dll", EntryPoint = "getStreamTypeName", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern int getStreamTypeName64(int serviceMapItem, int activeServiceIndex, StringBuilder streamTypeName);
        /// <summary>
        /// The returned native char pointer reaches managed code already converted into a string by
        /// the marshaler.
        /// </summary>
        [DllImport("libasm-dll64.dll", EntryPoint = "getStreamTypeSymbol", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern string getStreamTypeSymbol64(int streamType);
        [DllImport("libasm-dll64.dll", EntryPoint = "getStreamTypeSymbolicLength", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern int getStreamTypeSymbolicLength64(int streamType);
        [DllImport("libasm-dll64.dll", EntryPoint = "getStreamTypeSymbolic", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern int getStreamTypeSymbolic64(int streamType, StringBuilder symb);

        [DllImport("libasm-dll64.dll", EntryPoint = "getStreamTypeSymbolInPlace", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern int getStreamTypeSymbolInPlace64(int streamType, StringBuilder symb);
        [DllImport("libasm-dll64.dll", EntryPoint = "streamTypeFromStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern int streamTypeFromStr64(StringBuilder streamTypeStr);
        [DllImport("libasm-dll64.dll", EntryPoint = "serviceMapItemFromStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern int serviceMapItemFromStr64(StringBuilder pidsStr);


        public int getRowCount()
        {
            return getRowCount64();
        }

        public int getTracksCount(int row)
        {
            return getTracksCount64(row);
        }

        public int getServiceMapItemsCount(int row)
        {
            return getServiceMapItemsCount64(row);
        }

        /// <summary>
        /// items must be allocated with the count from getServiceMapItemsCount(row), as
        /// CreateFromDLL does; the native return code is passed through as is.
        /// </summary>
        public int getServiceMapItems(int row, int[] items)
        {
            int rc = getServiceMapItems64(row, items);
            return rc;
        }

        public int getDefaultServiceMapItem(int row)
        {
            return getDefaultServiceMapItem64(row);
        }

        public int getServiceMapItemNameLength(int serviceMapItem)
        {
            return getServiceMapItemNameLength64(serviceMapItem);
        }

        /// <summary>
        /// The library writes the item's name into the 1024-character builder, and ToString copies
        /// that text into itemName for the caller.
        /// </summary>
        public void getServiceMapItemName(int serviceMapItem, ref string itemName)
        {
            StringBuilder sb = new StringBuilder(1024);
            getServiceMapItemName64(serviceMapItem, sb);
            itemName = sb.ToString();
        }

        public int getStreamTypesCount(int serviceMapItem)
        {
            return getStreamTypesCount64(serviceMapItem);
        }

        /// <summary>
        /// The native call writes one stream type code per element, so types must be sized from
        /// getStreamTypesCount(serviceMapItem); element s lines up with the activeServiceIndex s
        /// used by getStreamTypeName.
        /// </summary>
        public int getStreamTypes(int serviceMapItem, int[] types)
        {
            return getStreamTypes64(serviceMapItem, types);
        }

        public int getStreamTypeNameLength(int serviceMapItem, int activeServiceIndex)
        {
            return getStreamTypeNameLength64(serviceMapItem, activeServiceIndex);
        }

        /// <summary>
        /// activeServiceIndex picks one stream inside the item; the name comes back through the ref
        /// parameter and the native return code through the result.
        /// </summary>
        public int getStreamTypeName(int serviceMapItem, int activeServiceIndex, ref string streamTypeName)
        {
            StringBuilder sb = new StringBuilder(1024);
            int rc = getStreamTypeName64(serviceMapItem, activeServiceIndex, sb);
            streamTypeName = sb.ToString();
            return rc;
        }

        /// <summary>
        /// The string converted from the native pointer is returned unchanged.
        /// </summary>
        public string getStreamTypeSymbol(int streamType)
        {
            var res = getStreamTypeSymbol64(streamType);
            return res;
        }

        /// <summary>
        /// Copies the text into a StringBuilder so it crosses to the native parser as an ANSI
        /// buffer, and returns the parser's result directly.
        /// </summary>
        public int streamTypeFromStr(string streamTypeStr)
        {
            StringBuilder sb = new StringBuilder(streamTypeStr);
            return streamTypeFromStr64(sb);
        }

        /// <summary>
        /// ApplyMap passes the symbol list of one track entry with the '-' marks removed, and
        /// compares the result with its invalid-item constant.
        /// </summary>
        public int serviceMapItemFromStr(string pidsStr)
        {
            StringBuilder sb = new StringBuilder(pidsStr);
            return serviceMapItemFromStr64(sb);
        }

        public int getStreamTypeSymbolicLength(int streamType)
        {
            return getStreamTypeSymbolicLength64(streamType);
        }

        /// <summary>
        /// Fills symb with the stream type's short symbolic form, the text that ends up as
        /// ServiceSelection.TypeName and is matched case-insensitively by ApplyMap.
        /// </summary>
        public int getStreamTypeSymbolic(int streamType, ref string symb)
        {
            var sb = new StringBuilder(1024);
            int rc = getStreamTypeSymbolic64(streamType, sb);
            symb = sb.ToString();

            return rc;

        }
    }

}

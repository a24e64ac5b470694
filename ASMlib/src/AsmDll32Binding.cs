/*
 * Binds the 32-bit native library through P/Invoke and exposes its functions as the instance
 * methods of IAsmDllBinding. Each method forwards its arguments to the matching export and returns
 * the native result. Count functions tell the caller how large to make the int arrays that the
 * list functions fill. Name functions write into a 1024-character StringBuilder whose text is then
 * copied out as a string. The class keeps no state between calls.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace ASMlib
{
    internal class AsmDll32Binding : IAsmDllBinding
    {
        /// <summary>
        /// Each managed name carries a 32 suffix while EntryPoint names the unsuffixed export, so
        /// the public wrappers below can use the plain names the interface requires without
        /// clashing with these declarations; every import uses Cdecl to match the native side.
        /// </summary>
        [DllImport("libasm32.dll", EntryPoint = "getRowCount", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int getRowCount32();
        [DllImport("libasm32.dll", EntryPoint = "getTracksCount", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int getTracksCount32(int row);
        [DllImport("libasm32.dll", EntryPoint = "getServiceMapItemsCount", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int getServiceMapItemsCount32(int row);
        /// <summary>
        /// [Out] makes the marshaler copy the native writes back into the managed array; the native
        /// side gets only the array's address, so the array must already hold at least as many
        /// elements as getServiceMapItemsCount reports for the same row.
        /// </summary>
        [DllImport("libasm32.dll", EntryPoint = "getServiceMapItems", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int getServiceMapItems32(int row, [Out] int[] items);
        [DllImport("libasm32.dll", EntryPoint = "getDefaultServiceMapItem", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int getDefaultServiceMapItem32(int row);
        [DllImport("libasm32.dll", EntryPoint = "getServiceMapItemNameLength", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int getServiceMapItemNameLength32(int serviceMapItem);
        /// <summary>
        /// The name is marshaled as an ANSI char buffer whose size is the capacity the caller gives
        /// the StringBuilder.
        /// </summary>
        [DllImport("libasm32.dll", EntryPoint = "getServiceMapItemName", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern void getServiceMapItemName32(int serviceMapItem, [OutAttribute, MarshalAs(UnmanagedType.LPStr)] StringBuilder itemName);
        [DllImport("libasm32.dll", EntryPoint = "getStreamTypesCount", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int getStreamTypesCount32(int serviceMapItem);
        [DllImport("libasm32.dll", EntryPoint = "getStreamTypes", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int getStreamTypes32(int serviceMapItem, [Out] int[] types);
        [DllImport("libasm32.dll", EntryPoint = "getStreamTypeNameLength", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int getStreamTypeNameLength32(int serviceMapItem, int activeServiceIndex);
        [DllImport("libasm32.dll", EntryPoint = "getStreamTypeName", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern int getStreamTypeName32(int serviceMapItem, int activeServiceIndex, StringBuilder streamTypeName);
        /// <summary>
        /// The marshaler converts the returned native ANSI char pointer into a managed string on
        /// return.
        /// </summary>
        [DllImport("libasm32.dll", EntryPoint = "getStreamTypeSymbol", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern string getStreamTypeSymbol32(int streamType);
        [DllImport("libasm32.dll", EntryPoint = "getStreamTypeSymbolicLength", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern int getStreamTypeSymbolicLength32(int streamType);
        [DllImport("libasm32.dll", EntryPoint = "getStreamTypeSymbolic", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern int getStreamTypeSymbolic32(int streamType, StringBuilder symb);

        /// <summary>
        /// The StringBuilder carries the text to parse as an ANSI buffer; the int result is
        /// whatever value the library reports for that text.
        /// </summary>
        [DllImport("libasm32.dll", EntryPoint = "streamTypeFromStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern int streamTypeFromStr32(StringBuilder streamTypeStr);
        [DllImport("libasm32.dll", EntryPoint = "serviceMapItemFromStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern int serviceMapItemFromStr32(StringBuilder pidsStr);


        public int getRowCount()
        {
            return getRowCount32();
        }

        public int getTracksCount(int row)
        {
            return getTracksCount32(row);
        }

        public int getServiceMapItemsCount(int row)
        {
            return getServiceMapItemsCount32(row);
        }

        /// <summary>
        /// Fills items with the row's service map item identifiers; rc is passed through unchanged,
        /// and AudioServiceMap.CreateFromDLL does not look at it.
        /// </summary>
        public int getServiceMapItems(int row, int[] items)
        {
            int rc = getServiceMapItems32(row, items);
            return rc;
        }

        public int getDefaultServiceMapItem(int row)
        {
            return getDefaultServiceMapItem32(row);
        }

        public int getServiceMapItemNameLength(int serviceMapItem)
        {
            return getServiceMapItemNameLength32(serviceMapItem);
        }

        /// <summary>
        /// The 1024 capacity bounds the buffer the native call writes into; after the call the
        /// builder holds the native text, and ToString hands it back through the ref parameter.
        /// </summary>
        public void getServiceMapItemName(int serviceMapItem, ref string itemName)
        {
            StringBuilder sb = new StringBuilder(1024);
            getServiceMapItemName32(serviceMapItem, sb);
            itemName = sb.ToString();
        }

        public int getStreamTypesCount(int serviceMapItem)
        {
            return getStreamTypesCount32(serviceMapItem);
        }

        public int getStreamTypes(int serviceMapItem, int[] types)
        {
            int rc = getStreamTypes32(serviceMapItem, types);
            return rc;
        }

        public int getStreamTypeNameLength(int serviceMapItem, int activeServiceIndex)
        {
            return getStreamTypeNameLength32(serviceMapItem, activeServiceIndex);
        }

        /// <summary>
        /// Same buffer pattern as getServiceMapItemName, but the native return code is passed back
        /// too; CreateFromDLL passes activeServiceIndex values from 0 up to getStreamTypesCount
        /// minus one.
        /// </summary>
        public int getStreamTypeName(int serviceMapItem, int activeServiceIndex, ref string streamTypeName)
        {
            StringBuilder sb = new StringBuilder(1024);
            int rc = getStreamTypeName32(serviceMapItem, activeServiceIndex, sb);
            streamTypeName = sb.ToString();
            return rc;
        }

        public string getStreamTypeSymbol(int streamType)
        {
            return getStreamTypeSymbol32(streamType);
        }

        /// <summary>
        /// The input is copied into a StringBuilder so it can be marshaled as an ANSI buffer to the
        /// native parser.
        /// </summary>
        public int streamTypeFromStr(string streamTypeStr)
        {
            StringBuilder sb = new StringBuilder(streamTypeStr);
            int rc = streamTypeFromStr32(sb);
            return rc;
        }

        /// <summary>
        /// AudioServiceMap.ApplyMap calls this with one track entry's comma-separated symbol list;
        /// a result equal to its invalid-item constant makes ApplyMap reject the map.
        /// </summary>
        public int serviceMapItemFromStr(string pidsStr)
        {
            StringBuilder sb = new StringBuilder(pidsStr);
            int rc = serviceMapItemFromStr32(sb);
            return rc;
        }

        public int getStreamTypeSymbolicLength(int streamType)
        {
            return getStreamTypeSymbolicLength32(streamType);
        }

        /// <summary>
        /// Gives the short symbolic form of a stream type, which AudioServiceMap stores as
        /// ServiceSelection.TypeName and later matches against service map text.
        /// </summary>
        public int getStreamTypeSymbolic(int streamType, ref string symb)
        {
            StringBuilder sb = new StringBuilder(1024);
            int rc = getStreamTypeSymbolic32(streamType, sb);
            symb = sb.ToString();
            return rc;

        }
    }

}

/*
 * Declares the calls made through the native binding that AudioServiceMapView picks by process
 * bitness: per-row counts, service map items, stream types with their names and symbols, and
 * parsing both from strings.
 */
namespace ASMlib
{
    internal interface IAsmDllBinding
    {
        int getRowCount();
        int getTracksCount(int row);
        int getServiceMapItemsCount(int row);
        int getServiceMapItems(int row, int[] items);
        int getDefaultServiceMapItem(int row);
        int getServiceMapItemNameLength(int serviceMapItem);

        /// <summary>
        /// Names come back through a ref string; each has a length getter taking the same leading
        /// arguments.
        /// </summary>
        void getServiceMapItemName(int serviceMapItem, ref string itemName);

        int getStreamTypesCount(int serviceMapItem);
        int getStreamTypes(int serviceMapItem, int[] types);
        int getStreamTypeNameLength(int serviceMapItem, int activeServiceIndex);

        int getStreamTypeName(int serviceMapItem, int activeServiceIndex, ref string streamTypeName);

        string getStreamTypeSymbol(int streamType);
        int getStreamTypeSymbolicLength(int streamType);

        int getStreamTypeSymbolic(int streamType, ref string symb);

        int streamTypeFromStr(string streamTypeStr);


        int serviceMapItemFromStr(string pidsStr);
    }

}

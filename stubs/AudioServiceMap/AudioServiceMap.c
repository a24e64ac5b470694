/*
 * REPLACEMENT for the native libasm (libasm32.dll / libasm-dll64.dll), the vendor's audio service
 * map table that 007 (ASMlib, AsmDll32Binding.cs / AsmDll64Binding.cs) calls through DllImport;
 * the library cannot be had. It serves, from the table below, what AudioServiceMap reads: rows
 * (one per track count), the service map items (layouts) of each row with the row's default, and
 * for each item its name and its streams, one per track, each of a stream type with a symbol
 * ("L", "R", ...) and a name. serviceMapItemFromStr finds the item of a symbol list such as "L,R"
 * (the part of a map string "T2=L,R;" after "="), symbols compared without case, and answers
 * SERVICE_ITEM_INDEX_INVALID when no item has it. Strings are ANSI (char *). Built by build.sh into
 * bin/libasm-dll64.so, which Mono loads for the name "libasm-dll64.dll".
 */
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* The item number AudioServiceMap reads as a refused layout string. */
#define SERVICE_ITEM_INDEX_INVALID 41

#define MAX_STREAMS 8

typedef struct
{
    const char *symbol;
    const char *name;
} StreamType;

/* The channels the audio layout editor (003) names. */
static const StreamType streamTypes[] =
{
    { "M", "Mono" },
    { "L", "Left" },
    { "R", "Right" },
    { "C", "Center" },
    { "LFE", "Low-Frequency Effects" },
    { "Ls", "Left Surround" },
    { "Rs", "Right Surround" },
};

enum { M, L, R, C, LFE, LS, RS, STREAM_TYPE_COUNT };

typedef struct
{
    const char *name;
    int count;
    int types[MAX_STREAMS];
} ServiceMapItem;

/* Layouts of the services Mono, Stereo and 5.1 Mix (007 AudioServiceMapView). */
static const ServiceMapItem items[] =
{
    { "Mono", 1, { M } },
    { "Stereo", 2, { L, R } },
    { "2 Mono", 2, { M, M } },
    { "5.1 Mix", 6, { L, R, C, LFE, LS, RS } },
    { "3 Stereo", 6, { L, R, L, R, L, R } },
    { "5.1 Mix + Stereo", 8, { L, R, C, LFE, LS, RS, L, R } },
    { "4 Stereo", 8, { L, R, L, R, L, R, L, R } },
};

#define ITEM_COUNT ((int)(sizeof(items) / sizeof(items[0])))

typedef struct
{
    int tracks;
    int count;
    int items[4];
    int defaultItem;
} Row;

static const Row rows[] =
{
    { 1, 1, { 0 }, 0 },
    { 2, 2, { 1, 2 }, 1 },
    { 6, 2, { 3, 4 }, 3 },
    { 8, 2, { 5, 6 }, 5 },
};

#define ROW_COUNT ((int)(sizeof(rows) / sizeof(rows[0])))

static const Row *row_at(int row)
{
    return row >= 0 && row < ROW_COUNT ? &rows[row] : NULL;
}

static const ServiceMapItem *item_at(int item)
{
    return item >= 0 && item < ITEM_COUNT ? &items[item] : NULL;
}

static const StreamType *stream_type_at(int type)
{
    return type >= 0 && type < STREAM_TYPE_COUNT ? &streamTypes[type] : NULL;
}

/* The name of stream index of an item: the name of its stream type. */
static const char *stream_name(int item, int index)
{
    const ServiceMapItem *smi = item_at(item);
    return smi != NULL && index >= 0 && index < smi->count ? streamTypes[smi->types[index]].name : NULL;
}

/* Copies text ("" for none) into the caller's buffer; answers its length, or -1 for none. */
static int copy_out(const char *text, char *buffer)
{
    strcpy(buffer, text != NULL ? text : "");
    return text != NULL ? (int)strlen(text) : -1;
}

int getRowCount(void)
{
    return ROW_COUNT;
}

int getTracksCount(int row)
{
    const Row *r = row_at(row);
    return r != NULL ? r->tracks : 0;
}

int getServiceMapItemsCount(int row)
{
    const Row *r = row_at(row);
    return r != NULL ? r->count : 0;
}

/* Fills the row's item numbers into out; answers how many. */
int getServiceMapItems(int row, int *out)
{
    int count = getServiceMapItemsCount(row);
    for (int i = 0; i < count; i++)
    {
        out[i] = rows[row].items[i];
    }

    return count;
}

int getDefaultServiceMapItem(int row)
{
    const Row *r = row_at(row);
    return r != NULL ? r->defaultItem : SERVICE_ITEM_INDEX_INVALID;
}

int getServiceMapItemNameLength(int serviceMapItem)
{
    const ServiceMapItem *smi = item_at(serviceMapItem);
    return smi != NULL ? (int)strlen(smi->name) : 0;
}

void getServiceMapItemName(int serviceMapItem, char *itemName)
{
    const ServiceMapItem *smi = item_at(serviceMapItem);
    copy_out(smi != NULL ? smi->name : NULL, itemName);
}

int getStreamTypesCount(int serviceMapItem)
{
    const ServiceMapItem *smi = item_at(serviceMapItem);
    return smi != NULL ? smi->count : 0;
}

/* Fills the item's stream types, one per track, into types; answers how many. */
int getStreamTypes(int serviceMapItem, int *types)
{
    int count = getStreamTypesCount(serviceMapItem);
    for (int i = 0; i < count; i++)
    {
        types[i] = items[serviceMapItem].types[i];
    }

    return count;
}

int getStreamTypeNameLength(int serviceMapItem, int activeServiceIndex)
{
    const char *name = stream_name(serviceMapItem, activeServiceIndex);
    return name != NULL ? (int)strlen(name) : 0;
}

int getStreamTypeName(int serviceMapItem, int activeServiceIndex, char *streamTypeName)
{
    return copy_out(stream_name(serviceMapItem, activeServiceIndex), streamTypeName);
}

/* A new copy of the symbol: the caller's marshaller frees the returned string. */
char *getStreamTypeSymbol(int streamType)
{
    const StreamType *st = stream_type_at(streamType);
    return strdup(st != NULL ? st->symbol : "");
}

int getStreamTypeSymbolicLength(int streamType)
{
    const StreamType *st = stream_type_at(streamType);
    return st != NULL ? (int)strlen(st->symbol) : 0;
}

int getStreamTypeSymbolic(int streamType, char *symb)
{
    const StreamType *st = stream_type_at(streamType);
    return copy_out(st != NULL ? st->symbol : NULL, symb);
}

int getStreamTypeSymbolInPlace(int streamType, char *symb)
{
    return getStreamTypeSymbolic(streamType, symb);
}

/* The stream type of a symbol, or STREAM_TYPE_COUNT when none has it. */
int streamTypeFromStr(const char *streamTypeStr)
{
    int type = 0;
    while (type < STREAM_TYPE_COUNT && strcasecmp(streamTypes[type].symbol, streamTypeStr) != 0)
    {
        type++;
    }

    return type;
}

/* The item whose streams are the comma-separated symbols of pidsStr, in that order. */
int serviceMapItemFromStr(const char *pidsStr)
{
    int types[MAX_STREAMS];
    int count = 0;
    char *text = strdup(pidsStr);
    char *rest = text;
    char *symbol;
    while ((symbol = strsep(&rest, ",")) != NULL)
    {
        if (count < MAX_STREAMS)
        {
            types[count] = streamTypeFromStr(symbol);
        }

        count++;
    }

    free(text);
    for (int i = 0; i < ITEM_COUNT; i++)
    {
        if (items[i].count == count && memcmp(items[i].types, types, count * sizeof(int)) == 0)
        {
            return i;
        }
    }

    return SERVICE_ITEM_INDEX_INVALID;
}

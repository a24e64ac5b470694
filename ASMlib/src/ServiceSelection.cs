/*
 * Builds an in-memory model of the native audio service map and converts its selections to and
 * from a compact text form. AudioServiceMap loads the library that matches the process bitness and
 * reads each row into a ServiceMapTrack, each row's items into ServiceMapItem objects and each
 * item's stream types into ServiceSelection entries, keeping the library's order. Selection state
 * then comes either from the library defaults (SelectDefault) or from parsed text (ApplyMap).
 * ToString writes that state back out as one entry per track such as T2=A,-B; and ApplyMap reads
 * the same layout, matching services by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ASMlib
{
    /// <summary>
    /// One stream within a service map item: Type is the native stream type code, TypeName its
    /// symbolic form used in map text, Name the name the library gives for it, and Selected the
    /// only field that can change.
    /// </summary>
    public class ServiceSelection
    {
        public readonly int Type;
        public readonly string TypeName;
        public readonly string Name;
        public bool Selected;
        
        /// <summary>
        /// A deselected service gets a '-' prefix, so TypeName A prints as A when selected and -A
        /// when not; ApplyMap accepts both forms.
        /// </summary>
        public override string ToString()
        {
            return (Selected?"":"-")+TypeName;
        }
        
        public ServiceSelection(int type, string typename, string name, bool selected)
        {
            Selected = selected;
            Type = type;
            Name = name;
            TypeName = typename;
        }
    }

    /// <summary>
    /// Type holds the native item identifier, the value that getDefaultServiceMapItem and
    /// serviceMapItemFromStr results are compared against.
    /// </summary>
    public class ServiceMapItem
    {
        public readonly int Type;
        public readonly string Name;
        private bool selected;

        public bool Selected
        {
            get { return selected; }
            // The setter is internal, so code outside this assembly can change which item is
            // selected only through the methods of this file.
            internal set { selected = value; }
        }

        private List<ServiceSelection> availableServices;

        /// <summary>
        /// Recreates the list if the field is null, so callers always get a non-null list; entries
        /// keep the order the library reported, which ApplyMap relies on.
        /// </summary>
        public List<ServiceSelection> Services
        {
            get {
                if (availableServices == null)
                {
                    availableServices = new List<ServiceSelection>();
                }
                return availableServices;
            }
        }

        /// <summary>
        /// Joins each service's text with commas and trims the trailing one: A selected and B
        /// deselected give "A,-B", and an item with no services gives an empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();

            Services.ForEach(delegate(ServiceSelection ss)
            {
                ret.AppendFormat("{0},", ss.ToString());
            });

            return ret.ToString().TrimEnd(',');
        }

        public ServiceMapItem(int type, string name)
        {
            Type = type;
            Name = name;
            selected = false;
            availableServices = new List<ServiceSelection>();
        }
    }

    /// <summary>
    /// TrackCount is the key ApplyMap uses to find a track, and FirstOrDefault means only the first
    /// track with a given count can be reached that way.
    /// </summary>
    public class ServiceMapTrack
    {
        public readonly int TrackCount;
        public readonly string Name;

        private List<ServiceMapItem> items;

        public List<ServiceMapItem> Items
        {
            get {
                if (items == null)
                {
                    items = new List<ServiceMapItem>();
                }
                return items;
            }
        }

        /// <summary>
        /// Marks every item whose Type equals type and clears all the others, returning true if at
        /// least one matched; with no match every item ends unselected and false is returned.
        /// </summary>
        public bool SelectItem(int type)
        {
            bool ret = false;
            Items.ForEach(delegate(ServiceMapItem smi)
            {
                smi.Selected = smi.Type == type;
                ret |= smi.Selected;
            });
            return ret;
        }

        /// <summary>
        /// Returns the first selected item; if none is selected it marks the first item selected
        /// and returns it, so reading this (and ToString) can change state. Returns null only when
        /// the track has no items.
        /// </summary>
        public ServiceMapItem GetSelected()
        {
            var res = Items.FirstOrDefault(i => i.Selected);
            if (res == null && Items.Count > 0)
            {
                res = Items[0];
                res.Selected = true;
            }
            return res;
        }

        /// <summary>
        /// A track with TrackCount 2 whose selected item prints A,-B gives "T2=A,-B;"; a track with
        /// no items contributes nothing.
        /// </summary>
        public override string ToString()
        {
            ServiceMapItem smi = GetSelected();
            if (smi != null)
            {
                StringBuilder ret = new StringBuilder();
                ret.AppendFormat("T{0}={1};", TrackCount, smi.ToString());
                return ret.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        public ServiceMapTrack(int tracks, string name)
        {
            TrackCount = tracks;
            Name = name;
            items = new List<ServiceMapItem>();
        }
    }

    public class AudioServiceMap
    {
        /// <summary>
        /// ApplyMap treats a serviceMapItemFromStr result equal to this value as text that names no
        /// item.
        /// </summary>
        private const int SERVICE_ITEM_INDEX_INVALID = 41;

        /// <summary>
        /// Chosen once in the constructor by process bitness and used for every native call
        /// afterwards.
        /// </summary>
        IAsmDllBinding dllb;

        private List<ServiceMapTrack> tracks;

        public readonly string ForceStereoStr = "Force Stereo Pairs into Audio Service Map"; 

        public List<ServiceMapTrack> Tracks
        {
            get
            {
                if (tracks == null)
                {
                    tracks = new List<ServiceMapTrack>();
                }
                return tracks;
            }
        }

        /// <summary>
        /// Set by ApplyMap and reset to false by SelectDefault and ClearSelected; ToString does not
        /// write it.
        /// </summary>
        public bool ForceStereoPairs;

        /// <summary>
        /// Concatenates the tracks with no separator of its own, relying on the ';' each track
        /// appends; the result can be passed back to ApplyMap.
        /// </summary>
        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();
            
            Tracks.ForEach(delegate(ServiceMapTrack smt)
            {
                ret.Append(smt.ToString());
            });

            return ret.ToString();
        }
        
        /// <summary>
        /// For each row the track count names the track (2 gives "2 Tracks"), item identifiers are
        /// fetched into an array sized by the count call, and each item's stream types are fetched
        /// the same way. For stream index s, Name comes from the index while TypeName comes from
        /// types[s], so both calls must describe the same stream. Tracks are appended in row order,
        /// which SelectDefault relies on.
        /// </summary>
        private void CreateFromDLL()
        {
            int rows = dllb.getRowCount();
            for(int r=0; r<rows; r++)
            {
                int cnt = dllb.getTracksCount(r);
                ServiceMapTrack smt = new ServiceMapTrack(cnt, cnt.ToString() + " Tracks");
                // cnt is reused for the item count; the track has already taken the track count.
                cnt = dllb.getServiceMapItemsCount(r);
                int[] items = new int[cnt];
                dllb.getServiceMapItems(r, items);
                foreach (int i in items)
                {
                    string itemName = string.Empty;
                    dllb.getServiceMapItemName(i, ref itemName);
                    ServiceMapItem smi = new ServiceMapItem(i, itemName.ToString());
                    cnt = dllb.getStreamTypesCount(i);
                    int[] types = new int[cnt];
                    dllb.getStreamTypes(i, types);
                    for (int s = 0; s < cnt; s++)
                    {
                        dllb.getStreamTypeNameLength(i, s);
                        string name = string.Empty;
                        dllb.getStreamTypeName(i, s, ref name);
                        string name2 = string.Empty;
                        dllb.getStreamTypeSymbolic(types[s], ref name2);
                        ServiceSelection ss = new ServiceSelection(types[s], name2, name.ToString(), false);
                        smi.Services.Add(ss);
                    }
                    smt.Items.Add(smi);
                }
                Tracks.Add(smt);
            }
        }

        

        /// <summary>
        /// Turns on every service of every item, then selects the library's default item for the
        /// row; an identifier that matches no item leaves the track with nothing selected until
        /// GetSelected falls back to its first item. Index r works as the native row number because
        /// CreateFromDLL added tracks in row order.
        /// </summary>
        public void SelectDefault()
        {
            ForceStereoPairs = false;

            for (int r = 0; r < Tracks.Count; r++)
            {
                foreach (var smi in Tracks[r].Items)
                {
                    smi.Services.ForEach(delegate(ServiceSelection ss)
                    {
                        ss.Selected = true;
                    });
                }

                int item = dllb.getDefaultServiceMapItem(r);
                Tracks[r].SelectItem(item);
            }
        }

        /// <summary>
        /// Deselects every item and service and resets ForceStereoPairs; GetSelected will pick a
        /// track's first item if it is asked afterwards.
        /// </summary>
        public void ClearSelected()
        {
            ForceStereoPairs = false;

            foreach (var track in Tracks)
            {
                foreach (var smi in track.Items)
                {
                    smi.Selected = false;
                    smi.Services.ForEach(delegate(ServiceSelection ss)
                    {
                        ss.Selected = false;
                    });
                }
            }
        }

        /// <summary>
        /// Starts from a fully cleared state, so a null or empty map leaves nothing selected and
        /// tracks absent from the map stay cleared. Each match is handled in turn: find the track
        /// by its T number, ask the library which item the symbol list names, select that item,
        /// then set each service by position.
        /// </summary>
        public void ApplyMap(bool forseStereoPair, string serviceMap)
        {
            ClearSelected();

            ForceStereoPairs = forseStereoPair;

            if (string.IsNullOrEmpty(serviceMap))
            {
                return;
            }

            // Group 1 is the track count with no leading zero, group 2 the symbol list with
            // optional '-' prefixes; ",-." is a range from ',' to '.', covering comma, hyphen and
            // dot. Text outside any match is skipped, not rejected.
            var regex = new System.Text.RegularExpressions.Regex("T([1-9]{1}[0-9]*)=([a-zA-Z0-9,-. ]*)[;]?");

            var matches = regex.Matches(serviceMap);

            foreach(System.Text.RegularExpressions.Match m in matches)
            {
                if (m.Groups.Count < 3)
                {
                    throw new FormatException("Invalid ServiceMap");
                }

                int tracksCnt = int.Parse(m.Groups[1].Value);
                var smt = Tracks.FirstOrDefault(t => t.TrackCount == tracksCnt);
                if(smt == null)
                {
                    throw new FormatException("Invalid ServiceMap");
                }

                // For "T2=A,-B;" servMap becomes "A,B", so the item is looked up by its symbols
                // whatever their selection.
                string servMap = m.Groups[2].Value.Replace("-", "");

                int itemType = dllb.serviceMapItemFromStr(servMap);
                if (itemType == SERVICE_ITEM_INDEX_INVALID)
                {
                    throw new FormatException("Invalid ServiceMap");
                }

                var smi = smt.Items.FirstOrDefault(i => i.Type == itemType);
                if (smi == null)
                {
                    throw new FormatException("Invalid ServiceMap");
                }
                smt.SelectItem(itemType);

                // The unmodified group keeps its '-' prefixes: "A,-B" splits into "A" and "-B",
                // and that count must equal the item's service count.
                string[] services = m.Groups[2].Value.Split(new char[] { ';', ',' });

                if (services.Length != smi.Services.Count)
                {
                    throw new FormatException("Invalid ServiceMap");
                }

                // Entry s must equal the s-th service's TypeName, ignoring case, to select it, or
                // that name with a leading '-' to deselect it; any other text throws, leaving
                // selections from earlier entries and matches in place.
                for (int s = 0; s < services.Length; s++)
                {
                    if (smi.Services[s].TypeName.Equals(services[s], StringComparison.OrdinalIgnoreCase))
                    {
                        smi.Services[s].Selected = true;
                    }
                    else if( ("-" + smi.Services[s].TypeName).Equals(services[s], StringComparison.OrdinalIgnoreCase))
                    {
                        smi.Services[s].Selected = false;
                    }
                    else
                    {
                        throw new FormatException("Invalid ServiceMap");
                    }
                }
            }
        }

        /// <summary>
        /// IntPtr.Size is 4 in a 32-bit process, which selects the 32-bit library, and the 64-bit
        /// one otherwise; the map is read from the library at once, so construction needs the
        /// native library to load.
        /// </summary>
        public AudioServiceMap(bool selectDefaults)
        {
            tracks = new List<ServiceMapTrack>();

            if (IntPtr.Size == 4)
            {
                dllb = new AsmDll32Binding();
            }
            else
            {
                dllb = new AsmDll64Binding();
            }

            CreateFromDLL();

            if (selectDefaults)
            {
                SelectDefault();
            }
        }

        /// <summary>
        /// Runs the defaulting constructor first, so the library is read and defaults are set, then
        /// ApplyMap clears them and applies serviceMap; a FormatException from ApplyMap propagates
        /// out of the constructor.
        /// </summary>
        public AudioServiceMap(bool forseStereoPair, string serviceMap)
            : this(true)
        {
            ApplyMap(forseStereoPair, serviceMap);
        }
    }


}

/*
 * Holds an audio service map in an ADO.NET DataSet: a ChannelMap table of track channel counts and
 * a child Services table listing the services (Mono, Stereo, 5.1 Mix, 7.1 Mix, EMCA) assigned to
 * each map, alongside profile, loudness and channel order settings. A map is built either step by
 * step, with CreateNewChannelMap followed by CreateNewService calls, or by ApplyNewMap, which
 * clears everything and parses a string such as "T8=Stereo,-5.1 Mix;". GetAudioServiceMapString
 * writes the tables back in the same form ApplyNewMap reads. Map, service and label numbers are
 * the lowest free positive integer, and DeleteService renumbers the per-name and label counters so
 * they stay contiguous within a map.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ASMlib
{
    public class AudioServiceMapView
    {
        /// <summary>
        /// Service names as stored in the Services table and written in map strings;
        /// GetAddedChannelsCount gives each one its channel width.
        /// </summary>
        private const string ServiceNameStereo = "Stereo";
        private const string ServiceNameMono = "Mono";
        private const string ServiceName5_1Mix = "5.1 Mix";
        private const string ServiceName7_1Mix = "7.1 Mix";

        private const string ServiceNameEncodedMultiChannelAudio = "Encoded Multi-channel Audio";
        /// <summary>
        /// EMCA, not the long form, is what GetServiceName returns and what channel counting
        /// recognises, as two channels.
        /// </summary>
        private const string ServiceNameEncodedMultiChannelAudioShortForm = "EMCA";

        /// <summary>
        /// Space-separated channel labels, restored by ClearSelected.
        /// </summary>
        private const string DefaultAudioChannelOrder = "L R C LFE Ls Rs";

        /// <summary>
        /// Native binding picked in the constructor to match the process bitness.
        /// </summary>
        private IAsmDllBinding dllb;

        public readonly string ForceStereoStr = "Force Stereo Pairs into Audio Service Map";

        private string avgLoundnessMode = "1"; //1 for Measure Avg Loudness, 2 for use metadata for Avg Loudness
        private string correctedAudioFileLocationMode = "2"; //1 for Use Original Audio file location, 2 for Use Custom Audio File location
        private string correctedAudioFilesLocationPath = ""; //Empty if Custom Location not selected
        private string profileName = "";
        private string asmMismatchAlertType = "1";
        private string audioChannelOrder = DefaultAudioChannelOrder;    //This is used when the order of the Channels is not present in the Audio Track
        private bool useMetadataForChannelOrder = true;

        /// <summary>
        /// Created once in the constructor and never replaced; ClearSelected empties the tables
        /// instead, so references returned by AsmDataSet, ChannelMapTable and ServicesTable stay
        /// valid.
        /// </summary>
        private DataSet asmDataSet;
        private DataTable channelMapTable;
        private DataTable servicesTable;

        /// <summary>
        /// Set by ApplyNewMap from its argument and reset to false by ClearSelected.
        /// </summary>
        public bool ForceStereoPairs;

        public AudioServiceMapView()
        {
            // A 4-byte pointer means a 32-bit process, so the 32-bit native binding is used.
            if (System.IntPtr.Size == 4)
            {
                dllb = new AsmDll32Binding();
            }
            else
            {
                dllb = new AsmDll64Binding();
            }

            // The tables must exist before any map method runs, since they all read
            // channelMapTable or servicesTable.
            CreateASMTable();
        }

        public string ProfileName
        {
            get { return profileName; }
            set { profileName = value; }
        }

        public string AvgLoundnessMode
        {
            get { return avgLoundnessMode; }
            set { avgLoundnessMode = value; }
        }

        public string CorrectedAudioFileLocationMode
        {
            get { return correctedAudioFileLocationMode; }
            set { correctedAudioFileLocationMode = value; }
        }

        public string CorrectedAudioFilesLocationPath
        {
            get { return correctedAudioFilesLocationPath; }
            set { correctedAudioFilesLocationPath = value; }
        }

        public string ASMMismatchAlertType
        {
            get
            {
                return asmMismatchAlertType;
            }

            set
            {
                asmMismatchAlertType = value;
            }
        }

        public DataSet AsmDataSet
        {
            get { return asmDataSet; }
        }

        /// <summary>
        /// Rows stay ordered by ChannelCount ascending because CreateNewChannelMap inserts at a
        /// sorted position; GetAudioServiceMapString emits maps in this order.
        /// </summary>
        public DataTable ChannelMapTable
        {
            get { return channelMapTable; }
        }

        public DataTable ServicesTable
        {
            get { return servicesTable; }
        }

        public string AudioChannelOrder
        {
            get
            {
                return audioChannelOrder;
            }

            set
            {
                audioChannelOrder = value;
            }
        }

        public bool UseMetadataForChannelOrder
        {
            get
            {
                return useMetadataForChannelOrder;
            }

            set
            {
                useMetadataForChannelOrder = value;
            }
        }

        /// <summary>
        /// Builds the schema: ChannelMap keyed by ChannelMapNo, and Services pointing at it through
        /// ChannelMapNoForeignKey. The relation adds a unique constraint on ChannelMapNo and a
        /// foreign-key constraint on Services, so a service row can only be added for a map number
        /// that already exists.
        /// </summary>
        private DataSet CreateASMTable()
        {
            asmDataSet = new DataSet("ASM");

            // ChannelMap table
            channelMapTable = new DataTable("ChannelMap");
            DataColumn dc1 = new DataColumn("ChannelMapNo", Type.GetType("System.Int32"));
            DataColumn dc2 = new DataColumn("ChannelCount", Type.GetType("System.Int32"));
            channelMapTable.Columns.Add(dc1);
            channelMapTable.Columns.Add(dc2);

            //Services Table
            servicesTable = new DataTable("Services");

            //define the columns for the Services Table

            //ServiceNumber
            DataColumn dc11 = new DataColumn("ServiceNo", Type.GetType("System.Int32"));
            DataColumn dc12 = new DataColumn("ServiceSelected", Type.GetType("System.Boolean"));
            DataColumn dc13 = new DataColumn("ServiceName", Type.GetType("System.String"));
            DataColumn dc14 = new DataColumn("ServiceNameNo", Type.GetType("System.Int32")); //This is used to track the count of every services selected per ChannelMap
            DataColumn dc15 = new DataColumn("ChannelMapNoForeignKey", Type.GetType("System.Int32"));
            // Position of the service within its map, kept contiguous from 1 by DeleteService.
            DataColumn dc16 = new DataColumn("ServiceLabelIndex", Type.GetType("System.Int32"));

            servicesTable.Columns.Add(dc11);
            servicesTable.Columns.Add(dc12);
            servicesTable.Columns.Add(dc13);
            servicesTable.Columns.Add(dc14);
            servicesTable.Columns.Add(dc15);
            servicesTable.Columns.Add(dc16);

            asmDataSet.Tables.Add(channelMapTable);
            asmDataSet.Tables.Add(servicesTable);

            DataRelation drl1 = new DataRelation("ParentChild", channelMapTable.Columns["ChannelMapNo"], servicesTable.Columns["ChannelMapNoForeignKey"]);
            asmDataSet.Relations.Add(drl1);

            return asmDataSet;
        }

        /// <summary>
        /// Maps 1 to Mono, 2 to Stereo, 3 to 5.1 Mix, 4 to 7.1 Mix and 5 to EMCA; any other value,
        /// including 0 or negatives, falls back to Mono.
        /// </summary>
        public string GetServiceName(int serviceNameValue)
        {
            string serviceName = ServiceNameMono;

            switch (serviceNameValue)
            {
                case 1:
                    serviceName = ServiceNameMono;
                    break;
                case 2:
                    serviceName = ServiceNameStereo;
                    break;
                case 3:
                    serviceName = ServiceName5_1Mix;
                    break;
                case 4:
                    serviceName = ServiceName7_1Mix;
                    break;
                case 5:
                    serviceName = ServiceNameEncodedMultiChannelAudioShortForm;
                    break;
            }

            return serviceName;
        }

        /// <summary>
        /// Appends a service to a map: ServiceNo and ServiceLabelIndex get the lowest free number
        /// in that map, and ServiceNameNo is the count of same-named services already there plus
        /// one. Example: a map holding Stereo (label 1) and Mono (label 2) gets a second Stereo
        /// with ServiceNameNo 2 and label 3.
        /// </summary>
        public void CreateNewService(int channelMapNo, string serviceName, bool isServiceSelected)
        {
            var dr = servicesTable.NewRow();
            dr["ServiceNo"] = GetNewServiceNo(channelMapNo, "ServiceNo");
            dr["ServiceSelected"] = isServiceSelected;
            dr["ServiceName"] = serviceName;
            dr["ServiceNameNo"] = GetServiceNameNo(channelMapNo, serviceName);
            dr["ChannelMapNoForeignKey"] = channelMapNo;
            dr["ServiceLabelIndex"] = GetNewServiceNo(channelMapNo, "ServiceLabelIndex");

            // All three numbers are computed before Rows.Add, so the new row never counts against
            // itself.
            servicesTable.Rows.Add(dr);
        }

        /// <summary>
        /// Returns the smallest positive value of strField not yet used by a service in the given
        /// map, probing 1, 2, 3 in turn. Example: ServiceNo values 1, 2 and 4 in map 3 give 3; a
        /// map with no services gives 1 even when other maps have rows. strField must name an Int32
        /// column.
        /// </summary>
        private int GetNewServiceNo(int channelMapNo, string strField)
        {
            var iterate = true;
            var serviceNoIter = 0;

            if (servicesTable.Rows.Count > 0)
            {
                while (iterate == true)
                {
                    serviceNoIter++;

                    int countForEachServiceNo = (from eachRow in servicesTable.AsEnumerable()
                                                 where eachRow.Field<int>("ChannelMapNoForeignKey") == channelMapNo &&
                                                       eachRow.Field<int>(strField) == serviceNoIter
                                                 select eachRow).Count();

                    if (countForEachServiceNo == 0)
                    {
                        iterate = false;
                    }
                }
            }
            else
            {
                serviceNoIter = 1;
            }

            return serviceNoIter;
        }

        /// <summary>
        /// Counts services in the map with exactly this name (case-sensitive Equals) and adds one,
        /// so the first Stereo gets 1 and the second 2.
        /// </summary>
        private int GetServiceNameNo(int channelMapNo, string serviceName)
        {
            int serviceNameNo = (from eachRow in servicesTable.AsEnumerable()
                                 where eachRow.Field<int>("ChannelMapNoForeignKey") == channelMapNo &&
                                       eachRow.Field<string>("ServiceName").Equals(serviceName)
                                 select eachRow).Count();
            serviceNameNo++;
            return serviceNameNo;
        }

        /// <summary>
        /// Creates a map row with the lowest free ChannelMapNo and inserts it so ChannelCount stays
        /// sorted; it does not check for an existing map of the same count, which ApplyNewMap does
        /// through IsChannelMapExists. The row is returned so callers can read the assigned number.
        /// </summary>
        public DataRow CreateNewChannelMap(int channelCount)
        {
            var channelMapNo = GetNewChannelMapNo();
            var dr = channelMapTable.NewRow();
            dr["ChannelMapNo"] = channelMapNo;
            dr["ChannelCount"] = channelCount;

            var insertPosition = GetPositionToInsert(channelCount);

            channelMapTable.Rows.InsertAt(dr, insertPosition);

            return dr;
        }

        /// <summary>
        /// Walks the rows up to the first count greater than the new one; equal counts are passed,
        /// so a new map lands after existing ones of the same size. Example: counts 2, 6, 8 and a
        /// new 6 give position 2, between the 6 and the 8; a count above all of them gives the row
        /// count, which appends.
        /// </summary>
        private int GetPositionToInsert(int channelCount)
        {
            int iterPosition = 0;

            if (channelMapTable.Rows.Count > 0)
            {
                var iterator = 0;
                var existingChannelCount = 0;

                foreach (DataRow dRow in channelMapTable.Rows)
                {
                    existingChannelCount = dRow.Field<int>("ChannelCount");

                    if (existingChannelCount > channelCount)
                    {
                        break;
                    }
                    iterator++;
                }

                iterPosition = iterator;
            }

            return iterPosition;
        }
        /// <summary>
        /// True when any map already has this channel count.
        /// </summary>
        public bool IsChannelMapExists(int channelCount)
        {
            var result = false;

            int countForEachServiceNo = (from eachRow in ChannelMapTable.AsEnumerable()
                                         where eachRow.Field<int>("ChannelCount") == channelCount
                                         select eachRow).Count();
            if (countForEachServiceNo > 0)
            {
                result = true;
            }

            return result;
        }


        /// <summary>
        /// Same lowest-free search as GetNewServiceNo, but across all maps: numbers 1 and 3 in use
        /// give 2.
        /// </summary>
        private int GetNewChannelMapNo()
        {
            var iterate = true;
            var channelMapNoIter = 0;

            if (channelMapTable.Rows.Count > 0)
            {
                while (iterate == true)
                {
                    channelMapNoIter++;

                    int countForEachServiceNo = (from eachRow in channelMapTable.AsEnumerable()
                                                 where eachRow.Field<int>("ChannelMapNo") == channelMapNoIter
                                                 select eachRow).Count();

                    if (countForEachServiceNo == 0)
                    {
                        iterate = false;
                    }
                }
            }
            else
            {
                channelMapNoIter = 1;
            }

            return channelMapNoIter;
        }

        /// <summary>
        /// Removes every service of the map first, then the map row itself.
        /// </summary>
        public void DeleteChannelMap(int channelMapNo)
        {
            var servicesRows = (from eachRow in servicesTable.AsEnumerable()
                                where eachRow.Field<int>("ChannelMapNoForeignKey") == channelMapNo
                                select eachRow);

            // ToList takes a snapshot before deleting, since Delete on a newly added row removes
            // it from the table being queried.
            foreach (var mapRow in servicesRows.ToList())
            {
                mapRow.Delete();
            }

            var channelMapRows = (from eachRow in channelMapTable.AsEnumerable()
                                  where eachRow.Field<int>("ChannelMapNo") == channelMapNo
                                  select eachRow);

            foreach (var mapRow in channelMapRows.ToList())
            {
                mapRow.Delete();
            }
        }

        /// <summary>
        /// Removes one service and closes the gaps it leaves: later same-named services in the map
        /// drop their ServiceNameNo by one, and every later service in the map drops its
        /// ServiceLabelIndex by one. ServiceNo is not renumbered; GetNewServiceNo reuses the freed
        /// number. Example: Stereo (name 1, label 1), Mono (1, 2), Stereo (2, 3); deleting the
        /// first Stereo leaves Mono at label 1 and the other Stereo at name 1, label 2.
        /// </summary>
        public void DeleteService(int channelMapNo, int serviceNo)
        {
            var serviceRows = (from eachRow in servicesTable.AsEnumerable()
                               where eachRow.Field<int>("ChannelMapNoForeignKey") == channelMapNo &&
                                     eachRow.Field<int>("ServiceNo") == serviceNo
                               select eachRow);

            foreach (var serviceRow in serviceRows.ToList())
            {
                var serviceNameNo = serviceRow.Field<int>("ServiceNameNo");
                var serviceName = serviceRow.Field<string>("ServiceName");

                var serviceRowWithGreaterNameNo = (from selectRow in servicesTable.AsEnumerable()
                                                   where selectRow.Field<int>("ChannelMapNoForeignKey") == channelMapNo &&
                                                   selectRow.Field<string>("ServiceName").Equals(serviceName) &&
                                                   selectRow.Field<int>("ServiceNameNo") > serviceNameNo
                                                   select selectRow);

                foreach (var eachRow in serviceRowWithGreaterNameNo.ToList())
                {
                    var eachRowServiceNameNo = eachRow.Field<int>("ServiceNameNo");
                    eachRow.SetField<int>("ServiceNameNo", (eachRowServiceNameNo - 1));
                }

                var serviceIndex = serviceRow.Field<int>("ServiceLabelIndex");

                var serviceRowsWithGreaterLabelIndex = (from selectLabelRow in servicesTable.AsEnumerable()
                                                        where selectLabelRow.Field<int>("ChannelMapNoForeignKey") == channelMapNo &&
                                                              selectLabelRow.Field<int>("ServiceLabelIndex") > serviceIndex
                                                        select selectLabelRow);

                foreach (var eachRow in serviceRowsWithGreaterLabelIndex.ToList())
                {
                    var eachServiceNameNo = eachRow.Field<int>("ServiceLabelIndex");
                    eachRow.SetField<int>("ServiceLabelIndex", (eachServiceNameNo - 1));
                }
            }

            // serviceRows is a lazy query run again here; the renumbering above changed neither
            // ServiceNo nor the map key, so it matches the same rows.
            foreach (var serviceRow in serviceRows.ToList())
            {
                serviceRow.Delete();
            }
        }

        /// <summary>
        /// Sums the channel widths of every service in the map, selected or not: Stereo 2, Mono 1,
        /// 5.1 Mix 6, 7.1 Mix 8, EMCA 2, compared ignoring case; other names add nothing. Example:
        /// Stereo plus 5.1 Mix gives 8.
        /// </summary>
        public int GetAddedChannelsCount(int channelMapNo)
        {
            int addedChannelsCount = 0;

            var servicesRows = (from eachRow in servicesTable.AsEnumerable()
                                where eachRow.Field<int>("ChannelMapNoForeignKey") == channelMapNo
                                select eachRow);

            string eachService;

            foreach (var serviceRow in servicesRows.ToList())
            {
                eachService = serviceRow.Field<string>("ServiceName");

                if (ServiceNameStereo.Equals(eachService, StringComparison.OrdinalIgnoreCase))
                {
                    addedChannelsCount += 2;
                }
                else if (ServiceNameMono.Equals(eachService, StringComparison.OrdinalIgnoreCase))
                {
                    addedChannelsCount += 1;
                }
                else if (ServiceName5_1Mix.Equals(eachService, StringComparison.OrdinalIgnoreCase))
                {
                    addedChannelsCount += 6;
                }
                else if (ServiceName7_1Mix.Equals(eachService, StringComparison.OrdinalIgnoreCase))
                {
                    addedChannelsCount += 8;
                }
                else if (ServiceNameEncodedMultiChannelAudioShortForm.Equals(eachService, StringComparison.OrdinalIgnoreCase))
                {
                    addedChannelsCount += 2;
                }
            }

            return addedChannelsCount;
        }

        /// <summary>
        /// Same widths as the per-map overload, applied to names parsed from a map string so
        /// ApplyNewMap can compare the total with the declared channel count; an empty array gives
        /// 0.
        /// </summary>
        private int GetAddedChannelsCount(string[] services)
        {
            int addedChannelsCount = 0;

            if (services.Length > 0)
            {
                foreach (var eachService in services)
                {
                    if (ServiceNameStereo.Equals(eachService, StringComparison.OrdinalIgnoreCase))
                    {
                        addedChannelsCount += 2;
                    }
                    else if (ServiceNameMono.Equals(eachService, StringComparison.OrdinalIgnoreCase))
                    {
                        addedChannelsCount += 1;
                    }
                    else if (ServiceName5_1Mix.Equals(eachService, StringComparison.OrdinalIgnoreCase))
                    {
                        addedChannelsCount += 6;
                    }
                    else if (ServiceName7_1Mix.Equals(eachService, StringComparison.OrdinalIgnoreCase))
                    {
                        addedChannelsCount += 8;
                    }
                    else if (ServiceNameEncodedMultiChannelAudioShortForm.Equals(eachService, StringComparison.OrdinalIgnoreCase))
                    {
                        addedChannelsCount += 2;
                    }
                }
            }

            return addedChannelsCount;
        }

        /// <summary>
        /// Restores every setting to its field initializer value and empties both tables, the
        /// services before the channel maps that own them.
        /// </summary>
        public void ClearSelected()
        {
            ForceStereoPairs = false;
            AvgLoundnessMode = "1"; //1 for Measure Avg Loudness, 2 for use metadata for Avg Loudness
            CorrectedAudioFileLocationMode = "2"; //1 for Use Original Audio file location, 2 for Use Custom Audio File location
            CorrectedAudioFilesLocationPath = "";
            AudioChannelOrder = DefaultAudioChannelOrder;
            UseMetadataForChannelOrder = true;
            ProfileName = "";
            ServicesTable.Clear();
            ChannelMapTable.Clear();
            ASMMismatchAlertType = "1";
        }

        /// <summary>
        /// Serialises each channel map as T followed by its ChannelCount, "=", and its service
        /// names joined by commas, with '-' in front of unselected ones, then ';'. Example: an
        /// 8-channel map with Stereo selected and 5.1 Mix unselected gives "T8=Stereo,-5.1 Mix;". A
        /// map without services gives "T2=;", and no maps give an empty string.
        /// </summary>
        public string GetAudioServiceMapString()
        {
            var result = new StringBuilder();
            var serviceNames = new StringBuilder();

            IEnumerable<DataRow> services;

            foreach (System.Data.DataRow eachRow in channelMapTable.Rows)
            {
                serviceNames = new StringBuilder();
                var channelMapNo = (int)eachRow["ChannelMapNo"];
                var channelCount = (int)eachRow["ChannelCount"];

                services = from eachServiceRow in servicesTable.AsEnumerable()
                           where eachServiceRow.Field<int>("ChannelMapNoForeignKey") == channelMapNo
                           select eachServiceRow;

                foreach (DataRow srvRow in services)
                {
                    var eachServiceName = srvRow.Field<string>("ServiceName");
                    var eachServiceSelected = srvRow.Field<bool>("ServiceSelected");
                    if (!eachServiceSelected)
                    {
                        eachServiceName = "-" + eachServiceName;
                    }
                    serviceNames.AppendFormat("{0},", eachServiceName);
                }

                // TrimEnd drops the trailing comma left by the per-name format.
                var service = serviceNames.ToString().TrimEnd(',');
                result.AppendFormat("T{0}={1};", channelCount, service);
            }

            return result.ToString();
        }

        /// <summary>
        /// Replaces the whole model with the map in serviceMap, in the format
        /// GetAudioServiceMapString writes. Every setting is reset first, so profile, loudness and
        /// channel order must be set again afterwards; null or empty input leaves an empty model
        /// with only ForceStereoPairs set.
        /// </summary>
        public void ApplyNewMap(bool forseStereoPair, string serviceMap)
        {
            this.ClearSelected();
            ForceStereoPairs = forseStereoPair;

            if (string.IsNullOrEmpty(serviceMap)) return;

            // Each match is one entry: a count with no leading zero, then services made of
            // letters, digits, commas, hyphens, periods and spaces (the ,-. in the class is a
            // range covering those three). Text that fits no entry is skipped without error.
            var channelRegEx = new Regex(@"T([1-9]{1}[0-9]*)=([a-zA-Z0-9,-. ]*)[;]?");
            var matches = channelRegEx.Matches(serviceMap);

            int noOfChannels;
            DataRow channelRow;
            int channelMapNo;
            string service;
            string[] rawServices;
            string[] parsedServices;
            int serviceChannelCount;
            bool isServiceSelected;
            string eachServiceName;

            foreach (Match eachChannelMatch in matches)
            {
                if (eachChannelMatch.Groups.Count < 3)
                {
                    throw new FormatException("Invalid ServiceMap");
                }

                // The group holds digits only, so Parse can fail only by overflowing Int32, which
                // throws OverflowException.
                noOfChannels = int.Parse(eachChannelMatch.Groups[1].Value);

                // A second entry with the same channel count is rejected.
                if (this.IsChannelMapExists(noOfChannels))
                {
                    throw new FormatException("Invalid ServiceMap");
                }

                // The map is added before the width check, so a FormatException thrown below
                // leaves this map and earlier ones in the tables.
                channelRow = CreateNewChannelMap(noOfChannels);
                channelMapNo = (int)channelRow["ChannelMapNo"];

                // rawServices has every '-' stripped for counting, while parsedServices keeps them
                // to read the selected flag; both split on commas, since ';' cannot occur inside
                // the captured group.
                service = eachChannelMatch.Groups[2].Value.Replace("-", "");
                rawServices = service.Split(new char[] { ';', ',' });

                parsedServices = eachChannelMatch.Groups[2].Value.Split(new char[] { ';', ',' });
                serviceChannelCount = GetAddedChannelsCount(rawServices);
                // The declared count must equal the summed widths. Example: "T8=Stereo,-5.1 Mix"
                // gives 2 + 6 = 8 and passes; "T2=" gives 0 and throws. Unknown names and the
                // empty item after a trailing comma count zero, so they pass only when the known
                // names already fill the count, and they still get a service row.
                if (noOfChannels != serviceChannelCount)
                {
                    throw new FormatException("Invalid ServiceMap");
                }

                foreach (string eachService in parsedServices)
                {
                    isServiceSelected = true;
                    eachServiceName = eachService;
                    // A hyphen anywhere in the item, not only in front, marks it unselected, and
                    // all hyphens are removed from the stored name.
                    if (eachService.IndexOf('-') >= 0)
                    {
                        isServiceSelected = false;
                        eachServiceName = eachService.Replace("-", "");
                    }
                    CreateNewService(channelMapNo, eachServiceName, isServiceSelected);
                }
            }
        }
    }
}

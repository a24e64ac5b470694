/// <summary>
/// This is the query class for searching the MD index object model.
/// 
/// Querys can be created using the Lucene query parser syntax:
/// 
/// http://lucene.apache.org/core/2_9_4/queryparsersyntax.html
/// 
/// colour: Fire OR Storm OR Theft
/// 
/// AllContactQuery = "Tech" can be search using the follow query string:
/// 
/// "allcontent:" + "\"" + AllContactQuery + "\"";
/// 
/// </summary>

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using IXMEBEX.Aurora.LuceneLibrary;
using IXMEBEX.Aurora.Shared.CommonUtility;

namespace ResultAnalytics
{
    /// <summary>
    /// Single shared searcher over one index directory.
    /// </summary>
    public sealed class Query
    {
        #region Private members

        /// <summary>
        /// Cap on rows returned for display. totalCount still reports the full merged count.
        /// </summary>
        private static int MAX_SEARCH_COUNT_FOR_DISPLAY = 300;
        /// <summary>
        /// Not read anywhere in this class.
        /// </summary>
        private static int SEARCH_RESULT_QUERY_PAGE_SIZE = 10000;

        /// <summary>
        /// Static, so it holds the location passed on the first GetInstance call.
        /// </summary>
        private static string indexDir = string.Empty;

        private static Query _Instance = null;

        private Query (string indexLocation) {
            indexDir = indexLocation;
   
        }


        #endregion

        public static Query GetInstance(string indexLocation) {
            
            // Not thread-safe; two first calls at once can each construct an instance. Later calls
            // ignore indexLocation and keep the first directory.
            if (_Instance == null) {
                _Instance = new Query(indexLocation);
            }

            return _Instance;
        }

        /// <summary>
        /// Search report data
        /// </summary>
        /// <param name="query">Query string</param>
        /// <returns>List of MD data object.</returns>
        public List<ReportData> SearchReportData(string query) {

            // Maps a job id to the object that collects every hit for that job. records keeps the
            // order of first appearance.
            var uniqueResults = new Dictionary<string, ReportData>();
            var records = new List<ReportData>();

            List<Object> results = GetLucene.GetInstance(indexDir).Search(query, typeof(ReportData), "").ToList();

            foreach (Object reportMD in results) {

                string meta = "JobInfo_JobId";
                
                // Each hit is expected to be a dictionary-backed object (for example an
                // ExpandoObject). Any other type throws InvalidCastException here.
                var dictMD = (System.Collections.Generic.IDictionary<string, Object>)reportMD;

                if (dictMD.ContainsKey(meta))
                {
                    // Throws if the stored job id is not a string. A null id throws
                    // ArgumentNullException on the dictionary lookup.
                    string metaValue = (string)dictMD[meta];
                    ReportData metaMD = null;
                    if (uniqueResults.ContainsKey(metaValue) &&
                        uniqueResults.TryGetValue(metaValue, out metaMD))
                    {
                        // Later hits for the same job overwrite fields already set, but only
                        // fields that hit contains.
                        ExtractObjectData(reportMD, metaMD);
                    }
                    else
                    {
                        metaMD = new ReportData();
                        ExtractObjectData(reportMD, metaMD);
                        uniqueResults.Add(metaValue, metaMD);
                        records.Add(metaMD);
                    }
                }
                else
                {
                    // Hits with no job id are never merged; each becomes its own row.
                    ReportData MD = new ReportData();
                    records.Add((ReportData)ExtractObjectData(reportMD, MD));
                }
            }

            return records.ToList();
        }

        /// <summary>
        /// Search report data for data grid display. This "subclass" the original allow filtering for List Box.
        /// </summary>
        public List<ReportData> SearchReportDataForDisplay(string query, out int listedCount, out int totalCount) {

            List<ReportData> sortedResults = null;

            List<ReportData> results = SearchReportData(query);
            totalCount = results.Count;

            if (totalCount <= MAX_SEARCH_COUNT_FOR_DISPLAY)
            {

                listedCount = totalCount;

                // Newest first assumes job ids order correctly as strings, for example when
                // zero-padded to the same length.
                sortedResults = results.OrderByDescending(obj => obj.JobInfo_JobId).ToList();
            }
            else
            {
                listedCount = MAX_SEARCH_COUNT_FOR_DISPLAY;

                // Sorting happens before Take, so the 300 rows kept are the highest job ids rather
                // than the first 300 hits.
                sortedResults = results.OrderByDescending(obj => obj.JobInfo_JobId).Take(MAX_SEARCH_COUNT_FOR_DISPLAY).ToList();
            }

            return sortedResults;

        }


        // Copy the matching fields from ExpandoObject results to strongly type report data object.
        private static Object ExtractObjectData(Object objSource, Object objDest)
        {
            Type objType = objDest.GetType();

            foreach (PropertyInfo mInfo in objType.GetProperties())
            {
                // Only property names present in the hit are copied. Fields absent from the hit
                // keep their current values, which is what lets merging accumulate data across
                // hits.
                if (mInfo.MemberType.ToString() == "Property" &&
                    ((System.Collections.Generic.IDictionary<string, Object>)objSource).ContainsKey(mInfo.Name))
                {
                    var data = (IDictionary<string, Object>)objSource;

                    try
                    {
                        // Conversion failures are swallowed, so a mismatched type leaves the
                        // property unchanged rather than failing the search. A null source value
                        // becomes null for strings and is skipped for ints.
                        mInfo.SetValue(objDest, Convert.ChangeType(data[mInfo.Name], mInfo.PropertyType), null);
                    }
                    catch
                    {
                    }
                }
            }

            return objDest;
        }
    }
}

/*
 * Stores objects in a Lucene.Net index kept in one file-system folder and reads them back. On the
 * way in, each object's public properties become fields of one Lucene document; on the way out,
 * each stored document becomes a dictionary of field name to string value. Constructing an
 * instance (directly or through GetInstance) sets the folder path, and the static FSDirectory is
 * opened from that path on first use, so an instance must exist before any static search or write
 * runs. Every write opens and disposes its own IndexWriter, and every search opens a new reader,
 * so searches see what the last writer committed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IXMEBEX.Aurora.LuceneLibrary.Parsers;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;
using Directory = Lucene.Net.Store.Directory;
using Field = Lucene.Net.Documents.Field;
using FieldInfo = System.Reflection.FieldInfo;
using Version = Lucene.Net.Util.LuceneVersion;

namespace IXMEBEX.Aurora.LuceneLibrary
{
    public sealed class GetLucene
    {

        /// <summary>
        /// Cached directory handle. It is null until the _directory property is first read, and is
        /// then shared by every instance and static method for the rest of the process.
        /// </summary>
        private static FSDirectory _directoryTemp;
        private static FSDirectory _directory
        {
            get
            {
                // The directory is opened once and reused. When it is opened, the index lock and
                // any write.lock file left by an earlier run are released; a lock that a writer
                // takes later is kept.
                if (_directoryTemp == null)
                {
                    // Opens whatever _luceneDir holds at first access. Setting _luceneDir later,
                    // for example by constructing another instance with a different path, does not
                    // reopen this directory.
                    _directoryTemp = FSDirectory.Open(new DirectoryInfo(_luceneDir));
                    if (IndexWriter.IsLocked(_directoryTemp)) IndexWriter.Unlock(_directoryTemp);
                    var lockFilePath = Path.Combine(_luceneDir, "write.lock");
                    if (System.IO.File.Exists(lockFilePath)) System.IO.File.Delete(lockFilePath);
                }
                return _directoryTemp;
            }
        }

        #region Singleton-ish lazy initialization

        //single instance (i.e singleton)
        private static GetLucene _instance = null;
        /// <summary>
        /// Written by every constructor call. GetInstance constructs only once, though, so later
        /// GetInstance calls with another path leave it unchanged.
        /// </summary>
        public static string _luceneDir = string.Empty;

        /// <summary>
        /// To use singleton this getinstance must be used, it calls the constructor only on first use.
        /// </summary>
        /// <param name="indexDirectory"></param>
        /// <returns></returns>
        public static GetLucene GetInstance(string indexDirectory)
        {
            // Only the first call's indexDirectory is used; later calls return the existing
            // instance whatever path they pass.
            if (_instance == null)
            {
                _instance = new GetLucene(indexDirectory );
            }
            return _instance;
        }

        /// <summary>
        /// Because the path is static, a direct constructor call changes it for all code. The
        /// directory that is already open stays the same.
        /// </summary>
        public GetLucene(string indexDirectory  )
        {
            _luceneDir = indexDirectory;
        }

        #endregion

        /// <summary>
        /// Returns an empty list without opening a reader when the index folder holds no files.
        /// Each other document comes back as a dictionary of its stored fields.
        /// </summary>
        public static IEnumerable<object> GetAllIndexRecords()
        {
            // validate search index
            if (!System.IO.Directory.GetFiles(_luceneDir).Any())
                return new List<object>();

            IndexSearcher searcher;
                searcher = new IndexSearcher(DirectoryReader.Open(_directory));
 

            // A second reader on the same directory supplies MaxDoc and the live-docs bits. The
            // positions it yields are loaded through the searcher's own reader, which relies on
            // both readers seeing the same commit.
            var indexReader = DirectoryReader.Open(_directory);


            var list_doc = new List<Document>();
            // Every document that is not deleted is read, so this returns the whole index.
            var liveDocs = MultiFields.GetLiveDocs(indexReader);
            for (int termDocpos = 0; termDocpos < indexReader.MaxDoc; termDocpos++)
            {
                // A null liveDocs means the index has no deletions, so every position from 0 to
                // MaxDoc - 1 holds a document.
                if (liveDocs != null && !liveDocs.Get(termDocpos)) continue;
                var doc = searcher.Doc(termDocpos);
                list_doc.Add(doc);
            }

            // Both readers can be closed before mapping because the Document objects are already
            // loaded into list_doc.
            indexReader.Dispose();
            searcher.IndexReader.Dispose();
            return _mapLuceneToDataList(list_doc);
        }

        /// <summary>
        /// Any exception from _search yields an empty list. A null from _search does the same,
        /// because calling ToList on null throws inside the try. When fieldName is set, T is not
        /// used.
        /// </summary>
        public IEnumerable<object> Search(string input, Type T, string fieldName = "")
        {
            input = QueryFormatter.FormatInputQuery(input);
            if (string.IsNullOrEmpty(input)) return new List<object>();

            var data = new List<object>();
            try
            {
                data = _search(input, T, fieldName).ToList();
            }
            catch
            {
                
            }
            return data;
        }

        /// <summary>
        /// Unlike Search, this checks for empty input before QueryFormatter runs, and it always
        /// searches the FileName field.
        /// </summary>
        public static IEnumerable<object> SearchQuery(string input)
        {
            if (string.IsNullOrEmpty(input)) return new List<object>();

            input = QueryFormatter.FormatInputQuery(input);
            return _searchQuery(input);
        }

        /// <summary>
        /// Page size for the combined search in _search and for each page that
        /// GetNextSetOfScoreDocs fetches.
        /// </summary>
        private static int SEARCH_RESULT_PAGE_SIZE = 10000;

        /// <summary>
        /// Input made only of wildcards returns an empty list. For example, "*?*" becomes "" once
        /// every * and ? is removed. A non-empty searchField gives a single-field search capped at
        /// 1000 hits. An empty one searches every property of T together with the
        /// ResultAnalyticsParser query, with no cap.
        /// </summary>
        private static IEnumerable<object> _search(string searchQuery, Type T, string searchField = "")
        {
            // validate search string
            if (String.IsNullOrEmpty(searchQuery.Replace("*", "").Replace("?", "")))
                return new List<object>();

            IndexSearcher searcher = null;
            try
            {
                    searcher = new IndexSearcher(DirectoryReader.Open(_directory));
                        var Hits_limit = 1000;

                        StandardAnalyzer analyzer = new StandardAnalyzer(Version.LUCENE_30);
                        // Field-specific branch: the query is parsed against searchField alone,
                        // and the top 1000 hits by score are mapped.
                        if (!string.IsNullOrEmpty(searchField))
                        {
                            var parser = new QueryParser(Version.LUCENE_30, searchField, analyzer);
                            var query = parseQuery(searchQuery, parser);
                            var hits = searcher.Search(query, Hits_limit).ScoreDocs;
                            var fieldResults = _mapLuceneToDataList(hits, searcher);
                            analyzer.Dispose();
                            searcher.IndexReader.Dispose();

                            return fieldResults;
                        }

                        //Main Query that contains the field name query and the Lucene Indexes query
                        var queryBoolean = new BooleanQuery();

                        //Query for Lucene Indexes
                        var parserResult = new ResultAnalyticsParser(Version.LUCENE_30, searchField, analyzer);
                        // In this branch searchField is always empty, so ResultAnalyticsParser
                        // gets an empty default field.
                        var queryResult = parseQuery(searchQuery, parserResult);

                        //Query for the field names of the Class Type
                        var fieldsArray = ExtractFieldNameArray(T); //Retrieves list of field names in Class Type

                        // A bare term matches in any public property name of T. With leading
                        // wildcards allowed, "*report" parses. With a phrase slop of 6, a quoted
                        // phrase still matches when its words are up to 6 positions apart.
                        var parserFilename = new MultiFieldQueryParser(Version.LUCENE_30, fieldsArray, analyzer);
                        parserFilename.AllowLeadingWildcard = true;
                        parserFilename.PhraseSlop = 6;
                        var queryFilename = parseQuery(searchQuery, parserFilename);



                        //Add queryFilename and queryResult to Main Query
                        queryBoolean.Add(new BooleanClause(queryFilename, Occur.SHOULD));
                        // With both clauses SHOULD, a document matching either query is a hit, and
                        // one matching both scores higher.
                        queryBoolean.Add(new BooleanClause(queryResult, Occur.SHOULD));


                        //Execute Search
                        int currentPage = 1;
                        // For page 1, startIndex is 0, so the first call returns up to the 10000
                        // top-scoring hits.
                        var collector = TopScoreDocCollector.Create(SEARCH_RESULT_PAGE_SIZE, true);
                        var startIndex = (currentPage - 1) * SEARCH_RESULT_PAGE_SIZE;

                        searcher.Search(queryBoolean, collector);
                        // TotalHits counts every match, including those beyond the 10000 the
                        // collector kept. This difference is what tells the code whether more
                        // pages are needed.
                        var totalHits = collector.TotalHits;
                        var topDocsResult = collector.GetTopDocs(startIndex, SEARCH_RESULT_PAGE_SIZE);

                        var receivedData = new List<ScoreDoc>();
                        if (topDocsResult.ScoreDocs.Length > 0) receivedData.AddRange(topDocsResult.ScoreDocs);
                        currentPage = currentPage + 1;
                        var readHits = topDocsResult.ScoreDocs.Length;

                        // For example, with totalHits 25000 the first page reads 10000, so the
                        // rest are fetched starting at page 2.
                        if (readHits < totalHits && readHits != 0)
                        {
                            GetNextSetOfScoreDocs(ref receivedData, ref searcher, queryBoolean, totalHits, currentPage, readHits);
                        }

                        // Mapping loads documents through the searcher, so its reader must stay
                        // open until this line finishes.
                        var results = _mapLuceneToDataList(receivedData.AsEnumerable(), searcher);
                        analyzer.Dispose();
                        searcher.IndexReader.Dispose();

                        return results;
            }
            catch 
            {
            }   
            finally
            {
                if (searcher != null)
                {
                    searcher.IndexReader.Dispose();
                }                
            }
            // Reached only after the catch swallows an exception.
            return null;
        }

        /// <summary>
        /// Each call reruns the whole query with a collector big enough to reach the wanted page,
        /// then keeps only that page. Trace with totalHits 25000: page 2 gives startIndex 10000,
        /// collector 20000 and 10000 hits, for a running total of 20000. Page 3 gives startIndex
        /// 20000, collector 25000 and 5000 hits, for a total of 25000, and recursion stops.
        /// </summary>
        private static void GetNextSetOfScoreDocs(ref List<ScoreDoc> receivedData, ref IndexSearcher searcher,
            BooleanQuery queryBoolean, int totalHits, int pageNumber, int readHits)
        {
            int pageReadHitsTemp = 0;

            var startIndex = (pageNumber - 1)*SEARCH_RESULT_PAGE_SIZE;
            var remainingHits = totalHits - readHits;
            var recordsToRetrieve = remainingHits < SEARCH_RESULT_PAGE_SIZE
                                        ? remainingHits
                                        : SEARCH_RESULT_PAGE_SIZE;
            var recordsToRetrieveWithStartIndex = startIndex + recordsToRetrieve;

            var collector = TopScoreDocCollector.Create(recordsToRetrieveWithStartIndex, true);
            searcher.Search(queryBoolean, collector);
            // The second argument is a count, but the collector holds only start + count hits, so
            // at most recordsToRetrieve come back.
            var topDocsResult = collector.GetTopDocs(startIndex, recordsToRetrieveWithStartIndex);

            pageReadHitsTemp = readHits + topDocsResult.ScoreDocs.Length;

            if (topDocsResult.ScoreDocs.Length > 0) receivedData.AddRange(topDocsResult.ScoreDocs);

            // Recursion stops once every hit is read, or when a page comes back empty, for example
            // because fewer hits exist than TotalHits suggested.
            if (pageReadHitsTemp < totalHits && topDocsResult.ScoreDocs.Length != 0)
            {
                GetNextSetOfScoreDocs(ref receivedData, ref searcher, queryBoolean, totalHits, pageNumber + 1,
                    pageReadHitsTemp);
            }
        }


        /// <summary>
        /// Searches the FileName field alone, with leading wildcards allowed. It returns up to 100
        /// hits sorted by relevance, or an empty list on any exception.
        /// </summary>
        private static IEnumerable<object> _searchQuery(string searchQuery)
        {
            Console.WriteLine(searchQuery);
            // validate search string
            if (String.IsNullOrEmpty(searchQuery.Replace("*", "").Replace("?", "")))
                return new List<object>();

            try
            {
                using (var reader = DirectoryReader.Open(_directory))
                {
                    var searcher = new IndexSearcher(reader);
                    var Hits_limit = 100;

                    var analyzer = new StandardAnalyzer(Version.LUCENE_30);

                    const string searchField = "FileName";
                    var parser = new QueryParser(Version.LUCENE_30, searchField, analyzer)
                                     {AllowLeadingWildcard = true};
                    var query = parseQuery(searchQuery, parser);


                    // A null filter with Sort.RELEVANCE orders hits by score, as the sort-free
                    // overload does.
                    var hits = searcher.Search(query, null, Hits_limit, Sort.RELEVANCE).ScoreDocs;
                    var results = _mapLuceneToDataList(hits, searcher);
                    analyzer.Dispose();
                    searcher.IndexReader.Dispose();
                    return results;
                }
            }
            catch
            {
            }

            return new List<object>();
        }


        /// <summary>
        /// searchQuery is used only for the wildcard-only check. The query itself is fixed.
        /// </summary>
        private static IEnumerable<object> _searchNumericQuery(string searchQuery)
        {
            Console.WriteLine(searchQuery);
            // validate search string
            if (String.IsNullOrEmpty(searchQuery.Replace("*", "").Replace("?", "")))
                return new List<object>();

            try
            {
                using (var reader = DirectoryReader.Open(_directory))
                {
                    var searcher = new IndexSearcher(reader);
                    var Hits_limit = 100;
                    var analyzer = new StandardAnalyzer(Version.LUCENE_30);

                    // Both bounds are equal and inclusive, so only documents whose Int32 Duration
                    // field holds exactly that value match.
                    var innerNumeric = NumericRangeQuery.NewInt32Range("Duration", 6707, 6707, true, true);

                    var hits = searcher.Search(innerNumeric, null, Hits_limit, Sort.RELEVANCE).ScoreDocs;
                    var results = _mapLuceneToDataList(hits, searcher);
                    analyzer.Dispose();
                    searcher.IndexReader.Dispose();
                    return results;
                }
            }
            catch
            {
            }

            return new List<object>();
        }

        /// <summary>
        /// The query is parsed as written first. On a ParseException, every special character is
        /// escaped and parsing is tried again, so an input like "a(b" is searched literally. If
        /// that also fails, null is returned. Exceptions other than ParseException on the first
        /// attempt propagate to the caller.
        /// </summary>
        private static Query parseQuery(string searchQuery, QueryParser parser)
        {
            try
            {
                return parser.Parse(searchQuery.Trim());
            }
            catch (ParseException)
            {
                try
                {
                    return parser.Parse(QueryParser.Escape(searchQuery.Trim()));
                }
                catch
                {
                }
            }
            return null;
        }

        private static IEnumerable<object> _mapLuceneToDataList(IEnumerable<Document> hits)
        {
            return hits.Select(_mapLuceneDocumentToData).ToList();
        }

        /// <summary>
        /// searcher.Doc runs inside ToList, so every document is read while the searcher's reader
        /// is still open.
        /// </summary>
        private static IEnumerable<object> _mapLuceneToDataList(IEnumerable<ScoreDoc> hits, IndexSearcher searcher)
        {
            return hits.Select(hit => _mapLuceneDocumentToData(searcher.Doc(hit.Doc))).ToList();
        }

        /// <summary>
        /// Only stored fields come back, so Boolean properties (indexed with Store.NO) are absent.
        /// Int32 fields come back as their string form. If a document held two fields with the same
        /// name, Dictionary.Add would throw.
        /// </summary>
        private static object _mapLuceneDocumentToData(Document doc)
        {
            IDictionary<string, object> data = new Dictionary<string, object>();
            var fields = doc.Fields;

            foreach (var f in fields)
            {
                data.Add(f.Name,doc.Get(f.Name));
            }
            
            
            return data;
        }


        /// <summary>
        /// Wraps the single object so that one writer session handles it.
        /// </summary>
        public void AddUpdateLuceneIndex(object sampleData)
        {
            AddUpdateLuceneIndex(new List<object> { sampleData });
        }

        /// <summary>
        /// All objects share one writer, whose Dispose commits them together. Replacement of older
        /// entries happens only through the MD5HASH delete in _addToLuceneIndex. Exceptions are
        /// swallowed, so the caller gets no sign of whether the batch was written.
        /// </summary>
        public static void AddUpdateLuceneIndex(IEnumerable<object> sampleDatas)
        {
            //create an index writer
            var analyzer = new StandardAnalyzer(Version.LUCENE_30);
            try
            {
                using (var writer = new IndexWriter(_directory, new IndexWriterConfig(Version.LUCENE_30, analyzer)))
                {
                    // add data to lucene search index (replaces older entry if any)
                    foreach (var sample in sampleDatas) _addToLuceneIndex(sample, writer);
                    // AddDocument has already analyzed every document, so disposing the analyzer
                    // before the writer closes loses no tokens.
                    analyzer.Dispose();

                    // close handles
                    writer.Dispose();
                }
            }
            catch
            {
            }
	   }

        /// <summary>
        /// Matches the exact, unanalyzed ID term. That term is the writer.MaxDoc + 1 value given at
        /// indexing time, not the object's own ID property.
        /// </summary>
        public static void ClearLuceneIndexRecord(int record_id)
        {
            var analyzer = new StandardAnalyzer(Version.LUCENE_30);
            try
            {
                using (var writer = new IndexWriter(_directory, new IndexWriterConfig(Version.LUCENE_30, analyzer)))
                {
                    // remove older index entry
                    var searchQuery = new TermQuery(new Term("ID", record_id.ToString()));

                    writer.DeleteDocuments(searchQuery);
                    analyzer.Dispose();
                    // close handles
                    writer.Dispose();
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// searchValue must equal an indexed term exactly. This suits unanalyzed fields such as ID
        /// and MD5HASH; for analyzed fields it must match a single analyzer token. Unlike
        /// ClearLuceneIndexRecord, exceptions reach the caller.
        /// </summary>
        public void ClearLuceneIndexRecordOnMatch(string searchId, string searchValue)
        {
            var analyzer = new StandardAnalyzer(Version.LUCENE_30);
            try
            {
                using (var writer = new IndexWriter(_directory, new IndexWriterConfig(Version.LUCENE_30, analyzer)))
                {
                    // remove older index entry
                    var searchQuery = new TermQuery(new Term(searchId, searchValue));

                    writer.DeleteDocuments(searchQuery);
                    analyzer.Dispose();
                    // close handles
                    writer.Dispose(); 
                }
            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// OpenMode.CREATE starts a new empty index over any existing one, and DeleteAll then
        /// clears anything buffered. Returns false if any step throws and true otherwise.
        /// </summary>
        public bool ClearLuceneIndex()
        {
            try
            {
                var analyzer = new StandardAnalyzer(Version.LUCENE_30);
                using (var writer = new IndexWriter(_directory, new IndexWriterConfig(Version.LUCENE_30, analyzer) { OpenMode = OpenMode.CREATE }))
                {
                    writer.DeleteAll();
                    analyzer.Dispose();                
                    writer.Dispose();
                
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ForceMerge(1) rewrites all segments into one. Exceptions are swallowed.
        /// </summary>
        public static void Optimize()
        {
            var analyzer = new StandardAnalyzer(Version.LUCENE_30);
            try
            {
                using (var writer = new IndexWriter(_directory, new IndexWriterConfig(Version.LUCENE_30, analyzer)))
                {
                    // The analyzer is not used by the merge, so closing it first does not affect
                    // it.
                    analyzer.Dispose();
                    writer.ForceMerge(1);
                    writer.Dispose();
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Builds one document from the object's public properties and adds it through the caller's
        /// writer. Null values are skipped. ID and MD5HASH get special handling, and other
        /// properties are typed by their declared type. A document is added even when no property
        /// produced a field.
        /// </summary>
        private static void _addToLuceneIndex(object obj, IndexWriter writer)
        {
            var doc = new Document();

            var t = obj.GetType();

            foreach (var propertyInfo in t.GetProperties())
            {
                // GetProperties returns only PropertyInfo objects, whose MemberType is Property,
                // so every property passes this check.
                if (propertyInfo.MemberType.ToString() == "Property")
                {
                   
                    var dataContent1 = propertyInfo.GetValue(obj, null);
                    if (dataContent1 == null) continue;
                    var dataContent2 = dataContent1.ToString();
                    // Values whose string form starts with "System.Data" are left out of the
                    // document.
                    if (dataContent2.StartsWith("System.Data")) continue;
                    var s_propVal = string.Empty;
                    var s_propName = propertyInfo.Name.Trim();
                    try
                    {
                        s_propVal = propertyInfo.GetValue(obj, null).ToString();
                    }
                    catch 
                    {
                        
                    }


                    // ID and MD5HASH are matched regardless of case, stored under upper-case names
                    // and indexed unanalyzed, so TermQuery deletes can match them exactly.
                    if (s_propName.ToUpper().Equals("ID") || s_propName.ToUpper().Equals("MD5HASH"))
                    {
                        if (s_propName.ToUpper().Equals("ID"))
                        {
                            // The property's own value is ignored. For example, when writer.MaxDoc
                            // is 41, the stored ID is "42".
                            var id = writer.MaxDoc + 1;
                            doc.Add(new Field(s_propName.ToUpper(), id.ToString(), Field.Store.YES,
                                                          Field.Index.NOT_ANALYZED));
                        }

                        if (s_propName.ToUpper().Equals("MD5HASH"))
                        {
                            // Deletes any earlier document with the same hash before this one is
                            // added, so adding an object again replaces its old copy.
                            var search_query = new TermQuery(new Term("MD5HASH", s_propVal));
                            writer.DeleteDocuments(search_query);
                            doc.Add(new Field(s_propName.ToUpper(), s_propVal, Field.Store.YES,
                                                          Field.Index.NOT_ANALYZED));
                        }
                        continue;
                    }

                    switch (propertyInfo.PropertyType.ToString())
                    {
                        case ("System.Int32"):
                            doc.Add(new Int32Field(s_propName, Convert.ToInt32(s_propVal), Field.Store.YES));
                            break;
                        case ("System.Int64"):
                            var result = (int)Convert.ToInt64(s_propVal);
                            doc.Add(new Int32Field(s_propName, result, Field.Store.YES));
                            break;
                        // Only nullable DateTime properties land here. The value is stored as a
                        // DateTools string at second resolution, which sorts in time order.
                        // Non-nullable DateTime falls through to the default case.
                        case ("System.Nullable`1[System.DateTime]"):
                            var dateTimeValue = DateTime.Now;
                            DateTime.TryParse(s_propVal, out dateTimeValue);
                            doc.Add(new Field(s_propName, DateTools.DateToString(dateTimeValue, DateResolution.SECOND), Field.Store.YES, Field.Index.ANALYZED));
                            break;
                        // Indexed but not stored, so "True" or "False" can be searched, yet the
                        // value never appears in mapped results.
                        case ("System.Boolean"):
                            doc.Add(new Field(s_propName, s_propVal, Field.Store.NO, Field.Index.NOT_ANALYZED_NO_NORMS));
                            break;
                        // Any other type is stored as its ToString text and tokenized by
                        // StandardAnalyzer, so a search matches its words in lower case.
                        default:
                            doc.Add(new Field(s_propName, s_propVal, Field.Store.YES, Field.Index.ANALYZED));
                            break;
                    }
                }
            }


            writer.AddDocument(doc);
        }

        #region Helper Methods

        /// <summary>
        /// Lists every public property name of the type with its declared casing. _search uses this
        /// list as the field set for MultiFieldQueryParser.
        /// </summary>
        private static string[] ExtractFieldNameArray(Type type)
        {
            var list = new List<string>();
            var propertyInfoArray = type.GetProperties();

            foreach (var propertyInfo in propertyInfoArray)
            {
                // The same always-true check as in _addToLuceneIndex, so every property name is
                // listed.
                if (propertyInfo.MemberType.ToString() == "Property")
                {
                   list.Add(propertyInfo.Name);   
                }
            }

            return list.ToArray();
                
        }

        #endregion
    }
}

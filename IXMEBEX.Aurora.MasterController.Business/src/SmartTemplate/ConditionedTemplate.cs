/*
 * Decides whether one XML rule node applies to one media file. The constructor accepts a
 * UseTemplate, MoveContainer or one of the two Otherwize catch-all nodes; a catch-all keeps no
 * condition, while the other two must hold exactly one child. ComputationElementFabric turns that
 * child into a tree of Or, And and Condition elements bound to the given MediaFileDetailedInfo.
 * IsTemplateShouldBeUsed evaluates the tree: Or and And short-circuit over their children, and
 * each Condition runs a test chosen by its parameter name against file, container, video, audio or
 * ancillary data. Malformed XML, unknown names and unparsable values raise exceptions rather than
 * yielding false.
 */
namespace IXMEBEX.Aurora.MasterController.Business.SmartTemplate
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;
    using System.Text.RegularExpressions;

    using IXMEBEX.Aurora.MasterController.Mediators;

    using MediaStreams;

    #endregion

    /// <summary>
    /// Built once per rule node and media file. The caller reads TemplateName and NodeTypeName to
    /// know what to apply, and calls IsTemplateShouldBeUsed to learn whether it applies.
    /// </summary>
    internal class ConditionedTemplate
    {
        /// <summary>
        /// Value of the node's name attribute; the constructor rejects a missing or empty one, so
        /// after construction this is never empty.
        /// </summary>
        private string templateName = string.Empty;
        /// <summary>
        /// XML element name of the node, always one of the four names the constructor accepts,
        /// which lets the caller tell a template rule from a container rule and a conditional rule
        /// from a catch-all.
        /// </summary>
        private string nodeTypeName = string.Empty;
        /// <summary>
        /// Root of the condition tree; null only for catch-all nodes, which IsTemplateShouldBeUsed
        /// treats as always applying.
        /// </summary>
        private ComputationElement cond;
        /// <summary>
        /// Copy of the root element's trace text, taken right after the tree is built. Because
        /// strings are immutable, the VALID and NOT VALID markers that evaluation later appends to
        /// the elements do not show up here. Stays empty for catch-all nodes.
        /// </summary>
        private string controlFlow = string.Empty;


        /// <summary>
        /// Validation runs in a fixed order: the name attribute is checked for every node kind
        /// first, then the element name picks the branch, and any other element name falls through
        /// to the final throw. miInf is used only by the conditional branch, so a catch-all node is
        /// accepted even when miInf is null.
        /// </summary>
        public ConditionedTemplate(MediaFileDetailedInfo miInf, XmlNode useTemplateNode)
        {
            // Attributes is null for non-element nodes such as text, so this also rejects those
            // before the indexer is used.
            if (useTemplateNode == null ||
                useTemplateNode.Attributes == null ||
                useTemplateNode.Attributes["name"] == null ||
                string.IsNullOrEmpty(useTemplateNode.Attributes["name"].Value))
                throw new Exception("Not a valid ValidCondition or InvalidCondition xml node");

            templateName = useTemplateNode.Attributes["name"].Value;
            nodeTypeName = useTemplateNode.Name;
            
            #region catch-all templates  'OtherwizeUseTemplate' node  & 'OtherwizeMoveContainer' node
            // Catch-all nodes carry no condition and must be empty elements.
            if (useTemplateNode.Name == "OtherwizeUseTemplate" || useTemplateNode.Name == "OtherwizeMoveContainer")
            {
                // Any child, including an XML comment, counts here and causes rejection.
                if (useTemplateNode.HasChildNodes)
                    throw new Exception("Invalid xml InvalidCondition-node");
                cond = null;
                return;
            }
            #endregion

            #region including  node  & exluding node

            if (useTemplateNode.Name == "UseTemplate" || useTemplateNode.Name=="MoveContainer")
            {
                // Exactly one child is required because the tree has a single root; several
                // conditions must be wrapped in an Or or And. An XML comment beside the condition
                // also raises the count and is rejected.
                if (useTemplateNode.ChildNodes == null || useTemplateNode.ChildNodes.Count != 1)
                    throw new Exception("Invalid xml ValidCondition-node");

                // GetComputationTree stores miInf in the factory's static field before building,
                // so every Condition in the tree, however deeply nested, is bound to this same
                // media info.
                cond = ComputationElementFabric.GetComputationTree(useTemplateNode.FirstChild, miInf);
                // controlFlow is still empty at this point, so this copies the root's trace as it
                // stood after construction.
                controlFlow += cond.controlFolw;
                return;
            }
            #endregion
            throw new Exception("Not a valid ValidCondition or InvalidCondition xml node");
        }

        #region classes & enums definitions
        /// <summary>
        /// Common base of the three tree node kinds. ProcessCondition returns the node's boolean
        /// result. controlFolw starts as a description written by the constructor, and Or and And
        /// nodes append a marker to it each time they are evaluated; Condition nodes never change
        /// it during evaluation.
        /// </summary>
        internal abstract class ComputationElement
        {
            public string controlFolw = "";
            protected ComputationElement() { }
            public abstract bool ProcessCondition();
        }
        #endregion

        /// <summary>
        /// A null tree means a catch-all node, which always applies. Otherwise the whole tree is
        /// evaluated now, against the media info captured at construction. Exceptions from
        /// conditions with bad parameters, operators or values propagate to the caller.
        /// </summary>
        public bool IsTemplateShouldBeUsed()
        {
            return cond == null || cond.ProcessCondition();
        }

        #region properties

        public string TemplateName
        {
            get
            {
                return templateName;
            }
        }

        public string NodeTypeName
        {
            get
            {
                return nodeTypeName;
            }
        }

        public string ControlFlow
        {
            get
            {
                return controlFlow;
            }
        }
        #endregion

        /// <summary>
        /// Builds condition trees recursively from XML. The media info is kept in a static field
        /// between GetComputationTree and the nested CreateComputationElement calls, because the Or
        /// and And constructors call CreateComputationElement without passing media info.
        /// </summary>
        internal class ComputationElementFabric
        {
            #region fabric methods
            /// <summary>
            /// Shared by all builds; it holds whatever the most recent GetComputationTree call set,
            /// and each Condition element copies it into its own field when created.
            /// </summary>
            static MediaFileDetailedInfo mediaDetailedInfo;
            /// <summary>
            /// Rejects null up front so a tree is never started without media info.
            /// </summary>
            static void SetMediaDetailedInfo(MediaFileDetailedInfo miInf)
            {
                if (miInf == null)
                    throw new Exception("MediaInfo is empty");

                mediaDetailedInfo = miInf;
            }

            /// <summary>
            /// Dispatches on the exact, case-sensitive element name, so 'or' or 'OR' fall through
            /// to the final throw, as do comment and text nodes. Or and And nodes recurse into
            /// their child lists, so the whole subtree is built and validated before the parent
            /// constructor returns.
            /// </summary>
            protected static ComputationElement CreateComputationElement(XmlNode condElement)
            {
                if (condElement == null)
                    throw new Exception("Empty xml node");

                if (condElement.Name == "Or")
                    return new OrElement(condElement.ChildNodes);

                if (condElement.Name == "And")
                    return new AndElement(condElement.ChildNodes);

                if (condElement.Name == "Condition")
                    return new ConditionElement(condElement.Attributes, mediaDetailedInfo);

                throw new Exception("Invalid xml node");
            }

            /// <summary>
            /// Entry point for building a tree. Setting the static media info must come first,
            /// since Condition nodes read it while they are constructed.
            /// </summary>
            public static ComputationElement GetComputationTree(XmlNode condElement, MediaFileDetailedInfo miInf)
            {
                SetMediaDetailedInfo(miInf);
                ComputationElement computationTree = CreateComputationElement(condElement);
                return computationTree;
            }

            #endregion

            #region OrElement
            /// <summary>
            /// Logical OR over two or more children, evaluated in document order.
            /// </summary>
            class OrElement : ComputationElement
            {
                /// <summary>
                /// Children in the same order as their XML nodes; ProcessCondition relies on this
                /// order for short-circuiting.
                /// </summary>
                List<ComputationElement> underOr = new List<ComputationElement>();
                /// <summary>
                /// Fewer than two children are rejected, so a single condition must not be wrapped
                /// in Or. The trace is built while children are added: after each addition the
                /// trace of every child collected so far is appended again. For two Condition
                /// children A and B, the first pass appends ' A' and the second appends ' A B',
                /// giving ' A A B'.
                /// </summary>
                internal OrElement(XmlNodeList underOrConditions)
                {
                    if (underOrConditions == null ||
                        underOrConditions.Count < 2)
                        throw new Exception("Invalid xml Or-node");

                    foreach (XmlNode cond in underOrConditions)
                    {
                        // Only nested Or and And children get a word prefix; Condition children
                        // contribute just their own text.
                        if (cond.Name.ToLower() == "or")
                            controlFolw += " OR";
                        if (cond.Name.ToLower() == "and")
                            controlFolw += " AND";
                        // The child's whole subtree is built here, and any error in it is thrown,
                        // before its trace is appended.
                        underOr.Add(CreateComputationElement(cond));
                        foreach (ComputationElement el in underOr)
                        {
                            controlFolw += " " + el.controlFolw;
                        }
                    }
                }

                /// <summary>
                /// Stops at the first child that returns true, so later children are neither
                /// evaluated nor able to throw. Each call appends a marker, so evaluating the same
                /// tree again keeps lengthening the trace.
                /// </summary>
                public override bool ProcessCondition()
                {
                    foreach (ComputationElement com in underOr)
                    {
                        if (com.ProcessCondition())
                        {
                            // Marks this Or node's own trace; the template's ControlFlow copy does
                            // not change.
                            controlFolw += " OR VALID";
                            return true;
                        }
                        else
                        {
                            continue;
                        }
                    }

                    // Reached only when every child returned false.
                    controlFolw += "  OR NOT VALID";
                    return false;
                }
            }
            #endregion

            #region AndElement
            /// <summary>
            /// Logical AND over two or more children, evaluated in document order; construction and
            /// trace building follow the same pattern as OrElement.
            /// </summary>
            class AndElement : ComputationElement
            {
                List<ComputationElement> underAnd = new List<ComputationElement>();
                /// <summary>
                /// Two or more children are required. Child traces accumulate the same way as in
                /// OrElement, each addition appending the traces of all children collected so far.
                /// </summary>
                internal AndElement(XmlNodeList underAndConditions)
                {
                    if (underAndConditions == null ||
                        underAndConditions.Count < 2)
                        throw new Exception("Invalid xml And-node");

                    foreach (XmlNode cond in underAndConditions)
                    {
                        if(cond.Name.ToLower() == "or")
                            controlFolw += " OR";
                        if(cond.Name.ToLower() == "and")
                            controlFolw += " AND";
                        underAnd.Add(CreateComputationElement(cond));
                        foreach (ComputationElement el in underAnd)
                        {
                            controlFolw += " " + el.controlFolw;
                        }

                    }
                }

                /// <summary>
                /// Stops at the first child that returns false; later children are skipped, so an
                /// unknown parameter in a later Condition is not reported when an earlier one
                /// fails.
                /// </summary>
                public override bool ProcessCondition()
                {
                    foreach (ComputationElement com in underAnd)
                    {
                        if (!com.ProcessCondition())
                        {
                            controlFolw += " AND NOT VALID";
                            return false;
                        }
                        else
                        {
                            continue;
                        }
                    }

                    // Reached only when every child returned true.
                    controlFolw += " AND VALID";
                    return true;
                }
            }
            #endregion

            #region conditionElement
            /// <summary>
            /// Leaf test built from four attributes. The parameter attribute selects one of the
            /// test methods through condTests; operator, value and streamPID are interpreted by
            /// that method and its helpers.
            /// </summary>
            class ConditionElement : ComputationElement
            {
                /// <summary>
                /// Signature of each test method: it takes no arguments, reads this element's
                /// fields and returns the outcome.
                /// </summary>
                delegate bool ConditionProcessor();

                /// <summary>
                /// Exact test key as written in XML; it is matched case-sensitively against
                /// condTests.
                /// </summary>
                string parameter = string.Empty;
                /// <summary>
                /// Upper-cased by the constructor, so the comparisons below against 'EQ', 'NE' and
                /// the others accept any case written in XML.
                /// </summary>
                string operation = string.Empty;
                /// <summary>
                /// Kept as written, not trimmed or upper-cased; each test parses or compares it in
                /// its own way.
                /// </summary>
                string value = string.Empty;
                /// <summary>
                /// Upper-cased by the constructor; only 'ALL' and 'ANY' are accepted by the stream
                /// aggregation helpers, and tests over file or container data ignore it.
                /// </summary>
                string streamPID = string.Empty;
                /// <summary>
                /// Filled separately for every ConditionElement instance by FillConditionTests.
                /// </summary>
                Dictionary<string, ConditionProcessor> condTests = new Dictionary<string, ConditionProcessor>();
                MediaFileDetailedInfo detailedMediaInfo;

                /// <summary>
                /// Puts all four attributes into the message so a thrown error identifies which
                /// condition failed.
                /// </summary>
                private string FormError(string err)
                {
                    return string.Format("Test: {0}; Operation: {1}; Value: {2}; StreamPID: {3}; Error: {4}", parameter, operation, value, streamPID, err);
                }

                /// <summary>
                /// Turns a CompareTo result into the outcome for the operator. Any operator other
                /// than the five listed, including 'NE', means 'not equal': with 'NE', a file size
                /// of 100 against value 200 gives CompareTo -1, and -1 != 0 yields true. Numeric
                /// and date tests therefore never reject an unknown operator.
                /// </summary>
                private bool CheckRes(int compareRes)
                {
                    if (operation.ToUpper() == "EQ")
                        return compareRes == 0;

                    if (operation.ToUpper() == "GE")
                        return compareRes >= 0;

                    if (operation.ToUpper() == "LE")
                        return compareRes <= 0;

                    if (operation.ToUpper() == "GT")
                        return compareRes > 0;

                    if (operation.ToUpper() == "LT")
                        return compareRes < 0;

                    return (compareRes != 0);
                }

                /// <summary>
                /// Parses 'h:m:s' with an optional '.fraction' into a total in milliseconds.
                /// </summary>
                private UInt64 ParseDuration()
                {
                    // Anchored only at the start; the length check below forces the whole trimmed
                    // string to match, so trailing text such as '00:00:10s' fails.
                    Regex rDuration = new Regex(@"^(\d+):(\d+):(\d+)(\.(\d+))?", RegexOptions.Singleline);
                    string durString = value.Trim();
                    Match mDuration = rDuration.Match(durString);

                    // Groups.Count is always 6 for this pattern, the whole match plus five groups;
                    // the optional fraction group is simply empty when absent.
                    if (mDuration.Success && mDuration.Groups.Count == 6 && durString.Length == mDuration.Length)
                    {
                        UInt64 res = 0;

                        try
                        {
                            // Hours, minutes and seconds are scaled to milliseconds. Example:
                            // '01:02:03' gives 3600000 + 120000 + 3000 = 3723000.
                            res += UInt32.Parse(mDuration.Groups[1].Value) * 3600 * 1000;
                            res += UInt32.Parse(mDuration.Groups[2].Value) * 60 * 1000;
                            res += UInt32.Parse(mDuration.Groups[3].Value) * 1000;
                            // The fraction digits are added as a raw number of milliseconds, so
                            // '00:00:01.5' gives 1005 while '00:00:01.500' gives 1500.
                            if (!string.IsNullOrEmpty(mDuration.Groups[5].Value))
                            {
                                res += UInt32.Parse(mDuration.Groups[5].Value);
                            }

                            return res;
                        }
                        catch
                        {
                            // Components too large for UInt32 make Parse throw; that case is
                            // reported as a format error.
                            throw new Exception(FormError("the value of incorrect format"));
                        }
                    }

                    throw new Exception(FormError("the value of incorrect format"));
                }

                /// <summary>
                /// Converts the value with Convert.ChangeType, which uses the current culture, so
                /// the decimal separator in a Single or Double value is read according to that
                /// culture. Any conversion failure becomes a format error naming the condition.
                /// </summary>
                private T ParseSimpleType<T>()
                {
                    try
                    {
                        return (T)Convert.ChangeType(value, typeof(T));
                    }
                    catch
                    {
                        throw new Exception(FormError("the value of incorrect format"));
                    }
                }

                /// <summary>
                /// Accepts only the exact 'yyyy-MM-dd' form, read with the invariant culture; the
                /// result has a midnight time, in line with the .Date values the date tests compare
                /// it with.
                /// </summary>
                private DateTime ParseDateTime()
                {
                    // This initial value is always overwritten, or the method throws.
                    DateTime res = DateTime.MaxValue;
                    try
                    {
                        res = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        throw new Exception(FormError("the value of incorrect format"));
                    }

                    return res;
                }

                /// <summary>
                /// Enum.Parse with ignoreCase set, so member names match regardless of case;
                /// numeric strings and comma-separated names are also accepted by Enum.Parse. Any
                /// failure becomes a format error.
                /// </summary>
                private T ParseEnum<T>(string parsingValue)
                {
                    try
                    {
                        return (T)Enum.Parse(typeof(T), parsingValue, true);
                    }
                    catch
                    {
                        throw new Exception(FormError("the value of incorrect format"));
                    }
                }

                /// <summary>
                /// Chooses between the per-stream aggregates: ALL needs every stream to pass, ANY
                /// needs at least one. With no streams, ALL gives true and ANY false, because the
                /// aggregates keep their starting values.
                /// </summary>
                private bool ProcessStreamPIDAllAny(bool allResult, bool anyResult)
                {
                    if (streamPID == "ANY")
                        return anyResult;

                    if (streamPID == "ALL")
                        return allResult;

                    // Reached for any other streamPID, but only after the calling test has already
                    // looped over the streams.
                    throw new Exception(FormError("the SteramPID of incorrect format"));
                }

                /// <summary>
                /// For tests that support only equality. NE inverts both aggregates before the
                /// ALL/ANY choice, so 'NE ALL' means not every stream matched and 'NE ANY' means no
                /// stream matched. The callers set allResult false for streams with unknown data,
                /// so a single unknown stream makes 'NE ALL' true. Any operator besides EQ and NE
                /// throws.
                /// </summary>
                private bool ProcessOperation_NE_EQ(bool allResult, bool anyResult)
                {
                    if (operation.Equals("NE"))
                    {
                        anyResult = !anyResult;
                        allResult = !allResult;
                    }
                    else if (!operation.Equals("EQ"))
                    {
                        throw new Exception(FormError("operation is not supported in this test"));
                    }

                    return ProcessStreamPIDAllAny(allResult, anyResult);
                }

                #region tests
                /// <summary>
                /// Wildcard match of the value against the whole base name, ignoring case. Only '*'
                /// is translated, to any run of characters; other characters keep their regex
                /// meaning, so '.' matches any character. Example: 'clip*' becomes '^clip.{0,}' and
                /// matches 'Clip_01' in full.
                /// </summary>
                private bool TestFileBaseName()
                {
                    Regex BaseNameRegEx = new Regex(@"^" + value.Replace("*", ".{0,}"), RegexOptions.Singleline | RegexOptions.IgnoreCase);

                    Match BaseMatch = BaseNameRegEx.Match(detailedMediaInfo.file.BaseName);

                    // The pattern is anchored only at the start, so the match length must equal
                    // the name length: value 'clip' against 'clip2' matches 'clip' of length 4,
                    // not 5, and fails.
                    bool matchResult = BaseMatch.Success && BaseMatch.Length == detailedMediaInfo.file.BaseName.Length;
                    // CN ignores the regex result and does a plain case-insensitive substring
                    // search with the value, in which '*' is literal. The Regex is still
                    // constructed first, so a value that is not a valid pattern throws even for
                    // CN.
                    if (operation == "NE" || operation=="CN")
                    {
                        if (operation=="NE")
                            matchResult = !matchResult;
                        if (operation == "CN")
                            matchResult = detailedMediaInfo.file.BaseName.ToLower().Contains(value.ToLower());
                    }
                    else if (operation != "EQ")
                    {
                        throw new Exception(FormError("operation is not supported in this test"));
                    }

                    return matchResult;
                }
                
                /// <summary>
                /// Compares only the calendar date of the creation time with the parsed value, so a
                /// file created at any hour of the given day satisfies EQ.
                /// </summary>
                private bool TestFileCreationDate()
                {
                    DateTime ddd = ParseDateTime();

                    return CheckRes(detailedMediaInfo.file.CreationDate.Date.CompareTo(ddd));
                }

                /// <summary>
                /// Leading dots are stripped from the value before a case-insensitive comparison,
                /// so '.MXF' and 'mxf' are equivalent; operators other than EQ and NE throw.
                /// </summary>
                private bool TestFileExtension()
                {
                    if (operation == "EQ")
                    {
                        return value.TrimStart('.').Equals(detailedMediaInfo.file.Extension, StringComparison.OrdinalIgnoreCase);
                    }

                    if (operation == "NE")
                    {
                        return !value.TrimStart('.').Equals(detailedMediaInfo.file.Extension, StringComparison.OrdinalIgnoreCase);
                    }

                    throw new Exception(FormError("operation is not supported in this test"));
                }

                /// <summary>
                /// Same calendar-date comparison as TestFileCreationDate, using the modification
                /// time.
                /// </summary>
                private bool TestFileModifiedDate()
                {
                    DateTime ddd = ParseDateTime();

                    return CheckRes(detailedMediaInfo.file.ModifiedDate.Date.CompareTo(ddd));
                }

                /// <summary>
                /// The value is parsed as UInt64 and compared with file.Size through CheckRes;
                /// streamPID plays no part.
                /// </summary>
                private bool TestFileSize()
                {
                    UInt64 valueToCompare = ParseSimpleType<UInt64>();
                    return CheckRes(detailedMediaInfo.file.Size.CompareTo(valueToCompare));
                }
                
                /// <summary>
                /// The count tests compare list lengths with an Int32 parsed from the value;
                /// streamPID plays no part.
                /// </summary>
                private bool TestContainerAncillaryProgramCount()
                {
                    return CheckRes(detailedMediaInfo.ancillaryStream.Count.CompareTo(ParseSimpleType<Int32>()));
                }

                private bool TestContainerAudioProgramCount()
                {
                    return CheckRes(detailedMediaInfo.audioStreams.Count.CompareTo(ParseSimpleType<Int32>()));
                }

                /// <summary>
                /// Counts audio streams whose Format is exactly one of the three listed strings,
                /// case-sensitive, and compares that count with the value; other formats add
                /// nothing.
                /// </summary>
                private bool TestContainerDolbyProgramCount()
                {
                    Int32 dolbys = 0;
                    foreach (AudioStreamDetailedInfo cas in detailedMediaInfo.audioStreams)
                    {
                        if (cas.Format.Equals("Dolby E") ||
                            cas.Format.Equals("E-AC-3") ||
                            cas.Format.Equals("AC-3"))
                        {
                            dolbys++;
                        }
                    }

                    return CheckRes(dolbys.CompareTo(ParseSimpleType<Int32>()));
                }

                private bool TestContainerVideoProgramCount()
                {

                    return CheckRes(detailedMediaInfo.videoStreams.Count.CompareTo(ParseSimpleType<Int32>()));
                }

                /// <summary>
                /// Sums the video, audio and ancillary stream counts and compares the total with
                /// the value parsed as UInt32; for example 1 video, 4 audio and 1 ancillary stream
                /// give 6, so 'GE 6' holds.
                /// </summary>
                private bool TestContainerTotalProgramCount()
                {
                    UInt32 valueToCompare = ParseSimpleType<UInt32>();
                    UInt32 ActualCount = Convert.ToUInt32(detailedMediaInfo.videoStreams.Count + detailedMediaInfo.audioStreams.Count + detailedMediaInfo.ancillaryStream.Count);
                    return CheckRes(ActualCount.CompareTo(valueToCompare));
                }

                /// <summary>
                /// UInt32.MaxValue marks an unknown bit rate; the test then returns false for every
                /// operator, NE included, before the value is even parsed.
                /// </summary>
                private bool TestContainerBitRate()
                {
                    if (detailedMediaInfo.container.BitsPerSecond == UInt32.MaxValue)
                        return false;

                    UInt32 valueToCompare = ParseSimpleType<UInt32>();
                    return CheckRes(detailedMediaInfo.container.BitsPerSecond.CompareTo(valueToCompare));
                }

                /// <summary>
                /// A NaN duration counts as unknown and fails the test for every operator.
                /// Otherwise the duration is rounded to a whole number by Convert.ToUInt64 and
                /// compared with the millisecond total from ParseDuration.
                /// </summary>
                private bool TestContainerDuration()
                {
                    if (Single.IsNaN(detailedMediaInfo.container.Duration))
                        return false;

                    UInt64 valueToCompare = ParseDuration();
                    return CheckRes(Convert.ToUInt64(detailedMediaInfo.container.Duration).CompareTo(valueToCompare));
                }

                /// <summary>
                /// DateTime.MaxValue marks an unknown encoded date and fails the test for every
                /// operator.
                /// </summary>
                private bool TestContainerEncodedDate()
                {
                    if (detailedMediaInfo.container.EncodedDate == DateTime.MaxValue)
                        return false;

                    DateTime valueToCompare = ParseDateTime();
                    return CheckRes(detailedMediaInfo.container.EncodedDate.Date.CompareTo(valueToCompare));
                }

                /// <summary>
                /// Maps the friendly container name in the value to the format strings reported for
                /// the file. An empty format fails for both EQ and NE, and an unrecognised value
                /// leaves res false, so EQ fails and NE passes. Several names can match the same
                /// file: Format 'MPEG-4' with profile 'QuickTime' satisfies both 'QuickTime/MOV'
                /// and 'MP4'.
                /// </summary>
                private bool TestContainerFormat()
                {
                    if (string.IsNullOrEmpty(detailedMediaInfo.container.Format))
                        return false;

                    // The empty-format check runs first, so an unknown format returns false even
                    // when the operator is unsupported.
                    if (!operation.Equals("EQ") && !operation.Equals("NE"))
                        throw new Exception(FormError("operation is not supported in this test"));

                    bool res = false;
                    // 'Elementary Stream' is accepted for three raw formats, and '3GPP'
                    // additionally needs the profile text to contain '3GPP'.
                    if ((value == "Transport Stream" && detailedMediaInfo.container.Format == "MPEG-TS") ||
                        (value == "Program Stream" && detailedMediaInfo.container.Format == "MPEG-PS") ||
                        (value == "MXF" && detailedMediaInfo.container.Format == "MXF") ||
                        ((value == "QuickTime/MOV") &&
                         (detailedMediaInfo.container.Format == "QuickTime" ||
                          (detailedMediaInfo.container.Format == "MPEG-4" &&
                           detailedMediaInfo.container.Format_Profile == "QuickTime"))) ||
                        (value == "GXF" && detailedMediaInfo.container.Format == "GXF") ||
                        (value == "ASF/WMV/WMA" && detailedMediaInfo.container.Format == "Windows Media") ||
                        (value == "LXF" && detailedMediaInfo.container.Format == "LXF") ||
                        (value == "AVI" && detailedMediaInfo.container.Format == "AVI") ||
                        (value == "3GPP" && detailedMediaInfo.container.Format == "MPEG-4" && detailedMediaInfo.container.Format_Profile.Contains("3GPP")) ||
                        (value == "MP4" && detailedMediaInfo.container.Format == "MPEG-4") ||
                        (value == "FLV" && detailedMediaInfo.container.Format == "Flash Video") ||
                        (value == "DXW" && detailedMediaInfo.container.Format == "DXW") ||
                        (value == "DCP" && detailedMediaInfo.container.Format == "DCP") ||
                        (value == "WebM" && detailedMediaInfo.container.Format == "WebM") ||
                        (value == "R3D" && detailedMediaInfo.container.Format == "R3D") ||
                        (value == "P2" && detailedMediaInfo.container.Format == "P2 Clip") ||
                        (value == "Elementary Stream" && detailedMediaInfo.container.Format == "MPEG Video") ||
                        (value == "Elementary Stream" && detailedMediaInfo.container.Format == "AVC") ||
                        (value == "Elementary Stream" && detailedMediaInfo.container.Format == "VC-1") ||
                        (value == "AIFF" && detailedMediaInfo.container.Format == "AIFF"))
                    {
                        res = true;
                    }

                    // NE simply inverts the mapping result, so it is true for every recognised
                    // name that does not fit and for every unrecognised name.
                    if (operation.Equals("NE"))
                    {
                        res = !res;
                    }

                    return res;
                }

                /// <summary>
                /// Case-insensitive equality with the MXF company name; a missing name fails for
                /// both EQ and NE.
                /// </summary>
                private bool TestContainerMXFCompanyName()
                {
                    if (string.IsNullOrEmpty(detailedMediaInfo.container.MXFCompanyName))
                        return false;

                    if (!operation.Equals("EQ") && !operation.Equals("NE"))
                        throw new Exception(FormError("operation is not supported in this test"));

                    bool res = value.Equals(detailedMediaInfo.container.MXFCompanyName, StringComparison.OrdinalIgnoreCase);
                    if (operation.Equals("NE"))
                    {
                        res = !res;
                    }

                    return res;       
                }

                /// <summary>
                /// Same rules as TestContainerMXFCompanyName, applied to the product name.
                /// </summary>
                private bool TestContainerMXFProductName()
                {
                    if (string.IsNullOrEmpty(detailedMediaInfo.container.MXFProductName))
                        return false;

                    if (!operation.Equals("EQ") && !operation.Equals("NE"))
                        throw new Exception(FormError("operation is not supported in this test"));

                    bool res = value.Equals(detailedMediaInfo.container.MXFProductName, StringComparison.OrdinalIgnoreCase);
                    if (operation.Equals("NE"))
                    {
                        res = !res;
                    }

                    return res;
                }

                /// <summary>
                /// Same rules again, applied to the MXF version string.
                /// </summary>
                private bool TestContainerMXFVersion()
                {
                    if (string.IsNullOrEmpty(detailedMediaInfo.container.MXFVersion))
                        return false;

                    if (!operation.Equals("EQ") && !operation.Equals("NE"))
                        throw new Exception(FormError("operation is not supported in this test"));

                    bool res = value.Equals(detailedMediaInfo.container.MXFVersion, StringComparison.OrdinalIgnoreCase);
                    if (operation.Equals("NE"))
                    {
                        res = !res;
                    }

                    return res;
                }

                /// <summary>
                /// Unlike the MXF tests, the operator is validated before anything else. Each
                /// recognised value has its own rule: OP-Atom, OP-1a and OP-1b need an MXF format
                /// with that exact profile, XDCAM 422 and D10 look at the commercial profile, and
                /// P2 looks only at the format.
                /// </summary>
                private bool TestContainerFormatProfile()
                {
                    if (!operation.Equals("EQ") && !operation.Equals("NE"))
                        throw new Exception(FormError("operation is not supported in this test"));

                    bool res = false;
                    // A missing profile fails immediately, for NE too, except for P2, whose rule
                    // does not read the profile; XDCAM 422 and D10 therefore also need some
                    // non-empty profile.
                    if (value != "P2" && string.IsNullOrEmpty(detailedMediaInfo.container.Format_Profile))
                        return false;

                    if (value == "P2" && detailedMediaInfo.container.Format == "P2 Clip")
                    {
                        res = true;
                    }

                    if (value == "OP-Atom" && detailedMediaInfo.container.Format == "MXF" && detailedMediaInfo.container.Format_Profile == "OP-Atom")
                    {
                        res = true;
                    }

                    if (value == "OP-1a" && detailedMediaInfo.container.Format == "MXF" && detailedMediaInfo.container.Format_Profile == "OP-1a")
                    {
                        res = true;
                    }

                    if (value == "OP-1b" && detailedMediaInfo.container.Format == "MXF" && detailedMediaInfo.container.Format_Profile == "OP-1b")
                    {
                        res = true;
                    }

                    if (value == "XDCAM 422" && detailedMediaInfo.container.Commercial_Profile == "XDCAM HD422")
                    {
                        res = true;
                    }

                    if (value == "D10" && detailedMediaInfo.container.Commercial_Profile == "IMX")
                    {
                        res = true;
                    }

                    if (operation.Equals("NE"))
                    {
                        res = !res;
                    }

                    return res;                    
                }

                /// <summary>
                /// Per-stream numeric pattern shared by the tests below: the value is parsed once,
                /// every video stream is compared via CheckRes, a stream with an unknown value
                /// (MaxValue here) makes ALL fail but leaves ANY untouched, and streamPID picks the
                /// result. Example: heights 1080 and unknown with 'GE 720' give all=false and
                /// any=true.
                /// </summary>
                private bool TestVideoActivePictureHeight()
                {
                    UInt32 valueToCompare = ParseSimpleType<UInt32>();
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (VideoStreamDetailedInfo si in detailedMediaInfo.videoStreams)
                    {
                        if (si.ActivePictureHeight == UInt32.MaxValue)
                        {
                            allResult = false;
                            continue;
                        }
                        
                        bool tRes = CheckRes(si.ActivePictureHeight.CompareTo(valueToCompare));
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessStreamPIDAllAny(allResult, anyResult);
                }

                /// <summary>
                /// Same pattern as the height test, applied to the active picture width.
                /// </summary>
                private bool TestVideoActivePictureWidth()
                {
                    UInt32 valueToCompare = ParseSimpleType<UInt32>();
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (VideoStreamDetailedInfo si in detailedMediaInfo.videoStreams)
                    {
                        if (si.ActivePictureWidth == UInt32.MaxValue)
                        {
                            allResult = false;
                            continue;
                        }

                        bool tRes = CheckRes(si.ActivePictureWidth.CompareTo(valueToCompare));
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessStreamPIDAllAny(allResult, anyResult);
                }

                /// <summary>
                /// The value is not parsed up front. '4:3' and '16:9' act as ranges: a ratio above
                /// 1 and below 1.6 counts as 4:3, and 1.6 or more counts as 16:9, so 1.778 is 16:9
                /// and exactly 1.6 is not 4:3. Any other value is turned into a number by
                /// getAspectRatio and compared exactly with the stream ratio read back from its
                /// text.
                /// </summary>
                private bool TestVideoAspectRatio()
                {
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (VideoStreamDetailedInfo si in detailedMediaInfo.videoStreams)
                    {
                        if (float.IsNaN(si.AspectRatio))
                        {
                            allResult = false;
                            continue;
                        }

                        bool tRes = false;
                        if (value == "4:3" && si.AspectRatio > 1f && si.AspectRatio < 1.6)
                            tRes = true;
                        if (value == "16:9" && si.AspectRatio >= 1.6)
                            tRes = true;

                        // For a value such as '1.85:1' this compares 1.85 with the stream ratio
                        // printed and parsed again, so it matches only when that text gives the
                        // same double.
                        if (!(value.Equals("4:3") || value.Equals("16:9")))
                            if (getAspectRatio(value) == getAspectRatio(si.AspectRatio.ToString()))
                                tRes = true;
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    // Only EQ and NE are accepted, but the operator is checked after the loop.
                    return ProcessOperation_NE_EQ(allResult, anyResult);
                }

                /// <summary>
                /// Numeric per-stream pattern again, for bit depth.
                /// </summary>
                private bool TestVideoBitDepth()
                {
                    UInt32 valueToCompare = ParseSimpleType<UInt32>();
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (VideoStreamDetailedInfo si in detailedMediaInfo.videoStreams)
                    {
                        if (si.BitDepth == UInt32.MaxValue)
                        {
                            allResult = false;
                            continue;
                        }
                        
                        bool tRes = CheckRes(si.BitDepth.CompareTo(valueToCompare));
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessStreamPIDAllAny(allResult, anyResult);
                }

                /// <summary>
                /// Numeric per-stream pattern for video bit rate; MaxValue marks an unknown rate.
                /// </summary>
                private bool TestVideoBitRate()
                {
                    UInt32 valueToCompare = ParseSimpleType<UInt32>();
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (VideoStreamDetailedInfo si in detailedMediaInfo.videoStreams)
                    {
                        if (si.BitsPerSecond == UInt32.MaxValue)
                        {
                            allResult = false;
                            continue;
                        }
                        
                        bool tRes = CheckRes(si.BitsPerSecond.CompareTo(valueToCompare));
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessStreamPIDAllAny(allResult, anyResult);
                }

                /// <summary>
                /// Enum comparison pattern: the value is parsed once, ignoring case, streams whose
                /// mode is __UnKnown__ only break ALL, and matching is plain equality, so only EQ
                /// and NE are allowed.
                /// </summary>
                private bool TestVideoBitRateMode()
                {
                    BitRateModeValues valueToCompare = ParseEnum<BitRateModeValues>(value);
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (VideoStreamDetailedInfo si in detailedMediaInfo.videoStreams)
                    {
                        if (si.BitRateMode == BitRateModeValues.__UnKnown__)
                        {
                            allResult = false;
                            continue;
                        }

                        bool tRes = valueToCompare == si.BitRateMode;
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessOperation_NE_EQ(allResult, anyResult);
                }

                /// <summary>
                /// Equality with the stream's chroma profile is exact and case-sensitive, unlike
                /// the enum tests; an empty profile counts as unknown.
                /// </summary>
                private bool TestVideoChromaProfile()
                {
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (VideoStreamDetailedInfo si in detailedMediaInfo.videoStreams)
                    {
                        if (string.IsNullOrEmpty(si.ChromaProfile))
                        {
                            allResult = false;
                            continue;
                        }

                        bool tRes = value.Equals(si.ChromaProfile);
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessOperation_NE_EQ(allResult, anyResult);
                }

                /// <summary>
                /// Enum comparison pattern applied to color space.
                /// </summary>
                private bool TestVideoColorSpace()
                {
                    ColorSpaceValues valueToCompare = ParseEnum<ColorSpaceValues>(value);
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (VideoStreamDetailedInfo si in detailedMediaInfo.videoStreams)
                    {
                        if (si.ColorSpace == ColorSpaceValues.__UnKnown__)
                        {
                            allResult = false;
                            continue;
                        }
                        
                        bool tRes = valueToCompare == si.ColorSpace;
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessOperation_NE_EQ(allResult, anyResult);
                }
                
                /// <summary>
                /// NaN marks an unknown duration; each stream's duration is rounded to a whole
                /// number and compared with the millisecond value parsed from 'h:m:s[.f]'.
                /// </summary>
                private bool TestVideoDuration()
                {
                    UInt64 valueToCompare = ParseDuration();
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (VideoStreamDetailedInfo si in detailedMediaInfo.videoStreams)
                    {
                        if (Single.IsNaN(si.Duration))
                        {
                            allResult = false;
                            continue;
                        }
                        
                        bool tRes = CheckRes(Convert.ToUInt64(si.Duration).CompareTo(valueToCompare));
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessStreamPIDAllAny(allResult, anyResult);
                }

                /// <summary>
                /// Frame rates are compared as Single, so for EQ the parsed value must equal the
                /// stored float exactly; the value is read with the current culture.
                /// </summary>
                private bool TestVideoFrameRate()
                {
                    Single valueToCompare = ParseSimpleType<Single>();
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (VideoStreamDetailedInfo si in detailedMediaInfo.videoStreams)
                    {
                        if (Single.IsNaN(si.FrameRate))
                        {
                            allResult = false;
                            continue;
                        }
                        
                        bool tRes = CheckRes(si.FrameRate.CompareTo(valueToCompare));
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessStreamPIDAllAny(allResult, anyResult);
                }

                /// <summary>
                /// Rewrites the value into an enum member name before parsing. Order matters: dots
                /// become underscores first, then 'Level ' becomes 'L' while its space is still
                /// there, then any remaining spaces become underscores. Example: 'Level 4.1'
                /// becomes 'Level 4_1' and then 'L4_1'.
                /// </summary>
                private bool TestVideoLevel()
                {
                    string t = value.Replace('.', '_');
                    t = t.Replace("Level ", "L");
                    t = t.Replace(' ', '_');

                    VideoLevelValues valueToCompare = ParseEnum<VideoLevelValues>(t);
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (VideoStreamDetailedInfo si in detailedMediaInfo.videoStreams)
                    {
                        if (si.Level == VideoLevelValues.__UnKnown__)
                        {
                            allResult = false;
                            continue;
                        }
                        
                        bool tRes = valueToCompare == si.Level;
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessOperation_NE_EQ(allResult, anyResult);
                }

                /// <summary>
                /// Normalises the value to an enum member name: dots become underscores, spaces are
                /// removed, colons and hyphens become underscores, and a leading underscore is
                /// added. Example: 'X 1.0:2-3' becomes 'X1_0:2-3', then 'X1_0_2_3', then
                /// '_X1_0_2_3'.
                /// </summary>
                private bool TestVideoProfile()
                {
                    string t = value.Replace('.', '_');
                    t = t.Replace(" ", "");
                    t = t.Replace(':', '_');
                    t = t.Replace('-', '_');
                    t = t.Replace(':', '_');
                    t = "_" + t;
                    VideoProfileValues valueToCompare = ParseEnum<VideoProfileValues>(t);
                    
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (VideoStreamDetailedInfo si in detailedMediaInfo.videoStreams)
                    {
                        if (si.Profile == VideoProfileValues.__UnKnown__)
                        {
                            allResult = false;
                            continue;
                        }
                        
                        bool tRes = valueToCompare == si.Profile;
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessOperation_NE_EQ(allResult, anyResult);
                }

                /// <summary>
                /// Enum comparison pattern for scan order.
                /// </summary>
                private bool TestVideoScanOrder()
                {
                    ScanOrderValues valueToCompare = ParseEnum<ScanOrderValues>(value);
                    
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (VideoStreamDetailedInfo si in detailedMediaInfo.videoStreams)
                    {
                        if (si.ScanOrder == ScanOrderValues.__UnKnown__)
                        {
                            allResult = false;
                            continue;
                        }
                        
                        bool tRes = valueToCompare == si.ScanOrder;
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessOperation_NE_EQ(allResult, anyResult);
                }

                /// <summary>
                /// Enum comparison pattern for scan type.
                /// </summary>
                private bool TestVideoScanType()
                {
                    ScanTypeValues valueToCompare = ParseEnum<ScanTypeValues>(value);
                    
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (VideoStreamDetailedInfo si in detailedMediaInfo.videoStreams)
                    {
                        if (si.ScanType == ScanTypeValues.__UnKnown__)
                        {
                            allResult = false;
                            continue;
                        }
                        
                        bool tRes = valueToCompare == si.ScanType;
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessOperation_NE_EQ(allResult, anyResult);
                }
                
                /// <summary>
                /// Enum comparison pattern for the video wrapping value.
                /// </summary>
                private bool TestVideoWrapping()
                {
                    WrappingValues valueToCompare = ParseEnum<WrappingValues>(value);
                    
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (VideoStreamDetailedInfo si in detailedMediaInfo.videoStreams)
                    {
                        if (si.Wrapping == WrappingValues.__UnKnown__)
                        {
                            allResult = false;
                            continue;
                        }
                        
                        bool tRes = valueToCompare == si.Wrapping;
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessOperation_NE_EQ(allResult, anyResult);
                }

                /// <summary>
                /// Numeric per-stream pattern over audio streams, for bit depth.
                /// </summary>
                private bool TestAudioBitDepth()
                {
                    UInt32 valueToCompare = ParseSimpleType<UInt32>();
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (AudioStreamDetailedInfo si in detailedMediaInfo.audioStreams)
                    {
                        if (si.BitDepth == UInt32.MaxValue)
                        {
                            allResult = false;
                            continue;
                        }

                        bool tRes = CheckRes(si.BitDepth.CompareTo(valueToCompare));
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessStreamPIDAllAny(allResult, anyResult);
                }

                /// <summary>
                /// Numeric per-stream pattern for audio bit rate.
                /// </summary>
                private bool TestAudioBitRate()
                {
                    UInt32 valueToCompare = ParseSimpleType<UInt32>();
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (AudioStreamDetailedInfo si in detailedMediaInfo.audioStreams)
                    {
                        if (si.BitsPerSecond == UInt32.MaxValue)
                        {
                            allResult = false;
                            continue;
                        }

                        bool tRes = CheckRes(si.BitsPerSecond.CompareTo(valueToCompare));
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessStreamPIDAllAny(allResult, anyResult);

                }

                /// <summary>
                /// Enum comparison pattern for the audio bit rate mode.
                /// </summary>
                private bool TestAudioBitRateMode()
                {
                    BitRateModeValues valueToCompare = ParseEnum<BitRateModeValues>(value);
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (AudioStreamDetailedInfo si in detailedMediaInfo.audioStreams)
                    {
                        if (si.BitRateMode == BitRateModeValues.__UnKnown__)
                        {
                            allResult = false;
                            continue;
                        }
                        
                        bool tRes = valueToCompare == si.BitRateMode;
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessOperation_NE_EQ(allResult, anyResult);
                }
                
                /// <summary>
                /// Numeric per-stream pattern for channel count; streams with 2 and 6 channels
                /// under 'GE 6' give ALL false and ANY true.
                /// </summary>
                private bool TestAudioChannelCount()
                {
                    UInt32 valueToCompare = ParseSimpleType<UInt32>();
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (AudioStreamDetailedInfo si in detailedMediaInfo.audioStreams)
                    {
                        if (si.ChannelCount == UInt32.MaxValue)
                        {
                            allResult = false;
                            continue;
                        }
                        
                        bool tRes = CheckRes(si.ChannelCount.CompareTo(valueToCompare));
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessStreamPIDAllAny(allResult, anyResult);
                }

                /// <summary>
                /// Same duration rules as TestVideoDuration, applied to audio streams.
                /// </summary>
                private bool TestAudioDuration()
                {
                    UInt64 valueToCompare = ParseDuration();
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (AudioStreamDetailedInfo si in detailedMediaInfo.audioStreams)
                    {
                        if (Single.IsNaN(si.Duration))
                        {
                            allResult = false;
                            continue;
                        }
                        
                        bool tRes = CheckRes(Convert.ToUInt64(si.Duration).CompareTo(valueToCompare));
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessStreamPIDAllAny(allResult, anyResult);
                }

                /// <summary>
                /// The value is in kilohertz while streams store hertz, so each rate is divided by
                /// 1000 first: under EQ, '48' matches 48000 Hz and '44.1' matches 44100 Hz.
                /// </summary>
                private bool TestAudioSampleRate()
                {
                    Double valueToCompare = ParseSimpleType<Double>();
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (AudioStreamDetailedInfo si in detailedMediaInfo.audioStreams)
                    {
                        if (si.SampleRateHz == UInt32.MaxValue)
                        {
                            allResult = false;
                            continue;
                        }
                        
                        bool tRes = CheckRes((Convert.ToDouble(si.SampleRateHz)/1000).CompareTo(valueToCompare));
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessStreamPIDAllAny(allResult, anyResult);
                }

                /// <summary>
                /// Enum comparison pattern for audio wrapping.
                /// </summary>
                private bool TestAudioWrapping()
                {
                    WrappingValues valueToCompare = ParseEnum<WrappingValues>(value);
                    
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (AudioStreamDetailedInfo si in detailedMediaInfo.audioStreams)
                    {
                        if (si.Wrapping == WrappingValues.__UnKnown__)
                        {
                            allResult = false;
                            continue;
                        }
                        
                        bool tRes = valueToCompare == si.Wrapping;
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessOperation_NE_EQ(allResult, anyResult);
                }

                /// <summary>
                /// Dots, spaces and hyphens all become underscores before the enum parse; for
                /// example 'A-b 1.2' becomes 'A_b_1_2'.
                /// </summary>
                private bool TestAudioWrappingType()
                {
                   string t = value.Replace('.', '_');
                    t = t.Replace(' ', '_');
                    t = t.Replace('-', '_');

                    WrappingTypeValues valueToCompare = ParseEnum<WrappingTypeValues>(t);
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (AudioStreamDetailedInfo si in detailedMediaInfo.audioStreams)
                    {
                        if (si.WrappingType == WrappingTypeValues.__UnKnown__)
                        {
                            allResult = false;
                            continue;
                        }
                        
                        bool tRes = valueToCompare == si.WrappingType;
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessOperation_NE_EQ(allResult, anyResult);
                }

                /// <summary>
                /// Maps the value to ancillary format strings. A stream with an empty format only
                /// breaks ALL. '3GPP Time-Text' accepts three spellings, and a value containing
                /// 'SCTE35' passes for any stream flagged isSCTE35presents, whatever its format. An
                /// unrecognised value matches no stream.
                /// </summary>
                private bool TestAncillaryDataFormat()
                {
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (AncillaryStreamDetailedInfo si in detailedMediaInfo.ancillaryStream)
                    {
                        if (string.IsNullOrEmpty(si.Format))
                        {
                            allResult = false;
                            continue;
                        }

                        bool tRes = false;
                        if (value == "EIA-608" && si.Format == "EIA-608")
                        {
                            tRes = true;
                        }

                        if (value == "EIA-708" && si.Format == "EIA-708")
                        {
                            tRes = true;
                        }

                        if (value == "ARIB STD B24/B37" && si.Format == "ARIB STD B24/B37")
                        {
                            tRes = true;
                        }


                        if (value == "3GPP Time-Text" && (si.Format == "Timed text" || si.Format == "3GPP Timed text" || si.Format == "3GPP Time text"))
                        {
                            tRes = true;
                        }

                        if (value == "DVB Subtitles" && (si.Format == "DVB Subtitle"))
                        {
                            tRes = true;
                        }


                        if (value == "DVB Subtitles" && si.Format=="DVB Subtitle")
                        {
                            tRes = true;
                        }

                        if (value.Contains("SCTE35") && (si.isSCTE35presents))
                        {
                            tRes = true;
                        }

                        if (value == "DVB Teletext" && si.Format == "DVB Teletext")
                        {
                            tRes = true;
                        }

                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessOperation_NE_EQ(allResult, anyResult);
                }

                /// <summary>
                /// Maps the value to muxing mode strings. There is no unknown case here: an empty
                /// muxing mode is a real match for 'Standalone' and a plain mismatch otherwise, so
                /// it counts toward both ALL and ANY.
                /// </summary>
                private bool TestAncillaryDataMuxingMode()
                {
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (AncillaryStreamDetailedInfo si in detailedMediaInfo.ancillaryStream)
                    {
                        bool tRes = false;
                        if (value == "CDP" && (si.MuxingMode == "Ancillary data / CDP" || si.MuxingMode== "Final Cut / CDP"))
                        {
                            tRes = true;
                        }

                        if (value == "SCTE20" && si.MuxingMode == "SCTE 20")
                        {
                            tRes = true;
                        }

                        if (value == "ATSC53" && (si.MuxingMode=="A/53 / DTVCC Transport" || si.MuxingMode=="DTVCC Transport"))
                        {
                            tRes = true;
                        }

                        if (value == "SCTE128" && si.MuxingMode == "SCTE 128 / DTVCC Transport")
                        {
                            tRes = true;
                        }

                        if (value == "Standalone" && string.IsNullOrEmpty(si.MuxingMode))
                        {
                            tRes = true;
                        }

                        if (value == "DV" && (si.MuxingMode == "DV"))
                        {
                            tRes = true;
                        }

                        if (value == "DVD-Video" && (si.MuxingMode == "DVD-Video"))
                        {
                            tRes = true;
                        }

                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessOperation_NE_EQ(allResult, anyResult);
                }

                /// <summary>
                /// Streams with an empty Format count as unknown, yet the comparison itself uses
                /// CodecCategory.
                /// </summary>
                private bool TestVideoCodec()
                {
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (VideoStreamDetailedInfo si in detailedMediaInfo.videoStreams)
                    {
                        if (string.IsNullOrEmpty(si.Format))
                        {
                            allResult = false;
                            continue;
                        }

                        bool tRes = CompareCodeсCategory(si.CodecCategory);
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessOperation_NE_EQ(allResult, anyResult);
                }

                /// <summary>
                /// Exact, case-sensitive match of the value with the category; the value 'Other'
                /// also matches a null or empty category.
                /// </summary>
                private bool CompareCodeсCategory(string streamCategory)
                {
                    return (value == streamCategory || (value == "Other" && string.IsNullOrEmpty(streamCategory)));
                }

                /// <summary>
                /// Every video stream takes part: an empty commercial format is a mismatch rather
                /// than an unknown, so under NE it counts as differing.
                /// </summary>
                private bool TestFormatCommercial()
                {
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (VideoStreamDetailedInfo si in detailedMediaInfo.videoStreams)
                    {
                        bool tRes = CompareFormatCommercial(si.FormatCommercial);
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessOperation_NE_EQ(allResult, anyResult);
                }



                /// <summary>
                /// A null or empty stream value never matches.
                /// </summary>
                private bool CompareFormatCommercial(string streamFormatCommercial)
                {
                    return (!string.IsNullOrEmpty(streamFormatCommercial) && value == streamFormatCommercial);
                }

                /// <summary>
                /// Same codec-category rule as TestVideoCodec, applied to audio streams.
                /// </summary>
                private bool TestAudioCodec()
                {
                    bool allResult = true;
                    bool anyResult = false;
                    foreach (AudioStreamDetailedInfo si in detailedMediaInfo.audioStreams)
                    {
                        if (string.IsNullOrEmpty(si.Format))
                        {
                            allResult = false;
                            continue;
                        }

                        bool tRes = CompareCodeсCategory(si.CodecCategory);
                        allResult &= tRes;
                        anyResult |= tRes;
                    }

                    return ProcessOperation_NE_EQ(allResult, anyResult);
                }
                #endregion

                /// <summary>
                /// Registers the test methods under the exact parameter names used in XML;
                /// Dictionary.Add would throw if a name appeared twice. Runs once per instance,
                /// from the constructor.
                /// </summary>
                private void FillConditionTests()
                {
                    condTests.Add("File Base Name", TestFileBaseName);
                    condTests.Add("File Creation Date", TestFileCreationDate);
                    condTests.Add("File Extension", TestFileExtension);
                    condTests.Add("File Modified Date", TestFileModifiedDate);
                    condTests.Add("File Size", TestFileSize);
                    condTests.Add("Container Ancillary Program Count", TestContainerAncillaryProgramCount);
                    condTests.Add("Container Audio Program Count", TestContainerAudioProgramCount);
                    condTests.Add("Container Dolby Program Count", TestContainerDolbyProgramCount);
                    condTests.Add("Container Bit Rate",TestContainerBitRate);
                    condTests.Add("Container Duration", TestContainerDuration);
                    condTests.Add("Container Encoded Date", TestContainerEncodedDate);
                    condTests.Add("Container Format", TestContainerFormat);
                    condTests.Add("Container Profile/Format", TestContainerFormatProfile);
                    condTests.Add("Container Total Program Count", TestContainerTotalProgramCount);
                    condTests.Add("Container Video Program Count", TestContainerVideoProgramCount);
                    condTests.Add("MXF Company Name", TestContainerMXFCompanyName);
                    condTests.Add("MXF Product Name", TestContainerMXFProductName);
                    condTests.Add("MXF Version", TestContainerMXFVersion);
                    condTests.Add("Video Active Picture Height",TestVideoActivePictureHeight);
                    condTests.Add("Video Active Picture Width", TestVideoActivePictureWidth);
                    condTests.Add("Video Aspect Ratio", TestVideoAspectRatio);
                    condTests.Add("Video Bit Depth", TestVideoBitDepth);
                    condTests.Add("Video Bit Rate", TestVideoBitRate);
                    condTests.Add("Video Bit Rate Mode", TestVideoBitRateMode);
                    condTests.Add("Video Chroma Profile", TestVideoChromaProfile);
                    condTests.Add("Video Codec", TestVideoCodec);
                    condTests.Add("Video Color Space", TestVideoColorSpace);
                    condTests.Add("Video Duration", TestVideoDuration);
                    condTests.Add("Video Frame Rate", TestVideoFrameRate);
                    condTests.Add("Video Level", TestVideoLevel);
                    condTests.Add("Video Profile", TestVideoProfile);
                    condTests.Add("Video Scan Order", TestVideoScanOrder);
                    condTests.Add("Video Scan Type", TestVideoScanType);
                    condTests.Add("Video Wrapping", TestVideoWrapping);
                    condTests.Add("Format Commercial", TestFormatCommercial);
                    condTests.Add("Audio Bit Depth", TestAudioBitDepth);
                    condTests.Add("Audio Bit Rate", TestAudioBitRate);
                    condTests.Add("Audio Bit Rate Mode", TestAudioBitRateMode);
                    condTests.Add("Audio Channel Count", TestAudioChannelCount);
                    condTests.Add("Audio Codec", TestAudioCodec);
                    condTests.Add("Audio Duration", TestAudioDuration);
                    condTests.Add("Audio Sample Rate", TestAudioSampleRate);
                    condTests.Add("Audio Wrapping", TestAudioWrapping);
                    condTests.Add("Audio Wrapping Type", TestAudioWrappingType);
                    condTests.Add("Ancillary Data Format", TestAncillaryDataFormat);
                    condTests.Add("Ancillary Data Muxing Mode", TestAncillaryDataMuxingMode);
                }

                /// <summary>
                /// Requires exactly four attributes, so an extra attribute is rejected even when
                /// the required four are present. All four must be non-empty; parameter and value
                /// keep their case, while operator and streamPID are upper-cased. Nothing here
                /// checks that the parameter is known or that the value parses; those errors
                /// surface only in ProcessCondition.
                /// </summary>
                internal ConditionElement(XmlAttributeCollection condParams, MediaFileDetailedInfo miInf)
                {
                    if (condParams == null || condParams.Count != 4)
                        throw new Exception("Invalid xml Condition-node");

                    if (miInf == null)
                        throw new Exception("Condition-node: detailed MI info is empty");
                    
                    detailedMediaInfo = miInf;
                    
                    #region Setting params
                    if (condParams["parameter"] != null &&
                        !string.IsNullOrEmpty(condParams["parameter"].Value))
                    {
                        parameter = condParams["parameter"].Value;
                    }
                    else
                    {
                        throw new Exception("Invalid xml Condition-node");
                    }

                    if (condParams["operator"] != null &&
                        !string.IsNullOrEmpty(condParams["operator"].Value))
                    {
                        operation = condParams["operator"].Value.ToUpper();
                    }
                    else
                    {
                        throw new Exception("Invalid xml Condition-node");
                    }

                    if (condParams["value"] != null &&
                        !string.IsNullOrEmpty(condParams["value"].Value))
                    {
                        value = condParams["value"].Value;
                    }
                    else
                    {
                        throw new Exception("Invalid xml Condition-node");
                    }

                    if (condParams["streamPID"] != null &&
                        !string.IsNullOrEmpty(condParams["streamPID"].Value))
                    {
                        streamPID = condParams["streamPID"].Value.ToUpper();
                    }
                    else
                    {
                        throw new Exception("Invalid xml Condition-node");
                    }
                    #endregion
                    // The trace text is 'parameter OPERATOR value ' with a trailing space;
                    // streamPID is not included.
                    controlFolw += parameter + " " + operation + " " + value + " ";
                    FillConditionTests();
                }

                /// <summary>
                /// Looks up the test by exact parameter name and runs it. An unknown name throws
                /// here, at evaluation, so a misspelled parameter is reported only if its branch is
                /// actually reached.
                /// </summary>
                public override bool ProcessCondition()
                {
                    bool condValid = false;
                    if (condTests.ContainsKey(parameter))
                    {
                        condValid = condTests[parameter]();
                        return condValid;
                    }

                    throw new Exception(FormError("wrong parameter value"));
                }

                /// <summary>
                /// Converts 'x:y' to x/y rounded to three decimals, for example '16:10' to 1.6, or
                /// parses a plain number without rounding. Only the first two parts of a
                /// colon-separated string are used, parsing uses the current culture, and any parse
                /// failure gives 0.
                /// </summary>
                private static double getAspectRatio(string value)
                {
                    double res = 0;
                    if (value.Contains(":"))
                    {
                        double x = 0, y = 0;
                        string[] xy = value.Split(':');
                        // If either part fails to parse, res stays 0 and is returned.
                        if ((double.TryParse(xy[0], out x)) && (double.TryParse(xy[1], out y)))
                        {
                            res = Math.Round(x / y, 3);
                        }
                        return res;
                    }
                    if (double.TryParse(value, out res))
                        return res;
                    return 0;
                }
            }

            #endregion 
        }
    }

}

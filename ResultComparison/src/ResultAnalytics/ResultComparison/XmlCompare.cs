namespace ResultAnalytics.ResultComparison
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Xml;
    using IXMEBEX.Aurora.Shared.ResultComparison;

    /// <summary>
    /// Class compares XmlReports and returns result xml
    /// </summary>
    internal class XmlCompare
    {
        #region Public Fields

        /// <summary>
        /// Represents reference JOB id
        /// </summary>
        public readonly int refId;

        /// <summary>
        /// Represents downstream JOB id
        /// </summary>
        public readonly int dwnId;

        /// <summary>
        /// Represents used container counter
        /// </summary>
        public readonly int useCn;
        #endregion

        #region Private Fields
        /// <summary>
        /// Together with frameAcc this is the tolerance TcrAlmostEq allows; when TcrAccuracy is
        /// never set, both are zero and timecodes must match exactly.
        /// </summary>
        private TimeSpan timeAcc = new TimeSpan(0);

        /// <summary>
        /// Represents reference document
        /// </summary>
        private XmlDocument refDoc = null;

        /// <summary>
        /// Represents downstream document
        /// </summary>
        private XmlDocument dwnstrDoc = null;

        /// <summary>
        /// Represents result document
        /// </summary>
        private XmlDocument result = null;

        /// <summary>
        /// Represents status of comparison
        /// </summary>
        private ComparisonJobStatus status;

        /// <summary>
        /// Represents percentage of comparison
        /// </summary>
        private int percentageComplete;

        /// <summary>
        /// Represents force stop param
        /// </summary>
        private bool forceStop = false;

        /// <summary>
        /// Represents frames accuracy
        /// </summary>
        private int frameAcc;
        #endregion

        #region Public Event

        /// <summary>
        /// Update delegate
        /// </summary>
        /// <param name="src">source of event</param>
        public delegate void OnUpdate(XmlCompare src);

        /// <summary>
        /// Represents "Update" event
        /// </summary>
        public event OnUpdate UpdateHandler;
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets compare id
        /// </summary>
        public string CompareId
        {
            get
            {
                return string.Format("{0}-{1}-{2}",
                                    this.refId,
                                    this.dwnId,
                                    this.useCn);
            }
        }

        /// <summary>
        /// Gets status of compare job
        /// </summary>
        public ComparisonJobStatus Status
        {
            get
            {
                return this.status;
            }
        }

        /// <summary>
        /// Gets completed percentage of compare job
        /// </summary>
        public int Percentage
        {
            get
            {
                return this.percentageComplete;
            }
        }

        public string TcrAccuracy
        {
            get
            {
                return new string(string.Format("{0}:{1}:{2}:{3}",
                                    this.timeAcc.Hours,
                                    this.timeAcc.Minutes,
                                    this.timeAcc.Seconds,
                                    this.frameAcc).ToCharArray());
            }

            set
            {
                // Text that parses badly sets the tolerance to zero with no error, for example
                // "0:0:1:5" gives one second and 5 frames, but "1:5" gives 0:0:0:0.
                parseAcc(value, out this.timeAcc, out this.frameAcc);
            }
        }
        #endregion

        #region Constructor, Distructor
        /// <summary>
        /// Constructor of a class
        /// </summary>
        /// <param name="refId">reference id</param>
        /// <param name="downstreamId">downstream id</param>
        /// <param name="usedCnt">byzanz used container count</param>
        public XmlCompare(int refId, int downstreamId, int usedCnt)
        {
            this.refId = refId;
            this.dwnId = downstreamId;
            this.useCn = usedCnt;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Provide xml for comparison
        /// </summary>
        /// <param name="jobId">job id</param>
        /// <param name="xml">xml content</param>
        /// <returns>true if xmlCompare need this xml</returns>
        public bool SetNeeds(int jobId, string xml)
        {
            // Once the job has left NeededData it takes no more reports, and it returns true so
            // that the scheduler does not count the report as failed.
            if (this.status != ComparisonJobStatus.WAITING)
            {
                return true;
            }

            // if refDoc need this xml
            if (jobId == this.refId)
            {
                // Loading the reference report can move the job to PreStart, which makes the
                // scheduler queue Run right away.
                return PrepareDoc(ref this.refDoc, xml);
            }

            // if dwnstrDoc need this xml
            if (jobId == this.dwnId)
            {
                return PrepareDoc(ref this.dwnstrDoc, xml);
            }

            // True here means this job does not use the report.
            return true;
        }

        /// <summary>
        /// Gets list of needed for job xml
        /// </summary>
        /// <returns>identificators of needed job</returns>
        public List<int> GetNeeds()
        {
            List<int> ret = new List<int>();
            if (this.refDoc == null)
            {
                ret.Add(this.refId);
            }

            if (this.dwnstrDoc == null)
            {
                ret.Add(this.dwnId);
            }

            return ret;
        }

        /// <summary>
        /// Force job stopping
        /// </summary>
        public void ForceStop()
        {
            this.forceStop = true;
            // A running job is stopped by Run at its next progress check, because only Run may
            // move Working to Stopped.
            if (this.status != ComparisonJobStatus.RUNNING)
            {
                ChangeStatusFromTo(this.status, ComparisonJobStatus.CANCELED);
            }
        }

        /// <summary>
        /// Start comparing, can be passed to ThreadPool.QueueUserWorkItem()
        /// </summary>
        /// <param name="stateInfo">ThreadPool.QueueUserWorkItem() param</param>
        public void Run(object stateInfo)
        {
            // run just if such state was set
            if (this.status != ComparisonJobStatus.READY)
            {
                return;
            }

            // check if has enough data for processing
            if (this.refDoc == null || this.dwnstrDoc == null)
            {
                // This is set directly, with no event, so the scheduler does not hear that the job
                // went back to waiting for data.
                this.status = ComparisonJobStatus.WAITING;
                return;
            }

            // status now is "working"
            if (ChangePercentage(1)) { return; }

            // make copy of downstream result
            this.result = new XmlDocument();
            // Leaving the resolver null means no external entities or DTDs are fetched while the
            // copy is parsed.
            this.result.XmlResolver = null;
            // The result starts as a copy of the downstream report, and matching downstream
            // entries are then removed from it, so what remains is only what differs.
            this.result.LoadXml(this.dwnstrDoc.InnerXml);
            if (ChangePercentage(10)) { return; }

            // most easiest to compare report info
            this.CompareContainerTag(this.refDoc, this.dwnstrDoc, this.result);
            if (ChangePercentage(25)) { return; }

            // True means a stop was requested and the status is already Stopped, so Completed must
            // not follow.
            if (this.CompareStreamInfoTag(this.refDoc, this.dwnstrDoc, this.result))
            {
                return;
            }

            // compare image headers one by one and delete them
            // all will have been done in CompareStreamInfoTag
            this.CompareImInsideReport(this.refDoc, this.result);
            if (ChangePercentage(95)) { return; }

            // fix summary report
            this.FixSummaryReport(this.result);
            
            // work complete
            ChangePercentage(100);
            // Only a job still in Working becomes Completed; a stop raised at the last step is
            // kept as it is.
            ChangeStatusFromTo(ComparisonJobStatus.RUNNING, ComparisonJobStatus.COMPLETED);
        }

        /// <summary>
        /// Gets available compared result
        /// </summary>
        /// <returns>result, of empty string</returns>
        public string GetResult()
        {
            String ret = string.Empty;
            if (this.status == ComparisonJobStatus.COMPLETED
                && this.result != null)
            {
                ret = this.result.InnerXml;
            }

            return ret;
        }
        #endregion

        #region Private methods

        #region Service C

        /// <summary>
        /// Change status, event OnUpdate will be called if update 
        /// actually occured.
        /// </summary>
        /// <param name="from">from wich it should be updated</param>
        /// <param name="to">to wich it should be updated</param>
        private void ChangeStatusFromTo(ComparisonJobStatus from, ComparisonJobStatus to)
        {
            // The status changes only from the expected state, so a late call cannot overwrite a
            // final status, and no event is raised when nothing changes.
            if (this.status == from)
            {
                this.status = to;
                // update event
                if (this.UpdateHandler != null)
                {
                    // The handler runs on the calling thread and may remove this job from the
                    // scheduler's list.
                    this.UpdateHandler(this);
                }
            }
        }

        /// <summary>
        /// Change comparison percentage, do better job stop if was requested.
        /// </summary>
        /// <param name="percentage">percentage to change</param>
        /// <returns>true if job stop was requested, false if percentage was changed</returns>
        private bool ChangePercentage(int percentage)
        {
            // A stop request wins over any progress value, so each call to this method is also a
            // point where a stop takes effect.
            if (this.forceStop)
            {
                ChangeStatusFromTo(ComparisonJobStatus.RUNNING, ComparisonJobStatus.CANCELED);
                return true;
            }

            // check incorrect params
            if (percentage < 0)
            {
                percentage = 0;
            }
            else if (percentage > 100)
            {
                percentage = 100;
            }

            // change percentage
            this.percentageComplete = percentage;
            // The first progress call moves PreStart to Working; the current status is passed as
            // "from", so this call itself never fails the status check.
            ChangeStatusFromTo(this.status, ComparisonJobStatus.RUNNING);
            return false;
        }

        /// <summary>
        /// Prepare xmlDocument in safe manner, using try and catch
        /// </summary>
        /// <param name="doc">prepared document</param>
        /// <param name="xml">xml text</param>
        /// <returns>true if no exception occures, false otherwise</returns>
        private bool PrepareDoc(ref XmlDocument doc, string xml)
        {
            try
            {
                doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xml);
                return true;
            }
            catch
            {
                // A report that does not parse leaves the slot null, so GetNeeds keeps asking for
                // it.
                doc = null;
                return false;
            }
            finally
            {
                // if both need ready, then changing status
                if (this.refDoc != null && this.dwnstrDoc != null)
                {
                    ChangeStatusFromTo(ComparisonJobStatus.WAITING, ComparisonJobStatus.READY);
                }
            }
        }

        /// <summary>
        /// Parse acc string
        /// </summary>
        /// <param name="acc">acc</param>
        /// <param name="t">timeSpan to out</param>
        /// <param name="f">frameAcc to out</param>
        private void parseAcc(string acc, out TimeSpan t, out int f)
        {
            t = new TimeSpan(0);
            f = 0;

            // Splitting on '.' as well as ':' lets "hh:mm:ss.ff" parse too; any other number of
            // parts gives zero.
            string[] splits = acc.Split(new char[] { ':', '.' });
            if (splits.Length == 4)
            {
                try
                {
                    // Three parts form hours, minutes and seconds; an out-of-range value or text
                    // that is not a number gives zero through the catch.
                    t = new TimeSpan(int.Parse(splits[0]), int.Parse(splits[1]), int.Parse(splits[2]));
                    f = int.Parse(splits[3]);
                }
                catch
                {
                    t = new TimeSpan(0);
                    f = 0;
                }
            }
        }
        #endregion

        #region Service A
        /// <summary>
        /// Represents attribute comparison, but I should wright comparated data in
        /// the record with prefix Reference
        /// </summary>
        /// <param name="rnode">reference result</param>
        /// <param name="dnode">downstream result</param>
        /// <param name="res">inout param</param>
        /// <param name="excludedAttrs">list of excluded attributes</param>
        private void CompareAttributes(
                                            XmlNode rnode,
                                            XmlNode dnode,
                                            XmlNode res,
                                            List<string> excludedAttrs)
        {
            if (rnode == null
                || res == null
                || dnode == null
                || excludedAttrs == null)
            {
                throw new System.ArgumentException("Wrong xml node provided");
            }

            // New attributes have to be created by the document that owns the result node.
            XmlDocument doc = res.OwnerDocument;

            // change base node
            for (int i = 0; i < rnode.Attributes.Count; i++)
            {
                // An excluded name is skipped even when its values differ.
                if (excludedAttrs.Contains(rnode.Attributes[i].LocalName))
                {
                    // excluded attribute
                    continue;
                }

                // Only reference attributes are looked at, so an attribute found only in the
                // downstream node is never reported.
                if (dnode.Attributes[rnode.Attributes[i].LocalName] != null
                        && dnode.Attributes[rnode.Attributes[i].LocalName].Value == rnode.Attributes[i].Value)
                {
                    // equal in both
                    continue;
                }

                // A differing value is kept as "Reference" plus the name, beside the downstream
                // value the result already has, for example Co="a" and ReferenceCo="b".
                XmlAttribute attr = doc.CreateAttribute("Reference" + rnode.Attributes[i].LocalName);
                attr.Value = rnode.Attributes[i].Value;
                res.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Compares Container tag of Xml.
        /// </summary>
        /// <param name="refd">refe document</param>
        /// <param name="dwnd">downstream document</param>
        /// <param name="resd">result document</param>
        private void CompareContainerTag(XmlDocument refd,
                                            XmlDocument dwnd,
                                            XmlDocument resd)
        {
            // parsing Container tag
            string xpath = "//Container";

            XmlNode refNode = refd.SelectSingleNode(xpath);
            XmlNode dwnNode = dwnd.SelectSingleNode(xpath);
            // The result is a copy of the downstream report, so this finds the node that matches
            // dwnNode; when any Container is missing, CompareAttributes throws.
            XmlNode resNode = resd.SelectSingleNode(xpath);

            this.CompareAttributes(refNode, dwnNode, resNode, new List<string>());
        }

        /// <summary>
        /// Process range
        /// </summary>
        /// <param name="range">range node</param>
        /// <param name="codecName">string to cut</param>
        /// <param name="message">message out</param>
        /// <param name="tcrStart">tcrStart out</param>
        /// <param name="tcrEnd">tcrEnd out</param>
        /// <returns>true if success</returns>
        private bool ProcessRange(XmlNode range, string codecName, out string message, out string tcrStart, out string tcrEnd)
        {
            message = string.Empty;
            tcrStart = string.Empty;
            tcrEnd = string.Empty;

            if (range == null || range.Name != "Range" || string.IsNullOrEmpty(codecName))
            {
                return false;
            }

            foreach(XmlNode childNode in range.ChildNodes)
            {
                if (childNode.Name == "Message")
                {
                    message = childNode.InnerText;
                    // The message is cut after the codec name so that ranges from streams with
                    // different codecs can still match; for "x: h264 lost" and the name "h264",
                    // the text kept is " lost".
                    int pos = message.IndexOf(codecName);
                    if (pos >= 0)
                    {
                        message = message.Substring(pos + codecName.Length);
                    }
                }
                else if (childNode.Name == "StartsAt")
                {
                    if (childNode.Attributes["TCR"] != null
                        && !string.IsNullOrEmpty(childNode.Attributes["TCR"].Value))
                    {
                        // A non-empty TCR comes first, and Time is used when it is missing.
                        tcrStart = childNode.Attributes["TCR"].Value;
                    }
                    else if (childNode.Attributes["Time"] != null)
                    {
                        tcrStart = childNode.Attributes["Time"].Value;
                    }
                }
                else if (childNode.Name == "EndsAt")
                {
                    if (childNode.Attributes["TCR"] != null
                        && !string.IsNullOrEmpty(childNode.Attributes["TCR"].Value))
                    {
                        tcrEnd = childNode.Attributes["TCR"].Value;
                    }
                    else if (childNode.Attributes["Time"] != null)
                    {
                        tcrEnd = childNode.Attributes["Time"].Value;
                    }
                }
            }

            // A range counts only when it has both a start and an end.
            return !string.IsNullOrEmpty(tcrEnd) && !string.IsNullOrEmpty(tcrStart);
        }

        /// <summary>
        /// Check if there are TCrs with little diference
        /// </summary>
        /// <param name="tcrA">first tcr</param>
        /// <param name="tcrB">second tcr</param>
        /// <returns>true if difference is smaller than acc</returns>
        private bool TcrAlmostEq(string tcrA, string tcrB)
        {
            TimeSpan t1;
            int f1;
            parseAcc(tcrA, out t1, out f1);

            TimeSpan t2;
            int f2;
            parseAcc(tcrB, out t2, out f2);

            // The time and frame differences are checked separately, and both must be within the
            // tolerance.
            return ((((t1 - t2).Duration() <= this.timeAcc)) && (Math.Abs(f1 - f2) <= this.frameAcc));
        }

        /// <summary>
        /// Compares xmlNodeList objects extracted from XmlDocuments.
        /// </summary>
        /// <param name="refLsit">grounding document</param>
        /// <param name="refCodecName">string to cut from announce string of reference range</param>
        /// <param name="dwnLsit">result document</param>
        /// <param name="dwnCodecName">string to cut from announce string of downstream range</param>
        private void CompareRanges(XmlNodeList refLsit, string refCodecName, XmlNodeList dwnLsit, string dwnCodecName)
        {
            if (refLsit == null || dwnLsit == null)
            {
                throw new System.ArgumentException("Wrong xml node list provided");
            }

            foreach (XmlNode rNode in refLsit)
            {
                string rMessage;
                string rTcrStart;
                string rTcrEnd;
                if (!ProcessRange(rNode, refCodecName, out rMessage, out rTcrStart, out rTcrEnd))
                {
                    continue;
                }

                // Every downstream range that matches is removed, so one reference range can
                // remove several downstream ranges.
                foreach (XmlNode dNode in dwnLsit)
                {
                    string dMessage;
                    string dTcrStart;
                    string dTcrEnd;
                    if (!ProcessRange(dNode, dwnCodecName, out dMessage, out dTcrStart, out dTcrEnd))
                    {
                        continue;
                    }

                    if (rMessage != dMessage)
                    {
                        continue;
                    }

                    if (!TcrAlmostEq(rTcrStart, dTcrStart))
                    {
                        continue;
                    }

                    if (!TcrAlmostEq(rTcrEnd, dTcrEnd))
                    {
                        continue;
                    }

                    XmlNode parent = dNode.ParentNode;
                    if (null != parent)
                    {
                        // Removing a node while looping is possible because SelectNodes returned a
                        // separate list of nodes.
                        parent.RemoveChild(dNode);
                    }
                }
            }
        }

        /// <summary>
        /// Compares xmlNodeList objects extracted from XmlDocuments.
        /// </summary>
        /// <param name="refLsit">grounding document</param>
        /// <param name="refCodecName">string to cut from announce string of reference range</param>
        /// <param name="dwnLsit">result document</param>
        /// <param name="dwnCodecName">string to cut from announce string of downstream range</param>
        private void CompareImInsideStreamInfo(XmlNodeList refLsit, string refCodecName, XmlNodeList dwnLsit, string dwnCodecName)
        {
            if (refLsit == null || dwnLsit == null)
            {
                throw new System.ArgumentException("Wrong xml node list provided");
            }

            // iterate throw lists
            foreach (XmlNode rNode in refLsit)
            {
                int usefulCount = 0;
                foreach (XmlNode dNode in dwnLsit)
                {
                    // Images are matched by Rn and M, and an Im without one of them throws, unlike
                    // in CompareImInsideReport.
                    if (rNode.Attributes["Rn"].Value == dNode.Attributes["Rn"].Value
                        && rNode.Attributes["M"].Value == dNode.Attributes["M"].Value)
                    {
                        // is common tag
                        CompareRanges(rNode.SelectNodes(".//Range"), refCodecName,
                                        dNode.SelectNodes(".//Range"), dwnCodecName);
                        // Ranges are counted again after the matches are removed: with none left
                        // the image is removed, and otherwise the child's Count is set to the
                        // number left.
                        usefulCount = dNode.SelectNodes(".//Range").Count;
                        if (usefulCount == 0)
                        {
                            XmlNode parent = dNode.ParentNode;
                            if (parent == null)
                            {
                                break;
                            }
                            parent.RemoveChild(dNode);
                        }
                        else
                        {
                            // We don't need to change "RepairedTotalCount" tag as 
                            // we have got it in upper level tag "ImageHeader->TotalCount"
                            // and we don't need to increment at multiple where somehow
                            // this tags are dependent one to each other.
                            if (dNode.ChildNodes.Count == 1
                                && dNode.ChildNodes[0].Attributes["Count"] != null)
                            {
                                dNode.ChildNodes[0].Attributes["Count"].Value = usefulCount.ToString();
                            }
                        }

                        // Only the first downstream image that matches is handled for each
                        // reference image.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Compare fingerprints calculated on job level, modify result node appropriately
        /// </summary>
        /// <param name="refNode">reference node</param>
        /// <param name="resNode">resilt node</param>
        private void CompareFingerprints(XmlNode refNode, XmlNode resNode)
        {
            if (!FingerprintCompareWrapper.AnalyticsCompareFingerprintsEnabled()
                || refNode == null || resNode == null)
            {
                return;
            }

            Int32 refId = 0;
            if(refNode.Attributes["MID"] == null)
            {
                return;
            }

            // MID must be an integer, or Parse throws and the whole Run fails.
            refId = Int32.Parse(refNode.Attributes["MID"].Value);

            Int32 resId = 0;
            if(resNode.Attributes["MID"] == null)
            {
                return;
            }

            resId = Int32.Parse(resNode.Attributes["MID"].Value);

            // The job id is paired with the stream MID, so each side looks up its own fingerprint
            // file.
            bool areEqual = FingerprintCompareWrapper.CompareAudioFingerprints(new KeyValuePair<int, int>(this.refId, refId), new KeyValuePair<int, int>(dwnId, resId));
            XmlNode fingerprintNode = resNode.SelectSingleNode("Fingerprint");
            if (areEqual)
            {
                if(fingerprintNode != null)
                {
                    // remove this node
                    resNode.RemoveChild(fingerprintNode);
                }
            }
            else
            {
                // On mismatch a new Fingerprint element is always appended, with no check for one
                // that is already there.
                XmlDocument doc = resNode.OwnerDocument;
                fingerprintNode = doc.CreateElement("Fingerprint");
                fingerprintNode.InnerText = "Mismatch";
                resNode.AppendChild(fingerprintNode);
            }
        }

        /// <summary>
        /// Compares xmlNodeList objects extracted from XmlDocuments.
        /// </summary>
        /// <param name="refLsit">grounding document</param>
        /// <param name="dwnLsit">result document</param>
        /// <param name="resLsit">result list</param>
        private void CompareStreamInfoLists(XmlNodeList refLsit, XmlNodeList dwnLsit, XmlNodeList resLsit)
        {
            // The result list must line up with the downstream list, because the two are matched
            // by index.
            if (refLsit == null || dwnLsit == null || resLsit == null ||
                    dwnLsit.Count != resLsit.Count)
            {
                throw new System.ArgumentException("Wrong xml node list provided");
            }

            List<string> lst = new List<string>();
            lst.Add("StreamCode");
            lst.Add("MID");
            // Streams are matched only by their position within each type, so extra streams on
            // either side are ignored.
            for (int i = 0; i < refLsit.Count && (i < dwnLsit.Count); i++)
            {
                // ignore string
                CompareAttributes(refLsit[i], dwnLsit[i], resLsit[i], lst);
                // Image ranges are matched against the result copy, so downstream entries that
                // match are removed from the result.
                CompareImInsideStreamInfo(refLsit[i].SelectNodes(".//Im"), refLsit[i].Attributes["Co"].Value,
                                            resLsit[i].SelectNodes(".//Im"), resLsit[i].Attributes["Co"].Value);
                CompareFingerprints(refLsit[i], resLsit[i]);
            }
        }

        /// <summary>
        /// Compare StreamInfoTag related subnodes
        /// </summary>
        /// <param name="refd">refe document</param>
        /// <param name="dwnd">downstream document</param>
        /// <param name="resd">result document</param>
        /// <returns>true if user decided to stop the process</returns>
        private bool CompareStreamInfoTag(XmlDocument refd,
                                            XmlDocument dwnd,
                                            XmlDocument resd)
        {
            // parsing StreamInfo
            // video part
            string xpath = "//StreamInfo[@StreamType=\"Video\"]";

            // video
            XmlNodeList refLsit = refd.SelectNodes(xpath);
            // This makes a separate XPath query for each stream type, so the three calls together
            // cover every stream once.
            XmlNodeList dwnLsit = dwnd.SelectNodes(xpath);
            XmlNodeList resLsit = resd.SelectNodes(xpath);
            
            this.CompareStreamInfoLists(refLsit, dwnLsit, resLsit);
            if (ChangePercentage(45)) { return true; }

            //audio
            xpath = "//StreamInfo[@StreamType=\"Audio\"]";
            refLsit = refd.SelectNodes(xpath);
            dwnLsit = dwnd.SelectNodes(xpath);
            resLsit = resd.SelectNodes(xpath);
            
            this.CompareStreamInfoLists(refLsit, dwnLsit, resLsit);
            if (ChangePercentage(65)) { return true; }

            // other
            xpath = "//StreamInfo[@StreamType!=\"Audio\" and @StreamType!=\"Video\"]";
                
            refLsit = refd.SelectNodes(xpath);
            dwnLsit = dwnd.SelectNodes(xpath);
            resLsit = resd.SelectNodes(xpath);
            
            this.CompareStreamInfoLists(refLsit, dwnLsit, resLsit);
            if (ChangePercentage(75)) { return true; }

            return false;
        }

        /// <summary>
        /// Compare image headers inside of image report
        /// </summary>
        /// <param name="refd">reference document</param>
        /// <param name="dwnd">downstrinam document</param>
        private void CompareImInsideReport(XmlDocument refd,
                                            XmlDocument dwnd)
        {
            XmlNodeList refLsit;
            XmlNodeList dwnLsit;
            // Only Im elements right under the root are matched, and stream images were already
            // handled in CompareStreamInfoTag.
            refLsit = refd.SelectNodes("/AuroraReport/Im");
            dwnLsit = dwnd.SelectNodes("/AuroraReport/Im");
            foreach (XmlNode rNode in refLsit)
            {
                if (rNode.Attributes["Rn"] == null
                    || rNode.Attributes["M"] == null)
                {
                    continue;
                }

                foreach (XmlNode dNode in dwnLsit)
                {
                    if (dNode.Attributes["Rn"] == null
                        || dNode.Attributes["M"] == null)
                    {
                        continue;
                    }

                    if (dNode.Attributes["Rn"].Value == rNode.Attributes["Rn"].Value
                        && dNode.Attributes["M"].Value == rNode.Attributes["M"].Value)
                    {
                        // is common tag
                        XmlNode parent = dNode.ParentNode;
                        if (null != parent)
                        {
                            parent.RemoveChild(dNode);
                        }
                    }
                }
            }
        }
        #endregion

        #region Service B

        /// <summary>
        /// This function will fix summary errors infos and warnings in summary report
        /// </summary>
        /// <param name="n">current node</param>
        /// <param name="eventType">message type</param>
        private void FixSummarySubNode(XmlNode n, string eventType)
        {
            if (n == null
                || n.Name != "" + eventType + "s")
            {
                throw new System.ArgumentException("Wrong xml node provided");
            }

            XmlDocument doc = n.OwnerDocument;
            // RemoveAll drops the old attributes as well as the children, and both are then
            // rebuilt from the Im elements left in the result.
            n.RemoveAll();

            // key: Id
            // value: Count, Name, Ti;
            Dictionary<string, KeyValuePair<int, string>> dict = new Dictionary<string, KeyValuePair<int, string>>();
            // The query searches the whole document, so Im elements in streams and at the root are
            // all counted.
            XmlNodeList slst = doc.SelectNodes("//Im[@T = \"" + eventType + "\"]");
            int iCount = 0;
            foreach (XmlNode node in slst)
            {
                // general situation
                string rn = node.Attributes["Rn"].Value;
                if (!dict.ContainsKey(rn))
                {
                    // element is inserted first time
                    int count = doc.SelectNodes(string.Format("//Im[@T = \"{0}\" and @Rn = \"{1}\"]//Range", eventType, rn)).Count;
                    // An image with no ranges still counts as one instance; for example, an Rn
                    // with 3 ranges and another with none give UniqueCount 2 and InstanceCount 4.
                    if (count == 0)
                    {
                        count++;
                    }

                    // Name comes from the Ti of the first Im found with this Rn.
                    dict.Add(rn, new KeyValuePair<int, string>(count, node.Attributes["Ti"].Value));
                    iCount += count;
                }
            }

            // first initialize head tag
            XmlAttribute uniqueCount = doc.CreateAttribute("UniqueCount");
            uniqueCount.Value = dict.Keys.Count.ToString();
            n.Attributes.Append(uniqueCount);

            XmlAttribute instanceCount = doc.CreateAttribute("InstanceCount");
            instanceCount.Value = iCount.ToString();
            n.Attributes.Append(instanceCount);

            XmlElement childTag;
            foreach (KeyValuePair<string, KeyValuePair<int, string>> outPair in dict)
            {
                childTag = doc.CreateElement(eventType);

                XmlAttribute cA = doc.CreateAttribute("Id");
                cA.Value = outPair.Key;
                childTag.Attributes.Append(cA);

                cA = doc.CreateAttribute("Count");
                cA.Value = outPair.Value.Key.ToString();
                childTag.Attributes.Append(cA);

                cA = doc.CreateAttribute("Name");
                cA.Value = outPair.Value.Value;
                childTag.Attributes.Append(cA);

                cA = doc.CreateAttribute("PercentOfClip");
                cA.Value = outPair.Value.Value;
                childTag.Attributes.Append(cA);

                n.AppendChild(childTag);
            }
        }

        /// <summary>
        /// Resolve summary report
        /// </summary>
        /// <param name="doc">report document</param>
        private void FixSummaryReport(XmlDocument doc)
        {
            XmlNode activeNode = doc.SelectSingleNode("/AuroraReport/JobInfo");
            // The JobId becomes the downstream id and the used count, for example "42-3".
            activeNode.Attributes["JobId"].Value = new string((dwnId.ToString() + "-" + useCn.ToString()).ToCharArray());

            activeNode = doc.SelectSingleNode("/AuroraReport/SummaryReport");

            // Each summary section must exist, or FixSummarySubNode throws.
            FixSummarySubNode(activeNode.SelectSingleNode("./Errors"), "Error");
            FixSummarySubNode(activeNode.SelectSingleNode("./Infos"), "Info");
            FixSummarySubNode(activeNode.SelectSingleNode("./Warnings"), "Warning");
        }
        #endregion
        #endregion
    }
}

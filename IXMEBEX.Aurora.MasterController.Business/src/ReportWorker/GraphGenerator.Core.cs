/*
 * Turns per-frame quality measurements stored as XML in one report folder into SVG graphs written
 * to the same folder, and removes measurement files on request. CreateGraph tries PVQ and then
 * TekMOS. For each file present, CreateMeasurementGraphs parses the Frame elements into MosData,
 * fills StreamInfo and JobProperties from the root's attributes and hands them to the SvgDocument
 * drawing methods. The data classes either cut the frames into at most 530 equal segments with
 * per-segment statistics, or spread them into fractional histogram bins. The private SvgDocument
 * helpers draw axes, grid, ticks, threshold lines and bars onto a plot whose origin is the
 * top-left corner of the plotting area. The folder path and the time code option are fixed at
 * construction and shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace IXMEBEX.Aurora.MasterController.Business.ReportWorker
{
    /// <summary>
    /// The public half of the SVG quality graphs of a job: reads the per-frame measurements the
    /// unit left in the job's report folder (PVQ.xml, TekMOS.xml: Frames/Frame with Index,
    /// Score, Valid and for TekMOS Blur/Noise/Tiling; Frames carries FrameRate, DropFrame and
    /// Threshold) and draws each one's time graph and histogram (TekMOS also its reason codes
    /// and distortion map) as SVG beside them; then the measurement files are deleted.
    /// </summary>
    public partial class GraphGenerator
    {
        /// <summary>
        /// File names joined to reportFolderPath; PVQFile and TekMOSFile are parsed by CreateGraph,
        /// and every name here can be removed through DeleteFile.
        /// </summary>
        private const string PVQFile = "PVQ.xml";
        private const string TekMOSFile = "TekMOS.xml";
        private const string DistortionMapFile = "DistortionMap.xml";
        private const string LumaRGBHistogramFile = "LumaRGBHistogram.xml";
        private const string HDRGraphFile = "HDRGraph.xml";
        private const string HDRAreaGraphFile = "HDRAreaGraph.xml";
        private const string HDRLimitGraphFile = "HDRLimitGraph.xml";

        /// <summary>
        /// The folder both read from and written to: measurement XML comes in and SVGs go out,
        /// joined with Path.Combine by every file operation.
        /// </summary>
        private readonly string reportFolderPath;
        /// <summary>
        /// When true, the time graph's start offset (StreamInfo.OriginalDelayFrameNo) is forced to
        /// 0 instead of being taken from the file's StartFrame attribute.
        /// </summary>
        private readonly bool qcEventTcRelToStart;

        public GraphGenerator(string reportFolderPath, bool qcEventTcRelToStart)
        {
            this.reportFolderPath = reportFolderPath;
            this.qcEventTcRelToStart = qcEventTcRelToStart;
        }

        /// <summary>
        /// Draws the graphs of every measurement file present.
        /// </summary>
        public void CreateGraph()
        {
            // The two passes are independent: a missing or frame-less PVQ file just returns and
            // TekMOS is still tried. An exception from loading, such as an XmlException for
            // malformed XML, propagates and stops the TekMOS pass.
            CreateMeasurementGraphs(MeasurementType.PVQ, PVQFile);
            CreateMeasurementGraphs(MeasurementType.TekMOS, TekMOSFile);
        }

        private void CreateMeasurementGraphs(MeasurementType type, string fileName)
        {
            // An absent file means no graphs for this type and no error.
            string file = Path.Combine(reportFolderPath, fileName);
            if (!File.Exists(file))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlElement frames = doc.DocumentElement;
            // Only direct Frame children of the root are selected, in document order, and that
            // order becomes the time axis. The same node list is passed on to the time graph and
            // the TekMOS graphs, which read attributes from it directly.
            XmlNodeList frameNodes = frames.SelectNodes("Frame");
            List<MosData> data = new List<MosData>();
            foreach (XmlElement frame in frameNodes)
            {
                MosData mos = new MosData();
                // frameIndex is the 0-based position in the file, not the Index attribute; for
                // example, the third Frame gets 2 whatever its Index says.
                mos.frameIndex = data.Count;
                mos.score = Number(frame, "Score", 0);
                // Any Valid value other than "false" in any letter case counts as valid, and so
                // does a missing attribute. Invalid frames are later left out of segment
                // statistics and score histograms.
                mos.valid = !"false".Equals(frame.GetAttribute("Valid"), StringComparison.OrdinalIgnoreCase);
                // Blur, Noise and Tiling fall back to 0 when absent, so the same MosData shape
                // serves both measurement types.
                mos.blur = Number(frame, "Blur", 0);
                mos.noise = Number(frame, "Noise", 0);
                mos.tiling = Number(frame, "Tiling", 0);
                data.Add(mos);
            }
            // With no frames there is nothing to scale or segment, so no SVG is created for this
            // type.
            if (data.Count == 0)
            {
                return;
            }
            StreamInfo stream = new StreamInfo();
            // A missing or unparsable FrameRate means 25 fps, matching StreamInfo's default.
            stream.frameRate = Number(frames, "FrameRate", 25);
            // Unlike Valid, DropFrame is true only when it literally reads "true" in any case; a
            // missing attribute means non-drop.
            stream.dropFrame = "true".Equals(frames.GetAttribute("DropFrame"), StringComparison.OrdinalIgnoreCase);
            stream.frameCount = data.Count;
            // The cast truncates toward zero, so StartFrame="12.9" gives 12. With
            // qcEventTcRelToStart the offset is 0 whatever StartFrame says.
            stream.OriginalDelayFrameNo = qcEventTcRelToStart ? 0 : (int)Number(frames, "StartFrame", 0);
            JobProperties job = new JobProperties();
            job.sampleSize = data.Count;
            // A missing Threshold stays NaN, which DrawThresholdLine treats as no line. The one
            // value serves as both the PVQ and the TekMOS threshold, whichever type this is.
            job.pvqThreshold = Number(frames, "Threshold", double.NaN);
            job.tekmosThreshold = job.pvqThreshold;
            // The enum name becomes the SVG file prefix, so TekMOS gives TekMOSTimeGraph.svg and
            // TekMOSHistogram.svg.
            string name = type.ToString();
            SvgDocument.CreateTimeGraph(type, data, job, Path.Combine(reportFolderPath, name + "TimeGraph.svg"), stream, ref frameNodes);
            SvgDocument.CreateHistogram(type, data, job, Path.Combine(reportFolderPath, name + "Histogram.svg"));
            // Only TekMOS also gets a reason-code graph and a distortion map, and both have fixed
            // file names.
            if (type == MeasurementType.TekMOS)
            {
                SvgDocument.CreateTekMOSReasonCodeGraph(ref frameNodes, job, stream, Path.Combine(reportFolderPath, "TekMOSReasonCodeGraph.svg"));
                SvgDocument.CreateDistortionMap(ref data, job, Path.Combine(reportFolderPath, "DistortionMap.svg"), stream, ref frameNodes);
            }
        }

        /// <summary>
        /// Reads an attribute as an invariant-culture number with a dot decimal and an optional
        /// sign and exponent. A missing attribute yields an empty string and so the default, as
        /// does text such as "1,5" or "abc".
        /// </summary>
        private static double Number(XmlElement element, string attribute, double defaultValue)
        {
            double value;
            return double.TryParse(element.GetAttribute(attribute), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        /// <summary>
        /// Deletes the TekMOS and/or PVQ measurement files.
        /// </summary>
        public void DeleteAllXmlFiles(bool tekMos, bool pvq)
        {
            // The flags choose which files go; passing both false deletes nothing.
            if (tekMos)
            {
                DeleteFile(TekMOSFile);
            }
            if (pvq)
            {
                DeleteFile(PVQFile);
            }
        }

        public void DeleteDistortionMap()
        {
            DeleteFile(DistortionMapFile);
        }

        public void DeleteLumaRGBHistogramXml()
        {
            DeleteFile(LumaRGBHistogramFile);
        }

        public void DeleteHDRGraphXml()
        {
            DeleteFile(HDRGraphFile);
        }

        public void DeleteHDRAreaGraphXml()
        {
            DeleteFile(HDRAreaGraphFile);
        }

        public void DeleteHDRLimitGraphXml()
        {
            DeleteFile(HDRLimitGraphFile);
        }

        /// <summary>
        /// Missing files are skipped, so each Delete method can be called whether or not its file
        /// was written; other I/O failures from File.Delete propagate.
        /// </summary>
        private void DeleteFile(string fileName)
        {
            string file = Path.Combine(reportFolderPath, fileName);
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// A frame number as a time code hh:mm:ss:ff (hh:mm:ss;ff with drop-frame counting, which
        /// skips frame numbers 0 and 1 of each minute but every tenth at 29.97 fps).
        /// </summary>
        private static string TimecodeString(int frame, double frameRate, bool dropFrame)
        {
            // Frame numbers are counted in whole frames per second, so 29.97 becomes 30 and 23.976
            // becomes 24. A rate that rounds to zero or less falls back to 25 to avoid dividing by
            // zero.
            int fps = (int)Math.Round(frameRate);
            if (fps <= 0)
            {
                fps = 25;
            }
            if (dropFrame)
            {
                // For 29.97 this gives round(1.998) = 2 dropped numbers per minute and 17982 real
                // frames per ten minutes. Each minute other than the first of a ten-minute block
                // has 1798 real frames.
                int dropFrames = (int)Math.Round(frameRate * 0.066666);
                int framesPer10Minutes = (int)Math.Round(frameRate * 600);
                int framesPerMinute = fps * 60 - dropFrames;
                // The skipped numbers are added back: 18 for each full ten-minute block (9
                // dropping minutes times 2), plus 2 for each completed dropping minute in the
                // remainder. At 29.97, frame 1800 has tens 0 and rest 1800, so 2 × ((1800 − 2) /
                // 1798) = 2 is added and 1802 is formatted as 00:01:00;02.
                int tens = frame / framesPer10Minutes;
                int rest = frame % framesPer10Minutes;
                frame += 9 * dropFrames * tens + (rest > dropFrames ? dropFrames * ((rest - dropFrames) / framesPerMinute) : 0);
            }
            // Non-drop example at 25 fps: frame 90061 gives 01:00:02:11. Hours are not wrapped at
            // 24, and the separator before the frame field is ";" only for drop-frame.
            return string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00}{3}{4:00}", frame / (fps * 3600), frame / (fps * 60) % 60,
                frame / fps % 60, dropFrame ? ";" : ":", frame % fps);
        }

        /// <summary>
        /// Size, margins, title and axis divisions of one graph.
        /// </summary>
        public class GraphProperties
        {
            /// <summary>
            /// Size of the plot area alone in SVG units; NewSvgDocument adds the margins around it
            /// to get the outer size.
            /// </summary>
            public int width;
            public int height;
            /// <summary>
            /// The margins hold the axis labels and the title, which are placed at negative
            /// coordinates through the viewBox.
            /// </summary>
            public int leftMargin = 60;
            public int rightMargin = 30;
            public int topMargin = 30;
            public int bottomMargin = 60;
            public string title;
            /// <summary>
            /// Number of x intervals; DrawAxisTicks draws xTicks + 1 ticks, including both ends.
            /// </summary>
            public int xTicks = 5;
            /// <summary>
            /// yLabels is the count of horizontal intervals for gridlines and ticks. yLabelMax is
            /// the value at the top of the y scale, used to place the threshold line.
            /// </summary>
            public int yLabels = 5;
            public int yLabelMax = 5;
            /// <summary>
            /// A value of 0 turns off the vertical gridlines.
            /// </summary>
            public int vertGridlines = 10;
            public string tickColor = "black";
            public string binColor = "rgb(205,205,255)";
            /// <summary>
            /// Levels on the 0..255 luma axis where the luma histogram puts its extra ticks and
            /// labels. blackLevel starts at 0 here, unlike the 16 in JobProperties.
            /// </summary>
            public int blackLevel;
            public int whiteLevel = 255;

            public GraphProperties(string title, int width, int height)
            {
                this.title = title;
                this.width = width;
                this.height = height;
            }

            /// <summary>
            /// A luma/RGB histogram plot of bins in the given colour (no title, no gridlines).
            /// </summary>
            public GraphProperties(int width, int height, string binColor)
                : this(string.Empty, width, height)
            {
                this.binColor = binColor;
                // No vertical gridlines are drawn; the horizontal ones still follow yLabels.
                vertGridlines = 0;
            }
        }

        /// <summary>
        /// What the job's template set for the graphs.
        /// </summary>
        public class JobProperties
        {
            /// <summary>
            /// CreateMeasurementGraphs sets this to the number of Frame elements read.
            /// </summary>
            public int sampleSize;
            public int blackLevel = 16;
            public int whiteLevel = 235;
            /// <summary>
            /// NaN means no threshold, so no threshold line is drawn and histograms leave
            /// percentBelow as NaN.
            /// </summary>
            public double pvqThreshold = double.NaN;
            public double tekmosThreshold = double.NaN;
            public double galdelioThreshold = double.NaN;
            public bool hdrAreaTestPresent;
            public double hdrAreaThresholdPercentage = -1;
        }

        /// <summary>
        /// What the graphs need of the stream.
        /// </summary>
        public class StreamInfo
        {
            /// <summary>
            /// 25 is the same fallback that CreateMeasurementGraphs uses when FrameRate is absent.
            /// </summary>
            public double frameRate = 25;
            public int frameCount;
            public bool dropFrame;
            /// <summary>
            /// Frame number of the first measured frame, or 0 when qcEventTcRelToStart is set.
            /// </summary>
            public int OriginalDelayFrameNo;
            /// <summary>
            /// NaN marks a light level that is not known.
            /// </summary>
            public double maximumContentLightLevel = double.NaN;
            public double maximumFrameAverageLightLevel = double.NaN;
            public double maximumFrameAverageLightLevelFromXml = double.NaN;
            public double hdrLimitLuminanceBrightest = double.NaN;
            public double hdrLimitLuminanceBrightestTop = double.NaN;
            public double hdrLimitLuminanceDarkest = double.NaN;
        }

        /// <summary>
        /// One frame's score (0..5) and whether it was scored.
        /// </summary>
        public class MosData
        {
            /// <summary>
            /// 0-based position of the frame in the measurement file.
            /// </summary>
            public int frameIndex;
            /// <summary>
            /// Invalid frames keep their score but are skipped in segment statistics and score
            /// histograms.
            /// </summary>
            public bool valid;
            public double score;
            public double blur;
            public double noise;
            public double tiling;
        }

        /// <summary>
        /// One frame's HDR light levels (cd/m2).
        /// </summary>
        public class HDRData
        {
            public double maxCLL;
            public double maxFALL;
        }

        public class HDRLimitData
        {
            public double brightest;
            public double brightestTop;
            public double darkest;
        }

        public class HDRAreaData
        {
            public double areaPercentage;
        }

        /// <summary>
        /// Values over time cut into segments of equal frame counts (as many as the 530-unit
        /// plot shows), with each segment's average, minimum and maximum.
        /// </summary>
        public class LineGraphData
        {
            /// <summary>
            /// One entry per segment; a segment with no counted frames gets 0 in all three arrays.
            /// </summary>
            public double[] avg;
            public double[] min;
            public double[] max;
            /// <summary>
            /// At least 1 even for empty input, so the x scale width / numFrames never divides by
            /// zero.
            /// </summary>
            public int numFrames;
            public int numSegments;
            public int segmentSize;

            public LineGraphData(double[] data)
            {
                // Every value counts, because valid is null.
                Fill(data, null);
            }

            protected LineGraphData()
            {
            }

            protected void Fill(double[] values, bool[] valid)
            {
                // segmentSize is the ceiling of numFrames / 530, so there are never more than 530
                // segments. For example, 530 frames give 530 segments of 1, 531 frames give size 2
                // and 266 segments, 1000 frames give size 2 and 500 segments, and 0 frames give
                // one empty segment.
                numFrames = Math.Max(values.Length, 1);
                segmentSize = Math.Max(1, (numFrames + 529) / 530);
                numSegments = (numFrames + segmentSize - 1) / segmentSize;
                avg = new double[numSegments];
                min = new double[numSegments];
                max = new double[numSegments];
                for (int seg = 0; seg < numSegments; seg++)
                {
                    double sum = 0;
                    int count = 0;
                    // Starting at the extremes lets the first counted value replace both.
                    min[seg] = double.MaxValue;
                    max[seg] = double.MinValue;
                    // The Math.Min bound keeps the last, shorter segment inside the array; with
                    // 531 frames, segment 265 holds only frame 530.
                    for (int i = seg * segmentSize; i < Math.Min(values.Length, (seg + 1) * segmentSize); i++)
                    {
                        if (valid == null || valid[i])
                        {
                            sum += values[i];
                            count++;
                            min[seg] = Math.Min(min[seg], values[i]);
                            max[seg] = Math.Max(max[seg], values[i]);
                        }
                    }
                    // Empty or all-invalid segments drop to 0 rather than keeping MaxValue and
                    // MinValue, which would put bars far off the plot.
                    avg[seg] = count == 0 ? 0 : sum / count;
                    if (count == 0)
                    {
                        min[seg] = 0;
                        max[seg] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// The segments of scores or HDR levels, on the 0..5 score scale the graphs draw; for HDR
        /// levels the scale is the largest level (or limit) shown.
        /// </summary>
        public class LineGraphData_New : LineGraphData
        {
            /// <summary>
            /// NaN unless built from HDR limit data, where it holds graphMaxLuminance.
            /// </summary>
            public double thresholdValue = double.NaN;
            /// <summary>
            /// The real value that maps to 5 on the drawn scale; it is 5 for scores, so scores are
            /// drawn unchanged.
            /// </summary>
            public double scaleMax = 5;

            public LineGraphData_New(List<MosData> data)
            {
                double[] values = new double[data.Count];
                bool[] valid = new bool[data.Count];
                for (int i = 0; i < data.Count; i++)
                {
                    // Scores are used directly on 0..5. Invalid frames stay in the array but are
                    // masked out by valid.
                    values[i] = data[i].score;
                    valid[i] = data[i].valid;
                }
                Fill(values, valid);
            }

            public LineGraphData_New(List<HDRData> data, bool maxCLL)
            {
                // All frames count, and the scale is the largest maxCLL or maxFALL seen.
                FillScaled(data.ConvertAll(d => maxCLL ? d.maxCLL : d.maxFALL), double.NaN);
            }

            public LineGraphData_New(List<HDRLimitData> data, int plotValuesSelected, double graphMaxLuminance)
            {
                // plotValuesSelected picks brightest for 0, brightestTop for 1 and darkest for any
                // other value. The scale reaches at least graphMaxLuminance.
                FillScaled(data.ConvertAll(d => plotValuesSelected == 0 ? d.brightest : (plotValuesSelected == 1 ? d.brightestTop : d.darkest)), graphMaxLuminance);
                thresholdValue = graphMaxLuminance;
            }

            public LineGraphData_New(List<HDRAreaData> data)
            {
                // Area percentages scale to at least 100, so 50% draws at 2.5.
                FillScaled(data.ConvertAll(d => d.areaPercentage), 100);
            }

            private void FillScaled(List<double> values, double limit)
            {
                // Starting at 0 means negative values never raise the scale.
                scaleMax = 0;
                foreach (double value in values)
                {
                    scaleMax = Math.Max(scaleMax, value);
                }
                if (!double.IsNaN(limit))
                {
                    scaleMax = Math.Max(scaleMax, limit);
                }
                // All-zero, all-negative or empty input would divide by zero, so the scale becomes
                // 1.
                if (scaleMax <= 0)
                {
                    scaleMax = 1;
                }
                // Maps each value onto 0..5 for the score-shaped drawing code. Values peaking at
                // 1000 cd/m2 with no limit give scaleMax 1000, so 400 becomes 2. HDR values are
                // never masked.
                Fill(values.ConvertAll(v => v * 5 / scaleMax).ToArray(), null);
            }
        }

        /// <summary>
        /// Fractions of frames per score bin (501 bins of 0.01 over 0..5), their running sum and
        /// the fraction below the threshold.
        /// </summary>
        public class HistogramData
        {
            /// <summary>
            /// Index i collects the scores that round to i/100, so the 501 bins span 0.00 to 5.00.
            /// </summary>
            public double[] binPercent = new double[501];
            public double[] cumulativePercent = new double[501];
            public double percentBelow = double.NaN;

            public HistogramData(double[] data, double threshold, double framesLessThanDesiredScore)
            {
                foreach (double score in data)
                {
                    // Each score adds its share of the total: with 200 scores, 3.456 rounds to bin
                    // 346 and adds 0.005. Out-of-range scores land in bin 0 or bin 500, and for
                    // non-empty input the bins sum to 1.
                    binPercent[Math.Max(0, Math.Min(500, (int)Math.Round(score * 100)))] += 1.0 / data.Length;
                }
                Accumulate(binPercent, cumulativePercent);
                // percentBelow is the caller's count over all scores; it stays NaN when there is
                // no threshold or no data.
                if (!double.IsNaN(threshold) && data.Length > 0)
                {
                    percentBelow = framesLessThanDesiredScore / data.Length;
                }
            }

            /// <summary>
            /// Running sum, so cumulative[i] is the fraction of frames in bins 0..i; cumulative
            /// must be at least as long as bins.
            /// </summary>
            internal static void Accumulate(double[] bins, double[] cumulative)
            {
                double sum = 0;
                for (int i = 0; i < bins.Length; i++)
                {
                    sum += bins[i];
                    cumulative[i] = sum;
                }
            }
        }

        /// <summary>
        /// Fractions of frames per bin: scores (501 bins over 0..5), a histogram the unit counted
        /// (counts per bin of frameCount frames) or HDR areas (101 bins of 1%); the running sum,
        /// the fraction below the threshold and the threshold.
        /// </summary>
        public class HistogramData_New
        {
            public double[] binPercent;
            public double[] cumulativePercent;
            public double percentBelow = double.NaN;
            public double thresholdValue;

            public HistogramData_New(List<MosData> data, double threshold)
            {
                // Only valid frames are binned, so the fractions are of scored frames, not of all
                // frames.
                List<double> scores = new List<double>();
                foreach (MosData mos in data)
                {
                    if (mos.valid)
                    {
                        scores.Add(mos.score);
                    }
                }
                // Uses the same 501 bins of 0.01 as HistogramData.
                FromValues(scores, 501, 100, threshold);
            }

            public HistogramData_New(double[] counts, int frameCount, double threshold)
            {
                // One output bin per input count. The fractions are of frameCount, so they need
                // not sum to 1.
                binPercent = new double[counts.Length];
                double below = 0;
                for (int i = 0; i < counts.Length; i++)
                {
                    // A frameCount of 0 or less gives all-zero bins.
                    binPercent[i] = frameCount > 0 ? counts[i] / frameCount : 0;
                    // Bin indices are compared with the threshold, so threshold 16 sums bins 0..15
                    // and 15.5 would also add bin 15. A NaN threshold compares false, and
                    // percentBelow becomes NaN.
                    if (i < threshold)
                    {
                        below += binPercent[i];
                    }
                }
                Finish(double.IsNaN(threshold) ? double.NaN : below, threshold);
            }

            public HistogramData_New(List<HDRAreaData> data, double threshold)
            {
                // Percentages 0..100 map one per bin after rounding, so 42.6 goes to bin 43.
                FromValues(data.ConvertAll(d => d.areaPercentage), 101, 1, threshold);
            }

            private void FromValues(List<double> values, int bins, double binsPerUnit, double threshold)
            {
                binPercent = new double[bins];
                double below = 0;
                foreach (double value in values)
                {
                    // Out-of-range values are clamped into the end bins, and each value adds
                    // 1/Count.
                    binPercent[Math.Max(0, Math.Min(bins - 1, (int)Math.Round(value * binsPerUnit)))] += 1.0 / values.Count;
                    // below compares the raw value, not the rounded bin, so 2.996 with threshold 3
                    // counts as below even though it sits in bin 300.
                    if (value < threshold)
                    {
                        below += 1.0 / values.Count;
                    }
                }
                // With a NaN threshold percentBelow stays NaN. An empty list gives all-zero bins
                // and, when a threshold is set, 0 below.
                Finish(double.IsNaN(threshold) ? double.NaN : below, threshold);
            }

            /// <summary>
            /// Must run after binPercent is filled, because the running-sum array is sized from it.
            /// </summary>
            private void Finish(double below, double threshold)
            {
                cumulativePercent = new double[binPercent.Length];
                HistogramData.Accumulate(binPercent, cumulativePercent);
                percentBelow = below;
                thresholdValue = threshold;
            }
        }

        /// <summary>
        /// TekMOS score and its blur, noise and tiling reasons per segment, from the frame nodes.
        /// </summary>
        public class ReasonCodeGraphData
        {
            public double[] avgScore;
            public double[] blur;
            public double[] noise;
            public double[] tiling;
            public int numFrames;
            public int numSegments;
            public int segmentSize;

            /// <summary>
            /// Reads the frame nodes directly rather than MosData, so every Frame counts regardless
            /// of Valid, and missing attributes count as 0.
            /// </summary>
            public ReasonCodeGraphData(ref XmlNodeList frameNodes)
            {
                // Uses the same segmentation as LineGraphData, so reason-code segments line up
                // with the time graph's.
                numFrames = Math.Max(frameNodes.Count, 1);
                segmentSize = Math.Max(1, (numFrames + 529) / 530);
                numSegments = (numFrames + segmentSize - 1) / segmentSize;
                avgScore = Average(frameNodes, "Score");
                blur = Average(frameNodes, "Blur");
                noise = Average(frameNodes, "Noise");
                tiling = Average(frameNodes, "Tiling");
            }

            private double[] Average(XmlNodeList frameNodes, string attribute)
            {
                double[] values = new double[numSegments];
                for (int seg = 0; seg < numSegments; seg++)
                {
                    int count = 0;
                    // The Math.Min bound trims the last segment. A segment with no frames, which
                    // happens only when the list is empty, averages to 0.
                    for (int i = seg * segmentSize; i < Math.Min(frameNodes.Count, (seg + 1) * segmentSize); i++)
                    {
                        values[seg] += Number((XmlElement)frameNodes[i], attribute, 0);
                        count++;
                    }
                    values[seg] = count == 0 ? 0 : values[seg] / count;
                }
                return values;
            }
        }

        /// <summary>
        /// Blur, noise and tiling per segment (averages of the frames' reasons, 0..5), stacked in
        /// the distortion map.
        /// </summary>
        public class DistortionMapData
        {
            public double[] blur;
            public double[] noise;
            public double[] tiling;
            public int numFrames;
            public int numSegments;
            public int segmentSize;

            public DistortionMapData(List<MosData> data)
            {
                // Uses the same segmentation as the other data classes; Valid is ignored here as
                // well.
                numFrames = Math.Max(data.Count, 1);
                segmentSize = Math.Max(1, (numFrames + 529) / 530);
                numSegments = (numFrames + segmentSize - 1) / segmentSize;
                blur = new double[numSegments];
                noise = new double[numSegments];
                tiling = new double[numSegments];
                for (int seg = 0; seg < numSegments; seg++)
                {
                    int count = 0;
                    for (int i = seg * segmentSize; i < Math.Min(data.Count, (seg + 1) * segmentSize); i++)
                    {
                        blur[seg] += data[i].blur;
                        noise[seg] += data[i].noise;
                        tiling[seg] += data[i].tiling;
                        count++;
                    }
                    // Empty segments keep their 0s.
                    if (count > 0)
                    {
                        blur[seg] /= count;
                        noise[seg] /= count;
                        tiling[seg] /= count;
                    }
                }
            }
        }

        /// <summary>
        /// The drawing steps every graph shares: the document, axes, gridlines, ticks,
        /// threshold and the segment lines and bars of time graphs.
        /// </summary>
        private static partial class SvgDocument
        {
            /// <summary>
            /// An SVG document whose plot area starts at (0, 0) and is graph.width by
            /// graph.height; the margins (labels, legends) lie around it. A small (thumbnail)
            /// histogram has no title.
            /// </summary>
            private static XmlDocument NewSvgDocument(GraphProperties graph, bool small = false)
            {
                XmlDocument doc = new XmlDocument();
                XmlElement svg = doc.CreateElement("svg");
                // The outer size adds the margins: default margins with a 530 × 200 plot give 620
                // × 290 and the viewBox "-60 -30 620 290", which puts the plot's top-left corner
                // at (0,0).
                int totalWidth = graph.leftMargin + graph.width + graph.rightMargin;
                int totalHeight = graph.topMargin + graph.height + graph.bottomMargin;
                svg.SetAttribute("width", totalWidth.ToString(CultureInfo.InvariantCulture));
                svg.SetAttribute("height", totalHeight.ToString(CultureInfo.InvariantCulture));
                svg.SetAttribute("viewBox", string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", -graph.leftMargin, -graph.topMargin, totalWidth, totalHeight));
                svg.SetAttribute("font-family", "Arial");
                svg.SetAttribute("font-size", small ? "10px" : "12px");
                doc.AppendChild(svg);
                if (!small && !string.IsNullOrEmpty(graph.title))
                {
                    XmlElement title = doc.CreateElement("text");
                    // The title is centred over the plot in the top margin; integer division puts
                    // it at y = -15 for the default margin of 30.
                    title.SetAttribute("x", (graph.width / 2).ToString(CultureInfo.InvariantCulture));
                    title.SetAttribute("y", (-graph.topMargin / 2).ToString(CultureInfo.InvariantCulture));
                    title.SetAttribute("text-anchor", "middle");
                    title.SetAttribute("font-weight", "bold");
                    title.InnerText = graph.title;
                    svg.AppendChild(title);
                }
                return doc;
            }

            private static void DrawGraphAxes(XmlDocument svgDoc, XmlNode svg, GraphProperties graph)
            {
                DrawGraphAxes(svgDoc, svg, graph, "0");
            }

            /// <summary>
            /// The left and bottom axes; the y axis starts at yStart (above the plot for the
            /// small histograms).
            /// </summary>
            private static void DrawGraphAxes(XmlDocument svgDoc, XmlNode svg, GraphProperties graph, string yStart)
            {
                // Draws down the y axis from yStart to the bottom, then along the x axis to the
                // right edge. SVG y grows downward, so graph.height is the bottom. yStart is
                // inserted as given, so it must be valid SVG number text.
                XmlElement path = svgDoc.CreateElement("path");
                path.SetAttribute("stroke", "black");
                path.SetAttribute("stroke-width", "1px");
                path.SetAttribute("fill", "none");
                path.SetAttribute("d", "M 0 " + yStart + " V " + graph.height.ToString(CultureInfo.InvariantCulture) +
                    " H " + graph.width.ToString(CultureInfo.InvariantCulture));
                svg.AppendChild(path);
            }

            /// <summary>
            /// Light horizontal lines at each y label and vertical lines at vertGridlines steps.
            /// </summary>
            private static void DrawGridlines(XmlDocument svgDoc, XmlNode svg, GraphProperties graph)
            {
                XmlElement g = svgDoc.CreateElement("g");
                g.SetAttribute("stroke", "rgb(224,224,224)");
                g.SetAttribute("stroke-width", "1px");
                string d = string.Empty;
                // Starts at 1 so no grey line lies on the x axis, and i = yLabels reaches the top
                // edge at y 0. Height 200 with 5 labels gives lines at 160, 120, 80, 40 and 0.
                for (int i = 1; i <= graph.yLabels; i++)
                {
                    d += " M 0 " + (graph.height - i * graph.height / (double)graph.yLabels).ToString("0.####", CultureInfo.InvariantCulture) + " H " + graph.width.ToString(CultureInfo.InvariantCulture);
                }
                // Vertical lines run from width / vertGridlines up to and including the right
                // edge.
                for (int i = 1; i <= graph.vertGridlines; i++)
                {
                    d += " M " + (i * graph.width / (double)graph.vertGridlines).ToString("0.####", CultureInfo.InvariantCulture) + " 0 V " + graph.height.ToString(CultureInfo.InvariantCulture);
                }
                // Nothing is added when both counts are 0 or less; the path inherits its stroke
                // from the group.
                if (d.Length > 0)
                {
                    XmlElement path = svgDoc.CreateElement("path");
                    path.SetAttribute("d", d);
                    g.AppendChild(path);
                    svg.AppendChild(g);
                }
            }

            /// <summary>
            /// Short ticks below the x axis (xTicks of them) and left of the y axis (yLabels).
            /// </summary>
            private static void DrawAxisTicks(XmlDocument svgDoc, XmlNode svg, GraphProperties graph)
            {
                string d = string.Empty;
                // The loop starts at 0 inclusive, so xTicks 5 over width 530 gives six 5-unit
                // ticks at 0, 106, 212, 318, 424 and 530.
                for (int i = 0; i <= graph.xTicks; i++)
                {
                    d += " M " + (i * graph.width / (double)graph.xTicks).ToString("0.####", CultureInfo.InvariantCulture) + " " + graph.height.ToString(CultureInfo.InvariantCulture) + " v 5";
                }
                // The y ticks run from the bottom to the top and point 5 units to the left.
                for (int i = 0; i <= graph.yLabels; i++)
                {
                    d += " M 0 " + (graph.height - i * graph.height / (double)graph.yLabels).ToString("0.####", CultureInfo.InvariantCulture) + " h -5";
                }
                XmlElement path = svgDoc.CreateElement("path");
                path.SetAttribute("stroke", graph.tickColor);
                path.SetAttribute("stroke-width", "1px");
                path.SetAttribute("d", d);
                svg.AppendChild(path);
            }

            /// <summary>
            /// The luma histogram's ticks: at the black and white levels of 0..255.
            /// </summary>
            private static void DrawAxisTicksLumaHistogram(XmlDocument svgDoc, XmlNode svg, GraphProperties graph)
            {
                string d = string.Empty;
                foreach (int level in new[] { graph.blackLevel, graph.whiteLevel })
                {
                    // Maps a 0..255 level across the width: width 510 puts level 16 at 32 and 235
                    // at 470. Each line runs from the top of the plot through the axis to 5 below
                    // it.
                    d += " M " + (level * graph.width / 255.0).ToString("0.####", CultureInfo.InvariantCulture) + " 0 V " + (graph.height + 5).ToString(CultureInfo.InvariantCulture);
                }
                XmlElement path = svgDoc.CreateElement("path");
                path.SetAttribute("stroke", graph.tickColor);
                path.SetAttribute("stroke-width", "1px");
                path.SetAttribute("d", d);
                svg.AppendChild(path);
            }

            /// <summary>
            /// The luma histogram's x labels: 0, the black level, the white level and 255.
            /// </summary>
            private static void DrawXAxisLabelsLumaHistogram(XmlDocument svgDoc, XmlNode svg, GraphProperties graph)
            {
                XmlElement g = svgDoc.CreateElement("g");
                g.SetAttribute("text-anchor", "middle");
                foreach (int level in new[] { 0, graph.blackLevel, graph.whiteLevel, 255 })
                {
                    XmlElement text = svgDoc.CreateElement("text");
                    // Labels sit 15 below the axis, centred on the level's x position.
                    text.SetAttribute("x", (level * graph.width / 255.0).ToString("0.####", CultureInfo.InvariantCulture));
                    text.SetAttribute("y", (graph.height + 15).ToString(CultureInfo.InvariantCulture));
                    text.InnerText = level.ToString(CultureInfo.InvariantCulture);
                    g.AppendChild(text);
                }
                svg.AppendChild(g);
            }

            private static void DrawThresholdLine(XmlDocument svgDoc, XmlNode svg, GraphProperties graph, double threshold)
            {
                DrawThresholdLine(svgDoc, svg, graph, threshold, "red");
            }

            /// <summary>
            /// A horizontal line at a value of the y scale (yLabelMax at the top); none for NaN.
            /// </summary>
            private static void DrawThresholdLine(XmlDocument svgDoc, XmlNode svg, GraphProperties graph, double threshold, string color)
            {
                if (double.IsNaN(threshold))
                {
                    return;
                }
                // yLabelMax is the top: with yLabelMax 5 and height 200, threshold 3.5 sits at (1
                // − 0.7) × 200 = 60. Values above yLabelMax land above the plot.
                double y = (1 - threshold / graph.yLabelMax) * graph.height;
                XmlElement path = svgDoc.CreateElement("path");
                path.SetAttribute("stroke", color);
                path.SetAttribute("stroke-width", "1px");
                path.SetAttribute("d", "M 0 " + y.ToString("0.####", CultureInfo.InvariantCulture) + " H " + graph.width.ToString(CultureInfo.InvariantCulture));
                svg.AppendChild(path);
            }

            private static void DrawMinMaxBars(XmlDocument svgDoc, XmlNode svg, LineGraphData lineData, GraphProperties graph)
            {
                // This colour matches the default of GraphProperties.binColor.
                DrawMinMaxBars(svgDoc, svg, lineData, graph, "rgb(205,205,255)");
            }

            private static void DrawMinMaxBars(XmlDocument svgDoc, XmlNode svg, LineGraphData_New lineData, JobProperties job, GraphProperties graph, StreamInfo streamInfo)
            {
                DrawMinMaxBars(svgDoc, svg, lineData, graph, "rgb(205,205,255)");
            }

            private static void DrawMinMaxBars(XmlDocument svgDoc, XmlNode svg, LineGraphData_New lineData, JobProperties job, GraphProperties graph, StreamInfo streamInfo, string color)
            {
                DrawMinMaxBars(svgDoc, svg, lineData, graph, color);
            }

            /// <summary>
            /// One bar per segment from its minimum to its maximum (0..5 scale).
            /// </summary>
            private static void DrawMinMaxBars(XmlDocument svgDoc, XmlNode svg, LineGraphData lineData, GraphProperties graph, string color)
            {
                XmlElement g = svgDoc.CreateElement("g");
                g.SetAttribute("fill", color);
                for (int seg = 0; seg < lineData.numSegments; seg++)
                {
                    // x positions scale the segment's first frame over numFrames. With 1000
                    // frames, segments of 2 and width 530, segment 10 spans 10.6 to 11.13. Because
                    // of Math.Min, the last segment ends exactly at the width.
                    double x = graph.width * (double)(seg * lineData.segmentSize) / lineData.numFrames;
                    double nextX = graph.width * (double)Math.Min(lineData.numFrames, (seg + 1) * lineData.segmentSize) / lineData.numFrames;
                    // A fixed 0..5 scale with 5 at the top; LineGraphData_New maps HDR values onto
                    // it. A segment with min equal to max gives a zero-height rect, and an empty
                    // segment gives one at the bottom.
                    double top = (5 - lineData.max[seg]) * graph.height / 5;
                    double bottom = (5 - lineData.min[seg]) * graph.height / 5;
                    XmlElement rect = svgDoc.CreateElement("rect");
                    rect.SetAttribute("x", x.ToString("0.####", CultureInfo.InvariantCulture));
                    rect.SetAttribute("y", top.ToString("0.####", CultureInfo.InvariantCulture));
                    rect.SetAttribute("width", (nextX - x).ToString("0.####", CultureInfo.InvariantCulture));
                    // Math.Max keeps the height from going negative, which SVG does not allow for
                    // a rect.
                    rect.SetAttribute("height", Math.Max(bottom - top, 0).ToString("0.####", CultureInfo.InvariantCulture));
                    g.AppendChild(rect);
                }
                svg.AppendChild(g);
            }

            private static void DrawAvgLine(XmlDocument svgDoc, XmlNode svg, LineGraphData_New lineData, JobProperties job, GraphProperties graph, StreamInfo streamInfo)
            {
                DrawAvgLine(svgDoc, svg, lineData, graph);
            }

            /// <summary>
            /// The segments' average line in the given colour.
            /// </summary>
            private static void DrawAvgLine(XmlDocument svgDoc, XmlNode svg, LineGraphData_New lineData, JobProperties job, GraphProperties graph, StreamInfo streamInfo, string color)
            {
                // The stroke is then set on whatever is svg's last child after this call, so the
                // plain overload must append the average line last for the colour to land on it.
                DrawAvgLine(svgDoc, svg, lineData, graph);
                ((XmlElement)svg.LastChild).SetAttribute("stroke", color);
            }
        }
    }
}

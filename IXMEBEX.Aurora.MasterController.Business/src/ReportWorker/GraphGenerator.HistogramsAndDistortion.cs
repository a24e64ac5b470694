/*
 * Builds the report's chart images as SVG files: histograms of HDR luminance, HDR area, HDR limit
 * and quality scores, a quality-versus-timecode graph, a stacked distortion map, luma and RGB
 * histograms and a TekMOS reason-code graph. Every public Create method follows the same path: it
 * turns its input into a data object, sizes a GraphProperties, gets a document from
 * NewSvgDocument, looks up the /svg root, appends drawing groups to it and saves the result to the
 * given filename. SVG paints later children over earlier ones, so the order of the Draw calls
 * decides what covers what; in the histograms the bins come before the gridlines, axes and lines.
 * Where a graph has a threshold, its line and legend row are added only when the threshold is not
 * NaN. The private helpers here map frame indices and values to pixel positions inside graph.width
 * and graph.height.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection.Emit;
using System.Xml;
using System.Xml.Linq;
using IXMEBEX.Aurora.Shared;
namespace IXMEBEX.Aurora.MasterController.Business.ReportWorker
{
    /// <summary>
    /// This class is responsible for generating SVG-based quality graphs.
    /// </summary>
    public partial class GraphGenerator
    {
        /// <summary>
        /// This embedded class wraps the SVG construction methods used for graph generation.
        /// It creates the graphs and adds visual elements to them, like axis labels, timecode
        /// labels, histogram bins, distortion areas and gaps.
        /// </summary>
        private static partial class SvgDocument
        {
            /// <summary>
            /// This function creates an HDR Luminance bar graph showing the distribution of frames by
            /// Luminance value. The "bars" on the graph are quite thin building to a continuous line
            /// graph. It also draws a vertical line with text showing the HDR Luminance threshold
            /// used by the template that created the data.
            /// </summary>
            /// <param name="hdrHistogramData">An array of pre-calculated HDR Histogram values.</param>
            /// <param name="job">Properties of the job</param>
            /// <param name="svgFilename">The filename to write to</param>
            /// <param name="streamInfo">Properties of the stream</param>
            /// <param name="frameNodes">Frame data returned by Result Analytics</param>
            public static void CreateHDRHistogram(double[] hdrHistogramData, GraphGenerator.JobProperties job, string svgFilename
                                            , GraphGenerator.StreamInfo streamInfo, ref System.Xml.XmlNodeList frameNodes)
            {
                // The legend is split into three pieces so that DrawXAxisLegendWithSuperscript can
                // raise the "2" of cd/m2 as a superscript between the text before and after it.
                string xlegend = "Luminance (cd/m";
                string xlegendSuper = "2";
                string xlegend2 = ")";
                string HdrHistogramGraphTitle = "Distribution (MaxFALL)";
                string histColor = "rgb(205,205,255)";
                string hdrThresholdColor = "red";
                string cdColor = "rgb(25,25,255)";
                // This value becomes the threshold. When it is NaN, both the threshold line and
                // the "Template Threshold" legend row are left out further down.
                double hdrThreshold = streamInfo.maximumFrameAverageLightLevelFromXml;
                // The Y axis runs from 0 to 100 because it shows a percentage of frames; the same
                // constant is handed to DrawHistogramThreshold so the threshold line is scaled to
                // that range.
                const int maxYScaleValue = 100;
                const int superscriptThresHold = 10;
                // The histogram object is built from the precomputed values, the stream's frame
                // count and the threshold. Its thresholdValue, not the raw hdrThreshold, is what
                // positions the threshold line later on.
                HistogramData_New hdrhistogramData = new HistogramData_New(hdrHistogramData, streamInfo.frameCount, hdrThreshold);
                GraphProperties hdrHistogramGraph = new GraphProperties(HdrHistogramGraphTitle, 180, 200);
                hdrHistogramGraph.rightMargin = 20;
                hdrHistogramGraph.vertGridlines = 0;
                // With yLabels 10 and yLabelMax 100, DrawYAxisLabels steps by 100 / 10 = 10 and
                // prints 0, 10, 20 and so on up to 100.
                hdrHistogramGraph.yLabels = 10;
                hdrHistogramGraph.yLabelMax = maxYScaleValue;
                // The enlarged bottom margin goes with the legend group, which is placed below the
                // plot starting at height + 50 and can grow to three rows 20 pixels apart.
                hdrHistogramGraph.bottomMargin = 130;
                XmlDocument SvgDoc = NewSvgDocument(hdrHistogramGraph);
                // Every later drawing call appends its group to this root node, so it must be
                // found before any drawing starts.
                XmlNode svg = SvgDoc.SelectSingleNode("/svg");
                // The bins are appended first so that the gridlines, threshold, axes and
                // cumulative line added after them are painted on top of the bars.
                DrawHistogramBinsDirectly(SvgDoc, svg, hdrhistogramData, hdrHistogramGraph);
                DrawGridlines(SvgDoc, svg, hdrHistogramGraph);

                // A NaN threshold means the stream gave no usable level, so no threshold line is
                // drawn.
                if (!double.IsNaN(hdrThreshold))
                {
                    DrawHistogramThreshold(SvgDoc, svg, hdrhistogramData, hdrHistogramGraph, hdrhistogramData.thresholdValue, maxYScaleValue);
                }
                DrawAxisTicks(SvgDoc, svg, hdrHistogramGraph);
                
                DrawGraphAxes(SvgDoc, svg, hdrHistogramGraph);
                // The luminance graph draws its cumulative curve from the cumulative percentages
                // held in HistogramData_New. The quality histogram uses DrawCumulativeLine
                // instead.
                DrawCumulativeLineUsingCumulativePercent(SvgDoc, svg, hdrhistogramData, hdrHistogramGraph);
                DrawHistXAxisLabelsWithSuperscript(SvgDoc, svg, hdrHistogramGraph, superscriptThresHold);
                DrawXAxisLegendWithSuperscript(SvgDoc, svg, xlegend, xlegendSuper, xlegend2, hdrHistogramGraph);
                DrawYAxisLabels(SvgDoc, svg, hdrHistogramGraph);
                DrawYAxisLegend(SvgDoc, svg, "Percentage of Frames", hdrHistogramGraph);

                // All legend rows are gathered in one group, which is appended after every plot
                // element so it is painted last.
                XmlElement legendGroup = SvgDoc.CreateElement("g");
                int startX = 20;
                // Legend rows start 50 pixels below the plot height, and each extra row moves down
                // another 20 pixels.
                int startY = hdrHistogramGraph.height + 50;
                DrawColorCodingInfo(SvgDoc, legendGroup, hdrHistogramGraph, "Histogram", histColor, startX, startY);
                startY += 20;
                DrawColorCodingInfo(SvgDoc, legendGroup, hdrHistogramGraph, "Cumulative Distribution", cdColor, startX, startY);
                // The third legend row is written only when the threshold line was drawn, so the
                // legend never names a line that is missing.
                if (!double.IsNaN(hdrThreshold))
                {
                    startY += 20;
                    DrawColorCodingInfo(SvgDoc, legendGroup, hdrHistogramGraph, "Template Threshold", hdrThresholdColor, startX, startY);
                }
                svg.AppendChild(legendGroup);
                // XmlDocument.Save writes the whole document to the path, creating the file or
                // replacing an existing one.
                SvgDoc.Save(svgFilename);
            }
            /// <summary>
            /// This function creates an HDR Area bar graph showing the distribution of frames by
            /// AreaValue. The "bars" on the graph are quite thin.
            /// </summary>
            /// <param name="hdrAreadataList">HDR area data list.</param>
            /// <param name="job">Properties of the job</param>
            /// <param name="svgFilename">The filename to write to</param>
            /// <param name="streamInfo">Properties of the stream</param>
            /// <param name="frameNodes">Frame data returned by Result Analytics</param>
            public static void CreateHDRAreaHistogram(List<HDRAreaData> hdrAreadataList,GraphGenerator.JobProperties job, string svgFilename, GraphGenerator.StreamInfo streamInfo, ref System.Xml.XmlNodeList frameNodes)
            {
                // The legend text is used exactly as written.
                string xlegend = @"Area (Precentage)";
                string HdrHistogramGraphTitle = "Distribution (HDR Area)";
                string histColor = "rgb(205,205,255)";
                string hdrThresholdColor = "red";
                string cdColor = "rgb(25,25,255)";
                // NaN stands for "no threshold". It is only replaced when the job gives a
                // percentage other than -1, so -1 leaves the threshold line and its legend row
                // out.
                double hdrAreaThreshold = Double.NaN;
                const int maxYScaleValue = 100;
                if (job.hdrAreaThresholdPercentage != -1)
                {
                    hdrAreaThreshold = job.hdrAreaThresholdPercentage;
                }


                // This constructor takes the per-frame area list and the threshold rather than
                // precomputed values and a frame count.
                GraphGenerator.HistogramData_New areaHistogramdata = new GraphGenerator.HistogramData_New(hdrAreadataList, hdrAreaThreshold);
                GraphGenerator.GraphProperties areaHistogramGraph = new GraphGenerator.GraphProperties(HdrHistogramGraphTitle, 180, 200);
                areaHistogramGraph.rightMargin = 20;
                areaHistogramGraph.vertGridlines = 0;
                areaHistogramGraph.yLabels = 10;
                areaHistogramGraph.yLabelMax = maxYScaleValue;
                areaHistogramGraph.bottomMargin = 130;
                // These lines build the six X-axis labels "0", "20", "40", "60", "80" and "100" in
                // invariant culture. They start at 0 and step by 20, and they are passed to
                // DrawHistXAxisLabels below.
                int startAreaValue = 0;
                int incrementAreaValue = 20;
                string[] strAreaValuesArr = new string[6];
                for (int i = 0; i < 6; i++)
                {
                    strAreaValuesArr[i] = startAreaValue.ToString(CultureInfo.InvariantCulture);
                    startAreaValue += incrementAreaValue;
                }
                XmlDocument SvgDoc = NewSvgDocument(areaHistogramGraph);
                XmlNode svg = SvgDoc.SelectSingleNode("/svg");
                // This graph uses DrawHistogramBins instead of the DrawHistogramBinsDirectly call
                // used by the two luminance graphs.
                DrawHistogramBins(SvgDoc, svg, areaHistogramdata, areaHistogramGraph);
                DrawGridlines(SvgDoc, svg, areaHistogramGraph);
                // Here the axes come before the threshold, so the red threshold line is painted
                // over the axes. The luminance graphs do it the other way round.
                DrawGraphAxes(SvgDoc, svg, areaHistogramGraph);
                if (!double.IsNaN(hdrAreaThreshold))
                {
                    // The raw job percentage is passed straight through, not the histogram
                    // object's thresholdValue as in the luminance graphs.
                    DrawHistogramThreshold(SvgDoc, svg, areaHistogramdata, areaHistogramGraph, hdrAreaThreshold, maxYScaleValue);
                }
                DrawAxisTicks(SvgDoc, svg, areaHistogramGraph);
                DrawCumulativeLine(SvgDoc, svg, areaHistogramdata, areaHistogramGraph);
                // Passing the prepared label array makes the X axis show area percentages from 0
                // to 100 instead of the helper's default labels.
                DrawHistXAxisLabels(SvgDoc, svg, areaHistogramGraph, false, strAreaValuesArr);
                DrawXAxisLegend(SvgDoc, svg, xlegend, areaHistogramGraph);
                DrawYAxisLabels(SvgDoc, svg, areaHistogramGraph);
                DrawYAxisLegend(SvgDoc, svg, "Percentage of Frames", areaHistogramGraph);

                XmlElement legendGroup = SvgDoc.CreateElement("g");
                int startX = 20;
                int startY = areaHistogramGraph.height + 50;
                DrawColorCodingInfo(SvgDoc, legendGroup, areaHistogramGraph, "Histogram", histColor, startX, startY);
                startY += 20;
                DrawColorCodingInfo(SvgDoc, legendGroup, areaHistogramGraph, "Cumulative Distribution", cdColor, startX, startY);
                if (!double.IsNaN(hdrAreaThreshold))
                {
                    startY += 20;
                    DrawColorCodingInfo(SvgDoc, legendGroup, areaHistogramGraph, "Template Threshold", hdrThresholdColor, startX, startY);
                }
                svg.AppendChild(legendGroup);
                SvgDoc.Save(svgFilename);
            }
            /// <summary>
            /// This function creates an HDR Luminance bar graph showing the distribution of frames by
            /// Luminance value. The "bars" on the graph are quite thin building to a continuous line
            /// graph. It also draws a vertical line with text showing the HDR Luminance threshold
            /// used by the template that created the data.
            /// </summary>
            /// <param name="hdrLimitHistogramData">An array of pre-calculated HDR Histogram values.</param>
            /// <param name="job">Properties of the job</param>
            /// <param name="svgFilename">The filename to write to</param>
            /// <param name="streamInfo">Properties of the stream</param>
            /// <param name="frameNodes">Frame data returned by Result Analytics</param>
            /// <param name="plotValuesSelected">The plot values selected</param>
            public static void CreateHDRLimitHistogram(double[] hdrLimitHistogramData, GraphGenerator.JobProperties job, string svgFilename
                                            , GraphGenerator.StreamInfo streamInfo, ref System.Xml.XmlNodeList frameNodes, int plotValuesSelected)
            {
                string xlegend = "Luminance (cd/m";
                string xlegendSuper = "2";
                string xlegend2 = ")";
                string HdrLimitHistogramGraphTitle = "Distribution (HDR Limit)";
                string histColor = "rgb(205,205,255)";
                string hdrThresholdColor = "red";
                string cdColor = "rgb(25,25,255)";
                double hdrLimitThreshold = Double.NaN;
                const int maxYScaleValue = 100;
                const int superscriptThresHold = 10;
                // plotValuesSelected picks the threshold: 0 takes the brightest level, 1 the
                // brightest-top level and 2 the darkest level. Any other value leaves the
                // threshold NaN, so no threshold line or legend row appears.
                if (plotValuesSelected == 0)
                {
                    hdrLimitThreshold = streamInfo.hdrLimitLuminanceBrightest;
                }
                else if (plotValuesSelected == 1)
                {
                    hdrLimitThreshold = streamInfo.hdrLimitLuminanceBrightestTop;
                }
                else if(plotValuesSelected == 2)
                {
                    hdrLimitThreshold = streamInfo.hdrLimitLuminanceDarkest;
                }

                // The setup from here on matches CreateHDRHistogram: precomputed values plus frame
                // count and threshold, a 0-100 percentage scale and the same margins.
                GraphGenerator.HistogramData_New hdrLimithistogramData = new GraphGenerator.HistogramData_New(hdrLimitHistogramData, streamInfo.frameCount, hdrLimitThreshold);
                GraphGenerator.GraphProperties hdrLimitHistogramGraph = new GraphGenerator.GraphProperties(HdrLimitHistogramGraphTitle, 180, 200);
                hdrLimitHistogramGraph.rightMargin = 20;
                hdrLimitHistogramGraph.vertGridlines = 0;
                hdrLimitHistogramGraph.yLabels = 10;
                hdrLimitHistogramGraph.yLabelMax = maxYScaleValue;
                hdrLimitHistogramGraph.bottomMargin = 130;
                XmlDocument SvgDoc = NewSvgDocument(hdrLimitHistogramGraph);
                XmlNode svg = SvgDoc.SelectSingleNode("/svg");
                DrawHistogramBinsDirectly(SvgDoc, svg, hdrLimithistogramData, hdrLimitHistogramGraph);
                DrawGridlines(SvgDoc, svg, hdrLimitHistogramGraph);

                if (!double.IsNaN(hdrLimitThreshold))
                {
                    // The line is placed at the histogram object's thresholdValue, which was
                    // derived from the selected stream level.
                    DrawHistogramThreshold(SvgDoc, svg, hdrLimithistogramData, hdrLimitHistogramGraph, hdrLimithistogramData.thresholdValue, maxYScaleValue);
                }
                DrawAxisTicks(SvgDoc, svg, hdrLimitHistogramGraph);

                DrawGraphAxes(SvgDoc, svg, hdrLimitHistogramGraph);
                DrawCumulativeLineUsingCumulativePercent(SvgDoc, svg, hdrLimithistogramData, hdrLimitHistogramGraph);
                // superscriptThresHold is passed unchanged to the label helper, which uses it to
                // decide which X labels get superscript formatting.
                DrawHistXAxisLabelsWithSuperscript(SvgDoc, svg, hdrLimitHistogramGraph, superscriptThresHold);
                DrawXAxisLegendWithSuperscript(SvgDoc, svg, xlegend, xlegendSuper, xlegend2, hdrLimitHistogramGraph);
                DrawYAxisLabels(SvgDoc, svg, hdrLimitHistogramGraph);
                DrawYAxisLegend(SvgDoc, svg, "Percentage of Frames", hdrLimitHistogramGraph);


                XmlElement legendGroup = SvgDoc.CreateElement("g");
                int startX = 20;
                int startY = hdrLimitHistogramGraph.height + 50;
                DrawColorCodingInfo(SvgDoc, legendGroup, hdrLimitHistogramGraph, "Histogram", histColor, startX, startY);
                startY += 20;
                DrawColorCodingInfo(SvgDoc, legendGroup, hdrLimitHistogramGraph, "Cumulative Distribution", cdColor, startX, startY);
                if (!double.IsNaN(hdrLimitThreshold))
                {
                    startY += 20;
                    // This third legend row is tied to the same NaN check as the threshold line
                    // above.
                    DrawColorCodingInfo(SvgDoc, legendGroup, hdrLimitHistogramGraph, "Template Threshold", hdrThresholdColor, startX, startY);
                }
                svg.AppendChild(legendGroup);
                SvgDoc.Save(svgFilename);
            }
            /// <summary>
            /// This function creates the XML and SVG graphs that show the Quality Score vs the Timecode.
            /// It includes some scale lines and the threshold if available.
            /// </summary>
            /// <param name="measType">PVQ, TekMOS, etc.</param>
            /// <param name="data">An array of quality scores ordered from beginning to end of the clip.</param>
            /// <param name="job">Properties of the job</param>
            /// <param name="stream">Properties of the stream</param>
            /// <param name="svgFilename">The filename to write to</param>
            /// <param name="frameNodes">Frame data returned by Result Analytics</param>
            public static void CreateTimeGraph(GraphGenerator.MeasurementType measType, double[] data, GraphGenerator.JobProperties job
                                            , GraphGenerator.StreamInfo stream, string svgFilename, ref System.Xml.XmlNodeList frameNodes)
            {
                string title;
                string yAxisLabel;
                double threshold;
                // lineColor and circleColor are passed together to the two-colour legend overload,
                // so the score entry shows both colours.
                string lineColor = "rgb(205,205,255)";
                string circleColor = "rgb(25, 25, 255)";
                string thresholdColor = "red";
                string circleLgndTxt = string.Empty;
                string thresholdLgndTxt = "Template Threshold";
                // PVQ and TekMOS take their thresholds from the job and have no title. Any other
                // measurement type gets the "Quality" title and a NaN threshold, so no threshold
                // line or threshold legend entry is drawn.
                switch (measType)
                {
                    case MeasurementType.PVQ:
                        title = string.Empty;
                        yAxisLabel = "PVQ Score";
                        threshold = job.pvqThreshold;
                        circleLgndTxt = "PVQ Score";
                        break;

                    case MeasurementType.TekMOS:
                        title = string.Empty;
                        yAxisLabel = "TekMOS Score";
                        threshold = job.tekmosThreshold;
                        circleLgndTxt = "TekMOS Score";
                        break;

                    default:
                        title = "Quality";
                        yAxisLabel = "Score";
                        threshold = Double.NaN;
                        circleLgndTxt = "Score";
                        break;
                }


                // LineGraphData groups the scores into segments. Its segmentSize decides below
                // whether the min/max bars are drawn.
                GraphGenerator.LineGraphData lineData = new GraphGenerator.LineGraphData(data);
                GraphGenerator.GraphProperties graph = new GraphGenerator.GraphProperties(title, 530, 200);
                graph.bottomMargin = 90;
                XmlDocument SvgDoc = NewSvgDocument(graph);
                XmlNode svg = SvgDoc.SelectSingleNode("/svg");
                    
                // The min/max bars are drawn only when segmentSize is above 1. With one value per
                // segment they are skipped.
                if (lineData.segmentSize > 1)
                {
                    DrawMinMaxBars(SvgDoc, svg, lineData, graph);
                }
                DrawGridlines(SvgDoc, svg, graph);
                DrawGraphAxes(SvgDoc, svg, graph);
                // The threshold line is drawn after the gridlines and axes so it stays visible
                // above them.
                if (!double.IsNaN(threshold))
                {
                    DrawThresholdLine(SvgDoc, svg, graph, threshold);
                }
                DrawAxisTicks(SvgDoc, svg, graph);
                // The average line is added after the ticks, which places it above all earlier
                // elements.
                DrawAvgLine(SvgDoc, svg, lineData, graph);
                // The timecode labels are taken from the frame nodes passed in by the caller
                // rather than from a frame rate.
                DrawTimecodeLabelsUsingOrgDelayFrameNo(SvgDoc, svg, stream, graph, ref frameNodes);
                DrawXAxisLegend(SvgDoc, svg, "Timecode", graph, 40);
                // This call uses the overload that takes the height and two numbers, not the
                // GraphProperties overload defined in this class.
                DrawYAxisLabels(SvgDoc, svg, graph.height, 5, 1);
                DrawYAxisLegend(SvgDoc, svg, yAxisLabel, graph);


                XmlElement legendGroup = SvgDoc.CreateElement("g");
                int startX = 20;
                int startY = graph.height + 50;
                // The score entry always sits at the left of the first legend row.
                DrawColorCodingInfo(SvgDoc, legendGroup, graph, circleLgndTxt, circleColor, lineColor, startX, startY);
                if (!double.IsNaN(threshold))
                {
                    // The threshold entry shares the first row, starting just past mid-width. With
                    // a width of 530, for example, startX is 530 / 2 + 20 = 285.
                    startX = (graph.width / 2) + 20;
                    startY = graph.height + 50;
                    DrawColorCodingInfo(SvgDoc, legendGroup, graph, thresholdLgndTxt, thresholdColor, startX, startY);
                }
                svg.AppendChild(legendGroup);
                SvgDoc.Save(svgFilename);
            }
          
             /// <summary>
            /// This function creates the XML and SVG graphs that show the Quality Distribution.  It
            /// creates a histogram and cumulative distribution line graph. For the histogram it also
            /// draws a vertical line and text at the Quality Threshold.
            /// </summary>
            /// <param name="measType">PVQ, TekMOS, etc.</param>
            /// <param name="data">An array of quality scores ordered from beginning to end of the clip.</param>
            /// <param name="job">Properties of the job</param>
            /// <param name="svgFilename">The filename to write to</param>
            public static void CreateHistogram(GraphGenerator.MeasurementType measType, double[] data, GraphGenerator.JobProperties job, string svgFilename,
                double framesLessThanDesiredScore)
            {
                string title;
                string xlegend;
                double threshold;
                string histColor = "rgb(205,205,255)";
                string thresholdColor = "red";
                string cdColor = "rgb(25,25,255)";
                switch (measType)
                {
                    case MeasurementType.PVQ:
                        title = "Distribution Histogram";
                        xlegend = "PVQ Score";
                        threshold = job.pvqThreshold;
                        break;

                    case MeasurementType.TekMOS:
                        title = "Distribution Histogram";
                        xlegend = "TekMOS Score";
                        threshold = job.tekmosThreshold;
                        break;

                    default:
                        title = "Quality";
                        xlegend = "Score";
                        threshold = Double.NaN;
                        break;
                }


                // HistogramData bins the raw scores itself, using the threshold and the given
                // count of frames below the desired score.
                GraphGenerator.HistogramData histogramData = new GraphGenerator.HistogramData(data, threshold, framesLessThanDesiredScore);
                // yLabels and yLabelMax are not set here because this graph's Y labels come from
                // the height-based overload at the end.
                GraphGenerator.GraphProperties graph = new GraphGenerator.GraphProperties(title, 180, 200);
                graph.rightMargin = 20;
                graph.vertGridlines = 0;
                graph.bottomMargin = 130;
                XmlDocument SvgDoc = NewSvgDocument(graph);
                XmlNode svg = SvgDoc.SelectSingleNode("/svg");
                DrawHistogramBins(SvgDoc, svg, histogramData, graph);
                DrawGridlines(SvgDoc, svg, graph);
                if (!double.IsNaN(threshold))
                {
                    // This overload takes no Y-scale maximum, unlike the HDR graphs, which pass
                    // 100.
                    DrawHistogramThreshold(SvgDoc, svg, histogramData, graph, threshold);
                }
                DrawAxisTicks(SvgDoc, svg, graph);
                DrawCumulativeLine(SvgDoc, svg, histogramData, graph);
                // In this graph the axes are drawn after the cumulative line, so the axes cover
                // the line where the two meet.
                DrawGraphAxes(SvgDoc, svg, graph);
                DrawHistXAxisLabels(SvgDoc, svg, graph);
                DrawXAxisLegend(SvgDoc, svg, xlegend, graph);
                // This is the height-based overload with 10 and 10, matching the 0-100 percentage
                // legend.
                DrawYAxisLabels(SvgDoc, svg, graph.height, 10, 10);
                DrawYAxisLegend(SvgDoc, svg, "Percentage of Frames", graph);

                XmlElement legendGroup = SvgDoc.CreateElement("g");
                int startX = 20;
                int startY = graph.height + 50;
                DrawColorCodingInfo(SvgDoc, legendGroup, graph, "Histogram", histColor, startX, startY);
                startY += 20;
                DrawColorCodingInfo(SvgDoc, legendGroup, graph, "Cumulative Distribution", cdColor, startX, startY);
                if (!double.IsNaN(threshold))
                {
                    startY += 20;
                    DrawColorCodingInfo(SvgDoc, legendGroup, graph, "Template Threshold", thresholdColor, startX, startY);
                }
                svg.AppendChild(legendGroup);
                SvgDoc.Save(svgFilename);
            }
            /// <summary>
            /// Prints the Y values from 0 to yLabelMax in steps of yLabelMax / yLabels, using
            /// integer division. yLabels must be positive and no larger than yLabelMax so the step
            /// is at least 1. For example, 100 / 10 = 10 gives eleven labels from 0 to 100.
            /// </summary>
            private static void DrawYAxisLabels(XmlDocument svgDoc, XmlNode svg, GraphGenerator.GraphProperties graph)
            {
                int yInt = graph.yLabelMax / graph.yLabels;
                XmlElement group = svgDoc.CreateElement("g");
                for (int y = 0; y <= graph.yLabelMax; y += yInt)
                {
                    XmlElement text = svgDoc.CreateElement("text");
                    text.SetAttribute("x", "-10");
                    // Each label sits at height - y * height / yLabelMax, because SVG y grows
                    // downward. The multiplication comes before the division so integer arithmetic
                    // keeps its precision; with height 200 and yLabelMax 100, y = 10 lands at 180.
                    int pos = graph.height - y * graph.height / graph.yLabelMax;
                    text.SetAttribute("y", pos.ToString(CultureInfo.InvariantCulture));
                    text.SetAttribute("alignment-baseline", "middle");
                    // The labels are right-aligned at x = -10, so their text ends just left of the
                    // Y axis.
                    text.SetAttribute("text-anchor", "end");
                    text.InnerText = y.ToString(CultureInfo.InvariantCulture);
                    group.AppendChild(text);
                }
                svg.AppendChild(group);
            }

            /// <summary>
            /// Uses the same positions as DrawYAxisLabels, shifted down 5 pixels. Each label except
            /// 0 shows XPower raised to (y - step), truncated to a long. With yLabelMax 5, yLabels
            /// 5 and XPower 10, the step is 1 and the labels read 0, 1, 10, 100, 1000 and 10000.
            /// </summary>
            private static void DrawYAxisLabelsUsingXPowerY(XmlDocument svgDoc, XmlNode svg, GraphGenerator.GraphProperties graph, double XPower)
            {
                int yInt = graph.yLabelMax / graph.yLabels;
                XmlElement group = svgDoc.CreateElement("g");
                int moveDown = 5;
                int pos = 0;

                for (int y = 0; y <= graph.yLabelMax; y += yInt)
                {
                    XmlElement text = svgDoc.CreateElement("text");
                    text.SetAttribute("x", "-10");
                    pos = graph.height - y * graph.height / graph.yLabelMax;
                    pos = pos + moveDown;
                    text.SetAttribute("y", pos.ToString(CultureInfo.InvariantCulture));
                    text.SetAttribute("alignment-baseline", "middle");
                    text.SetAttribute("text-anchor", "end");

                    // Zero is printed as is, because the power formula would give XPower to a
                    // negative power at y = 0.
                    if (y == 0)
                         text.InnerText = y.ToString(CultureInfo.InvariantCulture);
                    else
                    {
                        double power = y - yInt;
                        // Math.Pow returns a double, and the cast to long drops any fraction
                        // before the label is formatted.
                        long val = (long)Math.Pow(XPower, power);
                        text.InnerText = val.ToString(CultureInfo.InvariantCulture);
                    }
                    group.AppendChild(text);
                }
              svg.AppendChild(group);
            }

            /// <summary>
            /// Uses the same positions as the power variant, but each label is built from tspans so
            /// the exponent is shown as real superscript rather than computed. With a step of 1, y
            /// = 3 shows a base of XPower with a small raised 2.
            /// </summary>
            private static void DrawYAxisLabelsUsingXPowerYWithSuperscript(XmlDocument svgDoc, XmlNode svg, GraphGenerator.GraphProperties graph, int XPower)
            {
                int yInt = graph.yLabelMax / graph.yLabels;
                XmlElement group = svgDoc.CreateElement("g");
                int moveDown = 5;
                int pos = 0;

                for (int y = 0; y <= graph.yLabelMax; y += yInt)
                {
                    XmlElement text = svgDoc.CreateElement("text");
                    text.SetAttribute("x", "-5");
                    pos = graph.height - y * graph.height / graph.yLabelMax;
                    pos = pos + moveDown;
                    text.SetAttribute("y", pos.ToString(CultureInfo.InvariantCulture));
                    text.SetAttribute("alignment-baseline", "middle");
                    text.SetAttribute("text-anchor", "end");

                    // Labels 0 and 1 are printed plainly. Every other tick shows the base followed
                    // by the exponent y - step.
                    if (y == 0 || y == 1)
                    {
                        XmlElement tspan1 = svgDoc.CreateElement("tspan");
                        tspan1.InnerText = y.ToString(CultureInfo.InvariantCulture);
                        text.AppendChild(tspan1);
                    }
                    else
                    {
                        int power = y - yInt;

                        XmlElement tspan1 = svgDoc.CreateElement("tspan");
                        tspan1.InnerText = XPower.ToString(CultureInfo.InvariantCulture);
                        text.AppendChild(tspan1);

                        XmlElement tspan2 = svgDoc.CreateElement("tspan");
                        // The exponent tspan is moved up 4 and left 2 pixels and set at 10px so it
                        // reads as a superscript of the base digits.
                        tspan2.SetAttribute("dy", "-4");
                        tspan2.SetAttribute("dx", "-2");
                        tspan2.SetAttribute("style", "font-size:10px;");
                        tspan2.InnerText = Convert.ToString(power);
                        text.AppendChild(tspan2);
                    }
                    group.AppendChild(text);
                }
                svg.AppendChild(group);
            }

            /// <summary>
            /// Places timecode labels 15 pixels below the plot at every width / xTicks pixels,
            /// using integer division. If width is 530 and xTicks is 10, labels land at x = 0, 53,
            /// ... up to 530.
            /// </summary>
            private static void DrawTimecodeLabels(XmlDocument svgDoc, XmlNode svg, GraphGenerator.JobProperties job, GraphGenerator.GraphProperties graph, GraphGenerator.StreamInfo streamInfo)
            {
                XmlElement group = svgDoc.CreateElement("g");
                group.SetAttribute("font-size", "12px");
                int y = graph.height + 15;
                for (int x = 0; x <= graph.width; x += graph.width / graph.xTicks)
                {
                    XmlElement text = svgDoc.CreateElement("text");
                    text.SetAttribute("x", x.ToString(CultureInfo.InvariantCulture));
                    text.SetAttribute("y", y.ToString(CultureInfo.InvariantCulture));
                    text.SetAttribute("text-anchor", "middle");
                    // Calculate the frame that corresponds to an X pixel
                    int frame = x * streamInfo.frameCount / graph.width;
                    text.InnerText = TimecodeString(frame, streamInfo.frameRate, streamInfo.dropFrame);
                    group.AppendChild(text);
                }
                svg.AppendChild(group);
            }
            /// <summary>
            /// Walks the MOS records in order with a two-state flag. The first invalid record after
            /// a valid one opens a gap at its frameIndex, and the next valid record closes it at
            /// its own frameIndex. For example, validity T, F, F, T at frames 0, 10, 20, 30 yields
            /// one gap from 10 to 30. The records are expected to be ordered by frameIndex.
            /// </summary>
            private static void DrawInvalidGaps(XmlDocument svgDoc, XmlNode svg, List<MosData> data, GraphGenerator.JobProperties job, GraphGenerator.GraphProperties graph, GraphGenerator.StreamInfo streamInfo)
            {
                int gapStart = 0;
                bool valid = true;
                foreach (MosData d in data)
                {
                    if (valid)
                    {
                        if (!d.valid)
                        {
                            valid = false;
                            gapStart = (int)d.frameIndex;
                        }
                    }
                    else
                    {
                        if (d.valid)
                        {
                            valid = true;
                            DrawSingleGap(svgDoc, svg, gapStart, (int)(d.frameIndex), job, graph, streamInfo);
                        }
                    }
                }
                // A gap still open after the last record is carried on to the stream's frame
                // count, so a trailing invalid run reaches the right edge.
                if (!valid)
                {
                    DrawSingleGap(svgDoc, svg, gapStart, streamInfo.frameCount, job, graph, streamInfo);
                }
            }
            /// <summary>
            /// Converts a frame range into a full-height light-gray rectangle. Both x and width are
            /// scaled by graph.width / frameCount and written with at most four decimals in
            /// invariant culture.
            /// </summary>
            private static void DrawSingleGap(XmlDocument svgDoc, XmlNode svg, int start, int end, GraphGenerator.JobProperties job, GraphGenerator.GraphProperties graph, GraphGenerator.StreamInfo streamInfo)
            {
                double width = (double)(end - start) * (double)graph.width / (double)(streamInfo.frameCount);
                // With a width of 530, the cutoff is 530 / 120 ≈ 4.42 pixels. A gap from frame 10
                // to frame 30 of 1000 frames is 10.6 pixels wide, so it is drawn at x = 5.3.
                double visibilityMinimum = (double)(graph.width) / 120.0; // Gaps less than this won't be drawn to avoid solid gray bar appearance
                if (width < visibilityMinimum)
                    return;
                double x = (double)start * (double)graph.width / (double)(streamInfo.frameCount);
                XmlElement rect = svgDoc.CreateElement("rect");
                rect.SetAttribute("x", x.ToString("0.####", CultureInfo.InvariantCulture));
                rect.SetAttribute("y", "0");
                rect.SetAttribute("width", width.ToString("0.####",CultureInfo.InvariantCulture));
                rect.SetAttribute("height", graph.height.ToString(CultureInfo.InvariantCulture));
                rect.SetAttribute("style", "stroke-width:0; fill:rgb(224,224,224)");
                svg.AppendChild(rect);
            }
            /// <summary>
            /// Stacks three filled bands and an outline. The noise band runs from the top edge down
            /// to the noise values, the tiling band from noise to tiling, and the blur band from
            /// tiling to blur. The average line then traces the blur values, which form the lowest
            /// boundary.
            /// </summary>
            private static void DrawDistortionAreas(XmlDocument svgDoc, XmlNode svg, GraphGenerator.DistortionMapData mapData, GraphGenerator.JobProperties job, GraphGenerator.GraphProperties graph)
            {
                // Draw each area in bottom to top order so lower ones aren't overlapped
                DrawSingleDistortionArea(svgDoc, svg, null, mapData.noise, mapData, job, graph, "rgb(0,170,170)");
                // Each band after the first uses the previous array as its upper edge, so the
                // bands share boundaries without overlapping.
                DrawSingleDistortionArea(svgDoc, svg, mapData.noise, mapData.tiling, mapData, job, graph, "rgb(53,42,134)");
                DrawSingleDistortionArea(svgDoc, svg, mapData.tiling, mapData.blur, mapData, job, graph, "rgb(255,213,64)");
                DrawDistortionAvgLine(svgDoc, svg, mapData.blur, mapData, job, graph);
            }
            /// <summary>
            /// Builds one closed step-shaped path. It goes forward along the bottom array, ending
            /// each segment at its last frame, then back along the top array, or along the top edge
            /// when top is null. A value v maps to y = v * height / 5, so 0 is at the top edge;
            /// with height 200, v = 2.5 gives y = 100.
            /// </summary>
            private static void DrawSingleDistortionArea(XmlDocument svgDoc, XmlNode svg, double[] top, double[] bottom, GraphGenerator.DistortionMapData mapData, GraphGenerator.JobProperties job, GraphGenerator.GraphProperties graph, string fillColor)
            {
                XmlElement group = svgDoc.CreateElement("g");
                group.SetAttribute("stroke-width", "0");
                group.SetAttribute("fill", fillColor);
                bool first = true;
                double y;
                double lastValid = double.NaN;
                int frameIndex = 0;
                string pathData = string.Empty;
                for (int s = 0; s < mapData.numSegments; s++)
                {
                    // frameIndex accumulates segmentSize * sampleSize frames per segment and is
                    // clamped to numFrames, so the last step ends exactly at the right edge. With
                    // 10 frames per segment, 100 frames and width 530, segment 0 ends at x = 53.
                    frameIndex += (mapData.segmentSize) * (job.sampleSize);
                    if (frameIndex > mapData.numFrames)
                        frameIndex = mapData.numFrames;
                    double x = (double)graph.width * (double)frameIndex / (double)mapData.numFrames;
                    y = (bottom[s]) * (double)graph.height / 5.0;
                    // A NaN bottom value repeats the last valid y, which keeps the band flat
                    // across missing segments instead of breaking the path.
                    if (double.IsNaN(y))
                        y = lastValid;
                    else
                        lastValid = y;
                    // The path begins with M 0 y at the first valid segment, so leading NaN
                    // segments draw nothing and the first valid level is stretched back to x = 0.
                    if (first)
                    {
                        if (!double.IsNaN(y))
                        {
                            pathData = " M 0 " + y.ToString("0.####",CultureInfo.InvariantCulture) + " H " + x.ToString("0.####", CultureInfo.InvariantCulture);
                            first = false;
                        }
                    }
                    else
                    {
                        // Each later segment adds a vertical move to its level and then a
                        // horizontal run to its end x, which produces steps rather than sloped
                        // lines.
                        pathData += " V " + y.ToString("0.####", CultureInfo.InvariantCulture) + " H " + x.ToString("0.####", CultureInfo.InvariantCulture);
                    }
                }
                if (top == null)
                    pathData += " V 0 H 0";
                else
                {
                    for (int s = mapData.numSegments - 1; s >= 0; s--)
                    {
                        // On the return pass a NaN top value becomes 0, which is the top edge,
                        // rather than the last valid value.
                        y = (top[s]) * (double)graph.height / 5.0;
                        if (double.IsNaN(y))
                            y = 0;
                        // The return pass uses each segment's starting frame, s * segmentSize *
                        // sampleSize, so each top step runs back from the segment's end to its
                        // start, finishing at x = 0.
                        frameIndex = (s) * (mapData.segmentSize) * (job.sampleSize);
                        if (frameIndex > mapData.numFrames)
                            frameIndex = mapData.numFrames;
                        double x = (double)graph.width * (double)frameIndex / (double)mapData.numFrames;
                        pathData += " V " + y.ToString("0.####", CultureInfo.InvariantCulture) + " H " + x.ToString("0.####", CultureInfo.InvariantCulture);
                    }
                }
                // z closes the outline back to the starting point so the fill covers the whole
                // band.
                pathData += " z";
                XmlElement path = svgDoc.CreateElement("path");
                path.SetAttribute("d", pathData);
                group.AppendChild(path);
                svg.AppendChild(group);
            }
            /// <summary>
            /// Repeats the forward pass of DrawSingleDistortionArea, with the same x steps, the
            /// same v * height / 5 scale and the same NaN handling, but emits only an unfilled 1px
            /// blue stroke that is never closed.
            /// </summary>
            private static void DrawDistortionAvgLine(XmlDocument svgDoc, XmlNode svg, double[] bottom, GraphGenerator.DistortionMapData mapData, GraphGenerator.JobProperties job, GraphGenerator.GraphProperties graph)
            {
                XmlElement group = svgDoc.CreateElement("g");
                group.SetAttribute("stroke", "rgb(25,25,255)");
                group.SetAttribute("stroke-width", "1px");
                group.SetAttribute("fill", "none");
                bool first = true;
                double y;
                double lastValid = double.NaN;
                int frameIndex = 0;
                string pathData = string.Empty;
                for (int s = 0; s < mapData.numSegments; s++)
                {
                    frameIndex += (mapData.segmentSize) * (job.sampleSize);
                    if (frameIndex > mapData.numFrames)
                        frameIndex = mapData.numFrames;
                    double x = (double)graph.width * (double)frameIndex / (double)mapData.numFrames;
                    y = (bottom[s]) * (double)graph.height / 5.0;
                    if (double.IsNaN(y))
                        y = lastValid;
                    else
                        lastValid = y;
                    if (first)
                    {
                        if (!double.IsNaN(y))
                        {
                            pathData = " M 0 " + y.ToString("0.####", CultureInfo.InvariantCulture) + " H " + x.ToString("0.####",CultureInfo.InvariantCulture);
                            first = false;
                        }
                    }
                    else
                    {
                        pathData += " V " + y.ToString("0.####", CultureInfo.InvariantCulture) + " H " + x.ToString("0.####", CultureInfo.InvariantCulture);
                    }
                }
                XmlElement path = svgDoc.CreateElement("path");
                path.SetAttribute("d", pathData);
                group.AppendChild(path);
                svg.AppendChild(group);
            }

            /// <summary>
            /// Builds the distortion map for a 530-wide plot. The stacked bands are drawn over the
            /// gridlines, the invalid-data gaps are painted over the bands, and then the ticks,
            /// axes, timecode labels and legends are added. No legend group is created.
            /// </summary>
            public static void CreateDistortionMap(ref List<MosData> data, GraphGenerator.JobProperties job, string svgFilename, 
                GraphGenerator.StreamInfo streamInfo, ref System.Xml.XmlNodeList frameNodes)
            {
                // DistortionMapData supplies the per-segment noise, tiling and blur arrays along
                // with the segment and frame counts used by the drawing helpers.
                GraphGenerator.DistortionMapData mapData = new GraphGenerator.DistortionMapData(data);
                GraphGenerator.GraphProperties graph = new GraphGenerator.GraphProperties(string.Empty, 530, 200);
                graph.topMargin = 10;
                graph.bottomMargin = 49;
                XmlDocument SvgDoc = NewSvgDocument(graph);
                XmlNode svg = SvgDoc.SelectSingleNode("/svg");
                DrawGridlines(SvgDoc, svg, graph);
                DrawDistortionAreas(SvgDoc, svg, mapData, job, graph);
                // The gaps come after the bands so the gray rectangles hide stretches where the
                // data was invalid.
                DrawInvalidGaps(SvgDoc, svg, data, job, graph, streamInfo);
                DrawAxisTicks(SvgDoc, svg, graph);
                DrawGraphAxes(SvgDoc, svg, graph);
                DrawTimecodeLabelsUsingOrgDelayFrameNo(SvgDoc, svg, streamInfo, graph, ref frameNodes);
                DrawXAxisLegend(SvgDoc, svg, "Timecode", graph, 40);
                DrawYAxisLabels(SvgDoc, svg, graph);
                DrawYAxisLegend(SvgDoc, svg, "TekMOS Score", graph);
                SvgDoc.Save(svgFilename);
            }

            /// <summary>
            /// Uses the GraphProperties constructor that takes a size and a colour. The black and
            /// white levels from the job are stored on the graph for the luma-specific tick and
            /// label helpers to use.
            /// </summary>
            public static void CreateLumaHistogram(GraphGenerator.JobProperties job, string svgFilename, GraphGenerator.StreamInfo streamInfo, double[] bins)
            {
                GraphGenerator.GraphProperties graph = new GraphGenerator.GraphProperties(205, 148, "rgb(128,128,128)");
                graph.title = "Luma Histogram";
                graph.tickColor = "red";
                graph.blackLevel = job.blackLevel;
                graph.whiteLevel = job.whiteLevel;
                // The second argument selects the other form of NewSvgDocument, which this method
                // shares with the RGB histogram.
                XmlDocument SvgDoc = NewSvgDocument(graph, true);
                XmlNode svg = SvgDoc.SelectSingleNode("/svg");
                DrawHistogramBins(SvgDoc, svg, bins, graph);
                DrawAxisTicksLumaHistogram(SvgDoc, svg, graph);
                DrawGraphAxes(SvgDoc, svg, graph, "-8");
                DrawXAxisLabelsLumaHistogram(SvgDoc, svg, graph);
                SvgDoc.Save(svgFilename);
            }


            /// <summary>
            /// The caller supplies an already configured GraphProperties. Only the bins and the
            /// axes are drawn, with no labels or legend.
            /// </summary>
            public static void CreateRGBHistogram(GraphGenerator.GraphProperties graph, GraphGenerator.JobProperties job,
                string svgFilename, GraphGenerator.StreamInfo streamInfo, double[] bins)
            {
                XmlDocument SvgDoc = NewSvgDocument(graph, true);
                XmlNode svg = SvgDoc.SelectSingleNode("/svg");
                DrawHistogramBins(SvgDoc, svg, bins, graph);
                DrawGraphAxes(SvgDoc, svg, graph, "-8");
                SvgDoc.Save(svgFilename);
            }

  

            /// <summary>
            /// Reads the reason-code data from the frame nodes and draws the reason-code lines over
            /// the gridlines, axes and ticks. It then adds timecode labels, a 0-5 style Y scale
            /// from the height-based overload, and the axis legends.
            /// </summary>
            public static void CreateTekMOSReasonCodeGraph(ref XmlNodeList frameNodes, GraphGenerator.JobProperties job,
                    GraphGenerator.StreamInfo stream, string svgFilename)
            {
                string yAxisLabel = "TekMOS Score";
                string title = string.Empty;
                double threshold = job.tekmosThreshold;
                GraphGenerator.ReasonCodeGraphData graphData = new GraphGenerator.ReasonCodeGraphData(ref frameNodes);
                GraphGenerator.GraphProperties graph = new GraphGenerator.GraphProperties(title, 530, 200);
                XmlDocument SvgDoc = NewSvgDocument(graph);
                XmlNode svg = SvgDoc.SelectSingleNode("/svg");
                DrawGridlines(SvgDoc, svg, graph);
                DrawGraphAxes(SvgDoc, svg, graph);
                DrawAxisTicks(SvgDoc, svg, graph);
                DrawReasonCodeLines(SvgDoc, svg, graphData, graph);
                DrawTimecodeLabels(SvgDoc, svg, stream, graph);
                DrawXAxisLegend(SvgDoc, svg, "Timecode", graph);
                DrawYAxisLabels(SvgDoc, svg, graph.height, 5, 1);
                DrawYAxisLegend(SvgDoc, svg, yAxisLabel, graph);
                SvgDoc.Save(svgFilename);
            }
        }
        /// <summary>
        /// PVQ and TekMOS have their own cases in the graph builders. Any other member falls to the
        /// default case, which uses generic titles and no threshold.
        /// </summary>
        private enum MeasurementType
        {
            PVQ = 0,
            TekMOS = 1,
            GaldeLio = 2,
        }
    }
}

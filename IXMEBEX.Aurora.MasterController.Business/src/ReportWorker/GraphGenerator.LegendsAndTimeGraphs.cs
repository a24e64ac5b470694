/*
 * Builds SVG report graphs as XmlDocument trees and saves each one to a file. The four public
 * Create methods set up a GraphProperties and a fresh document, then call drawing helpers in a
 * fixed order. Because SVG paints later children over earlier ones, that order decides the
 * layering: min/max bars, then gridlines, thresholds and data lines, then axes, labels and finally
 * the colour key. The private helpers in this file place legends, axis labels and key entries
 * relative to a plot area spanning 0..graph.width and 0..graph.height. Labels go at negative x to
 * the left of it and past graph.height below it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace IXMEBEX.Aurora.MasterController.Business.ReportWorker
{
    public partial class GraphGenerator
    {
		private static partial class SvgDocument
		{
			/// <summary>
			/// Uses a default offset of 35 below the plot bottom. Every Create method here passes
			/// 40 explicitly instead.
			/// </summary>
			private static void DrawXAxisLegend(XmlDocument svgDoc, XmlNode svg, string legendText, GraphProperties graph)
			{
				DrawXAxisLegend(svgDoc, svg, legendText, graph, 35);
			}
			/// <summary>
			/// Adds one centred text element under the plot. It goes to the svg node passed in, not
			/// to a group.
			/// </summary>
			private static void DrawXAxisLegend(XmlDocument svgDoc, XmlNode svg, string legendText, GraphProperties graph, int spaceAfterHeight)
			{
				XmlElement legendLabel = svgDoc.CreateElement("text");
				// Integer division centres the label, so a width of 530 gives x = 265.
				var spaceAfter = graph.width / 2;
				legendLabel.SetAttribute("x", (spaceAfter).ToString(CultureInfo.InvariantCulture));
				// The offset is measured from the plot bottom, so height 200 with offset 40 puts
				// the baseline at y = 240.
				var spaceAfterwh = graph.height + spaceAfterHeight;
				legendLabel.SetAttribute("y", (spaceAfterwh).ToString(CultureInfo.InvariantCulture));
				legendLabel.SetAttribute("text-anchor", "middle");
				legendLabel.InnerText = legendText;
				svg.AppendChild(legendLabel);
			}
			/// <summary>
			/// Same placement as DrawXAxisLegend with a fixed offset of 40, but the text is split
			/// into three tspans: main text, raised superscript, and a trailing string back on the
			/// baseline.
			/// </summary>
			private static void DrawXAxisLegendWithSuperscript(XmlDocument svgDoc, XmlNode svg, string legendText, string legendTextSuperscript, string legendPostString, GraphProperties graph)
			{
				XmlElement legendLabel = svgDoc.CreateElement("text");
				var posAfter = graph.width / 2;
				legendLabel.SetAttribute("x", (posAfter).ToString(CultureInfo.InvariantCulture));
				// Fixed at 40 below the plot, matching the offset the Create methods pass to the
				// plain legend.
				var posAfterwh = graph.height + 40;
				legendLabel.SetAttribute("y", (posAfterwh).ToString(CultureInfo.InvariantCulture));
				legendLabel.SetAttribute("text-anchor", "middle");

				// A tspan with no offsets keeps the main text on the normal baseline.
				XmlElement legendTSpan = svgDoc.CreateElement("tspan");
				legendTSpan.InnerText = legendText;
				legendLabel.AppendChild(legendTSpan);

				XmlElement legendTSuperScript = svgDoc.CreateElement("tspan");
				// dy shifts are relative and add up. Here -4 raises the superscript, dx -2 pulls
				// it toward the preceding text, and the smaller font marks it as an exponent.
				legendTSuperScript.SetAttribute("dy", "-4");
				legendTSuperScript.SetAttribute("dx", "-2");
				legendTSuperScript.SetAttribute("style", "font-size:12px;");
				legendTSuperScript.InnerText = legendTextSuperscript;
				legendLabel.AppendChild(legendTSuperScript);

				XmlElement legendTPostString = svgDoc.CreateElement("tspan");
				// The +4 cancels the earlier -4, so the trailing text (for example ")") is back on
				// the original baseline.
				legendTPostString.SetAttribute("dy", "+4");
				legendTPostString.SetAttribute("dx", "-2");
				legendTPostString.InnerText = legendPostString;
				legendLabel.AppendChild(legendTPostString);

				svg.AppendChild(legendLabel);
			}

			/// <summary>
			/// Lays out a 2×2 key below the plot. The left column holds the two metadata threshold
			/// entries with one swatch each. The right column holds the two measurement entries,
			/// each with a line swatch and a bar swatch. With height 200 and width 530, the rows
			/// sit at y = 250 and 270 and the columns at x = 20 and 285.
			/// </summary>
			private static void DrawColorCodingInfo(XmlDocument svgDoc, XmlElement graphics, GraphProperties graph,
													string maxCLLAvgLineColor, string maxFALLAvgLineColor, string maxCLLMetadataLineColor, 
													string maxFALLMetadataLineColor, string maxCLLMinMaxBarColor, string maxFALLMinMaxBarColor)
			{
				// HDR

				// For Luminance Graph
				int xPosition = 20;
				// The first key row starts 50 below the plot bottom, and the second row is 20
				// lower.
				int yPosition = graph.height + 50;

				// MD
				DrawColorCodingInfo(svgDoc, graphics, graph, "MaxCLL (Metadata)", maxCLLMetadataLineColor, xPosition, yPosition);

				// MD
				DrawColorCodingInfo(svgDoc, graphics, graph, "MaxFALL (Metadata)", maxFALLMetadataLineColor, xPosition, yPosition + 20);

				// The right column starts just past the horizontal middle: 530 / 2 + 20 = 285.
				xPosition = graph.width / 2 + 20;
				yPosition = graph.height + 50;

				// CM
				DrawColorCodingInfo(svgDoc, graphics, graph, "CLL (Measurement)", maxCLLAvgLineColor, maxCLLMinMaxBarColor, xPosition, yPosition);

				// CM
				DrawColorCodingInfo(svgDoc, graphics, graph, "FALL (Measurement)", maxFALLAvgLineColor, maxFALLMinMaxBarColor, xPosition, yPosition + 20);

			}

			/// <summary>
			/// Draws one key entry: a filled 10×10 square followed by its text. Elements are
			/// appended to the given group, so the caller decides where the key ends up in the
			/// document.
			/// </summary>
			private static void DrawColorCodingInfo(XmlDocument svgDoc, XmlElement graphics, GraphProperties graph, string text, string color, int xPos, int yPos)
			{
				int squareSize = 10;
				int spaceMargin = 10;

				XmlElement colorCodeRect = svgDoc.CreateElement("rect");
				colorCodeRect.SetAttribute("x", xPos.ToString(CultureInfo.InvariantCulture));
				colorCodeRect.SetAttribute("y", yPos.ToString(CultureInfo.InvariantCulture));
				colorCodeRect.SetAttribute("width", squareSize.ToString(CultureInfo.InvariantCulture));
				colorCodeRect.SetAttribute("height", squareSize.ToString(CultureInfo.InvariantCulture));
				colorCodeRect.SetAttribute("style", "fill:" + color + "; stroke-width:0");
				graphics.AppendChild(colorCodeRect);

				XmlElement legendToolTipText = svgDoc.CreateElement("text");
				// The text begins one margin after the square. For xPos 20 that is 20 + 10 + 10 =
				// 40.
				var tempPosX = xPos + squareSize + spaceMargin;
				legendToolTipText.SetAttribute("x", (tempPosX).ToString(CultureInfo.InvariantCulture));
				// Putting the text baseline at yPos + 10 lines it up with the bottom edge of the
				// square, so the text sits beside it.
				var tempyPos = yPos + spaceMargin;
				legendToolTipText.SetAttribute("y", (tempyPos).ToString(CultureInfo.InvariantCulture));
				legendToolTipText.SetAttribute("text-anchor", "left");
				legendToolTipText.InnerText = text;
				graphics.AppendChild(legendToolTipText);
			}

			/// <summary>
			/// Two-swatch key entry, used where one measurement is drawn as both a line and a
			/// min/max bar. The first colour goes in the first square and the second colour in the
			/// next one.
			/// </summary>
			private static void DrawColorCodingInfo(XmlDocument svgDoc, XmlElement graphics, GraphProperties graph, string text, string color, string secondColor, int xPos, int yPos)
			{
				int squareSize = 10;
				int spaceMargin = 10;

				XmlElement colorCodeRect = svgDoc.CreateElement("rect");
				colorCodeRect.SetAttribute("x", xPos.ToString(CultureInfo.InvariantCulture));
				colorCodeRect.SetAttribute("y", yPos.ToString(CultureInfo.InvariantCulture));
				colorCodeRect.SetAttribute("width", squareSize.ToString(CultureInfo.InvariantCulture));
				colorCodeRect.SetAttribute("height", squareSize.ToString(CultureInfo.InvariantCulture));
				colorCodeRect.SetAttribute("style", "fill:" + color + "; stroke-width:0");
				graphics.AppendChild(colorCodeRect);

				// xPos is reused to step past the first square. For xPos 20 the second square
				// lands at 40.
				xPos = xPos + squareSize + spaceMargin;
				XmlElement secondCodeRect = svgDoc.CreateElement("rect");
				secondCodeRect.SetAttribute("x", xPos.ToString(CultureInfo.InvariantCulture));
				secondCodeRect.SetAttribute("y", yPos.ToString(CultureInfo.InvariantCulture));
				secondCodeRect.SetAttribute("width", squareSize.ToString(CultureInfo.InvariantCulture));
				secondCodeRect.SetAttribute("height", squareSize.ToString(CultureInfo.InvariantCulture));
				secondCodeRect.SetAttribute("style", "fill:" + secondColor + "; stroke-width:0");
				graphics.AppendChild(secondCodeRect);

				XmlElement legendToolTipText = svgDoc.CreateElement("text");
				// The text follows the second square, at 40 + 20 = 60 in that example.
				var tempPosx = xPos + squareSize + spaceMargin;
				legendToolTipText.SetAttribute("x", (tempPosx).ToString(CultureInfo.InvariantCulture));
				var temppPos = yPos + spaceMargin;
				legendToolTipText.SetAttribute("y", temppPos.ToString(CultureInfo.InvariantCulture));
				legendToolTipText.SetAttribute("text-anchor", "left");
				legendToolTipText.InnerText = text;
				graphics.AppendChild(legendToolTipText);
			}

			/// <summary>
			/// Six labels, 0 to 5, spaced evenly from the left to the right edge of the plot inside
			/// one group.
			/// </summary>
			private static void DrawHistXAxisLabels(XmlDocument svgDoc, XmlNode svg, GraphProperties graph)
			{
				XmlElement group = svgDoc.CreateElement("g");
				for (int i = 0; i <= 5; i++)
				{
					XmlElement label = svgDoc.CreateElement("text");
					// Multiplying before dividing keeps integer precision. With width 180 the
					// labels land at 0, 36, 72, 108, 144 and 180.
					var posx = i * graph.width / 5;
					label.SetAttribute("x", (posx).ToString(CultureInfo.InvariantCulture));
					var count = graph.height + 18;
					label.SetAttribute("y", (count).ToString(CultureInfo.InvariantCulture));
					label.SetAttribute("text-anchor", "middle");
					label.InnerText = i.ToString(CultureInfo.InvariantCulture);
					group.AppendChild(label);
				}

				svg.AppendChild(group);
			}


			/// <summary>
			/// Spreads the given labels evenly so that the first is at x = 0 and the last at
			/// graph.width. Each label can optionally be tilted so long texts do not overlap.
			/// </summary>
			private static void DrawHistXAxisLabels(XmlDocument svgDoc, XmlNode svg, GraphProperties graph, bool isRotated, string[] labels)
			{
				XmlElement group = svgDoc.CreateElement("g");
				// The index of the last label is the divisor, so three labels on width 530 land at
				// 0, 265 and 530.
				var maxIdx = labels.Length - 1;
				for (int i = 0; i <= maxIdx; i++)
				{
					XmlElement label = svgDoc.CreateElement("text");
					var xPos = i * graph.width / maxIdx;
					var yPos = graph.height + 18;

					// Rotated labels move 5 right and 3 up before the rotation is applied.
					if (isRotated)
					{
						xPos += 5;
						yPos = graph.height + 15;

						// Rotating -45 degrees about the label's own anchor tilts it up to the
						// left. The style's text-anchor end overrides the presentation attribute
						// set below, so the end of the text sits at the anchor.
						label.SetAttribute("transform", "rotate(-45 " + xPos.ToString(CultureInfo.InvariantCulture) + " " + yPos.ToString(CultureInfo.InvariantCulture) + ")");
						label.SetAttribute("style", "text-anchor: end");
					}

					label.SetAttribute("x", (xPos).ToString(CultureInfo.InvariantCulture));
					label.SetAttribute("y", (yPos).ToString(CultureInfo.InvariantCulture));
					label.SetAttribute("text-anchor", "middle");
					label.InnerText = labels[i];
					group.AppendChild(label);
				}

				svg.AppendChild(group);
			}

			/// <summary>
			/// Labels positions 0 and 1 with plain digits and positions 2 to 5 as powers of xPower.
			/// With xPower 10 the labels read 0, 1, 10¹, 10², 10³ and 10⁴.
			/// </summary>
			private static void DrawHistXAxisLabelsWithSuperscript(XmlDocument svgDoc, XmlNode svg, GraphProperties graph, int xPower)
			{
				XmlElement group = svgDoc.CreateElement("g");
				for (int i = 0; i <= 5; i++)
				{
					XmlElement label = svgDoc.CreateElement("text");
					var xPos = i * graph.width / 5;
					// Only the power labels are nudged 5 units to the right.
					if (i > 1)
					{
						xPos += 5;
					}

					int yPos = graph.height + 18;
					label.SetAttribute("x", (xPos).ToString(CultureInfo.InvariantCulture));
					label.SetAttribute("y", (yPos).ToString(CultureInfo.InvariantCulture));
					label.SetAttribute("text-anchor", "middle");
					// The first two ticks show their index as a plain number, not as a power.
					if ((i == 0) || (i == 1))
					{
						label.InnerText = i.ToString(CultureInfo.InvariantCulture);
					}
					else
					{
						// The base comes first on the normal baseline, and the exponent tspan
						// follows it.
						XmlElement labelSpan = svgDoc.CreateElement("tspan");
						labelSpan.InnerText = xPower.ToString(CultureInfo.InvariantCulture);
						label.AppendChild(labelSpan);

						XmlElement labelSpan2 = svgDoc.CreateElement("tspan");
						// The exponent is raised by 4 and pulled 2 left in a smaller font. No
						// closing tspan follows, so nothing needs the baseline restored.
						labelSpan2.SetAttribute("dy", "-4");
						labelSpan2.SetAttribute("dx", "-2");
						labelSpan2.SetAttribute("style", "font-size:10px;");
						labelSpan2.InnerText = Convert.ToString((i - 1));
						label.AppendChild(labelSpan2);
					}
					group.AppendChild(label);
				}

				svg.AppendChild(group);
			}

			/// <summary>
			/// Same tick positions as the superscript variant, but the powers are written out as
			/// whole numbers and every label is tilted. With xPower 10 the labels read 0, 1, 10,
			/// 100, 1000 and 10000.
			/// </summary>
			private static void DrawHistXAxisLabelsRotated(XmlDocument svgDoc, XmlNode svg, GraphProperties graph, double xPower)
			{
				XmlElement group = svgDoc.CreateElement("g");
				for (int i = 0; i <= 5; i++)
				{
					XmlElement label = svgDoc.CreateElement("text");
					var xPos = i * graph.width / 5;
					// All six labels, including 0 and 1, move 5 right before rotating about their
					// anchor.
					xPos += 5;
					var yPos = graph.height + 15;
					label.SetAttribute("transform", "rotate(-45 " + xPos.ToString(CultureInfo.InvariantCulture) + " " + yPos.ToString(CultureInfo.InvariantCulture) + ")");
					label.SetAttribute("x", (xPos).ToString(CultureInfo.InvariantCulture));
					label.SetAttribute("y", (yPos).ToString(CultureInfo.InvariantCulture));
					label.SetAttribute("text-anchor", "middle");
					label.SetAttribute("style", "text-anchor: end");
					if ((i == 0) || (i == 1))
					{
						label.InnerText = i.ToString(CultureInfo.InvariantCulture);
					}
					else
					{
						// Math.Pow returns a double. Convert.ToInt32 rounds it to the nearest
						// integer and throws OverflowException if the power exceeds the int range.
						var indx = Convert.ToInt32(Math.Pow(xPower, (i - 1)));
						label.InnerText = indx.ToString(CultureInfo.InvariantCulture);
					}

					group.AppendChild(label);
				}

				svg.AppendChild(group);
			}

			/// <summary>
			/// Writes numLabels + 1 values from 0 up to numLabels × stepSize. They run from the
			/// bottom (y = axisLength) to the top (y = 0), right-aligned 10 units left of the axis.
			/// </summary>
			private static void DrawYAxisLabels(XmlDocument svgDoc, XmlNode svg, int axisLength, int numLabels, int stepSize)
			{
				XmlElement group = svgDoc.CreateElement("g");
				// The loop counter is the label value itself, so the top label is exactly
				// numLabels × stepSize.
				for (int i = 0; i <= (numLabels * stepSize); i += stepSize)
				{
					XmlElement label = svgDoc.CreateElement("text");
					label.SetAttribute("x", "-10");
					// The value is mapped linearly onto the axis with integer math. With
					// axisLength 200, numLabels 10 and stepSize 10, the value 50 gives 200 −
					// 5000/100... that is, 200 − 50×200/100 = 100.
					int posy = axisLength - i * axisLength / (numLabels * stepSize);
					label.SetAttribute("y", (posy).ToString(CultureInfo.InvariantCulture));
					label.SetAttribute("alignment-baseline", "middle");
					label.SetAttribute("text-anchor", "end");
					label.InnerText = i.ToString(CultureInfo.InvariantCulture);
					group.AppendChild(label);
				}

				svg.AppendChild(group);
			}

			/// <summary>
			/// Vertical axis title, centred on the plot's height and 30 units left of the axis.
			/// </summary>
			private static void DrawYAxisLegend(XmlDocument svgDoc, XmlNode svg, string legendText, GraphProperties graph)
			{
				XmlElement legendLabel = svgDoc.CreateElement("text");
				var posy = graph.height / 2;
				// The rotation centre equals the text's own x/y, so the text turns -90 degrees in
				// place and reads from bottom to top.
				legendLabel.SetAttribute("transform", "rotate(-90 -30 " + posy.ToString(CultureInfo.InvariantCulture) + ")");
				legendLabel.SetAttribute("x", "-30");
				legendLabel.SetAttribute("y", (posy).ToString(CultureInfo.InvariantCulture));
				legendLabel.SetAttribute("text-anchor", "middle");
				legendLabel.InnerText = legendText;
				svg.AppendChild(legendLabel);
			}

			/// <summary>
			/// Rotated counterpart of DrawXAxisLegendWithSuperscript. The tspan offsets act along
			/// the rotated text direction, so the superscript still sits above its text after the
			/// turn.
			/// </summary>
			private static void DrawYAxisLegendWithSuperscript(XmlDocument svgDoc, XmlNode svg, string legendText, string legendTextSuperscript, string legendPostString, GraphProperties graph)
			{
				XmlElement legendLabel = svgDoc.CreateElement("text");
				var posY = graph.height / 2;
				// The distance to the left of the axis follows the margin. A leftMargin of 70
				// gives x = -40, which is 30 units in from the outer edge.
				var negLeftMargin = -(graph.leftMargin - 30);
				legendLabel.SetAttribute("transform", "rotate(-90 " + negLeftMargin.ToString(CultureInfo.InvariantCulture) + " " + posY.ToString(CultureInfo.InvariantCulture) + ")");
				legendLabel.SetAttribute("x", (negLeftMargin).ToString(CultureInfo.InvariantCulture));
				legendLabel.SetAttribute("y", (posY).ToString(CultureInfo.InvariantCulture));
				legendLabel.SetAttribute("text-anchor", "middle");

				XmlElement legendTSpan = svgDoc.CreateElement("tspan");
				legendTSpan.InnerText = legendText;
				legendLabel.AppendChild(legendTSpan);

				XmlElement legendTSuperScript = svgDoc.CreateElement("tspan");
				// The -4 here and the +4 on the closing tspan balance, so the trailing text
				// returns to the main baseline.
				legendTSuperScript.SetAttribute("dy", "-4");
				legendTSuperScript.SetAttribute("dx", "-2");
				legendTSuperScript.SetAttribute("style", "font-size:12px;");
				legendTSuperScript.InnerText = legendTextSuperscript;
				legendLabel.AppendChild(legendTSuperScript);

				XmlElement legendTPostString = svgDoc.CreateElement("tspan");
				legendTPostString.SetAttribute("dy", "+4");
				legendTPostString.SetAttribute("dx", "-2");
				legendTPostString.InnerText = legendPostString;
				legendLabel.AppendChild(legendTPostString);

				svg.AppendChild(legendLabel);
			}

			/// <summary>
			/// Plots two luminance series against timecode: one built with the flag true, drawn in
			/// the CLL colours, and one built with false, drawn in the FALL colours. Each series
			/// gets optional min/max bars and an average line. Optional horizontal lines show the
			/// stream's metadata light levels. The finished SVG is saved to svgFilename.
			/// </summary>
			public static void CreateHDRTimeGraph(List<HDRData> data, JobProperties job, string svgFilename, StreamInfo streamInfo, ref XmlNodeList frameNodes)
			{
				string yAxisLegend            = "Luminance (cd/m";
				string yAxisLegendSuperscript = "2";
				string yAxisLegendPostString  = ")";
				string xAxisLegend            = string.Empty;

				string minMaxBarMaxColor       = "rgb(255, 233, 94)";
				string maxCLLAvgLineColor      = "rgb(255, 153, 0)";
				string maxCLLMetadataLineColor = "rgb(230, 57, 0)";

				string minMaxBarMinColor        = "rgb(205, 205, 255)";
				string maxFALLAvgLineColor      = "rgb(25, 25, 255)";
				string maxFALLMetadataLineColor = "rgb(143, 2, 219)";


				// The boolean picks which of the two series each LineGraphData_New holds. The rest
				// of the method must keep pairing cllData with the CLL colours.
				LineGraphData_New cllData  = new LineGraphData_New(data, true);
				LineGraphData_New fallData = new LineGraphData_New(data, false);

				GraphProperties graph = new GraphProperties(xAxisLegend, 530, 200);
				graph.leftMargin      = 70;
				graph.bottomMargin    = 90;
				XmlDocument svgDoc    = NewSvgDocument(graph);
				XmlNode     svg       = svgDoc.SelectSingleNode("/svg");

				// Min/max bars are drawn only when segmentSize exceeds 1. They come first so that
				// gridlines and lines paint over them.
				if (cllData.segmentSize > 1)
				{
                    DrawMinMaxBars(svgDoc, svg, cllData, job, graph, streamInfo, minMaxBarMaxColor);
				}

				if (fallData.segmentSize > 1)
				{
                    DrawMinMaxBars(svgDoc, svg, fallData, job, graph, streamInfo, minMaxBarMinColor);
				}

				// Gridlines are added after the bars and before the data lines, so they show
				// through the bars but stay under the averages.
				DrawGridlines(svgDoc, svg, graph);

				// A NaN light level means the stream carries no value for it, so no metadata line
				// is drawn. The key below still lists both metadata entries.
				if (!double.IsNaN(streamInfo.maximumContentLightLevel))
				{
					DrawThresholdLine(svgDoc, svg, graph, streamInfo.maximumContentLightLevel, maxCLLMetadataLineColor);
				}

				if (!double.IsNaN(streamInfo.maximumFrameAverageLightLevel))
				{
					DrawThresholdLine(svgDoc, svg, graph, streamInfo.maximumFrameAverageLightLevel, maxFALLMetadataLineColor);
				}

				DrawAvgLine(svgDoc, svg, cllData, job, graph, streamInfo, maxCLLAvgLineColor);
				DrawAvgLine(svgDoc, svg, fallData, job, graph, streamInfo, maxFALLAvgLineColor);

				DrawAxisTicks(svgDoc, svg, graph);
				DrawGraphAxes(svgDoc, svg, graph);

				// frameNodes is passed by reference, so this call may replace the caller's list.
				DrawTimecodeLabelsUsingOrgDelayFrameNo(svgDoc, svg, streamInfo, graph, ref frameNodes);
				DrawXAxisLegend(svgDoc, svg, "Timecode", graph, 40);

				int xYPower = 10;
				DrawYAxisLabelsUsingXPowerYWithSuperscript(svgDoc, svg, graph, xYPower);
				DrawYAxisLegendWithSuperscript(svgDoc, svg, yAxisLegend, yAxisLegendSuperscript, yAxisLegendPostString, graph);

				// The key is collected in its own group and appended last, so it sits above every
				// plot element.
				XmlElement group = svgDoc.CreateElement("g");
				DrawColorCodingInfo(svgDoc, group, graph, maxCLLAvgLineColor, maxFALLAvgLineColor, maxCLLMetadataLineColor, maxFALLMetadataLineColor, minMaxBarMaxColor, minMaxBarMinColor);
				svg.AppendChild(group);


				// XmlDocument.Save creates the file or overwrites it, and throws if the path
				// cannot be written.
				svgDoc.Save(svgFilename);
			}

			/// <summary>
			/// Plots one HDR limit series chosen by plotValuesSelected (0, 1 or 2), with an
			/// optional template threshold line. Any other value leaves the label null and the
			/// maximum NaN, so neither the threshold line nor its key entry is drawn.
			/// </summary>
			public static void CreateHDRLimitTimeGraph(List<HDRLimitData> data, JobProperties job, string svgFilename, StreamInfo streamInfo, ref XmlNodeList frameNodes, int plotValuesSelected)
			{
				string yAxisLegend            = "Luminance (cd/m";
				string yAxisLegendSuperscript = "2";
				string yAxisLegendPostString  = ")";
				string xAxisLegend            = string.Empty;

				string minMaxBarColor       = "rgb(205, 205, 255)";
				string maxAvgLineColor      = "rgb(25, 25, 255)";
				string maxMetadataLineColor = "rgb(255, 0, 0)";

				string toolTipLabel     = null;
				double graphMaxLuminance = Double.NaN;

				// Cases 0 and 1 read different stream values but share the same key label. Case 2
				// switches to the darkest measurement.
				if (plotValuesSelected == 0)
				{
					toolTipLabel = "Brightest (Measurement)";
					if (!double.IsNaN(streamInfo.hdrLimitLuminanceBrightest))
					{
						graphMaxLuminance = streamInfo.hdrLimitLuminanceBrightest;
					}  
				}
				else if (plotValuesSelected == 1)
				{
					toolTipLabel = "Brightest (Measurement)";
					if (!double.IsNaN(streamInfo.hdrLimitLuminanceBrightestTop))
					{
						graphMaxLuminance = streamInfo.hdrLimitLuminanceBrightestTop;
					}
				}
				else if (plotValuesSelected == 2)
				{
					toolTipLabel = "Darkest (Measurement)";
					if (!double.IsNaN(streamInfo.hdrLimitLuminanceDarkest))
					{
						graphMaxLuminance = streamInfo.hdrLimitLuminanceDarkest;
					}
				}

				// The selected maximum is passed along. The line drawn later uses
				// graphData.thresholdValue, the value this object derives from that maximum, not
				// graphMaxLuminance itself.
				LineGraphData_New graphData = new LineGraphData_New(data, plotValuesSelected, graphMaxLuminance);
				GraphProperties graph = new GraphProperties(xAxisLegend, 530, 200);
				graph.leftMargin = 70;
				graph.bottomMargin = 90;
				XmlDocument svgDoc = NewSvgDocument(graph);
				XmlNode svg = svgDoc.SelectSingleNode("/svg");

				// As in the other time graphs, bars appear only for segmentSize above 1 and go
				// under everything else.
				if (graphData.segmentSize > 1)
				{
					DrawMinMaxBars(svgDoc, svg, graphData, job, graph, streamInfo, minMaxBarColor);
				}

				DrawGridlines(svgDoc, svg, graph);

				if (!double.IsNaN(graphMaxLuminance))
				{
					DrawThresholdLine(svgDoc, svg, graph, graphData.thresholdValue, maxMetadataLineColor);
				}

				DrawAvgLine(svgDoc, svg, graphData, job, graph, streamInfo, maxAvgLineColor);

				DrawAxisTicks(svgDoc, svg, graph);
				DrawGraphAxes(svgDoc, svg, graph);

				DrawTimecodeLabelsUsingOrgDelayFrameNo(svgDoc, svg, streamInfo, graph, ref frameNodes);
				DrawXAxisLegend(svgDoc, svg, "Timecode", graph, 40);

				int xYPower = 10;
				DrawYAxisLabelsUsingXPowerYWithSuperscript(svgDoc, svg, graph, xYPower);
				DrawYAxisLegendWithSuperscript(svgDoc, svg, yAxisLegend, yAxisLegendSuperscript, yAxisLegendPostString, graph);

				// The measurement entry uses two swatches, one for the line and one for the bar.
				// The threshold entry goes in the right column at x = width / 2 + 20.
				XmlElement group = svgDoc.CreateElement("g");
				int xPos = 20;
				int yPos = graph.height + 50;
				DrawColorCodingInfo(svgDoc, group, graph, toolTipLabel, maxAvgLineColor, minMaxBarColor, xPos, yPos);

				if (!double.IsNaN(graphMaxLuminance))
				{
					xPos = graph.width / 2 + 20;
					yPos = graph.height + 50;
					DrawColorCodingInfo(svgDoc, group, graph, "HDR Limit Template Threshold", maxMetadataLineColor, xPos, yPos);
				}
				svg.AppendChild(group);


				svgDoc.Save(svgFilename);
			}

			/// <summary>
			/// Plots the HDR area percentage against timecode on a fixed 0 to 100 scale. It adds a
			/// template threshold line when the job has an area test with a set percentage.
			/// </summary>
			public static void CreateHDRAreaTimeGraph(List<HDRAreaData> data, JobProperties job, string svgFilename, StreamInfo streamInfo, ref XmlNodeList frameNodes)
			{
				string yAxisLegend = "Area (Percentage)";
				string xAxisLegend = string.Empty;

				string minMaxBarColor  = "rgb(205, 205, 255)";
				string maxAvgLineColor = "rgb(25, 25, 255)";
				string thresholdColor  = "red";

				string toolTipLabel = "HDR Area (Measurement)";

				LineGraphData_New graphData = new LineGraphData_New(data);
				GraphProperties graph = new GraphProperties(xAxisLegend, 530, 200);
				graph.leftMargin = 70;
				graph.bottomMargin = 90;
				// Ten label steps up to 100 give y labels every 10 percent. These are set before
				// NewSvgDocument and the drawing calls that receive graph.
				graph.yLabels = 10;
				graph.yLabelMax = 100;

				XmlDocument svgDoc = NewSvgDocument(graph);
				XmlNode svg = svgDoc.SelectSingleNode("/svg");

				if (graphData.segmentSize > 1)
				{
					DrawMinMaxBars(svgDoc, svg, graphData, job, graph, streamInfo, minMaxBarColor);
				}

				DrawGridlines(svgDoc, svg, graph);
				// -1 acts as the "no threshold" value for the percentage. The same two-part test
				// guards the key entry, so line and legend stay in step.
				if (job.hdrAreaTestPresent && (job.hdrAreaThresholdPercentage != -1))
				{
					DrawThresholdLine(svgDoc, svg, graph, job.hdrAreaThresholdPercentage);
				}
				DrawAvgLine(svgDoc, svg, graphData, job, graph, streamInfo, maxAvgLineColor);

				DrawAxisTicks(svgDoc, svg, graph);
				DrawGraphAxes(svgDoc, svg, graph);

				DrawTimecodeLabelsUsingOrgDelayFrameNo(svgDoc, svg, streamInfo, graph, ref frameNodes);
				DrawXAxisLegend(svgDoc, svg, "Timecode", graph, 40);

				DrawYAxisLabels(svgDoc, svg, graph);
				DrawYAxisLegend(svgDoc, svg, yAxisLegend, graph);

				XmlElement group = svgDoc.CreateElement("g");
				int xPos = 20;
				int yPos = graph.height + 50;
				// The first key row always lists the measurement, with swatches for the average
				// line and the min/max bar.
				DrawColorCodingInfo(svgDoc, group, graph, toolTipLabel, maxAvgLineColor, minMaxBarColor, xPos, yPos);

				if (job.hdrAreaTestPresent && (job.hdrAreaThresholdPercentage != -1))
				{
					xPos = graph.width / 2 + 20;
					yPos = graph.height + 50;
					DrawColorCodingInfo(svgDoc, group, graph, "HDR Area Template Threshold", thresholdColor, xPos, yPos);
				}

				svg.AppendChild(group);

				svgDoc.Save(svgFilename);
			}

            /// <summary>
            /// Score-over-time graph. Measurement types other than PVQ and GaldeLio get a NaN
            /// threshold, so no threshold line or threshold legend entry appears.
            /// </summary>
            public static void CreateTimeGraph(MeasurementType measType, List<MosData> data, JobProperties job, string svgFilename, StreamInfo streamInfo, 
												ref XmlNodeList frameNodes)
            {
                // legend and threshold are assigned on every switch branch, which the compiler
                // requires before their later use.
                string yAxisLegend;
                string xAxisLegend;
                double threshold;
                string qualityBarColor = "rgb(205,205,255)";
                string qualityLineColor = "rgb(25, 25, 255)";
                string thresholdColor = "red";
                string invalidColor = "rgb(224,224,224)";
                string xAxisTooltipText = string.Empty;
                string thresholdTooltipText = "Template Threshold";
                string unscoredFramesTooltipText = "Unscored Frames";

                // PVQ and GaldeLio take their threshold from the job. Any other type gets the
                // generic "Quality"/"Score" texts.
                switch (measType)
                {
                    case MeasurementType.PVQ:
                        {
                            xAxisLegend = string.Empty;
                            yAxisLegend = "PVQ Score";
                            threshold = job.pvqThreshold;
                            xAxisTooltipText = "PVQ Score";
                            break;
                        }
                    case MeasurementType.GaldeLio:
                        {
                            xAxisLegend = string.Empty;
                            yAxisLegend = "GaldeLio Score";
                            threshold = job.galdelioThreshold;
                            xAxisTooltipText = "GaldeLio Score";
                            break;
                        }
                    default:
                        {
                            xAxisLegend = "Quality";
                            yAxisLegend = "Score";
                            threshold = double.NaN;
                            xAxisTooltipText = "Score";
                            break;
                        }
                }

                LineGraphData_New graphData = new LineGraphData_New(data);
                GraphProperties graph = new GraphProperties(xAxisLegend, 530, 200);
                graph.bottomMargin = 90;
                XmlDocument svgDoc = NewSvgDocument(graph);
				XmlNode svg = svgDoc.SelectSingleNode("/svg");

				// These bar and line calls use the overloads without a colour argument, unlike the
				// HDR graphs.
				if (graphData.segmentSize > 1)
				{
					DrawMinMaxBars(svgDoc, svg, graphData, job, graph, streamInfo);
				}

				DrawGridlines(svgDoc, svg, graph);

				if (!double.IsNaN(threshold))
				{
                    DrawThresholdLine(svgDoc, svg, graph, threshold);
				}

				DrawAvgLine(svgDoc, svg, graphData, job, graph, streamInfo);
				// Invalid-frame gaps are drawn after the average line, so they paint over it. Axes
				// and ticks come after them.
				DrawInvalidGaps(svgDoc, svg, data, job, graph, streamInfo);
				DrawAxisTicks(svgDoc, svg, graph);
				DrawGraphAxes(svgDoc, svg, graph);

				DrawTimecodeLabelsUsingOrgDelayFrameNo(svgDoc, svg, streamInfo, graph, ref frameNodes);
				DrawXAxisLegend(svgDoc, svg, "Timecode", graph, 40);
				DrawYAxisLabels(svgDoc, svg, graph);
				DrawYAxisLegend(svgDoc, svg, yAxisLegend, graph);

				XmlElement group = svgDoc.CreateElement("g");
				int xPos = 20;
				int yPos = graph.height + 50;
				DrawColorCodingInfo(svgDoc, group, graph, xAxisTooltipText, qualityLineColor, qualityBarColor, xPos, yPos);

				if (!double.IsNaN(threshold))
				{
					xPos = graph.width / 2 + 20;
					yPos = graph.height + 50;
                    DrawColorCodingInfo(svgDoc, group, graph, thresholdTooltipText, thresholdColor, xPos, yPos);
				}

				// The "Unscored Frames" entry is always added, on a second row 20 below the first
				// at the left column.
				xPos = 20;
				yPos = graph.height + 70;
				DrawColorCodingInfo(svgDoc, group, graph, unscoredFramesTooltipText, invalidColor, xPos, yPos);

				svg.AppendChild(group);

                svgDoc.Save(svgFilename);
            }

            /// <summary>
            /// Draws a score distribution as a narrow histogram: score along x, percentage of
            /// frames on y. It adds a cumulative line and an optional threshold marker for PVQ or
            /// GaldeLio.
            /// </summary>
            public static void CreateHistogram(MeasurementType measType, List<MosData> data, JobProperties job, string svgFilename)
            {
                string yAxisLegend;
                string xAxisLegend;
                double threshold;
                string histBarColor = "rgb(205,205,255)";
                string cumulativeLineColor = "rgb(25,25,255)";
                string thresholdColor = "red";

                // xAxisLegend becomes the graph's title text for GraphProperties. yAxisLegend
                // holds the score name, which this method later prints under the x axis.
                switch (measType)
                {
                    case MeasurementType.PVQ:
                        {
                            xAxisLegend = "Distribution Histogram";
                            yAxisLegend = "PVQ Score";
                            threshold = job.pvqThreshold;
                            break;
                        }
                    case MeasurementType.GaldeLio:
                        {
                            xAxisLegend = "Distribution Histogram";
                            yAxisLegend = "GaldeLio Score";
                            threshold = job.galdelioThreshold;
                            break;
                        }
                    default:
                        {
                            xAxisLegend = "Quality";
                            yAxisLegend = "Score";
                            threshold = double.NaN;
                            break;
                        }
                }

                // The threshold, possibly NaN, goes into the histogram data as well as to the
                // threshold drawing below.
                HistogramData_New histData = new HistogramData_New(data, threshold);
                // The plot is 180 wide, so the six x labels fall every 36 units. Vertical
                // gridlines are switched off.
                GraphProperties graph = new GraphProperties(xAxisLegend, 180, 200);
                graph.rightMargin = 20;
                graph.vertGridlines = 0;
                graph.yLabels = 10;
                graph.yLabelMax = 100;
                // Up to three key rows are stacked at 50, 70 and 90 below the plot, so this margin
                // is larger than the 90 used by the time graphs.
                graph.bottomMargin = 130;
                XmlDocument svgDoc = NewSvgDocument(graph);
                XmlNode svg = svgDoc.SelectSingleNode("/svg");
                DrawHistogramBins(svgDoc, svg, histData, graph);
                DrawGridlines(svgDoc, svg, graph);
                if (!double.IsNaN(threshold))
                {
                    DrawHistogramThreshold(svgDoc, svg, histData, graph, threshold);
                }
                DrawAxisTicks(svgDoc, svg, graph);
                DrawGraphAxes(svgDoc, svg, graph);
                // The cumulative line is drawn after the axes, so it paints over them.
                DrawCumulativeLine(svgDoc, svg, histData, graph);
                DrawHistXAxisLabels(svgDoc, svg, graph);
                // The score name goes under the x axis because the bins run along x by score.
                DrawXAxisLegend(svgDoc, svg, yAxisLegend, graph);

                DrawYAxisLabels(svgDoc, svg, graph);
                DrawYAxisLegend(svgDoc, svg, "Percentage of Frames", graph);

                XmlElement group = svgDoc.CreateElement("g");
                int xPos = 20;
                int yPos = graph.height + 50;
                DrawColorCodingInfo(svgDoc, group, graph, "Histogram", histBarColor, xPos, yPos);

                // Each key row moves 20 down. The threshold row is added only when a threshold
                // exists, so no gap is left for it otherwise.
                yPos += 20;
                DrawColorCodingInfo(svgDoc, group, graph, "Cumulative Distribution", cumulativeLineColor, xPos, yPos);
				if(!double.IsNaN(threshold))
				{
					yPos += 20;
                    DrawColorCodingInfo(svgDoc, group, graph, "Template Threshold", thresholdColor, xPos, yPos);
				}

				svg.AppendChild(group);

                svgDoc.Save(svgFilename);
            }
        }
    }
}

/*
 * Builds SVG drawings as XmlDocument elements for line graphs, stacked reason-code bands,
 * histograms, cumulative curves, threshold markers and timecode axis labels. Each Draw method
 * creates a "g" group that carries the styling, appends one or more "path" or "text" elements to
 * it, and then appends the group to the given svg node. SVG paints later siblings over earlier
 * ones, so the order of calls sets which layer is on top. Scores on a 0-to-5 scale and fractions
 * on a 0-to-1 scale are both mapped so that the top value sits at y 0 and zero sits at
 * graph.height. Coordinates are written with the invariant culture so a decimal point is always
 * used.
 */
using System;
using System.Globalization;
using System.Xml;

namespace IXMEBEX.Aurora.MasterController.Business.ReportWorker
{
	public partial class GraphGenerator
	{
		private static partial class SvgDocument
		{
			// Coordinates should use five decimal places for accuracy/portability, but to save memory
			// the coordinates are rounded off after four decimal places.
			// The maximum rounding error is 0.00005, just as in five decimal places.
			// That should be enough in practice, because the pixel length is typically much larger than 0.00005.
			// Four decimal places to round the coordinates should be good enough in that case.

			//-------------------------------------------------------
			// draw Line Graph
			//-------------------------------------------------------
			private static void DrawAvgLine(
				XmlDocument svgDoc,
				XmlNode svg,
				LineGraphData lineData,
				GraphProperties graph)
			{
				// Draws one stepped line. Each segment's average is a horizontal run that ends at
				// the x of that segment's last frame. Because the group sets fill to none, the
				// single path is only stroked, as a 1px blue line.
				XmlElement g = svgDoc.CreateElement("g");
				g.SetAttribute("stroke", "rgb(25,25,255)");
				g.SetAttribute("stroke-width", "1px");
				g.SetAttribute("fill", "none");

				// Score 5 maps to the top and score 0 to the bottom. For height 100 and avg[0] of
				// 3.5, y = (5 - 3.5) * 100 / 5 = 30.
				double y = (5 - lineData.avg[0]) * graph.height / 5;
			    // Segment ends are clamped to numFrames, so a shorter last segment still stops at
			    // the right edge. For segmentSize 40, numFrames 100 and width 500, the ends are
			    // 40, 80 and then 120 clamped to 100, giving x values of 200, 400 and 500.
			    var segEndIndex = lineData.segmentSize;
                if (segEndIndex > lineData.numFrames)
			    {
			        segEndIndex = lineData.numFrames;
			    }
			    // The cast to double keeps the fractional part, so x is not cut to a whole number
			    // by integer division.
			    double x = (graph.width * (double)segEndIndex / lineData.numFrames);
                string p = " M 0 " + y.ToString("0.####", CultureInfo.InvariantCulture) +
						   " H " + x.ToString("0.####", CultureInfo.InvariantCulture);

				// Segment 0 is already in the move and first run. Each later segment adds a
				// vertical step to its own level and then a horizontal run, so the line never
				// breaks. avg must hold at least numSegments entries.
				for (int seg = 1; seg < lineData.numSegments; seg++)
				{
					y = (5 - lineData.avg[seg]) * graph.height / 5;
					segEndIndex += lineData.segmentSize;
					if (segEndIndex > lineData.numFrames)
					{
						segEndIndex = lineData.numFrames;
					}
					x = (graph.width * (double)segEndIndex / lineData.numFrames);

					p += " V " + y.ToString("0.####", CultureInfo.InvariantCulture) +
						 " H " + x.ToString("0.####", CultureInfo.InvariantCulture);
				}

				// The whole stepped line is a single path element, not one element per segment.
				XmlElement path = svgDoc.CreateElement("path");
				path.SetAttribute("d", p);
				g.AppendChild(path);

				svg.AppendChild(g);
			}

			//-------------------------------------------------------
			// draw ReasonCode Graph
			//-------------------------------------------------------
			private static void DrawReasonCodeLines(
				XmlDocument svgDoc,
				XmlNode svg,
				ReasonCodeGraphData reasonCodeData,
				GraphProperties graph)
			{
                // 1.draw AvgLine Invisible version
				XmlElement gAvg = svgDoc.CreateElement("g");
				// The four layers are appended in this order, so tiling paints over noise, noise
				// over blur, and blur over the average area. This first path sets fill to none,
				// and no stroke is set on it or its group here.
				string avgInvisLineVlalue = GetReasonCodeAvgPath(reasonCodeData, graph);
				XmlElement pathAvg = svgDoc.CreateElement("path");
				pathAvg.SetAttribute("d", avgInvisLineVlalue);
				pathAvg.SetAttribute("fill", "none");
				gAvg.AppendChild(pathAvg);
				svg.AppendChild(gAvg);

                // 2.draw Blur
			    XmlElement gBlur = svgDoc.CreateElement("g");
                // The blur area uses avgScore as its lower edge, so it fills the band between the
                // blur curve and the average curve.
                string blurLineValue = GetReasonCodeBlurPath(reasonCodeData, reasonCodeData.avgScore, graph);
			    XmlElement pathBlur = svgDoc.CreateElement("path");
                pathBlur.SetAttribute("d", blurLineValue);
                pathBlur.SetAttribute("fill", "rgb(255, 213, 64)");
                gBlur.AppendChild(pathBlur);
                svg.AppendChild(gBlur);

                // 3.draw Noise
                XmlElement gNoise = svgDoc.CreateElement("g");
                // The noise area uses blur as its lower edge, so it stacks directly on the blur
                // band.
                string noiseLineValue = GetReasonCodeNoisePath(reasonCodeData, reasonCodeData.blur, graph);
                XmlElement pathNoise = svgDoc.CreateElement("path");
                pathNoise.SetAttribute("d", noiseLineValue);
                pathNoise.SetAttribute("fill", "rgb(53, 42, 134)");
                //3: 0x352a86
                gNoise.AppendChild(pathNoise);
                svg.AppendChild(gNoise);

                // 4.draw Tiling
				XmlElement gTile = svgDoc.CreateElement("g");
				// The tiling area is closed against the top edge of the graph rather than against
				// another series.
				string tileLineValue = GetReasonCodeTilingPath(reasonCodeData, graph);
				XmlElement pathTile = svgDoc.CreateElement("path");
				pathTile.SetAttribute("d", tileLineValue);
				pathTile.SetAttribute("fill", "rgb(0, 170, 170)");
				//1: 0x00aaaa
				gTile.AppendChild(pathTile);
				svg.AppendChild(gTile);
			}

            /// <summary>
            /// Builds a closed area under the avgScore curve. The points are evenly spaced from x 0
            /// to graph.width, then the outline drops to the bottom-right corner, runs along the
            /// bottom to x 0 and rises back to the first point. For width 600 and numSegments 4,
            /// xStep is 200 and the points sit at x 0, 200, 400 and 600. At least two segments are
            /// expected.
            /// </summary>
            private static string GetReasonCodeAvgPath(
                ReasonCodeGraphData reasonCodeData,
                GraphProperties graph)
            {

                // 1.init
                double xStep = graph.width / (double)(reasonCodeData.numSegments - 1);

                // 2.start point
                int i = 0;
                double y = (5 - reasonCodeData.avgScore[i]) * graph.height / 5;
                // A NaN score is drawn at y 0, the same place as a score of 5, so a missing value
                // does not put NaN into the path text.
                if (double.IsNaN(y))
                {
                    y = 0;
                }
                // The first y is kept so the last vertical move can return exactly to the starting
                // point before the path is closed.
                double topY = y;
                double x = 0.0;
                string p = " M 0 " + y.ToString("0.####", CultureInfo.InvariantCulture);

                // 3.horizontal line to next
                i = 1;
                // Only the interior points are written here. The loop leaves i at numSegments - 1,
                // which the end point below uses.
                for (; i < reasonCodeData.numSegments - 1; i++)
                {
                    x = xStep * i;
                    y = (5 - reasonCodeData.avgScore[i]) * graph.height / 5;
                    if (double.IsNaN(y))
                    {
                        y = 0;
                    }
                    p += " L " +
                        x.ToString("0.####", CultureInfo.InvariantCulture) +
                        " " +
                        y.ToString("0.####", CultureInfo.InvariantCulture);
                }
				// 4.make end of the line
                y = (5 - reasonCodeData.avgScore[i]) * graph.height / 5;
                if (double.IsNaN(y))
                {
                    y = 0;
                }
                // The last point is written at exactly graph.width instead of xStep * i, so the
                // right edge is reached without any rounding gap.
                p += " L " +
                     graph.width +
                     " " +
                     y.ToString("0.####", CultureInfo.InvariantCulture);

                // 5.vertical line to bottom + close avg line
                p = p + " L " +
                  graph.width + " " +
                  graph.height +
                  " H 0 V " + //Top(start)
                  topY +
                  " Z "  //close
                  ;

                // The string starts with a space and holds absolute commands only, ready to use as
                // the d attribute.
                return p;
            }

			/// <summary>
			/// Builds a band between two series. It goes forward along blur from left to right,
			/// then backward along bottomLine from right to left, then rises to the first blur
			/// point. For numSegments 3 and width 400, the outline runs (0,b0), (200,b1), (400,b2),
			/// (400,l2), (200,l1), (0,l0), then vertical to b0. bottomLine needs numSegments
			/// entries.
			/// </summary>
			private static string GetReasonCodeBlurPath(
				ReasonCodeGraphData reasonCodeData,
				double[] bottomLine,
				GraphProperties graph)
			{

				// 1.init
				double xStep = graph.width / (double)(reasonCodeData.numSegments - 1);

				// 2.start point
				int i = 0;
				// NaN values are put at y 0 here too, and this applies to both the upper and the
				// lower series.
				double y = (5 - reasonCodeData.blur[i]) * graph.height / 5;
				if (double.IsNaN(y))
				{
					y = 0;
				}
				double topY = y;
				double x = 0.0;
				string p = " M 0 " + y.ToString("0.####", CultureInfo.InvariantCulture);

				// 3.horizontal line to next
				i = 1;
				for (; i < reasonCodeData.numSegments - 1; i++)
				{
					x = xStep * i;
					y = (5 - reasonCodeData.blur[i]) * graph.height / 5;
					if (double.IsNaN(y))
					{
						y = 0;
					}

					p += " L " +
						x.ToString("0.####", CultureInfo.InvariantCulture) +
						" " +
						y.ToString("0.####", CultureInfo.InvariantCulture);
				}
				y = (5 - reasonCodeData.blur[i]) * graph.height / 5;
				if (double.IsNaN(y))
				{
					y = 0;
				}
				p += " L " +
					 graph.width +
					 " " +
					 y.ToString("0.####", CultureInfo.InvariantCulture);

				// 4.bottom line
				i = reasonCodeData.numSegments - 1;
				// The return trip starts at the last index, so it meets the upper curve's end
				// point at the right edge.
				y = (5 - bottomLine[i]) * graph.height / 5;
				if (double.IsNaN(y))
				{
					y = 0;
				}
				p += " L " +
					 graph.width +
					 " " +
					 y.ToString("0.####", CultureInfo.InvariantCulture);
				// The pre-decrement starts at the second-to-last point. The loop stops before
				// index 0, so the left-edge point is written below with a literal x of 0.
				for (--i; i > 0; i--)
				{
					x = xStep * i;
					y = (5 - bottomLine[i]) * graph.height / 5;
					if (double.IsNaN(y))
					{
						y = 0;
					}
					p += " L " +
						x.ToString("0.####", CultureInfo.InvariantCulture) +
						" " +
						y.ToString("0.####", CultureInfo.InvariantCulture);
				}
				y = (5 - bottomLine[i]) * graph.height / 5;
				if (double.IsNaN(y))
				{
					y = 0;
				}
				// The left-edge point of the lower series. The V that follows climbs from here to
				// topY and closes the band.
				p += " L 0 " + y.ToString("0.####", CultureInfo.InvariantCulture);

				// 5.close path
				p = p + " V " + //Top
					topY + " Z "
					;

				return p;
			}

			/// <summary>
			/// Uses the same outline as the blur band, with noise as the upper series. Because the
			/// caller passes blur as bottomLine, the noise band stacks directly on top of the blur
			/// band.
			/// </summary>
			private static string GetReasonCodeNoisePath(
				ReasonCodeGraphData reasonCodeData,
				double[] bottomLine,
				GraphProperties graph)
			{

				// 1.init
				double xStep = graph.width / (double)(reasonCodeData.numSegments - 1);

				// 2.start point
				int i = 0;
				// A NaN noise value is drawn at y 0, the same spot as a score of 5.
				double y = (5 - reasonCodeData.noise[i]) * graph.height / 5;
				if (double.IsNaN(y))
				{
					y = 0;
				}
				double topY = y;
				double x = 0.0;
				string p = " M 0 " + y.ToString("0.####", CultureInfo.InvariantCulture);

				// 3.horizontal line to next
				i = 1;
				for (; i < reasonCodeData.numSegments - 1; i++)
				{
					x = xStep * i;
					y = (5 - reasonCodeData.noise[i]) * graph.height / 5;
					if (double.IsNaN(y))
					{
						y = 0;
					}

					p += " L " +
						x.ToString("0.####", CultureInfo.InvariantCulture) +
						" " +
						y.ToString("0.####", CultureInfo.InvariantCulture);
				}
				y = (5 - reasonCodeData.noise[i]) * graph.height / 5;
				if (double.IsNaN(y))
				{
					y = 0;
				}
				p += " L " +
					 graph.width +
					 " " +
					 y.ToString("0.####", CultureInfo.InvariantCulture);

				// 4.bottom line
				i = reasonCodeData.numSegments - 1;
				// The lower edge starts at the right edge, at the last index of bottomLine.
				y = (5 - bottomLine[i]) * graph.height / 5;
				if (double.IsNaN(y))
				{
					y = 0;
				}
				p += " L " +
					 graph.width +
					 " " +
					 y.ToString("0.####", CultureInfo.InvariantCulture);
				// Walks the lower series from right to left over the interior points only. Index 0
				// is left for the explicit x 0 point.
				for (--i; i > 0; i--)
				{
					x = xStep * i;
					y = (5 - bottomLine[i]) * graph.height / 5;
					if (double.IsNaN(y))
					{
						y = 0;
					}
					p += " L " +
						x.ToString("0.####", CultureInfo.InvariantCulture) +
						" " +
						y.ToString("0.####", CultureInfo.InvariantCulture);
				}
				y = (5 - bottomLine[i]) * graph.height / 5;
				if (double.IsNaN(y))
				{
					y = 0;
				}
				// With the left-edge lower point in place, the closing V joins back to the
				// starting noise point.
				p += " L 0 " + y.ToString("0.####", CultureInfo.InvariantCulture);

				// 5.close path
				p = p + " V " + //Top
					topY + " Z "
					;

				return p;
			}

			/// <summary>
			/// Builds the area above the tiling curve. After the last point at the right edge, the
			/// path goes up to y 0, left along the top to x 0, and down to the first tiling point.
			/// This fills the region for scores above the tiling value.
			/// </summary>
			private static string GetReasonCodeTilingPath(
				ReasonCodeGraphData reasonCodeData,
				GraphProperties graph)
			{

				// 1.init
				double xStep = graph.width / (double)(reasonCodeData.numSegments - 1);

				// 2.start point
				int i = 0;
				// A NaN tiling value is put at y 0, so on that side the area has no height.
				double y = (5 - reasonCodeData.tiling[i]) * graph.height / 5;
				if (double.IsNaN(y))
				{
					y = 0;
				}
				double topY = y;
				double x = 0.0;
				string p = " M 0 " + y.ToString("0.####", CultureInfo.InvariantCulture);

				// 3.horizontal line to next
				i = 1;
				for (; i < reasonCodeData.numSegments - 1; i++)
				{
					x = xStep * i;
					y = (5 - reasonCodeData.tiling[i]) * graph.height / 5;
					if (double.IsNaN(y))
					{
						y = 0;
					}

					p += " L " +
						x.ToString("0.####", CultureInfo.InvariantCulture) +
						" " +
						y.ToString("0.####", CultureInfo.InvariantCulture);
				}
				y = (5 - reasonCodeData.tiling[i]) * graph.height / 5;
				if (double.IsNaN(y))
				{
					y = 0;
				}
				// graph.width is a whole number, so it is written directly with the invariant
				// culture rather than with the four-decimal format.
				p += " L " +
					graph.width.ToString(CultureInfo.InvariantCulture) +
					" " +
					y.ToString("0.####", CultureInfo.InvariantCulture);

				// 4.top line
				p += " V 0 H 0 ";

				// 5.close path
				p = p + " V " + //Top
					topY + " Z "
					;

				// The result is a closed path string used as the d attribute of the tiling layer.
				return p;
			}

			//-------------------------------------------------------
			// draw Histogram using HistogramData_New
			// optimized speed for 500 plus bins
			//-------------------------------------------------------
			private static void DrawHistogramBins(
				XmlDocument svgDoc,
				XmlNode svg,
				HistogramData_New histogram,
				GraphProperties graph,
				int numOfWideBins)
			{
				// Draws the first numOfWideBins entries as separate rectangles, one path per bin
				// that is above zero. Here binPercent is treated as a percentage, which is why it
				// is divided by 100.
				XmlElement g = svgDoc.CreateElement("g");
				g.SetAttribute("fill", "rgb(205,205,255)");

				//  get percent values for numOfWideBins
				double[] binPercentages = new double[numOfWideBins];
				// Only indexes below numOfWideBins are read, so binPercent must hold at least that
				// many entries.
				for (int binIndex = 0; binIndex < numOfWideBins; binIndex++)
				{
					// Converts a percentage into a fraction of the height. For example, 25 becomes
					// 0.25.
					binPercentages[binIndex] = histogram.binPercent[binIndex] / 100;
				}
				for (int wideIndex = 0; wideIndex < numOfWideBins; wideIndex++)
				{
					// Bins at zero or below get no element at all, which keeps the number of path
					// elements down when many bins are empty.
					if (histogram.binPercent[wideIndex] > 0)
					{
						// For a bin of 25 percent and height 200, y = (1 - 0.25) * 200 = 150, so
						// the bar covers the bottom 50 units.
						double y = (1 - binPercentages [wideIndex]) * graph.height;
						// wideIndex, graph.width and numOfWideBins are all whole numbers, so the
						// division truncates. For width 500 and 3 bins, the edges are 0, 166, 333
						// and 500. Neighbouring bars share the same truncated edge, so they still
						// meet.
						double x = wideIndex * graph.width / numOfWideBins;
						double nextX = (wideIndex + 1) * graph.width / numOfWideBins;
						XmlElement path = svgDoc.CreateElement("path");
						path.SetAttribute
							("d",
							 "M " + x.ToString("0.####", CultureInfo.InvariantCulture) + " " +
							 y.ToString("0.####", CultureInfo.InvariantCulture) +
							 " V " + graph.height.ToString(CultureInfo.InvariantCulture) +
							 " H " + nextX.ToString("0.####", CultureInfo.InvariantCulture) +
							 " V " + y.ToString("0.####", CultureInfo.InvariantCulture) + " z");
						g.AppendChild(path);
					}
				}

				svg.AppendChild(g);
			}

			//-------------------------------------------------------
			// draw Histogram using HistogramData_New
			// optimized speed first 500 bins
			//-------------------------------------------------------
			private static void DrawHistogramBinsDirectly(
				XmlDocument svgDoc,
				XmlNode svg,
				HistogramData_New histogram,
				GraphProperties graph)
			{
				// Draws one rectangle per bin that is above zero, over the whole binPercent array.
				// Here each value is used directly as a fraction from 0 to 1, with no division by
				// 100.
				XmlElement g = svgDoc.CreateElement("g");
				g.SetAttribute("fill", "rgb(205,205,255)");

				// The bin count is read from the array length once and kept in the loop's
				// declaration.
				for (int numOfBins = histogram.binPercent.Length, binIndex = 0; binIndex < numOfBins; binIndex++)
				{
					if (histogram.binPercent[binIndex] > 0)
					{
						double y = (1 - histogram.binPercent[binIndex]) * graph.height;
						// This is integer division like the wide-bin version, so each bar's edge
						// is truncated to a whole unit.
						double x = binIndex * graph.width / numOfBins;
						double nextX = (binIndex + 1) * graph.width / numOfBins;
						XmlElement path = svgDoc.CreateElement("path");
						path.SetAttribute
							("d",
							 "M " + x.ToString("0.####", CultureInfo.InvariantCulture) + " " +
							 y.ToString("0.####", CultureInfo.InvariantCulture) +
							 " V " + graph.height.ToString(CultureInfo.InvariantCulture) +
							 " H " + nextX.ToString("0.####", CultureInfo.InvariantCulture) +
							 " V " + y.ToString("0.####", CultureInfo.InvariantCulture) + " z");
						g.AppendChild(path);
					}
				}

				svg.AppendChild(g);
			}


			//-------------------------------------------------------
			// draw Histogram using HistogramData_New
			// original version
			//-------------------------------------------------------
			private static void DrawHistogramBins(
				XmlDocument svgDoc,
				XmlNode svg,
				HistogramData_New histogram,
				GraphGenerator.GraphProperties graph)
			{
				// Merges binPercent into 10 bars. Each bar sums numOfWindows consecutive
				// fractions, and each bar that is above zero is drawn as its own rectangle.
				XmlElement g = svgDoc.CreateElement("g");
				g.SetAttribute("fill", "rgb(205,205,255)");
				double[] dstHistogramData = new double[10];
				// For 501 bins, numOfWindows is 50 and remainedBins is 500. Bins 0 to 499 then
				// fill ten groups of 50, and bin 500 is left over.
				int numOfWindows = histogram.binPercent.Length / 10;
				int remainedBins = numOfWindows * 10;

				for (int i = 0; i < 10; i++)
				{
					double subSumOfPercent = 0f;
					for (int j = 0; j < numOfWindows; j++)
					{
						subSumOfPercent += histogram.binPercent[(i * numOfWindows) + j];
					}
					dstHistogramData[i] = subSumOfPercent;
				}
				// Only the single entry at index remainedBins is added to the last bar. With 501
				// bins, that is bin 500. With fewer than 10 bins, numOfWindows is 0, every sum is
				// 0, and bin 0 is added to bar 9.
				if (remainedBins < histogram.binPercent.Length)
				{
					dstHistogramData[9] += histogram.binPercent[remainedBins];
				}

				for (int i = 0; i < 10; i++)
				{
					if (dstHistogramData[i] > 0f)
					{
						double y = (1 - dstHistogramData[i]) * graph.height;
						// i and graph.width are whole numbers, so each bar edge is a truncated
						// tenth of the width.
						double x = i * graph.width / 10;
						double nextX = (i + 1) * graph.width / 10;
						XmlElement path = svgDoc.CreateElement("path");
						path.SetAttribute
							("d",
							 "M " + x.ToString("0.####", CultureInfo.InvariantCulture) + " " +
							 y.ToString("0.####", CultureInfo.InvariantCulture) +
							 " V " + graph.height.ToString(CultureInfo.InvariantCulture) +
							 " H " + nextX.ToString("0.####", CultureInfo.InvariantCulture) +
							 " V " + y.ToString("0.####", CultureInfo.InvariantCulture) + " z");
						g.AppendChild(path);
					}
				}

				svg.AppendChild(g);
			}

			// This version draws the bars by using a single path element.
			private static void DrawHistogramBins(
				XmlDocument svgDoc,
				XmlNode svg,
				double[] bins,
				GraphGenerator.GraphProperties graph)
			{
				// Draws every bar as one path outline, so even thousands of bins make a single
				// element. The fill color comes from graph.binColor. The bins are fractions from 0
				// to 1, and the array must not be empty.
				XmlElement g = svgDoc.CreateElement("g");
				g.SetAttribute("fill", graph.binColor);

				// The cast makes xStep fractional, so the relative h steps add up to the full
				// width without a truncation gap.
				double xStep = (double)graph.width / bins.Length;

				// The value bins[0] is right only if this is a histogram with data ranging from -infinity to +infinity.
				double y = (1 - bins[0]) * graph.height;

				// "Move to" command to be used for the first bar.
				string p = "M 0 " + y.ToString("0.####", CultureInfo.InvariantCulture) +
						   " h " + xStep.ToString("0.####", CultureInfo.InvariantCulture);

				// Each bar goes vertically to its own height and then moves right by xStep. Bars
				// at zero still take up their width along the baseline. For width 300, height 100
				// and bins 0.5, 0.2, 0: M 0 50 h 100 V 80 h 100 V 100 h 100.
				for (int i = 1; i < bins.Length; i++)
				{
					y = (1 - bins[i]) * graph.height;
					p += " V " + y.ToString("0.####", CultureInfo.InvariantCulture) +
						 " h " + xStep.ToString("0.####", CultureInfo.InvariantCulture);
				}

				// The outline drops to the baseline at the right edge, returns to x 0 and closes,
				// so the whole area under the steps is filled.
				p += " V " + graph.height.ToString(CultureInfo.InvariantCulture) + " H 0 z";

				XmlElement path = svgDoc.CreateElement("path");
				path.SetAttribute("d", p);
				g.AppendChild(path);

				svg.AppendChild(g);
			}

			//-------------------------------------------------------
			// draw Cumulative Use Percent
			//-------------------------------------------------------
			private static void DrawCumulativeLine(XmlDocument svgDoc, XmlNode svg,
												   HistogramData_New histogram,
												   GraphGenerator.GraphProperties graph)
			{
				// Plots the running total of binPercent, used as fractions, as a 1px blue line
				// with no fill.
				XmlElement g = svgDoc.CreateElement("g");
				g.SetAttribute("stroke", "rgb(25,25,255)");
				g.SetAttribute("stroke-width", "1px");
				g.SetAttribute("fill", "none");

				// The running total starts with the first bin, so the line starts at that bin's
				// own height rather than at the baseline.
				double p = histogram.binPercent[0];
				double y = (1 - p) * graph.height;
				double x = 0.0;
				string path = " M " + x.ToString("0.####", CultureInfo.InvariantCulture) + " " +
							  y.ToString("0.####", CultureInfo.InvariantCulture);

				for (int i = 1; i < histogram.binPercent.Length; i++)
				{
					p += ((double)histogram.binPercent[i]);
					y = (1 - p) * graph.height;
					// Casting width to double before dividing spreads the points from x 0 to
					// exactly graph.width. For bins 0.2, 0.3, 0.5, width 200 and height 100, the
					// points are (0,80), (100,50) and (200,0). A one-entry array gives only the
					// move command.
					x = (double)graph.width * i / (histogram.binPercent.Length - 1);
					path += " L " + x.ToString("0.####", CultureInfo.InvariantCulture) +
							" " + y.ToString("0.####", CultureInfo.InvariantCulture);
				}

				XmlElement lineElement = svgDoc.CreateElement("path");
				lineElement.SetAttribute("d", path);
				g.AppendChild(lineElement);

				svg.AppendChild(g);
			}

			/// <summary>
			/// Uses the same loop shape as DrawCumulativeLine but reads cumulativePercent. Its
			/// entries are summed as well, so the point at i plots the sum of cumulativePercent[0]
			/// through cumulativePercent[i].
			/// </summary>
			private static void DrawCumulativeLineUsingCumulativePercent(XmlDocument svgDoc, XmlNode svg,
                                               HistogramData_New histogram,
                                               GraphGenerator.GraphProperties graph)
            {
                XmlElement g = svgDoc.CreateElement("g");
                g.SetAttribute("stroke", "rgb(25,25,255)");
                g.SetAttribute("stroke-width", "1px");
                g.SetAttribute("fill", "none");

                double p = histogram.cumulativePercent[0];
                double y = (1 - p) * graph.height;
                double x = 0.0;
                string path = " M " + x.ToString("0.####", CultureInfo.InvariantCulture) + " " +
                              y.ToString("0.####", CultureInfo.InvariantCulture);

                for (int i = 1; i < histogram.cumulativePercent.Length; i++)
                {
                    p += histogram.cumulativePercent[i];
                    y = (1 - p) * graph.height;
                    // The x spacing spreads the points across the full width, as in
                    // DrawCumulativeLine, using cumulativePercent's own length.
                    x = (double)graph.width * i / (histogram.cumulativePercent.Length - 1);
                    path += " L " + x.ToString("0.####", CultureInfo.InvariantCulture) +
                            " " + y.ToString("0.####", CultureInfo.InvariantCulture);
                }

                XmlElement lineElement = svgDoc.CreateElement("path");
                lineElement.SetAttribute("d", path);
                g.AppendChild(lineElement);

                svg.AppendChild(g);
            }

			//-------------------------------------------------------
			// draw Histogram Threshold using HistogramData_New
			//-------------------------------------------------------
			private static void DrawHistogramThreshold
				(XmlDocument svgDoc,
				 XmlNode svg,
				 HistogramData_New histogram,
				 GraphGenerator.GraphProperties graph,
				 double threshold)
			{
                // Uses 5 as the value that maps to the right edge, which matches the 0-to-5 score
                // scale.
                DrawHistogramThreshold(svgDoc, svg, histogram, graph, threshold, 5);
			}

            /// <summary>
            /// Draws a red L-shaped marker. It runs from the left edge at the height of
            /// percentBelow across to the threshold's x, then down to the baseline.
            /// </summary>
            private static void DrawHistogramThreshold
                (XmlDocument svgDoc,
                 XmlNode svg,
                 HistogramData_New histogram,
                 GraphGenerator.GraphProperties graph,
                 double threshold,
                 double maxThresholdValue)
            {
                // NaN check
                if (Double.IsNaN(histogram.percentBelow) || Double.IsNaN(threshold))
                {
                    // If either value is NaN, nothing is appended, not even an empty group.
                    return;
                }

                XmlElement g = svgDoc.CreateElement("g");
                g.SetAttribute("stroke-width", "1px");
                g.SetAttribute("stroke", "red");
                g.SetAttribute("fill", "none");
                XmlElement path = svgDoc.CreateElement("path");
                // For threshold 2.5, maxThresholdValue 5 and width 400, x = 200. For percentBelow
                // 0.3 and height 100, y = 70. maxThresholdValue must not be 0.
                double x = threshold * graph.width / maxThresholdValue;
                double y = (1 - histogram.percentBelow) * graph.height;

                path.SetAttribute("d", "M 0 " + y.ToString("0.####", CultureInfo.InvariantCulture) +
                                       " H " + x.ToString("0.####", CultureInfo.InvariantCulture) +
                                       " V " + graph.height.ToString("0.####", CultureInfo.InvariantCulture));

                g.AppendChild(path);
                svg.AppendChild(g);

            }

			//-------------------------------------------------------
			// draw bin histograms using HistogramData
			//-------------------------------------------------------
			private static void DrawHistogramBins(XmlDocument svgDoc, XmlNode svg,
												  HistogramData histogram, GraphProperties graph)
			{
				// Expects binPercent to hold 501 fractions. It merges them into 10 bars of 50 bins
				// each and draws one rectangle per bar that is above zero.
				XmlElement g = svgDoc.CreateElement("g");
				g.SetAttribute("fill", "rgb(205,205,255)");
				double[] binValue = new double[10];

				for (int i = 0; i < 10; i++)
				{
					double sum = 0;
					for (int j = 0; j < 50; j++)
					{
						// i * 500 / 10 equals i * 50, so bar 3 sums indices 150 through 199.
						sum += histogram.binPercent[(i * 500 / 10) + j];
					}
					binValue[i] = sum;
				}
				// Index 500 is outside the ten groups of 50, so it is added to the last bar.
				binValue[9] += histogram.binPercent[500];

				for (int i = 0; i < 10; i++)
				{
					if (binValue[i] > 0)
					{
						double y = (1 - binValue[i]) * graph.height;
						// This is integer division, so each bar edge is a truncated tenth of the
						// width.
						double x = i * graph.width / 10;
						double nextX = (i + 1) * graph.width / 10;
						XmlElement path = svgDoc.CreateElement("path");
						path.SetAttribute
							("d",
							 "M " + x.ToString("0.####", CultureInfo.InvariantCulture) +
							 " " + y.ToString("0.####", CultureInfo.InvariantCulture) +
							 " V " + graph.height.ToString(CultureInfo.InvariantCulture) +
							 " H " + nextX.ToString("0.####", CultureInfo.InvariantCulture) +
							 " V " + y.ToString("0.####", CultureInfo.InvariantCulture) + " z");
						g.AppendChild(path);
					}
				}

				svg.AppendChild(g);
			}

			//-------------------------------------------------------
			// draw Cumulative Use Percent
			//-------------------------------------------------------
			private static void DrawCumulativeLine(
				XmlDocument svgDoc, XmlNode svg, HistogramData histogram, GraphGenerator.GraphProperties graph)
			{
				// Uses the same running-total line as the HistogramData_New overload. Each point's
				// y is one minus the sum of the fractions so far.
				XmlElement g = svgDoc.CreateElement("g");
				g.SetAttribute("stroke", "rgb(25,25,255)");
				g.SetAttribute("stroke-width", "1px");
				g.SetAttribute("fill", "none");

				double p = histogram.binPercent[0];
				double y = (1 - p) * graph.height;
				double x = 0.0;
				string path = " M " + x.ToString("0.####", CultureInfo.InvariantCulture) + " " +
							  y.ToString("0.####", CultureInfo.InvariantCulture);

				for (int i = 1; i < histogram.binPercent.Length; i++)
				{
					p += ((double)histogram.binPercent[i]);
					y = (1 - p) * graph.height;
					// The cast to double puts the first point at x 0 and the last at exactly
					// graph.width.
					x = (double)graph.width * i / (histogram.binPercent.Length - 1);
					path += " L " + x.ToString("0.####", CultureInfo.InvariantCulture) +
							" " + y.ToString("0.####", CultureInfo.InvariantCulture);
				}

				XmlElement lineElement = svgDoc.CreateElement("path");
				lineElement.SetAttribute("d", path);
				g.AppendChild(lineElement);

				svg.AppendChild(g);
			}

			//-------------------------------------------------------
			// draw Histogram Threshold using HistogramData
			//-------------------------------------------------------
			private static void DrawHistogramThreshold
				(XmlDocument svgDoc,
				 XmlNode svg,
				 HistogramData histogram,
				 GraphGenerator.GraphProperties graph,
				 double threshold)
			{
				// Draws the same red L-shaped marker as the HistogramData_New version, with the
				// right edge fixed at a threshold of 5.
				XmlElement g = svgDoc.CreateElement("g");
				g.SetAttribute("stroke-width", "1px");
				g.SetAttribute("stroke", "red");
				g.SetAttribute("fill", "none");
				XmlElement path = svgDoc.CreateElement("path");
				// For threshold 4 and width 500, x = 4 * 500 / 5 = 400.
				double x = threshold * graph.width / 5;
				double y = (1 - histogram.percentBelow) * graph.height;

				path.SetAttribute("d", "M 0 " + y.ToString("0.####", CultureInfo.InvariantCulture) +
									   " H " + x.ToString("0.####", CultureInfo.InvariantCulture) +
									   " V " + graph.height.ToString("0.####", CultureInfo.InvariantCulture));

				g.AppendChild(path);
				svg.AppendChild(g);
			}

			//-------------------------------------------------------
			// draw TimeCode on Cartesian X Axis
			//-------------------------------------------------------
			private static void DrawTimecodeLabels(
				XmlDocument svgDoc, XmlNode svg, StreamInfo stream, GraphProperties graph)
			{
				// Places evenly spaced timecode labels along the x axis, 20 units below the bottom
				// of the plot, and centers each one on its tick.
				XmlElement g = svgDoc.CreateElement("g");
				g.SetAttribute("font-size", "12px");
				int y = graph.height + 20;

				// The step is a whole number, graph.width / graph.xTicks, and xTicks must not be
				// larger than the width. For width 600 and xTicks 6, labels fall at 0, 100 and so
				// on up to 600, seven in all. For width 500 and xTicks 3, they fall at 0, 166, 332
				// and 498.
				for (int x = 0; x <= graph.width; x += graph.width / graph.xTicks)
				{
					XmlElement text = svgDoc.CreateElement("text");
					text.SetAttribute("x", x.ToString(CultureInfo.InvariantCulture));
					text.SetAttribute("y", y.ToString(CultureInfo.InvariantCulture));
					text.SetAttribute("text-anchor", "middle");
					// The frame is worked out in proportion to the position. For frameCount 3000,
					// width 600 and x 300, the frame is 1500.
					int frameNo = x * stream.frameCount / graph.width;
					// The label text comes from TimecodeString, using the stream's frame rate and
					// drop-frame flag.
					text.InnerText = TimecodeString(frameNo, stream.frameRate, stream.dropFrame);
					g.AppendChild(text);
				}

				svg.AppendChild(g);
			}

			//-------------------------------------------------------
			// draw TimeCode on Cartesian X Axis: using frame nodes and original delay frame number
			//-------------------------------------------------------
			private static void DrawTimecodeLabelsUsingOrgDelayFrameNo(
				XmlDocument svgDoc, XmlNode svg, StreamInfo stream, GraphProperties graph, ref XmlNodeList frameNodes)
			{
				// Labels the axis from actual frame nodes instead of a plain frame count. Each
				// label reads a node's Index attribute and adds stream.OriginalDelayFrameNo. The
				// right-most label always shows the last node.
				XmlElement g = svgDoc.CreateElement("g");
				g.SetAttribute("font-size", "12px");
				int y = graph.height + 20;

				int x = 0;
				// The strict less-than stops the loop before the right edge. For width 600 and
				// xTicks 6, it labels 0 to 500 and exits with x at 600, where the last-node label
				// goes.
				for (x = 0; x < graph.width; x += graph.width / graph.xTicks)
				{
					XmlElement text = svgDoc.CreateElement("text");
					text.SetAttribute("x", x.ToString(CultureInfo.InvariantCulture));
					text.SetAttribute("y", y.ToString(CultureInfo.InvariantCulture));
					text.SetAttribute("text-anchor", "middle");
					// The position is scaled to a node index. For 1200 nodes, width 600 and x 300,
					// the index is 600.
					int index = x * frameNodes.Count / graph.width;
					int frameNo = GetFrameIndexNo(ref frameNodes, index) + stream.OriginalDelayFrameNo;
					text.InnerText = TimecodeString(frameNo, stream.frameRate, stream.dropFrame);
					g.AppendChild(text);
				}

				//end of the node
				XmlElement textLastNodes = svgDoc.CreateElement("text");
				textLastNodes.SetAttribute("x", x.ToString(CultureInfo.InvariantCulture));
				textLastNodes.SetAttribute("y", y.ToString(CultureInfo.InvariantCulture));
				textLastNodes.SetAttribute("text-anchor", "middle");
				// The last label always uses the final node. With an empty list, GetFrameIndexNo
				// returns 0, so the label shows only OriginalDelayFrameNo.
				int lastNodeFrameNo = GetFrameIndexNo(ref frameNodes, frameNodes.Count - 1) + stream.OriginalDelayFrameNo;
				textLastNodes.InnerText = TimecodeString(lastNodeFrameNo, stream.frameRate, stream.dropFrame);
				g.AppendChild(textLastNodes);

				svg.AppendChild(g);
			}

			/// <summary>
			/// Returns the integer Index attribute of the node at the given position, or 0 when
			/// there is no such node, no attribute, or no parsable value. XmlNodeList.Item returns
			/// null for an index out of range, so this includes -1.
			/// </summary>
			private static int GetFrameIndexNo(ref XmlNodeList frameNodes, int index)
			{
				int result = 0;

				XmlNode node = frameNodes.Item(index);
				if (node != null)
				{
					XmlAttribute attrNode = node.Attributes["Index"];
					if (attrNode != null)
					{
						string _frameNo = attrNode.Value;

						int frameNo = 0;
						// NumberStyles.Any allows surrounding white space, signs and group
						// separators. It still rejects text that does not fit in an int.
						if (int.TryParse(_frameNo, NumberStyles.Any, CultureInfo.InvariantCulture, out frameNo))
						{
							result = frameNo;
						}
					}
				}

				return result;
			}
		}
	}
}

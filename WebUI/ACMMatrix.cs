/*
 * Builds an HTML fragment that draws a track layout as three rows of floated, inline-styled div
 * boxes: a title row, a row numbering sixteen tracks, and a row for one named preset. GetACMMatrix
 * fetches three layouts from the GetMapPresetType switch and passes each to PaintACMMatrix. The
 * title and number rows use fixed keys, and the preset row uses the key stored by the constructor.
 * Each call to PaintACMMatrix also gets a row index and a height factor. PaintACMMatrix turns a
 * layout's groups and elements into nested divs, deriving every pixel width from track spans and
 * the shared static sizes and colors. Layouts are small structs rebuilt on every lookup, and the
 * only per-instance state is the preset key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

/// <summary>
/// Each GetACMMatrix call rebuilds all three layouts and the whole string from scratch, because
/// nothing but the key persists between calls. Repeated calls on one instance therefore return
/// identical markup. The sizes and colors below are static and not readonly, so a change to any of
/// them affects every instance in the process, including instances already constructed.
/// </summary>
public class ACMMatrix
{
    /// <summary>
    /// Held per instance, so GetACMMatrix renders the preset passed to this ACMMatrix's
    /// constructor.
    /// </summary>
    private string _acmType = string.Empty;
    /// <summary>
    /// Base height in pixels of one row. The Label and Header rows use it as is (30px), and the
    /// preset row doubles it to 60px.
    /// </summary>
    private static int colHeight = 30; //Height of column
    /// <summary>
    /// Width in pixels of one audio track. Sixteen tracks give a 800px content width for the Label
    /// row.
    /// </summary>
    private static int colWidth = 50; //Width of 1 unit of column
    /// <summary>
    /// Set on each group box rather than on the element cells, which inherit it through ordinary
    /// CSS inheritance. The value is in em, so the text scales with the font size of whatever page
    /// element hosts the matrix. All box widths and heights stay in fixed pixels, so a larger host
    /// font leaves less room for each label inside the same 50px track cell.
    /// </summary>
    private static string fontSize = "0.8em"; // font-size
    /// <summary>
    /// Painted on the group boxes only. The element cells set no background, so the group's color
    /// shows through them. A cell with empty content, such as the blank block in 12c, therefore
    /// looks the same as the rest of its box.
    /// </summary>
    private static string backgroundColor = "#fff"; // background-color
    /// <summary>
    /// Applied as the text color of each element cell. The group boxes never set a color of their
    /// own, and every label the painter writes sits inside a cell, so this value decides the color
    /// of all visible text.
    /// </summary>
    private static string fontColor = "#000"; // font-color
    /// <summary>
    /// Used together with border-style:solid and border-width:1px on every group box. Element cells
    /// carry no border at all, so lines appear only at group edges. This is why the four numbered
    /// cells inside one Header group show no lines between them.
    /// </summary>
    private static string borderColor = "#000"; // border-color

    #region public interface
    /// <summary>
    /// A null acmType throws NullReferenceException from Replace, and this happens before any state
    /// is set.
    /// </summary>
    public ACMMatrix(string acmType)
    {
        // Removes every occurrence of "R123", not only a prefix. For example "R123DMS5" becomes
        // "DMS5", and that result is matched against the preset keys. A value that matches no key
        // after removal renders the "No valid ACM group found" row.
        _acmType = acmType.Replace("R123", string.Empty);
    }

    /// <summary>
    /// Returns the HTML for three stacked rows in a fixed order: the title row (index 0), the track
    /// number row (index 1) and the preset row (index 2). The index decides which row keeps its top
    /// border, so this order cannot be changed freely.
    /// </summary>
    public string GetACMMatrix()
    {
        // The preset row is twice as tall as the others (30 * 2 = 60px), so that multi-line
        // channel labels have room.
        var renderDivRowHeightFactor = 2f;

        // Holds the finished markup. The first PaintACMMatrix call assigns it and the next two
        // append to it, so the result is exactly the three row blocks, with nothing between or
        // around them.
        var sb = string.Empty;

        // The lookups pass fixed keys for the title and number rows, so those two rows never
        // depend on the constructor argument.
        var acmType = GetMapPresetType(_acmType);
        // The three lookups are independent of each other and of painting, so the order in which
        // they run does not matter. Only the order of the PaintACMMatrix calls below decides which
        // row appears where.
        var acmHeaderType = GetMapPresetType("Header");
        // MapPresetType is a struct, so each variable here holds its own value. The Groups list
        // inside it is a reference, but every lookup builds new lists, so no two of these
        // variables point at the same list.
        var acmLabelType = GetMapPresetType("Label");

        // Only the first row is given index 0, which keeps its top border. The later rows drop
        // theirs so that adjacent rows share a single 1px line instead of drawing a 2px seam.
        sb = PaintACMMatrix(acmLabelType, 0, 1f);
        // Uses a fixed 1f factor so the number row has the same 30px height as the title row. The
        // preset row is the only one whose height comes from the local factor.
        sb += PaintACMMatrix(acmHeaderType, 1, 1f);
        // The preset row's width is not forced to match the others. It equals the tracks its
        // groups span. For example, DMS9's six tracks give 300px of content plus two 1px borders,
        // a 302px box that sits under header numbers 1 to 6.
        sb += PaintACMMatrix(acmType, 2, renderDivRowHeightFactor);

        // The returned string is three sibling divs with ids group0, group1 and group2 and no
        // enclosing element, so the caller places them directly in its own container.
        return sb;
    }

    #endregion

    /// <summary>
    /// Paint the ACMMatrix using the provided MapProvided. It will also calculate the positions of DIV elements
    /// </summary>
    /// <returns>Full HTML of a ACM Matrix</returns>
    private string PaintACMMatrix(MapPresetType getACMType, int index, float heightFactor)
    {
        // Gives a float, so a factor of 2f yields 60 and prints as "60" in the style string.
        var divHeight = colHeight * heightFactor;

        // The wrapper id is built from the row index, so the title, number and preset rows get
        // group0, group1 and group2. The wrapper carries no style of its own; all sizing and
        // borders live on the floated group boxes inside it.
        var renderACM = "<div id=\"group" + index + "\">";

        // Counts the groups already emitted. It drives both the border handling and the element
        // ids, so it must only increase, once per group, at the end of the loop.
        int leftMargin = 0;
        // Computed once before the loop because it depends only on the row index. It is then
        // copied into the style of every group box in the row, not only the first, so no box in
        // rows 1 and 2 draws a top edge.
        string diff = "";
        // Stays empty while the first group is written, so the row's left edge is that group's
        // left border and no other group draws one.
        string diff1 = "";
        // Rows after the first lose their top border. The bottom border of the row above then
        // serves as the divider.
        if (index != 0)
        {
            // Placed in the style attribute directly before diff1 and the width. The trailing
            // semicolon keeps the declarations apart when both overrides are present in the same
            // group.
            diff = "border-top-style:none;";
        }


        // Groups are written in list order and float left, so list order is left-to-right screen
        // order. Every group needs at least one element, and every element needs cols of 1 or
        // more. An empty Elements list or a zero span makes the divisor for divWidth1 zero, and
        // that integer division then throws DivideByZeroException. A null Elements list throws
        // NullReferenceException here.
        foreach (Group clsGrp in getACMType.Groups)
        {
            // Starts at 1 so the product below equals the element's own span when the group has a
            // single element.
            int subGrpCol = 1;

            // Multiplies the spans instead of adding them. This yields the group's track count
            // only when the group has one element, or when every element has cols = 1. Every
            // preset in GetMapPresetType follows that shape, so a new preset that mixes spans
            // inside one group would get a different width.
            foreach (Element cls in clsGrp.Elements)
            {
                // As a worked case of the mixed shape, spans 2 and 1 in one group give subGrpCol 2
                // and Count 2. The box then becomes 50 * 2 * 2 = 200px wide, the width of four
                // Header cells, while divWidth1 is 200 / 4 = 50.
                subGrpCol = subGrpCol * cls.cols;
            }

            // The first group keeps both side borders. Every later group removes its left border
            // and one pixel of width, so each box adds exactly its nominal width. For example, the
            // Header row is 202 + 200 + 200 + 200 = 802px wide, and that matches the single 800px
            // Label box plus its two 1px borders.
            int border = 0;
            // True from the second group on, because leftMargin is 0 only before its first
            // increment at the end of the loop body.
            if (leftMargin != 0)
            {
                // Once this is set it is never cleared for the rest of the row. That is enough
                // because only the first group has leftMargin 0.
                diff1 = "border-left-style:none;";

                // This 1px is taken from the group width and again from each element width below.
                // For example, a later group of two 1-track cells is written as a 99px box holding
                // two 49px cells. A later group of four 1-track cells is a 199px box holding four
                // 49px cells.
                border = 1;
            }

            // The group width in pixels is 50 times the tracks it spans. For example, four 1-track
            // elements give 50 * 4 * 1 = 200, and one 4-track element ("(Silent)" in DMS19) gives
            // 50 * 1 * 4 = 200.
            var divWidth = colWidth * clsGrp.Elements.Count * subGrpCol;

            // The width is reduced by the removed left border, so a 200px group after the first is
            // written as 199px.
            renderACM = renderACM + "<div id =\"" + leftMargin + "\" style=\"float:left; font-size:" + fontSize + "; border-color:" + borderColor + "; vertical-align:middle; background-color:" + backgroundColor + "; border-style:solid;border-width:1px; " + diff + diff1 + " width:" + (divWidth - border) + "px; height:" + divHeight + "px; \">";


            // Under the group shapes described above this division is exact and always yields
            // colWidth (50). For example, 200 / (4 * 1) = 50, and 100 / (1 * 2) = 50.
            int divWidth1 = ((divWidth) / (clsGrp.Elements.Count * subGrpCol));
            // Element index within the group, reset for every group. Together with leftMargin it
            // forms cell ids such as 1_0 for the first cell of the second group. Both counters
            // restart in every row.
            int i1 = 0;
            // Collects this group's cells separately so that they can be placed inside the group
            // box. The box is opened before this loop and closed right after it.
            string grps = string.Empty;
            // Second pass over the same elements, now emitting one floated cell for each, in list
            // order. line-height stays 30px in every row. In the 30px title and number rows, a
            // one-line label is therefore centred vertically in the group box, even though its
            // cell is only 20px tall. In the 60px preset row, each wrapped line of a label takes
            // 30px of the box's height.
            foreach (Element cls in clsGrp.Elements)
            {
                // The element width is its span times 50, minus the same 1px correction as its
                // group. For example, a 2-track element in a later group gets 99px. Its height is
                // 10px less than the row (20px or 50px), while line-height stays 30px whatever the
                // row height.
                grps = grps + "<div id =\"" + leftMargin + "_" + i1 + "\" style=\"color:" + fontColor + "; position: relative;left:0px; float:left; vertical-align: middle; line-height:30px; width:" + (divWidth1 * cls.cols - border) + "px; height:" + (divHeight - 10) + "px; text-align:center \">";
                // Content is added to the markup as is, and the newlines inside it count as
                // ordinary HTML whitespace.
                grps = grps + cls.content + "</div>";

                // Advanced only after the cell is written, so the first cell of each group is
                // numbered 0.
                i1++;
            }

            // Appends the cells and closes the group box. A group whose only element has empty
            // content still yields a fully sized, bordered box, because the width comes from cols
            // and not from the text.
            renderACM = renderACM + grps + "</div>";
            // Advancing here, after the group is written, makes the first group's id and border
            // state refer to 0.
            leftMargin++;
        }

        // Closes the row wrapper opened before the loop. Each call returns a self-contained block,
        // which is why the results can simply be concatenated in GetACMMatrix.
        renderACM += "</div>";

        // Only returns the built markup. No field is read for writing or changed, so painting a
        // row has no effect on the instance or on later calls.
        return renderACM;

    }

    /// <summary>
    /// One labelled box in a row. Its Elements are laid out left to right inside it.
    /// </summary>
    private struct Group { public List<Element> Elements { get; set; } }

    /// <summary>
    /// cols is the number of audio tracks the element covers, each track being colWidth pixels
    /// wide. content is the visible label.
    /// </summary>
    private struct Element { public int cols { get; set; } public string content { get; set; } }

    /// <summary>
    /// An ordered list of groups, drawn left to right starting at track 1.
    /// </summary>
    private struct MapPresetType { public List<Group> Groups { get; set; } }

    /// <summary>
    /// Get the preset configuration of ACMMatrix by choosing the appropriate parameter value
    /// </summary>
    /// <returns>A MapPresetType Type Object</returns>
    private static MapPresetType GetMapPresetType(string preset)
    {
        // MapPresetType is a struct, so this is a fresh value and the caller receives a copy of
        // it.
        var t = new MapPresetType();

        // Matching is exact and case-sensitive, so a key such as dms5, or one with surrounding
        // spaces, falls through to default. So does the empty string left behind when the
        // constructor argument was exactly R123.
        switch (preset)
        {
            // Spans all 16 tracks (800px), so it fixes the full width that the Header row has to
            // match.
            case "Label":
                // One element spanning 16 tracks gives subGrpCol 16 and divWidth 50 * 1 * 16 =
                // 800. divWidth1 is then 800 / 16 = 50, so the single cell is 50 * 16 = 800px wide
                // and fills its box. With border 0, the outer width is 802px.
                t.Groups = new List<Group>
                   {
                       new Group { Elements = new List<Element> { new Element { cols = 16, content = "AUDIO TRACK NUMBER" } }
                    }
                   };
                break;
            // Four groups of four 1-track cells, so the number row shows dividers after tracks 4,
            // 8 and 12.
            case "Header":

                // Each group gives divWidth 50 * 4 * 1 = 200 and divWidth1 50. The first group's
                // cells are 50px, and the later groups' cells are 49px each, because the 1px
                // correction is removed from every cell of a non-first group.
                t.Groups = new List<Group>
                   {
                       new Group { Elements = new List<Element> { new Element { cols = 1, content = "1" },
                                                                  new Element { cols = 1, content = "2" },
                                                                  new Element { cols = 1, content = "3" },
                                                                  new Element { cols = 1, content = "4" } }
                                 },
                       new Group { Elements = new List<Element> { new Element { cols = 1, content = "5" },
                                                                  new Element { cols = 1, content = "6" },
                                                                  new Element { cols = 1, content = "7" },
                                                                  new Element { cols = 1, content = "8" } }
                                 },
                       new Group { Elements = new List<Element> { new Element { cols = 1, content = "9" },
                                                                  new Element { cols = 1, content = "10" },
                                                                  new Element { cols = 1, content = "11" },
                                                                  new Element { cols = 1, content = "12" } }
                                 },
                       new Group { Elements = new List<Element> { new Element { cols = 1, content = "13" },
                                                                  new Element { cols = 1, content = "14" },
                                                                  new Element { cols = 1, content = "15" },
                                                                  new Element { cols = 1, content = "16" } }
                                 }

                   };
                break;
            // The DMS layouts do not all fill the 16 tracks. For example, DMS1 is a single 50px
            // box, and the rest of the row stays empty.
            case "DMS1":
                // One 1-track element in the first group gives subGrpCol 1, divWidth 50 and border
                // 0. The box therefore has 50px of content between two 1px borders, sitting under
                // header number 1.
                t.Groups = new List<Group>
                    {
                       new Group { Elements = new List<Element> { new Element { cols = 1, content = "C Ⓜ" } } }
                   };
                break;
            // Two 1-track cells in one group make a 100px box under header numbers 1 and 2, with
            // no line between the two labels.
            case "DMS2":
                t.Groups = new List<Group>
                    {
                       new Group { Elements = new List<Element> { new Element { cols = 1, content = "L Ⓢ" },
                                                                  new Element { cols = 1, content = "R Ⓢ" } } }
                   };
                break;
            // Three tracks give 150px of content. The box ends after track 3, inside the first
            // header group, where the header itself draws no divider.
            case "DMS3":
                t.Groups = new List<Group>
                    {
                       new Group { Elements = new List<Element> { new Element { cols = 1, content = "L" },
                                                                  new Element { cols = 1, content = "R" },
                                                                  new Element { cols = 1, content = "C" } } }
                   };
                break;
            // Same three-track, 150px shape as DMS3. Only the third label differs, and its longer
            // text has just a 50px-wide cell in which to break.
            case "DMS4":
                t.Groups = new List<Group>
                    {
                       new Group { Elements = new List<Element> { new Element { cols = 1, content = "L" },
                                                                  new Element { cols = 1, content = "R" },
                                                                  new Element { cols = 1, content = "Back Center" } } }
                   };
                break;
            // Four tracks make a 202px outer box, the same as the first Header group, so both
            // right edges end on the divider after header number 4.
            case "DMS5":
                t.Groups = new List<Group>
                    {
                       new Group { Elements = new List<Element> { new Element { cols = 1, content = "L" },
                                                                  new Element { cols = 1, content = "R" },
                                                                  new Element { cols = 1, content = "L Sur" },
                                                                  new Element { cols = 1, content = "R Sur" } } }
                   };
                break;
            // Also four tracks and 202px wide. It differs from DMS5 only in its last two labels.
            case "DMS6":
                t.Groups = new List<Group>
                    {
                       new Group { Elements = new List<Element> { new Element { cols = 1, content = "L" },
                                                                  new Element { cols = 1, content = "R" },
                                                                  new Element { cols = 1, content = "C" },
                                                                  new Element { cols = 1, content = "Back C" } } }
                   };
                break;
            // Five 1-track cells give 250px of content, so the box ends after track 5, one track
            // into the second header group.
            case "DMS7":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "L" },
                                                                   new Element { cols = 1, content = "R" },
                                                                   new Element { cols = 1, content = "C" },
                                                                   new Element { cols = 1, content = "L Sur" },
                                                                   new Element { cols = 1, content = "R Sur" } } }
                    };
                break;
            // Five tracks like DMS7, with the side pair on tracks 4 and 5 where DMS7 has the
            // surround pair.
            case "DMS8":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "L" },
                                                                   new Element { cols = 1, content = "R" },
                                                                   new Element { cols = 1, content = "C" },
                                                                   new Element { cols = 1, content = "Side L" },
                                                                   new Element { cols = 1, content = "Side R" } } }
                    };
                break;
            // Six tracks give 300px of content. Every cell is 50px wide because this is the row's
            // first and only group.
            case "DMS9":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "L" },
                                                                   new Element { cols = 1, content = "R" },
                                                                   new Element { cols = 1, content = "C" },
                                                                   new Element { cols = 1, content = "LFE" },
                                                                   new Element { cols = 1, content = "L Sur" },
                                                                   new Element { cols = 1, content = "R Sur" } } }
                    };
                break;
            // Six tracks as in DMS9, with Back C and the side pair on tracks 4 to 6 where DMS9 has
            // LFE and the surround pair.
            case "DMS10":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "L" },
                                                                   new Element { cols = 1, content = "R" },
                                                                   new Element { cols = 1, content = "C" },
                                                                   new Element { cols = 1, content = "Back C" },
                                                                   new Element { cols = 1, content = "Side L" },
                                                                   new Element { cols = 1, content = "Side R" } } }
                    };
                break;
            // Seven tracks, 350px, repeating DMS9's six labels in the same order and adding Back C
            // on track 7.
            case "DMS11":
                t.Groups = new List<Group>
                        {
                            new Group { Elements = new List<Element> { new Element { cols = 1, content = "L" },
                                                                       new Element { cols = 1, content = "R" },
                                                                       new Element { cols = 1, content = "C" },
                                                                       new Element { cols = 1, content = "LFE" },
                                                                       new Element { cols = 1, content = "L Sur" },
                                                                       new Element { cols = 1, content = "R Sur" },
                                                                       new Element { cols = 1, content = "Back C" } } }
                         };
                break;
            // Seven tracks. The initializer is split across more lines than its neighbours, but
            // the layout is still one group of seven 1-track cells.
            case "DMS12":
                t.Groups = new List<Group>
                        {
                            new Group {
                                Elements = new List<Element> { new Element { cols = 1, content = "L" },
                                                               new Element { cols = 1, content = "R" },
                                                               new Element { cols = 1, content = "C" },
                                                               new Element { cols = 1, content = "L Sur" },
                                                               new Element { cols = 1, content = "R Sur" },
                                                               new Element { cols = 1, content = "Front L of C" },
                                                               new Element { cols = 1, content = "Front R of C" } } }
                        };
                break;
            // Seven tracks, 350px. The front-of-centre pair sits on tracks 4 and 5 and the side
            // pair on tracks 6 and 7.
            case "DMS13":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "L" },
                                                                   new Element { cols = 1, content = "R" },
                                                                   new Element { cols = 1, content = "C" },
                                                                   new Element { cols = 1, content = "Front L of C" },
                                                                   new Element { cols = 1, content = "Front R of C" },
                                                                   new Element { cols = 1, content = "Side L" },
                                                                   new Element { cols = 1, content = "Side R" } } }
                    };
                break;
            // Eight tracks make a 402px outer box, equal to the first two Header groups (202 +
            // 200), so it ends on the divider after header number 8.
            case "DMS14":
                t.Groups = new List<Group>
                    {
                        new Group {
                        Elements = new List<Element> { new Element { cols = 1, content = "L" },
                                                       new Element { cols = 1, content = "R" },
                                                       new Element { cols = 1, content = "C" },
                                                       new Element { cols = 1, content = "LFE" },
                                                       new Element { cols = 1, content = "L Sur" },
                                                       new Element { cols = 1, content = "R Sur" },
                                                       new Element { cols = 1, content = "Side L" },
                                                       new Element { cols = 1,content = "Side R"} } }
                    };
                break;
            // Nine tracks, 450px, with the front height pair on tracks 8 and 9.
            case "DMS15":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "L" },
                                                                   new Element { cols = 1, content = "R" },
                                                                   new Element { cols = 1, content = "C" },
                                                                   new Element { cols = 1, content = "L Sur" },
                                                                   new Element { cols = 1, content = "R Sur" },
                                                                   new Element { cols = 1, content = "Side L" },
                                                                   new Element { cols = 1, content = "Side R" },
                                                                   new Element { cols = 1, content = "Front L Height" },
                                                                   new Element { cols = 1, content = "Front R Height" } } }
                    };
                break;
            // Ten tracks, 500px. This is DMS15 with LFE inserted on track 4, which moves every
            // later label one track to the right.
            case "DMS16":
                t.Groups = new List<Group>
                    {
                        new Group {
                        Elements = new List<Element> { new Element { cols = 1, content = "L" },
                                                       new Element { cols = 1, content = "R" },
                                                       new Element { cols = 1, content = "C" },
                                                       new Element { cols = 1, content = "LFE" },
                                                       new Element { cols = 1, content = "L Sur" },
                                                       new Element { cols = 1, content = "R Sur" },
                                                       new Element { cols = 1, content = "Side L" },
                                                       new Element { cols = 1, content = "Side R" },
                                                       new Element { cols = 1, content = "Front L Height" },
                                                       new Element { cols = 1, content = "Front R Height" } } }
                    };
                break;
            // Eleven tracks, 550px. The front-of-centre pair sits on tracks 6 and 7 and the front
            // height pair on tracks 10 and 11.
            case "DMS17":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "L" },
                                                                   new Element { cols = 1, content = "R" },
                                                                   new Element { cols = 1, content = "C" },
                                                                   new Element { cols = 1, content = "L Sur" },
                                                                   new Element { cols = 1, content = "R Sur" },
                                                                   new Element { cols = 1, content = "Front L of C" },
                                                                   new Element { cols = 1, content = "Front R of C" },
                                                                   new Element { cols = 1, content = "Side L" },
                                                                   new Element { cols = 1, content = "Side R" },
                                                                   new Element { cols = 1, content = "Front L Height" },
                                                                   new Element { cols = 1, content = "Front R Height" } } }
                    };
                break;
            // Twelve tracks make a 602px outer box, equal to the first three Header groups (202 +
            // 200 + 200), so it ends on the divider after header number 12.
            case "DMS18":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "L" },
                                                                   new Element { cols = 1, content = "R" },
                                                                   new Element { cols = 1, content = "C" },
                                                                   new Element { cols = 1, content = "LFE" },
                                                                   new Element { cols = 1, content = "L Sur"},
                                                                   new Element { cols = 1, content = "R Sur" },
                                                                   new Element { cols = 1, content = "Front L of C" },
                                                                   new Element { cols = 1, content = "Front R of C"},
                                                                   new Element { cols = 1, content = "Side L" },
                                                                   new Element { cols = 1,content = "Side R"},
                                                                   new Element { cols = 1, content = "Front L Height" },
                                                                   new Element { cols = 1, content = "Front R Height" } } }
                    };
                break;
            // Spans 2 + 4 + 1 + 1 = 8 tracks. The silent block is one element with cols = 4, so it
            // is 200px wide without internal dividers.
            case "DMS19":
                // Traced widths: group one is 100px with two 50px cells. The (Silent) group writes
                // 200 - 1 = 199px and its one cell 50 * 4 - 1 = 199px. Each Mono group writes a
                // 49px box with a 49px cell. The two Mono groups carry the same label.
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "L Ⓢ" },
                                                                   new Element { cols = 1, content = "R Ⓢ" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 4, content = "(Silent)" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Mono Ⓜ" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Mono Ⓜ" } } }
                    };
                break; 
            // Spans 6 + 2 = 8 tracks.
            case "DMS20":
                // The first group's six cells are 50px each in a 300px box. The stereo pair group
                // becomes a 99px box with two 49px cells. The outer width is 302 + 100 = 402px,
                // the same as DMS14.
                t.Groups = new List<Group>
                    {
                        new Group {
                        Elements = new List<Element> { new Element { cols = 1, content = "L" },
                                                       new Element { cols = 1, content = "R" },
                                                       new Element { cols = 1, content = "C" },
                                                       new Element { cols = 1, content = "LFE" },
                                                       new Element { cols = 1, content = "L Sur" },
                                                       new Element { cols = 1, content = "R Sur" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "L Ⓢ" },
                                                                   new Element { cols = 1, content = "R Ⓢ" } } }
                    };
                break;
            // For the keys from here on, the leading number equals the tracks spanned. For
            // example, 2a covers 2 tracks with one element of cols = 2.
            case "2a":
                // One cols 2 element gives subGrpCol 2, divWidth 50 * 1 * 2 = 100 and divWidth1
                // 100 / 2 = 50, so its cell is 50 * 2 = 100px wide and fills the box.
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "encoded MCA" } } }
                    };
                break;
            // Spans 2 + 2 = 4 tracks. The encoded pair is a single 2-track element and shows as
            // one undivided block. The first group's two 1-track cells also share a box, with no
            // line between them.
            case "4a":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "encoded" + Environment.NewLine +"MCA" } } }
                    };
                break;
            // Spans 2 + 2 = 4 tracks, laid out as two separate boxes.
            case "4b":
                // The trailing comma after the second group is allowed in a C# collection
                // initializer and adds no element, so the list still holds two groups.
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "IT or" + Environment.NewLine +"EFX L" },
                                                                   new Element { cols = 1, content = "IT or" + Environment.NewLine +"EXF R" } } },
                    };
                break;
            // Same two-pair shape and widths as 4b: a 102px first box, then a 99px box holding two
            // 49px cells.
            case "4c":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "AD/FL" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "AD/FL" + Environment.NewLine +"R" } } }
                    };
                break;
            // Spans 2 + 6 = 8 tracks. A 100px stereo pair comes first, then a six-cell group
            // written at 299px with 49px cells, for a 402px outer width.
            case "8a":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "MCA" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"C" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"LFE" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"L Sur" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R Sur" } } }
                    };
                break;
            // The reverse of 8a. The six MCA cells come first at 50px each, then the stereo pair
            // is written as a 99px box with 49px cells.
            case "8b":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "MCA" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"C" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"LFE" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"L Sur" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R Sur" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"R" } } }
                    };
                break;
            // Same 6 + 2 shape as 8b. The last pair carries two identical labels.
            case "8c":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "MCA" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"C" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"LFE" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"L Sur" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R Sur" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓜ" },
                                                                   new Element { cols = 1, content = "Ⓜ" } } }
                    };
                break;
            // Spans 2 + 2 + 2 + 2 = 8 tracks.
            case "8d":
                // Groups three and four each hold one cols 2 element, so they are 100px boxes
                // (written 99px) with no inner division. Groups one and two each show two cells.
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"EFX L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"EXF R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "encoded" + Environment.NewLine +"MCA Mix" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "encoded" + Environment.NewLine +"MCA EFX" } } }
                    };
                break;
            // The same four 2-track blocks as 8d, but the stereo pairs and the encoded 2-track
            // blocks alternate. It still covers 2 + 2 + 2 + 2 = 8 tracks.
            case "8e":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "encoded" + Environment.NewLine +"MCA Mix" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"EFX L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"EXF R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "encoded" + Environment.NewLine +"MCA EFX" } } }
                    };
                break;
            // Spans 2 + 2 + 4 = 8 tracks. The last group holds four 1-track cells, so it is 200px
            // wide (written 199px) with four 49px cells.
            case "8f":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "ⓈM" },
                                                                   new Element { cols = 1, content = "ⓈS" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "W" },
                                                                   new Element { cols = 1, content = "X" },
                                                                   new Element { cols = 1, content = "Y" },
                                                                   new Element { cols = 1, content = "Z" } } }
                    };
                break;
            // Spans 2 + 2 + 2 + 2 = 8 tracks, with the encoded pair as a single 2-track cell at
            // the right end.
            case "8g":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "AD/FL" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "AD/FL" + Environment.NewLine +"R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "IT" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "IT" + Environment.NewLine +"R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "encoded" + Environment.NewLine +"MCA" } } }
                    };
                break;
            // Eight tracks in four 2-track groups. Only the second group is a single 2-track cell;
            // the other three hold two 1-track cells each.
            case "8h":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "encoded" + Environment.NewLine +"MCA Mix" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "IT" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "IT" + Environment.NewLine +"R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "AD/FL" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "AD/FL" + Environment.NewLine +"R" } } }
                    };
                break;
            // Same 2 + 2 + 2 + 2 pattern as 8g, with different labels in the second pair and the
            // encoded block last.
            case "8i":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "IT/ME" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "IT/ME" + Environment.NewLine +"R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "IT" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "IT" + Environment.NewLine +"R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "encoded" + Environment.NewLine +"MCA Mix" } } }
                    };
                break;
            // Spans 2 + 6 + 2 + 2 = 12 tracks.
            case "12a":
                // Traced outer widths: 102 + 300 + 100 + 100 = 602px, ending on the divider after
                // header number 12.
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "MCA" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"C" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"LFE" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"L Sur" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R Sur" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "Optional"+ Environment.NewLine +"encoded MCA" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "alternative"+ Environment.NewLine +"commentary" } } }
                    };
                break;
            // The same four blocks as 12a with the six MCA cells moved to the front. The first
            // group is now the 300px one with 50px cells, and the stereo pair follows as a 99px
            // box.
            case "12b":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "MCA" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"C" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"LFE" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"L Sur" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R Sur" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "Optional" + Environment.NewLine +"encoded MCA" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "alternative" + Environment.NewLine +"commentary" } } }
                    };
                break;
            // Spans 6 groups of 2, which gives 12 tracks. The fifth group has empty content and is
            // drawn as a blank 2-track box.
            case "12c":
                // Traced outer widths: 102 + 100 + 100 + 100 + 100 + 100 = 602px, so the row ends
                // under header number 12, like 12a.
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"EFX L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"EXF R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "encoded" + Environment.NewLine +"MCA Mix"  } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "encoded" + Environment.NewLine +"MCA EFX"  } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "alternative" + Environment.NewLine +"commentary"} } 
                        }
                    };
                break;
            // The same six 2-track blocks as 12c, but the stereo pairs and encoded blocks
            // alternate. The fifth group is again an empty 2-track box.
            case "12d":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "encoded" + Environment.NewLine +"MCA Mix"  } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"EFX L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"EXF R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "encoded" + Environment.NewLine +"MCA EFX"  } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = ""  } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "alternative" + Environment.NewLine +"commentary"  } } }
                    };
                   break;
            // Spans 6 + 2 + 2 + 2 = 12 tracks. The long texts in the two 2-track boxes must fit a
            // 100px-wide cell.
            case "12e":
                // Traced widths: 302px outer for the six MCA cells, then a 99px box for the pair
                // with 49px cells, then two 99px single-cell boxes. The text of each 2-track cell
                // runs across three source strings joined by Environment.NewLine.
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "MCA" + Environment.NewLine + "L" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"C" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"LFE" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"L Sur" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R Sur" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "ⓈL" + Environment.NewLine + "or Ⓜ" },
                                                                   new Element { cols = 1, content = "ⓈR" + Environment.NewLine + "or Ⓜ" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = @"encoded MCA incl." + Environment.NewLine +
                                                                                                    @"audio from ch 1 - 8" + Environment.NewLine +
                                                                                                    @"&& Dolby Metadata" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = @"encoded MCA M&&E" + Environment.NewLine +
                                                                                                    @"sound && Dolby" + Environment.NewLine +
                                                                                                    "Metadata" } } }  
                    };
                break;
            // Spans 2 + 2 + 2 + 6 = 12 tracks. The six MCA cells come last, in a box written at
            // 299px with 49px cells.
            case "12f":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix L"  },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix R"  } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "encoded" + Environment.NewLine +"MCA"  } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "IT L" },
                                                                   new Element { cols = 1, content = "IT R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "MCA" + Environment.NewLine +"L"  },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R"  },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"C"  },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"LFE"  },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"L Sur"  },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R Sur"  } } }
                    };
                break;
            // Spans 2 + 2 + 6 + 2 = 12 tracks. The trailing comma after the last group adds no
            // group.
            case "12g":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix L"  },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix R"  } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "IT L" },
                                                                   new Element { cols = 1, content = "IT R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "MCA" + Environment.NewLine +"L"  },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R"  },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"C"  },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"LFE"  },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"L Sur"  },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R Sur"  } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "encoded" + Environment.NewLine +"MCA"  } } },
                    };
                break;
            // Spans 6 groups of 2, which gives 12 tracks: one stereo pair and one encoded pair for
            // each of three languages.
            case "12h":
                // The first pair's cells are 50px wide. Every later pair uses 49px cells, and each
                // encoded block is a single 99px cell.
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix L" + Environment.NewLine + "Lang 1"  },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix R" + Environment.NewLine + "Lang 1"  } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "encoded" + Environment.NewLine +  "MCA Lang 1"} } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix L" + Environment.NewLine + "Lang 2" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix R" + Environment.NewLine + "Lang 2"} } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "encoded" + Environment.NewLine +  "MCA Lang 2"} } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix L" + Environment.NewLine + "Lang 3" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix R" + Environment.NewLine + "Lang 3" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "encoded" + Environment.NewLine +  "MCA Lang 3" } } }
                    };
                break;
            // Spans 2 + 6 + 2 + 6 = 16 tracks, so it fills the full Header width.
            case "16a":
                // Traced outer widths: 102 + 300 + 100 + 300 = 802px, equal to the title and
                // number rows.
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"L Mix"  },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"R Mix"  } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "MCA" + Environment.NewLine +"L Mix"},
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R Mix" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"C Mix" },
                                                                   new Element { cols = 1, content = "MCA" +Environment.NewLine+"LFE"+Environment.NewLine+"Mix"},
                                                                   new Element { cols = 1, content = "MCA" +Environment.NewLine+"L Sur"+Environment.NewLine+"Mix" },
                                                                   new Element { cols = 1, content = "MCA" +Environment.NewLine+"R Sur"+Environment.NewLine+"Mix" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"EFX L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"EFX R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "MCA" + Environment.NewLine +"L EFX"},
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R EFX" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"C EFX" },
                                                                   new Element { cols = 1, content = "MCA" +Environment.NewLine+"LFE"+Environment.NewLine+"EFX"},
                                                                   new Element { cols = 1, content = "MCA" +Environment.NewLine+"L Sur"+Environment.NewLine+"EFX" },
                                                                   new Element { cols = 1, content = "MCA" +Environment.NewLine+"R Sur"+Environment.NewLine+"EFX" } } }
                    };
                break;
            // Spans 6 + 2 + 6 + 2 = 16 tracks. These are the blocks of 16a with each MCA block
            // placed ahead of its stereo pair.
            case "16b":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "MCA" + Environment.NewLine +"L Mix"},
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R Mix" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"C Mix" },
                                                                   new Element { cols = 1, content = "MCA" +Environment.NewLine+"LFE"+Environment.NewLine+"Mix"},
                                                                   new Element { cols = 1, content = "MCA" +Environment.NewLine+"L Sur"+Environment.NewLine+"Mix" },
                                                                   new Element { cols = 1, content = "MCA" +Environment.NewLine+"R Sur"+Environment.NewLine+"Mix" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"L Mix"  },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"R Mix"  } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "MCA" + Environment.NewLine +"L EFX"},
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R EFX" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"C EFX" },
                                                                   new Element { cols = 1, content = "MCA" +Environment.NewLine+"LFE"+Environment.NewLine+"EFX"},
                                                                   new Element { cols = 1, content = "MCA" +Environment.NewLine+"L Sur"+Environment.NewLine+"EFX" },
                                                                   new Element { cols = 1, content = "MCA" +Environment.NewLine+"R Sur"+Environment.NewLine+"EFX" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"EFX L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"EFX R" } } }
                    };
                break;
            // Spans 2 + 2 + 6 + 6 = 16 tracks. Both stereo pairs come first, then both MCA blocks;
            // each block after the first is written 1px narrower, with 49px cells.
            case "16c":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"L Mix" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"R Mix" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"EFX L" },
                                                                   new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"EFX R" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "MCA" + Environment.NewLine +"L Mix"},
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R Mix" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"C Mix" },
                                                                   new Element { cols = 1, content = "MCA" +Environment.NewLine+"LFE"+Environment.NewLine+"Mix"},
                                                                   new Element { cols = 1, content = "MCA" +Environment.NewLine+"L Sur"+Environment.NewLine+"Mix" },
                                                                   new Element { cols = 1, content = "MCA" +Environment.NewLine+"R Sur"+Environment.NewLine+"Mix" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "MCA" + Environment.NewLine +"L EFX"},
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R EFX" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"C EFX" },
                                                                   new Element { cols = 1, content = "MCA" +Environment.NewLine+"LFE"+Environment.NewLine+"EFX"},
                                                                   new Element { cols = 1, content = "MCA" +Environment.NewLine+"L Sur"+Environment.NewLine+"EFX" },
                                                                   new Element { cols = 1, content = "MCA" +Environment.NewLine+"R Sur"+Environment.NewLine+"EFX" } } }
                    };
                break;
            // Spans 6 + 2 + 6 + 2 = 16 tracks.
            case "16d":
                // Both 2-track blocks are single cols 2 cells, so each is a 100px box with no
                // inner division.
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "MCA" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"C" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"LFE" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"L Sur" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R Sur" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "Additional Ⓜ or Ⓢ," + Environment.NewLine +"e.g. AD - Lang 1" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "MCA" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"C" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"LFE" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"L Sur" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R Sur" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "Additional Ⓜ or Ⓢ," + Environment.NewLine +"e.g. AD - Lang 2" } } }
                    };
                break;
            // Spans 6 + 6 + 2 + 2 = 16 tracks. The second MCA block is written at 299px with 49px
            // cells because it is not the first group.
            case "16e":
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "MCA" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"C" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"LFE" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"L Sur" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R Sur" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 1, content = "MCA" + Environment.NewLine +"L" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"C" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"LFE" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"L Sur" },
                                                                   new Element { cols = 1, content = "MCA" + Environment.NewLine +"R Sur" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "Additional Ⓜ or Ⓢ," + Environment.NewLine +"e.g. AD - Lang 1" } } },
                        new Group { Elements = new List<Element> { new Element { cols = 2, content = "Additional Ⓜ or Ⓢ," + Environment.NewLine +"e.g. AD - Lang 2" } } }
                    };
                break;
            // Spans 8 groups of 2, which gives 16 tracks.
            case "16f":
                // Traced outer width: 102 plus seven groups of 100px gives 802px. The last two
                // groups carry identical labels.
                t.Groups = new List<Group>
                    {
                       new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix L" + Environment.NewLine + "Lang 1" },
                                                                  new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix R" + Environment.NewLine + "Lang 1" } } },
                       new Group { Elements = new List<Element> { new Element { cols = 2, content = "Encoded MCA" + Environment.NewLine + "Lang 1" } } },
                       new Group { Elements = new List<Element> { new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix L" + Environment.NewLine + "Lang 2" },
                                                                  new Element { cols = 1, content = "Ⓢ" + Environment.NewLine +"Mix R" + Environment.NewLine + "Lang 2" } } },
                       new Group { Elements = new List<Element> { new Element { cols = 2, content = "Encoded" + Environment.NewLine + "MCA" + Environment.NewLine + "Lang 2" } } },
                       new Group { Elements = new List<Element> { new Element { cols = 1, content = "ⓈMix L" + Environment.NewLine + "Lang 3" },
                                                                  new Element { cols = 1, content = "ⓈMix R" + Environment.NewLine + "Lang 3" } } },
                       new Group { Elements = new List<Element> { new Element { cols = 2, content = "Encoded MCA" + Environment.NewLine + "Lang 3" } } },
                       new Group { Elements = new List<Element> { new Element { cols = 2, content = "Additional Ⓜ or" + Environment.NewLine + "Ⓢ, e.g. AD" } } },
                       new Group { Elements = new List<Element> { new Element { cols = 2, content = "Additional Ⓜ or" + Environment.NewLine + "Ⓢ, e.g. AD" } } }
                    };
                break;
            // The fallback spans the full 16 tracks, so an unknown key still produces a row as
            // wide as the Label and Header rows.
            default:
                // In the preset row this becomes one 800px cell, 60px tall and without a top
                // border. An unmatched key therefore still shows a full-width message row under
                // the numbers.
                t.Groups = new List<Group>
                    {
                        new Group { Elements = new List<Element> { new Element { cols = 16, content = "No valid ACM group found" } } }
                    };
                break;
        }

        // Every branch, including default, assigns Groups, so the returned value always carries a
        // non-null list with at least one group.
        return t;
    }
}

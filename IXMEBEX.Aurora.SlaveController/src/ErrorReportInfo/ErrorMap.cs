/*
 * Groups error XML nodes into entries keyed by the Rn, Ti and ViewId attributes, each holding a
 * list of frame ranges. CreateAndAddError starts an entry with one single-frame range.
 * UpdateErrorToFrameIndex extends the end of the last range by one frame, and AddErrorRange opens
 * a new range on an existing entry. GetLastIndexOfError reads back the end index of the last
 * range.
 */
using System;
using System.Collections.Generic;
using System.Xml;
 
namespace IXMEBEX.Aurora.SlaveController.ErrorReportInfo
{
  public class ErrorMap : Dictionary<string, ErrorInfo>
  {
    #region public methods

    /// <summary>
    /// Get Last frame index of error
    /// </summary>
    public int GetLastIndexOfError(string error)
    {
      // -1 marks an error that is not in the map. For a present key the range list must hold at
      // least one range, since an empty list gives an index of -1 and throws.
      int rslt = -1;
      if (ContainsKey(error))
      {
        int last = this[error].FrameRangeList.Count - 1;
        rslt = this[error].FrameRangeList[last].ToFrame.Index;
      }
      return rslt;
    }

    /// <summary>
    /// Create Error from node and add it
    /// </summary>
    public void CreateAndAddError(XmlNode node)
    {
      ErrorFrame fromFrame = new ErrorFrame();
      ErrorFrameRange frameRange = new ErrorFrameRange();
      ErrorInfo error = new ErrorInfo();

      string t = "";
      if (node.Attributes["Pi"] != null)
      {
        fromFrame.Index = Convert.ToInt32(node.Attributes["Pi"].Value);
      }
      if (node.Attributes["Gn"] != null)
      {
        fromFrame.Gop = node.Attributes["Gn"].Value;
      }
      if (node.Attributes["Tl"] != null )
      {
        fromFrame.Time = node.Attributes["Tl"].Value;
      }
      if (node.Attributes["M2"] != null)
      {
        fromFrame.Message = node.Attributes["M2"].Value;
      }
      if (node.Attributes["ViewId"] != null)
      {
        fromFrame.ViewId = node.Attributes["ViewId"].Value;
      }

      frameRange.FromFrame = fromFrame;
      // Start and end begin as the same frame but as separate objects, so later updates to the end
      // leave the start intact.
      frameRange.ToFrame = (ErrorFrame)fromFrame.Clone();

      if (node.Attributes["Ti"] != null)
      {
        error.Name = node.Attributes["Ti"].Value;
      }
      if (node.Attributes["It"] != null)
      {
        error.Category = node.Attributes["It"].Value;
      }
      if (node.Attributes["M"] != null)
      {
        error.Message = node.Attributes["M"].Value;
      }
      if (node.Attributes["Rn"] != null)
      {
        error.Rule = node.Attributes["Rn"].Value;
      }
      if (node.Attributes["M2"] != null)
      {
        error.Message2 = node.Attributes["M2"].Value;
      }
      if (node.Attributes["Png"] != null)
      {
        error.Png = node.Attributes["Png"].Value;
      }
      error.FrameRangeList.Add(frameRange);

      // The key joins the Rn, Ti and ViewId values with no separator, so "R1" + "Bad" + "2" gives
      // "R1Bad2". If any of the three is missing, t keeps its initial value. Add throws
      // ArgumentException when the key is already present.
      if (node.Attributes["Rn"] != null && node.Attributes["Ti"] != null && node.Attributes["ViewId"] != null)
      {
        t = node.Attributes["Rn"].Value + node.Attributes["Ti"].Value + node.Attributes["ViewId"].Value;
      }
      this.Add(t, error);
    }

    /// <summary>
    /// update existing error frame index
    /// </summary>
    public void UpdateErrorToFrameIndex(XmlNode node, string error)
    {
      int last = this[error].FrameRangeList.Count - 1;
      if (last != -1)
      {
        // Only an M2 message containing this text replaces the start frame's message.
        if (node.Attributes["M2"] != null && node.Attributes["M2"].Value.Contains("500 instances"))
        {
          this[error].FrameRangeList[last].FromFrame.Message = node.Attributes["M2"].Value;
        }
        // The end advances by one instead of reading Pi, so a range from frame 10 to 10 becomes 10
        // to 11. Tl and Gn must be present on the node.
        this[error].FrameRangeList[last].ToFrame.Index += 1;
        this[error].FrameRangeList[last].ToFrame.Time = node.Attributes["Tl"].Value;
        this[error].FrameRangeList[last].ToFrame.Gop = node.Attributes["Gn"].Value;
      }
    }

    /// <summary>
    /// add error range to existing error
    /// </summary>
    public void AddErrorRange(XmlNode node, string error)
    {
      ErrorFrame fromFrame = new ErrorFrame();
      ErrorFrameRange frameRange = new ErrorFrameRange();

      // Pi, Gn and Tl are required here. The error must already be a key, or the indexer throws
      // KeyNotFoundException.
      fromFrame.Index = Convert.ToInt32(node.Attributes["Pi"].Value);
      fromFrame.Gop = node.Attributes["Gn"].Value;
      fromFrame.Time = node.Attributes["Tl"].Value;
      if (node.Attributes["M2"] != null)
      {
        fromFrame.Message = node.Attributes["M2"].Value;
      }
      if (node.Attributes["ViewId"] != null)
      {
        fromFrame.ViewId = node.Attributes["ViewId"].Value;
      }

      frameRange.FromFrame = fromFrame;
      frameRange.ToFrame = (ErrorFrame)fromFrame.Clone();

      this[error].FrameRangeList.Add(frameRange);
    }
    #endregion
  }
}

/*
 * Carries one reported error's descriptive strings (rule, name, category, two messages, png)
 * together with the list of frame ranges in which it occurs.
 */
using System.Collections.Generic;

namespace IXMEBEX.Aurora.SlaveController.ErrorReportInfo
{
  public class ErrorInfo
  {
    #region private fields

    private string rule;
    private string name;
    private string message;
    private string category;
    private string message2;
    private string png;
    /// <summary>
    /// Starts as an empty list so a range can be appended right after construction; the setter can
    /// still replace it, including with null.
    /// </summary>
    private List<ErrorFrameRange> frameRangeList = new List<ErrorFrameRange>();

    #endregion

    #region public properties

    public string Rule
    {
      get { return rule; }
      set { rule = value; }
    }

    public string Name
    {
      get { return name; }
      set { name = value; }
    }

    public string Category
    {
      get { return category; }
      set { category = value; }
    }

    public string Message
    {
      get { return message; }
      set { message = value; }
    }

    public List<ErrorFrameRange> FrameRangeList
    {
      get { return frameRangeList; }
      set { frameRangeList = value; }
    }

    public string Message2
    {
      get { return message2; }
      set { message2 = value; }
    }

    public string Png
    {
      get { return png; }
      set { png = value; }
    }

    #endregion
  }
}

/*
 * Holds one frame's details for an error (index, Gop, time, message and view id), and pairs two
 * such frames as the start and end of a range.
 */
using System;

namespace IXMEBEX.Aurora.SlaveController.ErrorReportInfo
{
  public class ErrorFrame : ICloneable
  {
    #region private fields

    private int index;
    private string gop;
    private string time;
    private string message;
    private string viewId;

    #endregion

    #region public methods

    public object Clone()
    {
      // MemberwiseClone copies the int and the string references. Strings are immutable, so
      // setting the clone's fields later leaves the original untouched. This lets a range's end
      // frame move while its start stays put.
      ErrorFrame rslt = MemberwiseClone() as ErrorFrame;
      return rslt;
    }

    #endregion

    #region public properties

    public int Index
    {
      get { return index; }
      set { index = value; }
    }

    public string Gop
    {
      get { return gop; }
      set { gop = value; }
    }

    public string Time
    {
      get { return time; }
      set { time = value; }
    }

    public string Message
    {
      get { return message; }
      set { message = value; }
    }

    public string ViewId
    {
      get { return viewId; }
      set { viewId = value; }
    }

    #endregion
  }

  public class ErrorFrameRange
  {
    #region private fields

    private ErrorFrame fromFrame;
    private ErrorFrame toFrame;

    #endregion   

    #region public properties

    public ErrorFrame FromFrame
    {
      get { return fromFrame; }
      set { fromFrame = value; }
    }

    public ErrorFrame ToFrame
    {
      get { return toFrame; }
      set { toFrame = value; }
    }

    #endregion
  }
}

using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// Drop-down list whose items can be headed by named groups (rendered as optgroup elements);
/// a group holds the items added after it up to the next group.
/// </summary>
public class DropDownWithGroup : DropDownList
{
    private readonly Dictionary<int, string> _groups = new Dictionary<int, string>();

    /// <summary>
    /// Starts a group with the given label before the next item added.
    /// </summary>
    public void AddItemGroup(string label)
    {
        _groups[Items.Count] = label;
    }

    /// <summary>
    /// Writes the options, opening an optgroup where a group starts.
    /// </summary>
    protected override void RenderContents(HtmlTextWriter writer)
    {
        bool inGroup = false;
        for (int i = 0; i < Items.Count; i++)
        {
            string label;
            if (_groups.TryGetValue(i, out label))
            {
                if (inGroup)
                {
                    writer.WriteEndTag("optgroup");
                }
                writer.WriteBeginTag("optgroup");
                writer.WriteAttribute("label", label, true);
                writer.Write(HtmlTextWriter.TagRightChar);
                inGroup = true;
            }
            ListItem item = Items[i];
            writer.WriteBeginTag("option");
            if (item.Selected)
            {
                writer.WriteAttribute("selected", "selected");
            }
            writer.WriteAttribute("value", item.Value, true);
            writer.Write(HtmlTextWriter.TagRightChar);
            HttpUtility.HtmlEncode(item.Text, writer);
            writer.WriteEndTag("option");
            if (Page != null)
            {
                Page.ClientScript.RegisterForEventValidation(UniqueID, item.Value);
            }
        }
        if (inGroup)
        {
            writer.WriteEndTag("optgroup");
        }
    }
}

using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Data;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Linq;

/// <summary>
/// to be used as a content holder for the fielded elements
/// </summary>
public class conditionElement
{
    public int id { get; set; }
    public string testName { get; set; }
    public string comparisionOperator { get; set; }
    public string parameterVal { get; set; }
    public string streamPID { get; set; }

    [System.ComponentModel.Description("Group action(AND IF/ OR IF/ USE TEMPLATE)")]
    public string groupAction { get; set; }
    [System.ComponentModel.Description("First template if condition evaluation succeeds")]
    public string firstTemplate { get; set; }
    public string firstMoveContainer { get; set; }

    //other group actions (NEWIF/OTHERWISE)
    [System.ComponentModel.Description("Second group action(NEWIF/OTHERWISE)")]
    public string postGroupAction { get; set; }
    public string otherTemplate { get; set; }
    public string otherMoveContainer { get; set; }
}

//define the struct to hold the container action pairs
public struct ControlGroupActionPair
{
    /// <summary>
    /// Both members default to useTemplate, the zero enum value, until they are set.
    /// </summary>
    public ConditionGroupType validCondition { get; set; }
    public ConditionGroupType invalidCondition { get; set; }
}

public class conditionGroup
{
    public int id { get; set; }
    public List<conditionGroup> subgroup { get; set; }
    public List<conditionElement> conditionElements { get; set; }
    public ControlGroupActionPair controlGroupActionPair { get; set; }
}
/// <summary>
/// A struct to hold selected tests information when a test is selected
/// for editing.
/// </summary>
[Serializable]
public struct selectedTest
{
    public int ID { get; set; }
    public string testName { get; set; }
    public string controlType { get; set; }
    public string regEx { get; set; }
    public string toolTip { get; set; }
}

public static class controlExtension
{
    /// <summary>
    /// find the index if it follows a certain format myDynamicControl_1
    /// </summary>
    public static int findIndex(this Control c)
    {
        //find the index first
        int index = -1;
        // Only the text after the first underscore is parsed, so "myDynamicControl_1" gives 1 and
        // "a_2_3" gives 2. An ID without an underscore gives -1, and a non-numeric part such as
        // "a_b" makes int.Parse throw FormatException.
        string myControlId = c.ID;
        if (myControlId.Contains("_"))
        {
            //split will be an array
            string[] values = myControlId.Split(new string[] { "_" }, StringSplitOptions.None);
            index = int.Parse(values[1]);
        }
        return index;

    }
    public static string findIndexString(this Control c)
    {
        // Yields "-1" for an ID without an underscore.
        return c.findIndex().ToString();
    }

    /// <summary>
    /// find a selection is valid
    /// </summary>
    public static bool isSelectionValid(this DropDownList d)
    {
        if (d.SelectedItem != null)
        {
            // Index 0 is treated as a placeholder entry, so picking the first item counts as no
            // selection.
            if (d.SelectedIndex > 0)
            {
                //valid selection
                return true;
            }
        }
        return false;
    }

}

/// <summary>
/// ConditionGroupType - enum that describes if the associated branch will use a 
/// template or move to a container
/// </summary>
public enum ConditionGroupType
{
    useTemplate, moveContiner
}

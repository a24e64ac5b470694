/*
 * Matches validation errors to items of a nested repeater, lights each matched test, and writes
 * the rest into a hidden field. LightErrorValidators first handles errors for test id "0" against
 * the first category row. It then walks every item, building a match key from its hfHelpId and
 * hfItemExtraName hidden fields. Matched errors are removed from the caller's list, so only those
 * left over reach LogUnknownError.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Data.CommonProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;

public partial class NewTemplate : System.Web.UI.Page
{
   

    protected System.Web.UI.WebControls.HiddenField UnknownError;
    protected System.Web.UI.WebControls.Repeater rptItemCategory;



    /// <summary>
    /// Changes the list it is given by removing matched errors; indexing Items[0] directly needs at
    /// least one category row.
    /// </summary>
    private void LightErrorValidators(List<ValidationError> errors)
    {
        test_to_find = "0";

        List<ValidationError> persons = errors.FindAll(find_all_errors_by_testid);

        foreach (ValidationError error in persons)
        {
            LightIndividualTest(0, "", rptItemCategory.Items[0], error);
            errors.Remove(error);
        }

        //Light all other errors.
        foreach (RepeaterItem row in rptItemCategory.Items)
        {
            Repeater rptItems = row.FindControl("rptItems") as Repeater;

            foreach (RepeaterItem item in rptItems.Items)
            {

                string id = ((HiddenField)item.FindControl("hfHelpId")).Value;
                string extraName = Convert.ToString(((HiddenField)item.FindControl("hfItemExtraName")).Value);
                // Falls back to 101 when hfHelpId is not an integer, while the string id is still
                // used as the match key.
                int running_test = 101;
                try
                {
                    running_test = Convert.ToInt32(id);
                }
                catch
                {
                }

                // An extra name makes the key compound, e.g. id "12" with extra name "a" becomes
                // "12.a".
                if (extraName != "")
                {
                    id = id + "." + extraName;
                }

                test_to_find = id;
                persons = errors.FindAll(find_all_errors_by_testid);

                foreach (ValidationError error in persons)
                {
                    LightIndividualTest(running_test, extraName, item, error);
                    errors.Remove(error);
                }
            }
        }

        //Log all unknown errors
        foreach (ValidationError error in errors)
        {
            LogUnknownError(error);
        }
    }

    private string GetErrorText(ErrorType errtype)
    {
        switch (errtype)
        {
            case ErrorType.CantBeEmpty:
                return "Test parameter is required.";
            case ErrorType.WrongRange:
                return "Test parameter is out of range.";
        }

        // Any other error type gets this generic message.
        return "Test error.";
    }

    private void LogUnknownError(ValidationError error)
    {
        // Appends one line per error, so repeated calls add to the field rather than replacing it.
        UnknownError.Value += "Unknown error: testID " + error.testId + "; elementName " + error.elementName + "; attrName " + error.attributeName + "; errorType " + error.type + "\n";
    }


}

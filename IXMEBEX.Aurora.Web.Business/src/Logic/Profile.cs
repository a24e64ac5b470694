/*
 * Declares the profile kinds and the two SKUType values, each pinned to an explicit integer.
 */
namespace IXMEBEX.Aurora.Web.Business.Logic
{
    public enum ProfileType
    {
        Template = 0,
        QCTests = 1,
        CorrectionActions = 2,
        DefaultConditions = 3,
        AudioLayoutReporting = 4,
        FileReadConditions = 5
    }

    enum SKUType
    {
        PRO = 0,
        STD = 1
    }
}

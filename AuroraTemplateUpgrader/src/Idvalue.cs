/*
 * Holds integer occurrence limits for templates and tests, a minval/maxval pair, severity_param
 * and two flags, all as public fields with no logic.
 */
namespace AuroraTemplateUpgrader
{
    internal class Idvalue
    {
        public int TemplateInfoUntilOccurences;
        public int TemplateWarningUntilOccurences;
        public int TemplateErrorUntilOccurences;
        public int TemplateAbortUntilOccurences;
        public int TemplateStopTestAfterOccurences;
        /// <summary>
        /// Both flags default to true, and every int field starts at zero.
        /// </summary>
        public bool flagdefaultCondition = true;
        public int minval;
        public int maxval;
        public int TestInfoUntilOccurences;
        public int TestWarningUntilOccurences;
        public int TestErrorUntilOccurences;
        public int TestAbortUntilOccurences;
        public int TestStopTestAfterOccurences;
        public int severity_param;
        public bool flagQcTest = true;

    }
}

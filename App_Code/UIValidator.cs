/*
 * Maps a test code to the routine that checks that test's UI inputs. Each routine reads values
 * from the TestItemUIElements list by ArgumentID and reports an error count plus one combined
 * message string. The text and checkbox lookups throw MissingFieldException when an ID is absent,
 * and the routines do not catch it, so a missing element escapes to whoever invokes the delegate.
 * The 4029 routine separates its messages with BREAK_TAG.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace App_Code
{
    using AuroraProfile.FileReadConditions;

    /// <summary>
    /// A test's own check of its UI values: the number of errors and their messages.
    /// </summary>
    public delegate void Validation(string testCode, ref List<TestItemUIElements> liTestValidation, out int errorCount, out string errorMessage);

    public class UIValidator
    {
        /// <summary>
        /// Two HTML line breaks are appended after each message, so the combined text renders as
        /// separate lines in HTML and ends with a trailing break.
        /// </summary>
        private static string BREAK_TAG = "<br/><br/>";

        /// <summary>
        /// Returns null for any code other than "2020", "4029" or "3051", so callers must check
        /// before invoking. The comparison is ordinal and case-sensitive, and a null testcode
        /// throws NullReferenceException.
        /// </summary>
        public static Validation GetValidationDelegate(string testcode)
        {
            Validation validate = null;
            if (testcode.Equals("2020"))
            {
                validate = new Validation(validateTest2020);
            }
            else if (testcode.Equals("4029"))
            {
              validate = new Validation(validateTest4029);
            }
            else if (testcode.Equals("3051"))
            {
              validate = new Validation(validateTest3051);
            }
            return validate;
        }


        /// <summary>
        /// Reads six text values, IDs 504, 505, 509, 510, 511 and 512, forming three
        /// value/luminance pairs. Each pair must be either both filled or both empty, and at least
        /// one field must be filled overall. If any of the six IDs is missing, the lookup throws
        /// before any check runs.
        /// </summary>
        public static void validateTest4029(string testCode, ref List<TestItemUIElements> liTestValidation, out int errroCount, out string multipleErrorMsg)
        {
            errroCount = 0;
            multipleErrorMsg = String.Empty;

            string threshold1 = GetValueFromTextboxUIElement(liTestValidation, 504);
            string luminance1 = GetValueFromTextboxUIElement(liTestValidation, 505);
            string threshold2 = GetValueFromTextboxUIElement(liTestValidation, 509);
            string luminance2 = GetValueFromTextboxUIElement(liTestValidation, 510);
            string darkest = GetValueFromTextboxUIElement(liTestValidation, 511);
            string darkestLuminance = GetValueFromTextboxUIElement(liTestValidation, 512);
            if (threshold1 == null ||
                luminance1 == null ||
                threshold2 == null ||
                luminance2 == null ||
                darkest == null ||
                darkestLuminance == null)
            {
                errroCount++;
                multipleErrorMsg += "Input field not available for validation" + BREAK_TAG;
            }
            // All six fields blank counts as a single error and returns at once, so the pair
            // checks below add no further messages.
            if (string.IsNullOrEmpty(threshold1) && string.IsNullOrEmpty(luminance1)
                && string.IsNullOrEmpty(threshold2) && string.IsNullOrEmpty(luminance2)
                && string.IsNullOrEmpty(darkest) && string.IsNullOrEmpty(darkestLuminance))
            {
                errroCount++;
                multipleErrorMsg += "Atleast one Threshold and its Luminance needs to be present" + BREAK_TAG;
                return; // nothing to validate, so retuning
            }

            // Each pair is checked in both directions; for example threshold1 "10" with an empty
            // luminance1 yields only the luminance message and errroCount 1. Values were trimmed,
            // so whitespace alone counts as empty.
            if (string.IsNullOrEmpty(threshold1) && !string.IsNullOrEmpty(luminance1))
            {
                errroCount++;
                multipleErrorMsg += "Brightness field cannot be empty" + BREAK_TAG;
            }
            if (string.IsNullOrEmpty(luminance1) && !string.IsNullOrEmpty(threshold1))
            {
                errroCount++;
                multipleErrorMsg += "Luminance field cannot be empty" + BREAK_TAG;
            }

            if (string.IsNullOrEmpty(threshold2) && !string.IsNullOrEmpty(luminance2))
            {
                errroCount++;
                multipleErrorMsg += "Brightness field (Second input) cannot be empty" + BREAK_TAG;
            }
            if (string.IsNullOrEmpty(luminance2) && !string.IsNullOrEmpty(threshold2))
            {
                errroCount++;
                multipleErrorMsg += "Luminance field (Second input) cannot be empty" + BREAK_TAG;
            }
            if (string.IsNullOrEmpty(darkest) && !string.IsNullOrEmpty(darkestLuminance))
            {
                errroCount++;
                multipleErrorMsg += "Darkest field (Second input) cannot be empty" + BREAK_TAG;
            }
            if (string.IsNullOrEmpty(darkestLuminance) && !string.IsNullOrEmpty(darkest))
            {
                errroCount++;
                multipleErrorMsg += "Luminance field (third input) cannot be empty" + BREAK_TAG;
            }
            
        }

        /// <summary>
        /// Passes when at least one checkbox value at IDs 486 through 495 parses as true. All ten
        /// lookups run first, so any missing ID throws. This message has no BREAK_TAG appended,
        /// unlike the 4029 messages.
        /// </summary>
        public static void validateTest2020(string testCode, ref List<TestItemUIElements> liTestValidation, out int errroCount, out string multipleErrorMsg)
        {
            errroCount = 0;
            multipleErrorMsg = String.Empty;
            bool selected_2020_512 = GetValueFromCheckboxUIElement(liTestValidation,486 );
            bool selected_2020_513 = GetValueFromCheckboxUIElement(liTestValidation,487 );
            bool selected_2020_514 = GetValueFromCheckboxUIElement(liTestValidation,488 );
            bool selected_2020_515 = GetValueFromCheckboxUIElement(liTestValidation, 489);
            bool selected_2020_516 = GetValueFromCheckboxUIElement(liTestValidation,490 );
            bool selected_2020_517 = GetValueFromCheckboxUIElement(liTestValidation,491 );
            bool selected_2020_518 = GetValueFromCheckboxUIElement(liTestValidation,492 );
            bool selected_2020_519 = GetValueFromCheckboxUIElement(liTestValidation, 493);
            bool selected_2020_520 = GetValueFromCheckboxUIElement(liTestValidation,494 );
            bool selected_2020_521 = GetValueFromCheckboxUIElement(liTestValidation,495 );
            if (!selected_2020_512 && !selected_2020_513 && !selected_2020_514 && !selected_2020_515
                && !selected_2020_516 && !selected_2020_517 && !selected_2020_518
                && !selected_2020_519 && !selected_2020_520 && !selected_2020_521)
            {
                errroCount++;
                multipleErrorMsg = multipleErrorMsg + "Select atleast one check box";
            }
        }
        /// <summary>
        /// Counts the list entries with ID 523 without reading their values. Zero entries,
        /// including an absent ID, is the only failure, and this routine does not throw for a
        /// missing ID.
        /// </summary>
        public static void validateTest3051(string testCode, ref List<TestItemUIElements> liTestValidation, out int errroCount, out string multipleErrorMsg)
        {
            errroCount = 0;
            multipleErrorMsg = String.Empty;
            int selection = GetUIElementsCount(liTestValidation, 523);
            
            if (selection == 0)
            {
                errroCount++;
                multipleErrorMsg = multipleErrorMsg + "Select atleast one check box";
            }
        }

        /// <summary>
        /// Find returns the first match or null, and IndexOf(null) gives -1 when no entry matches,
        /// which raises MissingFieldException; with duplicate IDs the first entry wins. The found
        /// value is trimmed, so a null Value throws NullReferenceException.
        /// </summary>
        private static string GetValueFromTextboxUIElement(List<TestItemUIElements> uIElements, int itemTestArgumentId)
        {
            String searchedValue = null;
            if (uIElements.IndexOf(uIElements.Find(p => p.ArgumentID == itemTestArgumentId)) != -1)
            {
                TestItemUIElements findItem=uIElements.Find(p => p.ArgumentID == itemTestArgumentId);
                searchedValue = findItem.Value.Trim();
            }
            else
            {
                throw new System.MissingFieldException("Field not found for id " + itemTestArgumentId);
            }
            return searchedValue;
        }

        /// <summary>
        /// Counts every entry carrying the ID and returns 0 rather than throwing when none does.
        /// </summary>
        private static int GetUIElementsCount(List<TestItemUIElements> uIElements, int itemTestArgumentId)
        {
            int searchedValue = 0;

            List<TestItemUIElements> findItems = uIElements.Where(p => p.ArgumentID == itemTestArgumentId).ToList();
            searchedValue = findItems.Count;

            return searchedValue;
        }


        /// <summary>
        /// Uses the same lookup and exception as the text helper. bool.TryParse accepts "true" or
        /// "false" in any case, with surrounding whitespace, and any other value, including null,
        /// leaves the result false.
        /// </summary>
        private static bool GetValueFromCheckboxUIElement(List<TestItemUIElements> uIElements, int itemTestArgumentId)
        {
            bool searchedValue = false;
            if (uIElements.IndexOf(uIElements.Find(p => p.ArgumentID == itemTestArgumentId)) != -1)
            {
                TestItemUIElements findItem=uIElements.Find(p => p.ArgumentID == itemTestArgumentId);
                bool.TryParse(findItem.Value, out searchedValue);
            }
            else
            {
                throw new System.MissingFieldException("Field not found for id " + itemTestArgumentId);
            }
            return searchedValue;
        }
    }
}

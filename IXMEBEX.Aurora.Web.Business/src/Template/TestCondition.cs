/*
 * Describes one condition of a test as a serializable data object: id, name, XML names, current
 * and default value, label, separator, validation text, error message and a hide flag. Each public
 * property is a plain get/set over a private field with no checks.
 */
using System;
using System.Collections.Generic;

namespace IXMEBEX.Aurora.Web.Business.Template
{
    /// <summary>
    /// Runtime serialization writes the private fields, optionsList included, whatever the access
    /// level of the properties.
    /// </summary>
    [Serializable]
    public class TestCondition
    {
        private int conditionId;
        public int ConditionId
        {
            get { return conditionId; }
            set { conditionId = value; }
        }

        private string conditionName;
        public string ConditionName
        {
            get { return conditionName; }
            set { conditionName = value; }
        }

        private string xmlName;
        public string XmlName
        {
            get { return xmlName; }
            set { xmlName = value; }
        }

        private string xmlNameOptions;
        public string XmlNameOptions
        {
            get { return xmlNameOptions; }
            set { xmlNameOptions = value; }
        }

        private string conditionValue;
        /// <summary>
        /// Reads and writes the conditionValue field; no conversion or validation is applied to the
        /// string.
        /// </summary>
        public string ConditonValue
        {
            get { return conditionValue; }
            set { conditionValue = value; }
        }

        private string defaultValue;
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        private string label;
        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        private string separator;
        public string Separator
        {
            get { return separator; }
            set { separator = value; }
        }

        private string validExpression;
        public string ValidExpression
        {
            get { return validExpression; }
            set { validExpression = value; }
        }

        private string errorMessage;
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        /// <summary>
        /// Plain flag that is false until set, as no initializer gives it a value.
        /// </summary>
        private bool isHideCondition;
        public bool IsHideCondition
        {
            get { return isHideCondition; }
            set { isHideCondition = value; }
        }

        #region Collections
        /// <summary>
        /// Starts as an empty list; the property wrapping it is private, so only code inside
        /// TestCondition can read or replace it.
        /// </summary>
        private List<Option> optionsList = new List<Option>();
        private List<Option> OptionsList
        {
            get { return optionsList; }
            set { optionsList = value; }
        }
        #endregion
    }
}

/*
 * Describes one argument of a test as a serializable data object: its id, current and default
 * value, XML names, label, UI type, value type, format, separator, validation text, error message
 * and a list of options. Each property is a plain get/set over a private field with no checks, and
 * OptionsList starts empty so it can be enumerated without a null check.
 */
using System;
using System.Collections.Generic;

namespace IXMEBEX.Aurora.Web.Business.Template
{
    [Serializable]
    public class TestArgument
    {
        private int testArgId;
        public int TestArgId
        {
            get { return testArgId; }
            set { testArgId = value; }
        }

        private string value;
        public string Value
        {
            get { return value; }
            // Here value alone means the setter's implicit parameter, which hides the field of the
            // same name, so this.value is needed to reach the field; the getter has no parameter,
            // so value there is the field.
            set { this.value = value; }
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

        private int uiType;
        public int UIType
        {
            get { return uiType; }
            set { uiType = value; }
        }

        private string valueType;
        public string ValueType
        {
            get { return valueType; }
            set { valueType = value; }
        }

        private string format;
        public string Format
        {
            get { return format; }
            set { format = value; }
        }

        private string seperator;
        public string Separator
        {
            get { return seperator; }
            set { seperator = value; }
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

        #region Collections
        /// <summary>
        /// The getter returns the list by reference, so changes made through it stay on this
        /// argument.
        /// </summary>
        private List<Option> optionsList = new List<Option>();
        public List<Option> OptionsList
        {
            get { return optionsList; }
            set { optionsList = value; }
        }
        #endregion
    }
}

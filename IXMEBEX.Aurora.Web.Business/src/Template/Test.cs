/*
 * Holds one test's settings as a serializable data object: identity, name, display flags,
 * ordering, text fields and pre/post roll defaults, plus three lists that attach its relational
 * operators, arguments and conditions to it. Every property is a plain get/set over a private
 * field with no checks, so any value, null included, is accepted. Nothing is computed or kept in
 * sync between members. The three lists start out empty, so a freshly built Test can be enumerated
 * without null checks, and callers fill them directly through the getters.
 */
using System;
using System.Collections.Generic;

namespace IXMEBEX.Aurora.Web.Business.Template
{
    /// <summary>
    /// Marks the type for runtime serialization, which writes every private field below, the lists
    /// included; the element types in those lists must also be serializable for that to succeed.
    /// </summary>
    [Serializable]
    public class Test
    {
        private int testId;
        public int TestId
        {
            get { return testId; }
            set { testId = value; }
        }

        private string testName;
        public string TestName
        {
            get { return testName; }
            set { testName = value; }
        }

        private string dataFunction;
        public string DataFunction
        {
            get { return dataFunction; }
            set { dataFunction = value; }
        }

        private bool isActive;
        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        private bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        private bool isEnabled;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }

        private bool isHideRelOperator;
        public bool IsHideRelOperator
        {
            get { return isHideRelOperator; }
            set { isHideRelOperator = value; }
        }

        private int displayOrder;
        public int DisplayOrder
        {
            get { return displayOrder; }
            set { displayOrder = value; }
        }

        private string separator;
        public string Separator
        {
            get { return separator; }
            set { separator = value; }
        }

        private string helpText;
        public string HelpText
        {
            get { return helpText; }
            set { helpText = value; }
        }

        private string deafaulPreRoll;
        public string DefaultPreRoll
        {
            get { return deafaulPreRoll; }
            set { deafaulPreRoll = value; }
        }

        private string defaultPostRoll;
        public string DefaultPostRoll
        {
            get { return defaultPostRoll; }
            set { defaultPostRoll = value; }
        }

        private bool isPrePostRoll;
        public bool IsPrePostRoll
        {
            get { return isPrePostRoll; }
            set { isPrePostRoll = value; }
        }

        #region Collections

        /// <summary>
        /// The getter hands out the live list, so Add or Remove on it changes this Test; the setter
        /// swaps the reference and can set it to null.
        /// </summary>
        private List<TestRelationalOperator> relationalOperatorList = new List<TestRelationalOperator>();
        public List<TestRelationalOperator> RelationalOperatorList
        {
            get { return relationalOperatorList; }
            set { relationalOperatorList = value; }
        }

        private List<TestArgument> argumentsList = new List<TestArgument>();
        public List<TestArgument> ArgumentsList
        {
            get { return argumentsList; }
            set { argumentsList = value; }
        }

        private List<TestCondition> condtionsList = new List<TestCondition>();
        public List<TestCondition> CondtionsList
        {
            get { return condtionsList; }
            set { condtionsList = value; }
        }
        #endregion
    }
}

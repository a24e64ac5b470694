using System;
using System.Xml.Serialization;

namespace IXMEBEX.Aurora.Web.Business.Template
{
    /// <summary>
    /// 
    /// </summary>
    [Serializable]
    public class ConditionOnArguments
    {
        int conditionId;

        /// <summary>
        /// Gets or sets the condition id.
        /// </summary>
        /// <value>The condition id.</value>
        public int ConditionId
        {
            get { return conditionId; }
            set { conditionId = value; }
        }

        /// <summary>
        /// The two argument ids pair with Condition1 and Condition2 in the same order.
        /// </summary>
        int testArgId1;

        /// <summary>
        /// Gets or sets the test arg id1.
        /// </summary>
        /// <value>The test arg id1.</value>
        public int TestArgId1
        {
            get { return testArgId1; }
            set { testArgId1 = value; }
        }

        int testArgId2;

        /// <summary>
        /// Gets or sets the test arg id2.
        /// </summary>
        /// <value>The test arg id2.</value>
        public int TestArgId2
        {
            get { return testArgId2; }
            set { testArgId2 = value; }
        }

        string categoryName;

        /// <summary>
        /// Gets or sets the name of the category.
        /// </summary>
        /// <value>The name of the category.</value>
        public string CategoryName
        {
            get { return categoryName; }
            set { categoryName = value; }
        }

        string condition1;

        /// <summary>
        /// Gets or sets the condition1.
        /// </summary>
        /// <value>The condition1.</value>
        public string Condition1
        {
            get { return condition1; }
            set { condition1 = value; }
        }

        string condition2;

        /// <summary>
        /// Gets or sets the condition2.
        /// </summary>
        /// <value>The condition2.</value>
        public string Condition2
        {
            get { return condition2; }
            set { condition2 = value; }
        }

        /// <summary>
        /// Combines with the two conditions; it is free text, and null is allowed.
        /// </summary>
        string additionalCondition;

        /// <summary>
        /// Gets or sets the additional condition.
        /// </summary>
        /// <value>The additional condition.</value>
        public string AdditionalCondition
        {
            get { return additionalCondition; }
            set { additionalCondition = value; }
        }

        string errorMessage;

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>The error message.</value>
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }
    }
}
